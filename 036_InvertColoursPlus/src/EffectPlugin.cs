/*
 * A Paint.NET adjustment effect that rebuilds every pixel channel by channel and can push each
 * channel toward its inverse. Render takes each of R, G, B and A from a chosen source channel or
 * from the RGB average. It blends that value with its inverse by a percentage, then picks per
 * channel the blend, the unblended value or a fixed custom value. All settings arrive in an
 * ICPConfigToken of thirteen int fields, which the settings dialog supplies and Render casts back.
 * Its default values make the effect return the source image unchanged.
 */
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;

namespace InvertColoursPlus
{
    /// <summary>
    /// The Adjustment category attribute places the effect among Paint.NET's adjustments rather
    /// than its regular effects.
    /// </summary>
    [EffectCategoryAttribute(EffectCategory.Adjustment)]
    public class EffectPlugin: Effect
    {

        public static string StaticName
        {
            get { return "Channels"; }
        }

        /// <summary>
        /// Each read builds a new 16×16 bitmap with nothing drawn on it, so the effect shows an
        /// empty icon.
        /// </summary>
        public static Bitmap StaticIcon
        {
            get
            {
                return new Bitmap(16, 16);
            }
        }

        public static string StaticSubMenuName
        {
            get { return null; }
        }

        /// <summary>
        /// EffectFlags.Configurable makes the host ask CreateConfigDialog for a settings dialog
        /// before rendering.
        /// </summary>
        public EffectPlugin()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// SettingsBox is used wherever an EffectConfigDialog is expected, so the token that Render
        /// later receives comes from this dialog.
        /// </summary>
        public override EffectConfigDialog CreateConfigDialog()
        {

            SettingsBox eb = new SettingsBox();
            EffectConfigDialog configDialog = eb;
            return configDialog;

        }

        /// <summary>
        /// Only the rectangles rois[startIndex] through rois[startIndex + length - 1] are
        /// processed. Pixels are read from srcArgs and written to dstArgs, so no pixel's result
        /// depends on output already written.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The cast throws if the host passes any other token type, so the dialog must produce
            // an ICPConfigToken.
            ICPConfigToken icpParameters = ((ICPConfigToken)parameters);

            for (int j = startIndex; j < startIndex + length; j++)
            {
                Rectangle rect = rois[j];

                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        // clr starts as a copy of the source pixel, so a source index outside 0..4
                        // leaves that channel at its original value.
                        ColorBgra clr = srcArgs.Surface[x, y];
                        ColorBgra invClr = new ColorBgra();
                        ColorBgra newClr = new ColorBgra();
                        int tmp, avg;
                        int invR;
                        int invG;
                        int invB;
                        int invA;
                        int mix;
                        float rMix;
                        float gMix;
                        float bMix;
                        float aMix;

                        // Every case reads from srcArgs.Surface, not from clr, so remaps never
                        // chain. RedSource 1 with GreenSource 0 swaps red and green rather than
                        // copying green into both.
                        switch (icpParameters.RedSource)
                        {
                            case 0:
                                clr.R = srcArgs.Surface[x, y].R;
                                break;
                            case 1:
                                clr.R = srcArgs.Surface[x, y].G;
                                break;
                            case 2:
                                clr.R = srcArgs.Surface[x, y].B;
                                break;
                            case 3:
                                clr.R = srcArgs.Surface[x, y].A;
                                break;
                            case 4:
                                // The sum of three bytes is at most 765, and integer division
                                // drops the remainder. R = 10, G = 20 and B = 31 give 61 / 3 = 20.
                                tmp = srcArgs.Surface[x, y].R + srcArgs.Surface[x, y].G + srcArgs.Surface[x, y].B;
                                avg = tmp / 3;
                                clr.R = (byte)avg;
                                break;
                        }

                        switch (icpParameters.GreenSource)
                        {
                            case 0:
                                clr.G = srcArgs.Surface[x, y].R;
                                break;
                            case 1:
                                clr.G = srcArgs.Surface[x, y].G;
                                break;
                            case 2:
                                clr.G = srcArgs.Surface[x, y].B;
                                break;
                            case 3:
                                clr.G = srcArgs.Surface[x, y].A;
                                break;
                            case 4:
                                tmp = srcArgs.Surface[x, y].R + srcArgs.Surface[x, y].G + srcArgs.Surface[x, y].B;
                                avg = tmp / 3;
                                clr.G = (byte)avg;
                                break;
                        }

                        switch (icpParameters.BlueSource)
                        {
                            case 0:
                                clr.B = srcArgs.Surface[x, y].R;
                                break;
                            case 1:
                                clr.B = srcArgs.Surface[x, y].G;
                                break;
                            case 2:
                                clr.B = srcArgs.Surface[x, y].B;
                                break;
                            case 3:
                                clr.B = srcArgs.Surface[x, y].A;
                                break;
                            case 4:
                                tmp = srcArgs.Surface[x, y].R + srcArgs.Surface[x, y].G + srcArgs.Surface[x, y].B;
                                avg = tmp / 3;
                                clr.B = (byte)avg;
                                break;
                        }

                        // Alpha can be driven by a colour channel or by the RGB average, which
                        // lets the effect turn a channel's brightness into transparency.
                        switch (icpParameters.AlphaSource)
                        {
                            case 0:
                                clr.A = srcArgs.Surface[x, y].R;
                                break;
                            case 1:
                                clr.A = srcArgs.Surface[x, y].G;
                                break;
                            case 2:
                                clr.A = srcArgs.Surface[x, y].B;
                                break;
                            case 3:
                                clr.A = srcArgs.Surface[x, y].A;
                                break;
                            case 4:
                                tmp = srcArgs.Surface[x, y].R + srcArgs.Surface[x, y].G + srcArgs.Surface[x, y].B;
                                avg = tmp / 3;
                                clr.A = (byte)avg;
                                break;
                        }

                        // Inverses are taken from the remapped values, not the source pixel.
                        // invR, invG, invB and invA hold the inverses of R, G, B and A.
                        invR = 255 - clr.R;
                        invG = 255 - clr.G;
                        invB = 255 - clr.B;
                        invA = 255 - clr.A;

                        invClr.R = (byte)invR;
                        invClr.G = (byte)invG;
                        invClr.B = (byte)invB;
                        invClr.A = (byte)invA;

                        // The blend below weights by (100 - mix) and mix in integers and divides
                        // by 100 once, giving a percentage blend. With R = 200, inverse 55 and
                        // mix 40: (200*60 + 55*40) / 100 = 142.
                        // With mix from 0 to 100 the weights sum to 100, so each blend stays
                        // within 0..255. 0 keeps the remapped value and 100 gives the full
                        // inverse.
                        mix = icpParameters.Amount;

                        // The division is done in float, and the later byte cast truncates. With R
                        // = 101, inverse 154 and mix 50, the blend is 127.5 and is stored as 127.
                        rMix = ((clr.R * (100 - mix)) + (invClr.R * mix)) / (float)100;
                        gMix = ((clr.G * (100 - mix)) + (invClr.G * mix)) / (float)100;
                        bMix = ((clr.B * (100 - mix)) + (invClr.B * mix)) / (float)100;
                        aMix = ((clr.A * (100 - mix)) + (invClr.A * mix)) / (float)100;

                        // The channel mode chooses the output for each channel: 0 gives the blend
                        // with the inverse, 1 gives the remapped value with no blend, and 2 gives
                        // the custom constant. The remap from the switches above applies in every
                        // mode except 2.
                        if (icpParameters.RedChannel == 0)
                        {
                            newClr.R = (byte)rMix;
                        }
                        else if (icpParameters.RedChannel == 1)
                        {
                            newClr.R = clr.R;
                        }
                        else if (icpParameters.RedChannel == 2)
                        {
                            // The byte cast keeps only the low eight bits of RedCustom, so the
                            // value is expected to lie in 0..255.
                            newClr.R = (byte)icpParameters.RedCustom;
                        }

                        if (icpParameters.GreenChannel == 0)
                        {
                            newClr.G = (byte)gMix;
                        }
                        else if (icpParameters.GreenChannel == 1)
                        {
                            newClr.G = clr.G;
                        }
                        else if (icpParameters.GreenChannel == 2)
                        {
                            newClr.G = (byte)icpParameters.GreenCustom;
                        }

                        if (icpParameters.BlueChannel == 0)
                        {
                            newClr.B = (byte)bMix;
                        }
                        else if (icpParameters.BlueChannel == 1)
                        {
                            newClr.B = clr.B;
                        }
                        else if (icpParameters.BlueChannel == 2)
                        {
                            newClr.B = (byte)icpParameters.BlueCustom;
                        }

                        if (icpParameters.AlphaChannel == 0)
                        {
                            newClr.A = (byte)aMix;
                        }
                        else if (icpParameters.AlphaChannel == 1)
                        {
                            newClr.A = clr.A;
                        }
                        else if (icpParameters.AlphaChannel == 2)
                        {
                            newClr.A = (byte)icpParameters.AlphaCustom;
                        }
                        else
                        {
                            // Any AlphaChannel value other than 0, 1 or 2 makes the pixel fully
                            // opaque.
                            newClr.A = 255;
                        }

                        dstArgs.Surface[x, y] = newClr;

                    }//for x

                }//for y

            }//for j

        }
    }

    /// <summary>
    /// Holds the settings that pass between the dialog and Render. Any field added here must also
    /// be set in both constructors so that Clone carries it.
    /// </summary>
    class ICPConfigToken : EffectConfigToken
    {
        /// <summary>
        /// Percentage used by every channel in mode 0: 0 keeps the remapped value and 100 gives its
        /// full inverse.
        /// </summary>
        public int Amount;

        /// <summary>
        /// Output mode per channel, read by the if-chains in Render: 0 is the blend, 1 is the
        /// remapped value and 2 is the custom constant.
        /// </summary>
        public int RedChannel;
        public int GreenChannel;
        public int BlueChannel;
        public int AlphaChannel;

        /// <summary>
        /// Constant written to a channel whose mode is 2. Render casts it to byte.
        /// </summary>
        public int RedCustom;
        public int GreenCustom;
        public int BlueCustom;
        public int AlphaCustom;

        /// <summary>
        /// Input per channel for the remap switches: 0 to 3 select R, G, B or A of the source
        /// pixel, and 4 selects the integer average of R, G and B.
        /// </summary>
        public int RedSource;
        public int GreenSource;
        public int BlueSource;
        public int AlphaSource;

        /// <summary>
        /// These defaults give an identity result. The sources map each channel to itself, and
        /// Amount 0 makes each blend equal the remapped value. Alpha uses mode 1, which copies the
        /// source alpha directly.
        /// </summary>
        public ICPConfigToken()
        {
            this.Amount = 0;

            this.RedChannel = 0;
            this.GreenChannel = 0;
            this.BlueChannel = 0;
            this.AlphaChannel = 1;

            this.RedCustom = 0;
            this.GreenCustom = 0;
            this.BlueCustom = 0;
            this.AlphaCustom = 0;

            this.RedSource = 0;
            this.GreenSource = 1;
            this.BlueSource = 2;
            this.AlphaSource = 3;

        }

        /// <summary>
        /// Copies all thirteen int fields by value, so the copy shares no state with copyMe.
        /// </summary>
        public ICPConfigToken(ICPConfigToken copyMe)
        {
            this.Amount = copyMe.Amount;

            this.RedChannel = copyMe.RedChannel;
            this.GreenChannel = copyMe.GreenChannel;
            this.BlueChannel = copyMe.BlueChannel;
            this.AlphaChannel = copyMe.AlphaChannel;

            this.RedCustom = copyMe.RedCustom;
            this.GreenCustom = copyMe.GreenCustom;
            this.BlueCustom = copyMe.BlueCustom;
            this.AlphaCustom = copyMe.AlphaCustom;

            this.RedSource = copyMe.RedSource;
            this.GreenSource = copyMe.GreenSource;
            this.BlueSource = copyMe.BlueSource;
            this.AlphaSource = copyMe.AlphaSource;
        }

        /// <summary>
        /// Cloning goes through the copy constructor, so the copy is always a fresh ICPConfigToken
        /// and changes to it leave the original untouched.
        /// </summary>
        public override object Clone()
        {
            return new ICPConfigToken(this);
        }

    }

}
