/*
 * Paint.NET effect that rebuilds each pixel's channels from values read at a matching pixel of a
 * mask surface carried in the config token. Render casts the token and hands each rectangle of
 * interest to RenderSurface. RenderSurface maps the pixel onto the mask by tiling, stretching or
 * direct position, then calls Mask. Mask works in RGB or HSV, as token.colorSpace selects. Each
 * output channel is chosen through CalculateRGB (0–255), CalculateSV (0–100) or CalculateH
 * (0–360), then optionally inverted and averaged with the original. With no mask surface the
 * source is copied unchanged.
 */
using System;
using System.Drawing;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using DraleLia.Resources;
using DraleLia.Common.Drawing;

namespace DraleLia.Effects.ChannelMask
{
    [PluginSupportInfo(typeof(PluginSupportInfo))]
    [EffectCategory(EffectCategory.Effect)]
    public class ChannelMask
        : Effect
    {
        /// <summary>
        /// The Configurable flag makes the host ask CreateConfigDialog for a dialog, whose token
        /// later reaches Render.
        /// </summary>
        public ChannelMask()
            : base(ChannelMask.StaticName, ChannelMask.StaticIcon, ChannelMask.StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        public static string StaticName
        {
            get
            {
                return PluginResources.GetString("Effects.ChannelMask.Name");
            }
        }

        public static Bitmap StaticIcon
        {
            get
            {
                return (Bitmap)PluginResources.GetImage("ChannelMaskIcon");
            }
        }

        public static string StaticSubMenuName
        {
            get { return "Object"; }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new ChannelMaskConfigDialog();
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            Rectangle selection = EnvironmentParameters.GetSelection(srcArgs.Bounds).GetBoundsInt();
            // The token must be a ChannelMaskConfigToken, so the dialog from CreateConfigDialog
            // has to produce that type or the cast throws.
            ChannelMaskConfigToken token = (ChannelMaskConfigToken)parameters;
            // Handles only the slice rois[startIndex] through rois[startIndex + length - 1]; each
            // rectangle is rendered independently of the others.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                RenderSurface(rois[i], dstArgs.Surface, srcArgs.Surface, token);
            }
        }

        /// <summary>
        /// Writes straight through pointers with no bounds checks, so rect must lie inside both dst
        /// and src.
        /// </summary>
        unsafe public void RenderSurface(Rectangle rect, Surface dst, Surface src, ChannelMaskConfigToken token)
        {
            if (token.surface != null)
            {
                for (int iy = rect.Top; iy < rect.Bottom; iy++)
                {
                    for (int ix = rect.Left; ix < rect.Right; ix++)
                    {
                        // Outside Tile and Stretch the mask is read at the same coordinates as the
                        // source, so it must be at least as large as the area covered.
                        int mx = ix;
                        int my = iy;
                        if (token.fillMode == FillMode.Tile)
                        {
                            // Wraps coordinates so the mask repeats, e.g. a mask 100 wide at ix =
                            // 250 gives mx = 50.
                            mx = ix % token.surface.Width;
                            my = iy % token.surface.Height;
                        }
                        else if (token.fillMode == FillMode.Stretch)
                        {
                            // Scales the source position onto the mask, e.g. mask 50 wide, source
                            // 200 wide, ix = 130 gives floor(32.5) = 32; ix = 199 gives 49, so
                            // results stay in range.
                            mx = (int)Math.Floor(1.0 * ix * (token.surface.Width) / src.Width);
                            my = (int)Math.Floor(1.0 * iy * (token.surface.Height) / src.Height);
                        }
                        *dst.GetPointAddressUnchecked(ix, iy) = Mask(src.GetPointUnchecked(ix, iy), token.surface.GetPointUnchecked(mx, my), token);
                    }
                }
            }
            else
            {
                // Without a mask surface, every pixel of rect is copied from source to destination
                // unchanged.
                for (int iy = rect.Top; iy < rect.Bottom; iy++)
                {
                    for (int ix = rect.Left; ix < rect.Right; ix++)
                    {
                        *dst.GetPointAddressUnchecked(ix, iy) = *src.GetPointAddressUnchecked(ix, iy);
                    }
                }
            }
        }

        public ColorBgra Mask(ColorBgra original, ColorBgra mask, ChannelMaskConfigToken token)
        {
            // RGB path: each channel takes a mask value picked by its own option, with None
            // keeping the source value.
            if (token.colorSpace == ColorSpace.RGB)
            {
                int red = CalculateRGB(original.R, mask, token.redMaskOption);
                int green = CalculateRGB(original.G, mask, token.greenMaskOption);
                int blue = CalculateRGB(original.B, mask, token.blueMaskOption);
                int alpha = CalculateRGB(original.A, mask, token.alphaMaskOption);
                // Inversion happens before blending, e.g. mask red 200 inverts to 55, then
                // blending with original 100 gives (55 + 100) / 2 = 77 by integer division.
                if (token.redInvert) red = 255 - red;
                if (token.greenInvert) green = 255 - green;
                if (token.blueInvert) blue = 255 - blue;
                if (token.alphaInvert) alpha = 255 - alpha;
                if (token.redBlend) red = (red + original.R) / 2;
                if (token.greenBlend) green = (green + original.G) / 2;
                if (token.blueBlend) blue = (blue + original.B) / 2;
                if (token.alphaBlend) alpha = (alpha + original.A) / 2;
                return ColorBgra.FromBgra((byte)blue, (byte)green, (byte)red, (byte)alpha);
            }
            else
            {
                // HSV path: the code treats hue as 0–360 and saturation and value as 0–100, which
                // the invert and blend steps rely on.
                ColorHSV hsv = ColorHSV.FromColor(original.ToColor());
                int hue = CalculateH(hsv.Hue, mask, token.hueMaskOption);
                int saturation = CalculateSV((byte)hsv.Saturation, mask, token.saturationMaskOption);
                int value = CalculateSV((byte)hsv.Value, mask, token.valueMaskOption);
                // Alpha always uses the 0–255 scale of CalculateRGB, whichever color space is
                // chosen.
                int alpha = CalculateRGB(original.A, mask, token.alphaMaskOption);
                if (token.hueInvert) hue = 360 - hue;
                if (token.saturationInvert) saturation = 100 - saturation;
                if (token.valueInvert) value = 100 - value;
                if (token.alphaInvert) alpha = 255 - alpha;
                if (token.hueBlend) hue = (hue + hsv.Hue) / 2;
                if (token.saturationBlend) saturation = (saturation + hsv.Saturation) / 2;
                if (token.valueBlend) value = (value + hsv.Value) / 2;
                if (token.alphaBlend) alpha = (alpha + original.A) / 2;
                // The HSV result yields only RGB, so alpha is attached separately when the pixel
                // is rebuilt.
                Color color = (new ColorHSV(hue, saturation, value)).ToColor();
                return ColorBgra.FromBgra(color.B, color.G, color.R, (byte)alpha);
            }
        }

        /// <summary>
        /// Returns a 0–255 value. Averages round, e.g. R 10, G 20, B 31 gives 61 / 3 = 20.33, so
        /// 20. Hue 180 gives 127.5, which Math.Round's default round-half-to-even turns into 128.
        /// </summary>
        public byte CalculateRGB(byte original, ColorBgra mask, MaskOption options)
        {
            if (options == MaskOption.Red)
            {
                return mask.R;
            }
            else if (options == MaskOption.Green)
            {
                return mask.G;
            }
            else if (options == MaskOption.Blue)
            {
                return mask.B;
            }
            else if (options == MaskOption.Alpha)
            {
                return mask.A;
            }
            else if (options == MaskOption.RGB)
            {
                return (byte)Math.Round((double)(mask.B + mask.G + mask.R) / 3);
            }
            else if (options == MaskOption.ARGB)
            {
                return (byte)Math.Round((double)(mask.B + mask.G + mask.R + mask.A) / 4);
            }
            else if (options == MaskOption.None)
            {
                return original;
            }
            else if (options == MaskOption.Hue)
            {
                ColorHSV hsv = ColorHSV.FromColor(mask.ToColor());
                return (byte)Math.Round(255.0 * hsv.Hue / 360);
            }
            else if (options == MaskOption.Saturation)
            {
                ColorHSV hsv = ColorHSV.FromColor(mask.ToColor());
                return (byte)Math.Round(255.0 * hsv.Saturation / 100);
            }
            else
            {
                ColorHSV hsv = ColorHSV.FromColor(mask.ToColor());
                return (byte)Math.Round(255.0 * hsv.Value / 100);
            }
        }

        /// <summary>
        /// Same option mapping as CalculateRGB, but rescaled to 0–100, e.g. mask red 128 gives
        /// 12800 / 255 = 50.2, so 50. Saturation and Value come through unscaled.
        /// </summary>
        public byte CalculateSV(byte original, ColorBgra mask, MaskOption options)
        {
            if (options == MaskOption.Red)
            {
                return (byte)Math.Round(100.0 * mask.R / 255);
            }
            else if (options == MaskOption.Green)
            {
                return (byte)Math.Round(100.0 * mask.G / 255);
            }
            else if (options == MaskOption.Blue)
            {
                return (byte)Math.Round(100.0 * mask.B / 255);
            }
            else if (options == MaskOption.Alpha)
            {
                return (byte)Math.Round(100.0 * mask.A / 255);
            }
            else if (options == MaskOption.RGB)
            {
                return (byte)Math.Round(100.0 * (mask.B + mask.G + mask.R) / (255 * 3));
            }
            else if (options == MaskOption.ARGB)
            {
                return (byte)Math.Round(100.0 * (mask.B + mask.G + mask.R + mask.A) / (255 * 4));
            }
            else if (options == MaskOption.None)
            {
                // original is the source saturation or value already cast to byte by Mask.
                return original;
            }
            else if (options == MaskOption.Hue)
            {
                ColorHSV hsv = ColorHSV.FromColor(mask.ToColor());
                return (byte)Math.Round(100.0 * hsv.Hue / 360);
            }
            else if (options == MaskOption.Saturation)
            {
                ColorHSV hsv = ColorHSV.FromColor(mask.ToColor());
                return (byte)hsv.Saturation;
            }
            else
            {
                ColorHSV hsv = ColorHSV.FromColor(mask.ToColor());
                return (byte)hsv.Value;
            }
        }

        /// <summary>
        /// Same option mapping rescaled to 0–360, e.g. mask red 255 gives 360. Hue comes through
        /// unscaled; None returns the source hue.
        /// </summary>
        public int CalculateH(int original, ColorBgra mask, MaskOption options)
        {
            if (options == MaskOption.Red)
            {
                return (int)Math.Round(360.0 * mask.R / 255);
            }
            else if (options == MaskOption.Green)
            {
                return (int)Math.Round(360.0 * mask.G / 255);
            }
            else if (options == MaskOption.Blue)
            {
                return (int)Math.Round(360.0 * mask.B / 255);
            }
            else if (options == MaskOption.Alpha)
            {
                return (int)Math.Round(360.0 * mask.A / 255);
            }
            else if (options == MaskOption.RGB)
            {
                return (int)Math.Round(360.0 * (mask.B + mask.G + mask.R) / (255 * 3));
            }
            else if (options == MaskOption.ARGB)
            {
                return (int)Math.Round(360.0 * (mask.B + mask.G + mask.R + mask.A) / (255 * 4));
            }
            else if (options == MaskOption.None)
            {
                return original;
            }
            else if (options == MaskOption.Hue)
            {
                ColorHSV hsv = ColorHSV.FromColor(mask.ToColor());
                return hsv.Hue;
            }
            else if (options == MaskOption.Saturation)
            {
                ColorHSV hsv = ColorHSV.FromColor(mask.ToColor());
                return (int)Math.Round(360.0 * hsv.Saturation / 100);
            }
            else
            {
                ColorHSV hsv = ColorHSV.FromColor(mask.ToColor());
                return (int)Math.Round(360.0 * hsv.Value / 100);
            }
        }
    }

    /// <summary>
    /// Metadata the host reads through the attribute on ChannelMask.
    /// </summary>
    public class PluginSupportInfo
        : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "DraleLia";
            }
        }

        public string Copyright
        {
            get
            {
                // Takes the first AssemblyCopyrightAttribute on this assembly; if the assembly has
                // none, indexing the empty array throws.
                return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                // The display name is the same resource string used for the menu entry.
                return ChannelMask.StaticName;
            }
        }

        public Version Version
        {
            get
            {
                return new Version(1, 2);
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://paintdotnet.forumer.com/viewtopic.php?f=16&t=22521");
            }
        }
    }
}
