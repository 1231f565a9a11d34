using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    public class Folders094To111Tests
    {
        [Fact]
        public void PrimaryColorDifference_AlphaIsTheMeanDistanceFromThePrimary()
        {
            // Primary black: (100 + 50 + 200) / 3 = 116, so alpha is 139.
            Surface dst = Run("Primary Color Difference", Fill(1, 1, Bgra(200, 50, 100)));
            Assert.Equal(Bgra(200, 50, 100, 139), dst[0, 0]);
        }

        [Fact]
        public void Rainbow_StepsThroughThePhasesAndEveryRowStartsAlike()
        {
            // Width 10: step 1530 / 10 = 153 from red; green fills, then red falls.
            Surface dst = Run("Rainbow", Image(10, 2, (x, y) => Bgra(9, 9, 9, 200)));
            for (int y = 0; y < 2; ++y)
            {
                Assert.Equal(Bgra(0, 153, 255, 200), dst[0, y]);
                Assert.Equal(Bgra(0, 255, 255, 200), dst[1, y]);
                Assert.Equal(Bgra(0, 255, 102, 200), dst[2, y]);
            }
        }

        [Fact]
        public void RectToPolar_ColumnsBecomeAnglesFromTheTopAndRowsRadii()
        {
            Surface src = Image(4, 4, (x, y) => Bgra(x * 60, y * 60, 0));
            Surface dst = Run("Rectangular to Polar Conversion", src);
            Assert.Equal(src[0, 0], dst[2, 2]);
            Assert.Equal(src[3, 2], dst[3, 2]);
            // Radius 4 lies past the last row, which is stretched.
            Assert.Equal(src[0, 3], dst[2, 0]);
        }

        [Fact]
        public void ThreadsMarker_EachRectangleGetsTheNextCounterColour()
        {
            // Eight rows give eight bands; the counter moves on by one per band.
            Surface dst = Run("ThreadsMarker", Fill(1, 8, Bgra(50, 50, 50, 77)), "Amount1=3", "Amount2=0");
            Assert.Equal(3, (dst[0, 1].R - dst[0, 0].R + 255) % 255);
            Assert.Equal(0, dst[0, 5].G);
            Assert.Equal(77, dst[0, 5].A);
        }

        [Fact]
        public void WaterReflection_MirrorsTheRowsAboveTheShore()
        {
            // Shore at row 20; row 25 reads near row 15 (red) and fades to three quarters.
            Surface src = Image(8, 40, (x, y) => y < 22 ? Bgra(0, 0, 255) : Bgra(255, 0, 0));
            Surface dst = Run("Water Reflection", src);
            Assert.Equal(src[3, 10], dst[3, 10]);
            Assert.Equal(Bgra(0, 0, 255, 191), dst[3, 25]);
            // Blur 1 averages nine samples, alpha too.
            Assert.Equal(Bgra(0, 0, 255, 191), Run("Water Reflection", src, "Blur=1")[3, 25]);
        }

        [Fact]
        public void RadialBlurDeluxe_SpinsAroundTheCentre()
        {
            Surface src = Image(9, 9, (x, y) => x == 4 ? Bgra(0, 0, 255) : Bgra(255, 255, 255));
            Effect effect = Effect("Radial Blur Deluxe");
            Assert.Equal("Blurs", effect.SubMenuName);
            Surface dst = Render(effect, Token(effect, src), src);
            Assert.Equal(Bgra(0, 0, 255), dst[4, 4]);
            // Left of the centre the arc stays on white; above it the arc leaves the red column.
            Assert.Equal(Bgra(255, 255, 255), dst[0, 4]);
            Assert.InRange(dst[4, 0].G, 1, 254);
            Assert.Equal(255, dst[4, 0].R);
        }

        [Fact]
        public void Psychedelic_FoldsTheChannelsOnlyOnceOkIsPressed()
        {
            Surface src = Fill(1, 1, Bgra(255, 255, 255));
            Assert.Equal(src[0, 0], Run("Psychedelic", src, "amount1=100", "amount2=1")[0, 0]);
            // Frequency 1 folds white to black; Amount 50 goes half way.
            Assert.Equal(Bgra(0, 0, 0), Run("Psychedelic", src, "render=true", "amount1=100", "amount2=1")[0, 0]);
            Assert.Equal(Bgra(128, 128, 128), Run("Psychedelic", src, "render=true", "amount1=50", "amount2=1")[0, 0]);
        }

        [Fact]
        public void Psychedelic_DialogStartsFromTheFilterDefaults()
        {
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(Effect("Psychedelic"), Fill(4, 4, Bgra(0, 0, 0))))
            {
                EffectConfigToken token = dialog.EffectToken;
                Assert.Equal(false, Field(token, "render"));
                Assert.Equal(50, Field(token, "amount1"));
                Assert.Equal(20, Field(token, "amount2"));
            }
        }

        private static object Field(EffectConfigToken token, string name)
        {
            return token.GetType().GetField(name).GetValue(token);
        }

        [Fact]
        public void TilesR_LaysTheDarkenedGlowOverTheTilesInScreenMode()
        {
            Effect effect = Effect("TilesR");
            Assert.Equal("Distort", effect.SubMenuName);
            // Grey 128: the glow is 128 - 102 = 26, and screen gives 255 - 127 * 229 / 255 = 141.
            Assert.Equal(Bgra(141, 141, 141), Run("TilesR", Fill(6, 6, Bgra(128, 128, 128)))[2, 3]);
            Assert.Equal(Bgra(0, 0, 0), Run("TilesR", Fill(6, 6, Bgra(0, 0, 0)))[5, 5]);
        }
    }
}
