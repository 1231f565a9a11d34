using System;

namespace ImageShackUpload
{
    /// <summary>
    /// An error message and its tooltip, which a stage asks the host to show.
    /// </summary>
    public class RequestedShowErrorEventArgs : EventArgs
    {
        public string ErrorText;
        public string ErrorToolTip;

        public RequestedShowErrorEventArgs(string errorText, string errorToolTip)
        {
            this.ErrorText = errorText;
            this.ErrorToolTip = errorToolTip;
        }
    }
}
