using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    public class Folders061To067Tests
    {
        private static readonly ColorBgra Black = Bgra(0, 0, 0), White = Bgra(255, 255, 255);

        [Fact]
        public void FindEdges_MarksDifferencesWithTheLeftAndUpperPixels()
        {
            Surface src = Image(3, 3, (x, y) => x == 0 ? Black : White);
            Surface dst = Run("Find Edges", src);
            // The left column is black and the rest white, so (1,1) differs from its left
            // neighbour and is drawn black, while (2,2) matches both of its neighbours and stays
            // white.
            Assert.Equal(Black, dst[1, 1]);
            Assert.Equal(White, dst[2, 2]);
            Assert.Equal(Black, dst[0, 1]);
            // With x set to false, the same pixel comes out white.
            Assert.Equal(White, Run("Find Edges", src, "x=false")[1, 1]);
        }

        [Fact]
        public void Flag_DownloadsTheChosenFlagAndStretchesIt_OrShowsAnError()
        {
            // A fresh folder name on each run keeps separate runs from reading each other's files.
            string web = Path.Combine(Path.GetTempPath(), "pdntest-web-" + System.Guid.NewGuid().ToString("N"));
            // The served file sits under a folder named after the host, followed by the path.
            Directory.CreateDirectory(Path.Combine(web, "i35.tinypic.com"));
            using (Bitmap flag = new Bitmap(4, 4))
            {
                using (Graphics g = Graphics.FromImage(flag)) g.Clear(Color.FromArgb(255, 0, 128, 0));
                // The flag is opaque 0, 128, 0 throughout, so every pixel of the stretched result
                // should have that colour.
                flag.Save(Path.Combine(web, "i35.tinypic.com", "rvy3af.jpg"), ImageFormat.Png);
            }
            Effect effect = Effect("Flag");
            Surface src = Fill(6, 4, White);
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (HttpStandIn.Server server = new HttpStandIn.Server(web))
            {
                try
                {
                    // The dialog loads the first country's flag (Abkhazia) as it opens.
                    WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port + "/");
                    Assert.Equal(Bgra(0, 128, 0), Render(effect, Opened(effect, src), src)[3, 2]);
                    // Nothing is expected to answer on port 1, so the next download fails.
                    WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1/");
                    EffectConfigToken failed = null;
                    // Opening the dialog must raise exactly one message box, which is answered
                    // with OK.
                    Assert.Equal(1, FileTypeTests.Answering(DialogResult.OK, () => failed = Opened(effect, src)));
                    // A token from a failed download renders transparent pixels.
                    Assert.Equal(0, Render(effect, failed, src)[2, 2].A);
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
            }
        }

        private static EffectConfigToken Opened(Effect effect, Surface src)
        {
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(effect, src))
            {
                // CreateDialog alone does not show the form; Show followed by DoEvents lets its
                // opening handlers and queued messages run before the token is read.
                dialog.Show();
                Application.DoEvents();
                EffectConfigToken token = dialog.EffectToken;
                dialog.Close();
                return token;
            }
        }

        [Fact]
        public void FloydSteinberg_DithersToBlackAndWhite()
        {
            Surface dst = Run("Floyd-Steinberg", Fill(4, 4, Bgra(128, 128, 128)));
            Assert.Equal(White, dst[0, 0]);
            Assert.Equal(Black, dst[1, 0]);
            Assert.True(Enumerable.Range(0, 16).All(i => dst[i % 4, i / 4] == White || dst[i % 4, i / 4] == Black));
        }

        [Fact]
        public void Mandelbrot_DialogKeepsTheTokensColourShifts()
        {
            Effect effect = Effect("Fractal: Mandelbrot");
            Surface src = Fill(40, 30, White);
            // The same render is made twice, once from the default token and once from the token
            // of an opened dialog.
            Surface plain = Render(effect, Token(effect, src), src);
            Surface dialog = Render(effect, Opened(effect, src), src);
            Assert.Equal(plain[5, 5], dialog[5, 5]);
            Assert.Equal(plain[20, 15], dialog[20, 15]);
            // The image is not uniform, so the two equality checks above actually compare colours.
            Assert.NotEqual(plain[0, 0], plain[20, 15]);
        }

        [Fact]
        public void Mandelbrot_OffsetSliderStepsTheValueByOne()
        {
            // The X offset starts at -0.7, so its slider sits at -1; one step left gives -1.7.
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(Effect("Fractal: Mandelbrot"), Fill(40, 30, White)))
            {
                dialog.Show();
                TrackBar slider = Controls(dialog).OfType<TrackBar>().Single(c => c.Name == "trackBar4");
                slider.Value -= 1;
                // Setting Value does not raise Scroll, so OnScroll is invoked through reflection
                // to run the dialog's handler.
                typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(slider, new object[] { System.EventArgs.Empty });
                Assert.Equal(-1.7m, Controls(dialog).OfType<NumericUpDown>().Single(c => c.Name == "numericUpDown4").Value);
                // The step keeps the fractional .7: -0.7 becomes -1.7 while the slider goes from
                // -1 to -2.
                Assert.Equal(-2, slider.Value);
            }
        }

        [Fact]
        public void GradientBlur_LeavesTheCentreAndBlursBeyondTheBlurredDistance()
        {
            Surface src = Image(40, 40, (x, y) => (x + y) % 2 == 0 ? Black : White);
            Surface dst = Run("Gradient Blur", src, "UnbRadius=5", "BluRadius=10", "BlurAmount=2");
            // The centre lies within the unblurred radius of 5, so it keeps its checkerboard
            // colour.
            Assert.Equal(src[20, 20], dst[20, 20]);
            Assert.NotEqual(src[2, 2], dst[2, 2]);
            // Near the corner, blurring the checkerboard mixes black and white into a mid grey.
            Assert.InRange((int)dst[2, 2].R, 60, 195);
            // With borders on, (25,20), five pixels from the centre, is drawn black.
            Assert.Equal(Black, Run("Gradient Blur", Fill(40, 40, White), "UnbRadius=5", "BluRadius=10", "Borders=true")[25, 20]);
        }

        [Fact]
        public void Gradient_SpansTheSelectionFromPrimaryToSecondary()
        {
            Surface col = Run("Gradient", Fill(1, 5, Bgra(1, 2, 3)));
            // Rows 0 to 4 give 255 * y / 4 with the fraction dropped: 63.75 becomes 63 and 127.5
            // becomes 127.
            Assert.Equal(new byte[] { 0, 63, 127, 191, 255 }, Enumerable.Range(0, 5).Select(y => col[0, y].R).ToArray());
            Effect effect = Effect("Gradient");
            Surface src = Fill(4, 4, Bgra(1, 2, 3));
            EffectConfigToken token = Token(effect, src, "Direction=HORIZONTAL");
            GraphicsPath l = new GraphicsPath();
            l.AddRectangle(new Rectangle(0, 0, 4, 2));
            l.AddRectangle(new Rectangle(2, 2, 2, 2));
            // The selection is L-shaped: the top two rows at full width, and below them only
            // columns 2 and 3.
            Surface dst = Render(effect, token, src, new PdnRegion(l));
            // Measured from the selection's left edge on every row: x = 2 of 3 steps.
            Assert.Equal(170, dst[2, 0].R);
            Assert.Equal(170, dst[2, 3].R);
            // Diagonal over 4x2 (3 by 1 steps): each pixel's place is its projection on the
            // diagonal, (3x + y) / sqrt 10 of sqrt 10, so 0.1 at (0,1) and 0.9 at (3,0).
            Surface diagonal = Run("Gradient", Fill(4, 2, Bgra(1, 2, 3)), "Direction=DIAGONAL_UL2LR");
            // 0.1 and 0.9 of 255 are 25.5 and 229.5, which become 25 and 229.
            Assert.Equal(25, diagonal[0, 1].R);
            Assert.Equal(229, diagonal[3, 0].R);
            // The lower-left to upper-right diagonal mirrors it, counted from the last column:
            // (3,1) is the mirror of (0,1), and the colours run the other way.
            Assert.Equal(230, Run("Gradient", Fill(4, 2, Bgra(1, 2, 3)), "Direction=DIAGONAL_LL2UR")[3, 1].R);
        }

        [Fact]
        public void Illuminate_LightsAFlatImageByTheElevation()
        {
            // A flat height map: N·L is sin(45°), 0.707 of full light.
            Surface dst = Run("Illuminate", Fill(4, 4, Bgra(9, 9, 100)));
            // 0.707 * 255 = 180.3, which becomes 180 in each channel.
            Assert.Equal(Bgra(180, 180, 180), dst[2, 2]);
        }
    }
}
