using System;
using System.Collections;
using System.Collections.Generic;
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace ClearBackgroundPlugin
{
    /// <summary>
    /// All per-pixel decisions are made once for the whole image in OnSetRenderInfo. Render only
    /// reads the resulting state for its rectangles.
    /// </summary>
    public class EffectPlugin
        : PaintDotNet.Effects.Effect
    {
        public static string StaticName
        {
            get
            {
                return "Clear Background";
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
                return "Color";
            }
        }

        public EffectPlugin()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable | unchecked((EffectFlags)long.MinValue))
        {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new EffectPluginConfigDialog();
        }

        /// <summary>
        /// The state byte is used directly as output alpha, so Transparent must stay 1 and Opaque
        /// 255. CalcByDistance also divides by the state minus 1.
        /// </summary>
        private enum PixelState : byte
        {
            Undefined = 0,
            Transparent = 1,
            Between = 2,
            Opaque = 255
        };
        private PdnRegion selectionRegion;
        private ColorBgra colorBackground;
        private PixelState[,] state;   // 0 Undefined, 1 Transparent, 2->253 Between, 255 Opaque
        private RenderArgs src;
        private int width;
        private int height;

        /// <summary>
        /// Flood fill over 4-connected pixels equal to colorBackground, using an explicit stack
        /// instead of recursion. Matching pixels become Transparent, and any non-matching pixel
        /// reached becomes Between and stops the fill there. A seed that is not Undefined does
        /// nothing.
        /// </summary>
        private void CheckBackground(int xx, int yy)
        {
            Stack<int> locations = new Stack<int>();
            // x and y are pushed as a pair, so they pop in reverse order.
            locations.Push(xx);
            locations.Push(yy);
            while (locations.Count > 0)
            {
                int y = locations.Pop();
                int x = locations.Pop();
                if (state[x, y] == PixelState.Undefined)
                {
                    // Exact match on all four channels, including alpha. A near colour stops the
                    // fill.
                    if (src.Surface[x, y] != colorBackground)
                    {
                        state[x, y] = PixelState.Between;
                    }
                    else
                    {
                        if (x > 0)
                        {
                            locations.Push(x - 1);
                            locations.Push(y);
                        }
                        if (y > 0)
                        {
                            locations.Push(x);
                            locations.Push(y - 1);
                        }
                        if (x < width - 1)
                        {
                            locations.Push(x + 1);
                            locations.Push(y);
                        }
                        if (y < height - 1)
                        {
                            locations.Push(x);
                            locations.Push(y + 1);
                        }
                        // A pixel pushed more than once is expanded only once, because later pops
                        // find it no longer Undefined.
                        state[x, y] = PixelState.Transparent;
                    }
                }
            }
        }

        private void FindBackground(EffectPluginConfigToken token)
        {
            switch(token.backgroundSource)
            {
                case EffectPluginConfigToken.BackgroundSource.BottomLeft:
                    // Surface is indexed [x, y], so this is the bottom-left pixel.
                    colorBackground = src.Surface[0, height - 1];
                    break;
                case EffectPluginConfigToken.BackgroundSource.Standard:
                    colorBackground = ColorBgra.FromBgra(192, 192, 192, 255);
                    break;
                case EffectPluginConfigToken.BackgroundSource.White:
                    colorBackground = ColorBgra.FromBgra(255, 255, 255, 255);
                    break;
                case EffectPluginConfigToken.BackgroundSource.Black:
                    colorBackground = ColorBgra.FromBgra(0, 0, 0, 255);
                    break;
                case EffectPluginConfigToken.BackgroundSource.Specified:
                  colorBackground = token.specifiedColor;
                  break;
                default:
                    colorBackground = src.Surface[0, 0];
                    break;
            }
            // Corner seeds are always tried, and they and the border seeds ignore the selection.
            CheckBackground(0, 0);
            CheckBackground(0, height - 1);
            CheckBackground(width - 1, 0);
            CheckBackground(width - 1, height - 1);
            int x, y;
            if (token.checkSides)
            {
                // Border seeds skip the corners, which were tried above.
                for (x = 1; x < width - 1; x++)
                {
                    CheckBackground(x, 0);
                    CheckBackground(x, height - 1);
                }
                for (y = 1; y < height - 1; y++)
                {
                    CheckBackground(0, y);
                    CheckBackground(width - 1, y);
                }
            }
            if (token.checkHoles)
            {
                // Every interior pixel inside the selection becomes a seed. This clears enclosed
                // background areas too, not only those reachable from the edges.
                for (x = 1; x < width - 1; x++)
                {
                    for (y = 1; y < height - 1; y++)
                    {
                        if (selectionRegion.IsVisible(x, y))
                        {
                            CheckBackground(x, y);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Grades a pixel by its distance to the nearest visible Transparent pixel inside a square
        /// window. For example, edgeWidth 1.5 gives edgeInt 2 and a 5×5 window.
        /// </summary>
        private void CheckDistance(EffectPluginConfigToken token, int xx, int yy)
        {
            int edgeInt = (int)(token.edgeWidth + 0.5f);
            long minLenSq = long.MaxValue;
            int minX = Math.Max(0, xx - edgeInt);
            int maxX = Math.Min(width, xx + edgeInt + 1);
            int minY = Math.Max(0, yy - edgeInt);
            int maxY = Math.Min(height, yy + edgeInt + 1);
            int x;
            int y;
            for (x = minX; x < maxX; x++ )
            {
                for (y = minY; y < maxY; y++)
                {
                    if (state[x, y] == PixelState.Transparent && selectionRegion.IsVisible(x, y))
                    {
                        long lenSq = (x - xx) * (x - xx) + (y - yy) * (y - yy);
                        if (lenSq < minLenSq)
                        {
                            minLenSq = lenSq;
                        }
                    }
                }
            }
            // No transparent pixel within reach, so the pixel stays fully opaque.
            if (minLenSq == long.MaxValue)
            {
                state[xx, yy] = PixelState.Opaque;
                return;
            }
            double dist;
            // A direct 4-neighbour is transparent and visible, so num is at least 1. Distance is
            // 1/num. With edgeWidth 1.5, one transparent side gives level 170 and two sides give
            // 86.
            if (minLenSq == 1)
            {
                // Special case - part of a line so full transparency to be shared
                int num = 0;
                if (xx > 0 && state[xx - 1, yy] == PixelState.Transparent && selectionRegion.IsVisible(xx - 1, yy))
                {
                    num++;
                }
                if (xx < width - 1 && state[xx + 1, yy] == PixelState.Transparent && selectionRegion.IsVisible(xx + 1, yy))
                {
                    num++;
                }
                if (yy > 0 && state[xx, yy - 1] == PixelState.Transparent && selectionRegion.IsVisible(xx, yy - 1))
                {
                    num++;
                }
                if (yy < height - 1 && state[xx, yy + 1] == PixelState.Transparent && selectionRegion.IsVisible(xx, yy + 1))
                {
                    num++;
                }
                dist = 1.0 / num;
            }
            else
            {
                // A diagonal neighbour gives sqrt 2, about 1.41, which is below the default 1.5.
                dist = Math.Sqrt(minLenSq);
            }
            if (dist >= token.edgeWidth)
            {
                state[xx, yy] = PixelState.Opaque;
                return;
            }
            // Maps dist in [0, edgeWidth) to levels 2 to 253. For example, edgeWidth 1.5 and dist
            // 1.41 give (byte)237.6 + 2 = 239.
            state[xx, yy] = (PixelState)((byte)(252.0 * dist / token.edgeWidth) + 2);
        }

        /// <summary>
        /// Only pixels inside the selection are graded. Transparent ones keep the fill's result.
        /// </summary>
        private void FindEdges(EffectPluginConfigToken token)
        {
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (state[x, y] != PixelState.Transparent && selectionRegion.IsVisible(x, y))
                    {
                        CheckDistance(token, x, y);
                    }
                }
            }
        }

        /// <summary>
        /// Pixels never reached by a fill, or lying outside the selection, become Opaque. Render
        /// then copies them unchanged, even if the fill had cleared them.
        /// </summary>
        private void FindImage()
        {
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (state[x, y] == PixelState.Undefined || !selectionRegion.IsVisible(x, y))
                    {
                        state[x, y] = PixelState.Opaque;
                    }
                }
            }
        }

        protected override void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            EffectPluginConfigToken token = (EffectPluginConfigToken)parameters;
            selectionRegion = EnvironmentParameters.GetSelection(srcArgs.Surface.Bounds);
            src = srcArgs;
            width = srcArgs.Width;
            height = srcArgs.Height;
            // Every pixel must start Undefined again, because CheckBackground only expands
            // Undefined pixels.
            if (state != null)
            {
                ((IList)state).Clear();
            }
            else
            {
                state = new PixelState[width, height];
            }
            // Order matters: edge grading needs the finished fill, and FindImage must run after
            // both.
            FindBackground(token);
            FindEdges(token);
            FindImage();
            base.OnSetRenderInfo(parameters, dstArgs, srcArgs);
        }

        /// <summary>
        /// Gives the position of the pixel between background (0) and image colour (1) on one
        /// channel. For example, background 192, image 0 and pixel 96 give 0.5. Equal image and
        /// background give +infinity, which the range test in CalcByColor rejects.
        /// </summary>
        private double GetRatio(int aa, int aImage, int aBackground)
        {
            if (aImage == aBackground)
            {
                return Double.PositiveInfinity;
            }
            return (double)(aa - aBackground) / (double)(aImage - aBackground);
        }

        /// <summary>
        /// Treats the pixel as the nearest Opaque colour partly over the background. If any channel
        /// ratio falls outside [0, 1), it instead keeps its own colour with the distance-based
        /// alpha.
        /// </summary>
        private ColorBgra CalcByColor(EffectPluginConfigToken token, int xx, int yy)
        {
            int edgeInt = (int)(token.edgeWidth + 0.5f);
            long minLenSq = long.MaxValue;
            int nearX = -1;
            int nearY = -1;
            int minX = Math.Max(0, xx - edgeInt);
            int maxX = Math.Min(width, xx + edgeInt + 1);
            int minY = Math.Max(0, yy - edgeInt);
            int maxY = Math.Min(height, yy + edgeInt + 1);
            int x;
            int y;
            for (x = minX; x < maxX; x++)
            {
                for (y = minY; y < maxY; y++)
                {
                    if (state[x, y] == PixelState.Opaque)
                    {
                        long lenSq = (x - xx) * (x - xx) + (y - yy) * (y - yy);
                        if (lenSq < minLenSq)
                        {
                            nearX = x;
                            nearY = y;
                            minLenSq = lenSq;
                        }
                    }
                }
            }
            if (nearX < 0 || nearY < 0)
            {
                // No pixel nearby - this shouldn't happen
                return src.Surface[xx, yy];
            }
            ColorBgra actual = src.Surface[xx, yy];
            ColorBgra nearest = src.Surface[nearX, nearY];

            double ratioR = GetRatio(actual.R, nearest.R, colorBackground.R);
            double ratioG = GetRatio(actual.G, nearest.G, colorBackground.G);
            double ratioB = GetRatio(actual.B, nearest.B, colorBackground.B);
            if (ratioR < 0 || ratioR >= 1 || ratioG < 0 || ratioG >= 1 || ratioB < 0 || ratioB >= 1)
            {
                actual.A = (byte)state[xx, yy];
                return actual;
            }
            // Average...
            double ratio = (ratioR + ratioG + ratioB) / 3.0;
            // Maps ratio [0, 1) to alpha 1 to 254, so the result is never fully clear or fully
            // opaque. For example, ratio 0.5 gives 128.
            nearest.A = (byte)(ratio * 254 + 1);
            return nearest;
        }

        private ColorBgra CalcByDistance(int xx, int yy)
        {
            ColorBgra actual = src.Surface[xx, yy];
            // Render sends only states 2 to 254 here, so the divisor is at least 1. This scales
            // the difference from the background back up. For example, state 128 gives a ratio of
            // about 1.99, so a channel 32 above the background ends about 64 above it, clamped to
            // 0 to 255.
            double ratio = 253.0 / ((byte)state[xx, yy] - 1);
            double tempR = colorBackground.R + (actual.R - colorBackground.R) * ratio;
            if (tempR < 0)
            {
                tempR = 0;
            } 
            else if (tempR > 255)
            {
                tempR = 255;
            }
            double tempG = colorBackground.G + (actual.G - colorBackground.G) * ratio;
            if (tempG < 0)
            {
                tempG = 0;
            }
            else if (tempG > 255)
            {
                tempG = 255;
            }
            double tempB = colorBackground.B + (actual.B - colorBackground.B) * ratio;
            if (tempB < 0)
            {
                tempB = 0;
            }
            else if (tempB > 255)
            {
                tempB = 255;
            }
            actual.R = (byte)tempR;
            actual.G = (byte)tempG;
            actual.B = (byte)tempB;
            actual.A = (byte)state[xx, yy];
            return actual;
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            EffectPluginConfigToken token = (EffectPluginConfigToken)parameters;
            ColorBgra clear = ColorBgra.FromBgra(0, 0, 0, 0);
            for (int index = startIndex; index < startIndex + length; ++index)
            {
                Rectangle rect = rois[index];
                for (int yy = rect.Top; yy < rect.Bottom; yy++)
                {
                    for (int xx = rect.Left; xx < rect.Right; xx++)
                    {
                        // Relies on the whole-image state built in OnSetRenderInfo.
                        if (state[xx, yy] == PixelState.Opaque)
                        {
                            dstArgs.Surface[xx, yy] = srcArgs.Surface[xx, yy];
                        }
                        else if (state[xx, yy] == PixelState.Transparent)
                        {
                            dstArgs.Surface[xx, yy] = clear;
                        }
                        else
                        {
                            if (token.byDistance)
                            {
                                dstArgs.Surface[xx, yy] = CalcByDistance(xx, yy);
                            }
                            else
                            {
                                dstArgs.Surface[xx, yy] = CalcByColor(token, xx, yy);
                            }
                        }
                    }
                }
            }
        }
    }
}
