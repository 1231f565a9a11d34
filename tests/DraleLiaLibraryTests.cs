using System.Drawing;
using System.Drawing.Imaging;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    /// <summary>
    /// 051 DraleLiaCommon and 060 DraleLiaResources are libraries: their rules are reached through
    /// the 054 effects that rest on them.
    /// </summary>
    public class DraleLiaLibraryTests
    {
        internal static void Set(EffectConfigToken token, string field, object value)
        {
            token.GetType().GetField(field).SetValue(token, value);
        }

        [Fact]
        public void ColorHsv_RoundTripKeepsHuesAbove255AndTruncatesBack()
        {
            // Channel Mask in HSV with every channel "None" converts to HSV and back: RGB
            // (255, 0, 128) is hue 330, S 100, V 100; sector 5 at 0.5 gives blue 0.5 * 255 = 127.
            Effect effect = Effect("Channel Mask");
            Surface src = Fill(1, 1, Bgra(128, 0, 255));
            EffectConfigToken token = Token(effect, src, "colorSpace=HSV", "alphaMaskOption=None");
            Set(token, "surface", Fill(1, 1, Bgra(0, 0, 0)));
            Assert.Equal(Bgra(127, 0, 255), Render(effect, token, src)[0, 0]);
        }

        [Fact]
        public void Dithering_CarriesNegativeErrorAndOrdersByBayerMatrix()
        {
            // Grey 160 against black and white: 160 -> white (error -95); the next pixel gets
            // 160 - round(95 * 7/16) = 118 -> black (error +118); then 160 + 52 = 212 -> white;
            // then 160 - round(43 * 7/16) = 141 -> white.
            Effect effect = Effect("Selective Palette");
            Surface src = Fill(4, 1, Bgra(160, 160, 160));
            EffectConfigToken token = Token(effect, src, "DitherMethod=FloydSteinberg");
            Set(token, "Colors", new[] { ColorBgra.Black, ColorBgra.White });
            Surface fs = Render(effect, token, src);
            Assert.Equal(new byte[] { 255, 0, 255, 255 }, new[] { fs[0, 0].R, fs[1, 0].R, fs[2, 0].R, fs[3, 0].R });

            // Bayer: 160 - 80 + 160 * t; t = 1/65 at (0,0) gives 82 -> black, t = 33/65 at (1,0)
            // gives 161 -> white.
            EffectHost.SetValues(token, "DitherMethod=Bayer");
            Surface bayer = Render(effect, token, src);
            Assert.Equal(ColorBgra.Black, bayer[0, 0]);
            Assert.Equal(ColorBgra.White, bayer[1, 0]);
        }

        [Fact]
        public void ColorMatcher_PicksTheNearestPaletteColour()
        {
            Effect effect = Effect("Selective Palette");
            Surface src = Image(3, 1, (x, y) => new[] { Bgra(20, 200, 30), Bgra(120, 110, 100), Bgra(250, 10, 240) }[x]);
            EffectConfigToken token = Token(effect, src, "DitherMethod=Threshold");
            Set(token, "Colors", new[] { Bgra(0, 255, 0), Bgra(128, 128, 128), Bgra(255, 0, 255) });
            Surface dst = Render(effect, token, src);
            Assert.Equal(Bgra(0, 255, 0), dst[0, 0]);
            Assert.Equal(Bgra(128, 128, 128), dst[1, 0]);
            Assert.Equal(Bgra(255, 0, 255), dst[2, 0]);
        }

        [Fact]
        public void Pdnio_LoadsTheMapFileThroughTheFileTypesIntoTheDialogToken()
        {
            // The Blur Map dialog opens the file named in the token (PDNIO through the built-in
            // PNG file type), shows it, picks layer 0 and hands that layer's surface to the effect.
            string map = TempFile(".png");
            using (Bitmap b = new Bitmap(2, 1, PixelFormat.Format32bppArgb))
            {
                b.SetPixel(0, 0, Color.White);
                b.SetPixel(1, 0, Color.Black);
                b.Save(map, ImageFormat.Png);
            }
            Effect effect = Effect("Blur Map");
            Surface src = Image(4, 1, (x, y) => Bgra(new[] { 0, 100, 200, 40 }[x], 0, 0));
            EffectConfigDialog dialog = EffectHost.CreateDialog(effect, src);
            EffectConfigToken token = (EffectConfigToken)dialog.EffectToken.Clone();
            Set(token, "lastFileName", map);
            Set(token, "blurAmount", 2.0);
            dialog.EffectToken = token;
            Surface loaded = (Surface)token.GetType().GetField("surface").GetValue(dialog.EffectToken);
            Assert.Equal(ColorBgra.White, loaded[0, 0]);
            Assert.Equal(ColorBgra.Black, loaded[1, 0]);
            // Tiled map: white pixels blur over x-1..x ((0 + 0) / 1 and (100 + 200) / 2), black ones copy.
            Surface dst = Render(effect, dialog.EffectToken, src);
            Assert.Equal(new byte[] { 0, 100, 150, 40 }, new[] { dst[0, 0].B, dst[1, 0].B, dst[2, 0].B, dst[3, 0].B });
            dialog.Dispose();
        }
    }
}
