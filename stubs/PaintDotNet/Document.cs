// Stand-in for the host editor's API: an image of stacked layers, the first at the bottom.
using System.Collections;
using System.Drawing;

namespace PaintDotNet
{
    public sealed class Document
    {
        private readonly int width;
        private readonly int height;
        private readonly ArrayList layers = new ArrayList();

        public Document(Size size)
        {
            width = size.Width;
            height = size.Height;
        }

        public int Width { get { return width; } }
        public int Height { get { return height; } }
        public Size Size { get { return new Size(width, height); } }
        public ArrayList Layers { get { return layers; } }

        /// <summary>A document of one layer holding the image's pixels.</summary>
        public static Document FromImage(Image image)
        {
            Document document = new Document(image.Size);
            BitmapLayer layer = new BitmapLayer(new Surface(image.Size));
            layer.Surface.CopyFromBitmap(image);
            layer.Name = "Background";
            document.Layers.Add(layer);
            return document;
        }

        /// <summary>Blends the layers, bottom first, over the surface (cleared to transparent first if asked).</summary>
        public void Render(RenderArgs args, bool clearBackground)
        {
            Surface dst = args.Surface;
            if (clearBackground)
            {
                dst.Clear(ColorBgra.TransparentBlack);
            }
            UserBlendOp normal = new UserBlendOps.NormalBlendOp();
            foreach (BitmapLayer layer in layers)
            {
                int w = System.Math.Min(dst.Width, layer.Width), h = System.Math.Min(dst.Height, layer.Height);
                for (int y = 0; y < h; ++y)
                {
                    for (int x = 0; x < w; ++x)
                    {
                        dst[x, y] = normal.Apply(dst[x, y], layer.Surface[x, y]);
                    }
                }
            }
        }
    }
}
