// Stand-in for the host editor's API: an image of stacked layers.
using System.Drawing;

namespace PaintDotNet
{
    public class Document
    {
        private readonly int width;
        private readonly int height;
        private readonly LayerList layers = new LayerList();

        public Document(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int Width { get { return width; } }
        public int Height { get { return height; } }
        public LayerList Layers { get { return layers; } }

        /// <summary>A document of one layer, "Background", holding the image.</summary>
        public static Document FromImage(Bitmap image)
        {
            Document document = new Document(image.Width, image.Height);
            BitmapLayer layer = new BitmapLayer(Surface.CopyFromBitmap(image));
            layer.Name = "Background";
            document.Layers.Add(layer);
            return document;
        }
    }
}
