// Stand-in for the host editor's API: the host's own images by resource name. The host's art is
// not part of this repository, so every name gives a blank 16×16 image.
using System.Drawing;

namespace PaintDotNet
{
    public static class PdnResources
    {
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
    }
}
