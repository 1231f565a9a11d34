using System.Windows.Forms;
using PaintDotNet;
using PdnHost;
using Xunit;
using static Tests.Host;
using static Tests.FileTypeTests;

namespace Tests
{
    /// <summary>The file types' own output opens again (009 Animated GIF, 093 TP4).</summary>
    public class FileTypeRoundTripTests
    {
        [Fact]
        public void AnimatedGif_FewColourFrames_OpenAgainAsLayers()
        {
            // Two and three colours per frame (levels the encoder keeps): its colour tables are shorter than 256 entries.
            Surface a = Image(12, 8, (x, y) => x < 6 ? Bgra(0, 0, 248) : Bgra(248, 0, 0));
            Surface b = Image(12, 8, (x, y) => y < 4 ? Bgra(0, 248, 0) : x < 6 ? Bgra(0, 0, 0) : Bgra(248, 248, 248));
            // One frame alone, then three frames with the first repeated.
            foreach (Surface[] frames in new[] { new[] { a }, new[] { a, b, a } })
            {
                string path = Write(Save("Animated GIF", Doc(frames), ".agif"), ".agif");
                Document back = null;
                // Opening must show no message box.
                Assert.Equal(0, Answering(DialogResult.OK, () => back = FileTypeHost.Open(path)));
                Assert.Equal(frames.Length, back.Layers.Count);
                Surface flat = FileTypeHost.Flatten(back);
                // Every frame is opaque, so the flattened image must equal the last frame alone.
                Surface last = frames[frames.Length - 1];
                for (int y = 0; y < 8; ++y)
                    for (int x = 0; x < 12; ++x)
                        Assert.Equal(last[x, y], flat[x, y]);
            }
        }

        [Fact]
        public void Tp4_MarkerBytesInsideARow_ArePixels()
        {
            // Index 127 is (183,183,223), 0 and 255 are black, 10 is the background.
            Surface image = Image(254, 200, (x, y) => Bgra(35, 35, 23));
            // This row-3 pair is the colour of index 127 followed by black, the same bytes that
            // mark the split of a row.
            image[50, 3] = Bgra(223, 183, 183);
            image[51, 3] = Bgra(0, 0, 0);
            byte[] tp4 = null;
            Answering(DialogResult.No, () => tp4 = Save("RollerCoasterTycoon RidePicture", Doc(image), ".TP4"));
            // Row 3 starts at 400 + 3 * 258. Pixels below x 127 sit at offset x + 2, so x 50 and
            // 51 are bytes 52 and 53.
            Assert.Equal(new byte[] { 127, 0 }, new[] { tp4[400 + 3 * 258 + 52], tp4[400 + 3 * 258 + 53] });
            // In the second half a pixel sits at offset x + 4, so bytes 200 and 201 are x 196 and
            // 197. The marker pair is written there as pixels.
            tp4[400 + 5 * 258 + 200] = 255;
            tp4[400 + 5 * 258 + 201] = 127;
            // The expected image is updated to what those two bytes must decode to.
            image[196, 5] = Bgra(0, 0, 0);
            image[197, 5] = Bgra(223, 183, 183);

            Document back = null;
            Answering(DialogResult.No, () => back = FileTypeHost.Open(Write(tp4, ".TP4")));
            Surface loaded = ((BitmapLayer)back.Layers[0]).Surface;
            for (int y = 0; y < 200; ++y)
                for (int x = 0; x < 254; ++x)
                    Assert.Equal(image[x, y], loaded[x, y]);
        }
    }
}
