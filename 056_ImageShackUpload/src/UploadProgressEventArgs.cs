using System;

namespace ImageShackUpload
{
    /// <summary>
    /// Carries the current progress value to whoever listens for upload progress.
    /// </summary>
    public class UploadProgressEventArgs : EventArgs
    {
        public int Progress;

        public UploadProgressEventArgs(int progress)
        {
            this.Progress = progress;
        }
    }
}
