/*
 * Stretches each color channel separately so that its darkest value in the selection's bounding
 * box becomes 0 and its brightest becomes 255, leaving alpha unchanged. OnSetRenderInfo scans the
 * source once and stores per-channel minimums and scale factors in fields. Render reads those
 * fields for every region it is given, so the scan must finish before any Render call.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace Normalize
{
    public class EffectPlugin : PaintDotNet.Effects.Effect
    {
        private byte minR, minG, minB;
        /// <summary>
        /// Per-channel scale factors. Zero marks a channel whose values are all equal, and Render
        /// copies that channel unchanged.
        /// </summary>
        private double kR, kG, kB;

        public static string StaticName => "Normalize";

        public static System.Drawing.Bitmap StaticIcon =>
            new System.Drawing.Bitmap(typeof(EffectPlugin), "EffectPluginIcon.png");

        public static string StaticSubMenuName => SubmenuNames.Photo;

        public EffectPlugin()
            : base(EffectPlugin.StaticName, (System.Drawing.Image)EffectPlugin.StaticIcon, EffectPlugin.StaticSubMenuName, EffectFlags.None)
        {
            minR = minG = minB = 255;
        }

        private void calcMinMax(PaintDotNet.Surface src, PdnRegion selectionRegion)
        {
            byte maxR = 0;
            byte maxB = 0;
            byte maxG = 0;
            // The minimums are reset on every scan so values from an earlier selection do not
            // carry over.
            minR = minG = minB = 255;

            // The loops walk the whole bounding rectangle of the selection, so pixels outside an
            // irregular selection still affect the range.
            for (int y = selectionRegion.GetBoundsInt().Top; y < selectionRegion.GetBoundsInt().Bottom; y++)
            {
                for (int x = selectionRegion.GetBoundsInt().Left; x < selectionRegion.GetBoundsInt().Right; x++)
                {
                    byte r = src[x, y].R;
                    byte g = src[x, y].G;
                    byte b = src[x, y].B;
                    // minimum
                    if (r < minR)
                    {
                        minR = r;
                    }
                    if (g < minG)
                    {
                        minG = g;
                    }
                    if (b < minB)
                    {
                        minB = b;
                    }

                    // maximum
                    if (r > maxR)
                    {
                        maxR = r;
                    }
                    if (g > maxG)
                    {
                        maxG = g;
                    }
                    if (b > maxB)
                    {
                        maxB = b;
                    }
                }
            }

            // For example, maxR 200 and minR 50 give kR = 255/150 = 1.7, so a red value of 125
            // becomes (125-50)*1.7 = 127.5, which is truncated to 127. Equal min and max give 0
            // instead of dividing by zero.
            kR = maxR - minR > 0 ? 255.0 / (maxR - minR) : 0;
            kG = maxG - minG > 0 ? 255.0 / (maxG - minG) : 0;
            kB = maxB - minB > 0 ? 255.0 / (maxB - minB) : 0;
        }

        protected override void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            base.OnSetRenderInfo(parameters, dstArgs, srcArgs);
            calcMinMax(srcArgs.Surface, EnvironmentParameters.GetSelection(srcArgs.Bounds));
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            
            Surface src = srcArgs.Surface;
            Surface dst = dstArgs.Surface;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = rois[i];
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        // The byte cast truncates toward zero rather than rounding.
                        byte r = kR > 0 ? (byte)((src[x, y].R - minR) * kR) : src[x, y].R;
                        byte g = kG > 0 ? (byte)((src[x, y].G - minG) * kG) : src[x, y].G;
                        byte b = kB > 0 ? (byte)((src[x, y].B - minB) * kB) : src[x, y].B;
                        // Alpha is kept as it is.
                        dst[x, y] = ColorBgra.FromBgra(b, g, r, src[x, y].A);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The token holds no settings. Clone goes through the copy constructor so the base class can
    /// copy its own state.
    /// </summary>
    public class EffectPluginConfigToken : EffectConfigToken
    {
        public EffectPluginConfigToken() : base() { }
        protected EffectPluginConfigToken(EffectPluginConfigToken copyMe) : base(copyMe) { }
        public override object Clone() => new EffectPluginConfigToken(this);
    }
}
