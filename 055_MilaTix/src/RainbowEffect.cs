/*
 * Implements a configurable pixel effect that changes each pixel using the pixel's own intensity.
 * Render walks the rectangles it is given and reads each source pixel. It applies four stages in a
 * fixed order: the mode's arithmetic on the allowed channels, an optional swizzle, optional
 * channel removal, and finally opacity scaling of alpha. It then writes the result to the
 * destination surface. The settings come from an IntensityEffectToken, and IntensityEffectConfig
 * is the dialog for them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;

namespace MilaTix
{
	[PaintDotNet.Effects.EffectCategory(PaintDotNet.Effects.EffectCategory.Effect)]
    public class RainbowEffect : PaintDotNet.Effects.Effect
	{
		public const string PluginName = "IntenColor";
		public const string SMName = "Color";
		public RainbowEffect()
            : base(PluginName, null, SMName, PaintDotNet.Effects.EffectFlags.Configurable)
		{
		}

		public override PaintDotNet.Effects.EffectConfigDialog CreateConfigDialog()
		{
			return new IntensityEffectConfig();
		}

		public override void Render(PaintDotNet.Effects.EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
		{
			Rectangle selection = this.EnvironmentParameters.GetSelection(srcArgs.Bounds).GetBoundsInt();
			IntensityEffectToken token = parameters as IntensityEffectToken;
			// Only rectangles startIndex through startIndex + length - 1 are rendered, so each
			// call handles its own slice of rois.
			for (int rectIndex = startIndex; rectIndex < (startIndex + length); ++rectIndex)
			{
				Rectangle roi = rois[rectIndex];
				for (int y = roi.Top; y < roi.Bottom; ++y)
				{
					for (int x = roi.Left; x < roi.Right; ++x)
					{
						ColorBgra tempPix = srcArgs.Surface[x, y];
						// The additive modes scale intensity by 255 to reach byte range, while
						// multiplication and division use it directly as a factor.
						double intensity = tempPix.GetIntensity();
						switch (token.mode)
						{
							case IntensityEffectMode.Addition:
								{
									// Example: B 200 with intensity 0.5 gives 200 + 127.5, which
									// ClampToByte limits to 255.
									intensity *= 255;
									tempPix.B = token.allowBlueChannel ? ClampToByte(tempPix.B + intensity) : tempPix.B;
									tempPix.G = token.allowGreenChannel ? ClampToByte(tempPix.G + intensity) : tempPix.G;
									tempPix.R = token.allowRedChannel ? ClampToByte(tempPix.R + intensity) : tempPix.R;
									tempPix.A = token.allowAlphaChannel ? ClampToByte(tempPix.A + intensity) : tempPix.A;
									break;
								}
							case IntensityEffectMode.Subtraction:
								{
									// Results below zero are clamped to 0, for example B 50 minus
									// 127.5.
									intensity *= 255;
									tempPix.B = token.allowBlueChannel ? ClampToByte(tempPix.B - intensity) : tempPix.B;
									tempPix.G = token.allowGreenChannel ? ClampToByte(tempPix.G - intensity) : tempPix.G;
									tempPix.R = token.allowRedChannel ? ClampToByte(tempPix.R - intensity) : tempPix.R;
									tempPix.A = token.allowAlphaChannel ? ClampToByte(tempPix.A - intensity) : tempPix.A;
									break;
								}
							case IntensityEffectMode.Multiplication:
								// There is no clamp here and the byte cast truncates, so B 201
								// times 0.5 gives 100.
								tempPix.B = token.allowBlueChannel ? (byte)(tempPix.B * intensity) : tempPix.B;
								tempPix.G = token.allowGreenChannel ? (byte)(tempPix.G * intensity) : tempPix.G;
								tempPix.R = token.allowRedChannel ? (byte)(tempPix.R * intensity) : tempPix.R;
								tempPix.A = token.allowAlphaChannel ? (byte)(tempPix.A * intensity) : tempPix.A;
								break;
							case IntensityEffectMode.Division:
								// Dividing by a small intensity makes the value larger: B 100 over
								// 0.25 is 400, which is clamped to 255. An intensity of zero gives
								// infinity, which is clamped to 255, or NaN for a zero channel,
								// which ClampToByte turns into 0.
								tempPix.B = token.allowBlueChannel ? ClampToByte(tempPix.B / intensity) : tempPix.B;
								tempPix.G = token.allowGreenChannel ? ClampToByte(tempPix.G / intensity) : tempPix.G;
								tempPix.R = token.allowRedChannel ? ClampToByte(tempPix.R / intensity) : tempPix.R;
								tempPix.A = token.allowAlphaChannel ? ClampToByte(tempPix.A / intensity) : tempPix.A;
								break;
						}
						// The swizzle runs after the arithmetic, so it moves the already changed
						// value. When OriginalChannel equals NewChannel, no case matches and the
						// pixel is left as it is.
						if (token.swizzleColors)
						{
							switch (token.SwizzleTunnel.OriginalChannel)
							{
								case ColorChannel.Alpha:
									switch (token.SwizzleTunnel.NewChannel)
									{
										case ColorChannel.Blue:
											token.SwizzleTunnel.PerformSwizzle(ref tempPix.A, ref tempPix.B);
											break;
										case ColorChannel.Green:
											token.SwizzleTunnel.PerformSwizzle(ref tempPix.A, ref tempPix.G);
											break;
										case ColorChannel.Red:
											token.SwizzleTunnel.PerformSwizzle(ref tempPix.A, ref tempPix.R);
											break;
									}
									break;
								case ColorChannel.Blue:
									switch (token.SwizzleTunnel.NewChannel)
									{
										case ColorChannel.Alpha:
											token.SwizzleTunnel.PerformSwizzle(ref tempPix.B, ref tempPix.A);
											break;
										case ColorChannel.Green:
											token.SwizzleTunnel.PerformSwizzle(ref tempPix.B, ref tempPix.G);
											break;
										case ColorChannel.Red:
											token.SwizzleTunnel.PerformSwizzle(ref tempPix.B, ref tempPix.R);
											break;
									}
									break;
								case ColorChannel.Green:
									switch (token.SwizzleTunnel.NewChannel)
									{
										case ColorChannel.Alpha:
											token.SwizzleTunnel.PerformSwizzle(ref tempPix.G, ref tempPix.A);
											break;
										case ColorChannel.Blue:
											token.SwizzleTunnel.PerformSwizzle(ref tempPix.G, ref tempPix.B);
											break;
										case ColorChannel.Red:
											token.SwizzleTunnel.PerformSwizzle(ref tempPix.G, ref tempPix.R);
											break;
									}
									break;
								case ColorChannel.Red:
									switch (token.SwizzleTunnel.NewChannel)
									{
										case ColorChannel.Alpha:
											token.SwizzleTunnel.PerformSwizzle(ref tempPix.R, ref tempPix.A);
											break;
										case ColorChannel.Blue:
											token.SwizzleTunnel.PerformSwizzle(ref tempPix.R, ref tempPix.B);
											break;
										case ColorChannel.Green:
											token.SwizzleTunnel.PerformSwizzle(ref tempPix.R, ref tempPix.G);
											break;
									}
									break;
							}
						}
						// Removal runs after the swizzle, so a value swizzled into a disallowed
						// channel is thrown away. Disallowed colour channels become 0, while a
						// disallowed alpha becomes 255, which is fully opaque.
						if(token.removeColorChannels)
						{
							tempPix.A = token.allowAlphaChannel ? tempPix.A : (byte)0xFF;
							tempPix.R = token.allowRedChannel ? tempPix.R : (byte)0x00;
							tempPix.G = token.allowGreenChannel ? tempPix.G : (byte)0x00;
							tempPix.B = token.allowBlueChannel ? tempPix.B : (byte)0x00;
						}
						// opacity scales alpha as a fraction: A 255 at 0.5 gives 127.5, truncated
						// to 127.
						tempPix.A = (byte)(tempPix.A * token.opacity);

						dstArgs.Surface[x, y] = tempPix;
					}
				}
			}
			GC.Collect();
		}
		private byte Lerp(byte a, byte b, double weight)
		{
			return ((byte)(a + ((b - a) * weight)));
		}
		/// <summary>
		/// Clamps to 0..255 before the cast, because casting an out-of-range double to byte does
		/// not saturate. NaN maps to 0.
		/// </summary>
		private static byte ClampToByte(double value)
		{
			if (double.IsNaN(value))
			{
				return 0;
			}
			return (byte)Math.Max(0.0, Math.Min(255.0, value));
		}
	}
}
