using System.Net.Mail;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageShackUpload.UploadSites {
    public class SMTP : UploadMethod
    {
        public SMTP()
            : base("Email (SMTP)", false, "http://en.wikipedia.org/wiki/SMTP", typeof(SMTPAccountSettings))
        {
        }

        /// <summary>
        /// Sends the image as a mail attachment. There is no link, so it returns "" and
        /// ParseResponse yields empty links.
        /// </summary>
        public override string UploadImage(Image image, Profile token, UploadProgressEventHandler callback)
        {
            MailMessage mail = new MailMessage();

            // Recipients and sender settings
            mail.To.Add(token.AccountSettings["To"].Value);
            mail.From = new MailAddress(token.AccountSettings["FromAddress"].Value);

            // Subject and body settings
            var message = token.AccountSettings["Message"].Value;
            mail.Body = message;
            // Above 53 characters the subject is the first 50 plus "...", 53 in all; messages up
            // to 53 characters are kept whole.
            if (message.Length > 53)
                mail.Subject = message.Substring(0, 50) + "..."; // Email subjects are cut off at around 53
            else
                mail.Subject = message;
            
            // Sad hacky attachment nibbles
            var imgStream = new MemoryStream();
            image.Save(imgStream, ImageFormat.Png);
            imgStream.Close();
            // The closed buffer's bytes go into a fresh open stream, which the attachment reads at
            // send time; that stream is closed after Send.
            var imgData = new MemoryStream(imgStream.ToArray());

            mail.Attachments.Add(new Attachment(imgData, "image.png"));

            // Send settings
            var smtp = new SmtpClient(token.AccountSettings["Server"].Value);
            smtp.Credentials = new System.Net.NetworkCredential(token.AccountSettings["Username"].Value, token.AccountSettings["Password"].Value);


            smtp.Send(mail);
            imgData.Close();

            return "";
        }

        public override UploadedImage ParseResponse(string response)
        {
            var toRet = new UploadedImage();
            toRet.Hyperlink = "";
            toRet.DirectLink = "";

            return toRet;
        }
    }
}
