/*
 * Implements a Paint.NET colour effect. Each RGB channel is pushed toward or away from a chosen
 * base colour by a power curve, then put through input and output levels, and the result is
 * optionally blended over the source. OnCreatePropertyCollection and OnCreateConfigUI define and
 * label the nine settings. OnSetRenderInfo copies a token's values into the Amount fields, and
 * OnRender and Render read those fields for every region of interest, so a token must be applied
 * before rendering. PluginSupportInfo supplies the about-box data, mostly from assembly
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;

namespace zalvaRo
		{
			public class PluginSupportInfo : IPluginSupportInfo
			{
				public string Author
				{
					get
					{
						return "Example Author";
					}
				}
				
				public string Copyright
				{
					get
					{
						// Takes the first AssemblyCopyrightAttribute on the assembly; if the
						// assembly carries none, the [0] index throws.
						return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
					}
				}
				
				public string DisplayName
				{
					get
					{
						return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
					}
				}
				
				public Version Version
				{
					get
					{
						return this.GetType().Assembly.GetName().Version;
					}
				}
				
				public Uri WebsiteUri
				{
					get
					{
						return new Uri("http://www.getpaint.net/redirect/plugins.html");
					}
				}
			}
			
			[PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "zendevel")]
			public class zalvaRoPlugin : PropertyBasedEffect
			{		
				public static string StaticName
				{
					get
					{
						return "Selective Enhancer";
					}
				}

				
				public static Image StaticIcon
				{
					get
					{
						// The Type-plus-name Bitmap constructor loads Logo.png as a manifest
						// resource from this type's assembly, looked up under the type's
						// namespace.
						return new Bitmap(typeof(zalvaRoPlugin), "Logo.png");
					}
				}

				
		
				/// <summary>
				/// These members key the property collection and every lookup in OnCreateConfigUI
				/// and OnSetRenderInfo, each pairing with the field of the same name below.
				/// </summary>
				public enum PropertyNames
				{
					Amount1,
					Amount2,
					Amount3,
					Amount4,
					Amount5,
					Amount6,
					Amount7,
					Amount8,
					Amount9
				}

				/// <summary>
				/// OnSetRenderInfo overwrites these initial values before any render; the bracketed
				/// ranges match the property limits.
				/// </summary>
				double Amount1 = 10;	// [-100,100] Enhancement
				int Amount2 = 0;	// [0,255] Black (Output)
				int Amount3 = 255;	// [0,255] White (Output)
				double Amount4 = 0;	// [0,10000] Black (Input)
				double Amount5 = 10000;	// [0,10000] White (Input)
				ColorBgra Amount6 = ColorBgra.FromBgr(0, 0, 0);	// [0,16777215] Color Base
				bool Amount7 = false;	// Use primary color as color base
				bool Amount8 = true; // Blending
				UserBlendOp Amount9 = new UserBlendOps.NormalBlendOp();
				
		
				public zalvaRoPlugin()
					: base(StaticName, StaticIcon, "Color", EffectFlags.Configurable)
				{
				}
		
				protected override PropertyCollection OnCreatePropertyCollection()
				{
		            List<Property> props = new List<Property>();
					props.Add(new DoubleProperty(PropertyNames.Amount1, 10, -100, 100));
					props.Add(new Int32Property(PropertyNames.Amount2, 0, 0, 255));
					props.Add(new Int32Property(PropertyNames.Amount3, 255, 0, 255));
					props.Add(new DoubleProperty(PropertyNames.Amount4, 0, 0, 10000));
					props.Add(new DoubleProperty(PropertyNames.Amount5, 10000, 0, 10000));
					// The base colour is stored as a 24-bit opaque integer from 0 to 0xffffff. It
					// defaults to the current primary colour with alpha forced to 255, so it
					// differs from the black field initializer.
					props.Add(new Int32Property(PropertyNames.Amount6, ColorBgra.ToOpaqueInt32(ColorBgra.FromBgra(		this.EnvironmentParameters.PrimaryColor.B, this.EnvironmentParameters.PrimaryColor.G, this.EnvironmentParameters.PrimaryColor.R, 255	)), 0, 0xffffff));
					props.Add(new BooleanProperty(PropertyNames.Amount7, false));
					props.Add(new BooleanProperty(PropertyNames.Amount8, true));
					
					Type[] blendOps = UserBlendOps.GetBlendOps();
					// The choice values are the blend-op Types themselves, with index 0 as the
					// default; OnSetRenderInfo casts the chosen value back to Type.
					props.Add(new StaticListChoiceProperty(PropertyNames.Amount9, blendOps, 0, false));


					return new PropertyCollection(props);
				}
		
				protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
				{
				    ControlInfo configUI = CreateDefaultConfigUI(props);
		
					configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Enhancement");
					configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.SliderLargeChange, 0.25);
					configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.SliderSmallChange, 0.05);
					configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.UpDownIncrement, 0.01);
					configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Black (Output)");
					configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "White (Output)");
					configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Black (Input)");
					configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.SliderLargeChange, 0.25);
					configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.SliderSmallChange, 0.05);
					configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.UpDownIncrement, 0.01);
					configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "White (Input)");
					configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.SliderLargeChange, 0.25);
					configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.SliderSmallChange, 0.05);
					configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.UpDownIncrement, 0.01);
					configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Color Base");
					configUI.SetPropertyControlType(PropertyNames.Amount6, PropertyControlType.ColorWheel);
					
					// An empty display name plus a Description shows each boolean as a bare
					// checkbox labelled by the description text.
					configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, string.Empty);
					configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.Description, "Use primary color as color base");
					configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, string.Empty);
					configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.Description, "Use blending options");
					
					configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Blend");
					// Each blend Type gets its friendly name so the dropdown shows readable labels
					// rather than type names.
					PropertyControlInfo Amount9Control = configUI.FindControlForPropertyName(PropertyNames.Amount9);
					Type[] blendOps = UserBlendOps.GetBlendOps();
					string blendOpFriendlyName;
					foreach (Type blendOp in blendOps)
					{
						blendOpFriendlyName = UserBlendOps.GetBlendOpFriendlyName(blendOp);
						Amount9Control.SetValueDisplayName(blendOp, blendOpFriendlyName);
					}
		
				    return configUI;
				}
		
				
				protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
				{
					 Amount1 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount1).Value;
					 Amount2 = newToken.GetProperty<Int32Property>(PropertyNames.Amount2).Value;
					 Amount3 = newToken.GetProperty<Int32Property>(PropertyNames.Amount3).Value;
					 Amount4 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount4).Value;
					 Amount5 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount5).Value;
					 Amount6 = ColorBgra.FromOpaqueInt32(newToken.GetProperty<Int32Property>(PropertyNames.Amount6).Value);
					 Amount7 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount7).Value;
					 Amount8 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount8).Value;
					Type blendOp = (Type)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Amount9).Value;
					// Creates a fresh blend-op instance from the chosen Type; Render applies it
					// per pixel when blending is on.
					Amount9 = UserBlendOps.CreateBlendOp(blendOp);
					base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
				}
		
				protected override void OnRender(Rectangle[] rois, int startIndex, int length)
				{
					if (length == 0) return;
					// Renders each rectangle in rois from startIndex through startIndex+length-1
					// on its own.
					for (int ri = startIndex; ri < startIndex + length; ++ri) {Render(DstArgs.Surface, SrcArgs.Surface, rois[ri]);}
				}

				void Render(Surface dst, Surface src, Rectangle rect)
				{
					// blackInput is normalized to 0–1, whereas whiteInput is a scale factor. For
					// example, Amount4 = 2000 and Amount5 = 7000 give blackInput 0.2 and
					// whiteInput 2, so a value of 0.45 becomes 2*(0.45-0.2) = 0.5.
					double blackInput = this.Amount4 / 10000.0;
					double whiteInput = this.Amount5-this.Amount4;
					// When both input points are equal, the huge factor turns the levels step into
					// a threshold: anything above blackInput clamps to 1, anything below to 0.
					if (whiteInput!=0)
						whiteInput = 10000.0/whiteInput;
					else
						whiteInput = 1e200;
					double gamma;
					// Enhancement maps to an exponent: -10 gives gamma 2, 0 gives 1 (no change),
					// the default 10 gives 0.5 and 100 gives 1/11.
					if (this.Amount1 <= 0)
						gamma = 1+(this.Amount1/-10.0);
					else
						gamma = 1.0/(1+(this.Amount1/10.0));
					double colorR, colorG, colorB;
					// With the checkbox on, the live primary colour replaces the Color Base
					// setting; either way channels are normalized to 0–1.
					if(this.Amount7)
					{
						ColorBgra pc = base.EnvironmentParameters.PrimaryColor;
						colorR = (double)pc.R / 255.0;
						colorG = (double)pc.G / 255.0;
						colorB = (double)pc.B / 255.0;
					}
					else
					{
						colorR = (double)this.Amount6.R / 255.0;
						colorG = (double)this.Amount6.G / 255.0;
						colorB = (double)this.Amount6.B / 255.0;
					}
					for (int y = rect.Top; y < rect.Bottom; ++y)
					{
						ColorBgra cb;
						for (int x = rect.Left; x < rect.Right; ++x )
						{
							cb = src[x,y];
							
							int signR = 1;
							int signG = 1;
							int signB = 1;
							
							// Each channel's signed distance from the base colour is split into a
							// sign and a magnitude, because Math.Pow of a negative base with a
							// fractional exponent returns NaN.
							double r = (double)cb.R / 255.0 - colorR;
							if (r < 0)
							{
								signR = -1;
								r *= -1;
							}
							double g = (double)cb.G / 255.0 - colorG;
							if (g < 0)
							{
								signG = -1;
								g *= -1;
							}
							double b= (double)cb.B / 255.0 - colorB;
							if (b < 0)
							{
								signB = -1;
								b *= -1;
							}
							// Magnitudes are at most 1. Gamma below 1 therefore enlarges distances
							// and pushes the colour away from the base, and gamma above 1 pulls it
							// toward the base. For example, distance 0.25 with gamma 0.5 becomes
							// 0.5.
							r = Math.Pow(r, gamma) * signR;
							g = Math.Pow(g, gamma) * signG;
							b = Math.Pow(b, gamma) * signB;
							
							r += colorR;
							g += colorG;
							b += colorB;
							
							r = whiteInput*(r-blackInput);
							g = whiteInput*(g-blackInput);
							b = whiteInput*(b-blackInput);
							
							// Clamping keeps results within 0–1 before the output mapping, so
							// overshoot from the curve or the levels cannot wrap when cast to
							// byte.
							r = Math.Min(Math.Max(r,0),1);
							g = Math.Min(Math.Max(g,0),1);
							b = Math.Min(Math.Max(b,0),1);
							
							// Output levels map 0–1 onto Amount2..Amount3, and the cast truncates:
							// 0.5 with 0 and 255 gives 127. If Amount3 is below Amount2, the
							// channel is inverted. Alpha stays as in the source pixel, since cb
							// was copied from it.
							cb.R = (byte)(r*(Amount3-Amount2)+Amount2);
							cb.G = (byte)(g*(Amount3-Amount2)+Amount2);
							cb.B = (byte)(b*(Amount3-Amount2)+Amount2);
							// With blending on, the chosen blend op receives the source pixel as
							// its first argument and the adjusted pixel as its second; otherwise
							// the adjusted pixel is written directly.
							if(this.Amount8)									
								dst[x,y] = Amount9.Apply(src[x,y],cb);
							else
								dst[x,y] = cb;
							
						}
					}
				}
			}
		}
