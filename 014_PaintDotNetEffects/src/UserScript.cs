/*
 * Adjusts one colour channel of each pixel, or red, green and blue together, as a Paint.NET
 * effect. Render copies the three dialog amounts from the token and processes each requested
 * region. Each pixel passes the same pipeline: optional inversion when the percentage is negative,
 * scaling by the percentage's magnitude, then contrast around 128, clamping to 0..255 between
 * steps.
 */
using System;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;


namespace PaintDotNet.Effects
{
        public partial class UserScript: Effect {
    public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
{

  
                
           
		// The cast expects the token type that goes with the ThreeAmountsConfigDialog built in
		// CreateConfigDialog.
		ThreeAmountsConfigToken effectToken = (ThreeAmountsConfigToken)parameters;

		// pass along the current amount to the base class, which handles storage
		// of effect setting for automatic "Repeat ..." menu item.

		this.Amount1 = effectToken.Amount1;
		this.Amount2 = effectToken.Amount2;
		this.Amount3 = effectToken.Amount3;
   
		// Only rois[startIndex] through rois[startIndex + length - 1] are rendered, each by the
		// private overload.
		for (int i = startIndex; i < startIndex + length; ++i)
        {
			Render(dstArgs.Surface, srcArgs.Surface, rois [i]);
		}
} 
		
   

       public override EffectConfigDialog CreateConfigDialog()
       {
  
   ThreeAmountsConfigDialog dlg = new ThreeAmountsConfigDialog();
   dlg.Text = "Channel works+";
   // Set the Amount1 numeric up/down attributes.
   dlg.Amount1Label = "R/G/B/A/RGB";
   // Amount1 picks the channel: 1 red, 2 green, 3 blue, 4 alpha, 5 red, green and blue together.
   dlg.Amount1Minimum = 1;
   dlg.Amount1Maximum = 5;
   dlg.Amount1Default = 5;
   
  
   // Set the Amount2 percentage slider attributes.
   dlg.Amount2Label = "Percentage";
   // The sign chooses inversion and the magnitude the scale, so -50 inverts the channel and then
   // halves it.
   dlg.Amount2Minimum = -200;
   dlg.Amount2Maximum = 200;
   dlg.Amount2Default = 100;
   dlg.Amount3Label = "Contrast";
   dlg.Amount3Minimum = -100;
   dlg.Amount3Maximum = 400;
   dlg.Amount3Default = 0;
   
  
   return dlg; 
   }
  
    void Render(Surface dst, Surface src, Rectangle rect)
{
    
    byte aa,bb,cc,dd;
    int v,v3;
    byte v2 = 0;
    Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
    Int32 bb2 = 0;
    int pc = 0;
    // pc becomes the absolute value of Amount2; at 0 it stays 0, which scales the channel to 0
    // before contrast.
    if (this.Amount2 > 0)
    {
    pc = this.Amount2;
    }
     if (this.Amount2 < 0)
    {
    pc = -this.Amount2;
    }
    	   int percent1 = (pc);
    int con = Amount3;
    for (int y = rect.Top; y < rect.Bottom; ++y)
    {
        for (int x = rect.Left; x < rect.Right; ++x)
        {
	
			
			
			
		aa = src[x,y].R;
		bb = src[x,y].G; 
		cc = src[x,y].B; 
		dd = src[x,y].A; 
		
		if (Amount1 == 1)
		{v2 = aa;}
		if (Amount1 == 2)
		{v2 = bb;}
		if (Amount1 == 3)
		{v2 = cc;}
		if (Amount1 == 4)
		{v2 = dd;}
		// In mode 5 only red, green and blue are inverted; alpha is kept.
		if (Amount2 < 0)
         {
		
         if (Amount1 == 1)
		{aa = (byte) ((255) - aa); v2 = aa;}
		if (Amount1 == 2)
		{bb = (byte) ((255) - bb); v2 = bb;}
		if (Amount1 == 3)
		{cc = (byte) ((255) - cc); v2 = cc;}
		  if (Amount1 == 4)
		{dd = (byte) ((255) - dd); v2 = dd;}
         if (Amount1 == 5)
        {
		aa = (byte) ((255) - aa);
		bb= (byte) ((255) - bb);
		cc = (byte) ((255) - cc);
        
         }
		
        
         }
		
		
		
		
		
		
		//brightness
		v = (Int32)v2; 
		v = v  + bb2; 
		if (v > 255)
		{v = 255;}
		if (v < 0)
		{v = 0;}
		
		// percent
		v = v * percent1 / 100;
		if (v > 255)
		{v = 255;}
		
		// contrast
		v3 = (v - 128) * con / 100;
		v = v + v3;
		if (v > 255)
		{v = 255;}
		if (v < 0)
		{v = 0;}
		
		v2 = (Byte) v;
	
		
		// FromBgra takes blue, green, red, alpha, so the result fills the chosen slot and the
		// other channels keep their values.
		if (Amount1 == 1)
		{dst[x, y] = ColorBgra.FromBgra(cc,bb,v2,dd);}
		if (Amount1 == 2)
		{dst[x, y] = ColorBgra.FromBgra(cc,v2,aa,dd);}
		if (Amount1 == 3)
		{dst[x, y] = ColorBgra.FromBgra(v2,bb,aa,dd);}
		if (Amount1 == 4)
		{dst[x, y] = ColorBgra.FromBgra(cc,bb,aa,v2);}
		
		// Mode 5 runs the same pipeline on red, green and blue separately and copies alpha
		// unchanged.
		if (Amount1 == 5)
		{
		
		v = aa;
		v = v  + bb2; 
		if (v > 255)
		{v = 255;}
		if (v < 0)
		{v = 0;}
		
		// percent
		v = v * percent1 / 100;
		if (v > 255)
		{v = 255;}
		
		// contrast
		v3 = (v - 128) * con / 100;
		v = v + v3;
		if (v > 255)
		{v = 255;}
		if (v < 0)
		{v = 0;}
		
		aa = (Byte) v;
		
		
		v = bb;
		v = v  + bb2; 
		if (v > 255)
		{v = 255;}
		if (v < 0)
		{v = 0;}
		
		// percent
		v = v * percent1 / 100;
		if (v > 255)
		{v = 255;}
		
		// contrast
		v3 = (v - 128) * con / 100;
		v = v + v3;
		if (v > 255)
		{v = 255;}
		if (v < 0)
		{v = 0;}
		
		bb = (Byte) v;
		
		
		v = cc;
		v = v  + bb2; 
		if (v > 255)
		{v = 255;}
		if (v < 0)
		{v = 0;}
		
		// percent
		v = v * percent1 / 100;
		if (v > 255)
		{v = 255;}
		
		// contrast
		v3 = (v - 128) * con / 100;
		v = v + v3;
		if (v > 255)
		{v = 255;}
		if (v < 0)
		{v = 0;}
		
		cc = (Byte) v;
		
		dst[x, y] = ColorBgra.FromBgra(cc,bb,aa,dd);
		}
       
	}
	}
	
}

}
}
