using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    /// <summary>042 CustomBrushesMini: the painted layer's blend, the brush folders, GBR and image brushes, the update check.</summary>
    public class CustomBrushesTests
    {
        private static readonly string Web = Path.Combine(Path.GetTempPath(), "pdntest-web-" + Guid.NewGuid().ToString("N"));

        static CustomBrushesTests()
        {
            // The plug-in keeps its last update check in the user's settings: start from none.
            string data = Path.Combine(Path.GetTempPath(), "pdntest-data-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            // Mono puts the local application-data folder under XDG_DATA_HOME, so the plug-in's
            // settings start in this empty folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            // The update check's version file is written into this folder by a test, so the folder
            // must exist first.
            Directory.CreateDirectory(Path.Combine(Web, "www.updates.example", "files"));
        }

        [Fact]
        public void Render_BlendsThePaintedLayerOverTheImage()
        {
            string painted = TempFile(".png");
            using (Bitmap b = new Bitmap(2, 1, PixelFormat.Format32bppArgb))
            {
                // Half-opaque red next to a fully clear pixel, so that both ends of the blend are
                // checked.
                b.SetPixel(0, 0, Color.FromArgb(128, 255, 0, 0));
                b.SetPixel(1, 0, Color.FromArgb(0, 0, 0, 0));
                b.Save(painted, ImageFormat.Png);
            }
            Surface result = Run("CustomBrushesMini", Fill(2, 1, Bgra(255, 255, 255)), "TheImage=" + painted);
            // 128/255 red over white: (255*128 + 255*127) / 255 = 255 red, (255*127 + 127) / 255 = 127 green and blue.
            Assert.Equal(Bgra(127, 127, 255), result[0, 0]);
            // A fully transparent painted pixel leaves the image unchanged.
            Assert.Equal(Bgra(255, 255, 255), result[1, 0]);
        }

        // Shows the dialog as the editor does (its Load runs the update check and the brush scan),
        // lets it work until done() or 20 s, checks it and closes it.
        private static void Show(Func<Form, bool> done, Action<Form> check = null)
        {
            EffectConfigDialog dialog = EffectHost.CreateDialog(Effect("CustomBrushesMini"), Fill(40, 30, Bgra(255, 255, 255)));
            dialog.Show();
            Stopwatch watch = Stopwatch.StartNew();
            // Pumping the message loop lets the dialog's background work finish. The 20 s cap
            // turns a hang into failed checks.
            while (!done(dialog) && watch.Elapsed.TotalSeconds < 20)
            {
                Application.DoEvents();
            }
            if (check != null)
                check(dialog);
            dialog.Close();
        }

        private static void Gbr(string path, int bpp, byte[] pixel)
        {
            using (BinaryWriter o = new BinaryWriter(File.Create(path)))
            {
                // The GBR header is five big-endian ints: header size, version, width, height and
                // bytes per pixel. Reversing BitConverter's bytes makes them big-endian on a
                // little-endian machine.
                foreach (int n in new[] { 30, 2, 4, 4, bpp })
                    o.Write(BitConverter.GetBytes(n).Reverse().ToArray());
                // The magic, a spacing of 10 and the null-terminated name "x": 20 + 4 + 4 + 2 = 30
                // bytes, the header size written above.
                o.Write(new byte[] { (byte)'G', (byte)'I', (byte)'M', (byte)'P', 0, 0, 0, 10, (byte)'x', 0 });
                // The 4×4 brush has 16 pixels of bpp bytes each.
                for (int i = 0; i < 16; ++i)
                    o.Write(pixel);
            }
        }

        [Fact]
        public void BrushFolders_AreScannedWithCategories_AndGbrBrushesReadInBothDepths()
        {
            string userData = PdnInfo.UserDataPath, cwd = Environment.CurrentDirectory;
            // The prefix makes the thumbnails in the shared cache this run's own, so old files
            // can't end the wait early.
            string name = Guid.NewGuid().ToString("N");
            PdnInfo.UserDataPath = TempFile("");
            string brushes = Path.Combine(PdnInfo.UserDataPath, "Custom Brushes");
            // As the checks below show, only a subfolder starting with '_' becomes a category.
            // Brushes under Other and the text file are not listed.
            Directory.CreateDirectory(Path.Combine(brushes, "_Cat"));
            Directory.CreateDirectory(Path.Combine(brushes, "Other"));
            Gbr(Path.Combine(brushes, name + "grey.gbr"), 1, new byte[] { 255 });
            Gbr(Path.Combine(brushes, "_Cat", name + "rgba.gbr"), 4, new byte[] { 200, 100, 50, 255 });
            File.Copy(Path.Combine(brushes, name + "grey.gbr"), Path.Combine(brushes, "Other", "skipped.gbr"));
            File.WriteAllText(Path.Combine(brushes, "_Cat", "notes.txt"), "not a brush");
            // An image brush loads through the editor's built-in PNG file type.
            Image(4, 4, (x, y) => Bgra(255, 0, 0)).CreateAliasedBitmap().Save(Path.Combine(brushes, name + "image.png"), ImageFormat.Png);
            FileType agif = PluginLoader.FindFileType("Animated GIF");
            Document frames = new Document(new Size(16, 10));
            frames.Layers.Add(new BitmapLayer(Image(16, 10, (x, y) => Bgra(x * 16, y * 16, 40))));
            FileTypeHost.Save(agif, frames, Path.Combine(brushes, "_Cat", name + "frames.agif"), agif.CreateDefaultSaveConfigToken());
            using (HttpStandIn.Server server = new HttpStandIn.Server(Web))
            {
                try
                {
                    WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port + "/");
                    // The editor runs in its own folder: the brushes' file types come from FileTypes/ there.
                    Environment.CurrentDirectory = PluginLoader.HostDirectory;
                    string cache = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CustomBrushesMini", "ThumbCache");
                    Func<string, string> thumb = n => Path.Combine(cache, name + n + ".png");
                    // Four brushes are listed: grey, rgba, frames and image.
                    Show(d => new[] { "grey.gbr", "rgba.gbr", "frames.agif", "image.png" }.All(n => File.Exists(thumb(n))), dialog =>
                    {
                        Assert.Equal(4, Controls(dialog).OfType<ListBox>().First().Items.Count);
                        Assert.Equal(new[] { "All Categories", "_Cat" }, Controls(dialog).OfType<ComboBox>().First().Items.Cast<string>().ToArray());
                    });
                    using (Bitmap grey = new Bitmap(thumb("grey.gbr")))
                    using (Bitmap rgba = new Bitmap(thumb("rgba.gbr")))
                    using (Bitmap image = new Bitmap(thumb("image.png")))
                    {
                        // Bgra takes blue first, so the image brush is pure blue.
                        Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(20, 20).ToArgb());
                        // A grey value of 255 shows as opaque black.
                        Assert.Equal(Color.FromArgb(255, 0, 0, 0).ToArgb(), grey.GetPixel(20, 20).ToArgb());
                        Assert.Equal(Color.FromArgb(255, 200, 100, 50).ToArgb(), rgba.GetPixel(20, 20).ToArgb());
                    }
                }
                finally
                {
                    PdnInfo.UserDataPath = userData;
                    Environment.CurrentDirectory = cwd;
                }
            }
        }
    
        [Fact]
        public void UpdateCheck_OffersANewerVersion_AndFailsQuietlyWithoutServerOrFile()
        {
            string version = Path.Combine(Web, "www.updates.example", "files", "cbmversion.txt");
            int requests = 0;
            using (HttpStandIn.Server server = new HttpStandIn.Server(Web))
            {
                server.Requested += line => requests++;
                // Nothing listens on port 1, so the check fails and must show no message box.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1/");
                Assert.Equal(0, FileTypeTests.Answering(DialogResult.Cancel, () => Show(d => true)));

                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port + "/");
                Assert.Equal(0, FileTypeTests.Answering(DialogResult.Cancel, () => Show(d => true)));
                // A server with no version file also fails quietly.
                Assert.Equal(1, requests);

                // Built-in version 4: 5 is newer. A good answer is remembered, so the next check waits 3 days.
                File.WriteAllText(version, "5");
                Assert.Equal(1, FileTypeTests.Answering(DialogResult.Cancel, () => Show(d => true)));
                Assert.Equal(0, FileTypeTests.Answering(DialogResult.Cancel, () => Show(d => true)));
                // The failed check before was not remembered, so the first of these two asked
                // again. The second waited.
                Assert.Equal(2, requests);
                // Removed so that no later dialog in this run is offered a newer version.
                File.Delete(version);
            }
        }
    }
}
