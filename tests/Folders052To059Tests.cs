using System.Linq;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using Xunit;
using static Tests.Host;

namespace Tests
{
    /// <summary>Folders 052, 053, 055, 057, 058, 059.</summary>
    public class Folders052To059Tests
    {
        /// <summary>
        /// Neither black nor white, so counts of those colours see only what was drawn.
        /// </summary>
        private static readonly ColorBgra Sky = Bgra(255, 224, 208);

        /// <summary>
        /// Counts exact matches of c, alpha included.
        /// </summary>
        private static int Count(Surface s, ColorBgra c)
        {
            int n = 0;
            for (int y = 0; y < s.Height; ++y)
                for (int x = 0; x < s.Width; ++x)
                    if (s[x, y] == c) ++n;
            return n;
        }

        [Fact]
        public void Volutes_DrawsInThePrimaryColourAndDotsInTheSecondary()
        {
            Surface src = Fill(120, 120, Sky);
            Surface plain = Run("Volutes", src);
            Assert.True(Count(plain, ColorBgra.Black) > 100);
            Assert.Equal(0, Count(plain, ColorBgra.White));
            // The top-right corner is left as the source.
            Assert.Equal(Sky, plain[119, 0]);
            Surface dotted = Run("Volutes", src, "tDotMode=Both", "tDotSize=300");
            // Dots in both modes at size 300 are drawn in the secondary white.
            Assert.True(Count(dotted, ColorBgra.White) > 20);
        }

        [Fact]
        public void QuadroInverto_PicksTheXorVariantByTheThirdValue()
        {
            Surface src = Fill(8, 8, Sky);
            // (3^8) + (5^8) = 24: mod 256 is 24, within 128, so x is negated: (-3^8) + (5^8) = 2.
            Assert.Equal(Bgra(2, 2, 2), Run("Render-Quadro inverto", src)[3, 5]);
            // (3^100) + (5^3) = 109: mod 2 is 1, within 1, so x is negated: (-3^100) + (5^3) = -97.
            Assert.Equal(Bgra(159, 159, 159), Run("Render-Quadro inverto", src, "Amount1=100", "Amount2=3", "Amount3=1")[3, 5]);
            // With 100: mod 200 is 109 > 100, so y is negated: 103 + (-5^3) = 95.
            Assert.Equal(Bgra(95, 95, 95), Run("Render-Quadro inverto", src, "Amount1=100", "Amount2=3", "Amount3=100")[3, 5]);
        }

        [Fact]
        public void IntenColor_ModesSwizzleAndOpacity()
        {
            // Intensity (0.114 * 50 + 0.587 * 100 + 0.299 * 200) / 255 = 0.487 multiplies R, G, B.
            Surface src = Fill(1, 1, Bgra(50, 100, 200));
            // Each product is truncated: 50 * 0.487 = 24.35 gives 24, and 100 * 0.487 = 48.7 gives
            // 48.
            Assert.Equal(Bgra(24, 48, 97), Run("IntenColor", src)[0, 0]);
            // Red moves into alpha and is emptied; opacity halves alpha.
            Assert.Equal(Bgra(50, 100, 0, 100), Run("IntenColor", src, "mode=Normal", "swizzleColors=true", "opacity=0.5")[0, 0]);
            // Addition adds 0.487 * 255 = 124.2; red's 324 is held at 255.
            Assert.Equal(Bgra(174, 224, 255), Run("IntenColor", src, "mode=Addition")[0, 0]);
        }

        [Fact]
        public void IntenColor_TheFinalSliderIsTheOpacityTheRenderUses()
        {
            Surface src = Fill(1, 1, Bgra(50, 100, 200));
            Effect effect = Effect("IntenColor");
            using (EffectConfigDialog dialog = PdnHost.EffectHost.CreateDialog(effect, src))
            {
                dialog.Show();
                NumericUpDown number = Controls(dialog).OfType<NumericUpDown>().Single();
                Assert.Equal(255, number.Value);
                ComboBox mode = Controls(dialog).OfType<ComboBox>().Single();
                Assert.Equal("Multiplication", mode.Text);
                // 51 of 255 is opacity 0.2, and the result's alpha becomes 51.
                number.Value = 51;
                Assert.Equal(Bgra(24, 48, 97, 51), Render(effect, dialog.EffectToken, src)[0, 0]);
                dialog.Close();
            }
        }

        [Fact]
        public void KaleidoGen_RepeatsOneSeededAreaEveryOverlayStep()
        {
            Surface src = Fill(40, 40, Bgra(128, 128, 128));
            string[] settings = { "amount1=6", "amount2=10", "amount5=10", "amount4=10", "amount7=6", "amount6=0", "antia=false", "shapes=5", "greyc=true" };
            Surface a = Run("KaleidoGen", src, settings);
            // Shapes reach at most 3 px out of their area, so away from the first row and column
            // of areas every pixel repeats one step on.
            for (int y = 13; y < 23; ++y)
                for (int x = 13; x < 23; ++x)
                    Assert.Equal(a[x, y], a[x + 10, y + 10]);
            // Fewer than all 1600 pixels keep the grey source, so something was drawn.
            Assert.True(Count(a, Bgra(128, 128, 128)) < 1600);
            // greyc=true keeps every channel equal.
            for (int y = 0; y < 40; ++y)
                for (int x = 0; x < 40; ++x)
                    Assert.True(a[x, y].R == a[x, y].G && a[x, y].G == a[x, y].B);

            // The same settings give the same image, pixel for pixel.
            Surface again = Run("KaleidoGen", src, settings);
            // Only amount3 differs, and the output must change.
            Surface other = Run("KaleidoGen", src, settings.Concat(new[] { "amount3=7" }).ToArray());
            Assert.Equal(0, Enumerable.Range(0, 1600).Count(i => a[i % 40, i / 40] != again[i % 40, i / 40]));
            Assert.NotEqual(0, Enumerable.Range(0, 1600).Count(i => a[i % 40, i / 40] != other[i % 40, i / 40]));
        }

        [Fact]
        public void Cutout_PosterisesToTheIntervalAndMakesOpaque()
        {
            Surface src = Fill(1, 1, Bgra(50, 100, 200, 77));
            // The default keeps each channel and sets alpha to opaque.
            Assert.Equal(Bgra(50, 100, 200), Run("Cutout", src)[0, 0]);
            // Each channel drops to a multiple of 60: 50 to 0, 100 to 60, 200 to 180.
            Assert.Equal(Bgra(0, 60, 180), Run("Cutout", src, "Amount=60")[0, 0]);
        }

        [Fact]
        public void InvertoPushing_ShiftsByTheOffsetAndPushes()
        {
            Surface src = Image(6, 6, (x, y) => Bgra(x, y, 10 * x + y));
            Assert.Equal(src[3, 4], Run("Inverto pushing", src)[3, 4]);
            // Corner TL, offset 1: each pixel reads one down and right.
            Assert.Equal(src[3, 4], Run("Inverto pushing", src, "Amount2=1")[2, 3]);
            // Push 1 at (2,2): 2 - (int)ln(4) = 1 on both axes.
            Assert.Equal(src[1, 1], Run("Inverto pushing", src, "Amount3=1")[2, 2]);
        }
    }
}
