// Stand-in for the host editor's API: the layer blend modes. Each mixes a colour channel of the
// lower (lhs) and upper (rhs) pixel where both are there, and keeps each layer's own colour where
// only it shows.
namespace PaintDotNet
{
    public static class UserBlendOps
    {
        public abstract class SeparableBlendOp : UserBlendOp
        {
            protected abstract int Blend(int lhs, int rhs);

            public override ColorBgra Apply(ColorBgra lhs, ColorBgra rhs)
            {
                int both = lhs.A * rhs.A;                 // x 255: where the layers overlap
                int lhsOnly = lhs.A * 255 - both;
                int rhsOnly = rhs.A * 255 - both;
                int total = both + lhsOnly + rhsOnly;
                if (total == 0)
                {
                    return ColorBgra.TransparentBlack;
                }
                return ColorBgra.FromBgra(
                    Mix(lhs.B, rhs.B, both, lhsOnly, rhsOnly, total),
                    Mix(lhs.G, rhs.G, both, lhsOnly, rhsOnly, total),
                    Mix(lhs.R, rhs.R, both, lhsOnly, rhsOnly, total),
                    (byte)((total + 127) / 255));
            }

            private byte Mix(int lhs, int rhs, int both, int lhsOnly, int rhsOnly, int total)
            {
                return (byte)(((long)Blend(lhs, rhs) * both + (long)lhs * lhsOnly + (long)rhs * rhsOnly + total / 2) / total);
            }
        }

        public sealed class NormalBlendOp : SeparableBlendOp
        {
            protected override int Blend(int lhs, int rhs)
            {
                return rhs;
            }
        }

        /// <summary>Multiplies where the lower layer is dark, screens where it is light.</summary>
        public sealed class OverlayBlendOp : SeparableBlendOp
        {
            protected override int Blend(int lhs, int rhs)
            {
                return lhs < 128 ? 2 * lhs * rhs / 255 : 255 - 2 * (255 - lhs) * (255 - rhs) / 255;
            }
        }
    }
}
