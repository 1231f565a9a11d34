using System.Linq;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using Xunit;
using static Tests.Host;

namespace Tests
{
    public class Folders070To081Tests
    {
        // Each pixel names its own place: blue = x, green = y.
        static Surface Coords(int width, int height)
        {
            return Image(width, height, (x, y) => Bgra(x, y, 0));
        }

        static readonly ColorBgra Black = Bgra(0, 0, 0);

        [Fact]
        public void Kaleidoscope_TagsPiecesAndRotatesTheSourceIntoThem()
        {
            // 20x20, centre (10,10), four pieces: 0 right, 1 below, 2 left, 3 above (y down).
            Surface tags = Run("Kaleidoscope", Coords(20, 20), "NbPce=4", "Helper=true");
            Assert.Equal(Bgra(0, 79, 78), tags[16, 10]);
            Assert.Equal(Bgra(1, 79, 78), tags[10, 14]);
            Assert.Equal(Bgra(2, 79, 78), tags[4, 10]);
            Assert.Equal(Bgra(3, 79, 78), tags[10, 4]);
            Assert.Equal(Bgra(1, 1, 0), tags[1, 1]);
            // Normal mode copies piece 0 into piece 1 turned a quarter: (10,14) reads (14,10).
            Surface copied = Run("Kaleidoscope", Coords(20, 20), "NbPce=4", "DisplayOption=Normal");
            Assert.Equal(Bgra(14, 10, 0), copied[10, 14]);
            Assert.Equal(Bgra(14, 10, 0), copied[14, 10]);
            // Cutting clears what lies outside the pieces.
            Assert.Equal(0, Run("Kaleidoscope", Coords(20, 20), "NbPce=4", "CutOption=CutPie")[1, 1].A);
        }

        [Fact]
        public void LensDistortion_ZeroKeepsTheImageAndTheHalvesMirror()
        {
            Surface ramp = Image(8, 8, (x, y) => Bgra(0, 0, 20 * x + 5 * y));
            Surface same = Run("Lens distortion...", ramp, "Amount=0");
            Assert.Equal(ramp[2, 3], same[2, 3]);
            Assert.Equal(ramp[5, 3], same[5, 3]);
            Assert.Equal(ramp[7, 6], same[7, 6]);
            // A picture mirrored left to right stays mirrored, and the corners are drawn inward.
            Surface vee = Image(8, 8, (x, y) => Bgra(0, 0, 30 * System.Math.Abs(2 * x - 7)));
            Surface bent = Run("Lens distortion...", vee, "Amount=50");
            Assert.Equal(bent[0, 2], bent[7, 2]);
            Assert.Equal(bent[1, 6], bent[6, 6]);
            Assert.True(bent[0, 0].R < 210);
        }

        [Fact]
        public void Mosaic_RegularTilesTakeTheirCentreColourBetweenAdhesiveLines()
        {
            // Tiles 4 wide from -2: corners at 2 and 6, adhesive 2 px wide along them (primary, black).
            Surface dst = Run("Mosaic", Coords(8, 8), "TesseraeWidth=4", "TesseraeHeight=4", "Irregularity=0", "AntiAlias=false");
            Assert.Equal(Bgra(4, 4, 0), dst[3, 4]);
            Assert.Equal(Bgra(0, 0, 0), dst[0, 0]);
            // The centre (8,8) of the last tile is kept on the image: (7,7).
            Assert.Equal(Bgra(7, 7, 0), dst[7, 7]);
            Assert.Equal(Black, dst[1, 3]);
            Assert.Equal(Black, dst[5, 4]);
        }

        [Fact]
        public void MexicanHat_LaplacianWithoutSmoothing()
        {
            Surface dot = Image(5, 5, (x, y) => x == 2 && y == 2 ? Bgra(0, 0, 100) : Black);
            Surface dst = Run("Mexican Hat Edge Detect", dot);
            Assert.Equal(Bgra(0, 0, 100), dst[2, 1]);
            Assert.Equal(Black, dst[2, 2]);
            Assert.Equal(Black, dst[1, 1]);
        }

        [Fact]
        public void Morphologic_DilateAndErodeOverTheSquare()
        {
            Surface dot = Image(5, 5, (x, y) => x == 2 && y == 2 ? Bgra(0, 0, 100) : Bgra(0, 0, 10));
            Surface dilated = Run("Morphologic", dot, "Radius=1");
            Assert.Equal(Bgra(0, 0, 100), dilated[3, 3]);
            Assert.Equal(Bgra(0, 0, 10), dilated[4, 4]);
            Assert.Equal(Bgra(0, 0, 10), Run("Morphologic", dot, "Radius=1", "Mode=Erode")[2, 2]);
        }

        [Fact]
        public void FlySwatter_MultipliesTheChannels()
        {
            Surface src = Fill(1, 1, Bgra(30, 50, 100, 99));
            Assert.Equal(Bgra(0, 0, 200, 99), Run("FlySwatter", src)[0, 0]);
            Assert.Equal(Bgra(30, 150, 100, 99), Run("FlySwatter", src, "Amount1=1", "Amount2=3", "Amount3=1")[0, 0]);
            // Red 200 * 2 is held at 255.
            Assert.Equal(Bgra(0, 0, 255, 99), Run("FlySwatter", Fill(1, 1, Bgra(30, 50, 200, 99)))[0, 0]);
        }

        [Fact]
        public void Nebulous_SwirlAroundTheImageCentre()
        {
            // Factor 2: (4,4) of 8x8 is the centre, radius 0 and angle 0.
            Surface dst = Run("Nebulous", Fill(8, 8, Bgra(1, 2, 3)));
            Assert.Equal(Bgra(128, 255, 128), dst[4, 4]);
            // (5,4): radius 2, so r = 0.02: 128 + 127 sin 0.02 = 130, 128 + 127 cos 0.02 = 254.
            Assert.Equal(Bgra(130, 254, 125), dst[5, 4]);
            // X factor 20 at x = 2999: dx = 56980, whose square is past the int range; r = 569.8.
            Assert.Equal(Bgra(10, 78, 245), Run("Nebulous", Fill(3000, 1, Bgra(1, 2, 3)), "Amount1=200")[2999, 0]);
        }

        [Fact]
        public void NewtonFractal_ColoursByIterationsAndRadius()
        {
            // Far from every root, all 8 steps run: (0,0) gives 255 + 255 sin 8, 255 + 255 cos 8, 255 - 255 sin 8.
            Assert.Equal(Bgra(255, 217, 2), Run("NewtonFractal", Coords(8, 8))[0, 0]);
            Assert.Equal(Black, Run("NewtonFractal", Coords(8, 8), "Amount3=0")[3, 5]);
        }

        [Fact]
        public void Normalize_StretchesEachChannel()
        {
            Surface src = Image(3, 1, (x, y) => Bgra(7, 9, 50 + 75 * x, 40));
            Surface dst = Run("Normalize", src);
            Assert.Equal(Bgra(7, 9, 0, 40), dst[0, 0]);
            Assert.Equal(Bgra(7, 9, 127, 40), dst[1, 0]);
            Assert.Equal(Bgra(7, 9, 255, 40), dst[2, 0]);
        }

        [Fact]
        public void Normalize_SameEffectMeasuresEachImageAfresh()
        {
            Effect effect = Effect("Normalize");
            Render(effect, null, Image(2, 1, (x, y) => Bgra(0, 0, 10 + 90 * x)));
            Surface dst = Render(effect, null, Image(2, 1, (x, y) => Bgra(0, 0, 50 + 150 * x)));
            Assert.Equal(0, dst[0, 0].R);
            Assert.Equal(255, dst[1, 0].R);
        }

        [Fact]
        public void NormalMap_FlatAndRampNormals()
        {
            // Flat: (0, 0, 1) stored as 0.5, 0.5, 1.
            Assert.Equal(Bgra(255, 127, 127), Run("Normal Map", Fill(4, 4, Bgra(9, 9, 9)))[1, 1]);
            // Red rising 10 a row: ny = 0.3 * -80/255, normalised, 0.453 -> 115 in green.
            Surface ramp = Image(8, 16, (x, y) => Bgra(0, 0, 10 * y));
            Surface dst = Run("Normal Map", ramp);
            Assert.Equal(Bgra(254, 115, 127), dst[3, 2]);
            // Rows that end a render band are inner rows too: only the image's last row differs.
            Assert.Equal(dst[3, 2], dst[3, 1]);
            Assert.Equal(dst[3, 2], dst[3, 13]);
            Assert.NotEqual(dst[3, 2], dst[3, 15]);
        }

        [Fact]
        public void NormalMap_DialogEditsTheLight()
        {
            Surface src = Fill(2, 2, Bgra(0, 0, 0));
            using (EffectConfigDialog dialog = PdnHost.EffectHost.CreateDialog(Effect("Normal Map"), src))
            {
                Assert.Equal(new[] { 0.30f, 0.58f, 0.11f }, Light(dialog.EffectToken));
                dialog.Controls.OfType<NumericUpDown>().ToArray()[2].Value = 0.5M;
                Assert.Equal(new[] { 0.30f, 0.58f, 0.5f }, Light(dialog.EffectToken));
            }
        }

        static float[] Light(EffectConfigToken token)
        {
            return new[] { "lightX", "lightY", "lightZ" }.Select(n => (float)token.GetType().GetField(n).GetValue(token)).ToArray();
        }
    }
}
