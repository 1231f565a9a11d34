namespace DraleLia.Common {
    using PaintDotNet;
    using PaintDotNet.Rendering;
    using PaintDotNet.SystemLayer;

    /// <summary>
    /// Draws the pixel grid as dotted black lines, one pixel on and one pixel off, over the zoomed
    /// canvas.
    /// </summary>
    public sealed class CanvasGridRenderer : CanvasLayer {

        public CanvasGridRenderer(CanvasRenderer canvasRenderer)
            : base(canvasRenderer) {
            
        }

        /// <summary>
        /// The lookups are rebuilt only while the grid is shown. OnVisibleChanged invalidates them
        /// when it becomes visible again.
        /// </summary>
        public override void OnCanvasSizeChanged() {
            if(Visible) {
                OwnerCanvas.InvalidateLookups();
            }
            
            base.OnCanvasSizeChanged();
        }

        protected override unsafe void OnRender(ISurface<ColorBgra> dst, Int32Point renderOffset) {
            // The grid is drawn only at 2:1 zoom or more. Below that, the lines would cover every
            // pixel.
            if(OwnerCanvas.ScaleFactor >= new ScaleFactor(2, 1)) {
                var xToDst = OwnerCanvas.Dst2CanvasLookupX;
                var yToDst = OwnerCanvas.Dst2CanvasLookupY;
                var xToCanvas = OwnerCanvas.Canvas2DstLookupX;
                var yToCanvas = OwnerCanvas.Canvas2DstLookupY;

                // firstRow..lastRow is the inclusive range of grid lines touching this tile. The
                // end index is Y plus Height, one past the tile.
                int firstRow = yToDst[renderOffset.Y];
                int lastRow = yToDst[renderOffset.Y + dst.Height];
                // The parity of the tile offset keeps the dots on the same absolute columns across
                // tiles. For example, a tile at X 5 starts at local pixel 1, which is absolute
                // pixel 6.
                int startX = renderOffset.X & 1;

                for(int y = firstRow; y <= lastRow; ++y) {
                    int canvasY = yToCanvas[y];
                    int dstY = canvasY - renderOffset.Y;

                    // A grid line may fall outside this tile.
                    if(dst.CheckRowValue(dstY)) {
                        ColorBgra* rowPtr = (ColorBgra*)dst.GetRowPointer(dstY).ToPointer();
                        ColorBgra* rowEnd = rowPtr + dst.Width;
                        rowPtr += startX;

                        while(rowPtr < rowEnd) {
                            *rowPtr = ColorBgra.Black;
                            rowPtr += 2;
                        }
                    }
                }

                int firstColumn = xToDst[renderOffset.X];
                int lastColumn = xToDst[renderOffset.X + dst.Width];

                int startY = renderOffset.Y & 1;
                for(int x = firstColumn; x <= lastColumn; ++x) {
                    int canvasX = xToCanvas[x];
                    int dstX = canvasX - renderOffset.X;
                
                    if(dst.CheckColumnValue(dstX)) {
                        // Pixels in a column are one stride apart in bytes, so stepping two
                        // strides paints every other row. A single uint write stores one whole
                        // ColorBgra.
                        byte* colPointer = (byte*)dst.GetPointPointer(dstX, 0).ToPointer();
                        byte* colEnd = colPointer + (dst.Stride * dst.Height);
                        colPointer += startY * dst.Stride;

                        while(colPointer < colEnd) {
                            *((uint*)colPointer) = ColorBgra.Black.Bgra;
                            colPointer += dst.Stride + dst.Stride;
                        }
                        
                    }
                }
            }
        }

        public override void OnRenderDstSizeChanged() {
            if(Visible) {
                OwnerCanvas.InvalidateLookups();
            }
            
            base.OnRenderDstSizeChanged();
        }

        protected override void OnVisibleChanged() {
            if(Visible) {
                OwnerCanvas.InvalidateLookups();
            }
            
            Invalidate();
        }
    }
}
