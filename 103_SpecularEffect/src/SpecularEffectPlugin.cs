/*
 * Draws a specular highlight: chosen source channels are packed into a height per pixel, each
 * pixel's 2x2 neighbourhood gives a surface normal, and the light reflected about that normal is
 * compared with a camera direction to give a 0..1 weight that blends the secondary colour toward
 * the primary. OnCreatePropertyCollection defines eleven settings with ranges and defaults, and
 * OnCreateConfigUI only sets captions and step sizes. OnSetRenderInfo copies the values into
 * private fields, and OnRender passes each requested rectangle to Render, which reads those
 * fields, the selection bounds and both palette colours.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace SpecularEffect {
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Specular")]
    public class SpecularEffectPlugin : PropertyBasedEffect {
        public static string StaticName {
            get {
                return "Specular";
            }
        }

        /// <summary>
        /// Each access builds a new Bitmap from the embedded resource Specular.png, looked up
        /// relative to this type's namespace.
        /// </summary>
        public static Image StaticIcon {
            get {
                return new Bitmap(typeof(SpecularEffectPlugin), "Specular.png");
            }
        }

        /// <summary>
        /// Keys tying each property, its control and its field together; in Render, Amount7 to
        /// Amount10 pick channels and Amount11 switches the flip.
        /// </summary>
        public enum PropertyNames {
            Amount1,
            Amount2,
            Amount3,
            Amount4,
            Amount5,
            Amount6,
            Amount7,
            Amount8,
            Amount9,
            Amount10,
            Amount11
        }

        /// <summary>
        /// Start values match the property defaults; OnSetRenderInfo overwrites all eleven before
        /// any render.
        /// </summary>
        private double Amount1 = 90;
        private double Amount2 = 30;
        private double Amount3 = 0;
        private double Amount4 = 90;
        private double Amount5 = 1;
        private double Amount6 = 256;
        private int Amount7 = 1;
        private int Amount8 = 0;
        private int Amount9 = 0;
        private int Amount10 = 0;
        private bool Amount11 = false;

        /// <summary>
        /// Places the effect in the Stylize submenu; Configurable makes the host show the settings
        /// dialog built below.
        /// </summary>
        public SpecularEffectPlugin()
            : base(StaticName, StaticIcon, SubmenuNames.Stylize, EffectFlags.Configurable) {
        }

        /// <summary>
        /// The property types declared here (DoubleProperty, Int32Property, BooleanProperty) are
        /// the ones OnSetRenderInfo asks for by name.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection() {
            List<Property> props = new List<Property>();

            // Angles are in degrees: the yaw settings span a full turn either way, while pitch is
            // held to -90..90, so the cos(pitch) factor in Render's vectors is never negative.
            props.Add(new DoubleProperty(PropertyNames.Amount1, 90, -360, 360));
            props.Add(new DoubleProperty(PropertyNames.Amount2, 30, -90, 90));
            props.Add(new DoubleProperty(PropertyNames.Amount3, 0, -360, 360));
            props.Add(new DoubleProperty(PropertyNames.Amount4, 90, -90, 90));
            // Amount5 is the exponent applied to the highlight weight; Amount6 multiplies the 0..1
            // heights as is, so a negative value inverts the relief.
            props.Add(new DoubleProperty(PropertyNames.Amount5, 1, 0, 1000));
            props.Add(new DoubleProperty(PropertyNames.Amount6, 256, -1000, 1000));
            // Each channel code is 0 for none, 1 red, 2 green, 3 blue, 4 alpha; Amount7 fills the
            // most significant byte of the height and Amount10 the least.
            props.Add(new Int32Property(PropertyNames.Amount7, 1, 0, 4));
            props.Add(new Int32Property(PropertyNames.Amount8, 0, 0, 4));
            props.Add(new Int32Property(PropertyNames.Amount9, 0, 0, 4));
            props.Add(new Int32Property(PropertyNames.Amount10, 0, 0, 4));
            props.Add(new BooleanProperty(PropertyNames.Amount11, false));

            return new PropertyCollection(props);
        }

        /// <summary>
        /// Starts from the default controls; ranges and defaults stay as declared in the property
        /// collection.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props) {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Light Direction");
            // Every numeric slider gets the same steps: 0.25 per large step, 0.05 per small step,
            // 0.01 per up-down click.
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.SliderSmallChange, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.UpDownIncrement, 0.01);

            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Light Pitch");
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.SliderSmallChange, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.UpDownIncrement, 0.01);

            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Camera Direction (advanced)");
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.SliderSmallChange, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.UpDownIncrement, 0.01);

            configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Camera Pitch (advanced)");
            configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.SliderSmallChange, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.UpDownIncrement, 0.01);

            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Highlight Intensity (in Percent)");
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.SliderSmallChange, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.UpDownIncrement, 0.01);

            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Height Scale (in Percent)");
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.SliderSmallChange, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.UpDownIncrement, 0.01);

            // Captions list the codes in order, matching 0 = none through 4 = alpha as Render
            // tests them.
            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, 
                "1st Color (None - Red - Green - Blue - Alpha)");
            configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName,
                "2st Color (None - Red - Green - Blue - Alpha)");
            configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName,
                "3st Color (None - Red - Green - Blue - Alpha)");
            configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName,
                "4st Color (None - Red - Green - Blue - Alpha)");
            // The checkbox gets an empty caption and carries its text in Description instead.
            configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.Description, "Flip Colors");

            return configUI;
        }

        /// <summary>
        /// Copies every setting from the token into fields so Render reads plain fields, then
        /// passes the token on to the base class.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs) {
            this.Amount1 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount1).Value;
            this.Amount2 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount2).Value;
            this.Amount3 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount3).Value;
            this.Amount4 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount4).Value;
            this.Amount5 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount5).Value;
            this.Amount6 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount6).Value;
            this.Amount7 = newToken.GetProperty<Int32Property>(PropertyNames.Amount7).Value;
            this.Amount8 = newToken.GetProperty<Int32Property>(PropertyNames.Amount8).Value;
            this.Amount9 = newToken.GetProperty<Int32Property>(PropertyNames.Amount9).Value;
            this.Amount10 = newToken.GetProperty<Int32Property>(PropertyNames.Amount10).Value;
            this.Amount11 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount11).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Renders rois[startIndex] through rois[startIndex + length - 1]; each output pixel
        /// depends only on src and the copied settings, so no rectangle depends on another's
        /// output.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length) {
            if (length == 0) return;
            for (int i = startIndex; i < startIndex + length; ++i) {
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }

        private void Render(Surface dst, Surface src, Rectangle rect) {
            // The bounding box of the selection gives w and h, the distances used below to wrap
            // neighbour reads that fall outside it.
            Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            ColorBgra primaryColor = EnvironmentParameters.PrimaryColor;
            ColorBgra secondaryColor = EnvironmentParameters.SecondaryColor;

            int w = selection.Width;
            int h = selection.Height;

            // Channel codes for the four height bytes, highest weight first.
            int chanR = this.Amount7;
            int chanG = this.Amount8;
            int chanB = this.Amount9;
            int chanA = this.Amount10;
            bool flip = this.Amount11;
            int x1;
            int y1;
            int x2;
            int y2;
            int x3;
            int y3;
            int x4;
            int y4;

            double A1;
            double A2;
            double A3;
            double A4;

            double heightscale = this.Amount6;
            double specularpower = this.Amount5;

            double lightyawtmp = this.Amount1;
            double lightpitchtmp = this.Amount2;
            double cameyawtmp = this.Amount3;
            double camepitchtmp = this.Amount4;

            // Unit light vector from yaw and pitch: its length is sqrt(cos²p·(cos²y + sin²y) +
            // sin²p) = 1 for any angles. The defaults yaw 90, pitch 30 give about (0, -0.866,
            // 0.5).
            double lightdirx = Math.Cos(lightyawtmp * Math.PI / 180) * Math.Cos(lightpitchtmp * Math.PI / 180);
            double lightdiry = -Math.Sin(lightyawtmp * Math.PI / 180) * Math.Cos(lightpitchtmp * Math.PI / 180);
            double lightdirz = Math.Sin(lightpitchtmp * Math.PI / 180);

            // Same construction for the camera; the defaults yaw 0, pitch 90 give about (0, 0, 1),
            // along +z.
            double cameradirx = Math.Cos(cameyawtmp * Math.PI / 180) * Math.Cos(camepitchtmp * Math.PI / 180);
            double cameradiry = -Math.Sin(cameyawtmp * Math.PI / 180) * Math.Cos(camepitchtmp * Math.PI / 180);
            double cameradirz = Math.Sin(camepitchtmp * Math.PI / 180);

            // Only pixels of rect are written, but neighbour reads reach one column and one row
            // past it in src.
            for (int y = rect.Top; y < rect.Bottom; ++y) {
                for (int x = rect.Left; x < rect.Right; ++x) {
                    // Heights accumulate across the channel blocks below, so they are reset for
                    // each pixel.
                    A1 = 0;
                    A2 = 0;
                    A3 = 0;
                    A4 = 0;

                     // The 2x2 cell for this pixel: A1 at (x,y), A2 below at (x,y+1), A3 right at
                     // (x+1,y), A4 diagonal at (x+1,y+1).
                     x1 = x;
                     y1 = y;
                     x2 = x;
                     y2 = y + 1;
                     x3 = x + 1;
                     y3 = y;
                     x4 = x + 1;
                     y4 = y + 1;

                    // Negative coordinates are shifted up by the selection width or height.
                    if (x1 < 0) x1 = x1 + w;
                    if (x2 < 0) x2 = x2 + w;
                    // Neighbours at or past the selection's right or bottom edge move back by w or
                    // h; with a selection spanning x 0..99 (w = 100), x = 99 gives x3 = 100, which
                    // becomes 0.
                    if (x3 >= selection.Right) x3 = x3 - w;
                    if (x4 >= selection.Right) x4 = x4 - w;

                    if (y1 < 0) y1 = y1 + h;
                    if (y3 < 0) y3 = y3 + h;
                    if (y2 >= selection.Bottom) y2 = y2 - h;
                    if (y4 >= selection.Bottom) y4 = y4 - h;

                    // Weight 256^3 for the channel picked by Amount7; codes outside 1..4 add
                    // nothing, and if several selectors name the same channel its value is added
                    // at each weight.
                    if (chanR == 1) {
                        // 256.0 forces double arithmetic: 255 * 256^3 = 4,278,190,080 exceeds
                        // int.MaxValue and would overflow as an int.
                        A1 = A1 + (src[x1, y1].R * 256.0 * 256 * 256);
                        A2 = A2 + (src[x2, y2].R * 256.0 * 256 * 256);
                        A3 = A3 + (src[x3, y3].R * 256.0 * 256 * 256);
                        A4 = A4 + (src[x4, y4].R * 256.0 * 256 * 256);
                    }

                    if (chanR == 2) {
                        A1 = A1 + (src[x1, y1].G * 256.0 * 256 * 256);
                        A2 = A2 + (src[x2, y2].G * 256.0 * 256 * 256);
                        A3 = A3 + (src[x3, y3].G * 256.0 * 256 * 256);
                        A4 = A4 + (src[x4, y4].G * 256.0 * 256 * 256);
                    }

                    if (chanR == 3) {
                        A1 = A1 + (src[x1, y1].B * 256.0 * 256 * 256);
                        A2 = A2 + (src[x2, y2].B * 256.0 * 256 * 256);
                        A3 = A3 + (src[x3, y3].B * 256.0 * 256 * 256);
                        A4 = A4 + (src[x4, y4].B * 256.0 * 256 * 256);
                    }

                    if (chanR == 4) {
                        A1 = A1 + (src[x1, y1].A * 256.0 * 256 * 256);
                        A2 = A2 + (src[x2, y2].A * 256.0 * 256 * 256);
                        A3 = A3 + (src[x3, y3].A * 256.0 * 256 * 256);
                        A4 = A4 + (src[x4, y4].A * 256.0 * 256 * 256);
                    }

                    if (chanG == 1) {
                        // The lower weights stay in int because 255 * 65536 fits easily.
                        A1 = A1 + (src[x1, y1].R * 256 * 256);
                        A2 = A2 + (src[x2, y2].R * 256 * 256);
                        A3 = A3 + (src[x3, y3].R * 256 * 256);
                        A4 = A4 + (src[x4, y4].R * 256 * 256);
                    }

                    if (chanG == 2) {
                        A1 = A1 + (src[x1, y1].G * 256 * 256);
                        A2 = A2 + (src[x2, y2].G * 256 * 256);
                        A3 = A3 + (src[x3, y3].G * 256 * 256);
                        A4 = A4 + (src[x4, y4].G * 256 * 256);
                    }

                    if (chanG == 3) {
                        A1 = A1 + (src[x1, y1].B * 256 * 256);
                        A2 = A2 + (src[x2, y2].B * 256 * 256);
                        A3 = A3 + (src[x3, y3].B * 256 * 256);
                        A4 = A4 + (src[x4, y4].B * 256 * 256);
                    }

                    if (chanG == 4) {
                        A1 = A1 + (src[x1, y1].A * 256 * 256);
                        A2 = A2 + (src[x2, y2].A * 256 * 256);
                        A3 = A3 + (src[x3, y3].A * 256 * 256);
                        A4 = A4 + (src[x4, y4].A * 256 * 256);
                    }

                    if (chanB == 1) {
                        A1 = A1 + (src[x1, y1].R * 256);
                        A2 = A2 + (src[x2, y2].R * 256);
                        A3 = A3 + (src[x3, y3].R * 256);
                        A4 = A4 + (src[x4, y4].R * 256);
                    }

                    if (chanB == 2) {
                        A1 = A1 + (src[x1, y1].G * 256);
                        A2 = A2 + (src[x2, y2].G * 256);
                        A3 = A3 + (src[x3, y3].G * 256);
                        A4 = A4 + (src[x4, y4].G * 256);
                    }

                    if (chanB == 3) {
                        A1 = A1 + (src[x1, y1].B * 256);
                        A2 = A2 + (src[x2, y2].B * 256);
                        A3 = A3 + (src[x3, y3].B * 256);
                        A4 = A4 + (src[x4, y4].B * 256);
                    }

                    if (chanB == 4) {
                        A1 = A1 + (src[x1, y1].A * 256);
                        A2 = A2 + (src[x2, y2].A * 256);
                        A3 = A3 + (src[x3, y3].A * 256);
                        A4 = A4 + (src[x4, y4].A * 256);
                    }

                    // Weight 1: the lowest byte of the packed height.
                    if (chanA == 1) {
                        A1 = A1 + (src[x1, y1].R);
                        A2 = A2 + (src[x2, y2].R);
                        A3 = A3 + (src[x3, y3].R);
                        A4 = A4 + (src[x4, y4].R);
                    }

                    if (chanA == 2) {
                        A1 = A1 + (src[x1, y1].G);
                        A2 = A2 + (src[x2, y2].G);
                        A3 = A3 + (src[x3, y3].G);
                        A4 = A4 + (src[x4, y4].G);
                    }

                    if (chanA == 3) {
                        A1 = A1 + (src[x1, y1].B);
                        A2 = A2 + (src[x2, y2].B);
                        A3 = A3 + (src[x3, y3].B);
                        A4 = A4 + (src[x4, y4].B);
                    }

                    if (chanA == 4) {
                        A1 = A1 + (src[x1, y1].A);
                        A2 = A2 + (src[x2, y2].A);
                        A3 = A3 + (src[x3, y3].A);
                        A4 = A4 + (src[x4, y4].A);
                    }

                    // Dividing by 256^4 maps the packed value into [0, 1): a top-slot channel of
                    // 255 alone gives 255/256 ≈ 0.996, and all four slots at 255 give (256^4 -
                    // 1)/256^4, just under 1.
                    A1 = A1 / ((1.0 * 256) * (1.0 * 256) * (1.0 * 256) * 256);
                    A2 = A2 / ((1.0 * 256) * (1.0 * 256) * (1.0 * 256) * 256);
                    A3 = A3 / ((1.0 * 256) * (1.0 * 256) * (1.0 * 256) * 256);
                    A4 = A4 / ((1.0 * 256) * (1.0 * 256) * (1.0 * 256) * 256);

                    // Sets how steep the relief is; with the default 256, a one-step change in a
                    // top-slot channel moves the height by exactly 1.
                    A1 = A1 * heightscale;
                    A2 = A2 * heightscale;
                    A3 = A3 * heightscale;
                    A4 = A4 * heightscale;

                    {
                        double VX = 0;
                        double VY = 0;
                        double VZ = 0;

                        // The normal is the sum of four cross products, one per corner of the
                        // cell, each taken from the two edges leaving that corner; the first is
                        // (1,0,A3-A1) × (0,1,A2-A1) = (A1-A3, A1-A2, 1).
                        double bx = 0;
                        double by = 1;
                        double bz = A2 - A1;
                        double ax = 1;
                        double ay = 0;
                        double az = A3 - A1;
                        VX += (ay * bz - az * by);
                        VY += (az * bx - ax * bz);
                        VZ += (ax * by - ay * bx);
                        bx = -1;
                        by = 0;
                        bz = A1 - A3;
                        ax = 0;
                        ay = 1;
                        az = A4 - A3;
                        VX += (ay * bz - az * by);
                        VY += (az * bx - ax * bz);
                        VZ += (ax * by - ay * bx);
                        bx = 1;
                        by = 0;
                        bz = A4 - A2;
                        ax = 0;
                        ay = -1;
                        az = A1 - A2;
                        VX += (ay * bz - az * by);
                        VY += (az * bx - ax * bz);
                        VZ += (ax * by - ay * bx);
                        bx = 0;
                        by = -1;
                        bz = A3 - A4;
                        ax = -1;
                        ay = 0;
                        az = A2 - A4;
                        VX += (ay * bz - az * by);
                        VY += (az * bx - ax * bz);
                        VZ += (ax * by - ay * bx);


                        // The four terms sum to VX = 2(A1+A2-A3-A4), VY = 2(A1+A3-A2-A4), VZ = 4,
                        // so VVL is at least 4 and normalising never divides by zero; a flat cell
                        // gives (0,0,4), which normalises to (0,0,1).
                        double VVL = (Math.Sqrt(VX * VX + VY * VY + VZ * VZ));
                        VX = VX / VVL;
                        VY = VY / VVL;
                        VZ = VZ / VVL;

                        double U;
                        // Reflects the light about the normal: R = 2(L·N)/(N·N)·N - L, where N·N
                        // is 1 after normalising. On a flat cell with the default light, L·N = 0.5
                        // and R = (0, 0.866, 0.5).
                        U = 2 * (((lightdirx * VX) + (lightdiry * VY) + (lightdirz * VZ)) / ((VX * VX) + (VY * VY) + (VZ * VZ))) * VX - lightdirx;
                        double V;
                        V = 2 * (((lightdirx * VX) + (lightdiry * VY) + (lightdirz * VZ)) / ((VX * VX) + (VY * VY) + (VZ * VZ))) * VY - lightdiry;
                        double T;
                        T = 2 * (((lightdirx * VX) + (lightdiry * VY) + (lightdirz * VZ)) / ((VX * VX) + (VY * VY) + (VZ * VZ))) * VZ - lightdirz;

                        // Cosine between the reflected light and the camera, with negatives cut to
                        // 0 so surfaces reflecting away get weight 0; the flat default case gives
                        // 0.866·0 + 0.5·1 = 0.5.
                        VVL = (Math.Max((U * cameradirx + V * cameradiry + T * cameradirz), 0));
                        // An exponent above 1 narrows the highlight (0.5^2 = 0.25); with exponent
                        // 0, Math.Pow returns 1 even for a base of 0, so every pixel gets full
                        // weight.
                        VVL = Math.Pow(VVL, specularpower);

                        // The weight is clamped to [0, 1]; flipping takes 1 - w so the two colours
                        // swap roles, e.g. 0.25 becomes 0.75 while 0.5 stays 0.5.
                        if (flip == true) {
                            VVL = 1f - (Math.Min((Math.Max(VVL, 0)), 1));
                        }
                        else {
                            VVL = (Math.Min((Math.Max(VVL, 0)), 1));
                        }

                        // Linear blend from secondary (weight 0) to primary (weight 1); the byte
                        // differences are promoted to int, so they can be negative. The cast
                        // truncates: primary R 255, secondary R 0, weight 0.5 gives 127.5, stored
                        // as 127.
                        int DestR = (int)((((primaryColor.R - secondaryColor.R) * VVL) + secondaryColor.R));
                        int DestG = (int)((((primaryColor.G - secondaryColor.G) * VVL) + secondaryColor.G));
                        int DestB = (int)((((primaryColor.B - secondaryColor.B) * VVL) + secondaryColor.B));
                        int DestA = (int)((((primaryColor.A - secondaryColor.A) * VVL) + secondaryColor.A));

                        // ClampToByte keeps each channel within 0..255; FromBgra takes blue,
                        // green, red, alpha in that order.
                        dst[x, y] = ColorBgra.FromBgra(Utility.ClampToByte((DestB)), Utility.ClampToByte((DestG)), Utility.ClampToByte((DestR)), Utility.ClampToByte((DestA)));

                    }
                }
            }
        }
    }
}
