using System;
using System.IO;

namespace ImageShackUpload
{
    /// <summary>
    /// Where older versions kept their account files (imageshack.txt, tinypic.txt, ftp.txt,
    /// photobucket.txt), one "|"-separated line each.
    /// </summary>
    public static class StoreOldData
    {
        public static string GetAdPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ImageShackUpload");
        }
    }
}
