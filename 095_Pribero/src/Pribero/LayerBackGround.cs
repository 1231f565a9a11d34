namespace Pribero
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>The checkered background shown behind transparent pixels.</summary>
    public class LayerBackGround
    {
        private int cellSize;

        /// <summary>
        /// Cell size in pixels; it must be above zero, since the drawing loops step by it.
        /// </summary>
        public LayerBackGround(int cellSize)
        {
            this.cellSize = cellSize;
        }

        /// <summary>Fills the rectangle with white and light grey cells of cellSize pixels.</summary>
        public void Draw(Graphics g, RectangleF layoutRectangle, GraphicsPath layoutGraphicsPath, float rotationAngle)
        {
            g.FillRectangle(Brushes.White, layoutRectangle);
            for (float y = layoutRectangle.Top; y < layoutRectangle.Bottom; y += cellSize)
            {
                for (float x = layoutRectangle.Left; x < layoutRectangle.Right; x += cellSize)
                {
                    // An odd sum of column and row index means grey, so the top-left cell stays
                    // white: (1,0) is grey, (1,1) white.
                    if ((((int)((x - layoutRectangle.Left) / cellSize) + (int)((y - layoutRectangle.Top) / cellSize)) & 1) == 1)
                    {
                        // Cells at the right and bottom edges are cut to fit the rectangle.
                        g.FillRectangle(Brushes.LightGray, x, y,
                            Math.Min(cellSize, layoutRectangle.Right - x), Math.Min(cellSize, layoutRectangle.Bottom - y));
                    }
                }
            }
        }
    }
}
