using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;

namespace ImageShackUpload.UploadStages
{
    /// <summary>
    /// Resizes the image and uploads it through the profile's method on a worker thread, showing
    /// progress. The links go on to "Finished"; an error goes back to "SiteSelection".
    /// </summary>
    public class Uploading : UploadStage
    {
        private Thread uploadThread;
        private SynchronizationContext uiContext;
        private int lastProgress;
        private volatile bool uploadDone;

        public Uploading()
            : base("Uploading", "Uploading...", true)
        {
        }

        /// <summary>
        /// Expects "profile" (a profile name), "width" and "height" (-1 for the original size).
        /// </summary>
        public override void StageLoad()
        {
            uiContext = SynchronizationContext.Current ?? new SynchronizationContext();
            Profile profile = Profile.LoadProfileArray()[(string)SwitchArguments["profile"]];
            int width = (int)SwitchArguments["width"];
            int height = (int)SwitchArguments["height"];
            Image image = ResizeSource(width, height);
            lastProgress = -1;
            uploadDone = false;
            uploadThread = new Thread(() => Upload(image, profile));
            uploadThread.IsBackground = true;
            uploadThread.Start();
        }

        private Image ResizeSource(int width, int height)
        {
            Bitmap source = EffectSourceSurface.CreateAliasedBitmap();
            if (width == -1 && height == -1)
            {
                return new Bitmap(source);
            }
            Bitmap resized = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(resized))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(source, 0, 0, width, height);
            }
            return resized;
        }

        private void Upload(Image image, Profile profile)
        {
            string stageName;
            Hashtable arguments = new Hashtable();
            try
            {
                UploadMethod method = UploadMethod.AvailableMethods[profile.Method];
                string response = method.UploadImage(image, profile, Upload_ProgressChanged);
                arguments.Add("uploadedimage", method.ParseResponse(response));
                stageName = "Finished";
            }
            catch (ThreadAbortException)
            {
                return;
            }
            catch (Exception ex)
            {
                arguments.Add("error", "Upload failed: " + ex.Message);
                arguments.Add("errortooltip", ex.ToString());
                stageName = "SiteSelection";
            }
            uploadDone = true;
            // The form's handlers touch its controls, so the switch is made on the UI thread.
            uiContext.Post(state => SwitchStage(stageName, arguments), null);
        }

        private void Upload_ProgressChanged(object sender, UploadProgressEventArgs e)
        {
            // The methods report once per byte; only changes are passed on.
            if (e.Progress != lastProgress)
            {
                lastProgress = e.Progress;
                OnProgressChanged(e.Progress);
            }
        }

        /// <summary>
        /// Leaving the stage (the dialog closing) stops an upload still running.
        /// </summary>
        public override void Closing()
        {
            if (uploadThread != null && !uploadDone)
            {
                uploadThread.Abort();
            }
        }
    }
}
