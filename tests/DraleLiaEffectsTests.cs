using System.Linq;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PdnHost;
using Xunit;
using static Tests.Host;
using static Tests.DraleLiaLibraryTests;

namespace Tests
{
    /// <summary>054 part 1: Blur Map, Channel Mask, Dots, Fern Fractal, Rounded Rectangle, Selective Palette.</summary>
    public class DraleLiaEffectsTests
    {
        [Fact]
        public void BlurMap_BlursWhereTheMapIsBrightAndCopiesWithoutAMap()
        {
            Effect effect = Effect("Blur Map");
            Surface src = Image(4, 1, (x, y) => Bgra(0, new[] { 0, 100, 200, 40 }[x], 0));
            // The default token has no map, so pixel 1 keeps 100 even with a large blur amount.
            Assert.Equal(100, Render(effect, Token(effect, src, "blurAmount=20"), src)[1, 0].G);

            // Map 2x1 red/black, tiled, channel Red, amount 2: red pixels average x-1..x.
            EffectConfigToken token = Token(effect, src, "blurAmount=2", "mapOption=Red", "fillMode=Tile");
            Set(token, "surface", Image(2, 1, (x, y) => x == 0 ? Bgra(0, 0, 255) : Bgra(0, 0, 0)));
            Surface dst = Render(effect, token, src);
            // The map tiles as red, black, red, black. x0 averages x -1..0 clamped to 0; x1 copies
            // 100; x2 gives (100 + 200) / 2 = 150; x3 copies 40.
            Assert.Equal(new byte[] { 0, 100, 150, 40 }, new[] { dst[0, 0].G, dst[1, 0].G, dst[2, 0].G, dst[3, 0].G });

            // Stretched, the 2-pixel map covers x 0..1 red and 2..3 black.
            EffectHost.SetValues(token, "fillMode=Stretch");
            dst = Render(effect, token, src);
            // x0 gives 0; x1 gives (0 + 100) / 2 = 50; x2 and x3 copy 200 and 40.
            Assert.Equal(new byte[] { 0, 50, 200, 40 }, new[] { dst[0, 0].G, dst[1, 0].G, dst[2, 0].G, dst[3, 0].G });
        }

        [Fact]
        public void ChannelMask_TakesInvertsAndBlendsMaskChannels()
        {
            Effect effect = Effect("Channel Mask");
            Surface src = Fill(1, 1, Bgra(10, 20, 30));
            // Red from the mask's green (200), inverted: 55. Blue from the mask's red (100),
            // blended with the original: (100 + 10) / 2 = 55. Alpha kept.
            EffectConfigToken token = Token(effect, src, "redMaskOption=Green", "redInvert=true",
                "blueMaskOption=Red", "blueBlend=true", "alphaMaskOption=None");
            Set(token, "surface", Fill(1, 1, Bgra(0, 200, 100)));
            Assert.Equal(Bgra(55, 20, 55), Render(effect, token, src)[0, 0]);
            Set(token, "surface", null);
            // Removing the map makes the effect copy the pixel.
            Assert.Equal(Bgra(10, 20, 30), Render(effect, token, src)[0, 0]);
        }

        [Fact]
        public void ChannelMask_HsvUsesItsOwnInvertAndBlendFlags()
        {
            // V 100 inverted is 0 (black); the RGB green/blue flags leave HSV alone.
            Effect effect = Effect("Channel Mask");
            Surface src = Fill(1, 1, Bgra(0, 0, 255));
            EffectConfigToken token = Token(effect, src, "colorSpace=HSV", "alphaMaskOption=None", "valueInvert=true", "greenInvert=true");
            Set(token, "surface", Fill(1, 1, Bgra(0, 0, 0)));
            // If greenInvert touched HSV, V would not come out as 0.
            Assert.Equal(Bgra(0, 0, 0), Render(effect, token, src)[0, 0]);
        }

        [Fact]
        public void Dots_CellCentreKeepsTheColourAndCornersTakeTheBackground()
        {
            Surface src = Fill(20, 20, Bgra(50, 100, 150));
            // (5,5) is a dot centre; (0,0) and (10,19) fall between dots and take the background
            // colour given here.
            Surface dst = Run("Dots", src, "BackColor=#000000FF");
            Assert.Equal(Bgra(50, 100, 150), dst[5, 5]);
            Assert.Equal(Bgra(255, 0, 0), dst[0, 0]);
            Assert.Equal(Bgra(255, 0, 0), dst[10, 19]);
        }

        [Fact]
        public void FernFractal_PlotsOnlyItsColourInsideTheImage()
        {
            Surface src = Fill(40, 40, ColorBgra.White);
            // A thousand iterations, so some points must land inside the 40x40 image.
            Surface dst = Run("Fern Fractal", src, "Iterations=1000", "Color=#0000FF00", "Position=0,0.5");
            var changed = Enumerable.Range(0, 1600).Select(i => dst[i % 40, i / 40]).Where(c => c != ColorBgra.White).ToList();
            Assert.NotEmpty(changed);
            // Every changed pixel is exactly the given colour, with no blending into the white.
            Assert.All(changed, c => Assert.Equal(Bgra(0, 255, 0), c));
            // Zero iterations leave the image as it is.
            Assert.Equal(ColorBgra.White, Run("Fern Fractal", src, "Iterations=0")[20, 20]);
        }

        [Fact]
        public void RoundedRectangle_FillsTheShapeOverTheSource()
        {
            Surface src = Fill(12, 10, Bgra(9, 9, 9));
            // With anti-aliasing off, inside pixels are the exact fill colour and outside pixels
            // are untouched.
            Surface dst = Run("Rounded Rectangle", src, "X=2", "Y=2", "Width=8", "Height=6", "CurveX=4", "CurveY=4", "AntiAlias=false", "Color=#00FF0000");
            Assert.Equal(Bgra(0, 0, 255), dst[5, 4]);
            // (1,1) lies left of and above X=2, Y=2, and (11,9) lies beyond X+Width and Y+Height.
            Assert.Equal(Bgra(9, 9, 9), dst[1, 1]);
            Assert.Equal(Bgra(9, 9, 9), dst[11, 9]);
        }

        [Fact]
        public void SelectivePalette_EmptyPaletteCopiesTheSource()
        {
            Surface src = Fill(2, 2, Bgra(1, 2, 3, 4));
            // With no Colors set, alpha 4 passes through as well.
            Assert.Equal(Bgra(1, 2, 3, 4), Run("Selective Palette", src)[1, 1]);
        }
    }
}
