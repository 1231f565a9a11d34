using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ImageShackUpload.UploadSites {
    public class FTP : UploadMethod {
        public FTP()
            : base("FTP", false, "http://en.wikipedia.org/wiki/FTP", typeof(FTPAccountSettings))
        {
        }

        public override string UploadImage(Image image, Profile token, UploadProgressEventHandler callback)
        {
            // First put together a valid ftp and url names
            var ftpServer = token.AccountSettings["Server"].Value;
            var ftpUser = token.AccountSettings["Username"].Value;
            var ftpPass = token.AccountSettings["Password"].Value;
            var ftpPath = token.AccountSettings["Server path"].Value;
            var ftpTransformUrl = token.AccountSettings["Upload dir uri"].Value;

            // Make sure we convert the slashes to web-mode
            ftpServer = ftpServer.Replace("\\", "/");
            ftpPath = ftpPath.Replace("\\", "/");
            ftpTransformUrl = ftpTransformUrl.Replace("\\", "/");

            // First the protocoll bits
            if (!ftpServer.StartsWith("ftp://", StringComparison.Ordinal))
                ftpServer = "ftp://" + ftpServer;
            if (!ftpTransformUrl.StartsWith("http://", StringComparison.Ordinal) && !ftpTransformUrl.StartsWith("https://", StringComparison.Ordinal))
                ftpTransformUrl = "http://" + ftpTransformUrl;

            // Remove / end the path starting with /'s
            if (ftpPath.StartsWith("/", StringComparison.Ordinal))
                ftpPath = ftpPath.Substring(1);

            // End everything with /'s
            if (ftpServer[ftpServer.Length - 1] != '/')
                ftpServer += "/";
            // A root path stays empty: the file goes straight into the server's folder.
            if (ftpPath.Length > 0 && ftpPath[ftpPath.Length - 1] != '/')
                ftpPath += "/";
            if (ftpTransformUrl[ftpTransformUrl.Length - 1] != '/')
                ftpTransformUrl += "/";

            // Initialise the ftp-lib
            var ftpLib = new FTPLib();
            ftpLib.ServerUrl = ftpServer;
            ftpLib.Username = ftpUser;
            ftpLib.Password = ftpPass;
            ftpLib.Path = ftpPath;

            // Initialise an in-memory stream we can upload
            var ms = new MemoryStream();
            image.Save(ms, ImageFormat.Png);
            ms.Close();

            // Find the new image name
            var rand = new Random();
            var imageName = DateTime.Now.Ticks.ToString() + "-" + rand.Next(1000, 9999).ToString() + ".png";

            // Do the upload
            ftpLib.Upload(imageName, ms.ToArray(), callback);

            // The returned reply is the url, we just construct this here manually
            return ftpTransformUrl + imageName;
        }

        public override UploadedImage ParseResponse(string response)
        {
            UploadedImage toRet = new UploadedImage();
            toRet.Hyperlink = response;
            toRet.DirectLink = response;

            return toRet;
        }
    }
}
