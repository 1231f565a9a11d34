using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Xml;
using System.Net;

namespace ImageShackUpload.UploadSites {
    public class ImageShackAccountSettings
    {
        [StorageName("Reg code")]
        public string RegCode { get; set; }
    }

    public class ImageShack : UploadMethod {
        public ImageShack()
            : base("ImageShack", true, "http://www.imageshack.us/", typeof(ImageShackAccountSettings))
        {
        }

        /// <summary>
        /// Opens the registration page instead of the base site URL.
        /// </summary>
        public override object GetTokenMethod() {
			Process.Start("http://profile.imageshack.us/registration/");
            return null;
        }

        public override string UploadImage(Image image, Profile token, UploadProgressEventHandler callback) {
            // xml=yes requests the XML reply that ParseResponse reads.
            string query = "xml=yes";
            if (token.UseAccount)
            {
                // With an account, the stored Reg code is passed as the cookie parameter.
                query += "&cookie=" + token.AccountSettings["Reg code"].Value;
            }

            ImageDataUploader uploader = new ImageDataUploader();
            uploader.UploadImage = image;
            uploader.Url = "http://www.imageshack.us/index.php";
            uploader.FormElementName = "fileupload";
            uploader.ContentType = "image/png";
            uploader.QueryString = query;
            uploader.Cookies = new CookieContainer();

            uploader.PrepareUpload();
            uploader.StartUpload();
            // One UploadByte per stream byte. Progress uses the same truncated percent as FTPLib,
            // so it stays below 100.
            for (int i = 0; i < uploader.StreamLength; i++)
            {
                uploader.UploadByte(); //Do the actual upload.
                decimal uploadStreamInterval = ((decimal)uploader.StreamLength / 100);
                decimal progress = ((decimal)i) / uploadStreamInterval;
                callback.Invoke(this, new UploadProgressEventArgs((int)progress));
                
            }
            // The string from EndUpload is returned as the raw reply.
            return uploader.EndUpload();
        }

        public override UploadedImage ParseResponse(string response)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(response);
            // Only the first links element is used: ad_link becomes Hyperlink, image_link becomes
            // DirectLink. LoadXml throws XmlException on a reply that is not XML.
            XmlNode linksNode = xmlDoc.GetElementsByTagName("links")[0];
            var toRet = new UploadedImage();
            toRet.Hyperlink = Helpers.FindChild(linksNode, "ad_link").InnerText;
            toRet.DirectLink = Helpers.FindChild(linksNode, "image_link").InnerText;
            return toRet;
        }
    }
}
