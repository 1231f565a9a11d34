// Stand-in for the host editor's API: the editor's own strings that plug-ins ask for.
using System.Collections.Generic;

namespace PaintDotNet
{
    public static class PdnResources
    {
        private static readonly Dictionary<string, string> strings = new Dictionary<string, string>
        {
            { "FileDialog.Types.AllImages", "All images" },
        };

        public static string GetString(string name)
        {
            string value;
            return strings.TryGetValue(name, out value) ? value : name;
        }
    }
}
