using System;
using System.Linq;
using IxriVia.ImageProcessing;

namespace IxriVia.ImageProcessing.Operations
{
    /// <summary>
    /// Base class for resizes to NewWidth x NewHeight. Both must be at least 1, or Apply throws
    /// before any plane is touched.
    /// </summary>
    public abstract class AbstractResizeOperation : BitmapOperation
    {
        public int NewWidth;
        public int NewHeight;

        public override void Apply()
        {
            if (NewWidth < 1 || NewHeight < 1)
                throw new Exception("Invalid size");
            base.Apply();
        }
    }
    
    public class ResizeCanvasOperation : AbstractResizeOperation
    {
        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            dstPlane.New(NewWidth, NewHeight);
            dstPlane.Paste(srcPlane, 0, 0);
        }

        public void Apply(BitmapPlane SrcPlane, BitmapPlane DstPlane)
        {
            ApplyToPlane(SrcPlane, DstPlane);
        }
    }

    public class ResizeDuplicationOperation : ResizeCanvasOperation
    {
        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            dstPlane.New(NewWidth, NewHeight);
            // Tiles the source from the top-left. For example, a 100-wide source into 250 gives
            // tiles at x = 0, 100 and 200.
            for (int yDst = 0; yDst < NewHeight; yDst += srcPlane.Height)
            {
                for (int xDst = 0; xDst < NewWidth; xDst += srcPlane.Width)
                {
                    dstPlane.Paste(srcPlane, xDst, yDst);
                }
            }
        }
    }

    public class ResizeDuplicationMirrorOperation : ResizeCanvasOperation
    {
        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            // quadrants[x, y]: [1,0] is mirrored, [0,1] flipped, [1,1] both. Neighbouring tiles
            // therefore meet at mirrored edges, and the pattern repeats every two tiles. Extra
            // quadrants are built only when the target is wider or taller.
            var quadrants = new BitmapPlane[2, 2];
            quadrants[0, 0] = srcPlane;
            if (NewWidth > srcPlane.Width)
            {
                quadrants[1, 0] = new BitmapPlane();
                MirrorOperation.Apply(quadrants[0, 0], quadrants[1, 0]);
            }
            if (NewHeight > srcPlane.Height)
            {
                quadrants[0, 1] = new BitmapPlane();
                FlipOperation.Apply(quadrants[0, 0], quadrants[0, 1]);
                if (NewWidth > srcPlane.Width)
                {
                    quadrants[1, 1] = new BitmapPlane();
                    FlipOperation.Apply(quadrants[1, 0], quadrants[1, 1]);
                }
            }
            dstPlane.New(NewWidth, NewHeight);
            // The quadrant indices alternate 0, 1, 0, ... along each axis.
            for (int y = 0, yQuadrant = 0; y < NewHeight; y += srcPlane.Height, yQuadrant = (yQuadrant + 1) % 2)
            {
                for (int x = 0, xQuadrant = 0; x < NewWidth; x += srcPlane.Width, xQuadrant = (xQuadrant + 1) % 2)
                {
                    dstPlane.Paste(quadrants[xQuadrant, yQuadrant], x, y);
                }
            }
        }
    }

    public partial class ResizeBilinearOperation : AbstractResizeOperation
    {
        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            ApplyToPlane(srcPlane, dstPlane, srcPlane.Width, srcPlane.Height);
        }
    }

    partial class ResizeHalfOperation : BitmapOperation
    {
        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            Apply(srcPlane, dstPlane);
        }
    }

    public class ResizeOperation : ResizeBilinearOperation
    {
        private AnalyzerPluginOperations _analyzerPlugin;
        private ResizeHalfOperation _resizeHalf;

        public override void Apply()
        {
            var srcPlanar = GetSource();
            // The plugin is loaded only for enlargement in both directions. The half-size
            // operation is created only when both sides shrink by at least half. Each is created
            // once and kept for later calls.
            if (_analyzerPlugin == null && NewWidth > srcPlanar.Width && NewHeight > srcPlanar.Height)
            {
                _analyzerPlugin = new AnalyzerPluginOperations("FloatMapProc.dll");
                _analyzerPlugin.OperationTag = 2;
            }
            else if (_resizeHalf == null && srcPlanar.Width / 2 >= NewWidth && srcPlanar.Height / 2 >= NewHeight)
            {
                _resizeHalf = new ResizeHalfOperation();
            }
            base.Apply();
        }

        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            int upsizeSteps = 0;
            // Upscales through the plugin until either side reaches the target. Each pass must
            // return a larger plane, or the loop never ends.
            while (srcPlane.Width < NewWidth && srcPlane.Height < NewHeight)
            {
                var newPlane = new BitmapPlane();
                _analyzerPlugin.Apply(srcPlane, newPlane);
                srcPlane = newPlane;
                upsizeSteps++;
            }
            if (upsizeSteps > 0)
            {
                // The source extent given to the bilinear step drops by one pixel per pass but
                // never below the target. E.g. 400 wide after 3 passes with NewWidth 300 gives
                // 397.
                ApplyToPlane(srcPlane, dstPlane, Math.Max(NewWidth, srcPlane.Width - upsizeSteps), Math.Max(NewHeight, srcPlane.Height - upsizeSteps));
                return;
            }
            // Halves while both sides stay at or above the target. E.g. 1000x800 to 200x150 goes
            // to 500x400, then 250x200, then bilinear to 200x150.
            while (srcPlane.Width / 2 >= NewWidth && srcPlane.Height / 2 >= NewHeight)
            {
                var newPlane = new BitmapPlane();
                _resizeHalf.Apply(srcPlane, newPlane);
                srcPlane = newPlane;
            }
            ApplyToPlane(srcPlane, dstPlane, srcPlane.Width, srcPlane.Height);
        }
    }
}
