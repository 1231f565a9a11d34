// Stand-in for the host editor's API: a set of file types that writes a file dialog filter.
using System.Collections.Generic;
using System.Linq;

namespace PaintDotNet
{
    public sealed class FileTypeCollection
    {
        private readonly FileType[] fileTypes;

        public FileTypeCollection(FileType[] fileTypes)
        {
            this.fileTypes = fileTypes;
        }

        /// <summary>
        /// "Name (*.a)|*.a|..." for an open or save dialog, first an entry for all of them when
        /// includeAll; the extension list is part of each name when includeExtensions. Only the
        /// types that can load are listed for opening, every type for saving.
        /// </summary>
        public string ToString(bool includeAll, string allName, bool includeExtensions, bool forSave)
        {
            FileType[] types = fileTypes.Where(ft => forSave || ft.SupportsLoading).ToArray();
            List<string> parts = new List<string>();
            if (includeAll)
            {
                string all = string.Join(";", types.SelectMany(ft => ft.Extensions).Select(e => "*" + e));
                parts.Add(includeExtensions ? allName + " (" + all + ")" : allName);
                parts.Add(all);
            }
            foreach (FileType ft in types)
            {
                string exts = string.Join(";", ft.Extensions.Select(e => "*" + e));
                parts.Add(ft.Name + " (" + exts + ")");
                parts.Add(exts);
            }
            return string.Join("|", parts);
        }
    }
}
