/*
 * Paint.NET render effect that paints a checkerboard of light grey and white squares, each a
 * user-chosen number of pixels wide, into the destination surface. OnSetRenderInfo stores the
 * config token and the render arguments in fields. OnRender relies on those stored values: it
 * reads the square size from the token and writes each pixel of the requested rectangles.
 */
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;



namespace Checkboard
{
   public class Checkboard : PropertyBasedEffect
    {
        public enum PropertyNames
        {
           Size,
        }
        /// <summary>
        /// Shared between the two overrides; they stay null until OnSetRenderInfo has run at least
        /// once.
        /// </summary>
        PropertyBasedEffectConfigToken globTok;
        RenderArgs globSrc;
        RenderArgs globDst;
      
        public static string StaticName
        {
            get
            {
                return "Checkboard";
            }
        }

        public static Bitmap StaticIcon
        {
            get
            {
                // A fresh blank 16x16 bitmap is returned on each access.
                return new Bitmap(16, 16);
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Render;
            }
        }
       
        public Checkboard()
           : base(Checkboard.StaticName, Checkboard.StaticIcon, Checkboard.StaticSubMenuName, EffectFlags.Configurable)
        {
          
        }
       
      protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = PropertyBasedEffect.CreateDefaultConfigUI(props);
            configUI.SetPropertyControlValue(PropertyNames.Size, ControlInfoPropertyNames.DisplayName,"Size");
            return configUI;
        }
     
      protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();
            // The range 1 to 500 keeps the divisor in OnRender at least 1, so its integer
            // divisions never divide by zero.
            props.Add(new Int32Property("Size", 10, 1, 500));
            return new PropertyCollection(props);
        }
     


      protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
      {
         //Save the current values and store them in global for use in OnRender method
          globTok = newToken;
          globSrc = srcArgs;
          globDst = dstArgs;
      }
      protected override void OnRender(Rectangle[] renderRects, int startIndex, int length)
        {

            // The name must match the one given in OnCreatePropertyCollection, and the value is
            // unboxed as an int.
            int size = (int)globTok.GetProperty("Size").Value;
            

            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = renderRects[i];


                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        bool checkelementX = false;
                        bool checkelementY = false;
                        // Integer division gives the square's column index; with size 10, x = 25
                        // gives column 2 (even) and x = 15 gives column 1 (odd).
                        if (x / size % 2 == 0)
                        { checkelementX = true; }
                        
                        if (y / size % 2 == 0)
                        { checkelementY = true; }
                      

                        // XOR logic
                        if ((checkelementX && !checkelementY) || (!checkelementX && (checkelementY == true))) 
                        {
                            // Grey is drawn when exactly one of the column and row indices is
                            // even: with size 10, pixel (15, 5) is grey and (25, 5) is white.
                            globDst.Surface[x,y] = ColorBgra.FromColor(Color.FromArgb(191, 191, 191));
                        }
                        else
                        {
                            globDst.Surface[x, y]=ColorBgra.White;
                       }
                     }


                }
             
            }
          
         
         }
   }
}
