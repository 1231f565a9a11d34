using System;
using System.Text;
using System.Web.Security;
using PaintDotNet;

namespace ImageShackUpload
{
    public static class Helpers
    {
        /// <summary>
        /// Returns a new collection ordered by key and leaves the input unchanged. A key with
        /// several values is copied as one comma-joined string, because the indexer joins them.
        /// </summary>
        public static System.Collections.Specialized.NameValueCollection SortNvc (System.Collections.Specialized.NameValueCollection oldNvc)
        {
            System.Collections.Specialized.NameValueCollection newNvc = new System.Collections.Specialized.NameValueCollection ();
            string [] keys = oldNvc.AllKeys;
            Array.Sort (keys);
            for (int i = 0; i < keys.Length; i++) {
                newNvc.Add (keys [i], oldNvc [keys [i]]);
            }
            return newNvc;
        }
        public static string UrlEncode (string text)
        {
            return System.Web.HttpUtility.UrlEncode (text);
        }

        /// <summary>
        /// Looks only at direct children, not deeper, and matches names without regard to case.
        /// Returns null when no child matches.
        /// </summary>
        public static System.Xml.XmlNode FindChild(System.Xml.XmlNode baseNode, string search)
        {
            for (int i = 0; i < baseNode.ChildNodes.Count; i++)
            {
                if (baseNode.ChildNodes[i].Name.ToLower () == search.ToLower ())
                {
                    return baseNode.ChildNodes[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the text, so non-ASCII characters are hashed by their UTF-8
        /// encoding.
        /// </summary>
        public static string md5(string text)
        {
            return md5 (System.Text.Encoding.UTF8.GetBytes (text));
        }

        /// <summary>
        /// Lowercase hex with two characters per byte: the 16 hash bytes give 32 characters, and
        /// byte 10 becomes "0a".
        /// </summary>
        public static string md5(byte[] data)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider x = new
            System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] bs = x.ComputeHash (data);
            string s = "";
            for (int i = 0; i < bs.Length; i++)
            {
                s += bs[i].ToString("x2").ToLower();
            }
            return s;
        }

        /// <summary>
        /// True when an available method has exactly this profile's method name. The comparison is
        /// case-sensitive.
        /// </summary>
        public static bool ProfileMethodExists (Profile profileToCheck)
        {
            for (int i = 0; i < UploadMethod.AvailableMethods.Count; i++)
            {
                if (UploadMethod.AvailableMethods[i].Name == profileToCheck.Method)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
