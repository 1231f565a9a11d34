using System;

namespace ImageShackUpload
{
    /// <summary>
    /// Carries the caption of a command link that a stage asks to add.
    /// </summary>
    public class RequestedAddLinkEventArgs : EventArgs
    {
        public string Text;
        public RequestedAddLinkEventArgs(string text)
        {
            this.Text = text;
        }
    }
}
