/*
 * Checks seven effects through the shared test host: each test builds a small surface from a
 * per-pixel colour function, runs an effect by name with Name=value property strings, and compares
 * chosen output pixels indexed as x, y. Bgra takes blue first, as the photo test shows by writing
 * red 10, green 20, blue 30 and reading Bgra(30, 20, 10) back.
 */
using System.Drawing;
using System.Drawing.Imaging;
using PaintDotNet;
using PaintDotNet.Effects;
using Xunit;
using static Tests.Host;

namespace Tests
{
    public class Folders086To092Tests
    {
        [Fact]
        public void KillColor_RebuildsKeyColouredPixelsFromTheirSurroundings()
        {
            // A white 9x9 square with one red pixel in the middle; the key colour passed below is
            // that red written as ARGB hex.
            Surface src = Image(9, 9, (x, y) => x == 4 && y == 4 ? Bgra(0, 0, 255) : Bgra(255, 255, 255));
            Surface dst = Run("Kill Color", src, "Amount1=#FFFF0000");
            Assert.Equal(Bgra(255, 255, 255), dst[0, 0]);
            // The red centre had green and blue of 0, so values above 200 can only come from the
            // white pixels around it.
            Assert.True(dst[4, 4].G > 200 && dst[4, 4].B > 200, dst[4, 4].ToString());
        }

        [Fact]
        public void SelectiveEnhancer_RaisesDistanceFromTheBaseToThePower()
        {
            // Enhancement 10 gives the exponent 1/2 around black: 64/255 becomes its square root.
            Surface dst = Run("Selective Enhancer", Fill(1, 1, Bgra(64, 64, 64)));
            Assert.Equal(Bgra(127, 127, 127), dst[0, 0]);
            Assert.Equal(Bgra(64, 64, 64), Run("Selective Enhancer", Fill(1, 1, Bgra(64, 64, 64)), "Amount1=0")[0, 0]);
        }

        [Fact]
        public void SelectiveToning_MixesCloseColoursTowardTheSecond()
        {
            // Black matches the toned colour exactly, grey 26 nearly and grey 200 not at all, so
            // the three pixels take the full, a partial and no mix toward white.
            Surface src = Image(3, 1, (x, y) => x == 0 ? Bgra(0, 0, 0) : x == 1 ? Bgra(26, 26, 26) : Bgra(200, 200, 200));
            Surface dst = Run("Selective Toning", src);
            // Similarity 1 - 26/255 is above 0.6; factor 1 - (26/255) / 0.2 = 0.49.
            Assert.Equal(Bgra(255, 255, 255), dst[0, 0]);
            // Worked: 26 + 0.49 * (255 - 26) is about 138.
            Assert.Equal(Bgra(138, 138, 138), dst[1, 0]);
            // Grey 200 has similarity 1 - 200/255, about 0.22, below 0.6, so it is left alone.
            Assert.Equal(Bgra(200, 200, 200), dst[2, 0]);
            Assert.Equal(0, Run("Selective Toning", src, "Amount5=true")[0, 0].A);
            // Tone amount 0 leaves even an exact match of the colour to eliminate (grey 26) as it is.
            Assert.Equal(Bgra(26, 26, 26), Run("Selective Toning", src, "Amount1=1710618", "Amount8=0")[1, 0]);
        }

        [Fact]
        public void BlendOps_ApplyThroughTheEffectsLists()
        {
            // The black pixel is toned to white, and the blend op named by its nested type name
            // combines that with the black original: screen and difference of black and white give
            // white, multiply gives black.
            Surface src = Fill(1, 1, Bgra(0, 0, 0));
            Assert.Equal(Bgra(255, 255, 255), Run("Selective Toning", src, "Amount10=PaintDotNet.UserBlendOps+ScreenBlendOp")[0, 0]);
            Assert.Equal(Bgra(0, 0, 0), Run("Selective Toning", src, "Amount10=PaintDotNet.UserBlendOps+MultiplyBlendOp")[0, 0]);
            Assert.Equal(Bgra(255, 255, 255), Run("Selective Toning", src, "Amount10=PaintDotNet.UserBlendOps+DifferenceBlendOp")[0, 0]);
        }

        [Fact]
        public void PhotoFloodFill_TilesThePhotoAndHonoursTheMaskColour()
        {
            string photo = TempFile(".png");
            using (Bitmap b = new Bitmap(2, 1, PixelFormat.Format32bppArgb))
            {
                b.SetPixel(0, 0, Color.FromArgb(255, 10, 20, 30));
                b.SetPixel(1, 0, Color.FromArgb(255, 40, 50, 60));
                b.Save(photo, ImageFormat.Png);
            }
            // The 2x1 photo repeats over this 3x2 image, so column 2 takes the photo's first pixel
            // again and row 1 repeats row 0.
            Surface src = Image(3, 2, (x, y) => x == 1 ? Bgra(0, 0, 0) : Bgra(255, 255, 255));
            Surface all = Run("Photo Flood Fill", src, "PhotoFileName=" + photo);
            Assert.Equal(Bgra(30, 20, 10), all[0, 1]);
            Assert.Equal(Bgra(60, 50, 40), all[1, 0]);
            Assert.Equal(Bgra(30, 20, 10), all[2, 0]);
            // With black as the mask colour only the black middle column takes the photo.
            Surface masked = Run("Photo Flood Fill", src, "PhotoFileName=" + photo, "UseMaskColor=true", "MaskColor=#FF000000");
            Assert.Equal(Bgra(60, 50, 40), masked[1, 1]);
            Assert.Equal(Bgra(255, 255, 255), masked[0, 0]);
        }

        [Fact]
        public void PixelatedFrame_BandsAreAsWideOnEverySide()
        {
            // Width 10: one percent is one pixel, so FrameSize 2 frames columns 0, 1, 8 and 9.
            Surface src = Image(10, 10, (x, y) => x == 8 || x == 1 ? Bgra(0, 0, 255) : Bgra(255, 255, 255));
            Surface dst = Run("Add Pixelated Frame", src, "FrameSize=2", "Pixelation=2");
            // Red columns 1 and 8 lie inside the left and right bands and lose their pure red,
            // while columns 2 and 7 just past them stay white, so both bands are two pixels wide.
            Assert.NotEqual(Bgra(0, 0, 255), dst[1, 5]);
            Assert.NotEqual(Bgra(0, 0, 255), dst[8, 5]);
            Assert.Equal(Bgra(255, 255, 255), dst[7, 5]);
            Assert.Equal(Bgra(255, 255, 255), dst[2, 5]);
        }

        [Fact]
        public void PolarToRect_MapsColumnsToAnglesAndRowsToRadii()
        {
            Surface src = Image(4, 4, (x, y) => Bgra(x * 60, y * 60, 0));
            Surface dst = Run("Polar to Rect", src);
            // Column 0, row 0 is radius zero and takes the centre (2, 2); row 2 reaches one pixel
            // right of it, and column 1 turns a quarter turn to the pixel above it.
            Assert.Equal(src[2, 2], dst[0, 0]);
            Assert.Equal(src[3, 2], dst[0, 2]);
            Assert.Equal(src[2, 1], dst[1, 2]);
        }

        [Fact]
        public void PowerStretch_StretchesAroundTheCentreAndLeavesTheRest()
        {
            Surface src = Image(40, 40, (x, y) => Bgra(x * 6, y * 6, 100));
            Surface dst = Run("Power Stretch", src, "Amount1=100", "Amount3=40", "Amount4=-30");
            Assert.NotEqual(src[20, 20], dst[20, 20]);
            Assert.Equal(src[0, 0], dst[0, 0]);
            // A 10x10 selection at (30,30): r is 100 * 5 / 101 = 4 around (35,35), so its corner
            // stays as it was.
            Effect stretch = Effect("Power Stretch");
            Surface boxed = Render(stretch, Token(stretch, src, "Amount1=100"), src, new PdnRegion(new Rectangle(30, 30, 10, 10)));
            Assert.Equal(src[30, 30], boxed[30, 30]);
        }
    }
}
