// Stand-in for the host editor's API: where the editor keeps its program and its user files
// (the host sets both; by default the folder of this assembly and a UserData folder beside it).
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace PaintDotNet
{
    public static class PdnInfo
    {
        static PdnInfo()
        {
            ApplicationDir = Path.GetDirectoryName(typeof(PdnInfo).Assembly.Location);
            UserDataPath = Path.Combine(ApplicationDir, "UserData");
        }

        public static string ApplicationDir { get; set; }
        public static string UserDataPath { get; set; }

        /// <summary>Opens the address in the desktop's browser.</summary>
        public static void OpenUrl(IWin32Window owner, string url)
        {
            Process.Start(url);
        }
    }
}
