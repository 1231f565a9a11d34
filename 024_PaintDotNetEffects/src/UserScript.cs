using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;
using System.Reflection;
namespace PaintDotNet.Effects {
    public class UserScript : Effect {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs,
          Rectangle[] rois, int startIndex, int length) {
            for (int i = startIndex; i < startIndex + length; ++i) {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }
        public UserScript() : base("PS Only", new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("24.png")),
          "Velbero Tools", false) {
        }
        private void Render(Surface dst, Surface src, Rectangle rect) {
          byte r0,g0,b0,a0,r1,g1,b1,a1,r1p,g1p,b1p,a1p;
          int diff0,diff1;
          Rectangle selection = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
          int X = ((selection.Right+selection.Left)/2);
          int Y = ((selection.Bottom+selection.Top)/2);
          ColorBgra colorp = this.EnvironmentParameters.PrimaryColor;
          ColorBgra colors = this.EnvironmentParameters.SecondaryColor;
          r1 = colorp.R; g1 = colorp.G;
          b1 = colorp.B; a1 = colorp.A;
          r1p = colors.R; g1p = colors.G;
          b1p = colors.B; a1p = colors.A;
          // Ties (diff0 equal to diff1) reuse the last colour written. col restarts as opaque
          // black for every rectangle, so a tie before any strict win in a rectangle gives black.
          ColorBgra col = ColorBgra.FromBgra( 0, 0, 0, 255 );
          for (int y = rect.Top; y < rect.Bottom; y++) {
              for (int x = rect.Left; x < rect.Right; x++) {
                    r0=src[x,y].R; g0=src[x,y].G;
                    b0=src[x,y].B; a0=src[x,y].A;
                    // This is the summed channel distance. For example, pixel (10,20,30,255)
                    // against primary (0,0,0,255) gives 10+20+30+0 = 60.
                    diff0 = NoLess(r0-r1)+NoLess(g0-g1)+NoLess(b1-b0)+NoLess(a0-a1);
                    diff1 = NoLess(r0-r1p)+NoLess(g0-g1p)+NoLess(b0-b1p)+NoLess(a0-a1p);
                    if (diff0<diff1) {
                      col = ColorBgra.FromBgra( b1, g1, r1, a1 );
                    }
                    if (diff0>diff1) {
                      col = ColorBgra.FromBgra( b1p, g1p, r1p, a1p );
                    }
                    dst[x, y] = col;
              }
          }
        }
        /// <summary>
        /// Returns the absolute value. Inputs are byte differences in -255..255, so the sum stays
        /// within 0..1020.
        /// </summary>
        private int NoLess(int v) {
          if (v<0) v*=-1;
          return v;
        }
    }
}
