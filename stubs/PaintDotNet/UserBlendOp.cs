// Stand-in for the host editor's API: a layer blend mode, lhs the lower pixel and rhs the upper.
namespace PaintDotNet
{
    public abstract class UserBlendOp
    {
        public abstract ColorBgra Apply(ColorBgra lhs, ColorBgra rhs);
    }
}
