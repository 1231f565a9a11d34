/*
 * Turns the source image into a normal map. For each pixel, Render reads a 3x3 neighbourhood as
 * Float4 colours and applies Sobel-style horizontal and vertical kernels. It then dots each
 * gradient with the light vector from EffectPluginConfigToken to get x and y slopes. The slopes
 * form a normal (x, y, 1), which is normalized, packed into [0,1] and written as an opaque colour.
 * Each row keeps a sliding three-column window, so each step reads only the next column, and rows
 * on the image's top or bottom edge reuse the current row in place of the missing neighbour.
 */
using System;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;

namespace NormalMap
{
    public class EffectPlugin
        : Effect
    {
        public static string StaticName
        {
            get
            {
                return "Normal Map";
            }
        }

        /// <summary>
        /// Builds a new blank 16x16 bitmap on every call; it is the image passed to the base
        /// constructor.
        /// </summary>
        public static Bitmap StaticIcon
        {
            get
            {
                return new Bitmap(16, 16);
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return "Color";
            }
        }

        public EffectPlugin()
            : base(StaticName, StaticIcon, StaticSubMenuName, true)
        {
        }

        /// <summary>
        /// Returns a fresh dialog on each call. Render casts the token it receives to
        /// EffectPluginConfigToken, so the dialog's token must be of that type.
        /// </summary>
        public override EffectConfigDialog CreateConfigDialog()
        {
            return new EffectPluginConfigDialog();
        }

        /// <summary>
        /// A colour of four floats, each in [0,1] when converted from ColorBgra. X, Y, Z and W
        /// alias R, G, B and A, so the same value also serves as a vector. Every operator acts on
        /// all four channels, alpha included.
        /// </summary>
        struct Float4
        {
            public float A;
            public float R;
            public float G;
            public float B;

            public float X
            {
                get
                {
                    return R;
                }
                
                set
                {
                    R = value;
                }
            }

            public float Y
            {
                get
                {
                    return G;
                }

                set
                {
                    G = value;
                }
            }

            public float Z
            {
                get
                {
                    return B;
                }

                set
                {
                    B = value;
                }
            }

            public float W
            {
                get
                {
                    return A;
                }

                set
                {
                    A = value;
                }
            }

            /// <summary>
            /// Scales each channel by 255 and truncates, so 0.5 becomes 127 and 1.0 becomes 255.
            /// Channels are expected to lie in [0,1] already.
            /// </summary>
            public static explicit operator ColorBgra(Float4 c)
            {
                return ColorBgra.FromBgra(
                    (byte)(255 * c.B),
                    (byte)(255 * c.G),
                    (byte)(255 * c.R),
                    (byte)(255 * c.A));
            }

            public static explicit operator Float4(ColorBgra c)
            {
                return FromBgra(
                    c.B / 255.0f,
                    c.G / 255.0f,
                    c.R / 255.0f,
                    c.A / 255.0f);
            }

            /// <summary>
            /// Adds the scalar to every channel, alpha included, which is why Render resets W
            /// afterwards.
            /// </summary>
            public static Float4 operator+(Float4 c, float s)
            {
                c.A += s;
                c.B += s;
                c.G += s;
                c.R += s;
                return c;
            }

            public static Float4 operator *(Float4 c, float s)
            {
                c.A *= s;
                c.R *= s;
                c.G *= s;
                c.B *= s;
                return c;
            }

            public static Float4 operator *(float s, Float4 c)
            {
                c.A *= s;
                c.R *= s;
                c.G *= s;
                c.B *= s;
                return c;
            }

            public static Float4 operator +(Float4 c0, Float4 c1)
            {
                c0.A += c1.A;
                c0.R += c1.R;
                c0.G += c1.G;
                c0.B += c1.B;
                return c0;
            }

            /// <summary>
            /// Dot product over all four channels. Render's light has W = 0, so alpha differences
            /// contribute nothing.
            /// </summary>
            public static float Dot(Float4 c0, Float4 c1)
            {
                return c0.A * c1.A + c0.B * c1.B + c0.G * c1.G + c0.R * c1.R;
            }

            public static Float4 operator -(Float4 c0, Float4 c1)
            {
                c0.A -= c1.A;
                c0.R -= c1.R;
                c0.G -= c1.G;
                c0.B -= c1.B;
                return c0;
            }

            /// <summary>
            /// Scales to unit length over all four channels. A zero vector gives 1/0 = Infinity,
            /// and 0 * Infinity makes every channel NaN. Render avoids this because Z is always 1.
            /// </summary>
            public void Normalize()
            {
                float w = 1.0f / (float)Math.Sqrt(A * A + R * R + G * G + B * B);
                this = this * w;
            }

            /// <summary>
            /// Takes vector order x, y, z, w, which lands in R, G, B, A; FromBgra instead takes
            /// blue first.
            /// </summary>
            public Float4(float x, float y, float z, float w)
            {
                this.R = x;
                this.G = y;
                this.B = z;
                this.A = w;
            }

            public static Float4 FromBgra(float b, float g, float r, float a)
            {
                Float4 f4 = new Float4();

                f4.A = a;
                f4.B = b;
                f4.G = g;
                f4.R = r;

                return f4;
            }
        }

        /// <summary>
        /// Writes one normal for each pixel of every assigned rectangle into dstArgs, and reads
        /// neighbours from srcArgs even when they lie outside the rectangle.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            EnvironmentParameters.GetSelection(srcArgs.Bounds);

            EffectPluginConfigToken ect = (EffectPluginConfigToken)parameters;

            // X, Y and Z become the weights for R, G and B. W is 0, so alpha never affects the
            // slopes.
            Float4 light = new Float4(ect.lightX, ect.lightY, ect.lightZ, 0.0f);

            Surface src = srcArgs.Surface;

            Rectangle roi;
            // Handles only the rectangles in [startIndex, startIndex + length), so separate calls
            // can split the rois array between them.
            for (int ri = startIndex; ri < startIndex + length; ++ri)
            {
                roi = rois[ri];

                for (int y = roi.Top; y < roi.Bottom; ++y)
                {
                    // d*, cv* and nv* hold the rows above, at and below y. Suffixes 0, 1 and 2 are
                    // the left, centre and right columns of the window.
                    Float4 d0;
                    Float4 d1;
                    Float4 d2;
                    Float4 cv0;
                    Float4 cv1;
                    Float4 cv2;
                    Float4 nv0;
                    Float4 nv1;
                    Float4 nv2;
                    // Top image row: no row above exists, so the "above" samples reuse row y
                    // itself.
                    if (y == 0)
                    {
                        // The window is seeded with column 0 in both the left and centre slots and
                        // column 1 on the right, so the edge column serves as its own left
                        // neighbour.
                        d0 = (Float4)src[0, y];
                        d1 = d0;
                        d2 = (Float4)src[1, y];
                        cv0 = d0;
                        cv1 = cv0;
                        cv2 = d2;
                        nv0 = (Float4)src[0, y + 1];
                        nv1 = nv0;
                        nv2 = (Float4)src[1, y + 1];
                        for (int x = roi.Left; x < roi.Right; ++x)
                        {
                            // dx is the left column weighted 1, 2, 1 minus the right column; dy is
                            // the upper row minus the lower row. Each stays a per-channel Float4
                            // until it is dotted with the light.
                            Float4 dx = d0 + 2.0f * cv0 + nv0 - d2 - 2.0f * cv2 - nv2;
                            Float4 dy = d0 + 2.0f * d1 + d2 - nv0 - 2.0f * nv1 - nv2;
                            float nx = Float4.Dot(dx, light);
                            float ny = Float4.Dot(dy, light);
                            // Example: in a flat area dx and dy are zero, so n = (0, 0, 1). After
                            // *0.5 + 0.5 it is (0.5, 0.5, 1), stored as R 127, G 127, B 255.
                            Float4 n = new Float4(nx, ny, 1.0f, 0.0f);
                            n.Normalize();
                            // Maps each component from [-1,1] into [0,1] for storage.
                            n *= 0.5f;
                            n += 0.5f;
                            // The +0.5 also changed alpha, so W is set back to 1 to give an opaque
                            // pixel.
                            n.W = 1.0f;
                            dstArgs.Surface[x, y] = (ColorBgra)n;

                            // Stopping before the shift keeps the loop from reading column
                            // roi.Right, which lies past the image when the rectangle reaches its
                            // right edge.
                            if (x == roi.Right - 1)
                            {
                                break;
                            }
                            // Slide the window right: the old centre becomes left, the old right
                            // becomes centre, and the right slot is read from column x + 1.
                            d0 = d1;
                            d1 = d2;
                            d2 = (Float4)src[x + 1, y];

                            cv0 = cv1;
                            cv1 = cv2;
                            // Here the "above" row is the current row, so cv2 copies d2 instead of
                            // reading the pixel again.
                            cv2 = d2;

                            nv0 = nv1;
                            nv1 = nv2;
                            nv2 = (Float4)src[x + 1, y + 1];
                        }
                    }
                    else if (y == src.Height - 1)
                    {
                        // Bottom image row: no row below exists, so the "below" samples repeat row
                        // y.
                        d0 = (Float4)src[0, y - 1];
                        d1 = d0;
                        d2 = (Float4)src[1, y - 1];
                        cv0 = (Float4)src[0, y];
                        cv1 = cv0;
                        cv2 = (Float4)src[1, y];
                        nv0 = cv0;
                        nv1 = nv0;
                        nv2 = cv2;
                        for (int x = roi.Left; x < roi.Right; ++x)
                        {
                            Float4 dx = d0 + 2.0f * cv0 + nv0 - d2 - 2.0f * cv2 - nv2;
                            Float4 dy = d0 + 2.0f * d1 + d2 - nv0 - 2.0f * nv1 - nv2;
                            float nx = Float4.Dot(dx, light);
                            float ny = Float4.Dot(dy, light);
                            Float4 n = new Float4(nx, ny, 1.0f, 0.0f);
                            n.Normalize();
                            n *= 0.5f;
                            n += 0.5f;
                            n.W = 1.0f;
                            dstArgs.Surface[x, y] = (ColorBgra)n;

                            if (x == roi.Right - 1)
                            {
                                break;
                            }
                            d0 = d1;
                            d1 = d2;
                            d2 = (Float4)src[x + 1, y - 1];

                            cv0 = cv1;
                            cv1 = cv2;
                            cv2 = (Float4)src[x + 1, y];

                            nv0 = nv1;
                            nv1 = nv2;
                            // The below-row samples keep mirroring the current row.
                            nv2 = cv2;
                        }
                    }
                    else
                    {
                        // Interior rows read three real rows, with the same column-0 seeding at
                        // the left edge.
                        d0 = (Float4)src[0, y - 1];
                        d1 = d0;
                        d2 = (Float4)src[1, y - 1];
                        cv0 = (Float4)src[0, y];
                        cv1 = cv0;
                        cv2 = (Float4)src[1, y];
                        nv0 = (Float4)src[0, y + 1];
                        nv1 = nv0;
                        nv2 = (Float4)src[1, y + 1];
                        for (int x = roi.Left; x < roi.Right; ++x)
                        {
                            Float4 dx = d0 + 2.0f * cv0 + nv0 - d2 - 2.0f * cv2 - nv2;
                            Float4 dy = d0 + 2.0f * d1 + d2 - nv0 - 2.0f * nv1 - nv2;
                            float nx = Float4.Dot(dx, light);
                            float ny = Float4.Dot(dy, light);
                            Float4 n = new Float4(nx, ny, 1.0f, 0.0f);
                            n.Normalize();
                            n *= 0.5f;
                            n += 0.5f;
                            n.W = 1.0f;
                            dstArgs.Surface[x, y] = (ColorBgra)n;

                            if (x == roi.Right - 1)
                            {
                                break;
                            }
                            d0 = d1;
                            d1 = d2;
                            d2 = (Float4)src[x + 1, y - 1];

                            cv0 = cv1;
                            cv1 = cv2;
                            cv2 = (Float4)src[x + 1, y];

                            nv0 = nv1;
                            nv1 = nv2;
                            nv2 = (Float4)src[x + 1, y + 1];
                        }
                    }
                }
            }
        }
    }
}
