// Stand-in for the host editor: opens and saves documents through the file types, as the
// editor's open and save commands do.
using System;
using System.IO;
using PaintDotNet;

namespace PdnHost
{
    public static class FileTypeHost
    {
        // The editor's machine always has the user's local application-data folder; file types write there.
        static FileTypeHost()
        {
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
        }

        /// <summary>Loads a file through the file type that claims its extension, else as a plain image.</summary>
        public static Document Open(string path)
        {
            FileType fileType = PluginLoader.FindFileTypeFor(path);
            if (fileType == null)
            {
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(path))
                {
                    return Document.FromImage(bitmap);
                }
            }
            using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (SiphonStream input = new SiphonStream(file))
            {
                return fileType.Load(input);
            }
        }

        /// <summary>The file type's default save settings, each Name=Value changing one.</summary>
        public static SaveConfigToken CreateToken(FileType fileType, params string[] settings)
        {
            SaveConfigToken token = fileType.CreateDefaultSaveConfigToken();
            EffectHost.SetValues(token, settings);
            return token;
        }

        public static void Save(FileType fileType, Document document, string path, SaveConfigToken token)
        {
            using (Surface scratch = new Surface(document.Size))
            using (FileStream output = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                fileType.Save(document, output, token, scratch, null);
            }
        }

        /// <summary>The layers blended into one surface.</summary>
        public static Surface Flatten(Document document)
        {
            Surface surface = new Surface(document.Size);
            using (RenderArgs args = new RenderArgs(surface))
            {
                document.Render(args, true);
            }
            return surface;
        }
    }
}
