/*
 * Makes pixels transparent where blue (or green, by a switch) beats both other channels and
 * exceeds their average by more than a threshold. Nearby pixels are faded by how many such keyed
 * pixels surround them, and their dominant channel is pulled down. OnCreatePropertyCollection
 * defines five integer sliders, and OnCreateConfigUI labels them. OnSetRenderInfo copies the
 * chosen values into fields, and OnRender passes each rectangle to Render. Render reads only the
 * source surface and writes the destination, so neighbour sampling never sees already-processed
 * pixels.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;

namespace SREffect
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "DemoAuthor";
            }
        }

        public string Copyright
        {
            get
            {
                // Takes element zero of the attribute array, so the assembly must declare
                // AssemblyCopyrightAttribute or this getter throws; the product getter below has
                // the same requirement.
                return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }
        }

        public System.Version Version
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

    /// <summary>
    /// The attribute links the metadata class above to this effect.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "SR")]
    public class SREffectPlugin : PaintDotNet.Effects.PropertyBasedEffect
    {
        public static string StaticName
        {
            get
            {
                return "SR";
            }
        }

        public static Image StaticIcon
        {
            get
            {
                // Loads an embedded resource named ico.png resolved relative to this type's
                // namespace, building a new Bitmap on every call.
                return new Bitmap(typeof(SREffectPlugin), "ico.png");
            }
        }

        /// <summary>
        /// These keys tie each slider in the property collection to its UI label and to its lookup
        /// in OnSetRenderInfo.
        /// </summary>
        public enum PropertyNames
        {
            Amount1,
            Amount2,
            Amount3,
            Amount4,
            Amount5
        }

        /// <summary>
        /// Working copies of the slider values read by Render; the defaults match
        /// OnCreatePropertyCollection and are overwritten before rendering.
        /// </summary>
        int Amount1 = 1;
        int Amount2 = 50;
        int Amount3 = 3;
        int Amount4 = 40;
        int Amount5 = 20;

        public SREffectPlugin()
            : base(StaticName, StaticIcon, "Object", EffectFlags.Configurable)
        {
        }

        protected override PaintDotNet.PropertySystem.PropertyCollection OnCreatePropertyCollection()
        {
            List<PaintDotNet.PropertySystem.Property> props = new List<PaintDotNet.PropertySystem.Property>();
            // Arguments are name, default, minimum and maximum; Amount1 acts as a switch where 2
            // selects green and the other allowed value, 1, selects blue.
            props.Add(new Int32Property(PropertyNames.Amount1, 1, 1, 2));
            props.Add(new Int32Property(PropertyNames.Amount2, 50, 0, 100));
            props.Add(new Int32Property(PropertyNames.Amount3, 3, 0, 6));
            props.Add(new Int32Property(PropertyNames.Amount4, 40, 0, 80));
            props.Add(new Int32Property(PropertyNames.Amount5, 20, 0, 40));
            return new PaintDotNet.PropertySystem.PropertyCollection(props);
        }

        protected override PaintDotNet.IndirectUI.ControlInfo OnCreateConfigUI(PaintDotNet.PropertySystem.PropertyCollection props)
        {
            PaintDotNet.IndirectUI.ControlInfo configUI = PaintDotNet.Effects.PropertyBasedEffect.CreateDefaultConfigUI(props);

            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "blue/green");
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "remove power (less is more)");
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "edge alpha range");
            configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "alpha power");
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "edge color fix range");
            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // These fields must be filled here before OnRender runs, because Render reads them
            // rather than the token.
            Amount1 = newToken.GetProperty<Int32Property>(PropertyNames.Amount1).Value;
            Amount2 = newToken.GetProperty<Int32Property>(PropertyNames.Amount2).Value;
            Amount3 = newToken.GetProperty<Int32Property>(PropertyNames.Amount3).Value;
            Amount4 = newToken.GetProperty<Int32Property>(PropertyNames.Amount4).Value;
            Amount5 = newToken.GetProperty<Int32Property>(PropertyNames.Amount5).Value;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // An empty batch returns at once; the loop below would also do nothing.
            if (length == 0) return;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                // Each rectangle is rendered on its own; since only the source is read, the order
                // of rectangles does not change the output.
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }

        void Render(Surface dst, Surface src, Rectangle rect)
        {

            // T1 is the current pixel's dominance score and count is how many of the other two
            // channels its dominant channel exceeds; value counts keyed pixels found in the
            // neighbour windows.
            int x1, x2, y1, y2, value, count, neighborCount, T1, T2, T3;
            byte Fixer = 255;

            for (int y = rect.Top; y < rect.Bottom; y++)
            {

                for (int x = rect.Left; x < rect.Right; x++)
                {

                    count = 0;
                    value = 0;

                    ColorBgra CurrentPixel = src[x, y];

                    if(Amount1 == 2)
                    {
                        // Example: G=200, R=50, B=60 gives T1 = 200 - 110/2 = 145 and count = 2.
                        T1 = CurrentPixel.G - (CurrentPixel.R + CurrentPixel.B) / 2;
                        if (CurrentPixel.G > CurrentPixel.R) count++;
                        if (CurrentPixel.G > CurrentPixel.B) count++;
                    }
                    else
                    {
                        T1 = CurrentPixel.B - (CurrentPixel.R + CurrentPixel.G) / 2;
                        if (CurrentPixel.B > CurrentPixel.R) count++;
                        if (CurrentPixel.B > CurrentPixel.G) count++;
                    }

                    // A pixel is keyed only when its score is strictly above Amount2 and it beats
                    // both other channels; with Amount2=50 the example above gets alpha 0.
                    if (T1 > Amount2 && count == 2)
                    {
                        Fixer = 0;
                    }
                    else
                    {
                        Fixer = 255;
                    }

                    CurrentPixel.A = Fixer;

                    // Only unkeyed pixels get edge treatment; keyed pixels go straight to the
                    // destination with their colour kept and alpha 0.
                    if (Fixer == 255)
                    {

                        // The window runs from x-Amount3 to x+Amount3-1 because the upper bound is
                        // exclusive. Both sides clamp to the image's edges. With Amount3=3 it holds at most 6x6 = 36 samples, and with 0 it
                        // is empty.
                        x1 = x - Amount3; if (x1 < 0) x1 = 0;
                        x2 = x + Amount3; if (x2 > src.Width) x2 = src.Width;
                        y1 = y - Amount3; if (y1 < 0) y1 = 0;
                        y2 = y + Amount3; if (y2 > src.Height) y2 = src.Height;

                        for (int y1s = y1; y1s < y2; y1s++)
                        {
                            for (int x1s = x1; x1s < x2; x1s++)
                            {
                                ColorBgra CF = src[x1s, y1s];
                                neighborCount = 0;
                                if (Amount1 == 2)
                                {
                                    T2 = CF.G - (CF.R + CF.B) / 2;
                                    if (CF.G > CF.R) neighborCount++;
                                    if (CF.G > CF.B) neighborCount++;
                                }
                                else
                                {
                                    T2 = CF.B - (CF.R + CF.G) / 2;
                                    if (CF.B > CF.R) neighborCount++;
                                    if (CF.B > CF.G) neighborCount++;
                                }
                                // Applies the same key test used for the current pixel to each
                                // neighbour; the non-short-circuit & gives the same result as &&.
                                if (T2 > Amount2 & neighborCount == 2) value++;
                            }
                        }


                        if (value > 0)
                        {
                            // Each keyed neighbour lowers alpha by Amount4. Example: value=3,
                            // Amount4=40, T1=30, count=2 gives 255 - 120 - 30 + 40 = 145.
                            int AlphaValue = 255 - value * Amount4 - T1 + count * 20;
                            // A score under 10 keeps the pixel opaque whatever its neighbours.
                            // This includes negative scores, where the dominant channel is below
                            // the other two's average.
                            if (T1 < 10) AlphaValue = 255;
                            if (AlphaValue > 255) AlphaValue = 255;
                            if (AlphaValue < 0) AlphaValue = 0;
                            CurrentPixel.A = (byte)AlphaValue;

                        }

                        // The second window uses Amount5 with the same clamping. Its hits add to
                        // value, which still holds the first window's count, so the check after it
                        // passes if either window found a keyed pixel.
                        x1 = x - Amount5; if (x1 < 0) x1 = 0;
                        x2 = x + Amount5; if (x2 > src.Width) x2 = src.Width;
                        y1 = y - Amount5; if (y1 < 0) y1 = 0;
                        y2 = y + Amount5; if (y2 > src.Height) y2 = src.Height;

                        for (int y1s = y1; y1s < y2; y1s++)
                        {
                            for (int x1s = x1; x1s < x2; x1s++)
                            {
                                ColorBgra CF = src[x1s, y1s];
                                neighborCount = 0;
                                if (Amount1 == 2)
                                {
                                    T3 = CF.G - (CF.R + CF.B) / 2;
                                    if (CF.G > CF.R) neighborCount++;
                                    if (CF.G > CF.B) neighborCount++;
                                }
                                else
                                {
                                    T3 = CF.B - (CF.R + CF.G) / 2;
                                    if (CF.B > CF.R) neighborCount++;
                                    if (CF.B > CF.G) neighborCount++;
                                }
                                if (T3 > Amount2 & neighborCount == 2) value++;
                            }
                        }


                        if (value > 0)
                        {

                            // Subtracts half the score from the dominant channel, leaving it about
                            // midway between its old value and the others' average, so it stays
                            // within byte range. Example: B=120, R=80, G=80 gives T1=40 and B
                            // becomes 100.
                            if (T1 > 10 && Amount1 == 1) CurrentPixel.B = (byte)(CurrentPixel.B - T1 / 2);
                            if (T1 > 10 && Amount1 == 2) CurrentPixel.G = (byte)(CurrentPixel.G - T1 / 2);

                        }


                    }
                    // Every pixel of the rectangle is written exactly once here, whichever branch
                    // it took.
                    dst[x, y] = CurrentPixel;
                }
            }
        }

    }
}
