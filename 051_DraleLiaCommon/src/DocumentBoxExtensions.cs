using System.Windows;
using PaintDotNet;
using PaintDotNet.Rendering;
namespace DraleLia.Common
{
    /// <summary>
    /// Converts between canvas (surface) coordinates and DocumentBox client coordinates. Canvas to
    /// client scales by the box's ScaleFactor, and client to canvas unscales by it.
    /// </summary>
    public static class DocumentBoxExtensions
    {
        public static Point CanvasToClient(this DocumentBox box, Int32Point surfacePt)
        {
            return box.ScaleFactor.Scale(surfacePt);
        }

        public static Point CanvasToClient(this DocumentBox box, Point surfacePt)
        {
            return box.ScaleFactor.Scale(surfacePt);
        }

        public static Rect CanvasToClient(this DocumentBox box, Rect surfaceRect)
        {
            // Location and size are scaled separately by the same factor.
            return new Rect(box.CanvasToClient(surfaceRect.Location), box.CanvasToClient(surfaceRect.Size));
        }

        public static Size CanvasToClient(this DocumentBox box, Size surfaceSize)
        {
            return box.ScaleFactor.Scale(surfaceSize);
        }

        public static Point ClientToCanvas(this DocumentBox box, Point clientPt)
        {
            return box.ScaleFactor.Unscale(clientPt);
        }
        public static Rect ClientToCanvas(this DocumentBox box, Rect clientRect)
        {
            // Location and size are unscaled separately by the same factor.
            return new Rect(box.ClientToCanvas(clientRect.Location), box.ClientToCanvas(clientRect.Size));
        }

        public static Size ClientToCanvas(this DocumentBox box, Size clientSize)
        {
            return box.ScaleFactor.Unscale(clientSize);
        }
    }
}
