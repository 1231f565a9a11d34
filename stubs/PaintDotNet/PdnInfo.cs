// Stand-in for the host editor's API: where the editor keeps its program and its user files
// (the host sets both; by default the folder of this assembly and a UserData folder beside it).
using System.IO;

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
    }
}
