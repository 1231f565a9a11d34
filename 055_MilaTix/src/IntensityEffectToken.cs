/*
 * Holds the settings RainbowEffect reads while rendering: which channels the intensity arithmetic
 * touches, the arithmetic mode, an optional channel swizzle, channel removal and an opacity
 * factor. Clone makes an independent copy through the copy constructor.
 */
namespace MilaTix
{
    public class IntensityEffectToken : PaintDotNet.Effects.EffectConfigToken
	{
		public bool swizzleColors;
        public bool removeColorChannels; // Remove all but the assigned color channels...
		public bool allowRedChannel;
		public bool allowBlueChannel;
		public bool allowGreenChannel;
		public bool allowAlphaChannel;
		public SwizzleTunnel SwizzleTunnel;
		public float opacity; // A percentage value to determine output opacity.
		public IntensityEffectMode mode;
		/// <summary>
		/// By default red, green and blue are multiplied by intensity, alpha is left alone, opacity
		/// stays full, and there is no swizzle or channel removal.
		/// </summary>
		public IntensityEffectToken()
		{
			this.removeColorChannels = false;
			this.allowRedChannel = true;
			this.allowBlueChannel = true;
			this.allowGreenChannel = true;
			this.allowAlphaChannel = false;
			this.opacity = 1.0f;
			this.mode = IntensityEffectMode.Multiplication;
			this.swizzleColors = false;
			this.SwizzleTunnel = new SwizzleTunnel(ColorChannel.Red, ColorChannel.Alpha, true);
		}

		public IntensityEffectToken(PaintDotNet.Effects.EffectConfigToken copyme)
            : base(copyme)
		{
			// Clone passes this, so copyme is an IntensityEffectToken on that path.
			IntensityEffectToken other = copyme as IntensityEffectToken;
	                this.removeColorChannels = other.removeColorChannels;
			this.allowRedChannel = other.allowRedChannel;
			this.allowBlueChannel = other.allowBlueChannel;
			this.allowGreenChannel = other.allowGreenChannel;
			this.allowAlphaChannel = other.allowAlphaChannel;
			this.mode = other.mode;
			this.opacity = other.opacity;
			swizzleColors = other.swizzleColors;
			// SwizzleTunnel is a struct, so this assignment copies it, and the clone never shares
			// it with the source.
			this.SwizzleTunnel = other.SwizzleTunnel;
		}

		public override object Clone()
		{
			return new IntensityEffectToken(this);
		}
	}
}
