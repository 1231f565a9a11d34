// Stand-in for the host editor's API: a way of putting one colour over another.
namespace PaintDotNet
{
    public abstract class UserBlendOp
    {
        /// <summary>The result of putting rhs over lhs.</summary>
        public abstract ColorBgra Apply(ColorBgra lhs, ColorBgra rhs);
    }
}
