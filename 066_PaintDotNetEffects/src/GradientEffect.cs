/*
 * Renders a gradient inside the selection, blending the foreground color into the background color
 * along one of five directions chosen in a settings token. Render measures the selection's
 * bounding box once, then walks each rectangle from rois[startIndex] onward for length entries,
 * pixel by pixel. For each pixel it turns the position into a distance along the gradient and
 * passes it, with the full length, to GetColorStep, which interpolates one channel. Positions are
 * measured from the selection box rather than from the rectangle, so calls on different rectangles
 * join into one gradient.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
	[EffectCategory(EffectCategory.Effect)]
	public class GradientEffect : Effect
	{
		/// <summary>
		/// Registers the effect under the name Gradient with no shortcut key.
		/// </summary>
		public GradientEffect()
		 : base("Gradient", PdnResources.GetImage("Icons.CurvesEffect.png"), Keys.None, null, EffectDirectives.None, true)
		{
		}

		public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
		{
      // Throws InvalidCastException if the host passes any other token type.
      GradientEffectConfigToken token = (GradientEffectConfigToken)parameters;
      // The foreground color is where the gradient starts and the background color where it ends,
      // unless ReverseColors swaps them.
      ColorBgra color1 = base.EnvironmentParameters.ForeColor, color2 = base.EnvironmentParameters.BackColor;

      Rectangle rect = base.EnvironmentParameters.GetSelection(dstArgs.Surface.Bounds).GetBoundsInt();
      // Subtracting one lets the last column or row reach the full length: in a 101-pixel-wide
      // box, column 100 gives 100 / 100 = 1, the pure end color.
      int width = rect.Width-1;
      int height = rect.Height-1;
      double slope = (double)height / (double)width;
      double slopeRad = Math.Atan(slope);
      // Integer division happens before widening, so a width of 99 gives 49, not 49.5.
      double halfwidth = width / 2;
      double halfheight = height / 2;
      double dist = Math.Sqrt(width * width + height * height);
      // Distance from the centre to a corner, used as the full length of the radial gradient.
      double halfDist = Math.Sqrt(halfwidth * halfwidth + halfheight * halfheight);

			for (int i= startIndex; i < startIndex + length; i++)
			{
        Rectangle rect2 = rois[i];
				for (int y = rect2.Top; y < rect2.Bottom; y++)
				{
					for (int x = rect2.Left; x < rect2.Right; x++)
					{
            ColorBgra col, old;
            old = srcArgs.Surface[x, y];
            col = srcArgs.Surface[x, y];

            // With masking on, only pixels exactly equal to MaskColor are recolored; every other
            // pixel is copied unchanged.
            if (!token.UseMaskColor || (token.UseMaskColor && old.Equals(token.MaskColor)))
            {
              if (token.Direction == GradientEffectConfigToken.GRADIENT_DIR.VERTICAL)
              {
                // In alpha-only mode the source RGB is kept and only alpha ramps between the two
                // colors' alphas.
                if (!token.AlphaMaskingOnly)
                {
                  col.G = GetColorStep(y - rect.Top, height, color1.G, color2.G, token.ReverseColors);
                  col.R = GetColorStep(y - rect.Top, height, color1.R, color2.R, token.ReverseColors);
                  col.B = GetColorStep(y - rect.Top, height, color1.B, color2.B, token.ReverseColors);
                }
                col.A = GetColorStep(y - rect.Top, height, color1.A, color2.A, token.ReverseColors);
              }
              else if (token.Direction == GradientEffectConfigToken.GRADIENT_DIR.HORIZONTAL)
              {
                if (!token.AlphaMaskingOnly)
                {
                  col.G = GetColorStep(x - rect.Left, width, color1.G, color2.G, token.ReverseColors);
                  col.R = GetColorStep(x - rect.Left, width, color1.R, color2.R, token.ReverseColors);
                  col.B = GetColorStep(x - rect.Left, width, color1.B, color2.B, token.ReverseColors);
                }
                col.A = GetColorStep(x - rect.Left, width, color1.A, color2.A, token.ReverseColors);
              }
              else if (token.Direction == GradientEffectConfigToken.GRADIENT_DIR.RADIAL)
              {
                int xVal = (rect.Width / 2) - (x - rect.Left);
                int yVal = (rect.Height / 2) - (y - rect.Top);
                // In a 100 by 100 box the centre is (50, 50) while halfDist is built from 49, so
                // corner (0, 0) gives 70.71 / 69.30 ≈ 1.02; the clamp in GetColorStep holds it at
                // the end color.
                double calcVal = Math.Sqrt(xVal * xVal + yVal * yVal);
                if (!token.AlphaMaskingOnly)
                {
                  col.G = GetColorStep(calcVal, halfDist, color1.G, color2.G, token.ReverseColors);
                  col.R = GetColorStep(calcVal, halfDist, color1.R, color2.R, token.ReverseColors);
                  col.B = GetColorStep(calcVal, halfDist, color1.B, color2.B, token.ReverseColors);
                }
                col.A = GetColorStep(calcVal, halfDist, color1.A, color2.A, token.ReverseColors);
              }
              else if (token.Direction == GradientEffectConfigToken.GRADIENT_DIR.DIAGONAL_UL2LR)
              {
                int local_x = x - rect.Left;
                int local_y = y - rect.Top;

                double yDist = slope * local_x;
                // yDist is the diagonal's height at this column, and the sum equals local_x·cos θ
                // + local_y·sin θ, the pixel's projection onto the diagonal: 0 at the upper-left
                // corner, dist at the lower-right. In a 101 by 101 box, pixel (100, 0) gives
                // 141.42 − 100·0.7071 ≈ 70.71, half way.
                double calcVal = Math.Sqrt(local_x * local_x + yDist * yDist) + (local_y - yDist) * Math.Sin(slopeRad);
                if (!token.AlphaMaskingOnly)
                {
                  col.G = GetColorStep(calcVal, dist, color1.G, color2.G, token.ReverseColors);
                  col.R = GetColorStep(calcVal, dist, color1.R, color2.R, token.ReverseColors);
                  col.B = GetColorStep(calcVal, dist, color1.B, color2.B, token.ReverseColors);
                }
                col.A = GetColorStep(calcVal, dist, color1.A, color2.A, token.ReverseColors);
              }
              else if (token.Direction == GradientEffectConfigToken.GRADIENT_DIR.DIAGONAL_LL2UR)
              {
                // x is counted from the last column so that this diagonal mirrors the upper-left to
                // lower-right one.
                int local_x = rect.Right - 1 - x;
                int local_y = y - rect.Top;

                double yDist = slope * local_x;
                double calcVal = Math.Sqrt(local_x * local_x + yDist * yDist) + (local_y - yDist) * Math.Sin(slopeRad);
                if (!token.AlphaMaskingOnly)
                {
                  // Start and end colors are swapped, so the foreground color sits at the
                  // lower-left corner and the background color at the upper-right.
                  col.G = GetColorStep(calcVal, dist, color2.G, color1.G, token.ReverseColors);
                  col.R = GetColorStep(calcVal, dist, color2.R, color1.R, token.ReverseColors);
                  col.B = GetColorStep(calcVal, dist, color2.B, color1.B, token.ReverseColors);
                }
                col.A = GetColorStep(calcVal, dist, color2.A, color1.A, token.ReverseColors);
              }
            }
            // Every pixel of the rectangle is written, changed or not.
            dstArgs.Surface[x, y] = col;
					}
				}
      }
		}

    /// <summary>
    /// Start channel plus the fraction of the difference, truncated toward zero and clamped to
    /// 0–255. With 0 and 255 at step 50 of 100 the result is 0 + (int)127.5 = 127; reversed, 255 +
    /// (int)(−127.5) = 128.
    /// </summary>
    private byte GetColorStep(int aCurrentStep, int aMaxStep, int aColor1, int aColor2, bool aReverseColors)
		{
      double percent = Math.Abs((double)aCurrentStep / (double)aMaxStep);
      double diff = (double)(aReverseColors ? aColor1 - aColor2 : aColor2 - aColor1);
      
      int val = (aReverseColors ? aColor2 : aColor1) + (int)(percent * diff);
      val = (val > 255) ? 255 : ((val < 0) ? 0 : val);
      return (byte)val;
    }
    /// <summary>
    /// Same arithmetic for the radial and diagonal directions, whose distances are fractional.
    /// </summary>
    private byte GetColorStep(double aCurrentStep, double aMaxStep, int aColor1, int aColor2, bool aReverseColors)
    {
      double percent = Math.Abs(aCurrentStep / aMaxStep);
      double diff = (double)(aReverseColors ? aColor1 - aColor2 : aColor2 - aColor1);

      int val = (aReverseColors ? aColor2 : aColor1) + (int)(percent * diff);
      val = (val > 255) ? 255 : ((val < 0) ? 0 : val);
      return (byte)val;
    }

    /// <summary>
    /// Render casts the resulting token to GradientEffectConfigToken, so the dialog must produce
    /// that type.
    /// </summary>
    public override EffectConfigDialog CreateConfigDialog()
    {
      return new GradientEffectConfigDialog();
    }
  }

  public class GradientEffectConfigToken : EffectConfigToken
  {
    /// <summary>
    /// RADIAL is 0, so a default-valued GRADIENT_DIR is radial, although the token starts as
    /// VERTICAL.
    /// </summary>
    public enum GRADIENT_DIR
    {
      RADIAL = 0,
      VERTICAL,
      HORIZONTAL,
      DIAGONAL_UL2LR,
      DIAGONAL_LL2UR,
    };
    /// <summary>
    /// Defaults are vertical, masking off (Fuchsia is only the preset mask color), colors not
    /// reversed and all channels painted.
    /// </summary>
    private GRADIENT_DIR _Direction = GRADIENT_DIR.VERTICAL;
    ColorBgra _MaskColor = ColorBgra.Fuchsia;
    private bool _UseMaskColor = false;
    private bool _ReverseColors = false;
    private bool _AlphaMaskingOnly = false;

    public GRADIENT_DIR Direction
    {
      get
      {
        return _Direction;
      }
      set
      {
        _Direction = value;
      }
    }
    public ColorBgra MaskColor
    {
      get
      {
        return _MaskColor;
      }
      set
      {
        _MaskColor = value;
      }
    }
    public bool UseMaskColor
    {
      get
      {
        return _UseMaskColor;
      }
      set
      {
        _UseMaskColor = value;
      }
    }
    public bool ReverseColors
    {
      get
      {
        return _ReverseColors;
      }
      set
      {
        _ReverseColors = value;
      }
    }
    public bool AlphaMaskingOnly
    {
      get
      {
        return _AlphaMaskingOnly;
      }
      set
      {
        _AlphaMaskingOnly = value;
      }
    }
    
    public GradientEffectConfigToken()
      : base()
    {
    }

    /// <summary>
    /// Clone relies on this copy; any new setting must be copied here too, or clones revert it to
    /// its default.
    /// </summary>
    protected GradientEffectConfigToken(GradientEffectConfigToken aOther)
      : base(aOther)
    {
      this.Direction = aOther.Direction;
      this.MaskColor = aOther.MaskColor;
      this.UseMaskColor = aOther.UseMaskColor;
      this.ReverseColors = aOther.ReverseColors;
      this.AlphaMaskingOnly = aOther.AlphaMaskingOnly;
    }

    public override object Clone()
    {
      return new GradientEffectConfigToken(this);
    }
	}
}
