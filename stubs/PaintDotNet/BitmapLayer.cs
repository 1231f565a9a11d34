// Stand-in for the host editor's API: a layer of pixels.
namespace PaintDotNet
{
    public class BitmapLayer : Layer
    {
        private readonly Surface surface;

        public BitmapLayer(Surface surface)
            : base(surface.Width, surface.Height)
        {
            this.surface = surface;
        }

        public Surface Surface { get { return surface; } }
    }
}
