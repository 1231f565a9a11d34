/*
 * Photobucket upload method built on the PhotobucketNet library. GetTokenMethod has the user log
 * in through the library, then packs the five token fields into one "Reg code" setting.
 * UploadImage splits that setting back into a UserToken, uploads the image from a temporary file
 * and returns both URLs joined by '|'. ParseResponse splits that string into Hyperlink and
 * DirectLink.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;
using ImageShackUpload.UploadSites;
using System.Windows.Forms;
using System.ComponentModel.Design;
using PhotobucketNet;

namespace ImageShackUpload.UploadSites
{
    public class PhotobucketAccountSettings
    {
        [StorageName("Reg code")]
        public string RegCode { get; set; }

    }

    public class Photobucket : UploadMethod
    {

        public Photobucket()
            : base("Photobucket", false, "http://www.photobucket.com/", typeof(PhotobucketAccountSettings))
        {



        }

        /// <summary>
        /// Looks once per process for PhotobucketNet.dll in an Effects folder under the current
        /// directory, and caches the answer in the static fields below.
        /// </summary>
        public override bool Enabled()
        {
            if (!HasCalcEnabled)
            {
                string AppPath = Path.Combine(Environment.CurrentDirectory, "Effects");
                string Location = Path.Combine(AppPath, "PhotobucketNet.dll");
                HasCalcEnabled = true;
                IsEnabled = File.Exists(Location);

            }
            return IsEnabled;
        }
        public override object GetTokenMethod()
        {
            PhotobucketAccountSettings output = new PhotobucketAccountSettings();
            PhotobucketNet.Photobucket photobucket = new PhotobucketNet.Photobucket(ApiKey, ApiSecret);
            photobucket.LaunchUserLogin();
            // Blocks until the user confirms the step on the login page. Any answer but OK ends
            // here with an empty AccountSettingList instead of PhotobucketAccountSettings.
            DialogResult dlgResult = MessageBox.Show("Press the button the web page tells you to.", "", MessageBoxButtons.OKCancel);
            if (dlgResult != DialogResult.OK)
            {
                return new AccountSettingList();
            }
            UserToken userToken = photobucket.RequestUserToken();
            // A "-" inside a field is written as "\-", so splitting on the other "-" gives back
            // exactly these five fields; a code with no "-" inside a field reads as before.
            output.RegCode = EscapeRegCodePart(userToken.Token) + "-"
                + EscapeRegCodePart(userToken.TokenSecret) + "-"
                + EscapeRegCodePart(userToken.Username) + "-"
                + EscapeRegCodePart(userToken.Subdomain) + "-"
                + EscapeRegCodePart(userToken.UserHomeUrl);

            
            return output;
        }

        /// <summary>
        /// Should return a value that can be sent to ParseResponse()
        /// </summary>
        public override string UploadImage(Image image, Profile token, UploadProgressEventHandler callback)
        {

            var photobucket = new PhotobucketNet.Photobucket(ApiKey, ApiSecret);
            // Expects the five-field code written by GetTokenMethod; with fewer fields, building
            // the UserToken throws.
            string regCode = token.AccountSettings["Reg code"].Value;
            string[] regCodeBits = SplitRegCode(regCode);
            var userToken = new UserToken(regCodeBits[0], regCodeBits[1], regCodeBits[2], regCodeBits[3], regCodeBits[4]);
            photobucket.UserToken = userToken;

            // The image is written to a fixed file name in the temp folder, and the library
            // uploads that file to the user's base album.
            string fileToUpload = Path.Combine(Path.GetTempPath(), "photobucketupload.png");
            image.Save(fileToUpload);
            var resultFromUpload = photobucket.UploadMediaItemToBaseAlbum(MediaItem.CreateFromFile(userToken.Username, fileToUpload, MediaType.image));

            // Deleting the temp file is best effort; a failure leaves the file behind and does not
            // fail the upload.
            try
            {
                File.Delete(fileToUpload);
            }
            catch
            {
            }

            return resultFromUpload.BrowserUrl + "|" + resultFromUpload.Url;
        }

        /// <summary>
        /// Parses the output of UploadImage.
        /// </summary>
        public override UploadedImage ParseResponse(string response)
        {
            // Element 0 is the browser page URL and element 1 the media URL, in the order
            // UploadImage joined them.
            string[] parts = response.Split('|');
            return new UploadedImage()
            {
                Hyperlink = parts[0],
                DirectLink = parts[1]
            };



        }

        /// <summary>
        /// A null field becomes empty, and each '-' becomes \- so that it can't be taken for a
        /// separator.
        /// </summary>
        private static string EscapeRegCodePart(string part)
        {
            return (part ?? "").Replace("-", "\\-");
        }

        /// <summary>
        /// Splits only on a '-' that has no backslash before it, then turns each \- back into '-'.
        /// Example: ab\-c-x splits into ab\-c and x, which become ab-c and x.
        /// </summary>
        private static string[] SplitRegCode(string regCode)
        {
            string[] parts = Regex.Split(regCode, @"(?<!\\)-");
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = parts[i].Replace(@"\-", "-");
            }
            return parts;
        }

        public const string ApiKey = "YOUR_API_KEY";
        public const string ApiSecret = "YOUR_API_SECRET";
        /// <summary>
        /// Static, so the file check in Enabled runs once for all instances.
        /// </summary>
        private static bool HasCalcEnabled;
        private static bool IsEnabled;

    }

    

}
