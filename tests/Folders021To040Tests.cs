using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using Xunit;
using static Tests.Host;

namespace Tests
{
    public class Folders021To040Tests
    {
        // Each pixel names its own place: blue = x, green = y.
        static Surface Coords(int size)
        {
            return Image(size, size, (x, y) => Bgra(x, y, 0));
        }

        [Fact]
        public void InvertoPushingKaleidoscope_CornerPicksThePushSigns()
        {
            // 8x8, centre (4,4): at (1,1) k = l = sqrt 3, times zoom 200 / 10 gives 34; the push
            // ln 3 * 20 gives 21; shifting by the zoom 200 and wrapping by 8 gives the source place.
            Assert.Equal(Bgra(7, 7, 0), Run("Inverto pushing Kaleidoscope", Coords(8))[1, 1]);
            Assert.Equal(Bgra(5, 5, 0), Run("Inverto pushing Kaleidoscope", Coords(8), "Amount1=1")[1, 1]);
        }

        [Fact]
        public void MultiploUniqua_SineOfTheWholeQuotient()
        {
            // R 64 / 32 = 2: sin 2 * 255 = 231; G 128 / 32 = 4: sin 4 < 0 gives 0; B 32 / 32 = 1: 214.
            Surface src = Fill(1, 1, Bgra(32, 128, 64, 90));
            Assert.Equal(Bgra(214, 0, 231, 90), Run("Multiplo uniqua", src)[0, 0]);
            Assert.Equal(214, Run("Multiplo uniqua", src, "Amount1=64")[0, 0].R);
        }

        [Fact]
        public void PsMega_WeighsPrimaryAndSecondaryByDistance()
        {
            // Black pixel: d1 = 0, d2 = 765, so m2 = Amount2 and the channel is m2 * 255 / Amount3.
            Surface src = Image(2, 1, (x, y) => x == 0 ? Bgra(0, 0, 0) : Bgra(255, 255, 255));
            Surface dst = Run("PS Mega", src);
            Assert.Equal(Bgra(51, 51, 51), dst[0, 0]);
            Assert.Equal(Bgra(0, 0, 0), dst[1, 0]);
            Assert.Equal(Bgra(255, 255, 255), Run("PS Mega", src, "Amount2=100", "Amount3=100")[0, 0]);
        }

        [Fact]
        public void PsOnly_TakesTheNearerOfPrimaryAndSecondary()
        {
            Surface src = Image(2, 1, (x, y) => x == 0 ? Bgra(10, 20, 30) : Bgra(200, 200, 200, 200));
            Surface dst = Run("PS Only", src);
            Assert.Equal(Bgra(0, 0, 0), dst[0, 0]);
            Assert.Equal(Bgra(255, 255, 255), dst[1, 0]);
        }

        [Fact]
        public void Water_ShiftsRowsAndWrapsOnce()
        {
            Surface src = Image(8, 8, (x, y) => Bgra(0, 0, 10 * y));
            Assert.Equal(Bgra(0, 0, 30), Run("Water", src, "Amount1=0", "Amount2=0")[2, 3]);
            // y 1: 1 - sin 20 * 5 = -3.56, wrapped by 8 to 4.44: between rows 4 and 5.
            Assert.Equal(Bgra(0, 0, 44), Run("Water", src, "Amount2=0")[2, 1]);
        }

        [Fact]
        public void QuadroDisorterB_XorsAndWrapsIntoTheSelection()
        {
            // Defaults: x ^ (4 * 2), y ^ (4 * 2).
            Assert.Equal(Bgra(9, 10, 0), Run("Quadro Disorter B", Coords(16))[1, 2]);
            Assert.Equal(Bgra(0, 0, 0), Run("Quadro Disorter B", Coords(16), "Amount1=1", "Amount3=1")[1, 2]);
            // 5 ^ 8 = 13 lies past 12, so it wraps to 1.
            Assert.Equal(Bgra(1, 1, 0), Run("Quadro Disorter B", Coords(12))[5, 5]);
        }

        [Fact]
        public void QuadroDisorter_WithoutTurnSwapsXorPairs()
        {
            // Variant 0: cos 1, sin 0, so x' = 2x - (x ^ 1) and y stays.
            Surface dst = Run("Quadro Disorter", Coords(8), "Amount1=1", "Amount2=0", "Amount3=0");
            Assert.Equal(Bgra(1, 3, 0), dst[2, 3]);
            Assert.Equal(Bgra(4, 3, 0), dst[3, 3]);
        }

        [Fact]
        public void RenderBorder_PaintsStraightBandsWithoutVariation()
        {
            Surface dst = Run("Render-Border", Fill(8, 8, Bgra(255, 255, 255)), "Amount1=2", "Amount2=0");
            Assert.Equal(Bgra(0, 0, 0), dst[1, 4]);
            Assert.Equal(Bgra(255, 255, 255), dst[2, 4]);
            Assert.Equal(Bgra(255, 255, 255), dst[6, 4]);
            Assert.Equal(Bgra(0, 0, 0), dst[7, 4]);
            Assert.Equal(Bgra(0, 0, 0), dst[4, 0]);
        }

        [Fact]
        public void RenderQuadroBumperoo_PicksTheShadeByTheBand()
        {
            // (0,0): 8 + 8 = 16 lies in the band, so the negated shade 16; (1,0): -9 + 8 = 255
            // does not, so the plain shade 9 + 8 = 17.
            Surface dst = Run("Render-Quadro bumperoo", Fill(2, 1, Bgra(1, 2, 3, 4)));
            Assert.Equal(Bgra(16, 16, 16), dst[0, 0]);
            Assert.Equal(Bgra(17, 17, 17), dst[1, 0]);
        }

        [Fact]
        public void RgbTricks_InvertMirrorAndSwap()
        {
            Surface src = Image(2, 1, (x, y) => x == 0 ? Bgra(10, 20, 30, 40) : Bgra(0, 0, 99));
            Assert.Equal(Bgra(10, 20, 225, 40), Run("RGB tricks", src, "Amount1=1")[0, 0]);
            Assert.Equal(Bgra(10, 20, 99, 40), Run("RGB tricks", src, "Amount1=2")[0, 0]);
            // Blue trick 4 swaps blue and red, as red and green trick 5 do.
            Assert.Equal(Bgra(30, 20, 10, 40), Run("RGB tricks", src, "Amount3=4")[0, 0]);
            // The mirror stays within a selection that starts at column 1.
            Effect effect = Effect("RGB tricks");
            Surface wide = Image(3, 1, (x, y) => x == 0 ? Bgra(0, 0, 5) : src[x - 1, 0]);
            Surface dst = Render(effect, Token(effect, wide, "Amount1=2"), wide, new PdnRegion(new System.Drawing.Rectangle(1, 0, 2, 1)));
            Assert.Equal(Bgra(10, 20, 99, 40), dst[1, 0]);
        }

        [Fact]
        public void StrangeBulger_CurveAtAngleZero()
        {
            // Centre 4: x = (4 - 1)^2 / 4 = 2, y = 2^2 / 4 = 1, then x = 1 + (1 - 2) = 0 and
            // y = 2 + (2 - 1) = 3.
            Assert.Equal(Bgra(0, 3, 0), Run("Strange Bulger", Coords(8), "Angle=0")[1, 2]);
        }

        [Fact]
        public void StrangeBulgerKaleidoscope_ZoomCurveAndWrap()
        {
            // (1,1): sqrt 3 * 200 / 10 = 34; x = (4 - 34)^2 / 4 = 225, y = 34^2 / 4 = 289; then
            // 34 - 191 = -157 and 34 - 255 = -221, wrapped by 8 to 3 and 3.
            Assert.Equal(Bgra(3, 3, 0), Run("Strange Bulger Kaleidoscope", Coords(8))[1, 1]);
        }

        [Theory]
        [InlineData("Inverto pushing Kaleidoscope")]
        [InlineData("Quadro Disorter B")]
        [InlineData("Quadro Disorter")]
        [InlineData("Strange Bulger")]
        [InlineData("Strange Bulger Kaleidoscope")]
        public void Wrapping_KeepsEverySampleInASelectionAwayFromTheOrigin(string name)
        {
            // The selection covers 4..9 on both axes; wrapping by its width and height keeps
            // every sample there.
            Effect effect = Effect(name);
            Surface dst = Render(effect, Token(effect, Coords(12)), Coords(12), new PdnRegion(new Rectangle(4, 4, 6, 6)));
            for (int y = 4; y < 10; ++y)
                for (int x = 4; x < 10; ++x)
                {
                    Assert.InRange(dst[x, y].B, 4, 9);
                    Assert.InRange(dst[x, y].G, 4, 9);
                }
        }

        [Fact]
        public void Bevel_BlendsEdgesTowardPrimaryAndSecondary()
        {
            Surface dst = Run("Bevel", Fill(20, 20, Bgra(100, 100, 100)), "Amount1=3", "Amount2=100");
            // Top, 1 from the edge: ratio (0.05 + 1/3) * 0.35 = 0.134 of the pixel, the rest black.
            Assert.Equal(Bgra(13, 13, 13), dst[10, 1]);
            // Bottom, 2 from the edge: ratio 0.251 of the pixel, the rest white.
            Assert.Equal(Bgra(216, 216, 216), dst[10, 18]);
            Assert.Equal(Bgra(100, 100, 100), dst[10, 10]);
            // Depth 0: the edge row's ratio 0 / 0 counts as 1, which keeps the pixel.
            Assert.Equal(Bgra(100, 100, 100), Run("Bevel", Fill(20, 20, Bgra(100, 100, 100)), "Amount1=0")[10, 0]);
        }

        [Fact]
        public void Border_SolidAndDashed()
        {
            Surface src = Fill(12, 12, Bgra(255, 255, 255));
            Surface solid = Run("Border", src, "Amount1=2");
            Assert.Equal(Bgra(0, 0, 0), solid[1, 5]);
            Assert.Equal(Bgra(0, 0, 0), solid[5, 2]);
            Assert.Equal(Bgra(255, 255, 255), solid[5, 3]);
            Assert.Equal(Bgra(255, 255, 255), solid[5, 5]);
            // Dashed, thickness 4: half as wide, dashes 4 long from row 2.
            Surface dashed = Run("Border", src, "Amount1=4", "Amount2=3");
            Assert.Equal(Bgra(0, 0, 0), dashed[0, 3]);
            Assert.Equal(Bgra(255, 255, 255), dashed[0, 6]);
            Assert.Equal(Bgra(255, 255, 255), dashed[2, 3]);
        }

        [Fact]
        public void CellMaker_HardAndRoundedCells()
        {
            Surface src = Fill(8, 8, Bgra(255, 255, 255));
            // Cells 3 apart, two each way, sharing their outlines; the grid spans every band.
            Surface hard = Run("CellMaker", src, "Amount1=2", "Amount2=2");
            foreach (var p in new[] { new[] { 1, 0 }, new[] { 3, 1 }, new[] { 6, 2 }, new[] { 1, 3 }, new[] { 4, 6 } })
                Assert.Equal(Bgra(0, 0, 0), hard[p[0], p[1]]);
            Assert.Equal(Bgra(255, 255, 255), hard[1, 1]);
            Assert.Equal(Bgra(255, 255, 255), hard[7, 1]);
            Surface round = Run("CellMaker", src, "Amount1=4", "Amount2=4", "Amount3=2");
            Assert.Equal(Bgra(0, 0, 0), round[1, 1]);
            Assert.Equal(Bgra(0, 0, 0), round[2, 0]);
            Assert.Equal(Bgra(255, 255, 255), round[0, 0]);
        }

        [Fact]
        public void Stretch_EnlargesFromTheOrigin()
        {
            Surface dst = Run("Stretch", Coords(4), "Amount1=2", "Amount2=3");
            Assert.Equal(Bgra(1, 0, 0), dst[3, 2]);
            Assert.Equal(Bgra(1, 1, 0), dst[2, 3]);
        }

        [Fact]
        public void ColorModulo_ChannelsFromThePlace()
        {
            Surface dst = Run("ColorModulo", Fill(8, 8, Bgra(50, 50, 50, 77)), "Amount1=3", "Amount2=4", "Amount3=5");
            Assert.Equal(Bgra(3, 2, 1, 77), dst[7, 6]);
        }

        [Fact]
        public void AmountDialogs_FirstTokensHoldTheDefaults()
        {
            Surface src = Fill(2, 2, Bgra(0, 0, 0));
            ThreeAmountsConfigToken three = (ThreeAmountsConfigToken)Token(Effect("Inverto pushing Kaleidoscope"), src);
            Assert.Equal(new[] { 4, 200, 20 }, new[] { three.Amount1, three.Amount2, three.Amount3 });
            TwoAmountsConfigToken two = (TwoAmountsConfigToken)Token(Effect("Bevel"), src);
            Assert.Equal(new[] { 7, 20 }, new[] { two.Amount1, two.Amount2 });
            Assert.Equal(45.0, ((EdgeDetectConfigToken)Token(Effect("Strange Bulger"), src)).Angle);
            Assert.Null(Token(Effect("PS Only"), src));
        }
    }
}
