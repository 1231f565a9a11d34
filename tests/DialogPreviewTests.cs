using System.Linq;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    /// <summary>Dialogs (042's image brushes are in CustomBrushesTests).</summary>
    public class DialogPreviewTests
    {
        [Fact]
        public void Psychedelic_DialogPreviewLeavesTheSourceAsItIs()
        {
            Surface source = Image(16, 12, (x, y) => Bgra(x * 15, 200 - y * 9, 77, 20 + x * 9 + y));
            // The copy is taken before the dialog opens, so any write the preview makes into the
            // source shows up in the comparison below.
            Surface before = source.Clone();
            using (EffectConfigDialog dialog = EffectHost.CreateDialog(Effect("Psychedelic"), source))
            {
                dialog.Show();
                Application.DoEvents();
                // A new amount refreshes the preview, which draws the source again.
                foreach (NumericUpDown number in Controls(dialog).OfType<NumericUpDown>().ToArray())
                {
                    // Each box is moved to its minimum, and DoEvents lets the preview redraw
                    // before the next box changes.
                    number.Value = number.Minimum;
                    Application.DoEvents();
                }
                dialog.Close();
            }
            // Every pixel is compared, not a sample.
            for (int y = 0; y < 12; ++y)
                for (int x = 0; x < 16; ++x)
                    Assert.Equal(before[x, y], source[x, y]);
        }
    }
}
