// Stand-in for the host editor's API: the host's own strings and images by resource name. The
// host's art is not part of this repository, so every image name gives a blank 16×16 image.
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

        public static Image GetImage(string stringName)
        {
            return new Bitmap(16, 16);
        }

        public static Icon GetIconFromImage(string stringName)
        {
            using (Bitmap bitmap = (Bitmap)GetImage(stringName))
            {
                return Icon.FromHandle(bitmap.GetHicon());
            }
        }

        /// <summary>The host's string for the name; a name it does not hold is given back as it is.</summary>
        public static string GetString(string name)
        {
            string value;
            return strings.TryGetValue(name, out value) ? value : name;
        }

        /// <summary>An image read from a stream, as the host loads its own art.</summary>
        public static Image LoadImage(Stream input)
        {
            return Image.FromStream(input);
        }
    }
}
