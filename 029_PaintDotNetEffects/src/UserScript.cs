/*
 * Paint.NET effect that paints each region of interest with a grayscale pattern built by XORing
 * pixel coordinates with the first two amounts. For each pixel, perTwo tests the
 * negated-coordinate sum against a period set by the third amount and picks one of two byte
 * formulas. Render copies the dialog's amounts into fields before looping over its slice of
 * rectangles.
 */
using System;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects {
public partial class UserScript : PaintDotNet.Effects.Effect {
	public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
	{
		ThreeAmountsConfigToken addr1 = ((ThreeAmountsConfigToken)(parameters));
		// The amounts must be copied first, because the per-pixel Render reads these fields.
		Amount1 = addr1.Amount1;
		Amount2 = addr1.Amount2;
		Amount3 = addr1.Amount3;
		{
			for(int i = startIndex; (i < (startIndex + length)); i = (i + 1))
			{
				Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
			}

		}

	}

	public override EffectConfigDialog CreateConfigDialog()
	{
		ThreeAmountsConfigDialog ecd = new ThreeAmountsConfigDialog();
		ecd.Text = "Render-Quadro bumperoo";
		ecd.Amount1Label = "First value";
		ecd.Amount1Minimum = 0;
		ecd.Amount1Maximum = 255;
		ecd.Amount1Default = 8;
		ecd.Amount2Label = "Second value";
		ecd.Amount2Minimum = 0;
		ecd.Amount2Maximum = 255;
		ecd.Amount2Default = 8;
		ecd.Amount3Label = "Third value";
		ecd.Amount3Minimum = 0;
		ecd.Amount3Maximum = 180;
		ecd.Amount3Default = 128;
		return ecd;
	}

	private void Render(Surface dst, Surface src, Rectangle rect)
	{
		{
			int row = rect.Top;
			int col;
			while ((row < rect.Bottom))
			{
				{
					col = rect.Left;
					while ((col < rect.Right))
					{
						// The byte cast wraps the sum modulo 256, so perTwo always gets 0 to 255.
						if (!(this.perTwo((byte)(((-col ^ Amount1) + (-row ^ Amount2))), Amount3)))
						{
							// Example with defaults 8, 8: col 3 and row 1 give (3^8)+(1^8) = 11+9
							// = 20, a dark gray.
							byte bytet = (byte)(((col ^ Amount1) + (row ^ Amount2)));
							dst[col, row] = ColorBgra.FromBgr(bytet, bytet, bytet);
						}
						else
						{
							byte bytev = (byte)(((-col ^ Amount1) + (-row ^ Amount2)));
							dst[col, row] = ColorBgra.FromBgr(bytev, bytev, bytev);
						}

						col = (col + 1);
					}
				}

				row = (row + 1);
			}

		}
	}

	private int mod(Double number1, Double number2)
	{
		int w = (int)((number1 / number2));
		Double x = (number1 / number2);
		// Returns the fractional part of the quotient scaled by number2, the remainder: mod(10,
		// 4) gives x = 2.5, w = 2, result (0.5 * 4) = 2.
		return (int)Math.Round((x - w) * number2);
	}

	private Boolean perTwo(int value, int dividier)
	{
		// Example with Amount3 8: value 20 gives mod(20, 16) = 4, which is at most 8, so the
		// result is true.
		int result = this.mod(value, (dividier * 2));
		if ((result <= dividier))
		{
			return true;
		}
		else
		{
			return false;
		}

	}
}
}
