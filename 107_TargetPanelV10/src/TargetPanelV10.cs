/*
 * Applies a Paint.NET effect that moves pixel channels toward chosen target values, but only for
 * pixels whose blue, green, red and alpha values all fall inside user-set inclusive ranges.
 * OnCreatePropertyCollection declares sixteen integer settings, and OnCreateConfigUI gives them
 * labels. OnSetRenderInfo copies the chosen values into private fields. OnRender then passes each
 * rectangle in its slice to Render, which reads the source surface and writes every pixel of that
 * rectangle to the destination. Render uses the values OnSetRenderInfo last copied, or the field
 * defaults before that. PluginSupportInfo supplies metadata read from the assembly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;

namespace TargetPanelV10
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "Sample Author";
            }
        }

        public string Copyright
        {
            get
            {
                return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                return ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }
        }

        public Version Version
        {
            get
            {
                // The version comes from the assembly name, so it follows the assembly's own
                // version number.
                return GetType().Assembly.GetName().Version;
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

    /// <summary>
    /// Links the effect to the metadata class above, which the host reads for author, version and
    /// display details.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "TargetPanelV10")]
    public class TargetPanelV10Plugin : PropertyBasedEffect
    {
        #region Constructor

        public static string StaticName
        {
            get
            {
                return "Target Panel";
            }
        }

        public static Image StaticIcon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Registers the effect under the "Color" submenu with a null icon.
        /// EffectFlags.Configurable makes the host show the dialog built in OnCreateConfigUI.
        /// </summary>
        public TargetPanelV10Plugin()
            : base(TargetPanelV10Plugin.StaticName, TargetPanelV10Plugin.StaticIcon, "Color", EffectFlags.Configurable )
        {
        }
        #endregion

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // The first eight settings are inclusive lower and upper bounds in B, G, R, A order.
            // The defaults of 0 and 255 let every pixel match. Nothing requires lower ≤ upper: if
            // a lower bound exceeds its upper bound, no pixel matches and the image is copied
            // unchanged.
            props.Add(new Int32Property(PropertyNames.Amount1, 000, 0, 255));
            props.Add(new Int32Property(PropertyNames.Amount2, 255, 0, 255));
            props.Add(new Int32Property(PropertyNames.Amount3, 000, 0, 255));
            props.Add(new Int32Property(PropertyNames.Amount4, 255, 0, 255));
            props.Add(new Int32Property(PropertyNames.Amount5, 000, 0, 255));
            props.Add(new Int32Property(PropertyNames.Amount6, 255, 0, 255));
            props.Add(new Int32Property(PropertyNames.Amount7, 000, 0, 255));
            props.Add(new Int32Property(PropertyNames.Amount8, 255, 0, 255));

            // These settings alternate between a target value (0–255) and a strength (0–1000).
            // Render divides the strength by 1000, so 1000 moves a matching channel fully onto its
            // target. The default strength of 0 leaves the channel where it is.
            props.Add(new Int32Property(PropertyNames.Amount9, 255, 0, 255));
            props.Add(new Int32Property(PropertyNames.Amount10, 0, 0, 1000));
            props.Add(new Int32Property(PropertyNames.Amount11, 255, 0, 255));
            props.Add(new Int32Property(PropertyNames.Amount12, 0, 0, 1000));
            props.Add(new Int32Property(PropertyNames.Amount13, 255, 0, 255));
            props.Add(new Int32Property(PropertyNames.Amount14, 0, 0, 1000));
            props.Add(new Int32Property(PropertyNames.Amount15, 255, 0, 255));
            props.Add(new Int32Property(PropertyNames.Amount16, 0, 0, 1000));
                        

            return new PropertyCollection(props);
        }
        /// <summary>
        /// The labels keep the same B, G, R, A order as the properties. A label mismatch would not
        /// change rendering, only what the user sees on each slider.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = PropertyBasedEffect.CreateDefaultConfigUI(props);
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Blue Lower Capture Threshold");
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Blue Upper Capture Threshold");
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Green Lower Capture Threshold");
            configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Green Upper Capture Threshold");
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Red Lower Capture Threshold");
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Red Upper Capture Threshold");
            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "Alpha Lower Capture Threshold");
            configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "Alpha Upper Capture Threshold");

            configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Blue Target Value");
            configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Blue Strength to Target");
            configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Green Target Value");
            configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DisplayName, "Green Strength to Target");
            configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.DisplayName, "Red Target Value");
            configUI.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.DisplayName, "Red Strength to Target");
            configUI.SetPropertyControlValue(PropertyNames.Amount15, ControlInfoPropertyNames.DisplayName, "Alpha Target Value");
            configUI.SetPropertyControlValue(PropertyNames.Amount16, ControlInfoPropertyNames.DisplayName, "Alpha Strength to Target");

            return configUI;
        }
        #region Render


        /// <summary>
        /// These names are the keys for the properties, the UI labels and the token lookups. The
        /// private fields reuse the same names, so each setting lines up by name across all four
        /// places.
        /// </summary>
        public enum PropertyNames
        {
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
            Amount11,
            Amount12,
            Amount13,
            Amount14,
            Amount15,
            Amount16
        }
        /// <summary>
        /// Copies every setting from the token into fields before rendering, so Render reads plain
        /// ints instead of looking up properties for each pixel.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            Amount1 = newToken.GetProperty<Int32Property>(PropertyNames.Amount1).Value;
            Amount2 = newToken.GetProperty<Int32Property>(PropertyNames.Amount2).Value;
            Amount3 = newToken.GetProperty<Int32Property>(PropertyNames.Amount3).Value;
            Amount4 = newToken.GetProperty<Int32Property>(PropertyNames.Amount4).Value;
            Amount5 = newToken.GetProperty<Int32Property>(PropertyNames.Amount5).Value;
            Amount6 = newToken.GetProperty<Int32Property>(PropertyNames.Amount6).Value;
            Amount7 = newToken.GetProperty<Int32Property>(PropertyNames.Amount7).Value;
            Amount8 = newToken.GetProperty<Int32Property>(PropertyNames.Amount8).Value;
            Amount9 = newToken.GetProperty<Int32Property>(PropertyNames.Amount9).Value;
            Amount10 = newToken.GetProperty<Int32Property>(PropertyNames.Amount10).Value;
            Amount11 = newToken.GetProperty<Int32Property>(PropertyNames.Amount11).Value;
            Amount12 = newToken.GetProperty<Int32Property>(PropertyNames.Amount12).Value;
            Amount13 = newToken.GetProperty<Int32Property>(PropertyNames.Amount13).Value;
            Amount14 = newToken.GetProperty<Int32Property>(PropertyNames.Amount14).Value;
            Amount15 = newToken.GetProperty<Int32Property>(PropertyNames.Amount15).Value;
            Amount16 = newToken.GetProperty<Int32Property>(PropertyNames.Amount16).Value;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Each call handles only the slice of rois from startIndex to startIndex + length - 1.
        /// Render writes each pixel from its source pixel alone, so slices do not depend on each
        /// other.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            for (int i = startIndex; i < (startIndex + length); i++)
            {
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }

        void Render(Surface dst, Surface src, Rectangle rect)
        {
            
            // Doubles hold the channels so that a fractional strength produces a fractional step
            // instead of being cut off by integer division.
            double db, dg, dr, da;
            ColorBgra CurrentPixel;

            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    CurrentPixel = src [x,y];

                    db = CurrentPixel.B;
                    dg = CurrentPixel.G;
                    dr = CurrentPixel.R;
                    da = CurrentPixel.A;

                    // All eight tests compare the original source channels, because the pull below
                    // runs only after every test has passed. If any one channel is outside its
                    // range, no channel of that pixel changes.
                    if (
                        (db >= Amount1) && (db <= Amount2) &&
                        (dg >= Amount3) && (dg <= Amount4) &&
                        (dr >= Amount5) && (dr <= Amount6) &&
                        (da >= Amount7) && (da <= Amount8))
                    {
                        // Linear interpolation toward the target. Example: B = 100, target 255,
                        // strength 500 gives 100 + (255 - 100) * 0.5 = 177.5. With strength
                        // between 0 and 1000, the result always lies between the original value
                        // and the target.
                        db += (Amount9 - db) * (Amount10 / 1000d);
                        dg += (Amount11 - dg) * (Amount12 / 1000d);
                        dr += (Amount13 - dr) * (Amount14 / 1000d);
                        da += (Amount15 - da) * (Amount16 / 1000d);
                    }

                    // Pixels that did not match still reach this line with their whole-number
                    // values, so they are written back unchanged. ClampToByte turns fractional
                    // results such as 177.5 into bytes.
                    CurrentPixel = ColorBgra.FromBgra ( Utility.ClampToByte(db), Utility.ClampToByte(dg), Utility.ClampToByte (dr), Utility.ClampToByte (da) );
                    dst [x,y] = CurrentPixel;
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// The initial values match the property defaults: full-range bounds, so any pixel matches.
        /// </summary>
        private int Amount1 = 0;
        private int Amount2 = 255;
        private int Amount3 = 0;
        private int Amount4 = 255;
        private int Amount5 = 0;
        private int Amount6 = 255;
        private int Amount7 = 0;
        private int Amount8 = 255;


        /// <summary>
        /// Targets default to 255 and strengths to 0, so even though every pixel matches by
        /// default, the effect makes no change until a strength is raised.
        /// </summary>
        private int Amount9 = 255;
        private int Amount10 = 0;
        private int Amount11 = 255;
        private int Amount12 = 0;
        private int Amount13 = 255;
        private int Amount14 = 0;
        private int Amount15 = 255;
        private int Amount16 = 0;

        #endregion

    }
}
