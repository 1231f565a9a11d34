// Stand-in for the host editor's API: the editor's own strings and images that plug-ins ask for.
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace PaintDotNet
{
    public static class PdnResources
    {
        private static readonly Dictionary<string, string> strings = new Dictionary<string, string>
        {
            { "Effects.Blurring.Submenu.Name", "Blurs" },
            { "DistortSubmenu.Name", "Distort" },
        };

        public static string GetString(string name)
        {
            string value;
            return strings.TryGetValue(name, out value) ? value : name;
        }

        /// <summary>An image read from a stream, as the editor loads its own art.</summary>
        public static Image LoadImage(Stream input)
        {
            return Image.FromStream(input);
        }
    }
}
