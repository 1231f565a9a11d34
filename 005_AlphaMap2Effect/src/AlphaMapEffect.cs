/*
 * Paint.NET adjustment that swaps information between a pixel's alpha and its gray level, using
 * one of four modes picked from a list. OnCreatePropertyCollection declares the single choice,
 * OnCreateConfigUI gives it readable labels, and OnSetRenderInfo stores the chosen option as a
 * byte mode in a field. OnRender then passes each requested rectangle to Render, which reads
 * source pixels, applies that mode and writes the results to the destination. OnSetRenderInfo has
 * to run before rendering, because Render reads the stored mode for every pixel.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace AlphaMap2Effect
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "Eltafen";
            }
        }

        public string Copyright
        {
            get
            {
                return (GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0] as AssemblyCopyrightAttribute).Copyright;
            }
        }


        public string DisplayName
        {
            get
            {
                return (GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0] as AssemblyProductAttribute).Product;
            }
        }


        public System.Version Version
        {
            get
            {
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
    /// Files the effect among the host's adjustments rather than its effects.
    /// </summary>
    [EffectCategory(EffectCategory.Adjustment)]
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "AlphaMap2")]

    public class AlphaMap2EffectPlugin : PropertyBasedEffect
    {
        public static string StaticName
        {
            get
            {
                return "AlphaMap";
            }
        }

        public static Image StaticIcon
        {
            get
            {
                return null;
            }
        }


        public enum PropertyNames
        {
            Amount1,
        }

        /// <summary>
        /// The declaration order matters: each option's position, 0 to 3, becomes the mode number
        /// tested in Render.
        /// </summary>
        public enum Amount1Options
        {
            Amount1Option1,
            Amount1Option2,
            Amount1Option3,
            Amount1Option4,
        }

          /// <summary>
          /// Selected mode, 0 to 3; written by OnSetRenderInfo and read by Render for every pixel.
          /// </summary>
          private byte Amount1 = 0;


        public AlphaMap2EffectPlugin()
            : base(StaticName, StaticIcon, null, EffectFlags.Configurable)
        {
        }


        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> list = new List<Property>();
            // The list starts on the first option, alpha to color.
            Property item = StaticListChoiceProperty.CreateForEnum<Amount1Options>(PropertyNames.Amount1, Amount1Options.Amount1Option1, false);
            list.Add(item);

            return new PropertyCollection(list);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Mode");

            PropertyControlInfo Amount1Control = configUI.FindControlForPropertyName(PropertyNames.Amount1);
            Amount1Control.SetValueDisplayName(Amount1Options.Amount1Option1, "Alpha to color");
            Amount1Control.SetValueDisplayName(Amount1Options.Amount1Option2, "Alpha to color (inverted)");
            Amount1Control.SetValueDisplayName(Amount1Options.Amount1Option3, "Color to alpha");
            Amount1Control.SetValueDisplayName(Amount1Options.Amount1Option4, "Color to alpha (inverted)");

            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // Casting the enum value to int gives its position, so "Color to alpha" becomes 2;
            // ClampToByte keeps the value within the byte field's range.
            Amount1 = Utility.ClampToByte((int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Amount1).Value
);


            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            if (length == 0) return;
            // Each call covers only the slice of rectangles from startIndex for length entries, so
            // the host can split one render across several calls.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }
		

 private void Render(Surface dst, Surface src, Rectangle rect)
        {
            for (int y = rect.Top; y < rect.Bottom;
                 y++)
                {
                    for (int x = rect.Left; x < rect.Right;
                    x++)
                {

                    ColorBgra p = src[x, y];
                        int aa = p.A;
                    int ar = p.R;
                int ab = p.B;
                int ag = p.G;
                    int b;   
                    switch(Amount1)
                    {
                        // Alpha to color writes alpha into all three color channels and makes the
                        // pixel opaque: alpha 200 gives (200, 200, 200, 255).
                        case 0:
                            b = aa;
                            p.R = (byte)b;
                            p.B = (byte)b;
                            p.G = (byte)b;
                            p.A =255;
                            break;
                        // Same as mode 0 but inverted, so alpha 200 gives gray 55.
                        case 1:
                            b = 255 - aa;
                            p.R = (byte)b;
                            p.B = (byte)b;
                            p.G = (byte)b;
                            p.A =255;
                            break;
                        case 2:
                            // The channel average uses integer division and keeps the colors
                            // unchanged: (10 + 20 + 31) / 3 = 20, so alpha becomes 20. The largest
                            // sum, 765, divides to 255, so the result always fits in a byte.
                            b = (ab+ag+ar)/3;
                            p.A = (byte)b;
                            break;
                        case 3:
                            // Inverted average: with the sum above, alpha becomes 255 - 20 = 235.
                            b = 255 - (ab+ag+ar)/3;
                            p.A = (byte)b;
                            break;
                    }
                    // A mode outside 0 to 3 matches no case, so the source pixel is written
                    // unchanged.
                    dst[x, y] = p;
                }
            }
        }
    }
}
