/*
 * Holds the configuration state for a channel mixer effect. Each colour channel gets one
 * ChannelOptions record with its source, set, add, scale and invert settings, and ChannelMixToken
 * gathers the four. The token also keeps processOrder, whose four slots reference the same A, R, G
 * and B objects, so an edit through either path changes the same record. Cloning makes independent
 * copies of all four records and rebuilds the order array against those copies. Two helpers
 * reorder the array, one by swapping and one by rotating.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using Veldazo.ChannelMixEffect;
using Veldazo;

namespace Veldazo.ChannelMixEffect
{
    public enum ChannelsEnum
    {
        Alpha = 0,
        Red,
        Green,
        Blue
    }

    /// <summary>
    /// The first four members share numeric values with ChannelsEnum; Default, Set and Intensity
    /// have no channel counterpart.
    /// </summary>
    public enum SourceEnum
    {
        Alpha = 0,
        Red,
        Green,
        Blue,
        Default,
        Set,
        Intensity
    }

    public class ChannelOptions
    {
        public static double MAXSCALE = 10;

        public bool enable;
        public SourceEnum source;
        public int set;
        public int add;
        public double scale;
        public bool invert;

        public bool addEn;
        public bool scaleEn;

        public ChannelsEnum channel;
    
        /// <summary>
        /// Neutral defaults: disabled, default source, and scale 1 so multiplying leaves values
        /// unchanged.
        /// </summary>
        public ChannelOptions(ChannelsEnum channel)
        {
            this.enable = false;
            this.source = SourceEnum.Default;
            this.set = 0;
            this.add = 0;
            this.scale = 1;
            this.invert = false;
            this.addEn = false;
            this.scaleEn = false;
            this.channel = channel;
        }
        /// <summary>
        /// Copies field by field. Every field is a value type or an enum, so the copy shares no
        /// state with other.
        /// </summary>
        public ChannelOptions(ChannelOptions other)
        {
            this.enable = other.enable;
            this.source = other.source;
            this.set = other.set;
            this.add = other.add;
            this.scale = other.scale;
            this.invert = other.invert;
            this.addEn = other.addEn;
            this.scaleEn = other.scaleEn;
            this.channel = other.channel;
        }
    }

    public class ChannelMixToken : EffectConfigToken
    {
        public ChannelOptions A;
        public ChannelOptions R;
        public ChannelOptions G;
        public ChannelOptions B;
        /// <summary>
        /// Holds references to A, R, G and B, not copies; the order starts as R, G, B, A.
        /// </summary>
        public ChannelOptions[] processOrder;

        public ChannelMixToken()
            : base()
        {
            A = new ChannelOptions(ChannelsEnum.Alpha);
            R = new ChannelOptions(ChannelsEnum.Red);
            G = new ChannelOptions(ChannelsEnum.Green);
            B = new ChannelOptions(ChannelsEnum.Blue);

            processOrder = new ChannelOptions[]{ R, G, B, A };
        }

        public ChannelMixToken(ChannelMixToken other) : base(other)
        {
            this.A = new ChannelOptions(other.A);
            this.B = new ChannelOptions(other.B);
            this.G = new ChannelOptions(other.G);
            this.R = new ChannelOptions(other.R);
            // Maps each slot by its channel to this token's new records, so the clone keeps the
            // same order without pointing at the original's objects.
            this.processOrder = new ChannelOptions[4];
            for (int i = 0; i < 4; i++)
            {
                if (other.processOrder[i].channel == ChannelsEnum.Alpha) this.processOrder[i] = this.A;
                else if (other.processOrder[i].channel == ChannelsEnum.Red) this.processOrder[i] = this.R;
                else if (other.processOrder[i].channel == ChannelsEnum.Green) this.processOrder[i] = this.G;
                else if (other.processOrder[i].channel == ChannelsEnum.Blue) this.processOrder[i] = this.B;
            }

        }

        public override object Clone()
        {
            return new ChannelMixToken(this);
        }

        /// <summary>
        /// Swaps the named channel into pos and moves the previous occupant of pos to the channel's
        /// old slot. Starting from R, G, B, A, SetChannelOrder(Alpha, 0) gives A, G, B, R. If no
        /// slot holds the channel, nothing changes.
        /// </summary>
        public void SetChannelOrder(ChannelsEnum channel, int pos)
        {
            ChannelOptions temp = processOrder[pos];
            for (int i = 0; i < 4; i++)
            {
                if (processOrder[i].channel == channel)
                {
                    processOrder[pos] = processOrder[i];
                    processOrder[i] = temp;
                    break;
                }
            }
        }

        /// <summary>
        /// Rotates one step to the right, moving the last entry to the front: R, G, B, A becomes A,
        /// R, G, B.
        /// </summary>
        public void ShrChannelOrder()
        {
            ChannelOptions temp = processOrder[3];
            processOrder[3] = processOrder[2];
            processOrder[2] = processOrder[1];
            processOrder[1] = processOrder[0];
            processOrder[0] = temp;
        }
    }
}
