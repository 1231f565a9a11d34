/*
 * Makes the pixels whose color is close to the primary color stay and all other pixels fully
 * transparent, as a configurable Paint.NET effect in the Color category. Two integer sliders from
 * 0 to 255 set a color tolerance and a brightness tolerance. OnSetRenderInfo copies the slider
 * values into fields, and OnRender then calls Render once for each rectangle in its share of the
 * list. Render compares each source pixel with the primary color and writes the result to the
 * destination. Red, green and blue are always copied unchanged; only alpha is kept or set to zero.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace ColorTargetV13
{
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "ColorTargetV13")]
    public class ColorTargetV13Plugin
        : PropertyBasedEffect
    {
        public static string StaticName
        {
            get
            {
                return "Color Target";
            }
        }

        public static Image StaticIcon
        {//Icon to Make effect Accessible
            get
            {
                return (Image)null;
            }
        }

        public ColorTargetV13Plugin()
            : base(ColorTargetV13Plugin.StaticName, ColorTargetV13Plugin.StaticIcon, "Color", EffectFlags.Configurable)
        {//Accessible Category Within Paint.NET

        }

        public enum PropertyNames
        {
            Amount1,
            Amount2
        }

        private int Amount1; //Tolerance for how far away in color from the target color a pixel can still be kept
        /// <summary>
        /// Starts at 255 to match the slider default set up in OnCreatePropertyCollection.
        /// </summary>
        private int Amount2 = 255; //Tolerance for how far away in Luminance Adjustment Effect can still Occur

        protected override PropertyCollection OnCreatePropertyCollection()
        {//Creation of the Sliders in the BOX
            List<Property> props = new List<Property>();

            // The arguments are default, minimum and maximum. At 0 every pixel is cleared, because
            // rb1 is always either at most rb2 or at least rb2.
            props.Add(new Int32Property(PropertyNames.Amount1, 0, 0, 255));
            props.Add(new Int32Property(PropertyNames.Amount2, 255, 0, 255));

            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Color Tolerance");
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Brightness Tolerance");

            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {//Read Input from User
            // These fields are set here before rendering and are read by every Render call.
            Amount1 = newToken.GetProperty<Int32Property>(PropertyNames.Amount1).Value;
            Amount2 = newToken.GetProperty<Int32Property>(PropertyNames.Amount2).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // Handles rectangles startIndex through startIndex + length - 1, so several calls can
            // split one rois array between them.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(base.DstArgs.Surface, base.SrcArgs.Surface, rois[i]);
            }//Render this effect
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {

            // The primary color is read once per rectangle and used for every pixel in it.
            ColorBgra TargetColor = EnvironmentParameters.PrimaryColor; //Obtain Color From Paint.NET

            ColorBgra Pixel; //Activity Within Selected Rectangle

            double Blue, Green, Red, Alpha, TargetBlue, TargetGreen, TargetRed, rb1, bg1, rb2, bg2, MyAmount1, MyAmount2; //Working Variables               

            MyAmount1 = Amount1; MyAmount2 = Amount2; //PropertyBased Effect Specific

            for (int y = rect.Top; y < rect.Bottom; ++y)            
            {//y axis
                for (int x = rect.Left; x < rect.Right; ++x)                
                {//x axis
                    Pixel = src[x, y]; //Assign data within Selected Rectangle

                    Blue = (double)Pixel.B; Green = (double)Pixel.G; Red = (double)Pixel.R; Alpha = (double)Pixel.A;

                    TargetBlue = (double)TargetColor.B; TargetGreen = (double)TargetColor.G; TargetRed = (double)TargetColor.R;

                    // These measure red and blue relative to green, so adding the same amount to
                    // all three channels leaves them as they were. For example, RGB (100,50,30)
                    // and (150,100,80) both give rb 50 and bg -20.
                    rb1 = Red - Green;
                    bg1 = Blue - Green; 
                    rb2 = TargetRed - TargetGreen;
                    bg2 = TargetBlue - TargetGreen;


                    // Every bound is exclusive. For example, a target of RGB (200,100,50) with
                    // color tolerance 10 gives rb2 100 and bg2 -50. A pixel is then kept only if
                    // rb1 is strictly between 90 and 110 and bg1 is strictly between -60 and -40,
                    // and also if each channel is strictly within the brightness tolerance of the
                    // target's channel.
                    if (rb1 <= rb2 - MyAmount1 || rb1 >= rb2 + MyAmount1 || bg1 <= bg2 - MyAmount1 || bg1 >= bg2 + MyAmount1 || Blue <= TargetBlue - MyAmount2 || Blue >= TargetBlue + MyAmount2 || Green <= TargetGreen - MyAmount2 || Green >= TargetGreen + MyAmount2 || Red <= TargetRed - MyAmount2 || Red >= TargetRed + MyAmount2)
                    {
                        Alpha = 0.0F;
                    }

                    // Every value here is already between 0 and 255, so the clamps only convert
                    // the doubles to bytes.
                    Pixel = ColorBgra.FromBgra(Utility.ClampToByte(Blue), Utility.ClampToByte(Green), Utility.ClampToByte(Red), Utility.ClampToByte(Alpha));

                    dst[x, y] = Pixel;
                }//EndFor
            }//EndFor

        }//EndPrivRender

    }//EndPubClass

}//EndNameSpace
