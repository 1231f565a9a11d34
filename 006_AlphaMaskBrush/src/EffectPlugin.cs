using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;

namespace AlphaMaskBrush
{
    /// <summary>
    /// Summary description for a Paint.NET effect.
    /// </summary>
    public class EffectPlugin: Effect 
    {
        /// <summary>
        /// A static property that defines the name of the effect, it must be unique.
        /// It can have menu modifiers, such as Menuname/Effectname, which will
        /// then place the effect effect in a submenu called Menuname.
        /// </summary>
        public static string StaticName
        {
            get
            {
                return "Alpha-Mask Tool";
            }
        }

        /// <summary>
        /// A static property that defines the menu icon for the effect.
        /// </summary>
        public static Bitmap StaticIcon
        {
            get
            {
                return new Bitmap(16, 16);
            }
        }

        /// <summary>
        /// A static property that allows Paint.NET to place this effect in
        /// a different menu from the default one, so people can find it easier.
        /// </summary>
        public static string StaticSubMenuName 
        {
            get {return "Tools";}
        }


   

        public EffectPlugin()
            : base(StaticName, (Image) StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
        { 
        }

        /// <summary>
        /// The CreateConfigDialog function is used by Paint.NET to turn this effect
        /// into a configurable effect.
        /// </summary>
        public override EffectConfigDialog CreateConfigDialog()
        {
            CanvasBox canvasBox = new CanvasBox();

            // The dialog receives the primary colour at creation, so the mask is painted in
            // whatever colour was primary when the dialog opened.
            canvasBox.primarycol = EnvironmentParameters.PrimaryColor.ToColor();
            return canvasBox;
        }


        /// <summary>
        /// The Render function does the actual effect rendering.  The current settings of the
        /// effect configuration are stored in parameters.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            Rectangle rect;
            PTConfigToken token = (PTConfigToken)parameters;
            // With no mask painted the effect writes nothing, leaving the destination untouched
            // for every region.
            if (token.image==null) return;

            for (int ri = startIndex; ri < startIndex + length; ++ri)
            {
                rect = rois[ri];
                // The mask is indexed with the same x and y as the source, so it must be at least
                // as large as the selection's bounds or the lookup fails.
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                  for (int x = rect.Left; x < rect.Right; ++x)
                  {
                    // Every channel is set below, so the zeroed default never survives; colour is
                    // kept from the source, only transparency changes.
                    ColorBgra color = new ColorBgra(); // alpha init to 0
                    color.B = srcArgs.Surface[x, y].B;
                    color.G = srcArgs.Surface[x, y].G;
                    color.R = srcArgs.Surface[x, y].R;
                    // Alpha comes only from the mask's red channel, so painting in a pure primary
                    // colour without red (e.g. blue 0,0,255) yields alpha 0 and the pixel becomes
                    // fully transparent; red 255 keeps it opaque.
                    color.A = token.image[x, y].R;
                    dstArgs.Surface[x, y] = color;
                  }
                }
            }
        }
    }

    internal class PTConfigToken : EffectConfigToken
    {

        public Surface image; // image to be shown

        public PTConfigToken()
        {
            image = null;
        }

        public PTConfigToken(PTConfigToken copyMe)
        {
            // The copy shares the same Surface rather than duplicating it, so a cloned token and
            // the original read the same mask.
            this.image = copyMe.image;
        }

        public override object Clone()
        {
            return new PTConfigToken(this);
        }

    }
}
