using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    /// <summary>Pellano folders 046, 069, 074, 100; menu names come from each DLL's ini file.</summary>
    public class PellanoTests
    {
        // Grey 100 at the bottom-right corner of a black 3x3 image.
        private static Surface Dot()
        {
            return Image(3, 3, (x, y) => x == 2 && y == 2 ? Bgra(100, 100, 100) : Bgra(0, 0, 0));
        }

        [Fact]
        public void EngraveEmboss_WeighsIntensityAlongTheDiagonal()
        {
            // Width 1: weight (1,1) is 1, (1,0) and (0,1) are 1/√2, the anti-diagonal 0; 127 is flat.
            Surface engraved = Run("Engrave / Emboss", Dot(), "Width=1");
            Assert.Equal(Bgra(227, 227, 227), engraved[1, 1]);
            Assert.Equal(Bgra(197, 197, 197), engraved[1, 2]);
            Assert.Equal(Bgra(127, 127, 127), engraved[2, 2]);
            Surface embossed = Run("Engrave / Emboss", Dot(), "Width=1", "Style=Emboss");
            Assert.Equal(Bgra(27, 27, 27), embossed[1, 1]);
            Assert.Equal(Bgra(57, 57, 57), embossed[1, 2]);
        }

        [Fact]
        public void EngraveEmboss_DialogControlsSetTheToken()
        {
            Effect effect = Effect("Engrave / Emboss");
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(effect, Dot()))
            {
                Assert.Equal("Width", dialog.Controls["HeaderLabelWidth"].Text);
                EffectConfigToken token = dialog.EffectToken;
                Surface wide = Render(effect, token, Dot());
                ((TrackBar)dialog.Controls["TrackBarWidth"]).Value = 1;
                ((RadioButton)dialog.Controls["ButtonEmboss"]).Checked = true;
                Assert.Equal(1, ((NumericUpDown)dialog.Controls["UpDownWidth"]).Value);
                // The first render must not keep the width-3 weights for this one.
                Assert.Equal(Bgra(27, 27, 27), Render(effect, token, Dot())[1, 1]);
                Assert.NotEqual(Bgra(27, 27, 27), wide[1, 1]);
            }
        }

        // Source pixel i (x + 3y) has blue 1 + i; -1 expects a transparent pixel.
        [Theory]
        [InlineData("Horizontal Mirror", new[] { 3, 4, 5, 0, 1, 2 })]
        [InlineData("Vertical Mirror", new[] { 2, 1, 0, 5, 4, 3 })]
        [InlineData("Rotate 180", new[] { 5, 4, 3, 2, 1, 0 })]
        [InlineData("First Diagonal Mirror", new[] { 4, 1, -1, 3, 0, -1 })]
        [InlineData("Second Diagonal Mirror", new[] { 0, 3, -1, 1, 4, -1 })]
        [InlineData("Rotate 90", new[] { 3, 0, -1, 4, 1, -1 })]
        [InlineData("Rotate 270", new[] { 1, 4, -1, 0, 3, -1 })]
        public void MirrorsAndRotations_MapPixelsOfAThreeByTwoImage(string name, int[] expected)
        {
            // Wider than high: the diagonals and quarter turns work in the 2x2 square at the left,
            // and column 2 maps outside the selection.
            Surface src = Image(3, 2, (x, y) => Bgra(1 + x + 3 * y, 0, 0));
            Surface dst = Run(name, src);
            for (int i = 0; i < 6; ++i)
            {
                ColorBgra want = expected[i] < 0 ? ColorBgra.Transparent : src[expected[i] % 3, expected[i] / 3];
                Assert.Equal(want, dst[i % 3, i / 3]);
            }
        }

        [Fact]
        public void Rotate180_TurnsWithinTheSelectionBounds()
        {
            Effect effect = Effect("Rotate 180");
            Surface src = Image(3, 2, (x, y) => Bgra(1 + x + 3 * y, 0, 0));
            Surface dst = Render(effect, null, src, new PdnRegion(new Rectangle(1, 0, 2, 2)));
            Assert.Equal(src[2, 1], dst[1, 0]);
            Assert.Equal(src[1, 0], dst[2, 1]);
            Assert.Equal(src[0, 0], dst[0, 0]);
        }

        [Fact]
        public void Smooth_AveragesTheSelectedNeighbours()
        {
            Surface src = Image(3, 1, (x, y) => Bgra(0, 0, 30 << x));
            Surface all = Run("Smooth", src);
            Assert.Equal(new byte[] { 45, 70, 90 }, new[] { all[0, 0].R, all[1, 0].R, all[2, 0].R });
            // Pixel 2 is outside the selection: it is neither changed nor counted.
            Surface part = Render(Effect("Smooth"), null, src, new PdnRegion(new Rectangle(0, 0, 2, 1)));
            Assert.Equal(new byte[] { 45, 45, 120 }, new[] { part[0, 0].R, part[1, 0].R, part[2, 0].R });
        }
    }
}
