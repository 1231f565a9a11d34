using System.ComponentModel;
using System.Net.Mail;
using System.Drawing.Imaging;

namespace ImageShackUpload.UploadSites
{
    /// <summary>
    /// Property names double as the keys SMTP.UploadImage reads, e.g. "FromAddress" and "Message".
    /// </summary>
    public class SMTPAccountSettings
    {
        public string To { get; set; }
        public string FromAddress { get; set; }
        public string Message { get; set; }
        public string Server { get; set; }
        public string Username { get; set; }
        [PasswordPropertyText(true)]
        public string Password { get; set; }
    }
}
