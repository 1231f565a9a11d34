// Stand-in for the host editor's API: one named layer of a document.
using System;

namespace PaintDotNet
{
    public abstract class Layer
    {
        private readonly int width;
        private readonly int height;

        protected Layer(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int Width { get { return width; } }
        public int Height { get { return height; } }
        public string Name { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    PropertyChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private bool visible = true;

        public event EventHandler PropertyChanged;

        /// <summary>An opaque white layer named "Background".</summary>
        public static BitmapLayer CreateBackgroundLayer(int width, int height)
        {
            Surface surface = new Surface(width, height);
            surface.Clear(ColorBgra.White);
            BitmapLayer layer = new BitmapLayer(surface);
            layer.Name = "Background";
            return layer;
        }
    }
}
