// Stand-in for the host editor's API: facts about the editor's installation. The user data folder
// is $PDN_USER_DATA when set, else "Image Editor User Files" in the user's documents folder.
using System;
using System.IO;

namespace PaintDotNet
{
    public static class PdnInfo
    {
        public static string UserDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PDN_USER_DATA");
                return string.IsNullOrEmpty(path)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Image Editor User Files")
                    : path;
            }
        }
    }
}
