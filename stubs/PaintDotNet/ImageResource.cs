// Stand-in for the host editor's API: an image handed to the generated dialog (e.g. an underlay).
using System.Drawing;

namespace PaintDotNet
{
    public sealed class ImageResource
    {
        private ImageResource(Image image)
        {
            Reference = image;
        }

        public Image Reference { get; private set; }

        public static ImageResource FromImage(Image image)
        {
            return new ImageResource(image);
        }
    }
}
