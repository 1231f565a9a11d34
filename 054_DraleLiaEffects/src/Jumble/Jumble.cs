using System;
using System.Drawing;
using System.Drawing.Imaging;
using DraleLia.Resources;
using PaintDotNet;
using PaintDotNet.Effects;
using DraleLia.Common;

namespace DraleLia.Effects.Jumble
{
    [PluginSupportInfo(typeof(PluginSupportInfo))]
    [EffectCategory(EffectCategory.Effect)]
    public class Jumble : Effect
    {
        public Jumble()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        public static string StaticName
        {
            get { return PluginResources.GetString("Effects.Jumble.Name"); }
        }

        public static Bitmap StaticIcon
        {
            get { return (Bitmap)PluginResources.GetImage("JumbleIcon"); }
        }

        public static string StaticSubMenuName
        {
            get { return SubmenuNames.Distort; }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new JumbleConfigDialog();
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs,
            Rectangle[] rois, int startIndex, int length)
        {
            PdnRegion selection = EnvironmentParameters.GetSelection(srcArgs.Bounds);
            JumbleConfigToken token = (JumbleConfigToken)parameters;

            for (int ri = startIndex; ri < startIndex + length; ++ri)
            {
                Rectangle rect = rois[ri];
                RenderSurface(dstArgs.Surface, srcArgs.Surface, rect, token.horizontal, token.vertical,
                    token.from, token.to);
            }
        }

        /// <summary>
        /// Remaps every pixel of rect by the tile mapping; assumes horizontal and vertical are
        /// positive and that from and to are index-aligned.
        /// </summary>
        unsafe private void RenderSurface(Surface dst, Surface src, Rectangle rect, int horizontal, int vertical,
            Point[] from, Point[] to)
        {
            PdnRegion selection = EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle rectBounds = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            int brushWidth = EnvironmentParameters.BrushWidth;
            // The tile grid spans the selection's bounding box, not the whole surface.
            int width = rectBounds.Right - rectBounds.Left;
            int height = rectBounds.Bottom - rectBounds.Top;

            // Tile size may be fractional, e.g. width 300 with horizontal 3 gives 100 px per tile;
            // width 301 gives about 100.33.
            double wSpacing = width * 1.0 / horizontal;
            double hSpacing = height * 1.0 / vertical;

            // Remap each point in the original rect to a new location
            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                for (int x = rect.Left; x < rect.Right; ++x)
                {
                    // Grid positions are 1-based: offsets 0 to 99 in a 100 px tile give 1.0 to
                    // 1.99, so from and to hold 1-based tile coordinates.
                    double hGridPos = (x - rectBounds.Left) / wSpacing + 1;
                    double vGridPos = (y - rectBounds.Top) / hSpacing + 1;

                    // Pixels in no listed tile keep their own position.
                    double hRemap = x;
                    double vRemap = y;

                    // Find the square the point is in
                    for (int i = 0; i < from.Length; ++i)
                    {
                        Point point = from[i];
                        // The first matching entry wins because of the break.
                        if (hGridPos >= point.X && vGridPos >= point.Y && hGridPos < point.X + 1 && vGridPos < point.Y + 1)
                        {
                            Point newPoint = to[i];
                            // Shifts by whole tiles, e.g. x 150, spacing 100, from.X 2, to.X 3
                            // gives 250.
                            hRemap = x * 1.0 - wSpacing * point.X * 1.0 + wSpacing * newPoint.X * 1.0;
                            vRemap = y * 1.0 - hSpacing * point.Y * 1.0 + hSpacing * newPoint.Y * 1.0;
                            break;
                        }
                    }

                    // Floor rounds negative values down rather than toward zero.
                    int hSampleRaw = (int)Math.Floor(hRemap);
                    int vSampleRaw = (int)Math.Floor(vRemap);
                                        
                    // Check edges
                    int hSample = hSampleRaw;
                    // Sampling is clamped to the selection bounds, which keeps the unchecked read
                    // below in range.
                    if (hSample < rectBounds.Left)
                        hSample = rectBounds.Left;
                    if (hSample > rectBounds.Right - 1)
                        hSample = rectBounds.Right - 1;
                    int vSample = vSampleRaw;
                    if (vSample < rectBounds.Top)
                        vSample = rectBounds.Top;
                    if (vSample > rectBounds.Bottom - 1)
                        vSample = rectBounds.Bottom - 1;

                    // Sample from new location
                    ColorBgra* newLoc;
                    newLoc = src.GetPointAddressUnchecked(hSample, vSample);

                    // Write the output
                    ColorBgra* addr = dst.GetPointAddressUnchecked(x, y);
                    *addr = *newLoc;
                }
            }
        }
    }
}
