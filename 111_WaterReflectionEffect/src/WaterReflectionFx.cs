/*
 * Renders a Paint.NET effect that mirrors the image about a horizontal shoreline, bends the
 * mirrored rows with sine waves, averages a square blur window and fades the alpha with distance
 * below the shore. OnCreatePropertyCollection declares the ten settings and OnCreateConfigUI
 * labels and tunes their controls for French or other UI cultures. OnSetRenderInfo copies the
 * chosen values into the private fields, and OnRender then passes each rectangle to RenderRI,
 * which reads only those fields. The fields must therefore be filled before the first OnRender
 * call of a run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;
using System.Globalization;
using WaterReflection;

namespace WaterReflectionEffect
{
    public sealed class WaterReflectionFx
        : PropertyBasedEffect
    {
        /// <summary>
        /// Copies of the token values, written only in OnSetRenderInfo and read in RenderRI.
        /// Distance, Duration, WindX and DistortX hold the raw slider numbers, and RenderRI turns
        /// them into rows, factors and offsets.
        /// </summary>
        private double iDistance;
        private double iScale;
        private double iDuration;
        /// <summary>
        /// Blur radius in pixels: each output pixel averages a (2*iBlur+1) square of samples, so
        /// the default 0 gives one sample.
        /// </summary>
        private int iBlur;
        private double iAngle;
        private double iWindX;
        private double iDistortX;
        /// <summary>
        /// Chooses between the two wave formulas in RenderRI. Both share the horizontal term and
        /// differ in how the row weight and the vertical offset are built.
        /// </summary>
        private bool iFormula;
        private bool iFullH;
        /// <summary>
        /// When set, the shore is found per pixel from source transparency instead of the fixed
        /// Distance row.
        /// </summary>
        private bool iAlpha;

        /// <summary>
        /// Read once when the class loads. The French labels are used only when the UI culture's
        /// English name equals "French" exactly, and every other culture gets English.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;
        public static string StaticName
        {
            get
            {
                if (CICC == "French")
                {
                    return "Réflexion liquide";
                }
                else
                {
                    return "Water Reflection";
                }
            }
        }

        public static Bitmap StaticImage
        {
            get
            {
                return WaterReflection.Resource.WaterReflection;
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Distort;
            }
        }
        

        /// <summary>
        /// Configurable makes Paint.NET show the dialog built by OnCreateConfigUI before rendering.
        /// </summary>
        public WaterReflectionFx()
            : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// Each member keys one property, its dialog control and its lookup in OnSetRenderInfo, so
        /// all three places must use the same member.
        /// </summary>
        public enum PropertyNames
        {
            Distance,
            Scale,
            Duration,
            Blur,
            Angle,
            WindX,
            DistortX,
            FullH,
            Formula,
            Alpha
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // Each property takes a default, then a minimum and a maximum. The ranges here match
            // the "(min-max,dft:x)" text in the display names, so a change must update both.
            props.Add(new DoubleProperty(PropertyNames.Distance, 50, 0, 100));
            props.Add(new DoubleProperty(PropertyNames.Scale, 10, 0.01, 400));
            props.Add(new DoubleProperty(PropertyNames.Duration, 100, 0.01, 200));
            props.Add(new Int32Property(PropertyNames.Blur, 0, 0, 10));
            props.Add(new DoubleProperty(PropertyNames.Angle, 0, -180, 180));
            props.Add(new DoubleProperty(PropertyNames.WindX, 0, -100, 100));
            props.Add(new DoubleProperty(PropertyNames.DistortX, 0, -100, 100));
            props.Add(new BooleanProperty(PropertyNames.Formula, false));
            props.Add(new BooleanProperty(PropertyNames.FullH, false));
            props.Add(new BooleanProperty(PropertyNames.Alpha, false));

            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);
            // Only the display names and check-box descriptions depend on the culture, and the
            // slider steps below apply to both languages.
            if (CICC == "French")
            {
              
                configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.DisplayName, "Distance (0-100%,dft:50%)");
                configUI.SetPropertyControlValue(PropertyNames.Scale, ControlInfoPropertyNames.DisplayName, "Fréquence des vagues (0.01-400,dft:10)");
                configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.DisplayName, "Durée (0.01-200%,dft:100%)");
                configUI.SetPropertyControlValue(PropertyNames.Blur, ControlInfoPropertyNames.DisplayName, "Niveau de flou (0-10,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, "Angle de départ (-180-180,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.WindX, ControlInfoPropertyNames.DisplayName, "Vent (-100-100,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.DistortX, ControlInfoPropertyNames.DisplayName, "Déformation (-100-100,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.Formula, ControlInfoPropertyNames.Description, "Seconde formule");
                configUI.SetPropertyControlValue(PropertyNames.FullH, ControlInfoPropertyNames.Description, "Déformer sur toute la haute d'image");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Utiliser la transparence comme rivage");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.DisplayName, "Distance (0-100%,dft:50%)");
                configUI.SetPropertyControlValue(PropertyNames.Scale, ControlInfoPropertyNames.DisplayName, "Waves period (0.01-400,dft:10)");
                configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.DisplayName, "Duration (0.01-200%,dft:100%)");
                configUI.SetPropertyControlValue(PropertyNames.Blur, ControlInfoPropertyNames.DisplayName, "Blur level (0-10,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, "Start angle (-180-180,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.WindX, ControlInfoPropertyNames.DisplayName, "Wind (-100-100,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.DistortX, ControlInfoPropertyNames.DisplayName, "Distort (-100-100,dft:0)");
                configUI.SetPropertyControlValue(PropertyNames.Formula, ControlInfoPropertyNames.Description, "Second formula");
                configUI.SetPropertyControlValue(PropertyNames.FullH, ControlInfoPropertyNames.Description, "Distort full height");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Use transparency as shore");
            }
            // Large and small slider steps of 5 and 1 for the percentage-style sliders. Blur is an
            // Int32Property, so its steps are given as ints rather than doubles.
            configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.SliderLargeChange, 5d);
            configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.SliderSmallChange, 1d);
            configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.UpDownIncrement, 1d);

            configUI.SetPropertyControlValue(PropertyNames.Scale, ControlInfoPropertyNames.ShowUpDownControl, true);

            configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.SliderLargeChange, 5d);
            configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.SliderSmallChange, 1d);
            configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.UpDownIncrement, 1d);

            configUI.SetPropertyControlValue(PropertyNames.Blur, ControlInfoPropertyNames.SliderLargeChange, 2);
            configUI.SetPropertyControlValue(PropertyNames.Blur, ControlInfoPropertyNames.SliderSmallChange, 1);
            configUI.SetPropertyControlValue(PropertyNames.Blur, ControlInfoPropertyNames.UpDownIncrement, 1);

            // Shows Angle as a dial in degrees. RenderRI converts it to radians and uses it as the
            // starting phase of the vertical wave.
            configUI.SetPropertyControlType(PropertyNames.Angle, PropertyControlType.AngleChooser);

            configUI.SetPropertyControlValue(PropertyNames.WindX, ControlInfoPropertyNames.SliderLargeChange, 5d);
            configUI.SetPropertyControlValue(PropertyNames.WindX, ControlInfoPropertyNames.SliderSmallChange, 1d);
            configUI.SetPropertyControlValue(PropertyNames.WindX, ControlInfoPropertyNames.UpDownIncrement, 1d);

            configUI.SetPropertyControlValue(PropertyNames.DistortX, ControlInfoPropertyNames.SliderLargeChange, 5d);
            configUI.SetPropertyControlValue(PropertyNames.DistortX, ControlInfoPropertyNames.SliderSmallChange, 1d);
            configUI.SetPropertyControlValue(PropertyNames.DistortX, ControlInfoPropertyNames.UpDownIncrement, 1d);

            // Formula carries the "Options:" heading and FullH and Alpha get empty display names.
            // The three check boxes read as one group whose text comes from their Descriptions.
            configUI.SetPropertyControlValue(PropertyNames.Formula, ControlInfoPropertyNames.DisplayName, "Options:");
    
            configUI.SetPropertyControlValue(PropertyNames.FullH, ControlInfoPropertyNames.DisplayName, string.Empty);
         
            configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, string.Empty);
       
           
            return configUI;
        }

        /// <summary>
        /// Reads every property from the token by its enum key into the fields and then lets the
        /// base class store the token.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {

            iDistance = newToken.GetProperty<DoubleProperty>(PropertyNames.Distance).Value;
            iScale = newToken.GetProperty<DoubleProperty>(PropertyNames.Scale).Value;
            iDuration = newToken.GetProperty<DoubleProperty>(PropertyNames.Duration).Value;
            iBlur = newToken.GetProperty<Int32Property>(PropertyNames.Blur).Value;
            iAngle = newToken.GetProperty<DoubleProperty>(PropertyNames.Angle).Value;
            iWindX = newToken.GetProperty<DoubleProperty>(PropertyNames.WindX).Value;
            iDistortX = newToken.GetProperty<DoubleProperty>(PropertyNames.DistortX).Value;
            iFormula = newToken.GetProperty<BooleanProperty>(PropertyNames.Formula).Value;
            iFullH = newToken.GetProperty<BooleanProperty>(PropertyNames.FullH).Value;
            iAlpha = newToken.GetProperty<BooleanProperty>(PropertyNames.Alpha).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Handles rois[startIndex] up to rois[startIndex + length - 1]. RenderRI writes only
        /// inside each rectangle but may read the source anywhere.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            for (int i = startIndex; i < (startIndex + length); ++i)
            {
                Rectangle rect = rois[i];
                RenderRI(DstArgs.Surface, SrcArgs.Surface, rect);
            }
        }

        /// <summary>
        /// Each destination pixel above the shore is copied unchanged unless FullH is set. Each
        /// pixel below it is rebuilt from source samples mirrored about the shore and moved by the
        /// waves. The source is read through the selection bounds, and those bounds set where
        /// mirrored rows and columns wrap.
        /// </summary>
        private void RenderRI(Surface dst, Surface src, Rectangle rect)
        {
            EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
                    
            ColorBgra PrimaryColor = EnvironmentParameters.PrimaryColor;

            // Degrees to radians, so 90 becomes about 1.5708.
            double ang = 0.017453292519943295 * iAngle;
            // Factor 2 makes ny2 = 2*shore - ny, the mirror of row ny about the shore. With shore
            // 200, row 250 maps to row 150 before the wave offset.
            double ywave = 2.0;
            // Amplitude in pixels of the horizontal wave. The default DistortX 0 gives 2, and -2
            // gives 0, which removes the sideways shift.
            double xwave = 2 + iDistortX;
	        // Fade length as a multiple of the shore row: the default Duration 100 gives 2.0, so
	        // alpha reaches zero at row 2*shore (see my below).
	        double decy = iDuration / 50.0;

            int height = dst.Height;
            int width = dst.Width;
            // Horizontal phase offset of the wave. With width 800, Wind 0 gives 400, Wind 100
            // gives 0 and Wind -100 gives 800.
            double angle = width * (50 - iWindX) / 100.0;

            // Fixed shore row from Distance: with height 400 and Distance 50 it is row 200.
            double ypoint = dst.Height * iDistance / 100.0; 
	        double shore = 0;
            // Wave weight scale: height 400 and Scale 10 give 40, so a higher Scale makes smaller
            // weights and faster sine oscillation.
            double range = height / iScale; 

            for (int y = rect.Top; y < rect.Bottom; ++y)
	        {
                // Vertical blur window rows, clamped below to the image edges. The horizontal
                // window is not clamped because sampling wraps.
                int btop = y - iBlur;
                int bbottom = y + iBlur;

                // trim it back to the image bounds
                if (btop < 0)
                {
                    btop = 0;
                }

                if (bbottom >= height)
                {
                    bbottom = height - 1;
                }
              
                for (int x = rect.Left; x < rect.Right; ++x)
                {
                    if (iAlpha == true)
                    {
                        shore = 0;
                        // Scan upward from y for the first opaque source pixel, or for the
                        // selection top, and take it as the shore. If the loop ends at r = 0 with
                        // nothing found, shore stays 0 here and is raised to row 1 below.
                        for (int r = y; r > 0; --r)
                        {
                            if ((r <= selection.Top) || (src[x, r].A != 0))
                            {
                                shore = r;
                                break;
                            }
                        }
                    }
                    else
                    {
                        shore = ypoint;
                    }

                    // Shore is a divisor below, so it is held at row 1 or lower down.
                    if (shore < 1)
                    {
                        shore = 1;
                    }

                    // Pixels at or above the shore keep their source colour unless FullH asks for
                    // distortion over the whole height.
                    if ((iFullH == true) || (y > shore))
                    {
                        int bleft = x - iBlur;
                        int bright = x + iBlur;
                        int r = 0;
                        int g = 0;
                        int b = 0;
                        int a = 0;
                        int n = 0;
                        
                        // The weight w depends on the row, so it is computed once per window row
                        // and reused across that row's columns.
                        for (int ny = btop; ny <= bbottom; ++ny)
                        {
                            double w = 0;

                            if (iFormula == true)
                            {
                                // The second formula weights by distance above the window bottom,
                                // so the row at bbottom gets 0 before the guard below.
                                w = (range * (bbottom - ny) / shore);
                            }
                            else
                            {
                                // Weight grows with depth below the shore. With range 40 and shore
                                // 200, row 300 gives 40*100/200 = 20, and the shore row itself
                                // gives 0.
                                w = (range * (ny - shore) / shore);
                            }

                            // w divides the sine arguments below, so a zero weight is replaced by
                            // a tiny value instead of dividing by zero.
                            if (w == 0) {
                                w = 0.00001;
                            }

                            for (int nx = bleft; nx <= bright; ++nx)
                            {
                                float u = 0;
                                float nv = 0;

                                if (iFormula == true)
                                {
                                    // Horizontal shift, between -xwave and +xwave, oscillating
                                    // along x with period 2π·w.
                                    u = (float)(xwave * Math.Sin((nx + angle) / w));
                                    // Vertical offset grows with depth and weight, with a phase
                                    // that starts at ang and advances with iWindX·ny/w.
                                    nv = (float)((ny - shore) * w * Math.Cos(ang + iWindX * ny / w));
                                }
                                else
                                {
                                    u = (float)(xwave * Math.Sin((nx + angle) / w));
                                    // Vertical offset is the horizontal shift plus a sine of
                                    // amplitude w. It uses the same start phase and wind term as
                                    // the second formula.
                                    nv = (float)(u + w * Math.Sin(ang + iWindX * ny / w));
                                }

                                float ny2 = (float)(ywave * shore - ny + nv);

                                // Mirrored rows falling above row 0 or at or below the selection
                                // bottom wrap by the selection bottom. For example, -10 with
                                // bottom 400 becomes 390.
                                if (ny2 < 0)
                                {
                                    ny2 = (float)(selection.Bottom + ny2);
                                }

                                if (ny2 >= selection.Bottom)
                                {
                                    ny2 = (float)(ny2 - selection.Bottom);
                                }

                                float nx2 = (float)(nx + u);

                                // If the shift pushes the column past the left edge, the shift is
                                // applied the other way instead.
                                if (nx2 < 0)
                                {
                                    nx2 = (float)(nx - u);
                                }

                                // The same when it pushes the column off the right edge.
                                if (nx2 >= selection.Right)
                                {
                                    nx2 = (float)(nx - u);
                                }
                       
                                // Fractional coordinates are interpolated between the four nearest
                                // pixels, and any coordinate still outside the surface wraps
                                // around it.
                                ColorBgra pixel = src.GetBilinearSampleWrapped(nx2, ny2);
                                b += pixel.B;
                                g += pixel.G;
                                r += pixel.R;
                                a += pixel.A;
                                n++;
                            }
                        }

                        // Alpha factor that is 1 at the shore and falls linearly to 0 at
                        // decy·shore. With decy 2, shore 200 and y 300 it is (400-300)/200 = 0.5.
                        // Deeper rows give negative values, which ClampToByte turns into 0.
                        double my = (decy * shore - y) / shore;
                        // Colour channels are the plain average of the n window samples. Alpha is
                        // that average scaled by the fade factor.
                        dst[x, y] = ColorBgra.FromBgra(
                                                   Utility.ClampToByte((b / n) + 0.5),
                                                   Utility.ClampToByte((g / n) + 0.5),
                                                   Utility.ClampToByte((r / n) + 0.5),
                                                   Utility.ClampToByte(a * my / n)
                                                   );
                    }
                    else
                    {
                        // Rows above the shore, when FullH is off, pass through unchanged.
                        dst[x, y] = src[x, y];
                    }
                }
            }
        }
    }
}
