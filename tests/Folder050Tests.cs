using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    /// <summary>Folder 050: Color Replace, Bricks, Focal Point, Soften Edges, Varicose, Stencil.</summary>
    public class Folder050Tests
    {
        [Fact]
        public void ColorReplace_ErasesFillsOrExcludesAroundTheWindow()
        {
            // Window 127 +- 63.5 on each channel: grey is inside, red is outside.
            Surface src = Image(2, 1, (x, y) => x == 0 ? Bgra(127, 127, 127) : Bgra(0, 0, 255));
            Surface erased = Run("Color Replace", src);
            Assert.Equal(Bgra(127, 127, 127), erased[0, 0]);
            // The outside pixel keeps its colour and only its alpha is cleared.
            Assert.Equal(Bgra(0, 0, 255, 0), erased[1, 0]);
            // With Fill, the outside pixel is painted opaque black instead of being cleared.
            Assert.Equal(Bgra(0, 0, 0), Run("Color Replace", src, "Fill=true")[1, 0]);
            Surface excluded = Run("Color Replace", src, "Exclude=true");
            // Exclude swaps the roles: the grey pixel inside the window loses its alpha, and red
            // is kept.
            Assert.Equal(Bgra(127, 127, 127, 0), excluded[0, 0]);
            Assert.Equal(Bgra(0, 0, 255), excluded[1, 0]);
        }

        [Fact]
        public void Bricks_BlendsEdgesWithPrimaryAndMortarWithSecondary()
        {
            // The first (staggered) row's brick starts at 0,0 and is 30 x 10; rows 10 and 11 are mortar.
            Surface dst = Run("Bricks", Fill(12, 12, Bgra(100, 100, 100)));
            Assert.Equal(Bgra(50, 50, 50), dst[0, 0]);   // (100 * 128 + 0 * 127) / 255
            Assert.Equal(Bgra(50, 50, 50), dst[0, 5]);   // left edge
            Assert.Equal(Bgra(50, 50, 50), dst[5, 9]);   // bottom edge
            Assert.Equal(Bgra(100, 100, 100), dst[5, 5]); // inside the brick
            Assert.Equal(Bgra(177, 177, 177), dst[5, 10]); // (100 * 128 + 255 * 127) / 255
        }

        [Fact]
        public void FocalPoint_KeepsTheCircleAndBlursBeyondItFromTheChosenPoint()
        {
            // Red 0, 200, 0, 200, ...; a 16 x 1 image puts -1,0 at pixel 0,0 and 1,0 at 16,0.
            Surface src = Image(16, 1, (x, y) => Bgra(0, 0, x % 2 * 200, 90));
            string[] settings = { "Radius=2", "Blur=100", "BlurLimit=2", "Quality=3" };
            Surface left = Run("Focal Point", src, settings.Concat(new[] { "FocalPoint=-1,0" }).ToArray());
            // Pixel 1 is within radius 2 of the focal point at pixel 0, so it keeps its source
            // value.
            Assert.Equal(Bgra(0, 0, 200, 90), left[1, 0]);
            // 12 - 2 = 10 pixels out: inflate 10 * 0.1 = 1, the mean of 200, 0, 200.
            Assert.Equal(Bgra(0, 0, 133, 90), left[12, 0]);
            Surface right = Run("Focal Point", src, settings.Concat(new[] { "FocalPoint=1,0" }).ToArray());
            // Pixel 1 is far from the right-hand focal point and takes the mean of 0, 200, 0.
            Assert.Equal(Bgra(0, 0, 67, 90), right[1, 0]);
            // Pixel 14 lies within radius 2 of pixel 16, so it keeps its source red of 0.
            Assert.Equal(Bgra(0, 0, 0, 90), right[14, 0]);
        }

        [Fact]
        public void FocalPoint_DialogPadSetsTheVectorInTheToken()
        {
            Effect effect = Effect("Focal Point");
            Surface src = Fill(8, 6, Bgra(1, 2, 3));
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(effect, src))
            {
                // The pad is found through its Tag, which must match the property name.
                Control pad = Controls(dialog).First(c => (string)c.Tag == "FocalPoint");
                NumericUpDown[] numbers = Controls(pad).OfType<NumericUpDown>().ToArray();
                numbers[0].Value = 0.5m;
                numbers[1].Value = -0.25m;
                PropertyBasedEffectConfigToken token = (PropertyBasedEffectConfigToken)dialog.EffectToken;
                // The pad's two fields feed the pair in order, x first, then y.
                Assert.Equal(Pair.Create(0.5, -0.25), token.GetProperty("FocalPoint").Value);
            }
        }

        [Fact]
        public void SoftenEdges_MarksBrightPixelsNextToDarkOnes()
        {
            Surface src = Image(4, 1, (x, y) => x < 2 ? Bgra(0, 0, 0) : Bgra(255, 255, 255));
            Surface edges = Run("Soften Edges", src, "EdgeOnly=true");
            // Only pixel 2, the first bright pixel beside a dark one, is marked black; every other
            // pixel is white.
            Assert.Equal(new[] { Bgra(255, 255, 255), Bgra(255, 255, 255), Bgra(0, 0, 0), Bgra(255, 255, 255) },
                Enumerable.Range(0, 4).Select(x => edges[x, 0]).ToArray());
            // Only the edge pixel is averaged: (0 + 255 + 255) / 3.
            Surface soft = Run("Soften Edges", src, "Amount=1");
            Assert.Equal(Bgra(170, 170, 170), soft[2, 0]);
            // Pixel 3 has only bright neighbours, so it is not an edge and stays white.
            Assert.Equal(Bgra(255, 255, 255), soft[3, 0]);
            // Dark pixels are never marked as edges, so they pass through unchanged.
            Assert.Equal(Bgra(0, 0, 0), soft[1, 0]);
        }

        [Fact]
        public void Varicose_EachSeedStartsALineInsideAnOffsetSelection()
        {
            // Spacing 201 - 181 = 20 over columns 20..40 gives two start points, one in 20..29 and
            // one in 30..38; at alpha 255 a line's core is black.
            Effect effect = Effect("Varicose");
            Surface src = Fill(40, 4, Bgra(128, 128, 128));
            PdnRegion selection = new PdnRegion(new Rectangle(20, 0, 20, 4));
            // The counts must hold for every seed, so they cannot hinge on where one seed happens
            // to place its lines.
            for (int seed = 1; seed <= 8; ++seed)
            {
                Surface dst = Render(effect, Token(effect, src, "Frequency=181", "Alpha=255", "Seed=" + seed), src, selection);
                // Row 0 of the selection holds exactly two black line cores, one per start point.
                Assert.Equal(2, Enumerable.Range(20, 20).Count(x => dst[x, 0] == Bgra(0, 0, 0)));
                Assert.Equal(18, Enumerable.Range(20, 20).Count(x => dst[x, 0] == Bgra(128, 128, 128)));
                // Columns 0..19 lie outside the selection and must stay untouched.
                Assert.All(Enumerable.Range(0, 20), x => Assert.Equal(Bgra(128, 128, 128), dst[x, 3]));
            }
        }

        [Fact]
        public void Stencil_ThresholdsTheMeanAgainstTheBias()
        {
            // Means 126, 127, 200 against bias 127.
            Surface src = Image(3, 1, (x, y) => x == 0 ? Bgra(126, 126, 126) : x == 1 ? Bgra(127, 127, 127, 9) : Bgra(200, 200, 200));
            Surface plain = Run("Stencil", src);
            // A mean equal to the bias counts as white, so 127 and 200 go white and only 126 goes
            // black.
            Assert.Equal(new[] { Bgra(0, 0, 0), Bgra(255, 255, 255), Bgra(255, 255, 255) }, new[] { plain[0, 0], plain[1, 0], plain[2, 0] });
            Surface inverted = Run("Stencil", src, "Invert=true");
            Assert.Equal(new[] { Bgra(255, 255, 255), Bgra(0, 0, 0), Bgra(0, 0, 0) }, new[] { inverted[0, 0], inverted[1, 0], inverted[2, 0] });
        }
    }
}
