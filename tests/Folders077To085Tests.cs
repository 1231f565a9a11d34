using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    /// <summary>Folders 077 (Dents), 082 (Octagonal), 083 (Olden), 084 (Channel Mix, Alpha Mixer), 085 (PDNWatermark).</summary>
    public class Folders077To085Tests
    {
        private static T Find<T>(Control dialog, string name) where T : Control
        {
            // Children are searched too. A missing name throws an index error, and the wrong
            // control type throws on the cast.
            return (T)dialog.Controls.Find(name, true)[0];
        }

        private static Surface Gradient(int w, int h)
        {
            // Blue runs 0..255 across and green 0..255 down. A width or height of 1 divides by
            // zero.
            return Image(w, h, (x, y) => Bgra(x * 255 / (w - 1), y * 255 / (h - 1), 128));
        }

        [Fact]
        public void Dents_NoAmountKeepsTheImageAndTheSeedPicksThePattern()
        {
            Surface src = Gradient(24, 24);
            Surface still = Run("Dents", src, "Amount=0", "Quality=1");
            // With amount 0 every pixel must match exactly, not just nearly.
            Assert.True(Enumerable.Range(0, 24 * 24).All(i => still[i % 24, i / 24] == src[i % 24, i / 24]));

            Surface a = Run("Dents", src, "Amount=100", "Scale=8", "Seed=1");
            Surface b = Run("Dents", src, "Amount=100", "Scale=8", "Seed=2");
            Assert.Contains(Enumerable.Range(0, 24 * 24), i => a[i % 24, i / 24] != src[i % 24, i / 24]);
            // Different seeds must give different patterns.
            Assert.Contains(Enumerable.Range(0, 24 * 24), i => a[i % 24, i / 24] != b[i % 24, i / 24]);
            // The same seed must give the same pixel again.
            Assert.Equal(a[5, 7], Run("Dents", src, "Amount=100", "Scale=8", "Seed=1")[5, 7]);
        }

        [Fact]
        public void Dents_EdgeBehaviourDecidesWhatComesFromOutside()
        {
            Surface src = Fill(12, 12, Bgra(10, 20, 30));
            string[] far = { "Amount=200", "Scale=40", "Quality=1" };
            // Displacement this large reaches outside the image. With the default edge behaviour
            // every sample still finds the single fill colour.
            Surface clamp = Run("Dents", src, far);
            Surface clear = Run("Dents", src, far.Concat(new[] { "EdgeBehaviour=Transparent" }).ToArray());
            Assert.True(Enumerable.Range(0, 144).All(i => clamp[i % 12, i / 12] == Bgra(10, 20, 30)));
            // Transparent edges let some pixels pick up alpha 0 from outside.
            Assert.Contains(Enumerable.Range(0, 144), i => clear[i % 12, i / 12].A == 0);
        }

        [Fact]
        public void Dents_DialogControlsWriteTheTokenAndResetRestoresIt()
        {
            Effect effect = Effect("Dents");
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(effect, Gradient(8, 8)))
            {
                int changes = 0;
                dialog.EffectTokenChanged += (s, e) => ++changes;
                dialog.Show();
                // The token is read once. The checks below rely on the dialog changing this same
                // object.
                dynamic token = dialog.EffectToken;
                Find<TrackBar>(dialog, "trkAmount").Value = 120;
                Assert.Equal(120, token.Amount);
                Assert.Equal(120m, Find<NumericUpDown>(dialog, "spinAmount").Value);
                // Moving the track bar raises exactly one change event and mirrors the value into
                // the spin box.
                Assert.Equal(1, changes);
                Find<Button>(dialog, "btnResetAmount").PerformClick();
                // Reset restores 50 and raises one more event.
                Assert.Equal(50, token.Amount);
                Assert.Equal(50, Find<TrackBar>(dialog, "trkAmount").Value);
                Assert.Equal(2, changes);
                dialog.Close();
            }
        }

        [Fact]
        public void Octagonal_MattesReshapesAndFeathersTheRegion()
        {
            Effect effect = Effect("Octagonal/quad reshape/matte");
            Surface src = Gradient(8, 8);
            dynamic token = Token(effect, src);
            // The default quad leaves even the far corner unchanged.
            Assert.Equal(src[7, 7], Render(effect, token, src)[7, 7]);
            // The quad's right side moved to the middle: the left half remains.
            token.verts[1].x = 0.5f;
            token.verts[2].x = 0.5f;
            Surface matte = Render(effect, token, src);
            Assert.Equal(src[3, 2], matte[3, 2]);
            // Column 4 starts at x = 0.5, on the moved edge, so it is cleared.
            Assert.Equal(0, matte[4, 2].A);
            // Reshape squeezes the whole image into that half: column 3, row 2 (0.375, 0.25) shows 0.75 * 7 = 5, 0.25 * 7 = 1.
            token.Matte = false;
            Assert.Equal(src[5, 1], Render(effect, token, src)[3, 2]);

            Surface feathered = Run("Octagonal/quad reshape/matte", src, "Feather=true", "FeatherRadius=2");
            // Alpha reads 0, 127, 255 and 127 across row 4, with full alpha in the middle.
            Assert.Equal(new byte[] { 0, 127, 255, 127 }, new[] { feathered[0, 4].A, feathered[1, 4].A, feathered[4, 4].A, feathered[7, 4].A });
        }

        [Fact]
        public void Olden_TonesTheImageAndFramesItWithTransparency()
        {
            Surface src = Fill(20, 20, Bgra(100, 100, 100));
            Surface plain = Run("Olden", src, "Intensity=0");
            ColorBgra centre = plain[10, 10];
            // Even at intensity 0 the grey is toned so that red is above green and green above
            // blue. Every pixel gets the same tone.
            Assert.True(centre.R > centre.G && centre.G > centre.B, centre.ToString());
            Assert.True(Enumerable.Range(0, 400).All(i => plain[i % 20, i / 20] == centre));
            Surface framed = Run("Olden", src, "Border=6");
            Assert.Equal(255, framed[10, 10].A);
            // A border makes some pixels fully transparent but keeps the centre opaque.
            Assert.Contains(Enumerable.Range(0, 400), i => framed[i % 20, i / 20].A == 0);
        }

        [Fact]
        public void AlphaMixer_SetsAddsScalesAndInvertsAlpha()
        {
            Surface src = Fill(1, 1, Bgra(10, 20, 30, 200));
            // Alpha takes red, 30.
            Assert.Equal(Bgra(10, 20, 30, 30), Run("Alpha Mixer", src, "AlphaSource=Set From R Channel")[0, 0]);
            // Alpha 200 - 50 = 150.
            Assert.Equal(Bgra(10, 20, 30, 150), Run("Alpha Mixer", src, "AddAlpha=true", "AddAlphaAmount=-50")[0, 0]);
            // Alpha 200 * 2 is held at 255.
            Assert.Equal(255, Run("Alpha Mixer", src, "ScaleAlpha=true", "ScaleAlphaAmount=2")[0, 0].A);
            // Alpha 255 - 200 = 55.
            Assert.Equal(55, Run("Alpha Mixer", src, "Invert=true")[0, 0].A);
        }

        [Fact]
        public void ChannelMix_DialogSetsRedAndAddsToGreen()
        {
            Effect effect = Effect("Channel Mix Effect");
            Surface src = Fill(2, 2, Bgra(10, 20, 30, 255));
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(effect, src))
            {
                // The untouched dialog token leaves the image as it is.
                Assert.Equal(src[0, 0], Render(effect, dialog.EffectToken, src)[0, 0]);
                Find<CheckBox>(dialog, "xbEnR").Checked = true;
                Find<ComboBox>(dialog, "cbSrcR").SelectedIndex = 5;   // Set
                Find<TrackBar>(dialog, "tbSetR").Value = 77;
                Find<TrackBar>(dialog, "tbAddG").Value = 10;         // ticks "add" and the channel
                // Red is set to 77, green becomes 20 + 10 = 30, and blue keeps 10.
                Assert.Equal(Bgra(10, 30, 77, 255), Render(effect, dialog.EffectToken, src)[1, 1]);
            }
        }

        [Fact]
        public void Watermark_DialogDrawsTheChosenDescriptionOverTheImage()
        {
            // A fresh folder per run keeps earlier files out of the watermark list.
            string dir = Path.Combine(Path.GetTempPath(), "pdntest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Watermarks"));
            using (Bitmap red = new Bitmap(8, 8))
            using (MemoryStream png = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
                red.Save(png, ImageFormat.Png);
                // Percent of the 8 x 8 image: at 2, 2, sized 4 x 4.
                File.WriteAllText(Path.Combine(dir, "Watermarks", "mark.xml"),
                    "<components><image><value>" + Convert.ToBase64String(png.ToArray()) +
                    "</value><left>25</left><top>25</top><width>50</width><height>50</height><percent/></image></components>");
            }
            // The effect is found first: the host's first use sets the user-data folder to its own.
            Effect effect = Effect("PDNWatermark");
            string userData = PdnInfo.UserDataPath;
            PdnInfo.UserDataPath = dir;
            Surface src = Fill(8, 8, Bgra(200, 100, 0));
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(effect, src))
            {
                dialog.Show();
                // The test expects mark.xml at index 1 of the list.
                Find<ComboBox>(dialog, "comboBoxWatermark").SelectedIndex = 1;
                Surface dst = Render(effect, dialog.EffectToken, src);
                // The red square covers pixels 2 to 5 on both axes. Bgra takes blue first, so 255
                // is red.
                Assert.Equal(Bgra(0, 0, 255), dst[3, 3]);
                Assert.Equal(Bgra(0, 0, 255), dst[4, 4]);
                // (1,1) and (6,6) lie just outside the square.
                Assert.Equal(Bgra(200, 100, 0), dst[1, 1]);
                Assert.Equal(Bgra(200, 100, 0), dst[6, 6]);
                dialog.Close();
            }
            // The folder is restored so later tests see the host's own.
            PdnInfo.UserDataPath = userData;
        }
    }
}
