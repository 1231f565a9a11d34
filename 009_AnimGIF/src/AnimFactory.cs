/*
 * Always offers the GIF type, and adds the APNG type only when japng.jar is present in the user
 * data folder.
 */
using PaintDotNet;
using System.IO;

namespace AnimGIF
{
    public class AnimFactory : IFileTypeFactory
    {
        public FileType[] GetFileTypeInstances()
        {
            if (File.Exists(Path.Combine(PdnInfo.UserDataPath, "japng.jar")))
                return new FileType[2] { new AGifImport(), new APngImport() };
            else
                return new FileType[1] { new AGifImport() };
        }
    }
}
