using System;
using System.IO;
using System.Net;
using System.Text;

namespace ImageShackUpload
{
    public static class PostTools
    {
        /// <summary>
        /// Sends the parameters as the form body, so the caller must URL-encode the values first.
        /// Returns the whole response body as text.
        /// </summary>
        public static string DoPost (string url, string parameters)
        {
            WebRequest webrequest = HttpWebRequest.Create (url);
            webrequest.ContentType = "application/x-www-form-urlencoded";
            webrequest.Method = "POST";
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes (parameters);
            // This is the byte count, which is larger than the string length once UTF-8 needs
            // several bytes for a character.
            webrequest.ContentLength = bytes.Length;
            Stream os = webrequest.GetRequestStream ();
            os.Write (bytes, 0, bytes.Length);
            os.Close ();

            WebResponse webresponse = webrequest.GetResponse ();
            if (webresponse == null)
            {
                throw new Exception ("Bad response from server.");
            }
            StreamReader sr = new StreamReader (webresponse.GetResponseStream ());
            string returnText = sr.ReadToEnd ();
            sr.Close ();

            return returnText;
        }

        /// <summary>
        /// Always decodes as UTF-8, whatever charset the server reports.
        /// </summary>
        public static string DoGet(string url)
        {
            return System.Text.Encoding.UTF8.GetString (DoGetBytes (url));
        }

        public static byte [] DoGetBytes (string url)
        {
            System.Net.WebClient x = new System.Net.WebClient ();
            return x.DownloadData (url);
        }
    }
}
