using System;
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.Rendering;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;
using Kaleidoscope;

namespace KaleidoscopeEffect // ------ fr / en -------
{
    public sealed class KaleidoscopeFx : PropertyBasedEffect
    {

        /// <summary>
        /// Read once when the class loads. Only an English culture name equal to "French" selects
        /// the French labels; every other name selects English.
        /// </summary>
        public static string CICC =
          System.Globalization.CultureInfo.CurrentUICulture.EnglishName;

       public static string StaticName
        {
          get
          {
            return (CICC == "French") ?
              "Kaléidoscope" : "Kaleidoscope";
          }
        }

        public static Bitmap StaticImage
        {
            get
            {
                return Kaleidoscope.Resource.Kaleidoscope;
            }
        }

        /// <summary>
        /// The menu name is chosen from CICC when the effect is constructed.
        /// </summary>
        public KaleidoscopeFx()
          : base(KaleidoscopeFx.StaticName, StaticImage, SubmenuNames.Distort, EffectFlags.Configurable)
        {
        }

        public enum PropertyNames
        {
            NbPce,
            SelPce,
            RadAdj,
            Zoom,
            DisplayOption,
            CutOption,
            AngleRot,
            CopyOver,
            Helper,
            BrushW,
        }

        public enum ChoiceList
        {
            Normal,
            Alterned,
            Reversed
        }

        public enum CutList
        {
            Keep,
            CutPie,
            CutPiece
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();
            // The minimum of 3 keeps the modulo in OnSetRenderInfo valid. The maximum of 100 keeps
            // piece indices within the blue-channel byte.
            props.Add(new Int32Property(PropertyNames.NbPce, 6, 3, 100));
            // The range may exceed the piece count; OnSetRenderInfo reduces it modulo NbPce.
            props.Add(new Int32Property(PropertyNames.SelPce, 0, 0, 100));
            props.Add(new DoubleProperty(PropertyNames.RadAdj, 100.0, 0.01, 400.0));
            props.Add(new DoubleProperty(PropertyNames.Zoom, 100.0, 0.01, 10000.0));
            props.Add(StaticListChoiceProperty.CreateForEnum<ChoiceList>(PropertyNames.DisplayOption, ChoiceList.Alterned, false));
            props.Add(StaticListChoiceProperty.CreateForEnum<CutList>(PropertyNames.CutOption, CutList.Keep, false));
            props.Add(new DoubleProperty(PropertyNames.AngleRot, 0.0, -180.0, 180.0));
            props.Add(new BooleanProperty(PropertyNames.CopyOver, true));
            props.Add(new BooleanProperty(PropertyNames.Helper, false));
            props.Add(new Int32Property(PropertyNames.BrushW, 0, 0, 100));
            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = PropertyBasedEffect.CreateDefaultConfigUI(props);

          if (CICC == "French")
          {

            configUI.SetPropertyControlValue(PropertyNames.NbPce, ControlInfoPropertyNames.DisplayName, "Nombre de Pièces");
            configUI.SetPropertyControlValue(PropertyNames.SelPce, ControlInfoPropertyNames.DisplayName, "Sélecteur de Pièce (modulo)");
            configUI.SetPropertyControlValue(PropertyNames.RadAdj, ControlInfoPropertyNames.DisplayName, "% Rayon");
            configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "% Zoom");
            configUI.SetPropertyControlValue(PropertyNames.AngleRot, ControlInfoPropertyNames.DisplayName, "Angle de rotation");
            configUI.SetPropertyControlValue(PropertyNames.DisplayOption, ControlInfoPropertyNames.DisplayName, "Choisir le mode de reflet:");
            configUI.SetPropertyControlValue(PropertyNames.CutOption, ControlInfoPropertyNames.DisplayName, "Découpage:");
            configUI.SetPropertyControlValue(PropertyNames.CopyOver, ControlInfoPropertyNames.DisplayName, "Options:");
            configUI.SetPropertyControlValue(PropertyNames.CopyOver, ControlInfoPropertyNames.Description, "Recopie une seule portion");
            configUI.SetPropertyControlValue(PropertyNames.Helper, ControlInfoPropertyNames.Description, "Guide de couleur seul");
            configUI.SetPropertyControlValue(PropertyNames.BrushW, ControlInfoPropertyNames.DisplayName, "Epaisseur de lignes (0=pas de ligne)");
            PropertyControlInfo displayControl = configUI.FindControlForPropertyName(PropertyNames.DisplayOption);
            displayControl.SetValueDisplayName(ChoiceList.Normal, "Normal");
            displayControl.SetValueDisplayName(ChoiceList.Alterned, "Alterné (meilleur avec un nombre pair de pièces)");
            displayControl.SetValueDisplayName(ChoiceList.Reversed, "Inversé");
            PropertyControlInfo viewControl = configUI.FindControlForPropertyName(PropertyNames.CutOption);
            viewControl.SetValueDisplayName(CutList.Keep, "Aucun");
            viewControl.SetValueDisplayName(CutList.CutPiece, "La pièce sélectionnée");
            viewControl.SetValueDisplayName(CutList.CutPie, "Toutes les pièces");
          }
          else
          {

            configUI.SetPropertyControlValue(PropertyNames.NbPce, ControlInfoPropertyNames.DisplayName, "Quantity of Pieces");
            configUI.SetPropertyControlValue(PropertyNames.SelPce, ControlInfoPropertyNames.DisplayName, "Piece selector (modulo)");
            configUI.SetPropertyControlValue(PropertyNames.RadAdj, ControlInfoPropertyNames.DisplayName, "Radius %amount");
            configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "Zoom %amount");
            configUI.SetPropertyControlValue(PropertyNames.AngleRot, ControlInfoPropertyNames.DisplayName, "Rotation angle");
            configUI.SetPropertyControlValue(PropertyNames.DisplayOption, ControlInfoPropertyNames.DisplayName, "Choose reflective mode:");
            configUI.SetPropertyControlValue(PropertyNames.CutOption, ControlInfoPropertyNames.DisplayName, "Cutting:");
            configUI.SetPropertyControlValue(PropertyNames.CopyOver, ControlInfoPropertyNames.DisplayName, "Options:");
            configUI.SetPropertyControlValue(PropertyNames.CopyOver, ControlInfoPropertyNames.Description, "Copy over only one piece");
            configUI.SetPropertyControlValue(PropertyNames.Helper, ControlInfoPropertyNames.Description, "Colored helper only");
            configUI.SetPropertyControlValue(PropertyNames.BrushW, ControlInfoPropertyNames.DisplayName, "Draw lines width(0=no line)");
            PropertyControlInfo displayControl = configUI.FindControlForPropertyName(PropertyNames.DisplayOption);
            displayControl.SetValueDisplayName(ChoiceList.Normal, "Normal");
            displayControl.SetValueDisplayName(ChoiceList.Alterned, "Alterned (best with an even number of pieces)");
            displayControl.SetValueDisplayName(ChoiceList.Reversed, "Reversed");
            PropertyControlInfo viewControl = configUI.FindControlForPropertyName(PropertyNames.CutOption);
            viewControl.SetValueDisplayName(CutList.Keep, "None");
            viewControl.SetValueDisplayName(CutList.CutPiece, "The selected piece");
            viewControl.SetValueDisplayName(CutList.CutPie, "All the pieces");
          }

          configUI.SetPropertyControlType(PropertyNames.DisplayOption, PropertyControlType.RadioButton);
          configUI.SetPropertyControlType(PropertyNames.CutOption, PropertyControlType.RadioButton);
          configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.ShowUpDown, true);
          configUI.SetPropertyControlType(PropertyNames.AngleRot, PropertyControlType.AngleChooser);
          // The empty display name leaves the Helper checkbox with only its description text.
          configUI.SetPropertyControlValue(PropertyNames.Helper, ControlInfoPropertyNames.DisplayName, string.Empty);

           return configUI;
        }

        private double tkRadAdj;
        private double tkAngle;
        private double tkZoom;
        private int tkNbPce;
        private int tkSelPce;
        private int tkOption;
        private int tkCut;
        private int tkBW;
        private int count;
        private bool tkCopyOver;
        private bool tkHelper;
        private bool tkLines;
        private ColorBgra PC;
        private ColorBgra SC;

        /// <summary>
        /// Copies the settings into fields that OnRender reads for every roi.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            tkNbPce = newToken.GetProperty<Int32Property>(PropertyNames.NbPce).Value;
            tkSelPce = newToken.GetProperty<Int32Property>(PropertyNames.SelPce).Value;
            tkRadAdj = newToken.GetProperty<DoubleProperty>(PropertyNames.RadAdj).Value;
            tkZoom = newToken.GetProperty<DoubleProperty>(PropertyNames.Zoom).Value;
            // Negated and converted to radians: 90 degrees becomes -PI/2.
            tkAngle = -newToken.GetProperty<DoubleProperty>(PropertyNames.AngleRot).Value * Math.PI / 180;
            // Offset by one so the modes read Normal=1, Alterned=2, Reversed=3, matching the tests
            // in OnRender.
            tkOption = 1 + (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.DisplayOption).Value;
            // Enum order gives Keep=0, CutPie=1, CutPiece=2; any value above 0 clears alpha in the
            // pre-treatment pass.
            tkCut = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.CutOption).Value;
            tkCopyOver = newToken.GetProperty<BooleanProperty>(PropertyNames.CopyOver).Value;
            tkHelper = newToken.GetProperty<BooleanProperty>(PropertyNames.Helper).Value;
            tkBW = newToken.GetProperty<Int32Property>(PropertyNames.BrushW).Value;
            tkLines = tkBW > 0;
            // Wraps the selector into the piece range; NbPce is at least 3, so this never divides
            // by zero. 6 pieces with SelPce 8 gives 2.
            if (tkSelPce >= tkNbPce) { tkSelPce %= tkNbPce; }
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            PdnRegion sel = this.EnvironmentParameters.GetSelection(this.SrcArgs.Bounds);
            Rectangle SelArea = this.EnvironmentParameters.GetSelection(this.SrcArgs.Bounds).GetBoundsInt();
            // Integer division: bounds 10..111 give a centre of 50+10 = 60.
            long cx = (SelArea.Right - SelArea.Left) / 2 + SelArea.Left;
            long cy = (SelArea.Bottom - SelArea.Top) / 2 + SelArea.Top;
            PC = EnvironmentParameters.PrimaryColor;
            SC = EnvironmentParameters.SecondaryColor;
            int BW = EnvironmentParameters.BrushWidth;
            // The radius starts as the smaller of the centre coordinates: a centre at 400,300
            // gives 300.
            double size = (double)cx;
            if (size > (double)cy) { size = (double)cy; }

            double tk_ZOOM = 100 / tkZoom;
            // Equivalent to size*Zoom/100*RadAdj/100: 300 at zoom 200 and radius 100% gives 600.
            size = size / tk_ZOOM * tkRadAdj / 100;
            // One piece's angle in radians: 6 pieces give PI/3.
            double step = Math.PI / 180 * (360.0 / tkNbPce);
            float angle;

            // OnRender can run on several threads at once, and a GDI+ Graphics object must not be
            // used concurrently, so the whole render is serialised on it.
            lock (DstArgs.Graphics)
            {
                for (int i = startIndex; i < startIndex + length; i++)
                {
                    Rectangle roi = rois[i];
                    // Antialiasing stays off while the piece triangles are filled: blended edge
                    // pixels would no longer match the exact 78/79 tag tested below, and would be
                    // treated as outside every piece.
                    DstArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None; //speed up
                    // Clipping to this roi keeps the triangles and lines from writing pixels that
                    // belong to other rectangles.
                    DstArgs.Graphics.Clip = new Region(roi);

                    for (int y = roi.Top; y < roi.Bottom; ++y)
                    //pre-treatment of the image with the selected color removed
                    {
                        for (int x = roi.Left; x < roi.Right; ++x)
                        {
                            ColorBgra srcPixel = SrcArgs.Surface[x, y];
                            // When cutting, everything starts transparent, so only pixels that get
                            // remapped below remain visible.
                            if (tkCut > 0) { srcPixel.A = 0; }
                            DstArgs.Surface[x, y] = srcPixel;
                        }
                    }
                    // Edges sit half a step off the piece centres, so piece k spans
                    // tkAngle+(k-0.5)*step to tkAngle+(k+0.5)*step. A and B carry each end edge
                    // into the next piece as its start edge.
                    angle = (float)(tkAngle + step * (-.5));
                    float A = (float)(size * Math.Cos(angle) + cx);
                    float B = (float)(size * Math.Sin(angle) + cy);
                    for (int k = 0; k < tkNbPce; k++)
                    //Draw a polygon for each piece
                    {
                        float C = A;
                        float D = B;
                        angle = (float)(tkAngle + step * (k + .5));
                        float E = (float)(size * Math.Cos(angle) + cx);
                        float F = (float)(size * Math.Sin(angle) + cy);
                        A = E;
                        B = F;
                        // With CutPiece (tkCut 2) only one triangle is drawn: k 0 when SelPce is
                        // 0, otherwise k = NbPce - SelPce (6 pieces, SelPce 2 gives k 4). Any
                        // other cut mode draws every piece.
                        if ((tkCut == 2 && ((k == 0 && tkSelPce == 0) || (k == tkNbPce - tkSelPce))) || tkCut != 2)
                        {
                            // The piece index goes into the blue channel as a tag, so each pixel
                            // later knows which piece covers it. NbPce is at most 100, so the
                            // index always fits in a byte.
                            float RepV = (float)(byte)(k);
                            System.Drawing.SolidBrush ColorDraw = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 78, 79, (int)RepV));
                            System.Drawing.PointF triPt1 = new System.Drawing.PointF(cx, cy);
                            System.Drawing.PointF triPt2 = new System.Drawing.PointF(C, D);
                            System.Drawing.PointF triPt3 = new System.Drawing.PointF(E, F);
                            System.Drawing.PointF[] curvePts = new System.Drawing.PointF[] { triPt1, triPt2, triPt3, };
                            DstArgs.Graphics.FillPolygon(ColorDraw, curvePts);
                        }
                    }
                    if (!tkHelper)
                    {
                        for (int y = roi.Top; y < roi.Bottom; ++y)
                        //Drawing
                        {
                            for (int x = roi.Left; x < roi.Right; ++x)
                            {
                                ColorBgra pix = DstArgs.Surface.GetPoint(x, y);

                                // Only pixels carrying the opaque 78/79 tag painted above are
                                // remapped; every other pixel keeps the pre-treatment copy.
                                if (pix.A == 255 && pix.R == 78 && pix.G == 79)
                                //colored area of the pieces
                                {
                                    int intPieceSelected = pix.B;
                                    if (tkCopyOver)
                                    {
                                        float RotX, RotY;
                                        float SDX, SDY;
                                        float csX = x - cx;
                                        float csY = y - cy;
                                        // The half-and-double test is true for odd indices (3
                                        // gives 1*2=2, not 3). Alterned mirrors only odd pieces;
                                        // Reversed (tkOption 3) mirrors every piece; Normal never
                                        // mirrors.
                                        if (tkOption != 1 && (((int)((double)intPieceSelected / 2) * 2) != intPieceSelected || tkOption == 3))
                                        //Alterned(for even number of pieces)
                                        {
                                            angle = (float)(-tkAngle - step * (intPieceSelected - tkSelPce));
                                            RotX = (float)(csX * Math.Cos(angle) - csY * Math.Sin(angle));
                                            RotY = (float)(csX * Math.Sin(angle) + csY * Math.Cos(angle));
                                            float RotL = (float)Math.Sqrt(RotX * RotX + RotY * RotY);
                                            // This is the half-angle form of the polar angle,
                                            // 2*atan(y/(r+x)). On the negative x axis r+x is zero,
                                            // so the other form is used and adds PI, which gives
                                            // an angle of PI there.
                                            if (RotX == -RotL || RotL == 0)
                                            {
                                                SDX = (float)(2 * Math.Atan(RotY / RotL / (1 - RotX / RotL)) + Math.PI);
                                            }
                                            else
                                            {
                                                SDX = (float)(2 * Math.Atan(RotY / RotL / (1 + RotX / RotL)));
                                            }
                                            // Negating the polar angle and rebuilding the point at
                                            // the same radius reflects it across the rotated x
                                            // axis. That reflection is the mirror effect.
                                            angle = -SDX;
                                            // tk_ZOOM scales the sampling distance: at zoom 200 it
                                            // is 0.5, so samples are taken at half the radius and
                                            // the content appears enlarged.
                                            SDX = (float)(RotL * tk_ZOOM * Math.Cos(angle));
                                            SDY = (float)(RotL * tk_ZOOM * Math.Sin(angle));
                                            SDX = cx + SDX;
                                            SDY = cy + SDY;
                                        }
                                        else  //normal
                                        {
                                            angle = (float)(-tkAngle - step * (tkSelPce + intPieceSelected));
                                            SDX = (float)(csX * tk_ZOOM * Math.Cos(angle) - csY * tk_ZOOM * Math.Sin(angle));
                                            SDY = (float)(csX * tk_ZOOM * Math.Sin(angle) + csY * tk_ZOOM * Math.Cos(angle));
                                            SDX = cx + SDX;
                                            SDY = cy + SDY;
                                        }
                                        // Only points inside the selection are sampled; otherwise
                                        // the pixel keeps its own source colour.
                                        if (sel.IsVisible((int)SDX, (int)SDY))
                                        {
                                            DstArgs.Surface[x, y] = SrcArgs.Surface.GetBilinearSample(SDX, SDY);
                                        }
                                        else
                                        {
                                            DstArgs.Surface[x, y] = SrcArgs.Surface.GetBilinearSample(x, y);
                                        }
                                    }
                                    else //medium
                                    {
                                        // Averaging mode: the pixel is sampled once per piece,
                                        // each sample rotated one more step, and only accepted
                                        // samples are averaged.
                                        int tmpNbPce = tkNbPce;
                                        // count is an instance field shared with Accum and
                                        // UnAccum; here it is only touched inside the lock and is
                                        // reset for every pixel.
                                        count = 0;
                                        int S_B = 0, S_G = 0, S_R = 0, S_A = 0;
                                        for (int z = 0; z < tmpNbPce; z++)
                                        {
                                            float RotX, RotY;
                                            float SDX, SDY;
                                            float csX = x - cx;
                                            float csY = y - cy;
                                            if (tkOption != 1 && (((int)((double)intPieceSelected / 2) * 2) != intPieceSelected || tkOption == 3))
                                            //Alterned(for even number of pieces)
                                            {
                                                angle = (float)(-tkAngle - step * (intPieceSelected - tkSelPce + z));
                                                RotX = (float)(csX * Math.Cos(angle) - csY * Math.Sin(angle));
                                                RotY = (float)(csX * Math.Sin(angle) + csY * Math.Cos(angle));
                                                float RotL = (float)Math.Sqrt(RotX * RotX + RotY * RotY);
                                                if (RotX == -RotL || RotL == 0)
                                                {
                                                    SDX = (float)(2 * Math.Atan(RotY / RotL / (1 - RotX / RotL)) + Math.PI);
                                                }
                                                else
                                                {
                                                    SDX = (float)(2 * Math.Atan(RotY / RotL / (1 + RotX / RotL)));
                                                }
                                                angle = -SDX;
                                                SDX = (float)(RotL * tk_ZOOM * Math.Cos(angle));
                                                SDY = (float)(RotL * tk_ZOOM * Math.Sin(angle));
                                                SDX = cx + SDX;
                                                SDY = cy + SDY;
                                            }
                                            else  //normal
                                            {
                                                angle = (float)(-tkAngle - step * (tkSelPce + intPieceSelected + z));
                                                SDX = (float)(csX * tk_ZOOM * Math.Cos(angle) - csY * tk_ZOOM * Math.Sin(angle));
                                                SDY = (float)(csX * tk_ZOOM * Math.Sin(angle) + csY * tk_ZOOM * Math.Cos(angle));
                                                SDX = cx + SDX;
                                                SDY = cy + SDY;
                                            }
                                            if (sel.IsVisible((int)SDX, (int)SDY))
                                            {
                                                Accum(ref S_B, ref S_G, ref S_R, ref S_A, SrcArgs.Surface.GetBilinearSample(SDX, SDY));
                                            }
                                        }
                                        // When no sample passed the Accum filter, the pixel falls
                                        // back to its own source colour.
                                        if (count > 0) { DstArgs.Surface[x, y] = UnAccum(S_B, S_G, S_R, S_A); }
                                        else { DstArgs.Surface[x, y] = SrcArgs.Surface.GetBilinearSample(x, y); }
                                    }
                                }
                            }
                        }
                    }
                    // Lines are drawn after the pixel pass so they are not overwritten, and with
                    // HighQuality smoothing so their edges blend.
                    if (tkLines && tkBW > 0)
                    //Drawing lines after pixels to create antialiased edges.
                    {
                        DstArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        angle = (float)(tkAngle + step * (-.5));
                        A = (float)(size * Math.Cos(angle) + cx);
                        B = (float)(size * Math.Sin(angle) + cy);
                        // The outline uses the primary colour including its alpha, with a width of
                        // tkBW pixels.
                        System.Drawing.Pen ColorDraw = new System.Drawing.Pen(System.Drawing.Color.FromArgb((int)PC.A, (int)PC.R, (int)PC.G, (int)PC.B), tkBW);
                        ColorDraw.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                        ColorDraw.EndCap = System.Drawing.Drawing2D.LineCap.Round;
                        for (int k = 0; k < tkNbPce; k++)
                        {
                            float C = A;
                            float D = B;
                            angle = (float)(tkAngle + step * (k + .5));
                            float E = (float)(size * Math.Cos(angle) + cx);
                            float F = (float)(size * Math.Sin(angle) + cy);
                            A = E;
                            B = F;
                            // Uses the same piece test as the fill pass, so outlines appear only
                            // around the pieces that were filled.
                            if ((tkCut == 2 && ((k == 0 && tkSelPce == 0) || (k == tkNbPce - tkSelPce))) || tkCut != 2)
                            {
                                System.Drawing.PointF triPt1 = new System.Drawing.PointF(cx, cy);
                                System.Drawing.PointF triPt2 = new System.Drawing.PointF(C, D);
                                System.Drawing.PointF triPt3 = new System.Drawing.PointF(E, F);
                                System.Drawing.PointF[] curvePts = new System.Drawing.PointF[] { triPt1, triPt2, triPt3, };
                                DstArgs.Graphics.DrawPolygon(ColorDraw, curvePts);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts a sample only when its alpha is above 220 and it is not exactly the secondary
        /// colour. At most 100 samples of 255 sum to 25500, so the ints cannot overflow.
        /// </summary>
        public void Accum(ref int b, ref int g, ref int r, ref int a, ColorBgra pix)
        {
            if (pix.A > 220 && pix != SC)
            {
                count++;
                b += pix.B;
                g += pix.G;
                r += pix.R;
                a += pix.A;
            }
        }

        /// <summary>
        /// Integer averages truncate: a sum of 510 over 3 samples gives 170. With no samples the
        /// sums are zero, which yields a fully transparent pixel. count is reset here, ready for
        /// the next pixel.
        /// </summary>
        public ColorBgra UnAccum(int b, int g, int r, int a)
        {
            if (count == 0) { count = 1; }
            ColorBgra bga = ColorBgra.FromBgra
            (
                Utility.ClampToByte(b / count),
                Utility.ClampToByte(g / count),
                Utility.ClampToByte(r / count),
                Utility.ClampToByte(a / count)
            );
            count = 0;
            return bga;
        }
    }
}
