/*
 * Applies a Mexican-hat edge filter to an image, as a plugin for the Paint.NET effects framework.
 * OnSetRenderInfo reads the radius and builds a square kernel, and OnRender then convolves each
 * pixel's red, green and blue channels with that kernel. The kernel and radius are fields shared
 * between the two, so rendering depends on OnSetRenderInfo having run first. A radius of 0 uses a
 * plain 3x3 Laplacian; a larger radius uses a Gaussian blurred by that Laplacian, which smooths
 * noise before edges are found.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace MexicanHatEdgeDetect
{
    /// <summary>
    /// Config token with no settings of its own; Clone copies only what the base token carries.
    /// </summary>
    public class EffectPluginConfigToken 
        : EffectConfigToken
    {
        public EffectPluginConfigToken() : base()
        {
        }

        protected EffectPluginConfigToken(EffectPluginConfigToken copyMe) 
            : base(copyMe)
        {
        }

        public override object Clone()
        {
            return new EffectPluginConfigToken(this);
        }
    }

    public sealed class MexicanHatEdgeDetectEffect
        : PropertyBasedEffect
    {
        public static string StaticName
        {
            get
            {
                return "Mexican Hat Edge Detect";
            }
        }

        public static Bitmap StaticIcon
        {
            get
            {
                return new Bitmap(typeof(MexicanHatEdgeDetectEffect), "EffectPluginIcon.png");
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Stylize;
            }
        }

        public MexicanHatEdgeDetectEffect()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        public enum PropertyNames
        {
            Radius,
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // Radius runs from 0 to 10 and defaults to 0, so by default no smoothing is done.
            props.Add(new Int32Property(PropertyNames.Radius, 0, 0, 10));

            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            configUI.SetPropertyControlValue(PropertyNames.Radius, ControlInfoPropertyNames.DisplayName, "Reduce noise");

            return configUI;
        }

        int radius;
        /// <summary>
        /// Square kernel of side 2*radius+3, indexed [x, y]; OnRender reads it with the same side
        /// length.
        /// </summary>
        double[,] kernel;

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            radius = newToken.GetProperty<Int32Property>(PropertyNames.Radius).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);

            // The kernel is built after radius is set, because its size and shape both come from
            // radius.
            calcKernel();
        }

        /// <summary>
        /// The exponent is computed in double because the int numerator is divided by a double, so
        /// it does not truncate to zero.
        /// </summary>
        double getGaussValue(int x, int y, double c, double sigma)
        {
            return c * Math.Pow(Math.E, -(x * x + y * y) / (2 * sigma * sigma));
        }

        void calcKernel()
        {
            // For example, radius 1 gives d = 5 and centre index n = 2.
            int d = radius * 2 + 3;
            int n = d / 2;

            double[,] gauss = new double[d, d];

            double[,] lap = {   { 0, 1, 0 },
                            { 1, -4, 1 },
                            { 0, 1, 0 }
                        };

            kernel = new double[d, d];

            // With radius 0, d is 3, so the Laplacian fills the whole kernel unchanged.
            if (radius == 0)
            {
                for (int j = 0; j < d; j++)
                    for (int i = 0; i < d; i++)
                    {
                        kernel[i, j] = lap[i, j];
                    }

                return;
            }

            for (int j = 0; j < d; j++)
                for (int i = 0; i < d; i++)
                {
                    gauss[i, j] = 0;
                }

            // The Gaussian covers only offsets -radius..radius around the centre, leaving a
            // one-cell ring of zeros that the 3x3 Laplacian can spread into. With radius 1 the
            // centre is 0.25 and each side neighbour is about 0.125.
            for (int j = -radius; j <= radius; j++)
                for (int i = -radius; i <= radius; i++)
                {
                    gauss[i + n, j + n] = getGaussValue(i, j, 0.25, 0.85);
                }
            
            double pixel;

            double val;

            // Convolves the Gaussian with the Laplacian, treating cells outside the grid as zero.
            // Since the Laplacian sums to zero, the kernel does too, so flat regions render black.
            // For radius 1 the centre is about -4*0.25 + 4*0.125 = -0.5.
            for (int y = 0; y < d; y++)
                for (int x = 0; x < d; x++)
                {
                    pixel = 0;

                    for (int j = -1; j <= 1; j++)
                        for (int i = -1; i <= 1; i++)
                        {
                            if (x + i < 0 || x + i >= d || y + j < 0 || y + j >= d)
                            {
                                val = 0;
                            }
                            else
                            {
                                val = gauss[x + i, y + j];
                            }

                            pixel += val * lap[i + 1, j + 1];
                        }
                        kernel[x, y] = pixel;
                    }
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            Surface src = SrcArgs.Surface;
            Surface dst = DstArgs.Surface;

            int i, j, k, ci, cj, ck;

            double r, g, b;

            // This must equal d in calcKernel; otherwise the kernel lookups below go out of range.
            int ksize = 3 + radius * 2;

            int n = ksize / 2;
            int nn = -n;

            int edgej = dst.Height - 1;
            int edgei = dst.Width - 1;

            for (int ri = startIndex; ri < startIndex + length; ++ri)
            {
                Rectangle rect = rois[ri];

                for (j = rect.Top; j < rect.Bottom; ++j)
                    for (i = rect.Left; i < rect.Right; ++i)
                    {
                        r = 0;
                        g = 0;
                        b = 0;
                        //compute each neighbors value added with aperture function value
                        for (ci = nn; ci <= n; ++ci)
                        {
                            cj = j + ci;

                            // Rows and columns outside the image are clamped to the nearest edge
                            // pixel, so border pixels reuse their edge values.
                            if (cj < 0) cj = 0;
                            else if (cj > edgej) cj = edgej;

                            for (k = nn; k <= n; ++k)
                            {
                                ck = i + k;

                                if (ck < 0) ck = 0;
                                else if (ck > edgei) ck = edgei;

                                // The kernel's first index is the horizontal offset k and its
                                // second is the vertical offset ci, which matches kernel[x, y] in
                                // calcKernel.
                                r += kernel[k + n, ci + n] * src[ck, cj].R;
                                g += kernel[k + n, ci + n] * src[ck, cj].G;
                                b += kernel[k + n, ci + n] * src[ck, cj].B;
                            }
                        }
                        //assign the value
                        dst[i, j] = ColorBgra.FromBgr(Utility.ClampToByte(b), Utility.ClampToByte(g), Utility.ClampToByte(r));
                    }
            }
        }
    }
}
