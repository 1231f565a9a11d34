using System;
using System.IO;
using System.Net;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;

///////////////////////////////////////////////////////////////
/// Uploads an image to specified url using a post form upload.
/// This does not make an image thumbnail, or clean it up in any
/// way - it just prepares the stream.
///////////////////////////////////////////////////////////////

namespace ImageShackUpload
{
    /// <summary>
    /// Call these in order: set the fields, PrepareUpload, StartUpload, UploadByte once for each of
    /// StreamLength bytes, then EndUpload. Sending one byte per call lets the caller report
    /// progress between bytes.
    /// </summary>
    public class ImageDataUploader
    {
        public Image UploadImage;
        public string Url;
        public string FormElementName;
        public string ContentType;
        public string QueryString;
        public CookieContainer Cookies;
        public MemoryStream PreUploadStream;

        private HttpWebRequest webrequest;
        private Stream requestStream;
        private string boundary;
        private Uri uri;

        /// <summary>
        /// Valid only after PrepareUpload has built the stream.
        /// </summary>
        public int StreamLength
        {
            get
            {
                return (int)this.PreUploadStream.Length;
            }
        }

        /// <summary>
        /// Builds the whole request body in memory ahead of time. The image is always encoded as
        /// PNG, whatever ContentType says.
        /// </summary>
        public void PrepareUpload()
        {
            // The tick count in hex changes on every call, so the header set in StartUpload must
            // come from the same PrepareUpload call as the body.
            this.boundary =
                "----------" + DateTime.Now.Ticks.ToString("x");

            // The query string goes on the URL as well as into the body. Url must be absolute or
            // the Uri constructor throws.
            this.uri = new Uri(this.Url + "?" + this.QueryString);
            
            if (String.IsNullOrEmpty(this.FormElementName))
            {
                this.FormElementName = "file";
            }

            if (String.IsNullOrEmpty(this.ContentType))
            {
                this.ContentType = "application/octet-stream";
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("--");
            sb.Append(this.boundary);
            // Every multipart line ends in CRLF. The empty line that follows the headers separates
            // them from the file bytes.
            sb.Append("\r\n");
            sb.Append("Content-Disposition: form-data; name=\"");
            sb.Append(this.FormElementName);
            sb.Append("\"; filename=\"");
            sb.Append("image.png");
            sb.Append("\"");
            sb.Append("\r\n");
            sb.Append("Content-Type: ");
            sb.Append(this.ContentType);
            sb.Append("\r\n");
            sb.Append("\r\n");
            string stringData = sb.ToString();
            byte[] formItemBytes = System.Text.Encoding.UTF8.GetBytes(stringData);

            // Build the trailing boundary string as a byte array
            // ensuring the boundary appears on a line by itself
            byte[] trailingBoundary =
                System.Text.Encoding.UTF8.GetBytes("\r\n--" + this.boundary + "\r\n");

            // extract the image as a byte array
            MemoryStream imgStream = new MemoryStream();
            this.UploadImage.Save(imgStream, ImageFormat.Png);
            // Rewinds the stream, which Save leaves at its end, so the copy reads from the first
            // byte.
            imgStream.Position = 0;

            this.PreUploadStream = new MemoryStream();
            this.PreUploadStream.Write(formItemBytes, 0, formItemBytes.Length);
            // write image
            for (int i = 0; i < imgStream.Length; i++)
            {
                // The loop count is fixed by Length, so ReadByte never reaches the end of the
                // stream here.
                this.PreUploadStream.WriteByte((byte)imgStream.ReadByte());
            }
            imgStream.Close();
            this.PreUploadStream.Write(trailingBoundary, 0, trailingBoundary.Length);

            // QueryString must hold at least one key=value pair. A part without '=' makes IndexOf
            // return -1, and Substring then throws.
            string [] keyValPairs = this.QueryString.Split('&');
            for (int j = 0; j < keyValPairs.Length; j++)
            {
                int divider = keyValPairs[j].IndexOf('=');
                string key = keyValPairs[j].Substring (0, divider);
                string value = keyValPairs[j].Substring (divider + 1);

                string keyValueString = "Content-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + value;

                byte [] keyValueStringBytes = System.Text.Encoding.UTF8.GetBytes (keyValueString);
                this.PreUploadStream.Write (keyValueStringBytes, 0, keyValueStringBytes.Length);
                // write query string
                byte[] partEnd = (j == keyValPairs.Length - 1)
                    ? System.Text.Encoding.UTF8.GetBytes("\r\n--" + this.boundary + "--\r\n")
                    : trailingBoundary;
                this.PreUploadStream.Write(partEnd, 0, partEnd.Length);
            }
        }

        public void StartUpload()
        {
            this.webrequest = (HttpWebRequest) WebRequest.Create(this.uri);
            this.webrequest.CookieContainer = this.Cookies;
            this.webrequest.ContentType =
                "multipart/form-data; boundary=" + this.boundary;
            this.webrequest.Method = "POST";
            // Exactly this many bytes must be written through UploadByte before EndUpload.
            this.webrequest.ContentLength = this.PreUploadStream.Length;

            webrequest.Accept = "*/*";

            // Write out our data
            this.requestStream = this.webrequest.GetRequestStream();
            // Rewinds the prebuilt body so UploadByte starts at its first byte.
            this.PreUploadStream.Position = 0;
        }

        public void UploadByte()
        {
            // Sends one byte per call, and the caller counts the calls against StreamLength.
            this.requestStream.WriteByte((byte)this.PreUploadStream.ReadByte());
        }

        /// <summary>
        /// Any failure is handed to GlobalData.ExeptionIgnoreProxy. If that returns, the result is
        /// an empty string.
        /// </summary>
        public string EndUpload()
        {
            // Get the response
            string responseText = "";
            try
            {
                WebResponse response = this.webrequest.GetResponse();
                Stream s = response.GetResponseStream();
                StreamReader sr = new StreamReader(s);
                responseText = sr.ReadToEnd();


                this.requestStream.Close();
                s.Close();
            }
            catch (Exception x)
            {
                GlobalData.ExeptionIgnoreProxy (x);
            }
            return responseText;
        }
    }
}
