using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    public class Folders004To008Tests
    {
        // A one-row PNG with the given pixels.
        private static string Png(params Color[] pixels)
        {
            string file = TempFile(".png");
            using (Bitmap b = new Bitmap(pixels.Length, 1, PixelFormat.Format32bppArgb))
            {
                for (int x = 0; x < pixels.Length; ++x)
                    b.SetPixel(x, 0, pixels[x]);
                b.Save(file, ImageFormat.Png);
            }
            return file;
        }

        private static byte[] Alphas(Surface s)
        {
            // Only row 0 is read.
            return Enumerable.Range(0, s.Width).Select(x => s[x, 0].A).ToArray();
        }

        [Fact]
        public void AlphaDisplacement_MaskTakesAlphaFromThePatternTiledFromTheSelection()
        {
            string pattern = "PhotoFileName=" + Png(Color.FromArgb(100, 100, 100), Color.FromArgb(200, 200, 200));
            Surface src = Fill(4, 1, Bgra(10, 20, 30, 128));
            // Each alpha is taken from the pattern's brightness, tiled as 100, 200, 100, 200.
            Assert.Equal(new byte[] { 100, 200, 100, 200 }, Alphas(Run("Alpha-Displacement", src, pattern)));
            // Inverted: 255 - 100 = 155 and 255 - 200 = 55.
            Assert.Equal(new byte[] { 155, 55, 155, 55 }, Alphas(Run("Alpha-Displacement", src, pattern, "Invert=true")));
            // 128/255 of the brightness: 50 and 100.
            Assert.Equal(new byte[] { 50, 100, 50, 100 }, Alphas(Run("Alpha-Displacement", src, pattern, "AlphaMix=true")));
            // Only alpha changes; the colour channels are kept.
            Assert.Equal(Bgra(10, 20, 30, 100), Run("Alpha-Displacement", src, pattern)[0, 0]);

            Effect effect = Effect("Alpha-Displacement");
            Surface part = Render(effect, Token(effect, src, pattern), src, new PdnRegion(new Rectangle(1, 0, 3, 1)));
            // The pattern tiles from the selection's left edge at x 1. Pixel 0 lies outside the
            // selection and keeps alpha 128.
            Assert.Equal(new byte[] { 128, 100, 200, 100 }, Alphas(part));
        }

        [Fact]
        public void AlphaDisplacement_MapShiftsByNeutralLevelWithEachEdgeMode()
        {
            // A black pattern shifts every pixel by Xa% of neu: 100% of 1 is one pixel.
            Surface src = Image(4, 1, (x, y) => Bgra(0, 0, 10 * x + 10));
            string[] map = { "PhotoFileName=" + Png(Color.Black), "Masktype=true", "Xa=100", "neu=1" };
            Surface plain = Run("Alpha-Displacement", src, map);
            // The shift is +1, so each pixel samples its right-hand neighbour.
            Assert.Equal(src[1, 0], plain[0, 0]);
            // By default a sample past the right edge is transparent black.
            Assert.Equal(ColorBgra.TransparentBlack, plain[3, 0]);
            // edge2 wraps around, so pixel 3 samples pixel 0.
            Assert.Equal(src[0, 0], Run("Alpha-Displacement", src, map.Concat(new[] { "edge1=false", "edge2=true" }).ToArray())[3, 0]);
            // edge3 clamps, so pixel 3 samples itself.
            Assert.Equal(src[3, 0], Run("Alpha-Displacement", src, map.Concat(new[] { "edge1=false", "edge3=true" }).ToArray())[3, 0]);
        }

        [Fact]
        public void AlphaDisplacement_IgnAndClipFollowThePatternAlpha()
        {
            Surface src = Image(3, 1, (x, y) => Bgra(0, 0, 10 * x + 10));
            string[] clear = { "PhotoFileName=" + Png(Color.FromArgb(0, 0, 0, 0)), "Masktype=true", "Xa=100", "neu=1" };
            // With ign, a fully transparent pattern pixel causes no shift.
            Assert.Equal(src[0, 0], Run("Alpha-Displacement", src, clear.Concat(new[] { "ign=true" }).ToArray())[0, 0]);
            // Without ign, the same transparent pattern still shifts by one.
            Assert.Equal(src[1, 0], Run("Alpha-Displacement", src, clear)[0, 0]);
            // Pattern alpha 155 takes 255 - 155 = 100 off the sampled alpha.
            Surface clipped = Run("Alpha-Displacement", src, "PhotoFileName=" + Png(Color.FromArgb(155, 0, 0, 0)), "Masktype=true", "clip=true");
            // The sampled alpha of 255 drops to 155.
            Assert.Equal(Bgra(0, 0, 10, 155), clipped[0, 0]);
        }

        [Fact]
        public void AlphaDisplacement_DialogEdgeChoiceReachesTheToken()
        {
            Effect effect = Effect("Alpha-Displacement");
            Surface src = Image(4, 1, (x, y) => Bgra(0, 0, 10 * x + 10));
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(effect, src))
            {
                Control[] controls = dialog.Controls.Cast<Control>().ToArray();
                ((TextBox)controls.OfType<TextBox>().Single()).Text = Png(Color.Black);
                controls.OfType<CheckBox>().Single(c => c.Text == "Displacement map").Checked = true;
                NumericUpDown[] numbers = controls.OfType<NumericUpDown>().ToArray();
                // By position, index 0 takes Xa and index 2 takes neu, matching the map test's
                // settings.
                numbers[0].Value = 100;
                numbers[2].Value = 1;
                controls.OfType<RadioButton>().Single(c => c.Text == "Wrap around").Checked = true;
                // With wrap chosen, pixel 3 samples pixel 0, as edge2 does in the map test.
                Assert.Equal(src[0, 0], Render(effect, dialog.EffectToken, src)[3, 0]);
            }
        }

        [Fact]
        public void AlphaMaskTool_AlphaIsTheMaskRedAndNoMaskWritesNothing()
        {
            Surface src = Fill(2, 1, Bgra(10, 20, 30, 200));
            string mask = Png(Color.FromArgb(77, 0, 255), Color.FromArgb(255, 255, 0));
            Surface dst = Run("Alpha-Mask Tool", src, "image=" + mask);
            // Alpha is the mask's red channel (77); green and blue are ignored.
            Assert.Equal(Bgra(10, 20, 30, 77), dst[0, 0]);
            Assert.Equal(Bgra(10, 20, 30, 255), dst[1, 0]);
            // Without a mask file the alpha stays at 200.
            Assert.Equal(Bgra(10, 20, 30, 200), Run("Alpha-Mask Tool", src)[1, 0]);
        }

        [Fact]
        public void AlphaSpace_AveragesTheChannelsWithinTolerance()
        {
            // Distance 50 at tolerance 125 is 40%, and 2.55 * 40 = 102.
            Assert.Equal(102, Run("AlphaSpace", Fill(1, 1, Bgra(205, 205, 205)))[0, 0].A);
            // UseBlack measures the distance from black instead, which is again 50.
            Assert.Equal(102, Run("AlphaSpace", Fill(1, 1, Bgra(50, 50, 50)), "UseBlack=true")[0, 0].A);
            Assert.Equal(102, Run("AlphaSpace", Fill(1, 1, Bgra(0, 0, 205)))[0, 0].A);
            // Only blue within tolerance: (90 * 2 + 102) / 3 = 94 from the pixel's own alpha.
            Assert.Equal(94, Run("AlphaSpace", Fill(1, 1, Bgra(205, 0, 0, 90)))[0, 0].A);
            // No channel of black lies within 125 of white, so the pixel is unchanged.
            Assert.Equal(Bgra(0, 0, 0, 90), Run("AlphaSpace", Fill(1, 1, Bgra(0, 0, 0, 90)))[0, 0]);
        }

        [Fact]
        public void Anaglyph_MixesLeftAndRightEyesInsideThePlacedLeftImage()
        {
            string left = "LeftFile=" + Png(Color.FromArgb(200, 100, 50), Color.FromArgb(10, 20, 30));
            string right = "RightFile=" + Png(Color.FromArgb(1, 2, 3), Color.FromArgb(4, 5, 6), Color.FromArgb(7, 8, 9));
            Surface src = Fill(3, 1, Bgra(0, 0, 0, 77));
            // X0=1 places the two-pixel left image at columns 1 and 2.
            Surface redCyan = Run("Anaglyph from scratch", src, left, right, "X0=1");
            // Column 0 lies outside the left image and becomes white, keeping the source alpha.
            Assert.Equal(Bgra(255, 255, 255, 77), redCyan[0, 0]);
            // Red comes from the left image (200). Green and blue come from the right image's same
            // column (5, 6).
            Assert.Equal(Bgra(6, 5, 200, 77), redCyan[1, 0]);
            // Column 2 takes red 10 from left pixel 1, and green 8 and blue 9 from right pixel 2.
            Assert.Equal(Bgra(9, 8, 10, 77), redCyan[2, 0]);
            // Otherwise green comes from the left image (100), and red and blue from the right
            // image (4, 6).
            Assert.Equal(Bgra(6, 100, 4, 77), Run("Anaglyph from scratch", src, left, right, "X0=1", "IsRedCyan=false")[1, 0]);
            // Grey (200+100+50)/3 = 116 and (4+5+6)/3 = 5, each plus 20.
            Assert.Equal(Bgra(25, 25, 136, 77), Run("Anaglyph from scratch", src, left, right, "X0=1", "IsColor=false", "Brighthness=20")[1, 0]);
            // Contrast 100 is a factor of 4 around mid-grey, clamped.
            Assert.Equal(Bgra(0, 0, 255, 77), Run("Anaglyph from scratch", src, left, right, "X0=1", "Contrast=100")[1, 0]);
            // Without a right image the placed column is black.
            Assert.Equal(Bgra(0, 0, 0, 77), Run("Anaglyph from scratch", src, left)[1, 0]);
        }
    }
}
