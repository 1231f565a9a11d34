/*
 * Applies a morphological erode or dilate as a Paint.NET effect. For each pixel in the rectangles
 * it is handed, Render scans the neighbourhood picked out by the token's boolean mask. It then
 * copies the darkest source pixel (erode) or the brightest (dilate), where brightness is R+G+B.
 * The config dialog supplies the token holding the mode and the mask. Render reads only srcArgs
 * and writes only dstArgs, so no neighbourhood ever sees output that has already been processed.
 */
using System;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;

namespace ErodeDilate
{
    public class ErodeDilateEffectPlugin : Effect
    {
        public static string StaticName
        {
            get
            {
                return "Erode/Dilate";
            }
        }

        public static Bitmap StaticIcon
        {
            get
            {
                // Loads the icon from a manifest resource scoped to this type's namespace, and
                // builds a new Bitmap on every read.
                Bitmap bmp = new Bitmap(typeof(ErodeDilateEffectPlugin), "ErodeDilateEffectPluginIcon.png");

                return bmp;
            }
        }

        public ErodeDilateEffectPlugin()
            : base(StaticName, StaticIcon, true)
        {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new ErodeDilateEffectPluginConfigDialog();
        }

        /// <summary>
        /// Handles only rois[startIndex] through rois[startIndex + length - 1], so separate calls
        /// can cover separate parts of the image.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            Rectangle selection = base.EnvironmentParameters.GetSelection(srcArgs.Bounds);
            ColorBgra newVal = new ColorBgra();
            ErodeDilateEffectPluginConfigToken token = parameters as ErodeDilateEffectPluginConfigToken;

            bool isErode = token.IsErode;
            // The mask is indexed [column, row] and the window is centred on it: a mask of side n
            // covers offsets -n/2 .. n-1-n/2 (the circle's and weird grid's extra cells included).
            bool[,] structElement = token.StructElement;
            int columns = structElement.GetLength(0), rows = structElement.GetLength(1);
            int half = columns / 2;

            for (int rectIndex = startIndex; rectIndex < startIndex + length; ++rectIndex)
            {
                Rectangle roi = rois[rectIndex];

                for (int y = roi.Top; y < roi.Bottom; ++y)
                {
                    for (int x = roi.Left; x < roi.Right; ++x)
                    {
                        int i, j;
                        // Sums lie between 0 and 765, so the first pixel the mask selects always
                        // replaces this starting extreme.
                        int currentVal = (isErode) ? Int32.MaxValue : Int32.MinValue;
                        int sum;

                        // j walks the mask's rows in step with b, and i walks its columns in step
                        // with a.
                        j = 0;

                        // The window spans the mask's rows around y. A 5-row mask (radius 2) at
                        // y=10 gives rows 8 through 12.
                        for (int b = y - half; b < y - half + rows; ++b)
                        {
                            i = 0;

                            // A row outside the image is clamped to the nearest edge row, so edge
                            // pixels repeat instead of reading off the surface; for example, b =
                            // -2 reads row 0.
                            int d;

                            //if selected point lies outside image, pull it back in
                            if (b < 0)
                                d = 0;
                            else if (b >= srcArgs.Height)
                                d = srcArgs.Height - 1;
                            else
                                d = b;

                            for (int a = x - half; a < x - half + columns; ++a)
                            {
                                // A false cell is skipped, but i must still advance so that later
                                // columns stay lined up with their mask cells.
                                if (!structElement[i, j])
                                {
                                    i++;
                                    continue;
                                }

                                // Columns are clamped the same way; with a width of 100, a = 101
                                // reads column 99.
                                int c;

                                //if selected point lies outside image, pull it back in
                                if (a < 0)
                                    c = 0;
                                else if (a >= srcArgs.Width)
                                    c = srcArgs.Width - 1;
                                else
                                    c = a;

                                ColorBgra pixel = srcArgs.Surface[c, d];
                                // Brightness is the unweighted channel sum and ignores alpha, yet
                                // the whole pixel, alpha included, is copied.
                                sum = pixel.R + pixel.G + pixel.B;

                                if (isErode)
                                {
                                    // The strict comparison keeps the first pixel found, in
                                    // row-then-column order, when several pixels share the extreme
                                    // sum.
                                    if (sum < currentVal)
                                    {
                                        currentVal = sum;
                                        newVal = pixel;
                                    }
                                }
                                else
                                {
                                    if (sum > currentVal)
                                    {
                                        currentVal = sum;
                                        newVal = pixel;
                                    }
                                }

                                i++;
                            }

                            j++;
                        }

                        dstArgs.Surface[x, y] = newVal;
                    }
                }
            }
        }        
    }
}
