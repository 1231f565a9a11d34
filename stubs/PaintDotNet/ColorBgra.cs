// Stand-in for the host editor's API: a 32-bit BGRA colour, as the plug-ins use it.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace PaintDotNet
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit)]
    public struct ColorBgra
    {
        [FieldOffset(0)] public byte B;
        [FieldOffset(1)] public byte G;
        [FieldOffset(2)] public byte R;
        [FieldOffset(3)] public byte A;
        [FieldOffset(0)] public uint Bgra;

        public static ColorBgra FromBgra(byte b, byte g, byte r, byte a)
        {
            ColorBgra c = new ColorBgra();
            c.B = b; c.G = g; c.R = r; c.A = a;
            return c;
        }

        public static ColorBgra FromBgr(byte b, byte g, byte r)
        {
            return FromBgra(b, g, r, 255);
        }

        public static ColorBgra FromBgraClamped(int b, int g, int r, int a)
        {
            return FromBgra(Utility.ClampToByte(b), Utility.ClampToByte(g), Utility.ClampToByte(r), Utility.ClampToByte(a));
        }

        public static ColorBgra FromBgraClamped(float b, float g, float r, float a)
        {
            return FromBgra(Utility.ClampToByte(b), Utility.ClampToByte(g), Utility.ClampToByte(r), Utility.ClampToByte(a));
        }

        public static ColorBgra FromUInt32(uint bgra)
        {
            ColorBgra c = new ColorBgra();
            c.Bgra = bgra;
            return c;
        }

        public static ColorBgra FromOpaqueInt32(int color)
        {
            return FromUInt32((uint)color | 0xff000000);
        }

        /// <summary>Four colours mixed by weights that add up to 65536, colour weighted by alpha.</summary>
        public static ColorBgra BlendColors4W16IP(ColorBgra c1, uint w1, ColorBgra c2, uint w2, ColorBgra c3, uint w3, ColorBgra c4, uint w4)
        {
            ulong aw = (ulong)c1.A * w1 + (ulong)c2.A * w2 + (ulong)c3.A * w3 + (ulong)c4.A * w4;
            byte a = (byte)((aw + 32768) >> 16);
            if (aw == 0)
            {
                return FromBgra(0, 0, 0, 0);
            }
            Func<byte, byte, byte, byte, byte> mix = (v1, v2, v3, v4) => (byte)(((ulong)c1.A * w1 * v1 + (ulong)c2.A * w2 * v2 + (ulong)c3.A * w3 * v3 + (ulong)c4.A * w4 * v4 + aw / 2) / aw);
            return FromBgra(mix(c1.B, c2.B, c3.B, c4.B), mix(c1.G, c2.G, c3.G, c4.G), mix(c1.R, c2.R, c3.R, c4.R), a);
        }

        public static int ToOpaqueInt32(ColorBgra color)
        {
            return (int)(color.Bgra & 0xffffff);
        }

        public static ColorBgra FromColor(Color c)
        {
            return FromBgra(c.B, c.G, c.R, c.A);
        }

        public Color ToColor()
        {
            return Color.FromArgb(A, R, G, B);
        }

        public ColorBgra NewAlpha(byte newA)
        {
            return FromBgra(B, G, R, newA);
        }

        /// <summary>Luma with the weights 0.114 B, 0.587 G, 0.299 R, as 0..1.</summary>
        public double GetIntensity()
        {
            return ((0.114 * B) + (0.587 * G) + (0.299 * R)) / 255.0;
        }

        public byte GetIntensityByte()
        {
            return (byte)((7471 * B + 38470 * G + 19595 * R) >> 16);
        }

        public static ColorBgra Blend(ColorBgra ca, ColorBgra cb, byte cbAlpha)
        {
            uint a = 255 - (uint)cbAlpha;
            return FromBgra(
                (byte)((ca.B * a + cb.B * cbAlpha) / 255),
                (byte)((ca.G * a + cb.G * cbAlpha) / 255),
                (byte)((ca.R * a + cb.R * cbAlpha) / 255),
                (byte)((ca.A * a + cb.A * cbAlpha) / 255));
        }

        public static ColorBgra Lerp(ColorBgra from, ColorBgra to, float frac)
        {
            return FromBgraClamped(
                from.B + (to.B - from.B) * frac,
                from.G + (to.G - from.G) * frac,
                from.R + (to.R - from.R) * frac,
                from.A + (to.A - from.A) * frac);
        }

        public static implicit operator ColorBgra(Color c)
        {
            return FromColor(c);
        }

        public static bool operator ==(ColorBgra lhs, ColorBgra rhs) { return lhs.Bgra == rhs.Bgra; }
        public static bool operator !=(ColorBgra lhs, ColorBgra rhs) { return lhs.Bgra != rhs.Bgra; }
        public override bool Equals(object obj) { return obj is ColorBgra && ((ColorBgra)obj).Bgra == Bgra; }
        public override int GetHashCode() { return (int)Bgra; }
        public override string ToString() { return "B: " + B + ", G: " + G + ", R: " + R + ", A: " + A; }

        public static ColorBgra Black { get { return FromBgra(0, 0, 0, 255); } }
        public static ColorBgra White { get { return FromBgra(255, 255, 255, 255); } }
        public static ColorBgra Transparent { get { return FromBgra(255, 255, 255, 0); } }
        public static ColorBgra Zero { get { return FromUInt32(0); } }
        public static ColorBgra TransparentBlack { get { return FromBgra(0, 0, 0, 0); } }
    }
}
