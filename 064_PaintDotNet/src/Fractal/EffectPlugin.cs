using System;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;

namespace Fractal
{
    public class EffectPlugin: Effect
    {
		public static string StaticName
		{
			get
			{
				return "Fractal: Mandelbrot";
			}
		}

		public static Bitmap StaticIcon
		{
			get
			{
				return new Bitmap(typeof(EffectPlugin), "EffectPluginIcon.png");
			}
		}

		public static string StaticSubMenuName
		{
			get
			{
				return "Render";
			}
		}
		
		private int factor;
  		private int antialiasLevel;
  		private double zoom;
  		private double xOffset;
  		private double yOffset;
  		private int red;
  		private int green;
  		private int blue;
  		private int alpha;

		public EffectPlugin()
			: base(StaticName, StaticIcon, StaticSubMenuName, true)
		{
	        factor = 1;
	        antialiasLevel = 2;
	        zoom = 200;
	        xOffset = -0.7;
	        yOffset = -0.29;
	        red = -768;
	        green = -512;
	        blue = -256;
	        alpha = 0;
		}

		public override EffectConfigDialog CreateConfigDialog()
		{
			return new EffectPluginConfigDialog();
		}

        /// <summary>
        /// Each pixel is the average of al*al+1 subsamples, so the default level 2 gives 5 samples
        /// per pixel.
        /// </summary>
        public override unsafe void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, 
            Rectangle[] rois, int startIndex, int length) 
        {
        	EffectPluginConfigToken token = (EffectPluginConfigToken)parameters;
    	    // The settings are copied into fields because Mandelbrot reads factor directly.
    	    factor = token.factor;
    	    antialiasLevel = token.antialiasLevel;
    	    zoom = token.zoom;
    	    xOffset = token.xOffset;
    	    yOffset = token.yOffset;
    	    red = token.red;
    	    green = token.green;
    	    blue = token.blue;
    	    alpha = token.alpha;
        
            Surface dst = dstArgs.Surface;
            int imageWidth = dstArgs.Width;
            int imageHeight = dstArgs.Height;
            int al = antialiasLevel;
            int subsamples = al * al + 1;
            
            for (int i = startIndex; i < startIndex + length; ++i) 
            {
                Rectangle rect = rois[i];                
                for (int y = rect.Top; y < rect.Bottom; ++y) 
                {
                    for (int x = rect.Left; x < rect.Right; ++x) 
                    {
                        // Each sum adds clamped bytes, so dividing by subsamples gives a mean of
                        // at most 255.
                        int sumr = 0;
                        int sumg = 0;
                        int sumb = 0;
                        int suma = 0;
                        for (double n = 0; n < subsamples; ++n)
                        {
                            // Both axes divide by imageHeight, so the image height spans [-1, 1)
                            // and pixels stay square. The x jitter n/subsamples steps through [0,
                            // 1), and the y jitter is the fractional part of n/al. For al = 2 the
                            // y offsets are 0, 0.5, 0, 0.5, 0.
                            double xx = (2 * x - imageWidth + n / subsamples) / imageHeight;
                            double yy = (2 * y - imageHeight + (n / al) % 1) / imageHeight;
                            double value = 64 + factor * Mandelbrot(xx / zoom + xOffset, yy / zoom + yOffset);
                            // A more negative channel offset makes that channel reach 255 at a
                            // lower fractal value.
                            sumr += Utility.ClampToByte(value - red);
                            sumg += Utility.ClampToByte(value - green);
                            sumb += Utility.ClampToByte(value - blue);
                            suma += Utility.ClampToByte(value - alpha);
                        }
                        
                        *dst.GetPointAddress(x, y) = ColorBgra.FromBgra(
                            Utility.ClampToByte(sumb / subsamples),
                            Utility.ClampToByte(sumg / subsamples),
                            Utility.ClampToByte(sumr / subsamples),
                            Utility.ClampToByte(suma / subsamples));
                    }
                }
            }
        }
        
        /// <summary>
        /// The smooth escape value is the iteration count minus log|z|²/log(limit), so colours
        /// blend between iterations instead of forming bands.
        /// </summary>
        private double Mandelbrot(double r, double i)
        {
            double zr = 0;
            double zi = 0;
            int count = 0;
            // The bailout is on the squared magnitude, so |z| escapes at about 316.
            double limit = 100000; 
            
            // count*factor limits the loop to 1024/factor iterations. Factor 1 allows 1024
            // iterations and factor 4 allows 256.
            while (count * factor < 1024 && zr * zr + zi * zi < limit)
            {
                ++count;
                double oldzr = zr;
                zr = zr * zr - zi * zi + r;
                zi = 2 * oldzr * zi + i;
            }
            
            // An escaped point has |z|² ≥ limit, so it subtracts at least 1. A point that hits the
            // cap subtracts less than 1.
            return count - Math.Log(zi * zi + zr * zr) / Math.Log(limit);
        }
        
    }
}
