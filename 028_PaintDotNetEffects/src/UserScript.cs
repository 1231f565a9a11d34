/*
 * Paints a randomly ragged border in the primary colour just inside the bounding rectangle of the
 * current selection, over an unchanged copy of the source. The config dialog supplies three
 * integer amounts: width, variation and offset. The public Render copies them from the token into
 * fields, then passes each rectangle of interest to the private Render, which reads those fields
 * and writes every pixel of that rectangle.
 */
using System;
using System.Drawing;
using PaintDotNet;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
namespace PaintDotNet.Effects
{
    [EffectCategory(EffectCategory.Effect)]
    public class UserScript : Effect
    {
        public UserScript() : base("Render-Border", new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("3.png")), @"Velbero Tools", true)
        {
        }
        /// <summary>
        /// These starting values are replaced by the token's values at the start of every public
        /// Render call.
        /// </summary>
        private int Amount1 = 2;
        private int Amount2 = 8;
        private int Amount3;
        public override EffectConfigDialog CreateConfigDialog()
        {
            // Each amount is limited to 0 through 1024. A variation of zero makes every random
            // offset zero, since Random.Next(0) returns 0.
            var d = new ThreeAmountsConfigDialog();
            d.Text = "Render-Border";
            d.Amount1Label = @"Border Width";
            d.Amount1Minimum = 0;
            d.Amount1Maximum = 1024;
            d.Amount1Default = 32;
            d.Amount2Label = @"Border variation";
            d.Amount2Minimum = 0;
            d.Amount2Maximum = 1024;
            d.Amount2Default = 8;
            d.Amount3Label = @"Border Offset";
            d.Amount3Minimum = 0;
            d.Amount3Maximum = 1024;
            d.Amount3Default = 0;
            return d;
        }
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            var theseparameters = (ThreeAmountsConfigToken)parameters;
            this.Amount1 = theseparameters.Amount1;
            this.Amount2 = theseparameters.Amount2;
            this.Amount3 = theseparameters.Amount3;
            // Only the slice of rois from startIndex to startIndex+length-1 is rendered, so the
            // work can be split across calls.
            for (int i = startIndex; i < (startIndex + length); i++)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }
        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // A new generator is built for each rectangle and seeded from the thread's hash code,
            // so rectangles rendered on one thread repeat the same sequence of offsets.
            var d = new Random(Thread.CurrentThread.GetHashCode());
            var selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            var selectioncolour = EnvironmentParameters.PrimaryColor;
            var lockedcolourd = EnvironmentParameters.SecondaryColor;
            var brushwidth = EnvironmentParameters.BrushWidth;
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    // The source pixel is copied first, and the four edge tests below can only
                    // overwrite it with the primary colour.
                    dst[x, y] = ColorBgra.FromBgra(src[x, y].B, src[x, y].G, src[x, y].R, src[x, y].A);
                    int randomOffsetLeft1 = d.Next(Amount2);
                    int randomOffsetLeft2 = d.Next(Amount2);
                    // The left band gets fresh random offsets for each pixel. With Left 10, width
                    // 32, offset 0 and random offsets 3 and 2, pixels with x from 8 through 44 are
                    // painted.
                    if (x < selection.Left + Amount1 + randomOffsetLeft1 + Amount3 && x > selection.Left - randomOffsetLeft2 + Amount3 - 1)
                    {
                        dst[x, y] = ColorBgra.FromBgra(selectioncolour.B, selectioncolour.G, selectioncolour.R, selectioncolour.A);
                    }
                    int randomOffsetRight1 = d.Next(Amount2);
                    int randomOffsetRight2 = d.Next(Amount2);
                    // The right band mirrors the left one, with Right exclusive. With Right 100,
                    // width 32, offset 0 and both random offsets 0, x runs from 69 through 99.
                    if (x > selection.Right - Amount1 - randomOffsetRight1 - Amount3 && x < selection.Right + randomOffsetRight2 - Amount3)
                    {
                        dst[x, y] = ColorBgra.FromBgra(selectioncolour.B, selectioncolour.G, selectioncolour.R, selectioncolour.A);
                    }
                    int randomOffsetBottom1 = d.Next(Amount2);
                    int randomOffsetBottom2 = d.Next(Amount2);
                    // The bottom and top bands repeat the same tests on y. Corner pixels can pass
                    // two tests and still get the same colour.
                    if (y > selection.Bottom - Amount1 - randomOffsetBottom1 - Amount3 && y < selection.Bottom - Amount3 + randomOffsetBottom2)
                    {
                        dst[x, y] = ColorBgra.FromBgra(selectioncolour.B, selectioncolour.G, selectioncolour.R, selectioncolour.A);
                    }
                    int randomOffsetTop1 = d.Next(Amount2);
                    int randomOffsetTop2 = d.Next(Amount2);
                    if (y < selection.Top + Amount1 + randomOffsetTop1 + Amount3 && y > selection.Top + Amount3 - randomOffsetTop2 - 1)
                    {
                        dst[x, y] = ColorBgra.FromBgra(selectioncolour.B, selectioncolour.G, selectioncolour.R, selectioncolour.A);
                    }
                }
            }
        }
    }
}
