/*
 * Paint.NET distortion effect that, inside an elliptical area around a movable centre in the
 * selection, moves the content at the area's centre to an offset point while the area's rim stays
 * fixed. The property collection defines six settings, and the config UI labels them and lays the
 * image under the centre picker. OnSetRenderInfo copies the chosen values into fields, and
 * OnRender then calls Render for each rectangle in its slice. Render maps each pixel into a space
 * where the ellipse becomes a circle, remaps points inside it along rays from the offset point,
 * and samples the source bilinearly.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace PowerStretch20Beta
{
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "PowerStretch20Beta")]
    public class PowerStretch20BetaPlugin : PropertyBasedEffect
    {
        /// <summary>
        /// Defaults match those in OnCreatePropertyCollection, and OnSetRenderInfo overwrites all
        /// six before Render reads them.
        /// </summary>
        private int Amount1 = 50;
        private int Amount2 = 0;
        private int Amount3 = 0;
        private int Amount4 = 0;
        /// <summary>
        /// Centre offset as fractions of the selection's half-width (First) and half-height
        /// (Second), each from -1 to 1.
        /// </summary>
        private Pair<double, double> Amount5 = Pair.Create(0.0, 0.0);
        private int Amount6 = 0;

        public enum PropertyNames
        {
            Amount1,
            Amount2,
            Amount3,
            Amount4,
            Amount5,
            Amount6
        }

        public static string StaticName
        {
            get
            {
                return "Power Stretch";
            }
        }

        public static Image StaticIcon
        {
            get
            {
                // Bitmap(Type, string) loads the embedded resource Icon.png from the type's
                // assembly, qualified by the type's namespace, and builds a new Bitmap on each
                // read.
                return new Bitmap(typeof(PowerStretch20BetaPlugin), "Icon.png");
            }
        }

        /// <summary>
        /// Places the effect under the Distort submenu, and EffectFlags.Configurable makes the host
        /// show the dialog built by OnCreateConfigUI.
        /// </summary>
        public PowerStretch20BetaPlugin()
            : base(StaticName, StaticIcon, SubmenuNames.Distort, EffectFlags.Configurable)
        {
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            props.Add(new Int32Property(PropertyNames.Amount1, 50, 0, 100));
            props.Add(new Int32Property(PropertyNames.Amount2, 0, -100, 100));
            props.Add(new Int32Property(PropertyNames.Amount3, 0, -50, 50));
            props.Add(new Int32Property(PropertyNames.Amount4, 0, -50, 50));
            props.Add(new DoubleVectorProperty(PropertyNames.Amount5, Pair.Create(0.0, 0.0), Pair.Create(-1.0, -1.0), Pair.Create(1.0, 1.0)));
            props.Add(new Int32Property(PropertyNames.Amount6, 0, 0, 100));

            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            // Besides the labels, the Center picker gets slider steps of 0.05 and 0.25 and an
            // up-down step of 0.01 on both axes.
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Distorted Area Size");
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Distorted Area Shape (Ellipse eccentricity)");
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Horizontal Stretch");
            configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Vertical Stretch");
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Center");
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.SliderSmallChangeX, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.SliderLargeChangeX, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.UpDownIncrementX, 0.01);
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.SliderSmallChangeY, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.SliderLargeChangeY, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.UpDownIncrementY, 0.01);
            // Shows the source image under the Center picker so the offset is chosen against the
            // picture.
            Surface src = EnvironmentParameters.SourceSurface;
            Bitmap loadImg = src.CreateAliasedBitmap();
            ImageResource imgRes = ImageResource.FromImage(loadImg);
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.StaticImageUnderlay, imgRes);
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Guideline thickness (remember to reset)");

            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // Render uses these fields, so a setting not copied here would keep its previous
            // value.
            Amount1 = newToken.GetProperty<Int32Property>(PropertyNames.Amount1).Value;
            Amount2 = newToken.GetProperty<Int32Property>(PropertyNames.Amount2).Value;
            Amount3 = newToken.GetProperty<Int32Property>(PropertyNames.Amount3).Value;
            Amount4 = newToken.GetProperty<Int32Property>(PropertyNames.Amount4).Value;
            Amount5 = newToken.GetProperty<DoubleVectorProperty>(PropertyNames.Amount5).Value;
            Amount6 = newToken.GetProperty<Int32Property>(PropertyNames.Amount6).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // Covers only rois[startIndex] through rois[startIndex + length - 1].
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // Integer bounding rectangle of the selection, which sets the scale for r and the
            // centre and the limits of the sampling check below.
            Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            // Integer midpoint of the selection bounds; its distance from the selection's left and
            // top edges is the half-size scale for r and Amount5.
            long centerX = ((selection.Right - selection.Left) / 2) + selection.Left;
            long centerY = ((selection.Bottom - selection.Top) / 2) + selection.Top;

            ColorBgra loadedPrimaryColor = EnvironmentParameters.PrimaryColor;
            ColorBgra loadedSecondaryColor = EnvironmentParameters.SecondaryColor;
            int loadedBrushWidth = EnvironmentParameters.BrushWidth;

            ColorBgra px;

            double X;
            double Y;

            // Amount2 from -100 to 100 gives about 0.47 to 1.53, and 0 gives 1, a circle. With
            // Amount2 = 95 the ratio is 1.5, so horizontal offsets are widened 1.5 times and
            // vertical ones shrunk to two thirds before the circle test, which makes the area a
            // taller-than-wide ellipse.
            double DistortionRatio = (Amount2 / 190.0) + 1.0;

            // Amount5 ranges over -1..1, so the centre can move from the selection's near edge
            // (left or top) to about its far edge.
            long imageCenterX = (long)(centerX + Amount5.First * (centerX - selection.Left));
            long imageCenterY = (long)(centerY + Amount5.Second * (centerY - selection.Top));

            #region declare
            double r; //size

            double a; //right angle
            double b; //right angle
            double m; //angle line
            double n;
            double o;
            double d;
            double e;
            double f;
            double g;
            double o1; //angle line to intercect
            double n1;
            double o2;
            double p1;
            double q1;

            double i;
            double j;

            double m2; //float source point check
            double n2;
            #endregion

            // Amount1 is int and Math.Min returns long, so the division truncates before r becomes
            // double. Example: Amount1 = 50 with a smaller half-size of 100 gives 5000 / 101 = 49.
            r = Amount1 * Math.Min(centerX - selection.Left, centerY - selection.Top) / 101;

            // (m, n) is the offset point in the circle's local coordinates. Amount3 and Amount4 at
            // ±50 move it up to about ±0.96 r.
            m = (Amount3 * r / 52) + 0.11; // I don't know why theses must be here (a trial-error magic number)
            n = (Amount4 * r / 52) - 0.09;

            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                for (int x = rect.Left; x < rect.Right; ++x)
                {
                    // Horizontal offsets are multiplied and vertical ones divided by the same
                    // ratio, so the distorted area becomes a circle of radius r about the image
                    // centre.
                    X = (float)(x - imageCenterX) * DistortionRatio + imageCenterX;
                    Y = (float)(y - imageCenterY) / DistortionRatio + imageCenterY;

                    px = src[x, y];

                    // Points outside the square around the circle keep the source pixel, which
                    // avoids the circle test for most of the image.
                    if (X < imageCenterX - r || Y < imageCenterY - r)
                    {
                        dst[x, y] = px;
                        continue;
                    }
                    else if (X > imageCenterX + r || Y > imageCenterY + r)
                    {
                        dst[x, y] = px;
                        continue;
                    }

                    // b is measured upwards, so a positive Amount4 moves the offset point up.
                    a = X - imageCenterX;
                    b = imageCenterY - Y;
                    o = 0;

                    // Keeps a - m nonzero for the slope below. The change to m lasts for the rest
                    // of this Render call.
                    if (a == m)
                        m += 0.01;

                    // Guideline ring: squared distances between r² - Amount6·100 and r² take the
                    // primary colour. Example: r = 49 (r² = 2401) and Amount6 = 10 colour the band
                    // from radius about 37.4 to 49.
                    if ((Amount6 > 0 &&
                        (a * a + b * b < r * r) &&
                        (a * a + b * b > r * r - (Amount6 * 100))))
                    {
                        dst[x, y] = loadedPrimaryColor;
                        continue;
                    }

                    if (a * a + b * b < r * r)
                    {
                        if (m != 0 || n != 0)
                        {
                            //angle line
                            o1 = (b - n) / (a - m);

                            // Substituting y = o1·x + (n - d) into x² + y² = r² gives e·x² + 2f·x
                            // + g = 0. These are its coefficients, with f half the linear term.
                            d = m * o1;
                            e = o1 * o1 + 1;
                            f = o1 * (n - d);
                            g = d * (d - 2 * n) + n * n - r * r;

                            // Takes the root on the same side of (m, n) as (a, b), so that (o, p1)
                            // is where the ray from the offset point through the pixel leaves the
                            // circle.
                            if (a < m)
                            {
                                o = (-f - Math.Sqrt(f * f - e * g)) / e;
                            }

                            if (a > m)
                            {
                                o = (-f + Math.Sqrt(f * f - e * g)) / e;
                            }

                            // q1 is the cross product of (m, n) and the rim point. When (a, b)
                            // lies a fraction s of the way from (m, n) to the rim, m·b - n·a
                            // equals s·q1.
                            p1 = (o1 * o) + n - d;
                            q1 = (m * p1) - (n * o);

                            // q1 is zero when the offset point and the rim point lie on one line
                            // through the centre. The point is nudged once and the solution
                            // repeated, and if q1 is still zero, dst[x, y] is not written.
                            if (q1 == 0)
                            {
                                b += 0.01;
                                a -= 0.021;
                                o1 = (b - n) / (a - m);

                                d = m * o1;
                                e = o1 * o1 + 1;
                                f = o1 * (n - d);
                                g = d * (d - 2 * n) + n * n - r * r;

                                if (a < m)
                                {
                                    o = (-f - Math.Sqrt(f * f - e * g)) / e;
                                }

                                if (a > m)
                                {
                                    o = (-f + Math.Sqrt(f * f - e * g)) / e;
                                }

                                p1 = (o1 * o) + n - d;
                                q1 = (m * p1) - (n * o);

                                if (q1 == 0)
                                    continue;
                            }

                            //resived point
                            i = imageCenterX + ((o * ((m * b) - (n * a))) / q1);
                            // (i, j) is s times the rim point from the image centre. The offset
                            // point therefore samples the centre, the rim stays put, and each ray
                            // from (m, n) is spread linearly onto the ray from the centre to the
                            // same rim point.
                            j = imageCenterY - ((p1 * ((m * b) - (n * a))) / q1);

                            //avarage source point
                            m2 = Math.Floor(i);
                            n2 = Math.Floor(j);
                            // Bilinear weights from the fractional parts of i and j, which sum to
                            // 1. Example: i = 10.25 and j = 20.5 give 0.375, 0.125, 0.375 and
                            // 0.125. p1 and q1 are reused here as weights.
                            n1 = (m2 - i + 1) * (n2 - j + 1);
                            o2 = (i - m2) * (n2 - j + 1);
                            p1 = (m2 - i + 1) * (j - n2);
                            q1 = (i - m2) * (j - n2);

                            // Undoes the stretch applied at the top of the loop to return the
                            // floored point to pixel coordinates. The weights stay those from the
                            // stretched space, and the later (int) casts truncate.
                            m2 = (m2 - imageCenterX) / DistortionRatio + imageCenterX;
                            n2 = (n2 - imageCenterY) * DistortionRatio + imageCenterY;

                            // Keeps the pixel and its right and lower neighbours inside the
                            // selection. Sources outside it take the primary colour.
                            if (m2 < selection.Left || m2 >= selection.Right - 1 ||
                                n2 < selection.Top || n2 >= selection.Bottom - 1)
                            {
                                dst[x, y] = loadedPrimaryColor;
                                continue;
                            }

                            //new color avarage
                            px.R = (byte)(
                                src[(int)(m2), (int)(n2)].R * n1 +
                                src[(int)(m2) + 1, (int)(n2)].R * o2 +
                                src[(int)(m2), (int)(n2) + 1].R * p1 +
                                src[(int)(m2) + 1, (int)(n2) + 1].R * q1
                            );

                            // Each channel is the weighted sum of the four neighbours. Because the
                            // weights sum to 1, the result stays within 0 to 255, and the byte
                            // cast drops the fraction.
                            px.G = (byte)(
                                src[(int)(m2), (int)(n2)].G * n1 +
                                src[(int)(m2) + 1, (int)(n2)].G * o2 +
                                src[(int)(m2), (int)(n2) + 1].G * p1 +
                                src[(int)(m2) + 1, (int)(n2) + 1].G * q1
                            );

                            px.B = (byte)(
                                src[(int)(m2), (int)(n2)].B * n1 +
                                src[(int)(m2) + 1, (int)(n2)].B * o2 +
                                src[(int)(m2), (int)(n2) + 1].B * p1 +
                                src[(int)(m2) + 1, (int)(n2) + 1].B * q1
                            );

                            px.A = (byte)(
                                src[(int)(m2), (int)(n2)].A * n1 +
                                src[(int)(m2) + 1, (int)(n2)].A * o2 +
                                src[(int)(m2), (int)(n2) + 1].A * p1 +
                                src[(int)(m2) + 1, (int)(n2) + 1].A * q1
                            );
                        }
                    }

                    // Writes either the blended pixel or, for points in the square but outside the
                    // circle, the unchanged source pixel.
                    dst[x, y] = px;
                }
            }
        }
    }
}
