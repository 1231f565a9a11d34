using System;
using PaintDotNet;
using PaintDotNet.Effects;

namespace DraleLia.Effects.EffectsLab
{
	[Serializable]
	public class EffectsLabConfigToken : EffectConfigToken
	{
		public Effect effect;
		public EffectConfigToken token;
		
		public bool useHue;
		public int minHue;
		public int maxHue;
		
		public bool useSaturation;
		public int minSaturation;
		public int maxSaturation;
		
		public bool useValue;
		public int minValue;
		public int maxValue;
		
		public bool useAlpha;
		public int minAlpha;
		public int maxAlpha;
		
		public EffectsLabConfigToken() : base() {}
		protected EffectsLabConfigToken(EffectsLabConfigToken copyMe) : base(copyMe)
		{
			// The wrapped effect and its token are shared with the copy, not cloned.
			effect = copyMe.effect;
			token = copyMe.token;
			
			useHue = copyMe.useHue;
			minHue = copyMe.minHue;
			maxHue = copyMe.maxHue;
			
			useSaturation = copyMe.useSaturation;
			minSaturation = copyMe.minSaturation;
			maxSaturation = copyMe.maxSaturation;
			
			useValue = copyMe.useValue;
			minValue = copyMe.minValue;
			maxValue = copyMe.maxValue;
			
			useAlpha = copyMe.useAlpha;
			minAlpha = copyMe.minAlpha;
			maxAlpha = copyMe.maxAlpha;
		}
		
		public override object Clone()
		{
			EffectsLabConfigToken token = new EffectsLabConfigToken(this);
			return token;
		}
		
		public unsafe bool ShouldRenderPixel(int x, int y, Surface surface)
		{
			try
			{
				HsvColor color = HsvColor.FromColor(surface.GetPointUnchecked(x, y).ToColor());
				
				// A pixel passes only if every enabled range holds, so with none enabled it always
				// renders.
				if(useHue && !IsBetween(color.Hue, minHue, maxHue))
					return false;
				if(useSaturation && !IsBetween(color.Saturation, minSaturation, maxSaturation))
					return false;
				if(useValue && !IsBetween(color.Value, minValue, maxValue))
					return false;
				if(useAlpha && !IsBetween(surface.GetPointAddressUnchecked(x, y)->A, minAlpha, maxAlpha))
					return false;
				
				return true;
			}
			catch
			{
				// Any exception while reading or converting the pixel excludes it.
				return false;
			}
		}
		
		public bool IsBetween(int point, int min, int max)
		{
			// When min exceeds max the range wraps, so min 300, max 30 accepts hue 350 or 10 but
			// not 180.
			if(min > max)
			{
				if(point <= max || point >= min)
					return true;
				else
					return false;
			}
			else if(min == max)
			{
				if(point == min)
					return true;
				else
					return false;
			}
			else if(min < max)
			{
				// Ordinary range with both ends included: min 10, max 20 accepts 10 and 20.
				if(point < min || point > max)
					return false;
				else
					return true;
			}
			return false;
		}
	}
}
