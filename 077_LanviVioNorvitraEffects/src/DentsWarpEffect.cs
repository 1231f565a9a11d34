using System;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;

namespace LanviVio.Norvitra.Effects
{
    /// <summary>
    /// Dents: moves each pixel by two layers of fractal noise (one for x, one for y), so the image
    /// looks pressed in by soft dents. Scale sets the dent size, Amount how far pixels move,
    /// Roughness and Detail the finer noise layers, Turbulence creases them, Stretch and Angle draw
    /// the dents out in one direction, Quality supersamples, EdgeBehaviour says what is taken from
    /// outside the image, Seed picks the pattern.
    /// </summary>
    public class DentsWarpEffect : Effect
    {
        public DentsWarpEffect()
            : base("Dents", null, SubmenuNames.Distort, EffectFlags.Configurable)
        {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new DentsWarpEffectConfigDialog();
        }

        private DentsWarpEffectConfigToken token;
        private int[] perm;
        private int octaves;
        private double persistence;
        private double cos, sin;

        protected override void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            token = (DentsWarpEffectConfigToken)parameters;

            // A seeded shuffle of 0..255, repeated once so lookups can add without wrapping.
            Random random = new Random(token.Seed);
            perm = new int[512];
            for (int i = 0; i < 256; i++)
            {
                perm[i] = i;
            }
            // Fisher-Yates: each position swaps with a random one at or below it, so every order
            // is equally likely for a seed.
            for (int i = 255; i > 0; i--)
            {
                int j = random.Next(i + 1);
                int t = perm[i];
                perm[i] = perm[j];
                perm[j] = t;
            }
            for (int i = 0; i < 256; i++)
            {
                perm[256 + i] = perm[i];
            }

            // Detail 50 gives 1 + 350 / 100 = 4 octaves in integer division; 100 gives 8.
            octaves = 1 + token.Detail * 7 / 100;
            // Per-octave amplitude factor: Roughness 50 gives 0.5.
            persistence = 0.25 + token.Roughness * 0.005;
            double rad = token.Angle * Math.PI / 180;
            cos = Math.Cos(rad);
            sin = Math.Sin(rad);
            base.OnSetRenderInfo(parameters, dstArgs, srcArgs);
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            Surface src = srcArgs.Surface;
            // A Quality below 1 is treated as 1 sample per pixel.
            int q = Math.Max(1, token.Quality);
            // Largest shift in pixels for noise of 1: Scale 50 and Amount 40 give 20.
            double reach = token.Scale * token.Amount / 100.0;

            for (int i = startIndex; i < startIndex + length; i++)
            {
                Rectangle rect = rois[i];
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        int b = 0, g = 0, r = 0, a = 0;
                        for (int sy = 0; sy < q; sy++)
                        {
                            for (int sx = 0; sx < q; sx++)
                            {
                                // Samples sit at sub-pixel centres: q = 2 gives offsets of -0.25
                                // and +0.25.
                                double px = x + (sx + 0.5) / q - 0.5;
                                double py = y + (sy + 0.5) / q - 0.5;
                                // Noise space: turned by Angle, drawn out by Stretch along it.
                                double u = (px * cos + py * sin) / (token.Scale * token.Stretch);
                                double v = (-px * sin + py * cos) / token.Scale;
                                double dx = Fractal(u, v) * reach;
                                // The fixed offset reads another part of the same noise, so the y
                                // shift does not follow the x shift.
                                double dy = Fractal(u + 31.7, v + 47.3) * reach;
                                ColorBgra c = Sample(src, dstArgs, x, y, px + dx, py + dy);
                                // Colours are weighted by alpha so transparent samples do not
                                // darken the mean.
                                b += c.B * c.A;
                                g += c.G * c.A;
                                r += c.R * c.A;
                                a += c.A;
                            }
                        }
                        // With no alpha at all the division is skipped; otherwise alpha is the
                        // mean over all q * q samples.
                        dstArgs.Surface[x, y] = a == 0 ? ColorBgra.TransparentBlack
                            : ColorBgra.FromBgra((byte)(b / a), (byte)(g / a), (byte)(r / a), (byte)(a / (q * q)));
                    }
                }
            }
        }

        /// <summary>Bilinear sample at fx, fy; a point outside the image follows EdgeBehaviour.</summary>
        private ColorBgra Sample(Surface src, RenderArgs dstArgs, int x, int y, double fx, double fy)
        {
            int w = src.Width;
            int h = src.Height;
            // The limit is w - 1 and h - 1 because a bilinear sample needs the pixel to its right
            // and below.
            if (fx < 0 || fy < 0 || fx > w - 1 || fy > h - 1)
            {
                switch (token.EdgeBehaviour)
                {
                    case WarpEdgeBehaviour.Transparent:
                        return ColorBgra.TransparentBlack;
                    case WarpEdgeBehaviour.Original:
                        // Original takes the unwarped pixel at x, y.
                        return src[x, y];
                    case WarpEdgeBehaviour.Primary:
                        return EnvironmentParameters.PrimaryColor;
                    case WarpEdgeBehaviour.Secondary:
                        return EnvironmentParameters.SecondaryColor;
                    case WarpEdgeBehaviour.Wrap:
                        // The double modulo turns negatives into range: -3 with a width of 100
                        // gives 97.
                        fx = ((fx % w) + w) % w;
                        fy = ((fy % h) + h) % h;
                        break;
                    case WarpEdgeBehaviour.Reflect:
                        fx = Reflect(fx, w - 1);
                        fy = Reflect(fy, h - 1);
                        break;
                }
            }
            // After Wrap a point may lie between w - 1 and w; the clamped sampler keeps it on the
            // surface.
            return src.GetBilinearSampleClamped((float)fx, (float)fy);
        }

        private static double Reflect(double f, int max)
        {
            // A one-pixel dimension has only position 0, and the modulo below would divide by
            // zero.
            if (max == 0)
            {
                return 0;
            }
            // Mirrors with period 2 * max: with max 9, 12 gives 6 and -3 gives 3.
            f = Math.Abs(f) % (2 * max);
            return f > max ? 2 * max - f : f;
        }

        /// <summary>Octaves of gradient noise, about -1..1; Turbulence blends in the creased form.</summary>
        private double Fractal(double u, double v)
        {
            double sum = 0, creased = 0, amp = 1, norm = 0;
            for (int o = 0; o < octaves; o++)
            {
                double n = Noise(u, v);
                sum += n * amp;
                // Abs folds each octave into ridges; * 2 - 0.5 shifts them back toward zero.
                creased += (Math.Abs(n) * 2 - 0.5) * amp;
                norm += amp;
                amp *= persistence;
                u *= 2;
                v *= 2;
            }
            double t = token.Turbulence / 100.0;
            // Dividing by the summed amplitudes keeps the range the same whatever the octave
            // count.
            return (sum * (1 - t) + creased * t) / norm;
        }

        private double Noise(double u, double v)
        {
            int xi = (int)Math.Floor(u);
            int yi = (int)Math.Floor(v);
            double xf = u - xi;
            double yf = v - yi;
            // The lattice repeats every 256 noise units, matching the 256-entry permutation.
            xi &= 255;
            yi &= 255;
            // Fade 6t^5 - 15t^4 + 10t^3 has zero slope and curvature at 0 and 1, so cell borders
            // do not show.
            double fu = xf * xf * xf * (xf * (xf * 6 - 15) + 10);
            double fv = yf * yf * yf * (yf * (yf * 6 - 15) + 10);
            double n00 = Grad(perm[perm[xi] + yi], xf, yf);
            double n10 = Grad(perm[perm[xi + 1] + yi], xf - 1, yf);
            double n01 = Grad(perm[perm[xi] + yi + 1], xf, yf - 1);
            double n11 = Grad(perm[perm[xi + 1] + yi + 1], xf - 1, yf - 1);
            double nx0 = n00 + fu * (n10 - n00);
            double nx1 = n01 + fu * (n11 - n01);
            return (nx0 + fv * (nx1 - nx0)) * 1.4;
        }

        private static double Grad(int hash, double x, double y)
        {
            // The low three bits pick one of eight gradient directions.
            switch (hash & 7)
            {
                case 0: return x + y;
                case 1: return -x + y;
                case 2: return x - y;
                case 3: return -x - y;
                case 4: return x;
                case 5: return -x;
                case 6: return y;
                default: return -y;
            }
        }
    }
}
