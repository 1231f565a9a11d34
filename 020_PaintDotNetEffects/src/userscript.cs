/*
 * Implements a Paint.NET effect that scrambles each pixel's red, green, blue and alpha bytes with
 * arithmetic that depends on the pixel's position, chosen by three user values. The dialog
 * collects three amounts from 1 to 1024. The public Render copies them from the token into fields
 * and passes each requested rectangle to the private Render. That overload turns each amount into
 * nine flags through mod, then for every pixel applies the flagged channel changes and swaps in a
 * fixed order. It finishes each pixel with a fixed mix and writes the result to the destination
 * surface.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System.Reflection;
using System.Drawing;

namespace PaintDotNet.Effects
{
    [EffectCategory(EffectCategory.Effect)]
    public class UserScript : Effect
    {

        /// <summary>
        /// Registers the effect under its menu name and a submenu name, with an icon read from an
        /// embedded resource of this assembly.
        /// </summary>
        public UserScript()
            : base("Image coder",
        new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("4.png")),
                "Velbero Tools", true)
        {

        }




        #region UI initialization

        ///<summary>
        ///Create and initialize the  User Interface gathering all the Effect parameters inside one dialog
        ///</summary>
        public override EffectConfigDialog CreateConfigDialog()
        {
            // The dialog's token carries the three integer amounts that the public Render reads.
            ThreeAmountsConfigDialog dialog;

            // Create an object of our UI dialog derived class
            dialog = new ThreeAmountsConfigDialog();

            // Set the label in the title bar of the dialog
            dialog.Text = "Image coder";

            // Set the UI labels, maximum and minimum values, default values
            dialog.Amount1Label = "Value 1";
            // The 1 to 1024 range matches the flag loops, whose largest modulus is 1024; for
            // example 1024 leaves remainder 0 at every modulus, so all nine flags for that amount
            // come out true.
            dialog.Amount1Minimum = 1;
            dialog.Amount1Maximum = 1024;
            // With the default 33, the flags for indices 1 to 4 and 6 to 9 are true and index 5 is
            // false, since mod(33, 64) = 33 exceeds 32.
            dialog.Amount1Default = 33;

            dialog.Amount2Label = "Value 2";
            dialog.Amount2Minimum = 1;
            dialog.Amount2Maximum = 1024;
            dialog.Amount2Default = 33;

            dialog.Amount3Label = "Value 3";
            dialog.Amount3Minimum = 1;
            dialog.Amount3Maximum = 1024;
            dialog.Amount3Default = 33;

            return dialog;
        }

        /// <summary>
        /// These fields carry the token values from the public Render to the private overload; each
        /// public call overwrites them before any pixel work.
        /// </summary>
        int Amount1 = 33;
        int Amount2 = 33;
        int Amount3 = 33;
        public override void Render(EffectConfigToken parameters,
                       RenderArgs dstArgs, RenderArgs srcArgs,
                       Rectangle[] rois, int startIndex, int length)
        {
            // The cast assumes the token comes from the ThreeAmountsConfigDialog built in
            // CreateConfigDialog.
            ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)parameters;
            Amount1 = token.Amount1;
            Amount2 = token.Amount2;
            Amount3 = token.Amount3;

            // Only rectangles startIndex through startIndex + length - 1 are rendered, so each
            // call covers just its slice of rois.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        // This function contains the code that actually alters
        // the pixels of the output image, based upon the input
        // image and the user-provided EffectToken

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            byte temp;
            // The loops below fill indices 1 to 9 of each array, one flag per modifier from 2 to
            // 512.
            bool[] Bits1 = new bool[11];
            bool[] Bits2 = new bool[11];
            bool[] Bits3 = new bool[11];
            int modifier;
            double test;
            byte srcR, srcG, srcB, srcA;
            test = Amount1;
            for (int i = 1; i < 10; i++)
            {
                // The modifier is two to the power i, so for i = 1..9 it is 2, 4, 8 and so on.
                modifier = 1 << i;
                // A flag is set when mod(...) is at most the modifier. For example, mod(33, 4) =
                // 1 is at most 2, so Bits1[1] is true for the default of 33.
                test = mod(Amount1, modifier * 2);
                // The comparison is inclusive, so a remainder equal to the modifier also sets the
                // flag; for Amount1 = 6 and i = 1, mod(6, 4) = 2 is at most 2, giving true.
                if (test <= modifier)
                {
                    Bits1[i] = true;
                }
                else
                {
                    Bits1[i] = false;
                }
            }
            test = Amount2;
            // Same derivation as for Bits1, applied to Amount2; the Bits3 loop below does the same
            // for Amount3.
            for (int i = 1; i < 10; i++)
            {
                modifier = 1 << i;
                test = mod(Amount2, modifier * 2);
                if (test <= modifier)
                {
                    Bits2[i] = true;
                }
                else
                {
                    Bits2[i] = false;
                }
            }
            test = Amount3;
            for (int i = 1; i < 10; i++)
            {
                modifier = 1 << i;
                test = mod(Amount3, modifier * 2);
                if (test <= modifier)
                {
                    Bits3[i] = true;
                }
                else
                {
                    Bits3[i] = false;
                }
            }
            var selectionMask = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    // All four channels are read from the source first, so the steps below change
                    // and swap local copies and never read back from dst.
                    srcR = src[x, y].R;
                    srcG = src[x, y].G;
                    srcB = src[x, y].B;
                    srcA = src[x, y].A;
                    if (Bits1[1])
                    {
                        // Each (byte) cast keeps the low eight bits of the int result in C#'s
                        // default unchecked context, so large products wrap around; for example
                        // 300 becomes 44.
                        srcA = (byte)(srcA - (x * y) * ((x * y) * y));
                    }
                    if (Bits1[2])
                    {
                        srcB = (byte)(srcB + (x * x) * ((x * x) * x) * y);
                    }
                    if (Bits1[3])
                    {
                        srcG = (byte)(srcG - x * x * 2);
                        srcA = (byte)(srcA + y * y * 2);
                    }
                    if (Bits1[4])
                    {
                        srcA = (byte)(srcA + (x * y) - (x * x) * y);
                    }
                    if (Bits1[5])
                    {
                        // Swaps exchange channel values, so every later step that names srcA or
                        // srcG works on the swapped value, and reordering these blocks changes the
                        // output.
                        temp = srcA;
                        srcA = srcG;
                        srcG = temp;
                    }
                    if (Bits1[6])
                    {
                        srcR = (byte)(srcR + (x * y) * (y * y) * (x * y));
                    }
                    if (Bits1[7])
                    {
                        srcR = (byte)(srcR - (x * y));
                        srcB = (byte)(srcB + 2 * x * y);
                    }
                    if (Bits1[8])
                    {
                        srcB = (byte)(srcB + (x * 12) + y);
                    }
                    if (Bits1[9])
                    {
                        srcG = (byte)(srcG + x * y);
                        srcA = (byte)(srcA - x * y);
                    }
                    if (Bits1[10])
                    {
                        temp = srcA;
                        srcA = srcR;
                        srcR = temp;
                    }
                    // The Bits2 steps run after all Bits1 steps, on the values those left.
                    if (Bits2[1])
                    {
                        srcA = (byte)(srcA - (y + (x * y)) * 200);
                    }
                    if (Bits2[2])
                    {
                        srcA = (byte)(srcA + (x * x) + y * 2 + x * 5);
                    }
                    if (Bits2[3])
                    {
                        srcB = (byte)(srcB + y * y * x);
                    }
                    if (Bits2[4])
                    {
                        srcR = (byte)(srcR - y * y);
                        srcG = (byte)(srcG + y * y * x);
                    }
                    if (Bits2[5])
                    {
                        srcB = (byte)(srcB - x * (y + x * 2));
                    }
                    if (Bits2[6])
                    {
                        srcG = (byte)(srcG + y * 12 + x - y);
                    }
                    if (Bits2[7])
                    {
                        srcR = (byte)(srcR - x * y * y - x * 2);
                    }
                    if (Bits2[8])
                    {
                        srcG = (byte)(srcG - x * y + (x * x) * y * y * 3);
                    }
                    if (Bits2[9])
                    {
                        srcG = (byte)(srcG + x * 12 - y * 2);
                    }
                    if (Bits2[10])
                    {
                        temp = srcR;
                        srcR = srcA;
                        srcA = temp;
                    }
                    // The Bits3 steps come last among the flagged steps, just before the fixed mix
                    // below.
                    if (Bits3[1])
                    {
                        srcR = (byte)(srcR + y * 12 + x * 12);
                    }
                    if (Bits3[2])
                    {
                        srcR = (byte)(srcR - x * x + y * x * x);
                    }
                    if (Bits3[3])
                    {
                        srcA = (byte)(srcA - y * y + x);
                    }
                    if (Bits3[4])
                    {
                        srcG = (byte)(srcG - (y + x) * 8);
                    }
                    if (Bits3[5])
                    {
                        srcR = (byte)(srcR + x * y + y * 3);
                    }
                    if (Bits3[6])
                    {
                        temp = srcA;
                        srcA = srcB;
                        srcB = temp;
                    }
                    if (Bits3[7])
                    {
                        srcB = (byte)(srcB + (y - 2 * x) * 4);
                    }
                    if (Bits3[8])
                    {
                        srcB = (byte)(srcB + y * y * 2);
                        srcR = (byte)(srcR - y * y * 2);
                    }
                    if (Bits3[9])
                    {
                        srcR = (byte)(srcR + y * 26);
                        srcB = (byte)(srcB - x * 23);
                    }
                    if (Bits3[10])
                    {
                        srcG = (byte)(srcG - x * y * x * y);
                    }
                    // Addition binds tighter than ^, so this is (srcR + x) ^ y; with srcR = 10, x
                    // = 3 and y = 5 it gives 13 ^ 5 = 8.
                    srcR = (byte)(srcR + x ^ y);
                    // Here (srcG - y) ^ x can be negative: srcG = 0, y = 5 and x = 3 give -5 ^ 3 =
                    // -8, which the byte cast turns into 248.
                    srcG = (byte)(srcG - y ^ x);
                    srcB = (byte)(srcB + y ^ x);
                    srcA = (byte)(srcA - x ^ y);
                    // These offsets apply to every pixel whatever the three amounts are, so even
                    // with different flags no pixel is copied unchanged.
                    srcR = (byte)(srcR + x * 12 + y * 3);
                    srcB = (byte)(srcB + x * 5 + y * 9);
                    srcG = (byte)(srcG + x * 11 + y * y);
                    // Alpha is changed like the colour channels, so the output transparency also
                    // varies with position.
                    srcA = (byte)(srcA - x * 11 + y * y);
                    // FromBgra takes its arguments in blue, green, red, alpha order, unlike the R,
                    // G, B, A order used above.
                    dst[x, y] = ColorBgra.FromBgra(srcB, srcG, srcR, srcA);
                }
            }
        }
        /// <summary>
        /// The whole part of number1 / number2 is dropped, and the remaining fraction is scaled by
        /// number2. For example, mod(33, 6) gives 33 / 6 = 5.5, whole part 5, and
        /// 0.5 * 6 = 3.
        /// </summary>
        double mod(double number1, double number2)
        {
            int int1;
            double double1;
            double double2;
            // The int cast truncates toward zero; for the positive amounts passed here, that is
            // the whole part of the quotient.
            int1 = (int)(number1 / number2);
            double1 = number1 / number2;
            // For positive inputs the result runs from 0 up to below number2, which the flag loops
            // compare against the modifier.
            double2 = (double1 - int1) * number2;
            return double2;
        }
    }
}
#endregion
