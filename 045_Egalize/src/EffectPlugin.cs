/*
 * Equalizes the histogram of each color channel on its own. Before rendering, OnSetRenderInfo runs
 * calcSumHistograms over the selection's bounding rectangle. That fills three shared cumulative
 * tables. Render then looks up every pixel's red, green and blue value in those tables and scales
 * the result back to 0..255. Render only reads the tables, so they must be filled before any
 * Render call.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Drawing;

namespace Egalize
{
    public class EffectPlugin : PaintDotNet.Effects.Effect
    {
        
        public static string StaticName
        {
            get
            {
                return "Egalize";
            }
        }

        public static Bitmap StaticIcon
        {
            get
            {
                return new Bitmap(typeof(EffectPlugin), "EffectPluginIcon.png");
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Photo;
            }
        }

        public EffectPlugin() : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.None)
        {
            sumHistogramR = new double[256];
            sumHistogramG = new double[256];
            sumHistogramB = new double[256];
        }

        /// <summary>
        /// Entry w holds the share of pixels in the bounds whose channel value is at most w, so
        /// entries never decrease.
        /// </summary>
        double[] sumHistogramR; // sum histogrammu
        double[] sumHistogramG;
        double[] sumHistogramB;

        void calcSumHistograms(Surface src, PdnRegion selectionRegion) //výpočet sumy histogrammu
        {
            uint[] histogramR = new uint[256];
            uint[] histogramG = new uint[256];
            uint[] histogramB = new uint[256];

            int w; // počítadlo bodov
            int pocetB; // počet bodov
            // The same bounding rectangle is scanned below, so the counts add up to this total and
            // the last table entry comes out at about 1. For example, a 10 by 20 area gives 200.
            pocetB = selectionRegion.GetBoundsInt().Width * selectionRegion.GetBoundsInt().Height; // výpočet počtu bodov
            
            for (int x = 0; x < 256; x++) // vynuluj histogram
            {
                histogramR[x] = 0;
                histogramG[x] = 0;
                histogramB[x] = 0;
            }

            //výpočet histogrammu pri všetkých farbách
            for (int y = selectionRegion.GetBoundsInt().Top; y < selectionRegion.GetBoundsInt().Bottom; y++)
            {
                for (int x = selectionRegion.GetBoundsInt().Left; x < selectionRegion.GetBoundsInt().Right; x++)
                {
                    // Channel bytes index the arrays directly, so no range check is needed.
                    histogramR[src[x, y].R]++;
                    histogramG[src[x, y].G]++;
                    histogramB[src[x, y].B]++;
                }
            }
            sumHistogramR[0] = (double)histogramR[0] / pocetB;
            sumHistogramG[0] = (double)histogramG[0] / pocetB;
            sumHistogramB[0] = (double)histogramB[0] / pocetB;
            for (w = 1; w < 256; w++)
            {
                // Running sum of shares: with counts 50 and 30 for values 0 and 1 out of 200,
                // entries 0 and 1 are 0.25 and 0.40.
                sumHistogramR[w] = sumHistogramR[w - 1] + (double)histogramR[w] / pocetB;
                sumHistogramG[w] = sumHistogramG[w - 1] + (double)histogramG[w] / pocetB;
                sumHistogramB[w] = sumHistogramB[w - 1] + (double)histogramB[w] / pocetB;
            }
        }

        protected override void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            base.OnSetRenderInfo(parameters, dstArgs, srcArgs);

            // Tables are rebuilt here from the selection's bounds and are not recomputed inside
            // Render.
            calcSumHistograms(srcArgs.Surface, EnvironmentParameters.GetSelection(srcArgs.Bounds));
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            Surface srcSurface = srcArgs.Surface;
            Surface dstSurface = dstArgs.Surface;

            // Handles only the slice of rectangles from startIndex to startIndex + length - 1.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = rois[i];
                byte red, green, blue;

                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        // For example, 0.40 * 256 = 102.4, which the cast truncates to 102. A full
                        // share of 1.0 gives 256, which is clamped to 255 so the byte cast does
                        // not wrap to 0.
                        red = (byte)Math.Min(sumHistogramR[srcSurface[x, y].R] * 256, 255);
                        green = (byte)Math.Min(sumHistogramG[srcSurface[x, y].G] * 256, 255);
                        blue = (byte)Math.Min(sumHistogramB[srcSurface[x, y].B] * 256, 255);

                        dstSurface[x, y] = ColorBgra.FromBgr(blue, green, red);
                    }
                }
            }
        }
    }
}
