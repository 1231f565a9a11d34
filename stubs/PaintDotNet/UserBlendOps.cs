// Stand-in for the host editor's API: the layer blend modes.
namespace PaintDotNet
{
    public static class UserBlendOps
    {
        /// <summary>Normal: rhs over lhs by rhs's alpha ("over" compositing).</summary>
        public sealed class NormalBlendOp : UserBlendOp
        {
            public override ColorBgra Apply(ColorBgra lhs, ColorBgra rhs)
            {
                int lw = lhs.A * (255 - rhs.A);
                int rw = rhs.A * 255;
                int a = (lw + rw + 127) / 255;
                if (a == 0)
                {
                    return ColorBgra.TransparentBlack;
                }
                int total = lw + rw;
                return ColorBgra.FromBgra(
                    (byte)((lhs.B * lw + rhs.B * rw + total / 2) / total),
                    (byte)((lhs.G * lw + rhs.G * rw + total / 2) / total),
                    (byte)((lhs.R * lw + rhs.R * rw + total / 2) / total),
                    (byte)a);
            }
        }
    }
}
