/*
 * Draws a fern-shaped point cloud in a chosen color over the current image by iterating four
 * affine maps picked at random. Settings come from a property collection: iteration count, signed
 * width scale, height scale, color, rotation angle and an offset within the selection.
 * OnSetRenderInfo copies these into fields and, when any of them changed, first copies the whole
 * source into the destination. OnRender then plots Iterations points per rectangle, each scaled to
 * the selection's size, rotated, centered and offset. A lock shared with OnSetRenderInfo keeps the
 * Random and the fields from being used by two threads at once.
 */
namespace DraleLia.Effects.FernFractal
{
    using DraleLia.Common.Drawing;
    using DraleLia.Resources;
    using PaintDotNet;
    using PaintDotNet.Effects;
    using PaintDotNet.IndirectUI;
    using PaintDotNet.PropertySystem;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;

    [EffectCategory(EffectCategory.Effect)]
    [PluginSupportInfo(typeof(PluginSupportInfo))]
    public class FernFractal : PropertyBasedEffect
    {
        /// <summary>
        /// These fields cache the last applied settings. Each new token is compared against them to
        /// decide whether the destination must be reset to the source.
        /// </summary>
        private int Iterations = 100;
        private int Width = 100;
        private int Height = 100;
        private ColorBgra FernColor = ColorBgra.FromBgr(0, 0, 0);
        private double Angle = 90d;
        private Pair<double, double> Position = Pair.Create(0d, 0d);
        /// <summary>
        /// Shared by all Render calls; access to it is serialized by lock(this) in OnRender.
        /// </summary>
        private Random random;

        public FernFractal()
            : base(StaticName, StaticIcon, StaticSubmenuName, EffectFlags.Configurable)
        {
            // Seeded from the clock's tick count cast to int, so separate instances and runs
            // scatter their points differently.
            random = new Random((int)DateTime.Now.Ticks);
        }

        public static string StaticName
        {
            get
            {
                return PluginResources.GetString("Effects.FernFractal.Name");
            }
        }

        public static Image StaticIcon
        {
            get
            {
                return PluginResources.GetImage("FernFractalIcon");
            }
        }

        public static string StaticSubmenuName
        {
            get
            {
                return PaintDotNet.Effects.SubmenuNames.Render;
            }
        }

        public enum PropertyNames
        {
            Iterations,
            Width,
            Height,
            Color,
            Angle,
            Position,
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();
            // Iterations ranges over 0..1000 points per walk. Width ranges over -200..200, and a
            // negative value mirrors the fern horizontally because Render negates x. Height ranges
            // over 0..200.
            props.Add(new Int32Property(PropertyNames.Iterations, 100, 0, 1000));
            props.Add(new Int32Property(PropertyNames.Width, 100, -200, 200));
            props.Add(new Int32Property(PropertyNames.Height, 100, 0, 200));
            // The default color is the primary color made opaque and packed as an RGB int, hence
            // the 0..0xffffff range. OnSetRenderInfo unpacks it with FromOpaqueInt32.
            props.Add(new Int32Property(PropertyNames.Color, ColorBgra.ToOpaqueInt32(this.EnvironmentParameters.PrimaryColor.NewAlpha(255)), 0, 0xffffff));
            props.Add(new DoubleProperty(PropertyNames.Angle, 90.0, -180.0, 180.0));
            // Position defaults to (0, 1) and ranges over -1..1 on each axis. Render multiplies it
            // by half the selection size, so (0, 1) shifts the fern down by half the selection
            // height.
            props.Add(new DoubleVectorProperty(PropertyNames.Position, Pair.Create(0.0, 1.0), Pair.Create(-1.0, -1.0), Pair.Create(1.0, 1.0)));
            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUi = CreateDefaultConfigUI(props);
            configUi.SetPropertyControlValue(PropertyNames.Iterations, ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.FernFractal.Iterations"));
            configUi.SetPropertyControlValue(PropertyNames.Width, ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.FernFractal.Width"));
            configUi.SetPropertyControlValue(PropertyNames.Height, ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.FernFractal.Height"));
            configUi.SetPropertyControlValue(PropertyNames.Color, ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.FernFractal.Color"));
            configUi.SetPropertyControlType(PropertyNames.Color, PropertyControlType.ColorWheel);
            configUi.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.FernFractal.Angle"));
            configUi.SetPropertyControlType(PropertyNames.Angle, PropertyControlType.AngleChooser);
            configUi.SetPropertyControlValue(PropertyNames.Position, ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.FernFractal.Position"));
            // On the position pad, sliders move by 0.05 or 0.25 and the up-down boxes by 0.01, on
            // both axes.
            configUi.SetPropertyControlValue(PropertyNames.Position, ControlInfoPropertyNames.SliderSmallChangeX, 0.05);
            configUi.SetPropertyControlValue(PropertyNames.Position, ControlInfoPropertyNames.SliderLargeChangeX, 0.25);
            configUi.SetPropertyControlValue(PropertyNames.Position, ControlInfoPropertyNames.UpDownIncrementX, 0.01);
            configUi.SetPropertyControlValue(PropertyNames.Position, ControlInfoPropertyNames.SliderSmallChangeY, 0.05);
            configUi.SetPropertyControlValue(PropertyNames.Position, ControlInfoPropertyNames.SliderLargeChangeY, 0.25);
            configUi.SetPropertyControlValue(PropertyNames.Position, ControlInfoPropertyNames.UpDownIncrementY, 0.01);
            // The source image is shown under the position picker so the offset can be placed
            // against the picture.
            Surface surface = this.EnvironmentParameters.SourceSurface;
            Bitmap bitmap = surface.CreateAliasedBitmap();
            ImageResource imageResource = ImageResource.FromImage(bitmap);
            configUi.SetPropertyControlValue(PropertyNames.Position, ControlInfoPropertyNames.StaticImageUnderlay, imageResource);
            return configUi;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // Uses the same lock as OnRender, so settings are never swapped while points are being
            // plotted.
            lock (this)
            {
                int iterations = ((Int32Property)newToken.GetProperty(PropertyNames.Iterations)).Value;
                int width = ((Int32Property)newToken.GetProperty(PropertyNames.Width)).Value;
                int height = ((Int32Property)newToken.GetProperty(PropertyNames.Height)).Value;
                ColorBgra color = ColorBgra.FromOpaqueInt32(((Int32Property)newToken.GetProperty(PropertyNames.Color)).Value);
                double angle = ((DoubleProperty)newToken.GetProperty(PropertyNames.Angle)).Value;
                Pair<double, double> position = ((DoubleVectorProperty)newToken.GetProperty(PropertyNames.Position)).Value;
                bool recalculate = false;
                // Any difference from the cached settings triggers a reset, compared field by
                // field and including both position components.
                if (iterations != this.Iterations || width != this.Width || height != this.Height ||
                    color != this.FernColor || this.Angle != angle || position.First != this.Position.First ||
                    position.Second != this.Position.Second)
                    recalculate = true;
                this.Iterations = iterations;
                this.Width = width;
                this.Height = height;
                this.FernColor = color;
                this.Angle = angle;
                this.Position = position;
                if (recalculate)
                {
                    try
                    {
                        // Resets the whole destination to the source, so points drawn under
                        // earlier settings are cleared before OnRender plots again. Exceptions
                        // during the copy are swallowed.
                        for (int y = 0; y < dstArgs.Surface.Height; ++y)
                        {
                            for (int x = 0; x < dstArgs.Surface.Width; ++x)
                            {
                                dstArgs.Surface[x, y] = srcArgs.Surface[x, y];
                            }
                        }
                    }
                    catch { }
                }
                base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
            }
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            lock (this)
            {
                for (int i = startIndex; i < startIndex + length; ++i)
                {
                    Render(rois[i]);
                }
            }
        }

        private void Render(Rectangle rect)
        {
            // The selection bounds drive both the scale and the center of the fern.
            Rectangle select = EnvironmentParameters.GetSelection(SrcArgs.Surface.Bounds).GetBoundsInt();
            float height = select.Bottom - select.Top;
            float width = select.Right - select.Left;
            // Each call restarts the walk at the origin and takes Iterations steps.
            PointF last = new PointF(0f, 0f);
            for (int i = 0; i < Iterations; ++i)
            {
                last = Next(last);
                // Scaling example: with a 400-pixel-wide selection and Width 100, X = 1 maps to
                // -(1*400*100)/1000 = -40. With a 400-pixel-tall selection and Height 100, Y = 5.1
                // maps to 5.1*400*100/1020 = 200. The minus sign mirrors x.
                float x = -(last.X * width * Width) / 1000f;
                float y = last.Y * height * Height / 1020f;
                // The point is converted to polar form and its angle is reduced by Angle + 90
                // degrees. With the default Angle of 90, that subtracts 180 degrees, or pi
                // radians.
                PolarPoint p = PolarPoint.FromPointF(new PointF(x, y));
                p.Angle -= DegreesToRadians(Angle + 90);
                PointF resultP = p.ToPointF();
                // Centers the point on the selection, so a point at (0, 0) lands in the
                // selection's middle before the offset is added.
                x = resultP.X + select.Left + width / 2;
                y = resultP.Y + select.Top + height / 2;
                //offset
                x += (float)(Position.First * width / 2.0);
                y += (float)(Position.Second * height / 2.0);
                // Points outside the source bounds are dropped. The int cast truncates the float
                // coordinates toward zero.
                if (SrcArgs.Bounds.Contains((int)x, (int)y))
                    DstArgs.Surface[(int)x, (int)y] = FernColor;
            }
        }

        private float DegreesToRadians(double angle)
        {
            // Negative inputs are shifted by 360: for example, -90 becomes 270, giving 3*pi/2.
            // Since Angle is limited to -180..180, Render's Angle + 90 spans -90..270 and the
            // result stays within 0..2*pi.
            if (angle < 0.0)
            {
                angle = 360d + angle;
            }
            return (float)((Math.PI * angle) / 180d);
        }

        private PointF Next(PointF last)
        {
            // temp is uniform in 1..100. A value of 1 picks Next1 (1%), 2..8 picks Next2 (7%),
            // 9..15 picks Next3 (7%), and 16..100 picks Next4 (85%).
            int temp = random.Next(100) + 1;
            if (temp <= 1)
                return Next1(last);
            else if (temp <= 8)
                return Next2(last);
            else if (temp <= 15)
                return Next3(last);
            else
                return Next4(last);
        }

        /// <summary>
        /// Sets x to 0 and keeps 16% of y; for example, (3, 5) maps to (0, 0.8).
        /// </summary>
        private PointF Next1(PointF p)
        {
            float x, y;
            x = 0f;
            y = 0.16f * p.Y;
            return new PointF(x, y);
        }

        /// <summary>
        /// Starting from the origin, this map gives (0, 1.6).
        /// </summary>
        private PointF Next2(PointF p)
        {
            float x, y;
            x = 0.20f * p.X - 0.26f * p.Y;
            y = 0.23f * p.X + 0.22f * p.Y + 1.6f;
            return new PointF(x, y);
        }

        /// <summary>
        /// Starting from the origin, this map gives (0, 0.44). The negative x factor flips the
        /// point to the other side.
        /// </summary>
        private PointF Next3(PointF p)
        {
            float x, y;
            x = -0.15f * p.X + 0.28f * p.Y;
            y = 0.26f * p.X + 0.24f * p.Y + 0.44f;
            return new PointF(x, y);
        }

        /// <summary>
        /// This is the map chosen most often. It scales a point by about 85% and adds 1.6 to y, so
        /// (0, 0) becomes (0, 1.6) and (0, 1.6) becomes (0.064, 2.96).
        /// </summary>
        private PointF Next4(PointF p)
        {
            float x, y;
            x = 0.85f * p.X + 0.04f * p.Y;
            y = -0.04f * p.X + 0.85f * p.Y + 1.6f;
            return new PointF(x, y);
        }
    }

    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "Alex Morgan";
            }
        }

        public string Copyright
        {
            get
            {
                // Requires the assembly to carry an AssemblyCopyrightAttribute; otherwise indexing
                // the empty array throws.
                return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                return FernFractal.StaticName;
            }
        }

        public Version Version
        {
            get
            {
                return new Version(1, 2);
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forum.example/viewtopic.php?f=16&t=22521");
            }
        }
    }
}
