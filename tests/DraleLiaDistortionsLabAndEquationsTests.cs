using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;
using static Tests.DraleLiaLibraryTests;

namespace Tests
{
    /// <summary>054 part 2: Displacement, Tile Image, Jumble, Effects Lab, Equations.</summary>
    public class DraleLiaDistortionsLabAndEquationsTests
    {
        private static readonly ColorBgra[] Row = { Bgra(0, 0, 0), Bgra(10, 0, 0), Bgra(20, 0, 0), Bgra(30, 0, 0), Bgra(40, 0, 0), Bgra(50, 0, 0) };

        /// <summary>
        /// Effects Lab and Equations find the editor's folder from the entry assembly, which the
        /// test runner does not have: the host program is made the entry assembly, as it is when
        /// it runs (started with no command, it only prints its usage).
        /// </summary>
        static DraleLiaDistortionsLabAndEquationsTests()
        {
            if (Assembly.GetEntryAssembly() == null)
            {
                System.AppDomain.CurrentDomain.ExecuteAssembly(System.IO.Path.Combine(PluginLoader.HostDirectory, "PdnHost.exe"), new string[0]);
            }
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static byte[] Blues(Surface s)
        {
            return Enumerable.Range(0, s.Width).Select(x => s[x, 0].B).ToArray();
        }

        [Fact]
        public void Displacement_ShiftsAlongTheAngleByTheMapAndCopiesWithoutAMap()
        {
            Effect effect = Effect("Displacement");
            Surface src = Image(6, 1, (x, y) => Row[x]);
            // A white map moves every pixel 2 to the right (angle 0); the left edge is clamped.
            EffectConfigToken token = Token(effect, src, "angle=0", "displacement=2");
            Set(token, "surface", Fill(1, 1, Bgra(255, 255, 255)));
            Assert.Equal(new byte[] { 0, 0, 0, 10, 20, 30 }, Blues(Render(effect, token, src)));

            // Stretched, a white/black map moves only the left half; angle 180 moves to the left.
            Set(token, "angle", 180.0);
            EffectHost.SetValues(token, "fillMode=Stretch");
            Set(token, "surface", Image(2, 1, (x, y) => x == 0 ? Bgra(255, 255, 255) : Bgra(0, 0, 0)));
            Assert.Equal(new byte[] { 20, 30, 40, 30, 40, 50 }, Blues(Render(effect, token, src)));

            Set(token, "surface", null);
            Assert.Equal(Blues(src), Blues(Render(effect, token, src)));
        }

        [Fact]
        public void TileImage_RepeatsAScaledCopyMirroredWhenJoiningEdges()
        {
            ColorBgra r = Bgra(0, 0, 255), g = Bgra(0, 255, 0), b = Bgra(255, 0, 0), w = Bgra(255, 255, 255);
            Surface src = Image(4, 4, (x, y) => y < 2 ? (x < 2 ? r : g) : (x < 2 ? b : w));
            Surface dst = Run("Tile Image", src, "horizontal=2", "vertical=2", "quality=1");
            Assert.Equal(new[] { r, g, r, g }, Enumerable.Range(0, 4).Select(x => dst[x, 0]).ToArray());
            Assert.Equal(new[] { b, w, b, w }, Enumerable.Range(0, 4).Select(x => dst[x, 3]).ToArray());

            dst = Run("Tile Image", src, "horizontal=2", "vertical=1", "quality=1", "joinEdges=true");
            Assert.Equal(new[] { r, g, g, r }, Enumerable.Range(0, 4).Select(x => dst[x, 0]).ToArray());
        }

        [Fact]
        public void TileImage_QualityAveragesAndStartShiftsTheGrid()
        {
            Surface src = Image(2, 1, (x, y) => x == 0 ? Bgra(0, 0, 0) : Bgra(200, 200, 200));
            // Two tiles of one pixel each: quality 1 takes the sample nearest the centre, quality 2
            // averages both source pixels.
            Assert.Equal(200, Run("Tile Image", src, "horizontal=2", "vertical=1", "quality=1")[0, 0].B);
            Assert.Equal(100, Run("Tile Image", src, "horizontal=2", "vertical=1", "quality=2")[0, 0].B);

            Surface row = Image(4, 1, (x, y) => Row[x]);
            Assert.Equal(new byte[] { 30, 0, 10, 20 }, Blues(Run("Tile Image", row, "horizontal=1", "vertical=1", "quality=1", "startx=1")));
        }

        [Fact]
        public void Jumble_MovesWholeBlocksToAShuffleOfTheirPlaces()
        {
            // 8x8 in 4x4 blocks of 2x2, each block its own colour: every block stays one colour and
            // each colour is still there once.
            Surface src = Image(8, 8, (x, y) => Bgra(x / 2 * 4 + y / 2, 0, 0));
            Surface dst = Run("Jumble", src);
            for (int y = 0; y < 8; y += 2)
                for (int x = 0; x < 8; x += 2)
                    Assert.True(dst[x, y] == dst[x + 1, y] && dst[x, y] == dst[x, y + 1] && dst[x, y] == dst[x + 1, y + 1]);
            Assert.Equal(Enumerable.Range(0, 16), Enumerable.Range(0, 16).Select(i => (int)dst[i % 4 * 2, i / 4 * 2].B).OrderBy(v => v));
        }

        [Fact]
        public void EffectsLab_RunsTheChosenEffectOnlyWithinTheHueRange()
        {
            // The dialog (checked under Xvfb) finds the editor's effects beside the entry assembly,
            // which the test runner has shadow-copied away: the token is made as the dialog makes it.
            Effect effect = Effect("Effects Lab");
            ColorBgra red = Bgra(0, 0, 255), blue = Bgra(255, 0, 0);
            Surface src = Image(2, 1, (x, y) => x == 0 ? red : blue);
            EffectConfigToken token = (EffectConfigToken)System.Activator.CreateInstance(effect.GetType().Assembly.GetType(effect.GetType().Namespace + ".EffectsLabConfigToken"));
            Assert.Equal(red, Render(effect, token, src)[0, 0]);

            EffectHost.SetValues(token, "useHue=true", "minHue=200", "maxHue=260");
            Set(token, "effect", new SepiaEffect());
            Surface dst = Render(effect, token, src);
            Assert.Equal(red, dst[0, 0]);
            Assert.NotEqual(blue, dst[1, 0]);

            // A range wrapping past 360 (300..0) holds both its ends: red (hue 0) is changed.
            Set(token, "minHue", 300);
            Set(token, "maxHue", 0);
            dst = Render(effect, token, src);
            Assert.NotEqual(red, dst[0, 0]);
            Assert.Equal(blue, dst[1, 0]);
        }

        [Fact]
        public void Equations_AWrongEquationShowsItsErrorAndLeavesTheImage()
        {
            Effect effect = Effect("Equations");
            Surface src = Fill(41, 41, Bgra(255, 255, 255));
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(effect, src))
            {
                Control box = Field<Control>(dialog, "equationBoxYofX");
                ListBox errors = Field<ListBox>(dialog, "listErrors");
                MethodInfo build = dialog.GetType().GetMethod("Build", BindingFlags.Instance | BindingFlags.NonPublic);

                box.Text = "x+";
                Assert.False((bool)build.Invoke(dialog, null));
                Assert.NotEmpty(errors.Items);
                Surface dst = Render(effect, dialog.EffectToken, src);
                Assert.Equal(Bgra(255, 255, 255), dst[20, 10]);
            }
        }

        [Fact]
        public void Equations_AScriptThatThrowsIsLoggedAndTheImageCopied()
        {
            // The built-in blur throws when handed no token, as the script is; the render works on
            // a clone of the token, whose exception list is the original's.
            Effect effect = Effect("Equations");
            Surface src = Image(3, 1, (x, y) => Row[x]);
            EffectConfigToken token = Token(effect, src);
            Set(token, "UserScriptObject", new BlurEffect());
            Assert.Equal(Blues(src), Blues(Render(effect, token, src)));
            Assert.Single((System.Collections.IList)token.GetType().GetField("LastExceptions").GetValue(token));
        }
    }
}
