using System;
using System.Windows.Forms;

namespace ImageShackUpload.Controls
{
    public class CommandLink : Button
    {
        /// <summary>
        /// Win32 button style for command links, which exist only from Windows version 6 onward.
        /// </summary>
        private const int BS_COMMANDLINK = 0x000E;
        private bool OSSupportsCommandLinks()
        {
            // Older systems get a plain popup button instead of the command-link style.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                return true;
            }
            return false;
        }

        public CommandLink()
        {
            if (OSSupportsCommandLinks ())
            {
                // System flat style lets the native control draw itself, so the command-link style
                // shows.
                this.FlatStyle = FlatStyle.System;
            }
            else
            {
                this.FlatStyle = FlatStyle.Popup;
            }


        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (OSSupportsCommandLinks ())
                {
                    cp.Style |= BS_COMMANDLINK;
                }
                return cp;
            }
        }

    }
}
