using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    /// <summary>
    /// Carries the dialog settings to Render. Its defaults match the EffectPlugin constructor.
    /// </summary>
    public class EffectPluginConfigToken
        : EffectConfigToken
    {
  	    public int factor;
  	    public int antialiasLevel;
  	    public double zoom;
  	    public double xOffset;
  	    public double yOffset;
  	    public int red;
  	    public int green;
  	    public int blue;
  	    public int alpha;
  	    
        public override object Clone()
        {
            return new EffectPluginConfigToken(this);
        }
        
        public EffectPluginConfigToken()
            : base()
        {
  	        factor = 1;
  	        antialiasLevel = 2;
  	        zoom = 200;
  	        xOffset = -0.7;
  	        yOffset = -0.29;
  	        red = 768;
  	        green = 512;
  	        blue = 256;
  	        alpha = 0;
        }

        /// <summary>
        /// This constructor does not call the default one, so any field added here must be copied
        /// explicitly or the clone gets zero.
        /// </summary>
        public EffectPluginConfigToken(EffectPluginConfigToken copyMe)
            : base(copyMe)
        {
  	        factor = copyMe.factor;
  	        antialiasLevel = copyMe.antialiasLevel;
  	        zoom = copyMe.zoom;
  	        xOffset = copyMe.xOffset;
  	        yOffset = copyMe.yOffset;
  	        red = copyMe.red;
  	        green = copyMe.green;
  	        blue = copyMe.blue;
  	        alpha = copyMe.alpha;
        }
    }
}
