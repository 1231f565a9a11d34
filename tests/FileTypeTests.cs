using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PaintDotNet;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    /// <summary>The file types 009 Animated GIF / Animated PNG, 093 TP4 and 098 RAW, through PdnHost's open and save.</summary>
    public class FileTypeTests
    {
        // Runs the action, answering each message box it shows; returns how many it showed.
        internal static int Answering(DialogResult answer, Action action)
        {
            // A set, so a box still open on several ticks is counted once.
            HashSet<Form> shown = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread, which the message box's modal loop keeps
            // pumping while the action waits on it.
            using (Timer timer = new Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToArray because setting DialogResult closes the form and changes OpenForms
                    // during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        shown.Add(f);
                        f.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return shown.Count;
        }

        internal static Document Doc(params Surface[] layers)
        {
            // The document takes its size from the first layer. An empty argument list throws
            // here.
            Document doc = new Document(layers[0].Size);
            foreach (Surface s in layers)
                doc.Layers.Add(new BitmapLayer(s));
            return doc;
        }

        internal static byte[] Save(string fileType, Document doc, string ext, params string[] settings)
        {
            string path = TempFile(ext);
            FileType type = PluginLoader.FindFileType(fileType);
            // The token is built from "name=value" settings, and the file's bytes are returned.
            FileTypeHost.Save(type, doc, path, FileTypeHost.CreateToken(type, settings));
            return File.ReadAllBytes(path);
        }

        internal static string Write(byte[] bytes, string ext)
        {
            string path = TempFile(ext);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        private static int Find(byte[] data, byte[] part, int from = 0)
        {
            // Returns the first match at or after from, or -1 when there is none.
            for (int i = from; i <= data.Length - part.Length; ++i)
                if (data.Skip(i).Take(part.Length).SequenceEqual(part))
                    return i;
            return -1;
        }

        private static BitmapLayer Layer(Document doc, int i)
        {
            return (BitmapLayer)doc.Layers[i];
        }

        [Fact]
        public void AnimatedGif_SavesEachLayerAsAFrameWithDelayAndRepeat_AndLoadsOneLayerPerFrame()
        {
            // 160 distinct colours per frame, so each frame gets a 256-entry colour table.
            Surface a = Image(16, 10, (x, y) => Bgra(x * 16, y * 16, 40));
            Surface b = Image(16, 10, (x, y) => Bgra(200, x * 16, y * 16));
            byte[] gif = Save("Animated GIF", Doc(a, b), ".agif", "delay=25", "repeat=3");

            Assert.Equal("GIF", Encoding.ASCII.GetString(gif, 0, 3));
            int loop = Find(gif, Encoding.ASCII.GetBytes("NETSCAPE2.0"));
            // After the 11-byte "NETSCAPE2.0" come sub-block size 3, id 1, loop count 3 as
            // little-endian 3, 0, and the terminator 0.
            Assert.Equal(new byte[] { 3, 1, 3, 0, 0 }, gif.Skip(loop + 11).Take(5).ToArray());
            // Graphic control block: size 4, flags 0x09 (disposal 2, transparency on), delay 25
            // little-endian, transparent index 0xFF, terminator.
            byte[] control = { 0x21, 0xF9, 0x04, 0x09, 25, 0, 0xFF, 0 };
            int first = Find(gif, control);
            // One control block per frame, both after the loop extension.
            Assert.True(first > loop && Find(gif, control, first + 1) > first);
            // 0x3B is the GIF trailer.
            Assert.Equal(0x3B, gif[gif.Length - 1]);

            Document back = FileTypeHost.Open(Write(gif, ".agif"));
            Assert.Equal(2, back.Layers.Count);
            Assert.Equal(a[3, 7], Layer(back, 0).Surface[3, 7]);
            Assert.Equal(b[15, 2], Layer(back, 1).Surface[15, 2]);
        }

        [Fact]
        public void AnimatedGif_BrokenFile_ShowsItsMessageAndGivesABlankDocument()
        {
            Document doc = null;
            string path = Write(Encoding.ASCII.GetBytes("not a gif"), ".agif");
            Assert.Equal(1, Answering(DialogResult.OK, () => doc = FileTypeHost.Open(path)));
            Assert.Equal(new System.Drawing.Size(500, 500), doc.Size);
            // A broken file gives a 500x500 fully transparent document, not an exception.
            Assert.Equal(0, Layer(doc, 0).Surface[250, 250].A);
        }

        [Fact]
        public void AnimatedPng_SavesFramesThroughTheJar_AndIsOfferedOnlyWhenTheJarIsThere()
        {
            byte[] png = Save("Animated PNG", Doc(Fill(8, 8, Bgra(0, 0, 255)), Fill(8, 8, Bgra(255, 0, 0))), ".apng", "delay=20", "repeat=2");
            int actl = Find(png, Encoding.ASCII.GetBytes("acTL"));
            // Big-endian frame count 2, then play count 2.
            Assert.Equal(new byte[] { 0, 0, 0, 2, 0, 0, 0, 2 }, png.Skip(actl + 4).Take(8).ToArray());
            int fctl = Find(png, Encoding.ASCII.GetBytes("fcTL"));
            // -display is delay * 10 milliseconds: 200/1000 s.
            Assert.Equal(new byte[] { 0, 200, 3, 232 }, png.Skip(fctl + 24).Take(4).ToArray());

            string userData = PdnInfo.UserDataPath;
            try
            {
                // A fresh, empty user data path has no jar in it. finally restores the static path
                // so later tests see the real one.
                PdnInfo.UserDataPath = Path.GetTempPath() + Guid.NewGuid().ToString("N");
                Assert.DoesNotContain(PluginLoader.LoadFileTypes(), t => t.Name == "Animated PNG");
                Assert.Contains(PluginLoader.LoadFileTypes(), t => t.Name == "Animated GIF");
            }
            finally
            {
                PdnInfo.UserDataPath = userData;
            }
        }

        // Index 10 is (23,35,35) and 21 is (239,243,243) in both palettes; water byte 234 is (39,143,135).
        private static Surface Tp4Image()
        {
            return Image(254, 200, (x, y) => x < 127 ? Bgra(35, 35, 23) : Bgra(243, 243, 239));
        }

        [Fact]
        public void Tp4_SavesRowsThroughThePalette_AndLoadsThemBackWithOrWithoutAWaterLayer()
        {
            byte[] tp4 = null;
            // Saving shows one message box, answered No.
            Assert.Equal(1, Answering(DialogResult.No, () => tp4 = Save("RollerCoasterTycoon RidePicture", Doc(Tp4Image()), ".TP4")));
            // 400 header bytes + 200 rows * 258 = 52000.
            Assert.Equal(52000, tp4.Length);
            // Read as little-endian 16-bit values these are 400 and 658, 258 apart like the rows.
            Assert.Equal(new byte[] { 144, 1, 146, 2 }, tp4.Take(4).ToArray());
            // Row layout: 127, 0, then 127 pixels, then 255, 127, then 127 pixels.
            byte[] row = new byte[] { 127, 0 }.Concat(Enumerable.Repeat((byte)10, 127)).Concat(new byte[] { 255, 127 }).Concat(Enumerable.Repeat((byte)21, 127)).ToArray();
            Assert.Equal(row, tp4.Skip(400 + 199 * 258).Take(258).ToArray());

            // Byte 400 + 2 + 5 is row 0, pixel 5.
            tp4[400 + 2 + 5] = 234;
            string path = Write(tp4, ".TP4");
            Document plain = null, water = null;
            Answering(DialogResult.No, () => plain = FileTypeHost.Open(path));
            Assert.Single(plain.Layers);
            Assert.Equal(Bgra(135, 143, 39), Layer(plain, 0).Surface[5, 0]);
            Assert.Equal(Bgra(243, 243, 239), Layer(plain, 0).Surface[253, 199]);

            Answering(DialogResult.Yes, () => water = FileTypeHost.Open(path));
            Assert.Equal("Water", Layer(water, 1).Name);
            Assert.Equal(Bgra(135, 143, 39), Layer(water, 1).Surface[5, 0]);
            // Where the water layer holds a pixel, the base layer is transparent, and the reverse
            // at x 6.
            Assert.Equal(0, Layer(water, 0).Surface[5, 0].A);
            Assert.Equal(0, Layer(water, 1).Surface[6, 0].A);
            Assert.Equal(Bgra(35, 35, 23), Layer(water, 0).Surface[6, 0]);

            // Saving the water layer back writes its pixel as water byte 230 + 4.
            Answering(DialogResult.Yes, () => tp4 = Save("RollerCoasterTycoon RidePicture", water, ".TP4"));
            Assert.Equal(234, tp4[400 + 2 + 5]);
            Assert.Equal(10, tp4[400 + 2 + 6]);
        }

        [Fact]
        public void Tp4_WrongSize_ShowsTheCodesMessageAndFails()
        {
            Exception error = null;
            int boxes = Answering(DialogResult.No, () => error = Record.Exception(() => Save("RollerCoasterTycoon RidePicture", Doc(Fill(10, 10, Bgra(0, 0, 0))), ".TP4")));
            Assert.Equal("The Image must be 254x200 px", error.Message);
            // A wrong size shows two message boxes before the save throws.
            Assert.Equal(2, boxes);
        }

        // A 32x24 linear DNG: the left half black, the right half grey, neutral white balance.
        private static byte[] Dng()
        {
            const int w = 32, h = 24;
            MemoryStream m = new MemoryStream();
            BinaryWriter o = new BinaryWriter(m);
            // The IFD starts at 8: a 2-byte count, 15 entries of 12 bytes and a 4-byte next offset
            // give 194. After it come 6 bytes of bits, a 6-byte model string, 72 bytes of matrix
            // and 24 bytes of neutral, then the pixels.
            int extra = 8 + 2 + 15 * 12 + 4, model = extra + 6, matrix = model + 6, neutral = matrix + 72, pixels = neutral + 24;
            o.Write(new byte[] { (byte)'I', (byte)'I', 42, 0 });
            o.Write(8);
            o.Write((short)15);
            Action<int, int, int, int> entry = (tag, type, count, value) => { o.Write((ushort)tag); o.Write((short)type); o.Write(count); o.Write(value); };
            // TIFF requires entries in ascending tag order, so new tags must be slotted in by
            // number and the count of 15 kept in step.
            entry(254, 4, 1, 0); entry(256, 4, 1, w); entry(257, 4, 1, h); entry(258, 3, 3, extra); entry(259, 3, 1, 1); entry(262, 3, 1, 34892);
            entry(273, 4, 1, pixels); entry(277, 3, 1, 3); entry(278, 4, 1, h); entry(279, 4, 1, w * h * 3); entry(284, 3, 1, 1);
            // A 4-byte value fits in the entry itself, so the version bytes sit inline in place of
            // an offset.
            entry(50706, 1, 4, 0x00000401); entry(50708, 2, 5, model); entry(50721, 10, 9, matrix); entry(50728, 5, 3, neutral);
            // Next IFD offset 0: this is the only IFD.
            o.Write(0);
            o.Write(new short[] { 8, 8, 8 }.SelectMany(BitConverter.GetBytes).ToArray());
            o.Write(Encoding.ASCII.GetBytes("Test\0\0"));
            // i % 4 == 0 holds at 0, 4 and 8, so the matrix is the identity written as 10000/10000
            // on the diagonal.
            for (int i = 0; i < 9; ++i) { o.Write(i % 4 == 0 ? 10000 : 0); o.Write(10000); }
            // Three neutral values of 1/1.
            for (int i = 0; i < 6; ++i) o.Write(1);
            // 3 bytes per pixel: columns 0..15 are 0 and 16..31 are 100.
            for (int i = 0; i < w * h; ++i) o.Write(Enumerable.Repeat((byte)(i % w < w / 2 ? 0 : 100), 3).ToArray());
            return m.ToArray();
        }

        [Fact]
        public void Raw_LoadsACameraRawThroughDcraw()
        {
            Surface image = FileTypeHost.Flatten(FileTypeHost.Open(Write(Dng(), ".dng")));
            Assert.Equal(new System.Drawing.Size(32, 24), image.Size);
            // dcraw scales the brightest pixels to white.
            Assert.Equal(Bgra(0, 0, 0), image[3, 10]);
            Assert.Equal(Bgra(255, 255, 255), image[20, 10]);
        }
    }
}
