using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

namespace ImageShackUpload.UploadSites {
    public class FTPLib {
        public string ServerUrl;
        public string Username;
        public string Password;
        public string Path;

        // -------------------------------------
        // Funcs
        // -------------------------------------
        private FtpWebRequest getRequest(string reqMethod, string fileName) {
            // The URL is plain concatenation: ServerUrl must end in '/' and Path must be empty or
            // end in '/'.
            var req = (FtpWebRequest)WebRequest.Create(ServerUrl + Path + fileName);
            req.Credentials = new NetworkCredential(Username, Password);
            // No connection is kept between requests, and binary mode leaves the PNG bytes
            // unaltered.
            req.KeepAlive = false;
            req.UseBinary = true;
            req.UsePassive = true;
            req.Method = reqMethod;
            return req;
        }

        // -------------------------------------
        // Public class methods
        // -------------------------------------
        public List<string> ListFiles() {
            FtpWebRequest req;
            req = getRequest(WebRequestMethods.Ftp.ListDirectory, "");
            
            FtpWebResponse res = (FtpWebResponse)req.GetResponse();
            StreamReader sr = new StreamReader(res.GetResponseStream());
            string data = sr.ReadToEnd();
            sr.Close();
            res.Close();

            // Lines from a CRLF listing keep their '\r', and a trailing newline adds an empty last
            // entry.
            string[] list = data.Split('\n');
            return new List<string>(list);
        }

        public FtpStatusCode Upload(string name, byte[] data, UploadProgressEventHandler callback) {
            FtpWebRequest req = getRequest(WebRequestMethods.Ftp.UploadFile, name);

            Stream s = req.GetRequestStream();
            // callback must be non-null and fires once per byte. Progress is the truncated
            // percent: for 200 bytes, i=199 gives 99.5, reported as 99. Empty data sends nothing
            // and never calls back.
            for (int i = 0; i < data.Length; i++)
            {
                s.WriteByte(data[i]);
                decimal uploadStreamInterval = ((decimal)data.Length / 100);
                decimal progress = ((decimal)i) / uploadStreamInterval;

                callback.Invoke(this, new UploadProgressEventArgs((int)progress));
            }

            s.Close();

            // The reply is read only after the stream is closed. GetResponse throws WebException
            // on an error status.
            FtpWebResponse res = (FtpWebResponse)req.GetResponse();
            return res.StatusCode;
        }
    }
}
