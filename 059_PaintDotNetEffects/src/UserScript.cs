/*
 * Implements a Paint.NET distortion effect that moves each pixel's sample point by amounts derived
 * from logarithms of its own coordinates. The Effect Render override unpacks the three dialog
 * values from the config token into the Amount fields. It then hands each rectangle of interest to
 * the private Render, which reads those fields for every pixel. CreateConfigDialog sets the ranges
 * that bound them: a mode from 1 to 4, an offset of ±1024 and a strength of ±256. The mode decides
 * which signs are applied to the push and to the offset before the source is sampled bilinearly.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
namespace PaintDotNet.Effects
{
  public partial class UserScript : Effect
  {
    public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
    {
      // The cast assumes the token comes from the dialog built in CreateConfigDialog. The fields
      // are set before the loop because the per-rectangle Render reads them instead of taking
      // parameters.
      ThreeAmountsConfigToken myParameters = ((ThreeAmountsConfigToken)parameters);
      Amount1 = myParameters.Amount1;
      Amount2 = myParameters.Amount2;
      Amount3 = myParameters.Amount3;
      
      // Only the slice of rois from startIndex for length entries is drawn in this call.
      for (int i = startIndex; i < startIndex + length; ++i)
      {
        Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
      }
    }
    public override EffectConfigDialog CreateConfigDialog() // This creates the UI for adjusting the effect's parameters.
    {
        ThreeAmountsConfigDialog configDialog = new ThreeAmountsConfigDialog();
        configDialog.Text = "Inverto pushing";
        configDialog.Amount1Label = "Corner TL/TR/BL/BR";
        // Values 1 to 4 each select one of the four branches in the pixel loop.
        configDialog.Amount1Minimum = 1;
        configDialog.Amount1Maximum = 4;
        configDialog.Amount1Default = 1;

        configDialog.Amount2Label = "Offset towards center";
        configDialog.Amount2Minimum = -1024;
        configDialog.Amount2Maximum = 1024;
        configDialog.Amount2Default = 0;

        configDialog.Amount3Label = "Power of push";
        configDialog.Amount3Minimum = -256;
        configDialog.Amount3Maximum = 256;
        configDialog.Amount3Default = 0;
        return configDialog;
    }

    void Render (Surface dst, Surface src, Rectangle rect)
    {
    
        int rx,ry;
        int cx, cy,sc;
        
        bool wrap;
        
        Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

        // The same offset is used on both axes, and each mode branch chooses whether it is added
        // or subtracted per axis.
        cx = cy = Amount2;        
        // With sc at 1000, ((rx - cx)*1000)/sc reduces to rx - cx, so that step only applies the
        // offset.
        sc = 1000;        
        wrap = false;
        if(sc<=0){
            sc=1;
        }
        
        for(int y = rect.Top;y<rect.Bottom;y++)
        {
        for(int x = rect.Left;x<rect.Right;x++)
        {
        
            rx=x;
            ry=y;
            
            if(Amount1==2) {
                // Math.Max turns a zero or negative product into 1, whose log is 0, so that axis
                // gets no push. Example: Amount3 10, x 20, y 5 gives ln 25 × 10 truncated to 32
                // and ln 100 × 10 truncated to 46. That makes rx 52 and ry −41 before the offset.
                rx += (int)(Math.Log(Math.Max(1.0, (double)(y*y)))*Amount3);
                ry -= (int)(Math.Log(Math.Max(1.0, (double)(x*y)))*Amount3);
                
                rx = ((rx - cx)*1000)/sc;
                ry = ((ry - cy)*1000)/sc;
                // selection wrapping
                if(wrap)
                {
                    while(rx<selection.Left) {rx += selection.Width;}
                    while(rx>selection.Right-1) {rx -= selection.Width;}
                    while(ry<selection.Top) {ry += selection.Height;}
                    while(ry>selection.Bottom-1) {ry -= selection.Height;}
                }
                
                // rx and ry are integers, so the bilinear sample is taken at whole pixel
                // positions.
                dst[x,y] = src.GetBilinearSample((float)rx,(float)ry);
            }
            // Mode 3 flips both push signs of mode 2 and adds the offset on x instead of
            // subtracting it.
            if(Amount1==3) {
                rx -= (int)(Math.Log(Math.Max(1.0, (double)(y*y)))*Amount3);
                ry += (int)(Math.Log(Math.Max(1.0, (double)(x*y)))*Amount3);
                
                rx = ((rx + cx)*1000)/sc;
                ry = ((ry - cy)*1000)/sc;
                // selection wrapping
                if(wrap)
                {
                    while(rx<selection.Left) {rx += selection.Width;}
                    while(rx>selection.Right-1) {rx -= selection.Width;}
                    while(ry<selection.Top) {ry += selection.Height;}
                    while(ry>selection.Bottom-1) {ry -= selection.Height;}
                }
                
                dst[x,y] = src.GetBilinearSample((float)rx,(float)ry);
            }
            // Mode 4 adds the push on both axes and subtracts the offset from both.
            if(Amount1==4) {
                rx += (int)(Math.Log(Math.Max(1.0, (double)(y*y)))*Amount3);
                ry += (int)(Math.Log(Math.Max(1.0, (double)(x*y)))*Amount3);
                
                rx = ((rx - cx)*1000)/sc;
                ry = ((ry - cy)*1000)/sc;
                // selection wrapping
                if(wrap)
                {
                    while(rx<selection.Left) {rx += selection.Width;}
                    while(rx>selection.Right-1) {rx -= selection.Width;}
                    while(ry<selection.Top) {ry += selection.Height;}
                    while(ry>selection.Bottom-1) {ry -= selection.Height;}
                }
                
                dst[x,y] = src.GetBilinearSample((float)rx,(float)ry);
            }
            // Mode 1 subtracts the push on both axes and adds the offset to both. A mode outside 1
            // to 4 would leave dst unwritten, but the dialog's 1 to 4 range keeps the mode inside
            // it.
            if(Amount1==1) {
                rx -= (int)(Math.Log(Math.Max(1.0, (double)(y*y)))*Amount3);
                ry -= (int)(Math.Log(Math.Max(1.0, (double)(x*y)))*Amount3);
                
                rx = ((rx + cx)*1000)/sc;
                ry = ((ry + cy)*1000)/sc;
                // selection wrapping
                if(wrap)
                {
                    while(rx<selection.Left) {rx += selection.Width;}
                    while(rx>selection.Right-1) {rx -= selection.Width;}
                    while(ry<selection.Top) {ry += selection.Height;}
                    while(ry>selection.Bottom-1) {ry -= selection.Height;}
                }
                
                dst[x,y] = src.GetBilinearSample((float)rx,(float)ry);
            }
        }
        }// End for loops
    }// End render function
  }// End of class
}// End of namespace
