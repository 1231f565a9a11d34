/*
 * Softens or highlights brightness edges inside the current selection. OnSetRenderInfo first
 * builds mGrid, a per-pixel edge map from comparing each pixel's brightness against the Phase
 * threshold and its 3x3 neighbourhood. OnRender must run after that map exists. It reads the map
 * to either paint marked pixels with the primary colour and others with the secondary colour (Edge
 * Only), or replace marked pixels with a box average sized by Amount. Unmarked pixels are copied
 * unchanged in the blur mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet;
using PaintDotNet.IndirectUI;

namespace PDNPI_IndirectUI
{
    public class SoftenEdges : PropertyBasedEffect
    {
        /// <summary>
        /// Edge map indexed by absolute surface coordinates: 1 marks an edge pixel, 0 anything
        /// else, including cells outside the selection bounds that are never visited.
        /// </summary>
        private byte [,] mGrid;
        /// <summary>
        /// Brightness threshold compared against the rounded mean of R, G and B.
        /// </summary>
        private byte mBias;
        private int mAmount;
        private bool mInvert;
        private bool mEdgeOnly;

        public enum Settings
        {
            Bias,
            Amount,
            Invert,
            EdgeOnly
        }

        public static readonly Bitmap StaticImage = PDNPI_IndirectUI.My.Resources.Resources.SoftenEdgesIcon;
        public static readonly string StaticName = "Soften Edges";
        public static readonly string StaticSubMenuName = SubmenuNames.Blurs;

        public SoftenEdges() : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();
            // Bias 0..255 (default 127) is the threshold, Amount 1..15 is the smudge radius in
            // pixels per side, and Invert and EdgeOnly default to false.
            props.Add(new Int32Property(Settings.Bias, 127, 0, 255));
            props.Add(new Int32Property(Settings.Amount, 2, 1, 15));
            props.Add(new BooleanProperty(Settings.Invert, false));
            props.Add(new BooleanProperty(Settings.EdgeOnly, false));
            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI;
            configUI = CreateDefaultConfigUI(props);
            configUI.SetPropertyControlValue(Settings.Bias, ControlInfoPropertyNames.DisplayName, "Phase");
            configUI.SetPropertyControlValue(Settings.Bias, ControlInfoPropertyNames.SliderLargeChange, 10);
            configUI.SetPropertyControlValue(Settings.Bias, ControlInfoPropertyNames.SliderSmallChange, 1);
            configUI.SetPropertyControlValue(Settings.Bias, ControlInfoPropertyNames.UpDownIncrement, 1);
            configUI.SetPropertyControlValue(Settings.Amount, ControlInfoPropertyNames.DisplayName, "Amount");
            configUI.SetPropertyControlValue(Settings.Amount, ControlInfoPropertyNames.SliderLargeChange, 1);
            configUI.SetPropertyControlValue(Settings.Amount, ControlInfoPropertyNames.SliderSmallChange, 1);
            configUI.SetPropertyControlValue(Settings.Amount, ControlInfoPropertyNames.UpDownIncrement, 1);
            // Display names are blanked, and the descriptive text for both check boxes goes in
            // Description.
            configUI.SetPropertyControlValue(Settings.Invert, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.Invert, ControlInfoPropertyNames.Description, "In/Out of Phase (checked = in, unchecked = out)");
            configUI.SetPropertyControlValue(Settings.EdgeOnly, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.EdgeOnly, ControlInfoPropertyNames.Description, "Edge Only");

            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // The 0..255 property range keeps this byte cast within range.
            mBias = (byte)((Int32Property)newToken.GetProperty(Settings.Bias)).Value;
            mAmount = ((Int32Property)newToken.GetProperty(Settings.Amount)).Value;
            mInvert = ((BooleanProperty)newToken.GetProperty(Settings.Invert)).Value;
            mEdgeOnly = ((BooleanProperty)newToken.GetProperty(Settings.EdgeOnly)).Value;
            byte sum;
            bool edgeDone;
            ColorBgra col;
            Rectangle rect;
            RectangleF vis;
            PdnRegion sel;
            sel = EnvironmentParameters.GetSelection(EnvironmentParameters.SourceSurface.Bounds);
            vis = sel.GetBounds();
            edgeDone = false;
            
            // One extra row and column beyond the source size; indexing uses raw x and y, not
            // offsets from the selection.
            mGrid = new byte[srcArgs.Width + 1, srcArgs.Height + 1];


            // Scans the selection's bounding box, not just the selected region, so the map also
            // covers unselected pixels inside that box.
            for (int x = (int)Math.Round(vis.Left); x <= (int)Math.Round(vis.Right - 1); x++)
            {
                for (int y = (int)Math.Round(vis.Top); y <= (int)Math.Round(vis.Bottom - 1); y++)
                {
                    edgeDone = false;
                    col = srcArgs.Surface[x, y];
                    // Brightness is the rounded mean of the three channels. R 200, G 100, B 0
                    // gives 100, which counts against a Bias of 127 as below threshold.
                    sum = (byte)Math.Round(((col.R + col.G + col.B) / 3.0));
                    // Only pixels at or above the threshold can be marked; darker pixels always
                    // get 0.
                    if ( sum >= mBias)
                    {
                        rect = new Rectangle(x, y, 1, 1);
                        rect.Inflate(1, 1);
                        // Scans the 3x3 block centred on the pixel, including the pixel itself,
                        // skipping cells outside the bounding box.
                        for (int x2 = rect.Left; x2 <= rect.Right - 1; x2++)
                        {
                            for (int y2 = rect.Top; y2 <= rect.Bottom - 1; y2++)
                            {
                                if (vis.Contains(x2, y2))
                                {
                                    col = srcArgs.Surface[x2, y2];
                                    sum = (byte)Math.Round(((col.R + col.G + col.B) / 3.0));
                                    // With Invert, the test is for a bright neighbour. The centre
                                    // already passed the >= test, so it marks itself whenever the
                                    // bounding box contains it. Without Invert, a bright pixel is
                                    // marked only when a neighbour is below the threshold.
                                    if (mInvert)
                                    {
                                        if (sum >= mBias)
                                        {
                                            edgeDone = true;
                                            // This break leaves only the y2 loop; the check after
                                            // it is what ends the x2 loop.
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (sum < mBias)
                                        {
                                            edgeDone = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (edgeDone)
                            {
                                break;
                            }
                        }
                    }

                    if (edgeDone)
                    {
                        mGrid[x, y] = 1;
                    }
                    else
                    {
                        mGrid[x, y] = 0;
                    }
                }
            }
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Relies on mGrid from OnSetRenderInfo and on coordinates that fall inside its Width+1 by
        /// Height+1 extent.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            ColorBgra col, selCol, priCol;
            Rectangle smudgeRect;
            RectangleF vis;
            PdnRegion sel;
            sel = EnvironmentParameters.GetSelection(EnvironmentParameters.SourceSurface.Bounds);
            vis = sel.GetBounds();
            // The variable named selCol holds the secondary colour.
            priCol = EnvironmentParameters.PrimaryColor;
            selCol = EnvironmentParameters.SecondaryColor;

            foreach (Rectangle rect in rois) {
                for (int x = rect.Left; x <= rect.Right - 1; x++) {
                    for (int y = rect.Top; y <= rect.Bottom - 1; y++) {
                        if (sel.IsVisible(x, y)) {
                            col = SrcArgs.Surface[x, y];
                            // Edge Only produces a two-colour map: marked pixels take the primary
                            // colour, all other selected pixels the secondary colour.
                            if (mEdgeOnly)
                            {
                                if (mGrid[x, y] == 1)
                                {
                                    col = priCol;
                                }
                                else
                                {
                                    col = selCol;
                                }
                            }
                            else
                            {
                                // Example: Amount 2 inflates the 1x1 rectangle to 5x5, so up to 25
                                // source pixels are averaged.
                                if (mGrid[x, y] == 1)
                                {
                                    smudgeRect = new Rectangle(x, y, 1, 1);
                                    smudgeRect.Inflate(mAmount, mAmount);
                                    col = AvgPixel(smudgeRect, SrcArgs.Surface);
                                }
                            }
                            DstArgs.Surface[x, y] = col;

                        }
                    }
                }

            }

        }

        /// <summary>
        /// Averages B, G, R and alpha over the pixels of the rectangle that lie on the surface. It
        /// collects them into a list first, then sums as floats and rounds each channel. Unlike the
        /// FocalPoint averages, alpha is averaged too.
        /// </summary>
        public ColorBgra AvgPixel(Rectangle Rect, Surface Sfc)
        {
            List<ColorBgra> lstCols;
            float b, g, r, a;
            Rectangle canvas;
            ColorBgra c;

            b = g = r = a = 0;
            canvas = Sfc.Bounds;
            lstCols = new List<ColorBgra>();

            for (int x = Rect.Left; x <= Rect.Right - 1; x++)
            {
                for (int y = Rect.Top; y <= Rect.Bottom - 1; y++)
                {
                    if (canvas.Contains(x, y))
                    {
                        lstCols.Add(Sfc[x, y]);
                    }
                    
                }
            }
            foreach (ColorBgra col in lstCols)
            {
                b += col.B;
                g += col.G;
                r += col.R;
                a += col.A;
            }

            c = new ColorBgra();

            c.B = (byte)Math.Round(b / lstCols.Count);
            c.G = (byte)Math.Round(g / lstCols.Count);
            c.R = (byte)Math.Round(r / lstCols.Count);
            c.A = (byte)Math.Round(a / lstCols.Count);

            return c;
        }

    }
}
