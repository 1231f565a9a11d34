using System.Collections.Generic;
namespace PaintDotNet.Effects
{
    /// <summary>
    /// Effect settings, built from defaults, explicit values or a key/value table.
    /// </summary>
    public class SparklesConfigToken : EffectConfigToken
    {
        int Threshold, MaxSize, MinSize;
        double Probability, Intensity;
        int Seed;
        bool SizeToLevel, ProcessCenter, DoRender;
        int Shape, BlendMode;
        bool UseSelection;
        bool RainbowColors;
        double OffsetX, OffsetY;
        double SizePercent;

        public int shape { get { return Shape; } set { Shape = value; } }
        public int blendMode { get { return BlendMode; } set { BlendMode = value; } }
        public int threshold { get { return Threshold; } set { Threshold = value; } }
        public int maxSize { get { return MaxSize; } set { MaxSize = value; } }
        public int minSize { get { return MinSize; } set { MinSize = value; } }
        public double probability { get { return Probability; } set { Probability = value; } }
        public double intensity { get { return Intensity; } set { Intensity = value; } }
        public int seed { get { return Seed; } set { Seed = value; } }
        public bool sizeToLevel { get { return SizeToLevel; } set { SizeToLevel = value; } }
        public bool processCenter { get { return ProcessCenter; } set { ProcessCenter = value; } }
        public bool doRender { get { return DoRender; } set { DoRender = value; } }
        public bool useSelection { get { return UseSelection; } set { UseSelection = value; } }
        public bool rainbowColors { get { return RainbowColors; } set { RainbowColors = value; } }
        public double offsetX { get { return OffsetX; } set { OffsetX = value; } }
        public double offsetY { get { return OffsetY; } set { OffsetY = value; } }
        public double sizePercent { get { return SizePercent; } set { SizePercent = value; } }

        /// <summary>
        /// Defaults give a 1–50 size range (the dialog's sizes start at 1) at 100% scale with no offset.
        /// </summary>
        public SparklesConfigToken()
        {
            Threshold = 200;
            MaxSize = 50;
            MinSize = 1;
            Probability = 0.005;
            Intensity = 1;
            Seed = 0;
            DoRender = false;
            SizeToLevel = true;
            ProcessCenter = true;
            Shape = 1;
            BlendMode = 1;
            UseSelection = false;
            RainbowColors = false;
            OffsetX = 0;
            OffsetY = 0;
            SizePercent = 100;
        }

        public SparklesConfigToken(
            int p_Shape,
            int p_BlendMode,
            int p_Threshold,
            int p_MaxSize,
            int p_MinSize,
            double p_Probability,
            double p_Intensity,
            int p_Seed,
            bool p_SizeToLevel,
            bool p_ProcessCenter,
            bool p_UseSelection,
            bool p_RainbowColors,
            double p_OffsetX,
            double p_OffsetY,
            double p_SizePercent)
        {
            Threshold = p_Threshold;
            MaxSize = p_MaxSize;
            MinSize = p_MinSize;
            Probability = p_Probability;
            Intensity = p_Intensity;
            Seed = p_Seed;
            // The values constructor sets DoRender to false whatever the caller passes, because it
            // has no parameter for it.
            DoRender = false;
            Shape = p_Shape;
            BlendMode = p_BlendMode;
            SizeToLevel = p_SizeToLevel;
            ProcessCenter = p_ProcessCenter;
            UseSelection = p_UseSelection;
            RainbowColors = p_RainbowColors;
            OffsetX = p_OffsetX;
            OffsetY = p_OffsetY;
            SizePercent = p_SizePercent;
        }

        protected SparklesConfigToken(SparklesConfigToken copyMe)
            : base(copyMe)
        {
            Threshold = copyMe.Threshold;
            MaxSize = copyMe.MaxSize;
            MinSize = copyMe.MinSize;
            Probability = copyMe.Probability;
            Intensity = copyMe.Intensity;
            Seed = copyMe.Seed;
            // Unlike the other constructors, the copy keeps the source's DoRender. A cloned token
            // therefore renders just as the original would.
            DoRender = copyMe.DoRender;
            Shape = copyMe.Shape;
            BlendMode = copyMe.BlendMode;
            SizeToLevel = copyMe.SizeToLevel;
            ProcessCenter = copyMe.ProcessCenter;
            UseSelection = copyMe.UseSelection;
            RainbowColors = copyMe.RainbowColors;
            OffsetX = copyMe.OffsetX;
            OffsetY = copyMe.OffsetY;
            SizePercent = copyMe.SizePercent;
        }
        /// <summary>
        /// Every key must be present, or the indexer throws KeyNotFoundException. DoRender is never
        /// read from the table and keeps its default of false.
        /// </summary>
        protected SparklesConfigToken(Dictionary<string,double> dict)
        {
            // Casting to int truncates toward zero, so 200.9 becomes 200 and -3.7 becomes -3.
            Threshold = (int)dict["THRESHOLD"];
            MaxSize = (int)dict["MAXIMUM_SIZE"];
            MinSize = (int)dict["MINIMUM_SIZE"];
            Probability = dict["PROBABILITY"];
            Intensity = dict["INTENSITY"];
            Seed = (int)dict["RANDOM_SEED"];

            Shape = (int)dict["SHAPE"];
            BlendMode = (int)dict["BLEND_MODE"];
            // A flag is true only when its value truncates to exactly 1. So 1.5 gives true, but 2,
            // 0.99 and -1 give false.
            SizeToLevel = (int)dict["SIZE_BASED_ON_LEVEL"] == 1;
            ProcessCenter = (int)dict["PROCESS_CENTER_PIXEL"] == 1;
            UseSelection = (int)dict["USE_SELECTION"] == 1;
            RainbowColors = (int)dict["RAINBOW_COLORS"] == 1;
            OffsetX = dict["OFFSET_X"];
            OffsetY = dict["OFFSET_Y"];
            SizePercent = dict["SIZE_PERCENT"];
        }

        /// <summary>
        /// Clone goes through the copy constructor, so the base fields and all sixteen settings are
        /// carried over.
        /// </summary>
        public override object Clone()
        {
            return new SparklesConfigToken(this);
        }
    }
}
