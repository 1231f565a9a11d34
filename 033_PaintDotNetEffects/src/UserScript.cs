namespace PaintDotNet.Effects

{
    using PaintDotNet;
    using PaintDotNet.Effects;
    using System.Drawing;

    //Paint.NET uses this "Effect" to apply our effect to the image

    public partial class UserScript : Effect
    {
        //Paint.NET calls this function to render the effect
        //the control values contained in the token are stored into variables so
        //they can be accessed later
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The token values are copied into the fields before any rectangle is rendered,
            // because transformPixel reads them.
            TwoAmountsConfigToken token = (TwoAmountsConfigToken)parameters;
            this.Amount1 = token.Amount1;
            this.Amount2 = token.Amount2;
            // Only the rectangles from startIndex up to startIndex + length are rendered on this
            // call.
            for (int index = startIndex; index < (startIndex + length); index++)
            {
                this.Render(dstArgs.Surface, srcArgs.Surface, rois[index]);
            }
        }

        //This tells Paint.NET about our configuration dialog and its behavior
        public override EffectConfigDialog CreateConfigDialog()
        {
            TwoAmountsConfigDialog dialog = new TwoAmountsConfigDialog();
           
            dialog.Text = "Bevel";
            dialog.Amount1Label = "Depth";
            // Depth is the bevel width in pixels, from 0 to 200. Strength is a percentage from 0
            // to 100.
            dialog.Amount1Minimum = 0;
            dialog.Amount1Maximum = 200;
            dialog.Amount1Default = 7;
            dialog.Amount2Label = "Strength";
            dialog.Amount2Minimum = 0;
            dialog.Amount2Maximum = 100;
            dialog.Amount2Default = 20;

            return dialog;
        }

        private void Render(Surface dst,Surface src, Rectangle rect)
        {
            //Selection System
            PdnRegion selection = base.EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle selectionBounds = base.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            int xOffset = selectionBounds.Left;
            int yOffset = selectionBounds.Top;
            int r = selectionBounds.Right;
            int b = selectionBounds.Bottom;
                        
            //Color Fetching
            ColorBgra primaryColor = (base.EnvironmentParameters.PrimaryColor);
            ColorBgra secondaryColor = (base.EnvironmentParameters.SecondaryColor);

            ColorBgra CurrentPixel;

            //=================================
            //==   P I X E L    L O O P
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    // Pixels outside the selection are never written to dst.
                    if (selection.IsVisible(x, y))
                    {

                        CurrentPixel = src[x, y];


                        //if below top edge but Amount1 from left edge
                        if (((x-xOffset) >= (y - yOffset)) && (y - yOffset) <= Amount1 && (x + (y-yOffset)) < r)
                        {
                            // The top and left edges blend toward the primary colour.
                            CurrentPixel = transformPixel((y - yOffset), CurrentPixel, primaryColor);
                        }
                        //if left of left edge but Amount1 from top
                        else if (((y-yOffset) >= (x-xOffset)) && (x-xOffset) <= Amount1 && (x-xOffset) + (y) < b)
                        {
                            CurrentPixel = transformPixel((x - xOffset), CurrentPixel, primaryColor);
                        }
                        //if above bottom edge but Amount1 from left edge
                        else if (((x-xOffset) >= b - y) && (b - y) <= Amount1 && (x + (b - y))<=r)
                        {
                            // The bottom and right edges blend toward the secondary colour.
                            CurrentPixel = transformPixel((b - y), CurrentPixel, secondaryColor);
                        }
                        //if right but Amount1 from top
                        else if (((y-yOffset) >= (r - x)) && (r - x) <= Amount1 && (r - x) + (y) < b)
                        {
                            CurrentPixel = transformPixel((r - x), CurrentPixel, secondaryColor);
                        }
                        dst[x, y] = CurrentPixel;
                    }
                }
            }
        }

        private ColorBgra transformPixel(float px_from_edge, ColorBgra CurrentPixel,
                                         ColorBgra NewColor)
        {
            // Closer pixels get a lower ratio and so more of the edge colour. With Depth 7 and
            // Strength 20, the handicap is 0.8 + 0.35 = 1.15. At distance 0 the ratio is 0.05 *
            // 1.15 = 0.0575, which is almost all edge colour. At distance 7 it is 1.05 * 1.15 ≈
            // 1.21, which clamps to 1 and keeps the original pixel.
            float ratio = (float)(0.05 + ((px_from_edge) / (Amount1)));
            // Higher Strength lowers the handicap and pulls more pixels toward the edge colour. It
            // runs from 1.35 at Strength 0 down to 0.35 at Strength 100.
            float strengthHandicap = ((100 - Amount2) / 100f) + 0.35f;
            ratio *= strengthHandicap;
                               
            //make sure it's between 0 to 1
            if (ratio > 1 || float.IsNaN(ratio))
                ratio = 1;
            else if (ratio < 0)
                ratio = 0;

            float complimentRatio = 1 - ratio;
            // A fully transparent pixel first takes the edge colour, so the blend below gives
            // exactly that colour whatever the ratio.
            if (CurrentPixel.A == 0)
            {
                CurrentPixel.R = NewColor.R;
                CurrentPixel.G = NewColor.G;
                CurrentPixel.B = NewColor.B;
            }
            CurrentPixel.R = (byte)((complimentRatio * NewColor.R) + (ratio * CurrentPixel.R));
            CurrentPixel.G = (byte)((complimentRatio * NewColor.G) + (ratio * CurrentPixel.G));
            CurrentPixel.B = (byte)((complimentRatio * NewColor.B) + (ratio * CurrentPixel.B));


            //=========================================================
            //  Final Alpha Calculation
            float A = (CurrentPixel.A + NewColor.A);
            if (A > 255)
                A = 255;
            // Alpha is the pixel's own alpha averaged with the clamped sum of both alphas. A pixel
            // that is not opaque is then boosted by up to twice near the edge, and the result is
            // clamped to 255.
            A = (CurrentPixel.A + A) / 2;
            if (CurrentPixel.A < 255)
                A *= (1 + complimentRatio);
            if (A > 255)
                A = 255;
            CurrentPixel.A = (byte)A;

            return CurrentPixel;
        }

    } //==END PUBLIC CLASS
} //<- NAMESPACE
