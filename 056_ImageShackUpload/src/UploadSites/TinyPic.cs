using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using System.Net;

namespace ImageShackUpload.UploadSites {
    public class TinyPicAccountSettings
    {
        public string Username { get; set; }
        [System.ComponentModel.PasswordPropertyText(true)]
        public string Password { get; set; }
    }

    public class TinyPic : UploadMethod {
        public TinyPic()
            : base("TinyPic", true, "http://www.tinypic.com/", typeof(TinyPicAccountSettings))
        {
        }

        /// <summary>
        /// Only shows a message; unlike the base method, no page is opened.
        /// </summary>
        public override object GetTokenMethod() {
			MessageBox.Show("Just enter your username and password. :roll:");
			return null;
        }

        /// <summary>
        /// Makes up to three calls: fetch an upload key, sign in when an account is used, then post
        /// the image with that key.
        /// </summary>
        public override string UploadImage(Image image, Profile token, UploadProgressEventHandler callback) {
            string api_key = "YOUR_TINYPIC_API_KEY"; //I don't like hard coding the api-key / secret like this either, but this seems to be a 'standard'
            string api_secret = "YOUR_TINYPIC_API_SECRET";

            string uploadKeyUrl = "http://api.tinypic.com/api.php";
            // Every request is signed with md5 of the action name, API key and secret, so the
            // action in the signed string must match the action parameter.
            string uploadKeyXml = PostTools.DoGet(uploadKeyUrl +
            	"?action=getuploadkey" +
            	"&tpid=" + api_key +
            	"&responsetype=xml" +
            	"&sig=" + Helpers.md5("getuploadkey" + api_key + api_secret)
            	);
            XmlDocument uploadKeyDoc = new XmlDocument();
            uploadKeyDoc.LoadXml(uploadKeyXml);
            // The reply is expected to hold response/result/uploadkey; the upload key comes from
            // that node's text.
            XmlNode uploadKeyNode = Helpers.FindChild(uploadKeyDoc, "response");
            XmlNode uploadKeyResult = Helpers.FindChild(uploadKeyNode, "result");
            XmlNode uploadKeyNode2 = Helpers.FindChild(uploadKeyResult, "uploadkey");
            string uploadKey = uploadKeyNode2.InnerText;
            
            string uploadActionType = "upload";
            string session_userkey = "";
            
            if(token.UseAccount) {
                // Account uploads switch to the userupload action, and the shuk session key
                // returned by userauth must go with them.
                uploadActionType = "userupload";
                string username = token.AccountSettings["Username"].Value;
                string password = token.AccountSettings["Password"].Value;
                string userAuthXml = PostTools.DoGet(uploadKeyUrl +
                	"?action=userauth" +
                	"&tpid=" + api_key +
                	"&sig=" + Helpers.md5("userauth" + api_key + api_secret) +
                	"&responsetype=xml" +
                	"&email=" + username +
                	"&pass=" + password
                	);
                XmlDocument userAuthDoc = new XmlDocument();
                userAuthDoc.LoadXml(userAuthXml);
                XmlNode userAuthNode = Helpers.FindChild(userAuthDoc, "response");
                XmlNode userAuthResult = Helpers.FindChild(userAuthNode, "result");
                XmlNode userAuthNode2 = Helpers.FindChild(userAuthResult, "shuk");
                // Surrounding whitespace is trimmed before the key is sent back as shuk.
                session_userkey = userAuthNode2.InnerText.Trim();
            }
            string uploadUrl = uploadKeyUrl;
            string uploadQueryString = "action=" + uploadActionType;
                uploadQueryString += "&tpid=" + api_key;
                // Signed with the same action name as above, e.g. md5("userupload" + key + secret)
                // for account uploads.
                uploadQueryString += "&sig=" + Helpers.md5(uploadActionType + api_key + api_secret);
                uploadQueryString += "&upk=" + uploadKey;
                uploadQueryString += "&type=image";
                uploadQueryString += "&tags=paintdotnet";
                uploadQueryString += "&responsetype=xml";
            if(token.UseAccount) {
                uploadQueryString += "&shuk=" + session_userkey;
            }

			ImageDataUploader uploader = new ImageDataUploader();
				uploader.UploadImage = image;
				uploader.Url = uploadUrl;
				uploader.FormElementName = "uploadfile";
				uploader.ContentType = "image/png";
				uploader.QueryString = uploadQueryString;
				uploader.Cookies = new CookieContainer();
				
				uploader.PrepareUpload();
				uploader.StartUpload();
				// Progress uses the same per-byte truncated percent as ImageShack, so it stays
				// below 100.
				for(int i=0; i<uploader.StreamLength; i++) {
					uploader.UploadByte();
					decimal uploadStreamInterval = ((decimal)uploader.StreamLength/100);
					decimal progress = ((decimal)i)/uploadStreamInterval;
                    callback.Invoke(this, new UploadProgressEventArgs((int)progress));
				}
			return uploader.EndUpload();
        }

        /// <summary>
        /// Reads response/result/image: emailimcode becomes Hyperlink and fullsize becomes
        /// DirectLink.
        /// </summary>
        public override UploadedImage ParseResponse(string response) {
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(response);
			XmlNode responseNode = Helpers.FindChild(xmlDoc, "response");
			XmlNode resultNode = Helpers.FindChild(responseNode, "result");
			XmlNode imageNode = Helpers.FindChild(resultNode, "image");
			
            var toRet = new UploadedImage();
            toRet.Hyperlink = Helpers.FindChild(imageNode, "emailimcode").InnerText;
            toRet.DirectLink = Helpers.FindChild(imageNode, "fullsize").InnerText;
            return toRet;
        }
    }
}
