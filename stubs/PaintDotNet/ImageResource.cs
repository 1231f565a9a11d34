// Stand-in for the host editor's API: an image handed to the generated dialog (such as the
// underlay of a 2-D vector control).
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
