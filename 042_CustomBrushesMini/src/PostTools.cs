using System;
using System.IO;
using System.Text;
using System.Net;

public static class PostTools
{
    /// <summary>
    /// Sends parameters as the UTF-8 body, unchanged, so the caller must URL-encode them.
    /// GetResponse throws WebException for error status codes.
    /// </summary>
    public static string DoPost(string url, string parameters)
    {
        WebRequest req = WebRequest.Create(url);

        req.ContentType = "application/x-www-form-urlencoded";
        req.Method = "POST";

        byte[] bytes = Encoding.UTF8.GetBytes(parameters);
        req.ContentLength = bytes.Length;

        Stream os = req.GetRequestStream();
        os.Write(bytes, 0, bytes.Length);
        os.Close();

        WebResponse resp = req.GetResponse();
        if (resp == null)
            throw new Exception("Bad response from server.");

        StreamReader sr = new StreamReader(resp.GetResponseStream());
        string response = sr.ReadToEnd();
        sr.Close();
        return response;
    }

    public static string DoGet(string url)
    {
        return Encoding.UTF8.GetString(DoGetBytes(url));
    }

    /// <summary>
    /// The whole response is held in memory.
    /// </summary>
    public static byte[] DoGetBytes(string url)
    {
        WebClient client = new WebClient();
        return client.DownloadData(url);
    }
}
