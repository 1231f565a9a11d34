/*
 * Draws a brick-wall pattern over the current selection as a Paint.NET Render effect.
 * OnSetRenderInfo reads the user's settings and fills a per-pixel byte grid, mGrid, that marks
 * each pixel of the selection's bounding box as mortar, brick edge or untouched brick interior.
 * OnRender then reads that grid: it blends brick pixels with the primary color and mortar pixels
 * with the secondary color, each at its own alpha. Because OnRender only reads mGrid,
 * OnSetRenderInfo must have run for the current settings before any render call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;

using PDNPI_IndirectUI.My.Resources;

namespace PDNPI_IndirectUI
{
    public class Bricks : PropertyBasedEffect
    {
        /// <summary>
        /// Indexed [x, y] in image coordinates. 2 means mortar, 1 means a brick outline or a filled
        /// brick, and 0 means a brick interior that is left as the source pixel.
        /// </summary>
        private byte[,] mGrid;
        /// <summary>
        /// Holds the user's brick height minus one, so that y + mHeight is the last row of a brick,
        /// counted inclusively.
        /// </summary>
        private Double mHeight;
        private Double mWidth;
        /// <summary>
        /// Holds the user's mortar width plus one. Adding it to the reduced brick size gives the
        /// full period. For example, height 10 and mortar 2 store 9 and 3, so a new row starts
        /// every 12 pixels.
        /// </summary>
        private Double mMortarWidth;
        private byte mBrickAlpha;
        private byte mMortarAlpha;
        private Boolean mStagger;
        private Boolean mLeft;
        private Boolean mRight;
        private Boolean mTop;
        private Boolean mBottom;
        /// <summary>
        /// When set, every brick pixel gets code 1 and the four border flags are ignored.
        /// </summary>
        private Boolean mFill;

        public static readonly System.Drawing.Bitmap StaticImage = PDNPI_IndirectUI.My.Resources.Resources.BricksIcon;
        public static readonly string StaticName = "Bricks";
        public static readonly string StaticSubMenuName = SubmenuNames.Render;

        public Bricks()
            : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// The members double as the property keys, so the property collection, the config UI and
        /// the token lookups all refer to the same setting through these values.
        /// </summary>
        public enum Settings
        {
            Height,
            Width,
            MortarWidth,
            BrickAlpha,
            MortarAlpha,
            Stagger,
            Left,
            Right,
            Top,
            Bottom,
            Fill
        }

        /// <summary>
        /// Width and height accept 2 to 200. Mortar accepts 0 to 200, and 0 places bricks edge to
        /// edge. The alpha ranges of 0 to 255 keep the later byte conversion in range.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();
            props.Add(new DoubleProperty(Settings.Width,	30,	2,	200));
            props.Add(new DoubleProperty(Settings.Height,	10,	2,	200));
            props.Add(new DoubleProperty(Settings.MortarWidth,	2,	0,	200));
            props.Add(new BooleanProperty(Settings.Stagger,	true));
            props.Add(new BooleanProperty(Settings.Left,	true));
            props.Add(new BooleanProperty(Settings.Right,	true));
            props.Add(new BooleanProperty(Settings.Top,	true));
            props.Add(new BooleanProperty(Settings.Bottom,	true));
            props.Add(new BooleanProperty(Settings.Fill,	false));
            props.Add(new Int32Property(Settings.BrickAlpha,	127,	0,	255));
            props.Add(new Int32Property(Settings.MortarAlpha,	127,	0,	255));
            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);
            //Width property
            configUI.SetPropertyControlValue(Settings.Width, ControlInfoPropertyNames.DisplayName, "Brick Width");
            configUI.SetPropertyControlValue(Settings.Width, ControlInfoPropertyNames.UpDownIncrement, 10d);
            configUI.SetPropertyControlValue(Settings.Width, ControlInfoPropertyNames.DecimalPlaces, 1d);
            configUI.SetPropertyControlValue(Settings.Width, ControlInfoPropertyNames.SliderLargeChange, 1d);

            //Height Property
            configUI.SetPropertyControlValue(Settings.Height, ControlInfoPropertyNames.DisplayName, "Brick Height");
            configUI.SetPropertyControlValue(Settings.Height, ControlInfoPropertyNames.UpDownIncrement, 10d);
            configUI.SetPropertyControlValue(Settings.Height, ControlInfoPropertyNames.DecimalPlaces, 1d);
            configUI.SetPropertyControlValue(Settings.Height, ControlInfoPropertyNames.SliderLargeChange, 1d);

            //Mortor Width
            configUI.SetPropertyControlValue(Settings.MortarWidth, ControlInfoPropertyNames.DisplayName, "Mortar Width");
            configUI.SetPropertyControlValue(Settings.MortarWidth, ControlInfoPropertyNames.UpDownIncrement, 3d);
            configUI.SetPropertyControlValue(Settings.MortarWidth, ControlInfoPropertyNames.DecimalPlaces, 1d);
            configUI.SetPropertyControlValue(Settings.MortarWidth, ControlInfoPropertyNames.SliderLargeChange, 1d);

            //options
            configUI.SetPropertyControlValue(Settings.Stagger, ControlInfoPropertyNames.DisplayName, "Options");
            configUI.SetPropertyControlValue(Settings.Stagger, ControlInfoPropertyNames.Description, "Stagger Bricks");
            configUI.SetPropertyControlValue(Settings.Left, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.Left, ControlInfoPropertyNames.Description, "Left Border");
            configUI.SetPropertyControlValue(Settings.Right, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.Right, ControlInfoPropertyNames.Description, "Right Border");
            configUI.SetPropertyControlValue(Settings.Top, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.Top, ControlInfoPropertyNames.Description, "Top Border");
            configUI.SetPropertyControlValue(Settings.Bottom, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.Bottom, ControlInfoPropertyNames.Description, "Bottom Border");
            configUI.SetPropertyControlValue(Settings.Fill, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(Settings.Fill, ControlInfoPropertyNames.Description, "Fill (overrides left, right, top, and bottom)");

            //Brick Alpha
            configUI.SetPropertyControlValue(Settings.BrickAlpha, ControlInfoPropertyNames.DisplayName, "Brick Alpha");
            configUI.SetPropertyControlValue(Settings.BrickAlpha, ControlInfoPropertyNames.UpDownIncrement, 10);
            configUI.SetPropertyControlValue(Settings.BrickAlpha, ControlInfoPropertyNames.DecimalPlaces, 1);
            configUI.SetPropertyControlValue(Settings.BrickAlpha, ControlInfoPropertyNames.SliderLargeChange, 1);

            //Mortar Alpha
            configUI.SetPropertyControlValue(Settings.MortarAlpha, ControlInfoPropertyNames.DisplayName, "Mortar Alpha");
            configUI.SetPropertyControlValue(Settings.MortarAlpha, ControlInfoPropertyNames.UpDownIncrement, 10);
            configUI.SetPropertyControlValue(Settings.MortarAlpha, ControlInfoPropertyNames.DecimalPlaces, 1);
            configUI.SetPropertyControlValue(Settings.MortarAlpha, ControlInfoPropertyNames.SliderLargeChange, 1);

            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // Worked case for the defaults: width 30 becomes mWidth 29 and mortar 2 becomes
            // mMortarWidth 3, so bricks span x..x+29 (30 pixels) and the horizontal step is 32.
            mHeight = newToken.GetProperty<DoubleProperty>(Settings.Height).Value - 1;
            mWidth = newToken.GetProperty<DoubleProperty>(Settings.Width).Value - 1;
            mMortarWidth = 1 + newToken.GetProperty<DoubleProperty>(Settings.MortarWidth).Value;
            // The checked conversion throws OverflowException if a value ever falls outside 0 to
            // 255. The property ranges prevent that here.
            mBrickAlpha = checked((byte)newToken.GetProperty<Int32Property>(Settings.BrickAlpha).Value);
            mMortarAlpha = checked((byte)newToken.GetProperty<Int32Property>(Settings.MortarAlpha).Value);
            mStagger = newToken.GetProperty<BooleanProperty>(Settings.Stagger).Value;
            mLeft = newToken.GetProperty<BooleanProperty>(Settings.Left).Value;
            mRight = newToken.GetProperty<BooleanProperty>(Settings.Right).Value;
            mTop = newToken.GetProperty<BooleanProperty>(Settings.Top).Value;
            mBottom = newToken.GetProperty<BooleanProperty>(Settings.Bottom).Value;
            mFill = newToken.GetProperty<BooleanProperty>(Settings.Fill).Value;

            bool rowStagger;

            // Only the bounding rectangle of the selection is used to lay out the grid. OnRender
            // later skips pixels that lie outside an irregular selection.
            PdnRegion srcRegion = this.EnvironmentParameters.GetSelection(this.EnvironmentParameters.SourceSurface.Bounds);
            RectangleF selection = srcRegion.GetBounds();
            // The loops below run up to the rounded Right and Bottom edges inclusively. For a
            // full-image selection those edges equal the image width and height, so the extra
            // column and row hold that last index.
            mGrid = new byte[srcArgs.Width + 1, srcArgs.Height + 1];
            rowStagger = false;

            // First every pixel in the bounding box is marked as mortar (2). The bricks drawn
            // afterwards overwrite their pixels, so whatever no brick covers stays mortar.
            for (int x = (int)System.Math.Round(selection.Left); x <= (int)System.Math.Round(selection.Right); x++)
            {
                for (int y = (int)System.Math.Round(selection.Top); y <= (int)System.Math.Round(selection.Bottom); y++)
                {
                    mGrid[x, y] = 2;
                }
            }

            //creates the bricks as rectangles
            for (int y = (int)System.Math.Round(selection.Top); y <= (int)System.Math.Round(selection.Bottom); y += (int)System.Math.Round(mHeight + mMortarWidth))
            {
                // The flag flips before each row is laid out, so with staggering on the first row
                // is the shifted one and the rows alternate from there.
                if (mStagger) rowStagger = !rowStagger;
                // Columns start half a period left of the selection, so partial bricks cover the
                // left edge. Defaults: Left 0 gives x = -16, with a step of 32.
                for (int x = (int)System.Math.Round(selection.Left) - (int)System.Math.Round((mWidth + mMortarWidth) / 2); x <= (int)System.Math.Round(selection.Right); x += (int)System.Math.Round(mWidth + mMortarWidth))
                {
                    int innerX;

                    if (mStagger)
                    {
                        // Shifting by the same half period cancels the initial offset, so
                        // staggered rows start flush at selection.Left (e.g. -16 + 16 = 0).
                        if (rowStagger) innerX = x + (int)System.Math.Round((mWidth + mMortarWidth) / 2);
                        else innerX = x;
                    }
                    else
                    {
                        innerX = x;
                    }

                    // In fill mode the whole brick rectangle becomes code 1. Columns outside the
                    // selection's horizontal range and rows below its bottom are skipped, which
                    // also keeps negative starting columns from indexing the grid.
                    if (mFill)
                    {
                        for (int iX = innerX; iX <= (int)System.Math.Round(innerX + mWidth); iX++)
                        {
                            if (!(iX < selection.Left | iX > selection.Right))
                            {
                                for (int iY = y; iY <= (int)System.Math.Round(y + mHeight); iY++)
                                {
                                    if (!(iY > selection.Bottom)) mGrid[iX, iY] = 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The interior is cleared to 0 before any borders are drawn. This order
                        // matters: the border passes below then overwrite only the requested edges
                        // with 1, and the rest stays transparent to the source.
                        for (int iX = innerX; iX <= (int)System.Math.Round(innerX + mWidth); iX++)
                        {
                            if (!(iX < selection.Left | iX > selection.Right))
                            {
                                for (int iY = y; iY <= (int)System.Math.Round(y + mHeight); iY++)
                                {
                                    if (!(iY > selection.Bottom)) mGrid[iX, iY] = 0;
                                }
                            }
                        }

                        // The top edge is drawn on the brick's first row y, which the row loop
                        // never starts below selection.Top, so no vertical check is needed here.
                        if (mTop)
                        {
                            for (int iX = innerX; iX <= (int)System.Math.Round(innerX + mWidth); iX++)
                            {
                                if (!(iX < selection.Left | iX > selection.Right)) mGrid[iX, y] = 1;
                            }
                        }

                        if (mLeft)
                            {
                                if (!(innerX < selection.Left | innerX > selection.Right))
                                {
                                    for (int iY = y; iY <= (int)System.Math.Round(y + mHeight); iY++)
                                    {
                                        if (!(iY > selection.Bottom)) mGrid[innerX, iY] = 1;
                                    }
                                }
                            }

                        // The right edge column is the rounded innerX + mWidth. That column is
                        // drawn only if it lies inside the selection's horizontal range, so a
                        // brick cut off at the right gets no right edge.
                        if (mRight)
                        {
                            if (!((int)System.Math.Round(innerX + mWidth) < selection.Left | (int)System.Math.Round(innerX + mWidth) > selection.Right))
                            {
                                for (int iY = y; iY <= (int)System.Math.Round(y + mHeight); iY++)
                                {
                                    if (!(iY > selection.Bottom)) mGrid[(int)System.Math.Round(innerX + mWidth), iY] = 1;
                                }
                            }
                        }

                        // The bottom edge is drawn only when the brick's last row is within the
                        // selection. A brick cut off at the bottom therefore shows no bottom line.
                        if (mBottom)
                        {
                            if (!((int)System.Math.Round(y + mHeight) > selection.Bottom))
                            {
                                for (int iX = innerX; iX <= (int)System.Math.Round(innerX + mWidth); iX++)
                                {
                                    if (!(iX < selection.Left | iX > selection.Right)) mGrid[iX, (int)System.Math.Round(y + mHeight)] = 1;
                                }
                            }
                        }
                    }
                }
            }
            // The base call comes after the grid is built so the base class still receives the new
            // token and arguments.
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Each pixel is copied from the source and then blended according to its grid code. Code
        /// 0, the interior of a bordered brick, passes through unchanged.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            ColorBgra CurrentPixel;
            ColorBgra PColor;
            PdnRegion srcRegion = this.EnvironmentParameters.GetSelection(this.EnvironmentParameters.SourceSurface.Bounds);

            PColor = this.EnvironmentParameters.PrimaryColor;
            ColorBgra SColor = this.EnvironmentParameters.SecondaryColor;

            for (int i = 0; i < rois.Length; i++)
            {
                Rectangle roi = rois[i];
                for (int x = roi.Left; x <= roi.Right - 1; x++)
                {
                    for (int y = roi.Top; y <= roi.Bottom - 1; y++)
                    {
                        // Pixels inside the bounding box but outside the actual selection shape
                        // are not written.
                        if (srcRegion.IsVisible(x, y))
                        {
                            CurrentPixel = SrcArgs.Surface[x, y];
                            if (mGrid[x, y] == (byte)1)
                            {
                                // The brick alpha is used as the blend weight toward the primary
                                // color.
                                CurrentPixel = ColorBgra.Blend(CurrentPixel, PColor, mBrickAlpha);
                            }
                            else if (mGrid[x, y] == (byte)2)
                            {
                                // Mortar is blended toward the secondary color with its own alpha,
                                // independent of the brick alpha.
                                CurrentPixel = ColorBgra.Blend(CurrentPixel, SColor, mMortarAlpha);
                            }
                            DstArgs.Surface[x, y] = CurrentPixel;
                        }
                    }
                }
            }
        }
    }
}
