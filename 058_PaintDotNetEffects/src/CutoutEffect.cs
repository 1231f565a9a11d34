/*
 * Posterizes an image by lowering each color channel to a multiple of a user-chosen interval and
 * making every pixel opaque. CreateConfigDialog builds a slider dialog, and the slider value
 * reaches Render as the token's Amount. Render reads each pixel of the selected rectangles from
 * the source surface and writes the reduced pixel to the same position in the destination.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;


namespace PaintDotNet.Effects
{
    public class CutoutEffect : Effect
    {
        public static string StaticName
        {
            get
            {
                return "Cutout";
            }
        }

        public CutoutEffect()
            : base(StaticName, PdnResources.GetImage("Icons.PixelateEffect.png"), true)
        {
        }
        
        public override EffectConfigDialog CreateConfigDialog()
        {
            AmountEffectConfigDialog dialog = new AmountEffectConfigDialog();
            dialog.Effect = this;

            dialog.Text = "Interval Amount";
            // The range 1 to 255 keeps amount from being zero in Render's divisions; at 1 every
            // color channel comes out unchanged.
            dialog.SliderMinimum = 1;
            dialog.SliderMaximum = 255;
            dialog.SliderLabel = "Choose an Amount";
            dialog.SliderUnitsName = "Interval Colors";
            dialog.Icon = PdnResources.GetIconFromImage("Icons.PixelateEffect.png");
            return dialog;
        }
        
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            Surface dst = dstArgs.Surface;
            Surface src = srcArgs.Surface;
            AmountEffectConfigToken token = (AmountEffectConfigToken)parameters;
            int amount = token.Amount;
            int realR, realB, realG, realA;
            float calcR, calcB, calcG, calcA;

            // Only rectangles startIndex through startIndex + length - 1 are processed, so
            // separate calls can each cover their own slice of rois.
            for(int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = rois[i];

                for(int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for(int x = rect.Left; x < rect.Right; ++x)
                    {
                        ColorBgra SourcePixel = src[x, y];
                        
                        // A byte divided by an int is integer division, so the quotient is
                        // truncated before it is stored as a float; with amount 50, a red of 130
                        // gives 2, which becomes 100 after multiplying back below.
                        calcR = SourcePixel.R/amount;
                        calcB = SourcePixel.B/amount;
                        calcG = SourcePixel.G/amount;
                        calcA = SourcePixel.A/amount;

                        realR = (int)Math.Ceiling(calcR);
                        realB = (int)Math.Ceiling(calcB);
                        realG = (int)Math.Ceiling(calcG);
                        realA = (int)Math.Ceiling(calcA);

                        realR = realR * amount;
                        realB = realB * amount;
                        realG = realG * amount;
                        // Alpha is set to 255 whatever the source alpha was, so every output pixel
                        // is fully opaque.
                        realA = 255;
                        
                        ColorBgra imagepixel = dst[x, y];
                        imagepixel.R = (byte)realR;
                        imagepixel.B = (byte)realB;
                        imagepixel.G = (byte)realG;
                        imagepixel.A = (byte)realA;
                   		dst[x, y] = imagepixel;
                    }
                }
            }
        }
    } 
}
