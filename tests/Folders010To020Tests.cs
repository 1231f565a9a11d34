using System.Linq;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using Xunit;
using static Tests.Host;

namespace Tests
{
    /// <summary>Folders 010–020: the script effects configured by the three-amounts dialog.</summary>
    public class Folders010To020Tests
    {
        private static readonly ColorBgra Orange = Bgra(50, 100, 200);

        [Fact]
        public void Antialias_FillsTheTransparentSideOfAnEdge()
        {
            // Left half opaque, right half transparent. Radius 5 / 2 - 1 = 1: (4,3) sees three
            // opaque neighbours, plus one for "None" = 4; alpha (4 - 2) / ((1000 - 980) / 5) * 255.
            // The colour is the average of the opaque samples alone.
            Surface src = Image(8, 8, (x, y) => x < 4 ? Bgra(0, 0, 200) : Bgra(0, 0, 0, 0));
            Surface dst = Run("Antialias", src);
            Assert.Equal(Bgra(0, 0, 200, 127), dst[4, 3]);
            Assert.Equal(Bgra(0, 0, 200, 255), dst[3, 3]);
            Assert.Equal(Bgra(0, 0, 200), dst[1, 3]);
            // Soft outline: no extra count, so the colour stays and alpha is (3 - 2) / 4 * 255.
            Assert.Equal(Bgra(0, 0, 200, 63), Run("Antialias", src, "Amount3=1")[4, 3]);
            // Amount 50 samples 24 pixels around, more than the 8 x 8 image: the window is cut
            // at the image's edges, here all to column 0.
            Assert.Equal(Bgra(0, 0, 200), Run("Antialias", src, "Amount1=50")[4, 3]);
        }

        [Fact]
        public void AlphaWorks_AddsScalesAndContrastsAlphaOnly()
        {
            Surface src = Image(2, 1, (x, y) => Bgra(10, 20, 30, 100 + 100 * x));
            Assert.Equal(Bgra(10, 20, 30, 150), Run("Alpha works", src, "Amount1=50")[0, 0]);
            // 100 at 50% = 50, contrast 100% around 128 gives -28, clamped; 200 gives 72.
            Surface dst = Run("Alpha works", src, "Amount2=50", "Amount3=100");
            Assert.Equal(Bgra(10, 20, 30, 0), dst[0, 0]);
            Assert.Equal(Bgra(10, 20, 30, 72), dst[1, 0]);
        }

        [Fact]
        public void ChannelMultiplier_XorsEachChannelWithTheChosenMix()
        {
            // Defaults 2, 3, 13: red ^ green, green ^ blue, blue ^ (red ^ green ^ green).
            Surface src = Fill(2, 2, Orange);
            Assert.Equal(Bgra(50 ^ 200, 100 ^ 50, 200 ^ 100), Run("Channel multiplier", src)[1, 1]);
            // 0 flips the lowest bit, 1 is red, 9 is blue ^ blue = 0.
            Assert.Equal(Bgra(50, 100 ^ 200, 201), Run("Channel multiplier", src, "Amount1=0", "Amount2=1", "Amount3=9")[0, 0]);
        }

        [Fact]
        public void ChannelShift_MovesOneOrAllChannelsWithWrapping()
        {
            Surface src = Image(4, 1, (x, y) => Bgra(x, 2 * x + 1, 10 * x + 5, 200 + x));
            Surface all = Run("Channel Shift", src, "Amount2=1");
            Assert.Equal(src[3, 0], all[0, 0]);
            Assert.Equal(src[0, 0], all[1, 0]);
            Surface red = Run("Channel Shift", src, "Amount1=1", "Amount2=-1");
            Assert.Equal(Bgra(3, 7, 5, 203), red[3, 0]);
            Assert.Equal(Bgra(1, 3, 25, 201), red[1, 0]);
        }

        [Fact]
        public void ChannelWorks_ScalesAndContrastsTheChosenChannel()
        {
            Surface src = Fill(1, 1, Orange);
            Assert.Equal(Bgra(100, 200, 255), Run("Channel works+", src, "Amount2=200")[0, 0]);
            // Green inverted to 155, at 50% 77, contrast 50%: 77 + (77 - 128) * 50 / 100 = 52.
            Assert.Equal(Bgra(50, 52, 200), Run("Channel works+", src, "Amount1=2", "Amount2=-50", "Amount3=50")[0, 0]);
        }

        [Fact]
        public void ColorPercentage_ScalesClampsAndInvertsNegatives()
        {
            Surface src = Fill(1, 1, Orange);
            Assert.Equal(Bgra(50, 100, 255), Run("Color Percentage+", src, "Amount1=200")[0, 0]);
            Assert.Equal(Bgra(0, 255, 155), Run("Color Percentage+", src, "Amount1=-50", "Amount2=300", "Amount3=0")[0, 0]);
        }

        [Fact]
        public void FromPToSSimple_BlendsPrimaryAndSecondaryByDistance()
        {
            // Distances to black 350 and to white 415: weights 256*415/766 = 138 and 116,
            // so every channel is 116 * 255 / 256.
            Surface src = Fill(1, 1, Orange);
            Assert.Equal(Bgra(115, 115, 115), Run("From P to S simple", src)[0, 0]);
            // Four steps, red only: weights 2 and 1, red 255 / 4.
            Assert.Equal(Bgra(50, 100, 63), Run("From P to S simple", src, "Amount1=4", "Amount3=1")[0, 0]);
            // No steps leave the pixel as it is.
            Assert.Equal(Orange, Run("From P to S simple", src, "Amount1=0")[0, 0]);
        }

        [Fact]
        public void FromPToS_RemapsEachChannelBetweenPrimaryAndSecondary()
        {
            // Red: 255 * 201 / 257 = 199 steps toward white of 255.
            Surface src = Fill(1, 1, Orange);
            Assert.Equal(Bgra(50, 100, 199), Run("From P to S", src)[0, 0]);
            // Three steps, red only: 3 * 201 / 257 = 2, so 2 * 255 / 3.
            Assert.Equal(Bgra(50, 100, 170), Run("From P to S", src, "Amount1=3", "Amount3=1")[0, 0]);
        }

        [Fact]
        public void HsvInversion_InvertsHueSaturationAndValue()
        {
            Surface green = Fill(1, 1, Bgra(0, 255, 0, 99));
            Assert.Equal(Bgra(255, 0, 0, 99), Run("HSV inversion", green, "Amount1=1")[0, 0]);
            Assert.Equal(Bgra(255, 255, 255, 99), Run("HSV inversion", green, "Amount2=1")[0, 0]);
            Assert.Equal(Bgra(0, 0, 0, 99), Run("HSV inversion", green, "Amount3=1")[0, 0]);
        }

        [Fact]
        public void HsvInversion_GreyHasNoHueToInvert()
        {
            // A grey pixel's hue is undefined; inverting it must not give it a colour.
            Surface grey = Fill(1, 1, Bgra(64, 64, 64));
            Assert.Equal(Bgra(191, 191, 191), Run("HSV inversion", grey, "Amount1=1", "Amount2=1", "Amount3=1")[0, 0]);
        }

        [Fact]
        public void HueChanneling_ShiftsHueByTheChannels()
        {
            // Green: hue 120 + 255 / 10 * 10 = 370, i.e. 10 degrees: red with a little green.
            Surface green = Fill(1, 1, Bgra(0, 255, 0));
            Assert.Equal(Bgra(0, 42, 255), Run("Hue Channeling multiply", green)[0, 0]);
            // 120 + 25 * 24 = 720: pure red.
            Assert.Equal(Bgra(0, 0, 255), Run("Hue Channeling multiply", green, "Amount1=0", "Amount2=24", "Amount3=0")[0, 0]);
        }

        [Fact]
        public void ImageCoder_ScramblesByPositionAndSettings()
        {
            Surface src = Fill(2, 2, Bgra(10, 20, 30, 40));
            // 33 sets flags 1 to 4 and 6 to 9 (mod(33, 2^(i+1)) is 1 up to i = 4, then 33 > 32 at
            // i = 5), for all three values; at (1,1) those steps and the final pass give these.
            Assert.Equal(Bgra(151, 38, 89, 17), Run("Image coder", src)[1, 1]);
            // 14 and 8 set the alpha/green and alpha/blue swaps; at (0,0) nothing else moves.
            Assert.Equal(Bgra(20, 40, 30, 10), Run("Image coder", src, "Amount1=14", "Amount3=8")[0, 0]);
        }

        [Fact]
        public void AmountsDialog_HasTheScriptRangesAndFeedsTheToken()
        {
            Surface src = Fill(1, 1, Orange);
            using (EffectConfigDialog dialog = PdnHost.EffectHost.CreateDialog(Effect("HSV inversion"), src))
            {
                Assert.Equal("HSV inversion", dialog.Text);
                NumericUpDown[] numbers = Controls(dialog).OfType<NumericUpDown>().ToArray();
                Assert.Equal(3, numbers.Length);
                Assert.All(numbers, n => Assert.Equal(1, (int)n.Maximum));
                numbers[2].Value = 1;
                ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)dialog.EffectToken;
                Assert.Equal(new[] { 0, 0, 1 }, new[] { token.Amount1, token.Amount2, token.Amount3 });
                Assert.Equal(Bgra(0, 0, 0), Render(dialog.Effect, token, Fill(1, 1, Bgra(0, 0, 255)))[0, 0]);
            }
        }
    }
}
