using System.Drawing;
using IxriVia.ImageProcessing;
using PaintDotNet;

namespace IxriVia.Paint.Net.Plugins
{
    /// <summary>
    /// Writes a three-plane result (red, green, blue) into the destination rectangles; alpha is
    /// kept from the source, which the planes do not hold.
    /// </summary>
    public static class PlanarBitmapRender
    {
        public static void Render(PlanarBitmap result, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            for (int i = startIndex; i < startIndex + length; i++)
            {
                Rectangle rect = rois[i];
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        dstArgs.Surface[x, y] = ColorBgra.FromBgra(
                            BitmapPlane.ToByte(result.Planes[2][x, y]),
                            BitmapPlane.ToByte(result.Planes[1][x, y]),
                            BitmapPlane.ToByte(result.Planes[0][x, y]),
                            srcArgs.Surface[x, y].A);
                    }
                }
            }
        }
    }
}
