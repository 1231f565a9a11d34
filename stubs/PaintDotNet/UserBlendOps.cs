// Stand-in for the host editor's API: the layer blend modes.
namespace PaintDotNet
{
    public static class UserBlendOps
    {
        /// <summary>Normal: the upper pixel over the lower one by its alpha ("over" compositing).</summary>
        public sealed class NormalBlendOp : UserBlendOp
        {
            public override ColorBgra Apply(ColorBgra lhs, ColorBgra rhs)
            {
                int top = rhs.A;
                int bottom = lhs.A * (255 - top) / 255;
                int a = top + bottom;
                if (a == 0)
                {
                    return ColorBgra.TransparentBlack;
                }
                return ColorBgra.FromBgra(
                    (byte)((rhs.B * top + lhs.B * bottom + a / 2) / a),
                    (byte)((rhs.G * top + lhs.G * bottom + a / 2) / a),
                    (byte)((rhs.R * top + lhs.R * bottom + a / 2) / a),
                    (byte)a);
            }
        }
    }
}
