using System;
using System.Collections;
using PaintDotNet;

namespace ImageShackUpload.UploadStages
{
    /// <summary>
    /// One screen of the upload wizard. A stage asks the form for everything it shows (links, errors,
    /// progress, the next stage) through its events; the form hands it the arguments of the switch
    /// and the image to upload.
    /// </summary>
    public abstract class UploadStage
    {
        private string name;
        private string instruction;
        private bool showProgress;

        public UploadStage(string name, string instruction, bool showProgress)
        {
            this.name = name;
            this.instruction = instruction;
            this.showProgress = showProgress;
        }

        public string Name
        {
            get { return name; }
        }

        public string Instruction
        {
            get { return instruction; }
        }

        public bool ShowProgress
        {
            get { return showProgress; }
        }

        public Hashtable SwitchArguments { get; set; }

        public Surface EffectSourceSurface { get; set; }

        /// <summary>
        /// Every stage the form can switch to by name. Like the method and link format lists, it is
        /// built anew on each use, so a stage switched to is a fresh object.
        /// </summary>
        public static UploadStageCollection Stages
        {
            get
            {
                UploadStageCollection stages = new UploadStageCollection();
                stages.Add(new SiteSelection());
                stages.Add(new Resize());
                stages.Add(new Uploading());
                stages.Add(new Finished());
                return stages;
            }
        }

        public virtual void StageLoad()
        {
        }

        public virtual void CommandLinkClicked(string commandLinkText)
        {
        }

        public virtual void Closing()
        {
        }

        public event RequestedAddLinkEventHandler RequestedAddLink;
        public event EventHandler RequestedClearLinks;
        public event ReqestedSwitchStageEventHandler RequestedSwitchStage;
        public event RequestedShowErrorEventHandler RequestedShowError;
        public event UploadProgressEventHandler ProgressChanged;

        protected void AddCommandLink(string text)
        {
            if (RequestedAddLink != null)
            {
                RequestedAddLink(this, new RequestedAddLinkEventArgs(text));
            }
        }

        protected void ClearCommandLinks()
        {
            if (RequestedClearLinks != null)
            {
                RequestedClearLinks(this, EventArgs.Empty);
            }
        }

        protected void SwitchStage(string stageName, Hashtable arguments)
        {
            if (RequestedSwitchStage != null)
            {
                RequestedSwitchStage(this, new RequestedSwitchStageEventArgs(stageName, arguments));
            }
        }

        protected void ShowError(string text, string tooltip)
        {
            if (RequestedShowError != null)
            {
                RequestedShowError(this, new RequestedShowErrorEventArgs(text, tooltip));
            }
        }

        protected void OnProgressChanged(int progress)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, new UploadProgressEventArgs(progress));
            }
        }
    }
}
