#region UICode
// Anaglyph - Paint.NET Plugin
// "Anaglyph" effect.
// This plugin makes "Anaglyph" effect. This effect produce 3D picture from 2 pictures (left eye and right eye).

using System;
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;
using PaintDotNet.PropertySystem;

namespace Anaglyph
{
    // This attribute declaration allows Paint.NET to recognize the virtual class as a possible effect.
    // An Effect is a Paint.NET plugin that edits pixles in an image, as opposed to a FileType that allows import/export
    //      of images.
    // The EffectCategory allows the user to look for effects by category
    [PaintDotNet.Effects.EffectCategoryAttribute(PaintDotNet.Effects.EffectCategory.Effect)]

    // Derived: Effect
    // Base: System.Object
    public class EffectPlugin : Effect
    {
        public static string StaticName
        {
            get
            {
                return "Anaglyph from scratch";
            }
        }

        public static Bitmap StaticIcon
        {
            get
            {
                return new Bitmap(typeof(EffectPlugin), "EffectPluginIcon.png");
            }
        }

        // Name of the submenu the effect appears in.
        public static string StaticSubMenuName
        {
            get
            {
                return "Anaglyph";
            }
        }

        /// <summary>
        /// Initializes a new instance of the EffectPlugin class.
        /// </summary>
        public EffectPlugin()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
        {

            opDesaturate = new PaintDotNet.UnaryPixelOps.Desaturate();
        }

        // As part of the Effect base class, we need to override 
        // CreateConfigDialog to return an instance of our dialog box.
        public override EffectConfigDialog CreateConfigDialog()
        {
            return new EffectPluginConfigDialog();
        }

        // Unary: Operates on one color (pixel)
        // Pixel: operates on pixels rather than arbitrary blocks of data.
        PaintDotNet.UnaryPixelOps.Desaturate opDesaturate;

        // Define parameters to render. Overriden from Effect. Called to apply effect to image
        /// <param name="parameters">
        /// Parameters, structure derived from EffectConfigToken. Means that the parameters for this
        /// plugin are all included in a single data structure.
        /// </param>
        /// <param name="dstArgs">DestinationArgs. Host provided destination RenderArgs for use.</param>
        /// <param name="srcArgs">SourceArgs. Host provided source RenderArgs for use.</param>
        /// <param name="rois">Region of interest array. Regions that will be updated by this threaded render.</param>
        /// <param name="startIndex">The starting place for this rendering thread.</param>
        /// <param name="length">Number of chunks to render.</param>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            //optional mask
            PdnRegion selection = EnvironmentParameters.GetSelection(srcArgs.Bounds);

            EffectPluginConfigToken token = (EffectPluginConfigToken)parameters;

            // With either file name missing, nothing is written to the destination.
            bool noFiles = (String.IsNullOrEmpty(token.LeftFile) || String.IsNullOrEmpty(token.RightFile));
            if (noFiles)
                return;

            double Contrast = token.Contrast;
            if (Contrast < -100) Contrast = -100;
            if (Contrast > 100) Contrast = 100;
            // Clamped contrast becomes a squared factor around 1, e.g. 50 gives 1.5 squared =
            // 2.25, 0 gives 1 and -100 gives 0, which turns every channel into 127.
            Contrast = (100.0 + Contrast) / 100.0;
            Contrast *= Contrast;

            // Each render call handles only its own slice of rois, from startIndex for length
            // entries.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = rois[i];

                //loop until 'ya.
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    //loop until 'ya.
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        //You can set the destArgs at (x,y) to your color.
                        ColorBgra c = srcArgs.Surface[x, y];
                        // The left image sits at offset (X0, Y0) and spans Width by Height. The
                        // right image is read at the canvas coordinates themselves, so it must
                        // cover every pixel of that rectangle.
                        if (x < token.Width + token.X0 && y < token.Height + token.Y0 && x >= token.X0 && y >= token.Y0)
                        {
                            // Rows are StrideLeft bytes apart with 3 bytes per pixel, e.g. (x-X0,
                            // y-Y0) = (10, 2) with stride 3000 starts at byte 30 + 6000 = 6030.
                            byte LeftR = token.ArrayLeft[3 * (x - token.X0) + (y - token.Y0) * token.StrideLeft + 2];
                            byte LeftG = token.ArrayLeft[3 * (x - token.X0) + (y - token.Y0) * token.StrideLeft + 1];
                            byte LeftB = token.ArrayLeft[3 * (x - token.X0) + (y - token.Y0) * token.StrideLeft + 0];
                            byte RightR = token.ArrayRight[3 * x + y * token.StrideRight + 2];
                            byte RightG = token.ArrayRight[3 * x + y * token.StrideRight + 1];
                            byte RightB = token.ArrayRight[3 * x + y * token.StrideRight + 0];
                            if (!token.IsColor)
                            {
                                // Grey is the plain integer average, e.g. (10 + 20 + 31) / 3 = 20.
                                // The order is grey, then brightness, then contrast.
                                byte Left = (byte)((LeftR + LeftG + LeftB) / 3);
                                byte Right = (byte)((RightR + RightG + RightB) / 3);
                                LeftR = Left;
                                LeftG = Left;
                                LeftB = Left;
                                RightR = Right;
                                RightG = Right;
                                RightB = Right;
                            }

                            if (token.Brighthness != 0)
                            {
                                // The sum is kept in an int and clamped before the cast so it
                                // cannot wrap, e.g. 250 + 20 = 270 gives 255.
                                int X = LeftR + token.Brighthness;
                                if (X > 255) X = 255;
                                if (X < 0) X = 0;
                                LeftR = (byte)X;
                                X = LeftG + token.Brighthness;
                                if (X > 255) X = 255;
                                if (X < 0) X = 0;
                                LeftG = (byte)X;
                                X = LeftB + token.Brighthness;
                                if (X > 255) X = 255;
                                if (X < 0) X = 0;
                                LeftB = (byte)X;

                                X = RightR + token.Brighthness;
                                if (X > 255) X = 255;
                                if (X < 0) X = 0;
                                RightR = (byte)X;
                                X = RightG + token.Brighthness;
                                if (X > 255) X = 255;
                                if (X < 0) X = 0;
                                RightG = (byte)X;
                                X = RightB + token.Brighthness;
                                if (X > 255) X = 255;
                                if (X < 0) X = 0;
                                RightB = (byte)X;
                            }

                            //contrast
                            if (token.Contrast != 0)
                            {
                                LeftR = fixContrast(Contrast, LeftR);
                                LeftG = fixContrast(Contrast, LeftG);
                                LeftB = fixContrast(Contrast, LeftB);
                                RightR = fixContrast(Contrast, RightR);
                                RightG = fixContrast(Contrast, RightG);
                                RightB = fixContrast(Contrast, RightB);
                            }

                            // Red-cyan takes red from the left image and green and blue from the
                            // right. Otherwise green comes from the left and red and blue from the
                            // right.
                            if (token.IsRedCyan)
                            {
                                c.B = RightB;
                                c.G = RightG;
                                c.R = LeftR;
                            }
                            else
                            {
                                c.B = RightB;
                                c.G = LeftG;
                                c.R = RightR;
                            }

                            // Alpha is kept from the source pixel.
                            dstArgs.Surface[x, y] = c;
                        }
                        else
                        {
                            // Outside the left image the pixel turns white but keeps its source
                            // alpha.
                            c.B = 255;
                            c.G = 255;
                            c.R = 255;
                            dstArgs.Surface[x, y] = c;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scales the channel's distance from mid-grey, e.g. factor 2.25 on 200 gives ((200/255 -
        /// 0.5) * 2.25 + 0.5) * 255 = 290, clamped to 255. The clamp must precede the cast, since
        /// out-of-range doubles do not convert to byte reliably.
        /// </summary>
        private byte fixContrast(double contrast, byte color)
        {
            double c = ((double)color) / 255.0;
            c -= 0.5;
            c *= contrast;
            c += 0.5;
            c *= 255.0;
            if (c < 0) c = 0;
            if (c > 255) c = 255;
            return (byte)c;
        }
    }
    #endregion
}
