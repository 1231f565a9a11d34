using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
	/// <summary>
	/// Draws random shapes into a drawing area and repeats that area over the selection, each copy
	/// one overlay step from the last, so that the copies overlay one another like a kaleidoscope.
	/// </summary>
	public class KaleidoGenEffect : Effect
	{
		public KaleidoGenEffect()
			: base("KaleidoGen", null, true)
		{
		}

		public override EffectConfigDialog CreateConfigDialog()
		{
			return new KaleidoGenConfigDialog();
		}

		public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
		{
			KaleidoGenConfigToken token = (KaleidoGenConfigToken)parameters;
			// The tiling follows the selection's bounding box, not each rectangle, so every
			// rectangle sees the same grid of drawing areas.
			Rectangle selection = EnvironmentParameters.GetSelection(srcArgs.Surface.Bounds).GetBoundsInt();
			Graphics g = dstArgs.Graphics;
			g.SmoothingMode = token.antia ? SmoothingMode.AntiAlias : SmoothingMode.None;

			for (int i = startIndex; i < startIndex + length; ++i)
			{
				Rectangle rect = rois[i];
				// The source is copied first, so the shapes are drawn over the original image.
				dstArgs.Surface.CopySurface(srcArgs.Surface, rect);

				// The same seed gives the same shapes on every rectangle, so the pieces join up.
				g.Clip = new Region(rect);
				// amount4 is the step and must be at least 1, or these loops never end. For
				// example, a selection 100 wide with a step of 40 places areas at Left, Left+40
				// and Left+80.
				for (int oy = selection.Top; oy < selection.Bottom; oy += token.amount4)
				{
					for (int ox = selection.Left; ox < selection.Right; ox += token.amount4)
					{
						DrawShapes(g, token, ox, oy);
					}
				}
			}
			g.ResetClip();
		}

		/// <summary>
		/// Draws the drawing area's shapes with its top left corner at (left, top).
		/// </summary>
		private void DrawShapes(Graphics g, KaleidoGenConfigToken token, int left, int top)
		{
			// A new Random with the reseed value for each area gives every area the same shapes.
			Random random = new Random(token.amount3);
			// amount6 is the transparency, so 0 gives opaque shapes. The result has to stay within
			// 0..255 for FromArgb.
			int alpha = 255 - token.amount6;
			Color border = EnvironmentParameters.PrimaryColor.ToColor();

			for (int n = 0; n < token.amount1; ++n)
			{
				// For the mix, Next(1, 5) gives 1 to 4, one of the four shape kinds.
				int shape = token.shapes == 5 ? random.Next(1, 5) : token.shapes;
				int x = left + random.Next(token.amount2);
				int y = top + random.Next(token.amount5);
				// Width and height run from 1 to amount7. amount2, amount5 and amount7 must not be
				// negative, or Next throws.
				int w = random.Next(1, token.amount7 + 1);
				int h = random.Next(1, token.amount7 + 1);
				Color color = RandomColor(random, alpha, token.greyc);
				Color color2 = RandomColor(random, alpha, token.greyc);
				// The box is centred on (x, y). For example, a w of 9 spans x-4 to x+4.
				Rectangle box = new Rectangle(x - w / 2, y - h / 2, w, h);
				PointF[] points = new PointF[4];
				for (int p = 0; p < points.Length; ++p)
				{
					// The points fall inside the box, edges included. The triangle uses three of
					// them and the Bezier all four.
					points[p] = new PointF(box.Left + random.Next(w + 1), box.Top + random.Next(h + 1));
				}

				using (Brush brush = token.fgrad ? (Brush)new LinearGradientBrush(new Rectangle(box.Left, box.Top, w + 1, h + 1), color, color2, LinearGradientMode.ForwardDiagonal) : new SolidBrush(color))
				using (Pen pen = new Pen(border))
				using (Pen line = new Pen(brush, Math.Max(1, token.amount7 / 10)))
				{
					switch (shape)
					{
						case 1:
							PointF[] triangle = new PointF[] { points[0], points[1], points[2] };
							g.FillPolygon(brush, triangle);
							if (token.bordr) g.DrawPolygon(pen, triangle);
							break;
						case 2:
							g.FillRectangle(brush, box);
							if (token.bordr) g.DrawRectangle(pen, box);
							break;
						case 3:
							g.FillEllipse(brush, box);
							if (token.bordr) g.DrawEllipse(pen, box);
							break;
						case 4:
							// The border line is drawn first and 2 wider, so it shows one pixel on
							// each side of the curve.
							if (token.bordr) g.DrawBezier(new Pen(border, line.Width + 2), points[0], points[1], points[2], points[3]);
							g.DrawBezier(line, points[0], points[1], points[2], points[3]);
							break;
					}
				}
			}
		}

		private static Color RandomColor(Random random, int alpha, bool grey)
		{
			int r = random.Next(256);
			return grey ? Color.FromArgb(alpha, r, r, r) : Color.FromArgb(alpha, r, random.Next(256), random.Next(256));
		}
	}
}
