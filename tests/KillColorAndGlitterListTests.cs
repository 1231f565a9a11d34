using System.Linq;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    /// <summary>086's exact key colour, 101's lists (056's root FTP path is in UploadToTests).</summary>
    public class KillColorAndGlitterListTests
    {
        [Fact]
        public void KillColor_FillsPixelsExactlyOfTheKey()
        {
            // The key is the primary colour, black: the black pixel takes its white surroundings.
            Surface src = Image(9, 9, (x, y) => x == 4 && y == 4 ? Bgra(0, 0, 0) : Bgra(255, 255, 255));
            Surface dst = Run("Kill Color", src);
            // The filled pixel only has to come out light, because its exact blend of the
            // surroundings is not fixed.
            Assert.True(dst[4, 4].R > 200 && dst[4, 4].G > 200 && dst[4, 4].B > 200, dst[4, 4].ToString());
            Assert.Equal(Bgra(255, 255, 255), dst[0, 0]);
        }

        [Fact]
        public void Glitter_DialogListsEachShapeAndModeOnce()
        {
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(Effect("Glitter"), Fill(8, 8, Bgra(0, 0, 0))))
            {
                dialog.Show();
                // Lets the shown dialog process its pending messages before its lists are read.
                Application.DoEvents();
                // The shape matches come first and the blendMode matches second, so lists[0] is
                // the shape list. Cast throws if either control is not a ComboBox.
                ComboBox[] lists = dialog.Controls.Find("shape", true).Concat(dialog.Controls.Find("blendMode", true)).Cast<ComboBox>().ToArray();
                Assert.Equal(8, lists[0].Items.Count);
                // Exactly one shape entry carries the "• " mark.
                Assert.Single(lists[0].Items.Cast<string>().Where(s => s.StartsWith("• ")));
                Assert.Equal(6, lists[1].Items.Count);
                dialog.Close();
            }
        }
    }
}
