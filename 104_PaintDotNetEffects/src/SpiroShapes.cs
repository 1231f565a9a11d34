/*
 * Draws a polar curve in the primary color over a copy of the source image, with r =
 * square·sin(frequency·t/amplitude) swept from −range·π to +range·π, shown as connected lines,
 * dots or rays from the center. Render reads every setting from a SpiroShapesConfigToken and sizes
 * the curve from the selection bounds. For each ROI it copies the source pixels, clips the shared
 * Graphics to that ROI and redraws the whole curve, so only the part inside the ROI appears.
 */
using System;
using PaintDotNet.Effects;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
    public class SpiroShapes : Effect
    {
        /// <summary>
        /// Render compares the token's DisplayOption against these values; any other value draws
        /// nothing and leaves only the copied source pixels.
        /// </summary>
        public const int drawLINES = 1; public const int plotDOTS = 2; public const int drawRAYS = 3;

        public static string StaticName
        {
            get { return "SpiroShapes"; }
        }

		public static System.Drawing.Bitmap StaticIcon
		{
			get
			{
                return PaintDotNet.Effects.Resource1.icon;
			}
		}

        public static string StaticSubMenuName
        {
            get { return SubmenuNames.Render; }
        }

        public SpiroShapes()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new SpiroShapesConfigDialog();
        }

        /// <summary>
        /// Handles rois[startIndex] through rois[startIndex + length − 1] and recomputes the full
        /// curve for each of them, because the clip hides everything outside the current rectangle.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois,
            int startIndex, int length)
        {

           // Cast the token up to a SpiroShapesConfigToken
            SpiroShapesConfigToken token = (SpiroShapesConfigToken)parameters;

            float freqValue = token.Frequency;
            float ampValue = token.Amplitude;
            float rangeValue = (float)token.Range;
            float verticesValue = token.Vertices;
            float rotateValue = token.Rotate;
            int starValue = token.Star;
            int displayValue = token.DisplayOption;

            float tilesValue = token.Tiles;
            // Zoom is stored as a percentage, so the default 100 becomes 1.0.
            float zoomValue = (float)token.Zoom / 100;

            ColorBgra pc = EnvironmentParameters.PrimaryColor;
            float penWidth = (float)this.EnvironmentParameters.BrushWidth;

            // The curve is sized from the selection's bounding box, not from the ROI, so every ROI
            // draws the same curve in the same place.
            PdnRegion SelectionRegion = EnvironmentParameters.GetSelection(srcArgs.Bounds);
            Rectangle rect = SelectionRegion.GetBoundsInt();

            // The round caps give the dot mode its round look, because each dot is a very short
            // line.
            Pen p1 = new Pen(System.Drawing.Color.FromArgb(pc.A, pc.R, pc.G, pc.B), penWidth);
            p1.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            p1.EndCap = System.Drawing.Drawing2D.LineCap.Round;

                        // get dimensions of selection
            long dx = rect.Right - rect.Left;
            long dy = rect.Bottom - rect.Top;
            long square = dy;    // form shape around smallest dimension
            if (dx <= square) square = dx;
            
            // define center
            long centerx = dx / 2 + rect.Left;
            long centery = dy / 2 + rect.Top;
            long radius = square / 2;
            // Halving and then doubling makes square even: a 201×300 selection gives square 201,
            // radius 100, then square 200.
            square = radius*2;
            
            // adjust for change in zoom
            float quarterDim = (float)0.5 * zoomValue;

            float theta;                       // phase change for each angular step

            float xLast = -999;		// special value, compare below
            float yLast = 0;
            float xCurrent = 0;
            float yCurrent = 0;
            float xThis = 0, r = 0, x = 0, y = 0;   // shapes equations
            // Converts the rotation from degrees to radians; it is added to every polar angle.
            float inpoint = (float)(Math.PI * rotateValue / 180);

            // Used only when tiles > 0. IEEERemainder wraps a coordinate offset into [−tiles/2,
            // tiles/2], and this factor scales that span to [−square/2, square/2].
            float multiplier = square / (tilesValue );	// stretch to fit frame		

            // Step between samples. With the defaults range 3 and vertices 80 it is 3π/80 ≈ 0.118,
            // which gives about 161 samples for t from −3π to 3π.
            theta = (float)(rangeValue * Math.PI / verticesValue);

            // Holding the lock stops concurrent Render calls from interleaving their clip
            // settings, smoothing settings and draw calls on the shared Graphics.
            lock (dstArgs.Graphics)
            {
                for (int i = startIndex; i < startIndex + length; ++i)
                {
                    Rectangle roi = rois[i];
                    for (int y4 = roi.Top; y4 < roi.Bottom; y4++)
                    {

                        for (int x4 = roi.Left; x4 < roi.Right; x4++)
                        {
                            // Copies source to destination so that pixels the curve does not touch
                            // keep the original image.
                            dstArgs.Surface[x4, y4] = srcArgs.Surface[x4, y4];
                        }
                    }

                    // Pens one pixel wide or thinner are always antialiased; wider pens are
                    // antialiased only when the token asks for it.
                    if (token.AntiA)
                    {
                        dstArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    }
                    else if (penWidth <= 1)
                    {
                        dstArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    }
                    else
                    {
                        dstArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                    }

                    // Limits drawing to the current ROI so that this call does not draw over other
                    // calls' rectangles.
                    dstArgs.Graphics.Clip = new Region(roi);


                    float t;
                    xLast = -999;   // special value, so each rectangle starts its curve afresh
                    for (t = (float)(-rangeValue * Math.PI); t <= rangeValue * Math.PI; t += theta)
                    {
                        // With star > 1, each segment starts at the point for t and ends star
                        // steps ahead, so the chords skip vertices. With star 1, each segment
                        // starts where the previous one ended and traces a continuous path.
                        bool mark = false;
                        if (starValue > 1)
                            mark = true;
                        // xLast is reset for each rectangle, so the first segment of every pass
                        // computes its own start.
                        if (xLast == -999)
                            mark = true;

                        if (tilesValue <= 0)
                        {
                            if (mark)
                            {
                                // Untiled mode: the point is placed directly around the center,
                                // scaled only by quarterDim.
                                r = (float)((float)square * Math.Sin((float)freqValue * t / (float)ampValue));
                                xCurrent = (float)(quarterDim * ((float)r * Math.Cos((double)(t + inpoint))) + (float)centerx);
                                yCurrent = (float)(quarterDim * ((float)r * Math.Sin((double)(t + inpoint))) + (float)centery);
                            }
                            else
                            {
                                xCurrent = xLast;
                                yCurrent = yLast;
                            }

                            // The segment end lies star steps past t; for example, star 3 with
                            // theta 0.118 ends about 0.354 radians further on.
                            xThis = (float)t + theta * (float)starValue;
                            r = (float)((float)square * Math.Sin((float)freqValue * xThis / (float)ampValue));
                            x = (float)(quarterDim * ((float)r * Math.Cos((double)(xThis + inpoint))) + (float)centerx);
                            y = (float)(quarterDim * ((float)r * Math.Sin((double)(xThis + inpoint))) + (float)centery);
                            xLast = x;
                            yLast = y;
                        }
                        else
                        {
                            if (mark)
                            {
                                r = (float)((float)square * Math.Sin((float)freqValue * t / (float)ampValue));
                                // Tiled mode wraps each offset before scaling. For example, with
                                // tiles 4 and square 200, an offset of 3 gives IEEERemainder(3,4)
                                // = −1, and multiplier 50 turns that into −50 px, so the curve
                                // folds back inside the frame.
                                xCurrent = (float)(Math.IEEERemainder((float)quarterDim * ((float)r * Math.Cos((double)(t + inpoint))), tilesValue) * multiplier + centerx);
                                yCurrent = (float)(Math.IEEERemainder((float)quarterDim * ((float)r * Math.Sin((double)(t + inpoint))), tilesValue) * multiplier + centery);
                            }
                            else
                            { xCurrent = xLast; yCurrent = yLast; }

                            xThis = (float)t + theta * (float)starValue;
                            r = (float)((float)square * Math.Sin((float)freqValue * xThis / (float)ampValue));
                            x = (float)(Math.IEEERemainder((float)quarterDim * ((float)r * Math.Cos((double)(xThis + inpoint))), tilesValue) * multiplier + centerx);
                            y = (float)(Math.IEEERemainder((float)quarterDim * ((float)r * Math.Sin((double)(xThis + inpoint))), tilesValue) * multiplier + centery);
                            xLast = x;
                            yLast = y;
                        }

                        if (displayValue == drawLINES)
                        {
                            dstArgs.Graphics.DrawLine(p1, (float)xCurrent, (float)yCurrent, (float)x, (float)y);
                        }
                        else if (displayValue == plotDOTS)
                        {
                            // Draws a 0.1-pixel diagonal at the end point, which the pen width and
                            // round caps show as a dot; the start point is not used.
                            dstArgs.Graphics.DrawLine(p1, (float)x - 0.05f, (float)y -0.05f, (float)x + 0.05f, (float)y + 0.05f);
                        }
                        else if (displayValue == drawRAYS)
                        {
                            // Each ray runs from the center to the end point; xCurrent and
                            // yCurrent are not used.
                            dstArgs.Graphics.DrawLine(p1, (float)centerx, (float)centery, (float)x,(float)y);
                        }
                    }
                }
            }
        }
    }
}
