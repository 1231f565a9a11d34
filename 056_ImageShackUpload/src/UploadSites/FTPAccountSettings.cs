using System.ComponentModel;
using System.Drawing.Imaging;

namespace ImageShackUpload.UploadSites {
    public class FTPAccountSettings
    {
        /// <summary>
        /// This is only a default hint for property editors; it does not set the value.
        /// </summary>
        [DefaultValue("ftp://")]
        public string Server { get; set; } // Server url
        public string Username { get; set; }
        [PasswordPropertyText(true)]
        public string Password { get; set; }
        /// <summary>
        /// These storage names match the keys FTP.UploadImage reads.
        /// </summary>
        [StorageName("Server path")]
        public string ServerPath { get; set; } // The place on the server the file should be placed
        [StorageName("Upload dir uri")]
        public string UploadDirUri { get; set; } // uri to the after-upload url. Basically the www-version of the server path
    }
}
