using System.Linq;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    /// <summary>
    /// Each test runs the effect on a four-pixel row whose hues sit at known points on the wheel.
    /// </summary>
    public class Folder047Tests
    {
        // Red (hue 0), yellow (60), blue (240) and grey.
        private static readonly Surface Colours = Image(4, 1, (x, y) => new[] { Bgra(0, 0, 255), Bgra(0, 255, 255), Bgra(255, 0, 0), Bgra(90, 90, 90) }[x]);

        [Fact]
        public void CondHS_SetsTheHueOnlyInsideTheWrappedBand()
        {
            // The first band is 330..30 (the primary colour, black, has no hue).
            Surface dst = Run("Conditional Hue/Saturation", Colours, "HueAction=2", "HueParam=120");
            // Only red, at hue 0, lies in the default band, and setting its hue to 120 turns it
            // pure green. Yellow, blue and grey keep their pixels.
            Assert.Equal(new[] { Bgra(0, 255, 0), Colours[1, 0], Colours[2, 0], Colours[3, 0] }, Enumerable.Range(0, 4).Select(x => dst[x, 0]));
        }

        [Fact]
        public void CondHS_SaturationAndLightnessStages()
        {
            // Red's intensity is 76; saturation 50% halves each channel's distance from it.
            Assert.Equal(Bgra(38, 38, 165), Run("Conditional Hue/Saturation", Colours, "HueAction=0", "SatParam=50")[0, 0]);
            // At saturation 0 every channel falls onto the intensity, so red becomes grey 76.
            Assert.Equal(Bgra(76, 76, 76), Run("Conditional Hue/Saturation", Colours, "HueAction=0", "SatParam=0")[0, 0]);
            // Increase by 0.5 * 255 = 127; absolute sets V to 0.5.
            Assert.Equal(Bgra(127, 127, 255), Run("Conditional Hue/Saturation", Colours, "HueAction=0", "LAction=1", "LParam=0.5")[0, 0]);
            Assert.Equal(Bgra(0, 0, 127), Run("Conditional Hue/Saturation", Colours, "HueAction=0", "LAction=2", "LParam=0.5")[0, 0]);
            // With only the hue stage switched off and the other settings at their defaults, the
            // pixel comes through unchanged.
            Assert.Equal(Colours[0, 0], Run("Conditional Hue/Saturation", Colours, "HueAction=0")[0, 0]);
        }

        [Fact]
        public void CondHS_DialogBandAndActionReachTheToken()
        {
            Effect effect = Effect("Conditional Hue/Saturation");
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(effect, Colours))
            {
                // Controls are picked by their position among the NumericUpDowns, so reordering
                // the dialog's controls breaks these indices.
                NumericUpDown[] numbers = dialog.Controls.OfType<NumericUpDown>().ToArray();
                // A band of 40..80 takes in yellow at 60 but not red at 0. Index 4 is the hue that
                // action 2 sets.
                numbers[0].Value = 40;
                numbers[1].Value = 80;
                numbers[4].Value = 240;
                dialog.Controls.OfType<ComboBox>().First().SelectedIndex = 2;
                Surface dst = Render(effect, dialog.EffectToken, Colours);
                Assert.Equal(Colours[0, 0], dst[0, 0]);
                // Yellow is set to hue 240 and turns pure blue; red, outside the band, stays as it
                // was.
                Assert.Equal(Bgra(255, 0, 0), dst[1, 0]);
            }
        }

        [Fact]
        public void Object3D_SphereIsTexturedOnceAroundAndMissesAreClear()
        {
            // The centre ray meets the sphere at (1,1,1)*10/sqrt 3: u = (atan2(1,1) + pi) / 2pi = 0.625,
            // so x = 0.625 * 32 = 20 of the source.
            Surface src = Image(33, 33, (x, y) => x >= 18 && x <= 22 ? Bgra(255, 0, 0) : Bgra(0, 0, 255));
            Surface dst = Run("3D Object", src);
            // The centre pixel samples source column 20, which falls inside the 18..22 stripe.
            Assert.Equal(Bgra(255, 0, 0), dst[16, 16]);
            // A corner ray misses the sphere, so the pixel is cleared to fully transparent black.
            Assert.Equal(ColorBgra.Zero, dst[0, 0]);
        }

        [Fact]
        public void Object3D_CubeIsRasterisedWithTheSource()
        {
            Surface dst = Run("3D Object", Fill(33, 33, Bgra(10, 20, 30)), "ObjType=Cube");
            // The source is one flat colour, so any pixel the cube covers takes that colour
            // whatever texture coordinate it gets.
            Assert.Equal(Bgra(10, 20, 30), dst[16, 20]);
            Assert.Equal(ColorBgra.Zero, dst[0, 0]);
            Assert.Equal(ColorBgra.Zero, dst[32, 32]);
        }
    }
}
