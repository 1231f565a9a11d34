using System;

namespace ImageShackUpload.Controls
{
    /// <summary>
    /// Carries the caption of the clicked command link, which is what identifies it.
    /// </summary>
    public class CommandLinkListEventArgs : EventArgs
    {
        public string ButtonText;

        public CommandLinkListEventArgs(string buttonText)
        {
            this.ButtonText = buttonText;
        }
    }
}
