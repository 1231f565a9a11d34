// Stand-in for the outside PhotobucketNet library (a client of the Photobucket web API), which can't
// be had: only the members 056 calls. It talks HTTP to api.photobucket.com and the user's subdomain,
// so under Mono's http_proxy the HTTP stand-in server (stubs/HttpStandIn) answers.
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;

namespace PhotobucketNet
{
    public enum MediaType
    {
        image
    }

    public class UserToken
    {
        public string Token, TokenSecret, Username, Subdomain, UserHomeUrl;

        public UserToken(string token, string tokenSecret, string username, string subdomain, string userHomeUrl)
        {
            Token = token;
            TokenSecret = tokenSecret;
            Username = username;
            Subdomain = subdomain;
            UserHomeUrl = userHomeUrl;
        }
    }

    public class MediaItem
    {
        public string Username, FilePath, BrowserUrl, Url;
        public MediaType Type;

        public static MediaItem CreateFromFile(string username, string path, MediaType type)
        {
            return new MediaItem { Username = username, FilePath = path, Type = type };
        }
    }

    public class Photobucket
    {
        public const string ApiUrl = "http://api.photobucket.com/";
        private readonly string apiKey, apiSecret;

        public Photobucket(string apiKey, string apiSecret)
        {
            this.apiKey = apiKey;
            this.apiSecret = apiSecret;
        }

        public UserToken UserToken { get; set; }

        /// <summary>Opens the login page in the browser, where the user lets this key act for them.</summary>
        public void LaunchUserLogin()
        {
            Process.Start(ApiUrl + "apilogin/login?oauth_consumer_key=" + HttpUtility.UrlEncode(apiKey));
        }

        /// <summary>Asks for the token the user's login granted (a form-encoded reply).</summary>
        public UserToken RequestUserToken()
        {
            using (WebClient client = new WebClient())
            {
                NameValueCollection reply = HttpUtility.ParseQueryString(client.DownloadString(ApiUrl + "login/access?oauth_consumer_key=" + HttpUtility.UrlEncode(apiKey)));
                UserToken = new UserToken(reply["oauth_token"], reply["oauth_token_secret"], reply["username"], reply["subdomain"], reply["homeurl"]);
                return UserToken;
            }
        }

        /// <summary>Posts the file to the user's base album; the XML reply gives its page and image addresses.</summary>
        public MediaItem UploadMediaItemToBaseAlbum(MediaItem item)
        {
            string boundary = "----" + Guid.NewGuid().ToString("N");
            MemoryStream body = new MemoryStream();
            byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"uploadfile\"; filename=\""
                + Path.GetFileName(item.FilePath) + "\"\r\nContent-Type: " + item.Type + "\r\n\r\n");
            byte[] file = File.ReadAllBytes(item.FilePath);
            byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            body.Write(head, 0, head.Length);
            body.Write(file, 0, file.Length);
            body.Write(tail, 0, tail.Length);

            string url = "http://" + UserToken.Subdomain + "/album/" + HttpUtility.UrlEncode(item.Username) + "/upload?type=" + item.Type
                + "&oauth_consumer_key=" + HttpUtility.UrlEncode(apiKey) + "&oauth_token=" + HttpUtility.UrlEncode(UserToken.Token);
            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "multipart/form-data; boundary=" + boundary;
                XmlDocument reply = new XmlDocument();
                reply.LoadXml(Encoding.UTF8.GetString(client.UploadData(url, "POST", body.ToArray())));
                item.BrowserUrl = reply.SelectSingleNode("//browseurl").InnerText;
                item.Url = reply.SelectSingleNode("//url").InnerText;
            }
            return item;
        }
    }
}
