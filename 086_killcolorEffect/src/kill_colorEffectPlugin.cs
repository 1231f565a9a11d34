/*
 * Removes a chosen key color from an image by rebuilding each pixel near that color from the
 * colors around it, working in CIELAB space. OnSetRenderInfo reads the settings and works out the
 * derived parameters; on its first call it also fills per-pixel Lab and alpha caches that have one
 * extra row and column. It rebuilds a sin/cos table on every call. OnRender then runs Render on
 * each rectangle. Render compares each pixel with the key. For pixels within tolerance it samples
 * rings of points around the pixel and weights them away from the key color. It writes their
 * weighted average back, blending it with the original or replacing color and alpha. Sampling
 * reads the caches when they exist and converts pixels directly when they do not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Linq;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

//version: 1.1.0

namespace kill_colorEffect
{
	/// <summary>
	/// A configurable Paint.NET effect listed in the "Color" menu; the host gets its menu name and
	/// icon from the static members below, through the constructor.
	/// </summary>
	[PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "kill_color")]
	public class kill_colorEffectPlugin : PropertyBasedEffect
	{
		public static string StaticName
		{
			get { return "Kill Color"; }
		}

		public static Image StaticIcon
		{
			get 
			{ 
				// If anything fails while loading the embedded logo, null is returned, so the
				// effect gets no icon instead of failing to construct.
				try
				{
					System.Reflection.Assembly thisExe;
					thisExe = System.Reflection.Assembly.GetExecutingAssembly();
					return new System.Drawing.Bitmap(thisExe.GetManifestResourceStream("Kill_Color.Logo.png"));
				}
				catch
				{
					return null;
				}
			}
		}

		public enum PropertyNames
		{
			Amount1, Amount2, Amount3, Amount4, Amount5, Amount6, Amount7, Amount8, Amount9, Amount10, Amount11, Amount12, Amount13
		}

		/// <summary>
		/// Per-pixel Lab values and alpha stored row-major with a row stride of Width+1; the extra
		/// column and row repeat the last real ones so bilinear reads at ix+1 and iy+1 stay inside
		/// the array.
		/// </summary>
		private float[] cache_l,cache_a,cache_b;
		private byte[] cache_alpha;
		/// <summary>
		/// cached means the arrays were allocated and done means the fill loop has run; readers
		/// need both before they touch the arrays.
		/// </summary>
		private bool cached=false,done=false;
		private double Cutoff, Tone, fade, exponent, weight, weight_sel, iweightnorm, reduction;
		/// <summary>
		/// rng is the largest ring radius sampled and prec caps how many angle steps a ring may
		/// use.
		/// </summary>
		private int rng, prec;
		private bool coscached=false;
		/// <summary>
		/// Table of 2*prec angles spaced by PI/prec, used only for rings whose step count equals
		/// prec.
		/// </summary>
		private double[] cache_sin, cache_cos;
		
		private bool Amount2, Amount13;
		
		public kill_colorEffectPlugin()
			: base(StaticName, StaticIcon, "Color", EffectFlags.Configurable)
		{
		}

		protected override PropertyCollection OnCreatePropertyCollection()
		{
			List<Property> props = new List<Property>();

			// The default key is the primary color forced opaque, stored as a 24-bit RGB integer
			// in the range 0 to 0xFFFFFF.
			props.Add(new Int32Property(PropertyNames.Amount1, ColorBgra.ToOpaqueInt32(ColorBgra.FromBgra(EnvironmentParameters.PrimaryColor.B, EnvironmentParameters.PrimaryColor.G, EnvironmentParameters.PrimaryColor.R, 255)), 0, 0xffffff));
			props.Add(new BooleanProperty(PropertyNames.Amount2, false));
			props.Add(new DoubleProperty(PropertyNames.Amount3, 40, 0, 100));
			props.Add(new DoubleProperty(PropertyNames.Amount4, 50, 0, 100));
			props.Add(new Int32Property(PropertyNames.Amount5, 40, 1, 500));
			props.Add(new Int32Property(PropertyNames.Amount6, 20, 1, 100));
			props.Add(new DoubleProperty(PropertyNames.Amount7, 45, 0, 100));
			props.Add(new DoubleProperty(PropertyNames.Amount8, 60, 1, 100));
			props.Add(new DoubleProperty(PropertyNames.Amount9, 50, 0, 100));
			props.Add(new DoubleProperty(PropertyNames.Amount10, 50, 0, 100));
			props.Add(new DoubleProperty(PropertyNames.Amount11, 4, 0, 20));
			props.Add(new BooleanProperty(PropertyNames.Amount12, true));
			props.Add(new BooleanProperty(PropertyNames.Amount13, false));

			return new PropertyCollection(props);
		}

		protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
		{
			ControlInfo configUI = CreateDefaultConfigUI(props);

			configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Color to eliminate");
			configUI.SetPropertyControlType(PropertyNames.Amount1, PropertyControlType.ColorWheel);
			// An empty display name with a description shows the checkbox with only its
			// description text.
			configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, String.Empty);
			configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.Description, "Use primary color instead");

			configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Tolerance");
			configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.SliderLargeChange, 0.25);
			configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.SliderSmallChange, 0.05);
			configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.UpDownIncrement, 0.01);

			configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Tone Amount");
			configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.SliderLargeChange, 0.25);
			configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.SliderSmallChange, 0.05);
			configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.UpDownIncrement, 0.01);

			configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Radius");
			configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Precision");
			configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "Relevance of Proximity");
			configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.SliderLargeChange, 0.25);
			configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.SliderSmallChange, 0.05);
			configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.UpDownIncrement, 0.01);

			configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "Relevance of Colordifference");
			configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.SliderLargeChange, 0.25);
			configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.SliderSmallChange, 0.05);
			configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.UpDownIncrement, 0.01);

			configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Weight (Replacement): Color <-> Intensity");
			configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.SliderLargeChange, 0.25);
			configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.SliderSmallChange, 0.05);
			configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.UpDownIncrement, 0.01);

			configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Weight (Selection): Color <-> Intensity");
			configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.SliderLargeChange, 0.25);
			configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.SliderSmallChange, 0.05);
			configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.UpDownIncrement, 0.01);

			configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Assume Transparency");
			configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.SliderLargeChange, 0.25);
			configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.SliderSmallChange, 0.05);
			configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.UpDownIncrement, 0.01);

			configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DisplayName, String.Empty);
			configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.Description, "Use speed optimized averaging if caching fails (HIGHLY recommend)");
			configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.DisplayName, String.Empty);
			configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.Description, "Keep only pixels which are altered");
			
			return configUI;
		}

        
        /// <summary>
        /// These defaults are overwritten from the token in OnSetRenderInfo before any rendering
        /// takes place.
        /// </summary>
        ColorBgra Amount1 = ColorBgra.FromBgr(255,255,255);
		double Amount3 = 40, Amount4 = 50;
		int Amount5 = 40, Amount6 = 5;
		double Amount7 = 20, Amount8 = 10;
		double Amount9 = 50, Amount10 = 50, Amount11 = 10;
		bool Amount12 = true;
		
		/// <summary>
		/// Makes the Lab cache get built only once per instance, on the first OnSetRenderInfo.
		/// </summary>
		bool first_run=true;

		protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
		{
			Amount1 = ColorBgra.FromOpaqueInt32(newToken.GetProperty<Int32Property>(PropertyNames.Amount1).Value);
			Amount2 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount2).Value;
			Amount3 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount3).Value;
			Amount4 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount4).Value;
			Amount5 = newToken.GetProperty<Int32Property>(PropertyNames.Amount5).Value;
			Amount6 = newToken.GetProperty<Int32Property>(PropertyNames.Amount6).Value;
			Amount7 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount7).Value;
			Amount8 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount8).Value;
			Amount9 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount9).Value;
			Amount10 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount10).Value;
			Amount11 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount11).Value;
			Amount12 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount12).Value;
			Amount13 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount13).Value;
			
			if (first_run)
			{
				first_run=false;
				cached = true;

				try
				{
					cache_l = new float[(srcArgs.Height + 1) * (srcArgs.Width + 1)];
					cache_a = new float[(srcArgs.Height + 1) * (srcArgs.Width + 1)];
					cache_b = new float[(srcArgs.Height + 1) * (srcArgs.Width + 1)];
					cache_alpha = new byte[(srcArgs.Height + 1) * (srcArgs.Width + 1)];
				}
				catch {
						cache_l = cache_a = cache_b = null;
						cache_alpha = null;
						cached=false;
				}
				
				if (cached)
				{
					int w=srcArgs.Width+1, h=SrcArgs.Height+1;
					for (int y = 0; y < h; y++)
					{
						for (int x = 0; x < w; x++)
						{
							// Clamps the padding cells to the last real pixel: with Width 100, w
							// is 101 and x = 100 reads column 99.
							ColorBgra color=srcArgs.Surface[(x<w-1)?x:w-2,(y<h-1)?y:h-2];
							double l, a, b;
							rgbtolab(color, out l, out a, out b);
							cache_alpha[w * y + x]=color.A;
							cache_l[w * y + x] = (float)l;
							cache_a[w * y + x] = (float)a;
							cache_b[w * y + x] = (float)b;
						}
					}
				}
				// Set whether or not caching succeeded, which is why readers also check cached.
				done=true;
			}
	
			// The tolerance is raised to the fourth power before it is compared with the
			// normalized color distance; the default 40 gives 0.4^4 = 0.0256.
			Cutoff = 0.01 * Amount3;
			Cutoff = Math.Pow(Cutoff, 4);
			Tone = Amount4 * 0.01;
			rng = Amount5;
			prec = Amount6;
			fade = 0.01 * Amount7; /*proximity distance impact*/
			// Because w is a power of a squared distance, the distance itself is raised to
			// 2*exponent; the default 60 gives sqrt(6), about 2.45.
			exponent = Math.Sqrt(Amount8 * 0.1); /*proximity color difference impact*/
			// Maps the 0..100 slider to a chroma weight along two linear pieces that meet at 0.25:
			// 100 gives 0, 50 gives 0.25, 0 gives 1.0. The lightness term gets 1 - weight.
			weight = 1.0 - 0.01 * Amount9;
			if (weight <= 0.5)
				weight *= 0.5;
			else
				weight = 0.25 + 0.75 * weight;
			weight_sel = 1.0 - 0.01 * Amount10; /*color difference weighting*/
			if (weight_sel <= 0.5)
				weight_sel *= 0.5;
			else
				weight_sel = 0.25 + 0.75 * weight_sel;
			reduction = Amount11;
			// Scales the weighted Lab distance so factor lands roughly in 0..1 (it is clamped
			// later anyway); with weight_sel 0.25 the root is sqrt(28800 + 7500), about 190.5.
			iweightnorm = 1.0 / Math.Sqrt(2.0 * weight_sel * 240.0 * 240.0 + (1.0 - weight_sel) * 100.0 * 100.0);
			
			// Rebuilt on every call because prec may change; if allocation fails, Render computes
			// the trigonometry for each sample instead.
			coscached = true;
			cache_sin = cache_cos = null;
			try {
				cache_sin = new double[prec*2];
				cache_cos = new double[prec*2];
				
				for(int i=0;i<prec*2;i++)
				{
					cache_cos[i]=Math.Cos(Math.PI*((double)i)/prec);
					cache_sin[i]=Math.Sin(Math.PI*((double)i)/prec);
				}
			}
			catch{
				coscached=false;
			}
			
			base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
		}
		
		/// <summary>
		/// Exact Lab value of pixel (x, y), taken from the padded cache or converted directly from
		/// the surface.
		/// </summary>
		private void getlab(Surface src, int x, int y, out double l, out double a, out double b)
		{
			if (cached && done)
			{
				int w=src.Width+1;
				l = cache_l[x + y * w];
				a = cache_a[x + y * w];
				b = cache_b[x + y * w];
			}
			else
				rgbtolab(src[x, y], out l, out a, out b);
		}

		protected override void OnRender(Rectangle[] rois, int startIndex, int length)
		{
			if (length == 0)
				return;
			for (int i = startIndex; i < startIndex + length; ++i)
				Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
		}
		
		private void rgbtolab(ColorBgra col, out double l, out double a, out double b) { rgbtolab(col.R, col.G, col.B, out l, out a, out b); }
		
		//assumes r,g,b is between 0 and 255. Everything else is awesome.
		private void rgbtolab(byte R, byte G, byte B, out double l, out double a, out double b)
		{
			double var_R = ((double)R)*(1.0/255.0);
			double var_G = ((double)G)*(1.0/255.0);
			double var_B = ((double)B)*(1.0/255.0);
			
			if (var_R > 0.04045)
				var_R=Math.Pow( ((var_R+0.055)/1.055), 2.4);
			else
				var_R/=12.92;
			
			if (var_G > 0.04045)
				var_G=Math.Pow( ((var_G+0.055)/1.055), 2.4);
			else
				var_G/=12.92;
			
			if (var_B > 0.04045)
				var_B=Math.Pow( ((var_B+0.055)/1.055), 2.4);
			else
				var_B/=12.92;
		
			var_R*=100;
			var_G*=100;
			var_B*=100;
			
			//use sRGB
			double X=var_R*0.4124 + var_G*0.3576 + var_B*0.1805;
			double Y=var_R*0.2126 + var_G*0.7152 + var_B*0.0722;
			double Z=var_R*0.0193 + var_G*0.1192 + var_B*0.9505;
			
			X/=95.047;
			Y/=100.000;
			Z/=108.883;
			
			if (X > 0.008856)
				X=Math.Pow(X, 1.0/3.0);
			else
				X=(7.787*X)+(16.0/116.0);
			
			if (Y > 0.008856)
				Y=Math.Pow(Y, 1.0/3.0);
			else
				Y=(7.787*Y)+(16.0/116.0);
			
			if (Z > 0.008856)
				Z=Math.Pow(Z, 1.0/3.0);
			else
				Z=(7.787*Z)+(16.0/116.0);
			
			//values are centered at 0
			l = (116.0*Y)-16.0;
			a = 500.0*(X-Y);
			b = 200.0*(Y-Z);
		}
		
		/// <summary>
		/// Inverse of rgbtolab, except that XYZ stays on a 0..1 scale so the matrix gives linear
		/// RGB directly; 0.206893034 cubed is the 0.008856 threshold used in the forward direction.
		/// </summary>
		private void labtorgb(double l, double a, double b, out byte R, out byte G, out byte B)
		{
			double Y = (l + 16.0)*(1.0/116.0);
			double X = Y + a * 0.002;
			double Z = Y - b * 0.005;
	
			if (X > 0.206893034)
				X = X*X*X;
			else
				X = (X - 16.0/116.0) * (1.0/7.787);
			
			if (Y > 0.206893034)
				Y = Y*Y*Y;
			else
				Y = (Y - 16.0/116.0) * (1.0/7.787);
			
			if (Z > 0.206893034)
				Z = Z*Z*Z;
			else
				Z = (Z - 16.0/116.0) * (1.0/7.787);
			
			X*=0.95047;
			Z*=1.08883;

			double var_R=X*3.2406+Y*(-1.5372)+Z*(-0.4986);
			double var_G=X*(-0.9689)+Y*1.8758+Z*0.0415;
			double var_B=X*0.0557+Y*(-0.2040)+Z*1.0570;
			
			if (var_R > 0.0031308)
				var_R = 1.055 * Math.Pow(var_R, (1/2.4) ) - 0.055;
			else
				var_R *= 12.92;
			
			if (var_G > 0.0031308)
				var_G = 1.055 * Math.Pow(var_G, (1/2.4) ) - 0.055;
			else
				var_G *= 12.92;
			
			if (var_B > 0.0031308)
				var_B = 1.055 * Math.Pow(var_B, (1/2.4) ) - 0.055;
			else
				var_B *= 12.92;
			
			// Rounds to the nearest integer and clamps, because Lab colors outside the sRGB gamut
			// can give channels below 0 or above 1.
			R = (byte)Math.Min(255.0,Math.Max(0.0,Math.Floor(var_R * 255.0 + 0.5)));
			G = (byte)Math.Min(255.0,Math.Max(0.0,Math.Floor(var_G * 255.0 + 0.5)));
			B = (byte)Math.Min(255.0,Math.Max(0.0,Math.Floor(var_B * 255.0 + 0.5)));
		}
		
		/// <summary>
		/// Bilinear Lab and alpha at a fractional position. Callers keep x and y within 0..Width-1
		/// and 0..Height-1. Example: x=3.25, y=7.5 give corner weights 0.375, 0.125, 0.375 and
		/// 0.125.
		/// </summary>
		private void getLabAlphasample(Surface src, float x, float y, out double l, out double a, out double b, out byte alpha)
		{
			if (cached && done)
			{

				int ix = (int)Math.Floor(x);
				int iy = (int)Math.Floor(y);
				int w = src.Width + 1;
				double dx = x - ix;
				double dy = y - iy;
				l = (cache_l[ix + iy * w] * (1.0 - dx) * (1.0 - dy)) + (cache_l[ix + 1 + iy * w] * dx * (1.0 - dy)) + (cache_l[ix + (iy + 1) * w] * (1.0 - dx) * dy) + (cache_l[ix + 1 + (iy + 1) * w] * dx * dy);
				a = (cache_a[ix + iy * w] * (1.0 - dx) * (1.0 - dy)) + (cache_a[ix + 1 + iy * w] * dx * (1.0 - dy)) + (cache_a[ix + (iy + 1) * w] * (1.0 - dx) * dy) + (cache_a[ix + 1 + (iy + 1) * w] * dx * dy);
				b = (cache_b[ix + iy * w] * (1.0 - dx) * (1.0 - dy)) + (cache_b[ix + 1 + iy * w] * dx * (1.0 - dy)) + (cache_b[ix + (iy + 1) * w] * (1.0 - dx) * dy) + (cache_b[ix + 1 + (iy + 1) * w] * dx * dy);
				alpha= (byte)Math.Min(255.0,Math.Max(0.0,cache_alpha[ix + iy * w] * (1.0 - dx) * (1.0 - dy) + cache_alpha[ix + 1 + iy * w] * dx * (1.0 - dy) + cache_alpha[ix + (iy + 1) * w] * (1.0 - dx) * dy + cache_alpha[ix + 1 + (iy + 1) * w] * dx * dy));
			}
			else if (Amount12)
			{
				// This faster path interpolates in RGB through Paint.NET and converts afterwards,
				// so its result can differ slightly from interpolating in Lab.
				ColorBgra color=src.GetBilinearSample(x,y);
				alpha = color.A;
				rgbtolab(color,out l, out a, out b);
			}
			else
			{
				//accurate implementation
				int ix = (int)Math.Floor(x);
				int iy = (int)Math.Floor(y);
				double dx = x - (int)Math.Floor(x);
				double dy = y - (int)Math.Floor(y);
				double l1, a1, b1, l2, a2, b2,l3, a3, b3, l4, a4, b4;
				
				// Here w and h are the last valid indices, used to clamp the right and bottom
				// neighbours in place of the cache padding.
				int w = src.Width-1;
				int h = src.Height-1;
				rgbtolab(src[ix, iy], out l1, out a1, out b1);
				rgbtolab(src[(ix < w) ? ix + 1 : w, iy], out l2, out a2, out b2);
				rgbtolab(src[ix, (iy < h) ? iy + 1 : h], out l3, out a3, out b3);
				rgbtolab(src[(ix < w) ? ix + 1 : w, (iy < h) ? iy + 1 : h], out l4, out a4, out b4);
				l = (l1 * (1.0 - dx) * (1.0 - dy)) + (l2 * dx * (1.0 - dy)) + (l3 * (1.0 - dx) * dy) + (l4 * dx * dy);
				a = (a1 * (1.0 - dx) * (1.0 - dy)) + (a2 * dx * (1.0 - dy)) + (a3 * (1.0 - dx) * dy) + (a4 * dx * dy);
				b = (b1 * (1.0 - dx) * (1.0 - dy)) + (b2 * dx * (1.0 - dy)) + (b3 * (1.0 - dx) * dy) + (b4 * dx * dy);
				alpha = src.GetBilinearSample(x,y).A;
			}
		}
		
		/// <summary>
		/// Turns the normalized key distance into a blend amount. For Tone below 0.5 the blend is
		/// (1-d)*2*Tone, so Tone 0.25 and d 0 give 0.5. Otherwise it is 1 - d*2*(1-Tone), which
		/// stays at 1 when Tone is 1. Both formulas give 1-d at Tone 0.5.
		/// </summary>
		private double tonefactor(double distance)
		{
			if (Tone < 0.5) return ((1.0 - distance) * 2.0 * Tone);
				else return 1.0 - distance * (2.0 * (1.0 - Tone));
		}

		private void Render(Surface dst, Surface src, Rectangle rect)
		{			
			long width = src.Bounds.Width;
			long height = src.Bounds.Height;
			
			double[] cur_lab=new double[3];

			double[] key_lab=new double[3]{0.0,0.0,0.0};
			
			double[] src_lab= new double[3]{0.0,0.0,0.0};
			
			ColorBgra keycolor;
			// The key color is converted to Lab once per rectangle, not once per pixel.
			if (Amount2)
				keycolor=EnvironmentParameters.PrimaryColor;
			else
				keycolor=Amount1;
			rgbtolab(keycolor, out key_lab[0], out key_lab[1], out key_lab[2]);
			
			for (int y=rect.Top;y<rect.Bottom;y++)
			{
				for (int x=rect.Left;x<rect.Right;x++)
				{
					// Fully transparent pixels are copied unchanged and never sampled as centers.
					if (src[x,y].A==0)
					{
						dst[x,y]=src[x,y];
					}
					else
					{
						ColorBgra c=src[x,y];
						getlab(src,x,y,out cur_lab[0], out cur_lab[1],out cur_lab[2]);
	
						double l = cur_lab[0] - key_lab[0];
						double a = cur_lab[1] - key_lab[1];
						double b = cur_lab[2] - key_lab[2];
						// Distance from the key, with chroma weighted by weight_sel and lightness
						// by 1-weight_sel, normalized by iweightnorm and clamped to 0..1.
						double factor = Math.Max(0.0,Math.Min(1.0,iweightnorm*Math.Sqrt(l*l * (1.0 - weight_sel) + (a * a + b*b) * weight_sel)));
						// Beyond the tolerance the whole neighbourhood search below is skipped,
						// leaving the pixel as it is; the exact key (factor 0) is within it.
						bool within = factor <= Cutoff;
						double sumw=0.0;
						double sum0=0.0,sum1=0.0,sum2=0.0;
						if (within)
						for (int r=1;r<(rng+1);r++)
						{
							double sumwl=0.0,suml0=0.0,suml1=0.0,suml2=0.0;
							double distweight;
							// The distance falloff moves from flat (fade 0) to 1/r (0.25) to 1/r^2
							// (0.5), and above 0.5 to a scaled 1/r^2 + 1/r^3. A constant scale
							// cancels in the final sum/sumw division, so only the shape across
							// radii matters.
							if (fade<=0.25)
								distweight=1.0-4*fade+4*fade/(double)r;
							else if (fade <=0.5)
								distweight=(1.0-4*(fade-0.25))/(double)r+4*(fade-0.25)/((double)r*r);
							else
								distweight=2.0*(fade-0.5)/((double)r*r)+2*(fade-0.5)/((double)r*r*r);
							// Each ring uses 2*th evenly spaced samples: radius 1 gives 8 points,
							// and with prec 20 radius 2 gives 32 and radius 3 onward is capped at
							// 40.
							int th=Math.Min(4*r*r,prec);
							int ct=0;
							for (int t=0;t<th*2;t++)
							{
								double sx,sy;
								// The table was built with step PI/prec, so it only matches rings
								// where th equals prec.
								if (th<prec || !coscached)
								{
									double theta=Math.PI*((double)t)/((double)th);
									sx=(double)x+((double)r)*Math.Cos(theta);
									sy=(double)y+((double)r)*Math.Sin(theta);
								}
								else
								{
									sx=(double)x+((double)r)*cache_cos[t];
									sy=(double)y+((double)r)*cache_sin[t];
								}
								
								// Only samples whose whole position lies inside the image are
								// used, and ct counts them so the ring can be averaged over its
								// valid samples.
								if ((sx>=0)&&(sx<=(width-1))&&(sy>=0)&&(sy<=(height-1)))
								{
									ct++;
									byte salpha;
									getLabAlphasample(src, (float)sx, (float)sy, out src_lab[0], out src_lab[1], out src_lab[2],out salpha);

									l = src_lab[0] - key_lab[0];
									a = src_lab[1] - key_lab[1];
									b = src_lab[2] - key_lab[2];
									// Samples whose color is close to the key get little weight
									// and an exact match gets none. Alpha (0..255) then scales the
									// weight, so transparent neighbours add nothing.
									double w = Math.Pow((a * a + b * b) * weight + l * l * (1.0 - weight), exponent);
									w *= distweight; /*geometric weighting*/
									w *= salpha;
									// Pushes the sample reduction Lab units further from the key
									// along the key-to-sample direction; at distance 10 with
									// reduction 4 it ends 14 away. A sample equal to the key is
									// not moved.
									double norml=Math.Sqrt(l*l + a*a + b*b);
									if (norml>0.0) {
										norml=1.0/norml;
										src_lab[0]+=l*norml*reduction;
										src_lab[1]+=a*norml*reduction;
										src_lab[2]+=b*norml*reduction;
									}
									sumwl+=w;
									suml0+=src_lab[0]*w;
									suml1+=src_lab[1]*w;
									suml2+=src_lab[2]*w;
								}
							}
							// Dividing by ct averages each ring over its own samples, so larger
							// rings do not count more just because they hold more points; a
							// nonzero sumwl means ct is at least 1.
							if (sumwl!=0.0)
							{
								double ict=1.0/(double)ct;
								sumw+=sumwl*ict;
								
								sum1+=suml1*ict;
								sum2+=suml2*ict;
								sum0+=suml0*ict;
							}
						}
						// sumw stays 0 when the pixel is beyond tolerance or no neighbour carried
						// weight, and then no color is replaced.
						if (sumw>0.0)
						{
							cur_lab[0]=sum0/sumw; 
							cur_lab[1]=sum1/sumw;
							cur_lab[2]=sum2/sumw;
							if (Amount13)
							{
								// The color is replaced fully and alpha is scaled by the tone
								// factor with a floor of 1, so an altered pixel never becomes
								// fully transparent.
								c.A = (byte)Math.Min(255.0,Math.Max(1.0,Math.Floor(tonefactor(factor)*c.A+0.5)));
								labtorgb(cur_lab[0], cur_lab[1], cur_lab[2], out c.R, out c.G, out c.B);
							}
							else
							{
								// Per-channel blend of replacement and original, truncated toward
								// zero: mix 0.5 with 200 and 100 gives 150.
								double mix=tonefactor(factor);
								byte nr,ng,nb;
								labtorgb(cur_lab[0], cur_lab[1], cur_lab[2], out nr, out ng, out nb);
								c.R = (byte)Math.Min(255.0,Math.Max(0.0,mix*nr+(1.0-mix)*c.R));
								c.G = (byte)Math.Min(255.0,Math.Max(0.0,mix*ng+(1.0-mix)*c.G));
								c.B = (byte)Math.Min(255.0,Math.Max(0.0,mix*nb+(1.0-mix)*c.B));
							}
						}
						else
						{
							// With only altered pixels kept, a pixel that was not changed becomes
							// fully transparent.
							if (Amount13)
								c.A=0;
						}
						dst[x,y]=c;
					}
				}
			}
		}
	}
}
