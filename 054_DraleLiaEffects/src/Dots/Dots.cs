using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;
using System.Reflection;
using DraleLia.Resources;

namespace DraleLia.Effects.Dots
{
    [EffectCategory(EffectCategory.Effect)]
    [PluginSupportInfo(typeof(PluginSupportInfo))]
    public class Dots : PropertyBasedEffect
    {
        public static new string StaticName
        {
            get { return PluginResources.GetString("Effects.Dots.Name"); }
        }

        public static new System.Drawing.Image StaticIcon
        {
            get { return PluginResources.GetImage("Dots"); }
        }

        public static string StaticSubmenu
        {
            get { return SubmenuNames.Stylize; }
        }

        public Dots()
            : base(StaticName, StaticIcon, StaticSubmenu, EffectFlags.Configurable)
        {
        }

        public enum PropertyNames
        {
            CircleRadius,
            HighlightAngle,
            HighlightAmount,
            BackColor
        }

        private int CircleRadius = 10;
        private double HighlightAngle = 45.0;
        private double HighlightAmount = 0.5;
        private ColorBgra BackColor = ColorBgra.Black;

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // The minimum of 10 keeps every modulo by the cell size nonzero and keeps the fade
            // start (size / 2 − 1.8) positive.
            props.Add(new Int32Property(PropertyNames.CircleRadius, 10, 10, 1000));
            props.Add(new DoubleProperty(PropertyNames.HighlightAngle, 45.0, -180.0, 180.0));
            props.Add(new DoubleProperty(PropertyNames.HighlightAmount, 0.5, 0.0, 1.0));
            // The colour is held as an RGB integer up to 0xffffff, with alpha forced opaque.
            props.Add(new Int32Property(PropertyNames.BackColor, ColorBgra.ToOpaqueInt32(EnvironmentParameters.PrimaryColor.NewAlpha(255)), 0, 0xffffff));

            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);
            // CircleRadius is used as the full cell width in pixels, so the dot's diameter equals
            // it.
            configUI.SetPropertyControlValue(PropertyNames.CircleRadius, ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.Dots.CircleDiameterLabel"));
            configUI.SetPropertyControlValue(PropertyNames.HighlightAngle, ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.Dots.HighlightAngleLabel"));

            configUI.SetPropertyControlType(Dots.PropertyNames.HighlightAngle, PropertyControlType.AngleChooser);
            configUI.SetPropertyControlValue(PropertyNames.HighlightAmount, ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.Dots.HighlightAmountLabel"));
            configUI.SetPropertyControlValue(PropertyNames.HighlightAmount, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.HighlightAmount, ControlInfoPropertyNames.SliderSmallChange, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.HighlightAmount, ControlInfoPropertyNames.UpDownIncrement, 0.01);

            configUI.SetPropertyControlValue(PropertyNames.BackColor, ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.Dots.BackgroundColorLabel"));
            configUI.SetPropertyControlType(PropertyNames.BackColor, PropertyControlType.ColorWheel);
            
            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            this.CircleRadius = newToken.GetProperty<Int32Property>(PropertyNames.CircleRadius).Value;
            this.HighlightAngle = newToken.GetProperty<DoubleProperty>(PropertyNames.HighlightAngle).Value;
            this.HighlightAmount = newToken.GetProperty<DoubleProperty>(PropertyNames.HighlightAmount).Value;
            // FromOpaqueInt32 restores full alpha to the stored RGB value.
            this.BackColor = unchecked(ColorBgra.FromOpaqueInt32(newToken.GetProperty<Int32Property>(PropertyNames.BackColor).Value));

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Each pixel depends only on the source and its own coordinates, so rectangles can render
        /// in any order or on any thread.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(this.DstArgs.Surface, this.SrcArgs.Surface, rois[i]);
            }
        }

        private unsafe void Render(Surface dst, Surface src, Rectangle rect)
        {
            // Width in pixels of the band where the dot's rim fades into the background.
            double smoothness = 1.8;

            // Integer division happens before the conversion, so a size of 11 gives a centre of 5,
            // not 5.5.
            double offset_x = this.CircleRadius / 2;
            double offset_y = this.CircleRadius / 2;

            UserBlendOp blendOp = new UserBlendOps.NormalBlendOp();

            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                for (int x = rect.Left; x < rect.Right; ++x)
                {
                    // Cells are anchored to the image origin, not to the rectangle, so grids from
                    // separate rectangles line up.
                    int rX = x % CircleRadius;
                    int rY = y % CircleRadius;

                    // Distance from the cell centre. With size 10, pixel (0,0) of a cell is √50 ≈
                    // 7.07 from the centre (5,5).
                    double distanceFromCenter = Math.Sqrt(Math.Pow(CircleRadius / 2 - rX, 2) + Math.Pow(CircleRadius / 2 - rY, 2));
                    ColorBgra cellColor = ComputeCellColor(x, y, src, CircleRadius);

                    // Direction of the pixel around the cell centre. Adding the highlight angle
                    // rotates where the cosine, and so the brightening, peaks.
                    double angle = Math.Atan2(rY - offset_y, rX - offset_x);
                    double rAngle = angle + Math.PI * HighlightAngle / 180;
                    // The shading grows toward the rim. With size 10, distance 5, amount 0.5 and
                    // cos 1, delta = 600·5·0.5/10 = 150, added to each channel then clamped.
                    double delta = 600 * Math.Cos(rAngle) * distanceFromCenter * HighlightAmount / CircleRadius;

                    cellColor.B = Int32Util.ClampToByte((int)(cellColor.B + delta));
                    cellColor.G = Int32Util.ClampToByte((int)(cellColor.G + delta));
                    cellColor.R = Int32Util.ClampToByte((int)(cellColor.R + delta));

                    *dst.GetPointAddressUnchecked(x, y) = cellColor;

                    // With size 10 the fade starts at 3.2. Opacity reaches 255 at 4.1 (0.9 px
                    // later), so corners show only background.
                    double initialPoint = CircleRadius / 2 - smoothness;
                    if (distanceFromCenter > initialPoint)
                    {
                        // Opacity above 255 is clamped, so everything past the band is fully
                        // covered.
                        double opacity = 255 * (distanceFromCenter - initialPoint) / (smoothness / 2);
                        *dst.GetPointAddressUnchecked(x, y) = blendOp.Apply(dst.GetPointUnchecked(x, y), this.BackColor.NewAlpha(Int32Util.ClampToByte((int)opacity)));
                    }
                }
            }
        }

        private ColorBgra ComputeCellColor(int x, int y, Surface src, int cellSize)
        {
            // Find pixels for interpolation
            Rectangle cellBox = GetCellBox(x, y, cellSize);
            // Clipping edge cells to the image keeps the corner reads inside the source.
            cellBox.Intersect(src.Bounds);

            int left = cellBox.Left;
            // Rectangle's Right and Bottom are exclusive, hence the −1 to reach the last pixel.
            int right = cellBox.Right - 1;
            int bottom = cellBox.Bottom - 1;
            int top = cellBox.Top;

            // Gather pixels for interpolation
            ColorBgra topLeft = src.GetPointUnchecked(left, top);
            ColorBgra topRight = src.GetPointUnchecked(right, top);
            ColorBgra bottomLeft = src.GetPointUnchecked(left, bottom);
            ColorBgra bottomRight = src.GetPointUnchecked(right, bottom);

            // Interpolate cell color
            ColorBgra result = ColorBgra.BlendColors4W16IP(
                                topLeft, 16384,
                                topRight, 16384,
                                bottomLeft, 16384,
                                bottomRight, 16384
                               );

            // Four equal weights of 16384 (total 65536) make this the plain mean of the cell's
            // corners.
            return result;
        }

        private Rectangle GetCellBox(int x, int y, int cellSize)
        {
            // Example: x = 23 with size 10 gives a cell starting at 20.
            int rX = x % cellSize;
            int rY = y % cellSize;
            Point cellStart = new Point(x - rX, y - rY);
            Rectangle cellBox = new Rectangle(cellStart, new Size(cellSize, cellSize));
            return cellBox;
        }
    }
}
