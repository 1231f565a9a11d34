using Microsoft.Win32;
using PaintDotNet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;

namespace DraleLia.Common
{
    /// <summary>
    /// Discovers Paint.NET file types, filters and loads images, and reads the recent-file settings
    /// Paint.NET keeps in the registry.
    /// </summary>
    public static class PDNIO
    {
        // Used to get where PDN stores information, but in a versioned agnostic context.

        /// <summary>
        /// Contains a list of all currently installed filetypes.
        /// </summary>
        private static FileType[] installedFileTypes;

        /// <summary>
        /// The scan runs once, the first time any member of this class is used; an exception here
        /// makes the type unusable for the rest of the process.
        /// </summary>
        static PDNIO()
        {
            // A missing FileTypes folder throws here, and that exception is not caught.
            GetFileTypes();
        }

        /// <summary>
        /// Gets or sets the installed file types.
        /// </summary>
        public static FileType[] InstalledFileTypes
        {
            get { return installedFileTypes; }
            private set { installedFileTypes = value; }
        }

        /// <summary>
        /// Scans the /FileTypes folder, and populates a list of available file
        /// types.
        /// </summary>
        private static void GetFileTypes()
        {
            // Get all available filetypes

            const string ft_dir = "FileTypes";
            List<FileType> res = new List<FileType>();

            // Add all of the built-in filetypes.
            res.Add(PdnFileTypes.Pdn);
            // The built-in types come first, so when an extension is shared they win in
            // LoadDocument, which takes the first match.
            res.Add(PdnFileTypes.Bmp);
            res.Add(PdnFileTypes.Gif);
            res.Add(PdnFileTypes.Jpeg);
            res.Add(PdnFileTypes.Png);
            res.Add(PdnFileTypes.Tiff);
            res.Add(PdnFileTypes.Tga);

            // The folder is resolved against the application directory, not the current working
            // directory.
            string pluginDirectory = Path.Combine(PdnInfo.ApplicationDir, ft_dir);
            // Every file is tried, not only DLLs; those that fail to load are skipped by the catch
            // below.
            string[] files = Directory.GetFiles(pluginDirectory);

            // Find all DLLs in sub-directory /FileTypes, in the PDN program folder, and add all
            // available FileType classes.
            foreach (var file in files)
            {
                try
                {
                    // GetFiles already returns full paths, so Combine returns the file path
                    // unchanged.
                    Assembly plugin = Assembly.LoadFrom(Path.Combine(pluginDirectory, file));
                    // An assembly that throws while loading or listing types adds nothing and does
                    // not stop the scan.
                    res.AddRange(GetFileTypesFromAssembly(plugin));
                }
                catch { }
            }

            // Set the public value to our result list.
            InstalledFileTypes = res.ToArray();
        }

        /// <summary>
        /// Retrieves a list of FileType objects from a certain assembly.
        /// </summary>
        /// <param name="assembly">Assembly from which to retrieve filetypes.</param>
        /// <returns>A list of discovered filetypes.</returns>
        private static List<FileType> GetFileTypesFromAssembly(Assembly assembly)
        {
            // If any type fails, types already constructed stay in the list and the rest are
            // skipped.
            List<FileType> res = new List<FileType>();

            try
            {
                // GetTypes throws when some types cannot be loaded, which ends the scan of this
                // assembly.
                foreach (Type type in assembly.GetTypes())
                {
                    // Check if the type inherits FileType, and isn't abstract
                    if (type.IsSubclassOf(typeof(FileType)) &&
                       !type.IsAbstract)
                    {
                        // Create the object and cast it to the object.
                        var ft = (FileType)type.GetConstructor(Type.EmptyTypes).Invoke(new object[] { });

                        // Add it to the list.
                        res.Add(ft);
                    }
                }
            }
            catch { }

            // Types without a public parameterless constructor make GetConstructor return null,
            // which throws and ends this assembly's scan.
            return res;
        }

        /// <summary>
        /// Filters all filenames so that only supported filetypes remain.
        /// </summary>
        /// <param name="files">Array of files to verify.</param>
        /// <returns>Array of supported files.</returns>
        public static string[] FilterFileNames(string[] files)
        {
            // Filter out all filenames that do not end in an approved filetype.
            List<string> res = new List<string>();
            // Each name is added at most once, even when several file types claim its extension.
            foreach (var file in files)
                foreach (var ft in InstalledFileTypes)
                {
                    // Set when a match is found, so the outer loop also stops and the name is not
                    // added twice.
                    bool end = false;
                    // The name is lower-cased but the extension is not, so only lower-case
                    // extensions can match.
                    foreach (var ext in ft.Extensions)
                        if (file.ToLower().EndsWith(ext))
                        {
                            res.Add(file);
                            end = true;
                            break;
                        }

                    // Leaves the file-type loop once the name has been accepted.
                    if (end) break;
                }

            // Input order is kept; an empty input gives an empty array.
            return res.ToArray();
        }

        /// <summary>
        /// Request a new image to open.
        /// </summary>
        /// <param name="owner">Owner of the dialog.</param>
        /// <returns>The file name if an image was chosen, null otherwise.</returns>
        public static string RequestFileName(System.Windows.Forms.Control owner)
        {
            // Retrieve approved file types from our discovered file types.
            var types = new FileTypeCollection(InstalledFileTypes);

            // The dialog is disposed even when it is cancelled or throws.
            using (var dialog = new OpenFileDialog())
            {
                // Get the save path from the registry.
                dialog.InitialDirectory = LastFolderPath;

                // Add filter for only checking available file extensions. Present a message
                // referring to all images when using the first filter.
                dialog.CheckFileExists = true;
                // Nonexistent paths are rejected by the dialog, so the returned name points to an
                // existing file.
                dialog.CheckPathExists = true;
                // Single selection means FileNames holds exactly one entry on OK.
                dialog.Multiselect = false;
                // The first filter entry lists all image types together, under the localized
                // all-images label.
                dialog.Filter = types.ToString(true, PdnResources.GetString("FileDialog.Types.AllImages"), false, true);

                // Set the FilterIndex to zero, in order to use the /All Images/ setting.
                dialog.FilterIndex = 0;

                // Passing the owner makes the dialog modal to that window.
                var res = dialog.ShowDialog(owner);

                // Any result other than OK, including Cancel, gives null.
                if (res == DialogResult.OK)
                {
                    // With Multiselect off this is the only selected file.
                    return dialog.FileNames[0];
                }
                else return null;
            }
        }

        /// <summary>
        /// Loads a <see cref="Document"/> from the specified filename.
        /// </summary>
        /// <param name="file">File to load from.</param>
        /// <returns>The loaded document.</returns>
        public static Document LoadDocument(string file)
        {
            // GetExtension includes the leading dot, so the stored extensions must include it too
            // to match.
            var fileExtension = Path.GetExtension(file);

            // Search through the installed file types, for the first one which handles the file name.
            foreach (var fileType in InstalledFileTypes)
            {
                // Compare each extension, in lower case.
                foreach (var extension in fileType.Extensions)
                {
                    // Both sides are lower-cased, so the comparison ignores case, unlike
                    // FilterFileNames.
                    if (extension.ToLower() == fileExtension.ToLower())
                    {
                        // The first file type in list order that claims the extension is used,
                        // even if another would also load it.
                        Document doc;
                        // Entered when we have found a suitable filetype.
                        using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                        {
                            // The stream is closed before returning, so the loader must read
                            // everything it needs during Load.
                            doc = fileType.Load(fs);
                        }
                        // Exceptions from opening or loading the file reach the caller.
                        return doc;
                    }
                }
            }

            // Null means no installed type claims the extension.
            return null;
        }

        /// <summary>
        /// Retrieves the last directory where an image was opened or saved.
        /// </summary>
        public static string LastFolderPath
        {
            // The dialog falls back to its default folder when this yields null.
            get
            {
                // Any registry failure, including a missing key, falls back to the Pictures
                // folder.
                try
                {
                    // This key is not disposed after use.
                    RegistryKey Reg = Registry.CurrentUser;
                    Reg = Reg.OpenSubKey("Software");
                    // A missing key returns null and the next call throws, which lands in the
                    // catch.
                    Reg = Reg.OpenSubKey("Paint.NET");

                    // A missing value returns null here, which is returned as is rather than
                    // falling back.
                    string path = (string)Reg.GetValue("LastFileDialogDirectory");

                    // The path is not checked for existence.
                    return path;
                }
                catch
                {
                    // Used only when reading the registry throws, not when the value is simply
                    // absent.
                    return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                }
            }
        }

        /// <summary>
        /// Retrieves all recently opened/saved files.
        /// </summary>
        public static string[] RecentFiles
        {
            // This getter never throws; every failure gives fewer or no entries.
            get
            {
                // A missing Paint.NET key throws on GetValue and yields an empty array.
                try
                {
                    // Entries keep registry order from MRU0 upward.
                    List<string> res = new List<string>();

                    // Get the save path from the registry.
                    RegistryKey Reg = Registry.CurrentUser;
                    // Each step returns null if the subkey is absent.
                    Reg = Reg.OpenSubKey("Software");
                    // These keys are not disposed after use.
                    Reg = Reg.OpenSubKey("Paint.NET");

                    // Stays zero when the count is missing or not a number, so no entries are
                    // read.
                    int MRUMax = 0;

                    // A value stored as anything but a string makes the cast throw, leaving the
                    // count at zero.
                    try
                    {
                        // A negative count also reads nothing, since the loop does not run.
                        MRUMax = int.Parse((string)Reg.GetValue("MRUMax"));
                    }
                    catch { }

                    // Indices run from zero to one below the stored count.
                    for (int i = 0; i < MRUMax; i++)
                    {
                        // One unreadable entry is skipped without losing the rest.
                        try
                        {
                            // Names are MRU0, MRU1 and so on.
                            string path = (string)Reg.GetValue(String.Format("MRU{0}", i.ToString()));

                            // Missing and empty entries are left out, so the result may be shorter
                            // than the count.
                            if (!String.IsNullOrEmpty(path))
                                res.Add(path);
                        }
                        catch { }
                    }

                    // Paths are not checked for existence.
                    return res.ToArray();
                }
                catch
                {
                    // An empty array, never null, so callers can enumerate without a null check.
                    return new string[] { };
                }
            }
        }
    }
}
