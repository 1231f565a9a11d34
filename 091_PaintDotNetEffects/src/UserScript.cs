/*
 * Warps the image by treating each destination pixel's column as an angle and its row as a radius
 * around the selection's center, then samples the source there bilinearly. The public Render
 * copies both amounts from the token into fields, then hands each rectangle to the private Render,
 * and the dialog bounds those amounts.
 */
using System;
using System.Drawing;

using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
  public partial class UserScript : Effect
  {
    public override void Render(EffectConfigToken parameters,
                                RenderArgs dstArgs,
                                RenderArgs srcArgs,
                                Rectangle[] rois,
                                Int32 startIndex,
                                Int32 length)
    {
      TwoAmountsConfigToken token = (TwoAmountsConfigToken)(parameters);
      // The fields are set before the loop because the private Render reads them for every pixel.
      this.Amount1 = token.Amount1;
      this.Amount2 = token.Amount2;
      for (Int32 i = startIndex; i < startIndex + length; ++i)
      {
        this.Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
      }
    }

    public override EffectConfigDialog CreateConfigDialog()
    {
      TwoAmountsConfigDialog dialog = new TwoAmountsConfigDialog();
      dialog.Text = "Polar to Rect";
      dialog.Amount1Label = "Angular Offset";
      dialog.Amount1Minimum = 0;
      dialog.Amount1Maximum = 360;
      dialog.Amount1Default = 0;
      dialog.Amount2Label = "Radial Scaling";
      dialog.Amount2Minimum = 1;
      dialog.Amount2Maximum = 200;
      dialog.Amount2Default = 100;
      return dialog;
    }

    void Render(Surface dst, Surface src, Rectangle rect)
    {
      Rectangle selection = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

      float width = (float)(dst.Bounds.Right - dst.Bounds.Left);
      // Integer division is used here: a selection spanning 0 to 101 gives a center of 50.
      long origX = (selection.Right - selection.Left) / 2 + selection.Left;
      long origY = (selection.Bottom - selection.Top) / 2 + selection.Top;

      for (int y = rect.Top; y < rect.Bottom; ++y)
      {
        for (int x = rect.Left; x < rect.Right; ++x)
        {
          // An Amount2 of 100 gives 0, so the radius is y/2; 200 gives 1, so the radius equals y.
          float adjScale = (float)(this.Amount2 - 100) / 100f;
          float radius = ((float)y) / (2 - adjScale);
          // Column 0 maps to angle 0, and the full width maps to one full turn.
          float angle = (float)((Math.PI * 2) * (((float)x) / width));

          angle += (float)((Math.PI / 180) * this.Amount1);

          float modX = (float)(radius * Math.Cos((double)angle));
          float modY = (float)(radius * Math.Sin((double)angle));

          float finalX = (float)origX + modX;
          // This is subtracted because image rows grow downward.
          float finalY = (float)origY - modY;

          dst[x, y] = src.GetBilinearSample(finalX, finalY);
        }
      }
    }
  }
}
