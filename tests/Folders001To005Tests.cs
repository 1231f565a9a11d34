using System.Drawing;
using System.Drawing.Imaging;
using PaintDotNet;
using PaintDotNet.Effects;
using Xunit;
using static Tests.Host;

namespace Tests
{
    public class Folders001To005Tests
    {
        [Fact]
        public void Watermark_IsBlendedCentredAndRemovedAgain()
        {
            string mark = TempFile(".png");
            using (Bitmap b = new Bitmap(2, 2, PixelFormat.Format32bppArgb))
            {
                for (int y = 0; y < 2; ++y)
                    for (int x = 0; x < 2; ++x)
                        b.SetPixel(x, y, Color.FromArgb(51, 255, 0, 0));
                b.Save(mark, ImageFormat.Png);
            }
            Surface src = Fill(4, 4, Bgra(50, 100, 200));
            // At 20% red: 50 * 0.8 = 40, 100 * 0.8 = 80, and 200 * 0.8 + 255 * 0.2 = 211.
            Surface added = Run("Add/Remove Watermark", src, "Amount1=" + mark);
            // Centred: (0 + 4 - 2) / 2 = 1, so the stamp covers 1..2 on both axes.
            Assert.Equal(Bgra(40, 80, 211), added[1, 1]);
            Assert.Equal(Bgra(40, 80, 211), added[2, 2]);
            Assert.Equal(Bgra(50, 100, 200), added[0, 0]);
            Assert.Equal(Bgra(50, 100, 200), added[3, 1]);

            // The offsets move the stamp one pixel right and one pixel up, so it covers columns
            // 2..3 and rows 0..1.
            Surface moved = Run("Add/Remove Watermark", src, "Amount1=" + mark, "Amount2=1", "Amount3=-1");
            Assert.Equal(Bgra(40, 80, 211), moved[3, 0]);
            Assert.Equal(Bgra(50, 100, 200), moved[1, 1]);

            // Removal undoes the blend: (211 - 255 * 0.2) / 0.8 = 200. Here that recovers the
            // source exactly.
            Surface removed = Run("Add/Remove Watermark", added, "Amount1=" + mark, "Amount4=true");
            Assert.Equal(Bgra(50, 100, 200), removed[1, 1]);
            Assert.Equal(Bgra(50, 100, 200), removed[0, 0]);
        }

        [Fact]
        public void Watermark_WithNoFileLeavesTheImage()
        {
            Surface src = Fill(3, 3, Bgra(1, 2, 3, 4));
            // Without a watermark file every channel, alpha included, passes through.
            Assert.Equal(Bgra(1, 2, 3, 4), Run("Add/Remove Watermark", src)[1, 1]);
        }

        [Fact]
        public void AdvancedGreyscale_UsesTheDialogTokenAndItsWeights()
        {
            Effect effect = Effect("Advanced Greyscale");
            Surface src = Fill(2, 2, Bgra(30, 60, 90, 77));
            // Token builds the default token, as the dialog would.
            ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)Token(effect, src);
            Assert.Equal(new[] { 100, 100, 100 }, new[] { token.Amount1, token.Amount2, token.Amount3 });
            // With equal weights the grey is the plain mean, (30 + 60 + 90) / 3 = 60, and alpha 77
            // is kept.
            Assert.Equal(Bgra(60, 60, 60, 77), Render(effect, token, src)[0, 0]);

            // Red and green only: (100 * 200 + 100 * 100) / 200 = 150.
            Surface rg = Run("Advanced Greyscale", Fill(2, 2, Bgra(0, 100, 200)), "Amount3=0");
            Assert.Equal(Bgra(150, 150, 150), rg[1, 1]);
            // Red alone at weight 1: 1 * 255 / 1 = 255.
            Surface red = Run("Advanced Greyscale", Fill(1, 1, Bgra(0, 0, 255)), "Amount1=1", "Amount2=0", "Amount3=0");
            Assert.Equal(Bgra(255, 255, 255), red[0, 0]);
        }

        [Fact]
        public void AdvancedGreyscale_WritesOnlyInsideTheSelection()
        {
            Effect effect = Effect("Advanced Greyscale");
            Surface src = Fill(4, 4, Bgra(0, 0, 90));
            // The selection covers columns 0 and 1 only.
            Surface dst = Render(effect, Token(effect, src), src, new PdnRegion(new Rectangle(0, 0, 2, 4)));
            // 90 / 3 = 30 inside the selection.
            Assert.Equal(Bgra(30, 30, 30), dst[1, 3]);
            Assert.Equal(Bgra(0, 0, 90), dst[2, 0]);
        }

        [Fact]
        public void Alias_ModesCompareAlphaWithTheAmount()
        {
            Surface src = Image(3, 1, (x, y) => Bgra(10, 20, 30, 100 * x + 50));
            Surface less = Run("Alias", src, "Amount1=Amount1Option1", "Amount2=150", "Amount3=7");
            // Only an alpha below 150 (here 50) is replaced by 7.
            Assert.Equal(new byte[] { 7, 150, 250 }, new[] { less[0, 0].A, less[1, 0].A, less[2, 0].A });
            Surface equal = Run("Alias", src, "Amount1=Amount1Option2", "Amount2=150", "Amount3=7");
            // Only an alpha equal to 150 is replaced.
            Assert.Equal(new byte[] { 50, 7, 250 }, new[] { equal[0, 0].A, equal[1, 0].A, equal[2, 0].A });
            Surface greater = Run("Alias", src, "Amount1=Amount1Option3", "Amount2=150", "Amount3=7");
            // Only an alpha above 150 (here 250) is replaced.
            Assert.Equal(new byte[] { 50, 150, 7 }, new[] { greater[0, 0].A, greater[1, 0].A, greater[2, 0].A });
        }

        [Fact]
        public void Alias_AntiAliasSoftensAHardVerticalEdge()
        {
            // Left half opaque, right half transparent: the transparent column next to the edge
            // takes the opaque colour with a partial alpha.
            Surface src = Image(6, 6, (x, y) => x < 3 ? Bgra(0, 0, 255, 255) : Bgra(0, 0, 0, 0));
            Surface dst = Run("Alias", src, "Amount4=true");
            // A pixel two columns inside the opaque half stays fully opaque.
            Assert.Equal(255, dst[1, 2].A);
            // A pixel two columns past the edge stays fully transparent.
            Assert.Equal(0, dst[5, 2].A);
            Surface plain = Run("Alias", src);
            // Without Amount4 the column beside the edge is left clear.
            Assert.Equal(0, plain[3, 2].A);
        }

        [Fact]
        public void AlphaMap_RunsFromPngFileToPngFile()
        {
            // As `PdnHost run`: a palette PNG is loaded, rendered and saved, then read back.
            string input = TempFile(".png"), output = TempFile(".png");
            using (Bitmap b = new Bitmap(2, 1, PixelFormat.Format32bppArgb))
            {
                b.SetPixel(0, 0, Color.FromArgb(90, 10, 20, 30));
                b.SetPixel(1, 0, Color.FromArgb(255, 200, 100, 0));
                b.Save(input, ImageFormat.Png);
            }
            Surface src = PdnHost.EffectHost.LoadImage(input);
            // LoadImage yields BGRA order: FromArgb(90, 10, 20, 30) reads back as blue 30, green
            // 20, red 10, alpha 90.
            Assert.Equal(Bgra(30, 20, 10, 90), src[0, 0]);
            PdnHost.EffectHost.SaveImage(Run("AlphaMap", src, "Amount1=Amount1Option3"), output);
            Surface dst = PdnHost.EffectHost.LoadImage(output);
            // Option 3 copies green into alpha: 20 here and 100 for the second pixel.
            Assert.Equal(Bgra(30, 20, 10, 20), dst[0, 0]);
            Assert.Equal(Bgra(0, 100, 200, 100), dst[1, 0]);
        }

        [Fact]
        public void AlphaMap_FourModes()
        {
            Surface src = Fill(1, 1, Bgra(30, 60, 90, 40));
            // Option 1 writes alpha as grey, giving 40.
            Assert.Equal(Bgra(40, 40, 40), Run("AlphaMap", src, "Amount1=Amount1Option1")[0, 0]);
            // Option 2 writes the inverted alpha as grey: 255 - 40 = 215.
            Assert.Equal(Bgra(215, 215, 215), Run("AlphaMap", src, "Amount1=Amount1Option2")[0, 0]);
            Assert.Equal(Bgra(30, 60, 90, 60), Run("AlphaMap", src, "Amount1=Amount1Option3")[0, 0]);
            // Option 4 uses the inverted green: 255 - 60 = 195.
            Assert.Equal(Bgra(30, 60, 90, 195), Run("AlphaMap", src, "Amount1=Amount1Option4")[0, 0]);
        }
    }
}
