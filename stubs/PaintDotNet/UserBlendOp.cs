// Stand-in for the host editor's API: a layer blend mode. Apply(lhs, rhs) puts rhs (the upper
// layer) over lhs (the lower one).
namespace PaintDotNet
{
    public abstract class UserBlendOp
    {
        public abstract ColorBgra Apply(ColorBgra lhs, ColorBgra rhs);

        /// <summary>The same blend with the upper layer's alpha scaled by opacity (0..255).</summary>
        public UserBlendOp CreateWithOpacity(int opacity)
        {
            return new WithOpacity(this, opacity);
        }

        private sealed class WithOpacity : UserBlendOp
        {
            private readonly UserBlendOp op;
            private readonly int opacity;

            public WithOpacity(UserBlendOp op, int opacity)
            {
                this.op = op;
                this.opacity = opacity;
            }

            public override ColorBgra Apply(ColorBgra lhs, ColorBgra rhs)
            {
                return op.Apply(lhs, rhs.NewAlpha((byte)((rhs.A * opacity + 127) / 255)));
            }
        }
    }
}
