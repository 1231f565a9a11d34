/*
 * Applies a lens distortion to the selection. The slider amount sets the coefficient of a cubic
 * radial mapping, which is stored as a radius lookup table. Each destination pixel is then sampled
 * bilinearly from the source at its remapped distance from the centre. The public Render walks the
 * requested rectangles. The private Render rebuilds the table through Init whenever the amount
 * differs from the last recorded one.
 */
namespace PaintDotNet.Effects
{ 
    using PaintDotNet;
    using PaintDotNet.Effects;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Reflection;
    using System.Windows.Forms;

    [EffectCategory(EffectCategory.Effect)]
    public class UserScript : Effect
    {
        
        /// <summary>
        /// Slider value copied from the config token on every render; it shapes the table and
        /// drives the rebuild check.
        /// </summary>
        private int Amount1;

        /// <summary>
        /// Indexed by integer radius: rd[i] is the radius s at which s+r·s³ reaches i.
        /// </summary>
        private float[] rd;
        private int   Achange;

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, System.Drawing.Rectangle[] rois, int startIndex, int length)
        {
            AmountEffectConfigToken parms = (AmountEffectConfigToken)parameters;

            Amount1	= parms.Amount;

            for (int i = startIndex; i < (startIndex + length); ++i)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }

        }

		public UserScript()
                        : base("Lens distortion...", new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("icon.png")), "Photo", true)
        {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            AmountEffectConfigDialog effect_dialog = new AmountEffectConfigDialog();

            effect_dialog.Text = "Lens distortion...";
            effect_dialog.SliderMinimum = -50;
            effect_dialog.SliderMaximum = 50;
            effect_dialog.SliderInitialValue = 0;
            effect_dialog.SliderLabel = "Amount per thousand(°/oo)";

            return effect_dialog;
        }


		private void Render(Surface dst, Surface src, Rectangle rect)
		{
            float	pixel;
            // Turns the slider into a fraction: 50 gives 0.1, so Init pulls the vertical edge in
            // by ten percent.
            pixel       = Amount1 / 500.0f;

            Rectangle  SelectRegion = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

			int	width, height, i, j;
			float	x, y, z;
			width	= SelectRegion.Right - SelectRegion.Left;
			height	= SelectRegion.Bottom - SelectRegion.Top;
			int   dr = SelectRegion.Bottom;
			int   dc = SelectRegion.Right;
			int	cy	= height / 2; 
			int	cx	= width / 2;
			// Covers the half-diagonal plus a margin, since interpolation reads one entry past
			// floor(z).
			int raymax=(int)Math.Sqrt(cx*cx+cy*cy)+2;
			if ( rd == null ){
				rd=new float[raymax];
				Init(raymax, pixel, width, height);
			} else if ( Achange != Amount1 ){
				Achange	= Amount1;
				Init(raymax, pixel, width, height);
			}
			for ( i = rect.Top; i < rect.Bottom; i++) {
				// Only the left half is iterated; each sample also fills the column mirrored
				// across the centre.
				for ( j = 0; j < rect.Right / 2; j++) {
					z=(float)Math.Sqrt((float)((cx-j)*(cx-j)+(cy-i)*(cy-i)));
					// Interpolates linearly between neighbouring entries; dividing by z turns the
					// result into a scale applied to both offsets.
					y=rd[(int)z]*(1-z+(int)Math.Floor(z))+rd[(int)z+1]*(z-(int)Math.Floor(z));
					y/=z;
					x=(cx-j)*y;
					y=(cy-i)*y;
					dst[j,i]	= src.GetBilinearSample(cx-x    ,cy-y);
					dst[width-j-1,i]= src.GetBilinearSample(cx+x-1  ,cy-y);
				}
			}
			
		}
		private void Init(int raymax, float percent, int w, int h){
			double r,s,t,u,v,w2;
			int i;
			double centerY = h/2;
			double edgeY   = centerY*(1-percent);
			double d;
			double l0      = Math.Atan2(h, w);
			d  =  edgeY/Math.Sin(l0);
			// With percent 0, edgeY equals centerY, so r is 0 and the table is the identity,
			// rd[i]≈i.
			r  = (centerY-edgeY)/(d*d*edgeY-centerY*centerY*centerY);
			s  = 0;
			t  =  0.1;
			i  = 1;
			rd[0] = 0;
			// Steps s by t=0.1 until the cubic crosses the next integer, then backs off linearly
			// along that step to estimate the crossing point.
			while (i < raymax){
				v = s+s*s*s*r;
				s+=0.1;
				u = s+s*s*s*r;
				if (Math.Floor(v) != Math.Floor(u)){  /*小数点部分が整数部分を超えたとき*/
					w2=(u-v)/t;
					rd[i]=(float)(s-(u-Math.Floor(u))/w2);
					i++;
				}
			}
		}
	}
}
