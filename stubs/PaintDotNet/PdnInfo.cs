// Stand-in for the host editor's API: where the application lives (the folder that holds
// Effects/ and FileTypes/). The host program sets it when it is not the API assembly's folder.
using System.IO;

namespace PaintDotNet
{
    public static class PdnInfo
    {
        public static string ApplicationDir { get; set; } = Path.GetDirectoryName(typeof(PdnInfo).Assembly.Location);
    }
}
