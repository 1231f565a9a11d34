using System;
using System.Windows.Forms;

namespace ImageShackUpload.UploadStages
{
    public class Finished : UploadStage
    {
        UploadedImage UploadedImage;

        public Finished()
            : base("Finished", "Finished", false)
        {
           
        }

        /// <summary>
        /// Expects SwitchArguments to hold an UploadedImage under "uploadedimage". Only formats
        /// that give non-empty code for this image are offered.
        /// </summary>
        public override void StageLoad()
        {
            this.UploadedImage = (UploadedImage)this.SwitchArguments["uploadedimage"];

            for (int i=0; i<LinkFormat.GetLinkFormats().Length; i++)
            {
                if (!String.IsNullOrEmpty(LinkFormat.GetLinkFormats()[i].GetLinkCode(this.UploadedImage)))
                {
                    this.AddCommandLink(LinkFormat.GetLinkFormats()[i].Name());
                }
            }
        }

        /// <summary>
        /// Formats are matched by display name, so when names repeat the last match wins. An
        /// unknown name throws, and null code leaves the clipboard unchanged.
        /// </summary>
        public override void CommandLinkClicked(string commandLinkText)
        {
            LinkFormat linkFormatSelected = null;
            for (int i=0; i<LinkFormat.GetLinkFormats().Length; i++)
            {
                if (LinkFormat.GetLinkFormats()[i].Name() == commandLinkText)
                {
                    linkFormatSelected = LinkFormat.GetLinkFormats()[i];
                }
            }

            if (linkFormatSelected == null)
            {
                throw new NullReferenceException ();
            }


            string code = linkFormatSelected.GetLinkCode(this.UploadedImage);
            if (code != null)
            {
                Clipboard.SetText(code);
            }
        }
    }
}
