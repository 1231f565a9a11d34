using System;
using System.Drawing;
using System.Drawing.Text;
using PaintDotNet.Effects;
using PaintDotNet;
using System.Windows.Forms;
using System.Reflection;

namespace PaintDotNet.Effects
{
public partial class UserScript
    : Effect
{
    public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
    {
		// Any other token type throws here. The amounts are copied before the loop so every
		// rectangle uses the same settings.
		ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)parameters;
		this.Amount1 = ((TwoAmountsConfigToken)token).Amount1;
		this.Amount2 = ((TwoAmountsConfigToken)token).Amount2;
		this.Amount3 = ((ThreeAmountsConfigToken)token).Amount3;
		
        for (int i = startIndex; i < startIndex + length; ++i)
        {
            Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
        }
    }
    public UserScript()
		: base ("HSV inversion", new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("26.png")), "Velbero Tools", true)
    {}
    public override EffectConfigDialog CreateConfigDialog()
    {
        var result = (new ThreeAmountsConfigDialog());
		result.Text = "HSV inversion";

		((TwoAmountsConfigDialogBase)result).Amount1Label = "Invert Hue?";
		((TwoAmountsConfigDialogBase)result).Amount1Minimum = 0;
		((TwoAmountsConfigDialogBase)result).Amount1Maximum = 1;
		((TwoAmountsConfigDialogBase)result).Amount1Default = 0;

		((TwoAmountsConfigDialogBase)result).Amount2Label = "Invert Saturation";
		((TwoAmountsConfigDialogBase)result).Amount2Minimum = 0;
		((TwoAmountsConfigDialogBase)result).Amount2Maximum = 1;
		((TwoAmountsConfigDialogBase)result).Amount2Default = 0;

		((ThreeAmountsConfigDialogBase)result).Amount3Label = "Invert Value?";
		((ThreeAmountsConfigDialogBase)result).Amount3Minimum = 0;
		((ThreeAmountsConfigDialogBase)result).Amount3Maximum = 1;
		((ThreeAmountsConfigDialogBase)result).Amount3Default = 0;

		return result;
    }
	private void Render(Surface dst, Surface src, Rectangle rect)
	{
	
// Main variables
	
	byte R, G, B, A1;
	double H2 = 0;
	double S2 = 0;
	double V = 0;
	PdnRegion selectionRegion = this.EnvironmentParameters.GetSelection(src.Bounds);
	Rectangle ROI = selectionRegion.GetBoundsInt();
	bool invertHue = false;
	bool invertSaturation = false;
	bool invertValue = false;
	
// Converting control variables
	
	if (Amount1 == 0) invertHue = false; else invertHue = true; 
	// Any nonzero amount turns an inversion on; the dialog limits each amount to 0 or 1.
	if (Amount2 == 0) invertSaturation = false; else invertSaturation = true;
	if (Amount3 == 0) invertValue = false; else invertValue = true;

	for (int y = rect.Top; y < rect.Bottom; y++)
	{
		for (int x = rect.Left; x < rect.Right; x++)
		{
		R = src[x,y].R;
		G = src[x,y].G;
		B = src[x,y].B;
		A1 = src[x,y].A;
		
		ColorBgra newColor;
			
// Conversion calculations

		ObnozoRGBtoHSV(R, G, B, ref H2, ref S2, ref V);
		
		// -999 marks a pixel with no hue (black or gray). It is left unchanged so HSVtoRGB keeps
		// the pixel gray. Hue 0 becomes 360 here, which AngleConstrain folds back to 0.
		if (invertHue == true && H2 != -999) H2 = 360 - H2;
		if (invertSaturation == true) S2 = 1 - S2;
		if (invertValue == true) V = 1 - V;
		
		// Keeps S and V within 0..1 so the later times-255 casts stay inside byte range.
		if (S2>1) S2=1; if (S2<0) S2=0;
		if (V>1) V=1; if (V<0) V=0;
		
		ObnozoHSVtoRGB(H2,S2,V, ref R, ref G, ref B);
		newColor = ColorBgra.FromBgra(B, G, R, A1);

// Write result pixel
		
		dst[x, y] = newColor;				
		}
	}	
}		  
public void ObnozoHSVtoRGB(double H, double S, double V, ref byte bR, ref byte bG, ref byte bB) {
  if(S == 0 || H == -999)
      {   
          bR =  bG = bB = (byte)(V * 255);
      }
      else
      {
	   // Folds 360 and above into [0,360) so that i below stays 0 to 5; 360 becomes 0 and picks
	   // case 0.
	   if (H >= 360) H = AngleConstrain (H);
       double p, q, t;
       double vh = H/60;

       int i = (int)(Math.Floor(vh));
       double f = (vh) - i;

       p = V * (1-S);
       q = V * (1-(f*S));
       t = V * (1-((1-f)*S));

       //here RGB values are calculated
       double tempR, tempG, tempB;
       switch(i)
       {
          case 0: {tempR = V; tempG = t; tempB = p; break;}
          case 1: {tempR = q; tempG = V; tempB = p; break;}
          case 2: {tempR = p; tempG = V; tempB = t; break;}
          case 3: {tempR = p; tempG = q; tempB = V; break;}
          case 4: {tempR = t; tempG = p; tempB = V; break;}
          case 5: {tempR = V; tempG = p; tempB = q; break;}
          default: { tempR = V; tempG = V; tempB = V; break; } //cannot reach here
       }
       // The casts truncate rather than round, so 0.5 gives 127.
       int iR =  (int)(tempR * 255);
       int iG =  (int)(tempG * 255);
       int iB =  (int)(tempB * 255);


       bR = (byte)(iR);
       bG = (byte)(iG);
       bB = (byte)(iB);
   }
}
public void ObnozoRGBtoHSV(int R, int G, int B, ref double outH, ref double outS, ref double outV)
{
//Converting RGB to HSV

   double _R = R / 255.0;
   double _G = G / 255.0;
   double _B = B / 255.0;

   double max = ObnozoMax3(_R,_G,_B);
   double min = ObnozoMin3(_R,_G,_B);
   double delta = max - min;

   outV = max;

   // Black has no hue and zero saturation; returning here avoids dividing delta by zero.
   if(max == 0)
   {   
       outH = -999;
       outS = 0;
       return;
   }

   // For gray pixels delta is 0, so S comes out 0 before the hue check returns.
   outS = delta / max;

   if(max == min)
   {   //no hue - don't dive by zero
       outH = -999;
       return;
   }

//out of plane angle - based on the max value

   if( _R == max ) {
       outH = ((_G-_B)/delta)*60 ;
   }
   else if (_G == max)
   { 
      outH = (2+(_B-_R)/delta)*60;
   }
   else
   { /* B is max */
        outH = (4+(_R-_G)/delta)*60;
   }

   // When red is max and blue exceeds green, the angle is negative. For example, RGB(255,0,128)
   // gives about -30, which is stored as about 330.
   if( outH < 0 ) {
      outH = outH + 360;
   }
}
public double ObnozoMax3(double x, double y, double z) {
  if( x > y )
  {
       if( x > z ) return x;
  }
  else 
  {
        if( y > z ) return y;
  }
  return z;
}
public double ObnozoMin3(double x, double y, double z) {
  if( x < y )
  {
       if( x < z ) return x;
  }
  else 
  {
        if( y < z ) return y;
  }
  return z;
}
public double AngleConstrain(double MyAngle)
{
    if (MyAngle >= 360)
    {
        // Subtracts whole turns, so 725 becomes 5.
        MyAngle = MyAngle - ((Math.Floor(MyAngle/360))*360);  
    }
    if (MyAngle < 0)
    { 
        MyAngle = MyAngle + 360;
    }
    return MyAngle;
}    


}
}
