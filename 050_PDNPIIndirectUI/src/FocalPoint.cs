/*
 * Applies a focal-point blur inside the current selection. Pixels within a chosen radius of a
 * focal point stay sharp, and pixels beyond it are replaced by a colour average over a box that
 * grows with their distance. OnSetRenderInfo reads the token and turns the normalized focal point
 * into pixel coordinates in mFGPoint. OnRender then reads that point and the other cached
 * settings, and AvgPixel picks one of three averaging methods by quality. The config dialog shows
 * the selected area as an underlay behind the focal-point control so the user can pick the point
 * visually.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet;
using PaintDotNet.IndirectUI;

namespace PDNPI_IndirectUI
{
    public class FocalPoint : PropertyBasedEffect
    {
        /// <summary>
        /// Focal point in surface pixel coordinates, derived from mFocalPoint in OnSetRenderInfo
        /// and read for every pixel in OnRender.
        /// </summary>
        private Point mFGPoint;
        private int mRadius;
        private int mBlur;
        private int mBlurLimit;
        /// <summary>
        /// Focal point as a normalized pair, each axis in -1..1 as limited by the FocalPoint
        /// property.
        /// </summary>
        private Pair<double, double> mFocalPoint;

        /// <summary>
        /// Selects the averaging method in AvgPixel (1, 2 or 3); it is set to 1 here until a token
        /// supplies the user's value.
        /// </summary>
        private int mQuality;

        public enum Settings
        {
            Radius,
            Blur,
            BlurLimit,
            FocalPoint,
            Quality
        }

        public static readonly Bitmap StaticImage = PDNPI_IndirectUI.My.Resources.Resources.FocalPointIcon;
        public static readonly string StaticName = "Focal Point";
        public static readonly string StaticSubMenuName = SubmenuNames.Blurs;

        public FocalPoint() : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {
            mQuality = 1;
        }

        /// <summary>
        /// Ranges: Radius 1..1000 pixels (default 10), Blur 1..100 (default 35, scaled by 0.001 in
        /// OnRender), BlurLimit 2..15 pixels of box growth per side, FocalPoint -1..1 per axis
        /// (default centre), Quality 1..3.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();
            props.Add(new Int32Property(Settings.Radius, 10, 1, 1000));
            props.Add(new Int32Property(Settings.Blur, 35, 1, 100));
            props.Add(new Int32Property(Settings.BlurLimit, 5, 2, 15));
            props.Add(new DoubleVectorProperty(Settings.FocalPoint, Pair.Create(0.0, 0.0), Pair.Create(-1.0, -1.0), Pair.Create(1.0, 1.0)));
            props.Add(new Int32Property(Settings.Quality, 1, 1, 3));
            return new PropertyCollection(props);
        }


        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI;
            Rectangle bounds;
            Bitmap bmp;
            ImageResource ir;

            configUI = CreateDefaultConfigUI(props);

            // Uses the selection's bounding box, the same box OnSetRenderInfo maps the focal point
            // into, so a point picked on the underlay matches the rendered position.
            bounds = EnvironmentParameters.GetSelection(EnvironmentParameters.SourceSurface.Bounds).GetBoundsInt();
            bmp = EnvironmentParameters.SourceSurface.CreateAliasedBitmap(bounds);
            ir = ImageResource.FromImage(bmp);

            configUI.SetPropertyControlValue(Settings.Radius, ControlInfoPropertyNames.DisplayName, "Focus Area Size");
            configUI.SetPropertyControlValue(Settings.Blur, ControlInfoPropertyNames.DisplayName, "Blur Factor");
            configUI.SetPropertyControlValue(Settings.BlurLimit, ControlInfoPropertyNames.DisplayName, "Blur Limit (higher = slower on large images)");
            configUI.SetPropertyControlValue(Settings.FocalPoint, ControlInfoPropertyNames.DisplayName, "Focal Point");
            configUI.SetPropertyControlValue(Settings.FocalPoint, ControlInfoPropertyNames.UpDownIncrementX, 0.01);
            configUI.SetPropertyControlValue(Settings.FocalPoint, ControlInfoPropertyNames.UpDownIncrementY, 0.01);
            configUI.SetPropertyControlValue(Settings.FocalPoint, ControlInfoPropertyNames.SliderSmallChangeX, 0.01);
            configUI.SetPropertyControlValue(Settings.FocalPoint, ControlInfoPropertyNames.SliderSmallChangeY, 0.01);
            configUI.SetPropertyControlValue(Settings.FocalPoint, ControlInfoPropertyNames.SliderLargeChangeX, 0.25);
            configUI.SetPropertyControlValue(Settings.FocalPoint, ControlInfoPropertyNames.SliderLargeChangeY, 0.25);
            configUI.SetPropertyControlValue(Settings.FocalPoint, ControlInfoPropertyNames.StaticImageUnderlay, ir);
            configUI.SetPropertyControlValue(Settings.Quality, ControlInfoPropertyNames.DisplayName, "Quality");

            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            Rectangle bounds;

            mRadius = newToken.GetProperty<Int32Property>(Settings.Radius).Value;
            mBlur = newToken.GetProperty<Int32Property>(Settings.Blur).Value;
            mBlurLimit = newToken.GetProperty<Int32Property>(Settings.BlurLimit).Value;
            mQuality = newToken.GetProperty<Int32Property>(Settings.Quality).Value;
            mFocalPoint = newToken.GetProperty<DoubleVectorProperty>(Settings.FocalPoint).Value;

            // -1..1 on each axis spans the selection's bounding box, the area the underlay shows;
            // 0,0 is its centre.
            bounds = EnvironmentParameters.GetSelection(srcArgs.Surface.Bounds).GetBoundsInt();
            // Example: bounds Left 0, Width 200, First -1 gives x 0, First 0 gives 100, and First
            // 1 gives 200, one past the last column.
            mFGPoint = new Point((int)Math.Round(bounds.Left + (mFocalPoint.First + 1) * bounds.Width / 2),
                                 (int)Math.Round(bounds.Top + (mFocalPoint.Second + 1) * bounds.Height / 2));
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Writes only pixels inside the selection; pixels outside it are left untouched in the
        /// destination.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            ColorBgra col;
            double dist;
            PdnRegion sel;
            Rectangle surroundRect;

            sel = EnvironmentParameters.GetSelection(EnvironmentParameters.SourceSurface.Bounds);
            foreach (Rectangle rect in rois)
            {
                for (int x = rect.Left; x <= rect.Right - 1; x++)
                {
                    for (int y = rect.Top; y <= rect.Bottom - 1; y++)
                    {
                        if (sel.IsVisible(x, y))
                        {
                            // Pixels strictly closer than mRadius are copied unchanged.
                            if (Distance(mFGPoint, new PointF(x, y)) < mRadius)
                            {
                                col = SrcArgs.Surface[x, y];
                            }
                            else
                            {
                                // Example: radius 10, distance 110, Blur 35 gives 100 * 0.035 =
                                // 3.5. That is below a limit of 5, so Inflate by Math.Round(3.5) =
                                // 4 gives a 9x9 box. At the radius edge dist is 0 and the box is
                                // the pixel itself.
                                dist = (int)Math.Round(Distance(new Point(x, y), mFGPoint) - mRadius);
                                dist *= mBlur * 0.001;
                                surroundRect = new Rectangle(x, y, 1, 1);
                                // The cap bounds the box at (2 * mBlurLimit + 1) pixels per side,
                                // which bounds the per-pixel cost for quality 2 and 3.
                                if (dist > mBlurLimit)
                                {
                                    dist = mBlurLimit;
                                }
                                surroundRect.Inflate((int)Math.Round(dist), (int)Math.Round(dist));

                                col = AvgPixel(surroundRect, SrcArgs.Surface, mQuality);
                                // The averaging methods leave alpha at zero, so the source pixel's
                                // alpha is restored here.
                                col.A = SrcArgs.Surface[x, y].A;
                            }
                            DstArgs.Surface[x, y] = col;
                        }
                    }
                }
            }
        }

        public double Distance(PointF p1, PointF p2)
        {
            double dist;
            dist = Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));
            return dist;
        }

        /// <summary>
        /// Any quality other than 1, 2 or 3 yields a default ColorBgra.
        /// </summary>
        public ColorBgra AvgPixel(Rectangle Rect, Surface Sfc, int Quality)
        {
            switch (Quality)
            {
                case 1:
                    return AvgPixel1(Rect, Sfc);
                case 2:
                    return AvgPixel2(Rect, Sfc);
                case 3:
                    return AvgPixel3(Rect, Sfc);
                default:
                    return new ColorBgra();
            }
        }

        /// <summary>
        /// Fastest method: averages RGB over only the four corner pixels of the box that fall on
        /// the surface. For a 1x1 box all four corners are the same pixel, so it returns that
        /// pixel's colour.
        /// </summary>
        public ColorBgra AvgPixel1(Rectangle Rect, Surface Sfc)
        {
            int b, g, r, cnt;
            ColorBgra c;
            ColorBgra lt, lb, rt, rb;

            b = g = r = cnt = 0;
            c = new ColorBgra();

            if (Sfc.Bounds.Contains(Rect.Left, Rect.Top))
            {
                lt = Sfc[Rect.Left, Rect.Top];
                r += lt.R;
                g += lt.G;
                b += lt.B;
                ++cnt;
            }

            if (Sfc.Bounds.Contains(Rect.Left, Rect.Bottom - 1))
            {
                lb = Sfc[Rect.Left, Rect.Bottom - 1];
                r += lb.R;
                g += lb.G;
                b += lb.B;
                ++cnt;
            }

            if (Sfc.Bounds.Contains(Rect.Right - 1, Rect.Top))
            {
                rt = Sfc[Rect.Right - 1, Rect.Top];
                r += rt.R;
                g += rt.G;
                b += rt.B;
                ++cnt;
            }

            if (Sfc.Bounds.Contains(Rect.Right - 1, Rect.Bottom - 1))
            {
                rb = Sfc[Rect.Right - 1, Rect.Bottom - 1];
                r += rb.R;
                g += rb.G;
                b += rb.B;
                ++cnt;
            }

            // Alpha is not set and stays at its default; OnRender overwrites it.
            c.R = (byte)Math.Round((double)r / cnt);
            c.G = (byte)Math.Round((double)g / cnt);
            c.B = (byte)Math.Round((double)b / cnt);

            return c;
        }

        /// <summary>
        /// Middle method: averages RGB over the box's one-pixel border, skipping pixels off the
        /// surface. Interior pixels are visited by the loops but not summed.
        /// </summary>
        public ColorBgra AvgPixel2(Rectangle Rect, Surface Sfc)
        {
            int b, g, r, cnt;
            ColorBgra colour;


            b = g = r = cnt = 0;

            for (int x = Rect.Left; x <= Rect.Right - 1; x++)
            {
                for (int y = Rect.Top; y <= Rect.Bottom - 1; y++)
                {
                    if (Sfc.Bounds.Contains(x, y))
                    {
                        // Only the outermost rows and columns count. A 9x9 box contributes 32
                        // pixels when fully on the surface.
                        if (x == Rect.Left || x == Rect.Right - 1 || y == Rect.Top || y == Rect.Bottom - 1)
                        {
                            colour = Sfc[x, y];
                            r += colour.R;
                            g += colour.G;
                            b += colour.B;
                            ++cnt;
                        }
                    }
                }
            }

            colour = new ColorBgra();
            colour.R = (byte)Math.Round((double)r / cnt);
            colour.G = (byte)Math.Round((double)g / cnt);
            colour.B = (byte)Math.Round((double)b / cnt);

            return colour;
        }

        /// <summary>
        /// Slowest method: a plain box average of RGB over every pixel of the box that lies on the
        /// surface. A 9x9 box sums 81 pixels.
        /// </summary>
        public ColorBgra AvgPixel3(Rectangle Rect, Surface Sfc)
        {
            int b, g, r, cnt;
            ColorBgra c;

            b = g = r = cnt = 0;
            c = new ColorBgra();

            for (int x = Rect.Left; x <= Rect.Right - 1; x++)
            {
                for (int y = Rect.Top; y <= Rect.Bottom - 1; y++)
                {
                    if (Sfc.Bounds.Contains(x, y))
                    {
                        c = Sfc[x, y];
                        r += c.R;
                        g += c.G;
                        b += c.B;
                        ++cnt;
                    }
                }
            }

            c = new ColorBgra();
            c.R = (byte)Math.Round((double)r / cnt);
            c.G = (byte)Math.Round((double)g / cnt);
            c.B = (byte)Math.Round((double)b / cnt);

            return c;
        }

    }

}
