// Stand-in for the host editor's API: the layer blend modes, each compositing the top colour
// (rhs) over the bottom one (lhs) through its per-channel blend function.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PaintDotNet
{
    public abstract class UserBlendOp
    {
        public abstract ColorBgra Apply(ColorBgra lhs, ColorBgra rhs);

        /// <summary>The same op with the top colour's alpha scaled by opacity (0..255).</summary>
        public UserBlendOp CreateWithOpacity(int opacity)
        {
            return new OpacityBlendOp(this, opacity);
        }

        private sealed class OpacityBlendOp : UserBlendOp
        {
            private readonly UserBlendOp op;
            private readonly int opacity;

            public OpacityBlendOp(UserBlendOp op, int opacity)
            {
                this.op = op;
                this.opacity = Utility.Clamp(opacity, 0, 255);
            }

            public override ColorBgra Apply(ColorBgra lhs, ColorBgra rhs)
            {
                return op.Apply(lhs, rhs.NewAlpha((byte)((rhs.A * opacity + 127) / 255)));
            }
        }
    }

    public static class UserBlendOps
    {
        /// <summary>A blend mode: a function of bottom and top channel values, composited with alpha.</summary>
        public abstract class ChannelBlendOp : UserBlendOp
        {
            protected abstract int Blend(int lhs, int rhs);

            // Where both layers are there the channels blend; where only one shows, it keeps its own colour.
            public override ColorBgra Apply(ColorBgra lhs, ColorBgra rhs)
            {
                int both = lhs.A * rhs.A;
                int lhsOnly = lhs.A * 255 - both;
                int rhsOnly = rhs.A * 255 - both;
                int total = both + lhsOnly + rhsOnly;
                if (total == 0)
                {
                    return ColorBgra.TransparentBlack;
                }
                Func<int, int, byte> mix = (l, r) =>
                    (byte)((Utility.Clamp(Blend(l, r), 0, 255) * both + l * lhsOnly + r * rhsOnly + total / 2) / total);
                return ColorBgra.FromBgra(mix(lhs.B, rhs.B), mix(lhs.G, rhs.G), mix(lhs.R, rhs.R), (byte)((total + 127) / 255));
            }
        }

        public sealed class NormalBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return r; } }
        public sealed class MultiplyBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return l * r / 255; } }
        public sealed class AdditiveBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return Math.Min(255, l + r); } }
        public sealed class ColorBurnBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return r == 0 ? 0 : Math.Max(0, 255 - (255 - l) * 255 / r); } }
        public sealed class ColorDodgeBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return r == 255 ? 255 : Math.Min(255, l * 255 / (255 - r)); } }
        public sealed class ReflectBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return r == 255 ? 255 : Math.Min(255, l * l / (255 - r)); } }
        public sealed class GlowBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return l == 255 ? 255 : Math.Min(255, r * r / (255 - l)); } }
        public sealed class OverlayBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return l < 128 ? 2 * l * r / 255 : 255 - 2 * (255 - l) * (255 - r) / 255; } }
        public sealed class DifferenceBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return Math.Abs(l - r); } }
        public sealed class NegationBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return 255 - Math.Abs(255 - l - r); } }
        public sealed class LightenBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return Math.Max(l, r); } }
        public sealed class DarkenBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return Math.Min(l, r); } }
        public sealed class ScreenBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return 255 - (255 - l) * (255 - r) / 255; } }
        public sealed class XorBlendOp : ChannelBlendOp { protected override int Blend(int l, int r) { return l ^ r; } }

        private static readonly KeyValuePair<Type, string>[] ops =
        {
            new KeyValuePair<Type, string>(typeof(NormalBlendOp), "Normal"),
            new KeyValuePair<Type, string>(typeof(MultiplyBlendOp), "Multiply"),
            new KeyValuePair<Type, string>(typeof(AdditiveBlendOp), "Additive"),
            new KeyValuePair<Type, string>(typeof(ColorBurnBlendOp), "Color Burn"),
            new KeyValuePair<Type, string>(typeof(ColorDodgeBlendOp), "Color Dodge"),
            new KeyValuePair<Type, string>(typeof(ReflectBlendOp), "Reflect"),
            new KeyValuePair<Type, string>(typeof(GlowBlendOp), "Glow"),
            new KeyValuePair<Type, string>(typeof(OverlayBlendOp), "Overlay"),
            new KeyValuePair<Type, string>(typeof(DifferenceBlendOp), "Difference"),
            new KeyValuePair<Type, string>(typeof(NegationBlendOp), "Negation"),
            new KeyValuePair<Type, string>(typeof(LightenBlendOp), "Lighten"),
            new KeyValuePair<Type, string>(typeof(DarkenBlendOp), "Darken"),
            new KeyValuePair<Type, string>(typeof(ScreenBlendOp), "Screen"),
            new KeyValuePair<Type, string>(typeof(XorBlendOp), "Xor"),
        };

        public static Type[] GetBlendOps()
        {
            return ops.Select(op => op.Key).ToArray();
        }

        public static string GetBlendOpFriendlyName(Type opType)
        {
            return ops.First(op => op.Key == opType).Value;
        }

        public static UserBlendOp CreateBlendOp(Type opType)
        {
            return (UserBlendOp)Activator.CreateInstance(opType);
        }
    }
}
