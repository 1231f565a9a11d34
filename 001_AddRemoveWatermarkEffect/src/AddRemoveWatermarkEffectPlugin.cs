/*
 * Paint.NET effect that blends a bitmap, loaded from a file path the user types, over the image or
 * reverses that blend to take it off again. The bitmap is centered on the selection bounds and
 * then shifted by the X and Y settings. OnCreatePropertyCollection defines the four settings and
 * OnCreateConfigUI gives them their labels. OnSetRenderInfo copies the chosen values into fields,
 * and OnRender then calls Render for each rectangle, which reads those fields. Pixels not under
 * the watermark are copied from the source unchanged.
 */
using System.Drawing;
using System.Collections.Generic;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace AddRemoveWatermarkEffect
{
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName="Add-Remove Watermark")]
    public class AddRemoveWatermarkEffectPlugin : PropertyBasedEffect
    {
        public static string StaticName
        {
            get
            {
                return "Add/Remove Watermark";
            }
        }

        public static Image StaticIcon
        {
            get
            {
                return new Bitmap(typeof(AddRemoveWatermarkEffectPlugin), "Add-Remove Watermark.png");
            }
        }

        /// <summary>
        /// Property keys: the file path, the X offset, the Y offset and the undo switch, in that
        /// order.
        /// </summary>
        public enum PropertyNames
        {
            Amount1,
            Amount2,
            Amount3,
            Amount4
        }

        /// <summary>
        /// Filled from the config token in OnSetRenderInfo and read by Render, so rendering always
        /// uses the most recently applied settings.
        /// </summary>
        private string Amount1 = "";
        private int Amount2;
        private int Amount3;
        private bool Amount4;

        public AddRemoveWatermarkEffectPlugin()
            : base(StaticName, StaticIcon, null, EffectFlags.Configurable)
        {
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // The path is limited to 255 characters, and both offsets range from -999 to 999 with
            // a default of 0.
            props.Add(new StringProperty(PropertyNames.Amount1, "", 255));
            props.Add(new Int32Property(PropertyNames.Amount2, 0, -999, 999));
            props.Add(new Int32Property(PropertyNames.Amount3, 0, -999, 999));
            props.Add(new BooleanProperty(PropertyNames.Amount4, false));

            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = PropertyBasedEffect.CreateDefaultConfigUI(props);

            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Watermark file:");
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "X:");
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Y:");
            // The checkbox gets no caption of its own and shows its text through Description
            // instead.
            configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Undo watermark");

            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // Each cast must match the property type created in OnCreatePropertyCollection, or it
            // throws.
            Amount1 = (string)newToken.GetProperty(PropertyNames.Amount1).Value;
            Amount2 = (int)newToken.GetProperty(PropertyNames.Amount2).Value;
            Amount3 = (int)newToken.GetProperty(PropertyNames.Amount3).Value;
            Amount4 = (bool)newToken.GetProperty(PropertyNames.Amount4).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // Handles only this call's share of rois, from startIndex for length entries.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }

        void Render(Surface dst, Surface src, Rectangle rect)
        {
            // Starts as null so that finally disposes a bitmap only if one was actually loaded.
            Bitmap watermark = null;
            try
            {
                // Load the watermark
                watermark = new Bitmap(Amount1);
                Rectangle selectionBounds = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
                int width = watermark.Width, height = watermark.Height;
                // Centers the watermark on the selection; for example, Left 0, Right 100 and width
                // 40 give dx = 30, with integer division rounding toward zero.
                int dx = (selectionBounds.Left + selectionBounds.Right - width) / 2;
                int dy = (selectionBounds.Top + selectionBounds.Bottom - height) / 2;

                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    // Maps an image row to a watermark row; for example, dy 30, Y 5 and y 40 give
                    // y0 5.
                    int y0 = y - Amount3 - dy;
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        int x0 = x - Amount2 - dx;
                        if (x0 >= 0 && x0 < width && y0 >= 0 && y0 < height)
                        {
                            Color pixel = watermark.GetPixel(x0, y0);
                            ColorBgra other = src[x, y];
                            // a1 is how much the watermark pixel covers the image and a2 is how
                            // much of the original shows through.
                            int a1 = pixel.A, a2 = 255 - a1;
                            int r, g, b, a;

                            if (Amount4)
                            {
                                // A fully opaque watermark pixel leaves nothing of the original to
                                // recover, and it would also divide by zero, so it becomes
                                // transparent black.
                                if (a2 == 0)
                                {
                                    r = g = b = a = 0;
                                }
                                else
                                {
                                    // Solves the blend below for the original: for example, other
                                    // 137, pixel 200, a1 51 and a2 204 give (34935 - 10200) / 204
                                    // = 121.
                                    r = (other.R * 255 - pixel.R * a1) / a2;
                                    g = (other.G * 255 - pixel.G * a1) / a2;
                                    b = (other.B * 255 - pixel.B * a1) / a2;
                                    a = 255;
                                }
                            }
                            else
                            {
                                // Alpha blend: for example, original 100, pixel 200 and a1 51 give
                                // (20400 + 10200) / 255 = 120.
                                r = (other.R * a2 + pixel.R * a1) / 255;
                                g = (other.G * a2 + pixel.G * a1) / 255;
                                b = (other.B * a2 + pixel.B * a1) / 255;
                                a = 255;
                            }

                            // Clamped because removal can go below 0 or above 255.
                            dst[x, y] = ColorBgra.FromBgraClamped(b, g, r, a);
                        }
                        else
                        {
                            dst[x, y] = src[x, y];
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (watermark != null)
                {
                    watermark.Dispose();
                }
            }
        }
    }
}
