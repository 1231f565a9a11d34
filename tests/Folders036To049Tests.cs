using System;
using System.Collections.Generic;
using System.Drawing;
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
    public class Folders036To049Tests
    {
        [Fact]
        public void Channels_BlendsWithTheInverseAndRemapsChannels()
        {
            Surface src = Fill(1, 1, Bgra(31, 10, 200, 128));
            // 2.00 * 60 + 0.55 * 40 = 142; 0.10 * 60 + 2.45 * 40 = 104; 0.31 * 60 + 2.24 * 40 = 108.2.
            Assert.Equal(Bgra(108, 104, 142, 128), Run("Channels", src, "Amount=40")[0, 0]);
            // Mix 0 keeps each channel exactly, 53 too (53 / 100 * 100 in float is 52.99...).
            Surface exact = Fill(1, 1, Bgra(105, 59, 53));
            Assert.Equal(exact[0, 0], Run("Channels", exact)[0, 0]);
            // Red from the grey average (241 / 3 = 80) kept, green a custom 7, blue from red, alpha custom 9.
            Surface remapped = Run("Channels", src, "RedSource=4", "RedChannel=1", "GreenChannel=2", "GreenCustom=7",
                "BlueSource=0", "BlueChannel=1", "AlphaChannel=2", "AlphaCustom=9");
            Assert.Equal(Bgra(200, 7, 80, 9), remapped[0, 0]);
        }

        [Fact]
        public void Channels_DialogAmountReachesTheToken()
        {
            Effect effect = Effect("Channels");
            Surface src = Fill(1, 1, Bgra(0, 55, 255));
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(effect, src))
            {
                // The first NumericUpDown is the amount. Setting it has to reach
                // dialog.EffectToken before the render reads it.
                Controls(dialog).OfType<NumericUpDown>().First().Value = 100;
                // Amount 100 is the full inverse: 255 - 0, 255 - 55 = 200, 255 - 255.
                Assert.Equal(Bgra(255, 200, 0), Render(effect, dialog.EffectToken, src)[0, 0]);
            }
        }

        [Fact]
        public void Checkboard_AlternatesGreyAndWhiteCellsFromTheOrigin()
        {
            // The source colour is ignored, and every pixel becomes white or grey.
            Surface dst = Run("Checkboard", Fill(4, 4, Bgra(1, 2, 3)), "Size=2");
            ColorBgra grey = Bgra(191, 191, 191);
            Assert.Equal(ColorBgra.White, dst[1, 1]);
            // (2,1) lies in cell (1,0) of size 2, one step from the white origin cell, so it is
            // grey.
            Assert.Equal(grey, dst[2, 1]);
            Assert.Equal(grey, dst[1, 3]);
            Assert.Equal(ColorBgra.White, dst[3, 3]);
        }

        [Fact]
        public void ClearBackground_FillsFromTheBordersGradesEdgesAndOptionallyHoles()
        {
            // A red 3x3 ring with a white centre on white.
            Surface src = Image(7, 7, (x, y) => x >= 2 && x <= 4 && y >= 2 && y <= 4 && !(x == 3 && y == 3) ? Bgra(0, 0, 255) : ColorBgra.White);
            Surface dst = Run("Clear Background", src);
            // White joined to the border becomes fully transparent.
            Assert.Equal(0, dst[0, 0].A);
            Assert.Equal(0, dst[6, 3].A);
            // One transparent side: 252 * 1 / 1.5 + 2 = 170; two sides (a corner): 252 * 0.5 / 1.5 + 2 = 86.
            Assert.Equal(Bgra(0, 0, 255, 170), dst[2, 3]);
            Assert.Equal(Bgra(0, 0, 255, 86), dst[2, 2]);
            // The ring encloses the white centre, so the fill from the borders never reaches it.
            Assert.Equal(ColorBgra.White, dst[3, 3]);

            Assert.Equal(0, Run("Clear Background", src, "checkHoles=true")[3, 3].A);
            // With a black background the white border does not match, so it stays opaque.
            Assert.Equal(ColorBgra.White, Run("Clear Background", src, "backgroundSource=Black")[0, 0]);
        }

        [Fact]
        public void ColorTarget_ClearsPixelsOutsideBothTolerances()
        {
            Surface src = Image(2, 1, (x, y) => x == 0 ? Bgra(30, 20, 10) : Bgra(10, 10, 200));
            Surface dst = Run("Color Target", src, "Amount1=100", "Amount2=100");
            Assert.Equal(Bgra(30, 20, 10), dst[0, 0]);
            // A failing pixel keeps its colour and loses only its alpha.
            Assert.Equal(Bgra(10, 10, 200, 0), dst[1, 0]);
            // The default colour tolerance of 0 fails every pixel.
            Assert.Equal(0, Run("Color Target", src)[0, 0].A);
        }

        [Fact]
        public void Diffuse_LightsFlatAreasByThePitch()
        {
            Surface flat = Fill(3, 3, Bgra(5, 5, 90));
            // amt = sin(30 deg) = 0.5 between black and white: 127.
            Assert.Equal(Bgra(127, 127, 127), Run("Diffuse", flat)[1, 1]);
            Assert.Equal(Bgra(0, 0, 0), Run("Diffuse", flat, "Amount2=90")[1, 1]);
            Assert.Equal(Bgra(255, 255, 255), Run("Diffuse", flat, "Amount2=90", "Amount8=true")[1, 1]);
        }

        [Fact]
        public void Diffuse_WrapsNeighboursInsideAnOffsetSelection()
        {
            // Column 1 is raised; a selection of columns 2..3 must not see it.
            Effect effect = Effect("Diffuse");
            Surface src = Image(4, 1, (x, y) => Bgra(0, 0, x == 1 ? 255 : 0));
            Surface dst = Render(effect, Token(effect, src), src, new PdnRegion(new Rectangle(2, 0, 2, 1)));
            // Both pixels see only flat neighbours, so they take the flat 127.
            Assert.Equal(Bgra(127, 127, 127), dst[2, 0]);
            Assert.Equal(Bgra(127, 127, 127), dst[3, 0]);
        }

        [Fact]
        public void EasyWatermark_CreatesItsTemplateAndStampsTheBottomRight()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\easywatermark.txt";
            // Any existing template is kept here and written back in finally.
            string saved = File.Exists(path) ? File.ReadAllText(path) : null;
            try
            {
                // Deleting first makes the effect write its default template.
                File.Delete(path);
                Surface src = Fill(300, 40, Bgra(200, 0, 0));
                Surface dst = Run("EasyWatermark", src);
                Assert.Equal("Copyright {{copysymbol}} {{username}}, {{year}}", File.ReadAllLines(path)[0]);
                Assert.Equal(Bgra(200, 0, 0), dst[0, 0]);
                // The bottom-right corner is painted a light 245 grey.
                Assert.Equal(Bgra(245, 245, 245), dst[299, 39]);
                // Some pixel in rows 25 to 39 has low red and blue, which shows that text was
                // drawn near the bottom.
                Assert.Contains(Enumerable.Range(0, 300).SelectMany(x => Enumerable.Range(25, 15).Select(y => dst[x, y])), c => c.R < 100 && c.B < 100);
            }
            finally
            {
                File.Delete(path);
                if (saved != null) File.WriteAllText(path, saved);
            }
        }

        [Fact]
        public void Egalize_MapsEachChannelThroughItsCumulativeHistogram()
        {
            Surface src = Image(4, 1, (x, y) => Bgra(x == 3 ? 200 : 0, 7, 10 * (x + 1), 50));
            Surface dst = Run("Egalize", src);
            // Blue 0 is held by 3 of 4 pixels: 3 / 4 * 256 = 192. Red 10 by 1 of 4: 64. Green 7 by
            // all, and a full count gives 255, not 256.
            Assert.Equal(Bgra(192, 255, 64), dst[0, 0]);
            Assert.Equal(Bgra(192, 255, 192), dst[2, 0]);
            Assert.Equal(Bgra(255, 255, 255), dst[3, 0]);

            // Over a selection of the left half only: 1/2 * 256 = 128 and 2/2 -> 255.
            Effect effect = Effect("Egalize");
            // A null token is enough, because Egalize takes no settings.
            Surface half = Render(effect, null, src, new PdnRegion(new Rectangle(0, 0, 2, 1)));
            Assert.Equal(Bgra(255, 255, 128), half[0, 0]);
            // Pixels outside the selection are left unchanged.
            Assert.Equal(src[3, 0], half[3, 0]);
        }

        [Fact]
        public void ErodeDilate_CircleIsCentredOnThePixel()
        {
            Surface src = Image(7, 7, (x, y) => x == 3 && y == 3 ? ColorBgra.Black : ColorBgra.White);
            Surface eroded = Run("Erode/Dilate", src, "IsErode=true");
            // Radius 1: the circle grid is 5x5 and its on cells are the 3x3 around the centre.
            Assert.Equal(ColorBgra.Black, eroded[2, 2]);
            Assert.Equal(ColorBgra.Black, eroded[4, 4]);
            Assert.Equal(ColorBgra.White, eroded[1, 3]);
            Assert.Equal(ColorBgra.White, eroded[5, 3]);
            // Dilate, the default, lets the white around it cover the single black pixel.
            Assert.Equal(ColorBgra.White, Run("Erode/Dilate", src)[3, 3]);
        }

        [Fact]
        public void ErodeDilate_DialogBuildsTheSquareOfTheIntensity()
        {
            Effect effect = Effect("Erode/Dilate");
            Surface src = Image(7, 7, (x, y) => x == 3 && y == 3 ? ColorBgra.Black : ColorBgra.White);
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(effect, src))
            {
                Controls(dialog).OfType<RadioButton>().First(r => r.Text.Contains("Erode")).Checked = true;
                // Intensity 2 with the second shape reaches the corners (1,1) and (5,5) of a 5x5
                // square, while column 0 stays out.
                Controls(dialog).OfType<TrackBar>().First().Value = 2;
                Controls(dialog).OfType<ComboBox>().First().SelectedIndex = 1;
                Surface dst = Render(effect, dialog.EffectToken, src);
                Assert.Equal(ColorBgra.Black, dst[1, 1]);
                Assert.Equal(ColorBgra.Black, dst[5, 5]);
                Assert.Equal(ColorBgra.White, dst[0, 3]);
            }
        }

        [Fact]
        public void Centerlines_DrawTwoPixelLinesWhereThereIsNoSingleMiddle()
        {
            Surface dst = Run("Centerlines", Fill(4, 3, ColorBgra.White));
            // Width 4 has no single middle, so columns 1 and 2 are drawn. Height 3 has row 1 as
            // its middle.
            Assert.Equal(ColorBgra.Black, dst[1, 0]);
            Assert.Equal(ColorBgra.Black, dst[2, 2]);
            Assert.Equal(ColorBgra.Black, dst[0, 1]);
            Assert.Equal(ColorBgra.White, dst[0, 0]);
            Assert.Equal(ColorBgra.White, dst[3, 2]);
        }
    }
}
