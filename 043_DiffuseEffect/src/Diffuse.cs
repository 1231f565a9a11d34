using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Reflection.Emit;

namespace DiffuseEffect
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "Jalratra";
            }
        }

        public string Copyright
        {
            get
            {
                // Indexing [0] throws if the assembly has no AssemblyCopyrightAttribute, so the
                // attribute must be present.
                return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }
        public string DisplayName
        {
            get
            {
                // This likewise requires an AssemblyProductAttribute on the assembly.
                return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }
        }

        public Version Version
        {
            get
            {
                return this.GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://www.getpaint.net/redirect/plugins.html");
            }
        }
    }

    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Diffuse")]
    public class DiffuseEffectPlugin : PropertyBasedEffect
    {
        /// <summary>
        /// These names key the properties, the UI settings and the values read in OnSetRenderInfo,
        /// so all three places must use the same member.
        /// </summary>
        public enum PropertyNames
        {
            Amount1 = 0,
            Amount2 = 1,
            Amount3 = 2,
            Amount4 = 3,
            Amount5 = 4,
            Amount6 = 5,
            Amount7 = 6,
            Amount8 = 7,
        }

        public static string StaticName
        {
            get
            {
                return "Diffuse";
            }
        }

        public static Image StaticIcon
        {
            get
            {
                // Loads the embedded resource "Diffuse.png", scoped to this type's namespace. The
                // resource must be embedded under that name.
                return new Bitmap(typeof(DiffuseEffectPlugin), "Diffuse.png");
            }
        }

        /// <summary>
        /// These are working copies that Render reads. OnSetRenderInfo overwrites them from the
        /// token before any rendering.
        /// </summary>
        private double Amount1 = 90;
        private double Amount2 = 30;
        private double Amount3 = 256;
        private int Amount4 = 1;
        private int Amount5 = 0;
        private int Amount6 = 0;
        private int Amount7 = 0;
        private bool Amount8 = false;

        public DiffuseEffectPlugin()
            : base(StaticName, StaticIcon, SubmenuNames.Stylize, EffectFlags.Configurable)
        {
        }

        //Setup
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> p = new List<Property>();

            // Direction is in degrees, -360..360, default 90.
            p.Add(new DoubleProperty(PropertyNames.Amount1, 90, -360, 360));
            // Pitch is in degrees, -90..90. At 90 the light points straight down the z axis.
            p.Add(new DoubleProperty(PropertyNames.Amount2, 30, -90, 90));
            // The height scale is applied as a plain multiplier in Render, default 256.
            p.Add(new DoubleProperty(PropertyNames.Amount3, 256, -100000, 100000));
            // The channel slots use 0=None, 1=Red, 2=Green, 3=Blue, 4=Alpha, matching the order in
            // their display names. By default only the 1st slot is set, to Red.
            p.Add(new Int32Property(PropertyNames.Amount4, 1, 0, 4));
            p.Add(new Int32Property(PropertyNames.Amount5, 0, 0, 4));
            p.Add(new Int32Property(PropertyNames.Amount6, 0, 0, 4));
            p.Add(new Int32Property(PropertyNames.Amount7, 0, 0, 4));
            p.Add(new BooleanProperty(PropertyNames.Amount8, false));

            return new PropertyCollection(p);
        }

        //GUI
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Light Direction");
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.SliderSmallChange, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.UpDownIncrement, 0.01);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Light Pitch");
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.SliderSmallChange, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.UpDownIncrement, 0.01);
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Height Scale (in Percent)");
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.SliderSmallChange, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.UpDownIncrement, 0.01);
            configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "1st Color (None - Red - Green - Blue - Alpha)");
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "2st Color (None - Red - Green - Blue - Alpha)");
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "3st Color (None - Red - Green - Blue - Alpha)");
            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "4st Color (None - Red - Green - Blue - Alpha)");
            // The display name is left empty so that the checkbox text comes from Description.
            configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.Description, "Flip Colors");

            return configUI;
        }

        //Render
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // Every property is copied into its field here, because Render reads only the fields.
            Amount1 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount1).Value;
            Amount2 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount2).Value;
            Amount3 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount3).Value;
            Amount4 = newToken.GetProperty<Int32Property>(PropertyNames.Amount4).Value;
            Amount5 = newToken.GetProperty<Int32Property>(PropertyNames.Amount5).Value;
            Amount6 = newToken.GetProperty<Int32Property>(PropertyNames.Amount6).Value;
            Amount7 = newToken.GetProperty<Int32Property>(PropertyNames.Amount7).Value;
            Amount8 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount8).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // With no rectangles there is nothing to do. Otherwise each rectangle is rendered on
            // its own, with no state shared between them.
            if (length == 0) return;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }

        #region Algorithm Code Ported From PDN (With Some Modifications)
        /// <summary>
        /// Renders one rectangle. Each pixel is shaded from a 2x2 block of heights made of itself,
        /// its right neighbour, its lower neighbour and the diagonal one.
        /// </summary>
        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // 256^3, the weight of the 1st channel slot.
            const double constDimFactor = 256 * 256 * 256;
            Rectangle selection = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            ColorBgra primary = this.EnvironmentParameters.PrimaryColor;
            ColorBgra secondary = this.EnvironmentParameters.SecondaryColor;
            int w1 = selection.Width;
            int h1 = selection.Height;

            int VariableCase0 = Amount4;
            int VariableCase1 = Amount5;
            int VariableCase2 = Amount6;
            int VariableCase3 = Amount7;
            bool VariableCase4 = Amount8;

            int ix, iy, ix1, iy1, ix2, iy2, ix3, iy3;
            double i0, i1, i2, i3;
            double fIntensityScaleFactor = Amount3;
            double a = Amount1; double b = Amount2;
            // Unit light vector from direction a and pitch b, both in degrees. Y is negated
            // because image rows grow downward. With the defaults a=90 and b=30 it is (0, -0.866,
            // 0.5).
            double lightX = Math.Cos(a * Math.PI / 180) * Math.Cos(b * Math.PI / 180), lightY = -Math.Sin(a * Math.PI / 180) * Math.Cos(b * Math.PI / 180), lightZ = Math.Sin(b * Math.PI / 180);

            for (int loopY = rect.Top; loopY < rect.Bottom; ++loopY)
            {
                for (int loopX = rect.Left; loopX < rect.Right; ++loopX)
                {
                    //compute normals
                    i0 = i1 = i2 = i3 = 0;

                    ix = loopX;
                    iy = loopY;
                    ix1 = loopX; iy1 = loopY + 1;
                    ix2 = loopX + 1; iy2 = loopY;
                    ix3 = loopX + 1; iy3 = loopY + 1;

                    if (ix < 0) ix += w1;
                    if (ix1 < 0) ix1 += w1;
                    // Right and lower neighbours past the selection's right or bottom edge wrap
                    // back to its first column or row. Only that side is checked for them.
                    if (ix2 >= selection.Right) ix2 -= w1;
                    if (ix3 >= selection.Right) ix3 -= w1;

                    if (iy < 0) iy += h1;
                    if (iy2 < 0) iy2 += h1;
                    if (iy1 >= selection.Bottom) iy1 -= h1;
                    if (iy3 >= selection.Bottom) iy3 -= h1;

                    // The four channel slots form one height as base-256 digits. The 1st slot is
                    // the most significant (x256^3) and the 4th the least. A slot set to 0 adds
                    // nothing. Picking the same channel twice simply adds it twice.
                    if (VariableCase0 == 1)
                    {
                        i0 += src[ix, iy].R * constDimFactor;
                        i1 += src[ix1, iy1].R * constDimFactor;
                        i2 += src[ix2, iy2].R * constDimFactor;
                        i3 += src[ix3, iy3].R * constDimFactor;
                    }
                    if (VariableCase0 == 2)
                    {
                        i0 += src[ix, iy].G * constDimFactor;
                        i1 += src[ix1, iy1].G * constDimFactor;
                        i2 += src[ix2, iy2].G * constDimFactor;
                        i3 += src[ix3, iy3].G * constDimFactor;
                    }
                    if (VariableCase0 == 3)
                    {
                        i0 += src[ix, iy].B * constDimFactor;
                        i1 += src[ix1, iy1].B * constDimFactor;
                        i2 += src[ix2, iy2].B * constDimFactor;
                        i3 += src[ix3, iy3].B * constDimFactor;
                    }
                    if (VariableCase0 == 4)
                    {
                        i0 += src[ix, iy].A * constDimFactor;
                        i1 += src[ix1, iy1].A * constDimFactor;
                        i2 += src[ix2, iy2].A * constDimFactor;
                        i3 += src[ix3, iy3].A * constDimFactor;
                    }

                    if (VariableCase1 == 1)
                    {
                        i0 += src[ix, iy].R * 256.0 * 256.0;
                        i1 += src[ix1, iy1].R * 256.0 * 256.0;
                        i2 += src[ix2, iy2].R * 256.0 * 256.0;
                        i3 += src[ix3, iy3].R * 256.0 * 256.0;
                    }
                    if (VariableCase1 == 2)
                    {
                        i0 += src[ix, iy].G * 256.0 * 256.0;
                        i1 += src[ix1, iy1].G * 256.0 * 256.0;
                        i2 += src[ix2, iy2].G * 256.0 * 256.0;
                        i3 += src[ix3, iy3].G * 256.0 * 256.0;
                    }
                    if (VariableCase1 == 3)
                    {
                        i0 += src[ix, iy].B * 256.0 * 256.0;
                        i1 += src[ix1, iy1].B * 256.0 * 256.0;
                        i2 += src[ix2, iy2].B * 256.0 * 256.0;
                        i3 += src[ix3, iy3].B * 256.0 * 256.0;
                    }
                    if (VariableCase1 == 4)
                    {
                        i0 += src[ix, iy].A * 256.0 * 256.0;
                        i1 += src[ix1, iy1].A * 256.0 * 256.0;
                        i2 += src[ix2, iy2].A * 256.0 * 256.0;
                        i3 += src[ix3, iy3].A * 256.0 * 256.0;
                    }

                    if (VariableCase2 == 1)
                    {
                        i0 += src[ix, iy].R * 256.0;
                        i1 += src[ix1, iy1].R * 256.0;
                        i2 += src[ix2, iy2].R * 256.0;
                        i3 += src[ix3, iy3].R * 256.0;
                    }
                    if (VariableCase2 == 2)
                    {
                        i0 += src[ix, iy].G * 256.0;
                        i1 += src[ix1, iy1].G * 256.0;
                        i2 += src[ix2, iy2].G * 256.0;
                        i3 += src[ix3, iy3].G * 256.0;
                    }
                    if (VariableCase2 == 3)
                    {
                        i0 += src[ix, iy].B * 256.0;
                        i1 += src[ix1, iy1].B * 256.0;
                        i2 += src[ix2, iy2].B * 256.0;
                        i3 += src[ix3, iy3].B * 256.0;
                    }
                    if (VariableCase2 == 4)
                    {
                        i0 += src[ix, iy].A * 256.0;
                        i1 += src[ix1, iy1].A * 256.0;
                        i2 += src[ix2, iy2].A * 256.0;
                        i3 += src[ix3, iy3].A * 256.0;
                    }

                    if (VariableCase3 == 1)
                    {
                        i0 += src[ix, iy].R;
                        i1 += src[ix1, iy1].R;
                        i2 += src[ix2, iy2].R;
                        i3 += src[ix3, iy3].R;
                    }
                    if (VariableCase3 == 2)
                    {
                        i0 += src[ix, iy].G;
                        i1 += src[ix1, iy1].G;
                        i2 += src[ix2, iy2].G;
                        i3 += src[ix3, iy3].G;
                    }
                    if (VariableCase3 == 3)
                    {
                        i0 += src[ix, iy].B;
                        i1 += src[ix1, iy1].B;
                        i2 += src[ix2, iy2].B;
                        i3 += src[ix3, iy3].B;
                    }
                    if (VariableCase3 == 4)
                    {
                        i0 += src[ix, iy].A;
                        i1 += src[ix1, iy1].A;
                        i2 += src[ix2, iy2].A;
                        i3 += src[ix3, iy3].A;
                    }

                    // Dividing by 2^32 maps the packed value into [0,1). For example, R=255 in the
                    // 1st slot alone gives 255*16777216/4294967296, about 0.996. With every slot
                    // at 0, all heights are 0 and the pixel is shaded as flat.
                    i0 /= 4294967296.0; //= i0 / (256 * 256 * 256 * 256)
                    i1 /= 4294967296.0;
                    i2 /= 4294967296.0;
                    i3 /= 4294967296.0;

                    // Scales the slope of the relief. A negative value turns raised areas into
                    // hollows.
                    i0 *= fIntensityScaleFactor;
                    i1 *= fIntensityScaleFactor;
                    i2 *= fIntensityScaleFactor;
                    i3 *= fIntensityScaleFactor;

                    double n1x = 0;
                    double n1y = 0;
                    double n1z = 0;

                    double v1x = 0;
                    double v1y = 1;
                    double v1z = i1 - i0;

                    double v2x = 1;
                    double v2y = 0;
                    double v2z = i2 - i0;

                    // Each of the four steps adds the cross product of two edges around the 2x2
                    // block. Their z parts are always +1 each, so n1z is always 4. A flat block
                    // gives (0,0,4).
                    n1x += v2y * v1z - v2z * v1y;
                    n1y += v2z * v1x - v2x * v1z;
                    n1z += v2x * v1y - v2y * v1x;

                    v1x = -1;
                    v1y = 0;
                    v1z = i0 - i2;

                    v2x = 0;
                    v2y = 1;
                    v2z = i3 - i2;

                    n1x += v2y * v1z - v2z * v1y;
                    n1y += v2z * v1x - v2x * v1z;
                    n1z += v2x * v1y - v2y * v1x;

                    v1x = 1;
                    v1y = 0;
                    v1z = i3 - i1;

                    v2x = 0;
                    v2y = -1;
                    v2z = i0 - i1;

                    n1x += v2y * v1z - v2z * v1y;
                    n1y += v2z * v1x - v2x * v1z;
                    n1z += v2x * v1y - v2y * v1x;

                    v1x = 0;
                    v1y = -1;
                    v1z = i2 - i3;

                    v2x = -1;
                    v2y = 0;
                    v2z = i1 - i3;

                    n1x += v2y * v1z - v2z * v1y;
                    n1y += v2z * v1x - v2x * v1z;
                    n1z += v2x * v1y - v2y * v1x;

                    // f2 is at least 4 because n1z is always 4, so this division never divides by
                    // zero.
                    double f2 = Math.Sqrt(n1x * n1x + n1y * n1y + n1z * n1z); n1x /= f2; n1y /= f2; n1z /= f2;
                    // Cosine of the angle between the surface and the light. A flat area gets
                    // lightZ, which is 0.5 at the default 30-degree pitch.
                    double amt = n1x * lightX + n1y * lightY + n1z * lightZ;

                    // The result is clamped to [0,1] before any flip. Flipping swaps which colour
                    // the lit and the shadowed sides receive.
                    if (VariableCase4) { amt = 1 - Math.Min(Math.Max(amt, 0), 1); }
                    else { amt = Math.Min(Math.Max(amt, 0), 1); }

                    // amt=1 gives the primary colour and amt=0 the secondary. The cast truncates
                    // toward zero.
                    int red = (int)((primary.R - secondary.R) * amt + secondary.R);
                    int green = (int)((primary.G - secondary.G) * amt + secondary.G);
                    int blue = (int)((primary.B - secondary.B) * amt + secondary.B);
                    int alpha = (int)((primary.A - secondary.A) * amt + secondary.A);

                    // The clamp keeps every channel inside 0..255 before it is packed into the
                    // pixel.
                    dst[loopX, loopY] = ColorBgra.FromBgra(Utility.ClampToByte(blue), Utility.ClampToByte(green), Utility.ClampToByte(red), Utility.ClampToByte(alpha));
                }
            }
        }
        #endregion
    }
}
