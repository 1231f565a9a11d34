/*
 * Test-only upload method that fakes an upload. It offers itself only when the ISUTESTER
 * environment variable is exactly "TRUE", reports progress in steps over about two seconds and
 * yields an empty UploadedImage.
 */
using System;
using System.Drawing;
using ImageShackUpload.UploadSites;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel.Design;

namespace ImageShackUpload.UploadSites
{
    public class DummySiteAccountSettings
    {

    }

    public class DummySite : UploadMethod
    {



        public DummySite()
            : base("DummySite", true, "http://www.example.com/", typeof(DummySiteAccountSettings))
        {



        }

        public override bool Enabled()
        {
            return Environment.GetEnvironmentVariable("ISUTESTER") == "TRUE";
        }

        /// <summary>
        /// Should return a value that can be sent to ParseResponse()
        /// </summary>
        public override string UploadImage(Image image, Profile token, UploadProgressEventHandler callback)
        {
            // 100 steps of 20 ms each report progress 0 through 99, about two seconds in all; the
            // callback runs on whichever thread called this method.
            for (int i = 0; i < 100; i++)
            {
                Thread.Sleep(20);
                callback(this, new UploadProgressEventArgs(i));
            }
            return "";
        }

        /// <summary>
        /// Parses the output of UploadImage.
        /// </summary>
        public override UploadedImage ParseResponse(string response)
        {



            return new UploadedImage();



        }

    }


}
