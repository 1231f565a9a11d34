using System.Drawing;
using System.Drawing.Drawing2D;
using PaintDotNet;

namespace SelriRio.Effects.Mosaic {
    public sealed partial class Mosaic {

        /// <summary>
        /// Builds the mosaic into the shared buffer: a copy of the source, each tessera (the
        /// quadrilateral between four neighbouring points) filled with its centre or average
        /// colour, then the adhesive lines stroked over them in the primary colour.
        /// </summary>
        private void GenerateSurface() {
            src_surface = EnvironmentParameters.SourceSurface;
            Rectangle selection_bounds = EnvironmentParameters.GetSelection(src_surface.Bounds).GetBoundsInt();
            DisposeBufferRenderArgs();
            buffer_surface = src_surface.Clone();
            buffer_render_args = new RenderArgs(buffer_surface);
            ComputeMosaicPoints(selection_bounds);
            ComputeMosaicLinesGraphicsPath();
            int upper_i = points.GetUpperBound(0);
            int upper_j = points.GetUpperBound(1);
            colours = new Color[upper_i, upper_j];
            Graphics graphics = buffer_render_args.Graphics;
            graphics.SmoothingMode = antialias ? SmoothingMode.AntiAlias : SmoothingMode.None;
            for (int j = 0; j < upper_j; j = checked(j + 1)) {
                for (int i = 0; i < upper_i; i = checked(i + 1)) {
                    Point[] tessera = new Point[] { points[i, j], points[i + 1, j], points[i + 1, j + 1], points[i, j + 1] };
                    colours[i, j] = tesserae_colour == TesseraeColour.Centre ? CentreColour(tessera) : AverageColour(tessera);
                    using (SolidBrush brush = new SolidBrush(colours[i, j])) {
                        graphics.FillPolygon(brush, tessera);
                    }
                }
            }
            if (adhesive_thickness > 0) {
                using (Pen pen = new Pen(EnvironmentParameters.PrimaryColor.ToColor(), adhesive_thickness)) {
                    graphics.DrawPath(pen, lines);
                }
            }
            graphics.Flush();
            tesserae_width_changed = tesserae_height_changed = tesserae_colour_changed = false;
            irregularity_changed = adhesive_thickness_changed = antialias_changed = false;
        }

        /// <summary>The source colour at the mean of the four corners, kept on the surface.</summary>
        private Color CentreColour(Point[] tessera) {
            Point centre = new Point((tessera[0].X + tessera[1].X + tessera[2].X + tessera[3].X) / 4, (tessera[0].Y + tessera[1].Y + tessera[2].Y + tessera[3].Y) / 4);
            centre = Helper.Constrain(centre, new Size(src_surface.Width - 1, src_surface.Height - 1));
            return src_surface[centre.X, centre.Y].ToColor();
        }

        /// <summary>The mean source colour of the pixels inside the tessera; the centre colour when none is.</summary>
        private Color AverageColour(Point[] tessera) {
            long b = 0, g = 0, r = 0, a = 0, n = 0;
            using (GraphicsPath path = new GraphicsPath()) {
                path.AddPolygon(tessera);
                Rectangle bounds = Rectangle.Intersect(Rectangle.Round(path.GetBounds()), src_surface.Bounds);
                for (int y = bounds.Top; y < bounds.Bottom; y = checked(y + 1)) {
                    for (int x = bounds.Left; x < bounds.Right; x = checked(x + 1)) {
                        if (path.IsVisible(x, y)) {
                            ColorBgra c = src_surface[x, y];
                            b += c.B; g += c.G; r += c.R; a += c.A; n++;
                        }
                    }
                }
            }
            if (n == 0) {
                return CentreColour(tessera);
            }
            return Color.FromArgb((int)(a / n), (int)(r / n), (int)(g / n), (int)(b / n));
        }
    }
}
