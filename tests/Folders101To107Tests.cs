using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    public class Folders101To107Tests
    {
        // A 9x9 image of one colour with a white pixel in the middle; glows of size 3 at 100%.
        static Surface Spark(int grey)
        {
            return Image(9, 9, (x, y) => x == 4 && y == 4 ? Bgra(255, 255, 255) : Bgra(grey, grey, grey));
        }

        static readonly string[] OneGlow = { "threshold=150", "probability=100", "minSize=3", "maxSize=3" };

        [Fact]
        public void Glitter_DrawsAFadingGlowOnBrightPixels()
        {
            // Circle: fade 1 - distance/3, white scaled by it: distance 1 gives 170, distance 3 nothing.
            Surface dst = Run("Glitter", Spark(0), OneGlow.Concat(new[] { "shape=0", "blendMode=0" }).ToArray());
            Assert.Equal(Bgra(255, 255, 255), dst[4, 4]);
            Assert.Equal(Bgra(170, 170, 170), dst[5, 4]);
            Assert.Equal(Bgra(134, 134, 134), dst[5, 5]);
            Assert.Equal(Bgra(0, 0, 0), dst[7, 4]);
        }

        [Fact]
        public void Glitter_BlendModesAndShapes()
        {
            int[] expected = { 170, 255, 0, 255, 135, 146 };
            for (int mode = 0; mode < expected.Length; ++mode)
            {
                Surface dst = Run("Glitter", Spark(100), OneGlow.Concat(new[] { "shape=0", "blendMode=" + mode }).ToArray());
                Assert.Equal(expected[mode], dst[5, 4].R);
            }
            // (6,4) is two steps along an axis, (5,5) one step on the diagonal.
            Func<int, Surface> shape = s => Run("Glitter", Spark(0), OneGlow.Concat(new[] { "shape=" + s, "blendMode=0" }).ToArray());
            Assert.Equal(new byte[] { 85, 134 }, new[] { shape(0)[6, 4].R, shape(0)[5, 5].R });
            Assert.Equal(new byte[] { 85, 85 }, new[] { shape(1)[6, 4].R, shape(1)[5, 5].R });
            Assert.Equal(new byte[] { 0, 85 }, new[] { shape(7)[6, 4].R, shape(7)[5, 5].R });
        }

        [Fact]
        public void Glitter_DialogKeepsTheTokensShape()
        {
            // The dialog marks the token's shape (Diamond) in its list; reading the dialog back must keep it.
            Surface src = Spark(0);
            Effect effect = Effect("Glitter");
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(effect, src))
            {
                dialog.FinishTokenUpdate();
                EffectConfigToken token = dialog.EffectToken;
                EffectHost.SetValues(token, OneGlow);
                Surface dst = Render(effect, token, src);
                // Diamond added to black; without a shape every pixel of the box would be white.
                Assert.Equal(85, dst[6, 4].R);
                Assert.Equal(85, dst[5, 5].R);
            }
        }

        [Fact]
        public void Stars_EveryPickedPixelTakesThePrimaryColourDarkened()
        {
            Surface src = Fill(3, 3, Bgra(200, 150, 100, 0));
            Assert.Equal(Bgra(0, 0, 0), Run("Stars", src, "Amount1=10000", "Amount2=1", "Amount3=0")[1, 1]);
            Assert.Equal(src[1, 1], Run("Stars", src, "Amount1=0")[1, 1]);
        }

        [Fact]
        public void Specular_FlatSurfaceReflectsHalfTheLight()
        {
            // Normal straight up, light 30 degrees high, camera overhead: the reflection is 0.5.
            Assert.Equal(Bgra(127, 127, 127), Run("Specular", Fill(4, 4, Bgra(9, 9, 9)))[1, 1]);
            // Light overhead reflects fully (primary, black); Flip turns it to the secondary.
            Assert.Equal(Bgra(0, 0, 0), Run("Specular", Fill(4, 4, Bgra(9, 9, 9)), "Amount2=90")[1, 1]);
            Assert.Equal(Bgra(255, 255, 255), Run("Specular", Fill(4, 4, Bgra(9, 9, 9)), "Amount2=90", "Amount11=true")[1, 1]);
        }

        [Fact]
        public void Specular_NeighboursWrapInsideAnOffsetSelection()
        {
            // Left half high, right half low and selected: the selection is flat, as if alone.
            Surface src = Image(8, 2, (x, y) => x < 4 ? Bgra(0, 0, 255) : Bgra(0, 0, 0));
            Effect effect = Effect("Specular");
            Surface dst = Render(effect, Token(effect, src), src, new PdnRegion(new Rectangle(4, 0, 4, 2)));
            Assert.Equal(Bgra(127, 127, 127), dst[4, 0]);
            Assert.Equal(Bgra(127, 127, 127), dst[7, 1]);
            Assert.Equal(src[0, 0], dst[0, 0]);
        }

        [Fact]
        public void SpiroShapes_RaysLinesAndDots()
        {
            Surface src = Fill(41, 41, Bgra(255, 255, 255));
            Func<int, Surface> draw = option => Run("SpiroShapes", src, "DisplayOption=" + option);
            Func<Surface, int> dark = s => Enumerable.Range(0, 41 * 41).Count(i => s[i % 41, i / 41].R < 128);
            Surface rays = draw(3);
            Assert.Equal(Bgra(0, 0, 0), rays[20, 20]);
            Assert.Equal(Bgra(255, 255, 255), rays[0, 0]);
            Assert.True(dark(draw(2)) < dark(draw(1)) && dark(draw(1)) < dark(rays));
        }

        [Fact]
        public void SR_KeysBlueAndFeathersItsEdge()
        {
            Surface src = Image(3, 1, (x, y) => x == 0 ? Bgra(255, 0, 0) : x == 1 ? Bgra(120, 100, 100) : Bgra(100, 100, 100));
            Surface dst = Run("SR", src);
            Assert.Equal(Bgra(255, 0, 0, 0), dst[0, 0]);
            // Bluish next to the key: alpha 255 - 40 - 20 + 2*20, blue less half its excess.
            Assert.Equal(Bgra(110, 100, 100, 235), dst[1, 0]);
            Assert.Equal(Bgra(100, 100, 100), dst[2, 0]);
        }

        [Fact]
        public void SR_NeighbourWindowCrossesRenderBands()
        {
            // The host renders 16 rows in bands of 2: row 1 must still see the key in row 2.
            Surface src = Image(1, 16, (x, y) => y == 2 ? Bgra(255, 0, 0) : y == 1 ? Bgra(120, 100, 100) : Bgra(100, 100, 100));
            Assert.Equal(Bgra(110, 100, 100, 235), Run("SR", src)[0, 1]);
        }

        [Fact]
        public void StockOrganiser_BlendsOrMasksWithTheStockPicture()
        {
            string userData = Path.Combine(Path.GetTempPath(), "pdntest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(userData, "Stock"));
            using (Bitmap b = new Bitmap(4, 2, PixelFormat.Format32bppArgb))
            {
                for (int y = 0; y < 2; ++y)
                    for (int x = 0; x < 4; ++x)
                        b.SetPixel(x, y, x < 2 ? Color.FromArgb(0, 255, 0) : Color.FromArgb(255, 128, 0));
                b.Save(Path.Combine(userData, "Stock", "halves.png"), ImageFormat.Png);
            }
            // The source is made first: the host's first use sets the user-data folder to its own.
            Surface src = Fill(4, 2, Bgra(200, 100, 50));
            string old = PdnInfo.UserDataPath;
            PdnInfo.UserDataPath = userData;
            try
            {
                Surface multiply = Run("Stock Organiser", src, "StockImage=halves.png", "BlendMode=1");
                Assert.Equal(Bgra(0, 100, 0), multiply[0, 0]);
                Assert.Equal(Bgra(0, 50, 50), multiply[3, 1]);
                Surface mask = Run("Stock Organiser", src, "StockImage=halves.png", "StockIsMask=true", "MaskChannel=1", "IsMaskInvert=true");
                Assert.Equal(Bgra(200, 100, 50, 0), mask[0, 0]);
                Assert.Equal(Bgra(200, 100, 50, 127), mask[3, 1]);
                // No stock picture chosen: the image is left as it is.
                Assert.Equal(src[0, 0], Run("Stock Organiser", src)[0, 0]);
            }
            finally
            {
                PdnInfo.UserDataPath = old;
            }
        }

        [Fact]
        public void TargetPanel_MovesCapturedPixelsTowardTheTarget()
        {
            // Blue 100 moves a quarter of the way to 200; blue 99 is below the capture range.
            Surface src = Image(2, 1, (x, y) => x == 0 ? Bgra(100, 50, 200) : Bgra(99, 50, 200));
            Surface dst = Run("Target Panel", src, "Amount1=100", "Amount9=200", "Amount10=250");
            Assert.Equal(Bgra(125, 50, 200), dst[0, 0]);
            Assert.Equal(Bgra(99, 50, 200), dst[1, 0]);
        }
    }
}
