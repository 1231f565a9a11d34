/*
 * A Paint.NET blur effect whose strength depends on each pixel's distance from a movable centre.
 * OnCreatePropertyCollection declares the settings, and OnCreateConfigUI labels them in French or
 * English and puts the source image under the offset picker. OnSetRenderInfo copies the chosen
 * values into private fields, and OnRender reads only those fields, so it must run after
 * OnSetRenderInfo. OnRender turns each pixel's distance into a blur radius and passes it to
 * BlurPixel, which averages the neighbours using the weights from CreateGaussianBlurRow.
 */
namespace GradientBlurEffect
{
    using PaintDotNet;
    using PaintDotNet.Effects;
    using PaintDotNet.IndirectUI;
    using PaintDotNet.PropertySystem;
    using System.Collections.Generic;
    /// <summary>
    /// Flou en forme de cercle(radial) ou ellipse(oblong),carré(squarish) ou rectangle(elongated), différence d'horizontale(horizontal), différence verticale(vertical)
    /// </summary>
    public sealed class GradientBlurFx : PropertyBasedEffect
    {

        /// <summary>
        /// Largest blur radius in pixels, reached at the blurred distance; the property limits it
        /// to 0 through 200.
        /// </summary>
        private int iBlurAmount;
        /// <summary>
        /// Distance up to which pixels stay sharp, in the same units as dist in OnRender.
        /// </summary>
        private int iUnbRadius;
        /// <summary>
        /// Distance from which the full blur applies; if it is not greater than iUnbRadius, the
        /// ramp jumps straight from 0 to 1 at iUnbRadius.
        /// </summary>
        private int iBluRadius;
        /// <summary>
        /// Integer value of the ChoiceList entry: OnRender treats 0 as circle, 1 as square, 2 as
        /// horizontal and any other value as vertical.
        /// </summary>
        private int iBlurMode;
        /// <summary>
        /// Centre shift with each component in -1..1, as a fraction of half the selection's width
        /// or height.
        /// </summary>
        private Pair<double, double> offset;
        /// <summary>
        /// When set, horizontal distances are scaled by the selection's height/width ratio, so the
        /// shapes stretch to fit the selection.
        /// </summary>
        private bool DistM;
        /// <summary>
        /// Inverts the ramp, so the centre is blurred and the far area stays sharp.
        /// </summary>
        private bool SwapB;
        /// <summary>
        /// When set, pixels lying on either distance are painted in the primary colour instead of
        /// being blurred.
        /// </summary>
        private bool Bord;

        public static System.Drawing.Bitmap StaticImage
        {
            get
            {
                return GradientBlur.Resource.Icon;
            }
        }

        /// <summary>
        /// Read once when the class is first used, so the language of the name and labels stays
        /// fixed for the process; the French texts appear only when this English name equals
        /// exactly "French".
        /// </summary>
        public static string CICC = System.Globalization.CultureInfo.CurrentUICulture.EnglishName;

        public static string StaticName
        {

            get
            {
                if(CICC=="French"){
                return "Flou dégradé"; /// on retourne le nom de l'effet selon la langue
                }
            else
                {
                    return "Gradient Blur";
                }
            
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Blurs; /// on flou dans le menu flou
            }
        }

        /// <summary>
        /// Registers the effect in the blur submenu with the Configurable flag, which makes
        /// Paint.NET show the dialog built by OnCreateConfigUI.
        /// </summary>
        public GradientBlurFx()
             : base(StaticName,  StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        public enum PropertyNames
        {
            BlurAmount, // int
            Offset, // Vecteur double des corrdonnées du point d'origine(centre),
            UnbRadius, //diamère net en pixels
            BluRadius, //diamère flou en pixels
            BlurMode, // choix de la forme du flou,cesp cercle ou ellipse,carré ou rectangle, etc
            DistMode,
            SwapBlur,
            Borders
           }

        /// <summary>
        /// The order matters: OnRender switches on the cast integer, so inserting or reordering
        /// entries changes which shape each choice draws.
        /// </summary>
        public enum ChoiceList
        {
            circle, //0
            square, //1
            horiz, //2
            vertic, //3
    }

    protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // The default (0,0) puts the centre in the middle of the selection; -1 and +1 reach
            // its left/top and right/bottom edges.
            props.Add(new DoubleVectorProperty(PropertyNames.Offset,
                                                 Pair.Create(0.0, 0.0),
                                                 Pair.Create(-1.0, -1.0),
                                                 Pair.Create(+1.0, +1.0)));

            //// barres de glissement des paramètres de forme, diamètres,/ largeurs

            props.Add(new Int32Property(PropertyNames.BlurAmount, 10, 0,200));  //la valeur du flou radial

            props.Add(new Int32Property(PropertyNames.UnbRadius, 150, 0, 4000));  //valeur du diamètre minimum

            props.Add(new Int32Property(PropertyNames.BluRadius, 200, 0,4000));  //valeur du diamètre maximum

            props.Add(StaticListChoiceProperty.CreateForEnum<ChoiceList>(PropertyNames.BlurMode, ChoiceList.circle, false));  // menu déroulant des formes

            props.Add(new BooleanProperty(PropertyNames.DistMode, false)); //Distance à prendre du centre ou bord 

            props.Add(new BooleanProperty(PropertyNames.SwapBlur, false)); //inverser le flou 

            props.Add(new BooleanProperty(PropertyNames.Borders, false));  //montrer les lignes de guidage

            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);
            PropertyControlInfo pv;

            // Both branches set the same labels and the same drop-down and differ only in their
            // texts, so any new property needs labels in each branch.
            if(CICC=="French"){

            configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Déplacement du centre X,Y");
            configUI.SetPropertyControlValue(PropertyNames.BlurAmount, ControlInfoPropertyNames.DisplayName, "Rayon de flou");
            configUI.SetPropertyControlValue(PropertyNames.UnbRadius, ControlInfoPropertyNames.DisplayName, "Distance nette");
            configUI.SetPropertyControlValue(PropertyNames.BluRadius, ControlInfoPropertyNames.DisplayName, "Distance flouttée");
            configUI.SetPropertyControlValue(PropertyNames.BlurMode, ControlInfoPropertyNames.DisplayName, "Choisissez la forme");
            configUI.SetPropertyControlType(PropertyNames.BlurMode, PropertyControlType.DropDown);
            pv = configUI.FindControlForPropertyName(PropertyNames.BlurMode);
            pv.SetValueDisplayName(ChoiceList.circle, "Cercle/Ellipse");
            pv.SetValueDisplayName(ChoiceList.square, "Carré/Rectangle");
            pv.SetValueDisplayName(ChoiceList.horiz, "Horizontal");
            pv.SetValueDisplayName(ChoiceList.vertic, "Vertical");

            configUI.SetPropertyControlValue(PropertyNames.DistMode, ControlInfoPropertyNames.DisplayName, "Mode Distance");
            configUI.SetPropertyControlValue(PropertyNames.DistMode, ControlInfoPropertyNames.Description, "OFF=depuis le centre(cercle)\nON=depuis le bord(ellipse)");
            configUI.SetPropertyControlValue(PropertyNames.SwapBlur, ControlInfoPropertyNames.DisplayName, "Inverser le sens du flou");
            configUI.SetPropertyControlValue(PropertyNames.SwapBlur, ControlInfoPropertyNames.Description, "OFF=depuis le centre(normal)\nON=depuis le bord(inversé)");
            configUI.SetPropertyControlValue(PropertyNames.Borders, ControlInfoPropertyNames.DisplayName, ""); //pas de nom pour la case à cocher
            configUI.SetPropertyControlValue(PropertyNames.Borders, ControlInfoPropertyNames.Description, "Montrer les lignes de guidage");
            }
            else
            {  // partie Anglaise si la langue système n'est pas le français
                configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "X,Y Offset of the center");
            configUI.SetPropertyControlValue(PropertyNames.BlurAmount, ControlInfoPropertyNames.DisplayName, "Blur amount");
            configUI.SetPropertyControlValue(PropertyNames.UnbRadius, ControlInfoPropertyNames.DisplayName, "Unblurred distance");
            configUI.SetPropertyControlValue(PropertyNames.BluRadius, ControlInfoPropertyNames.DisplayName, "Blurred distance");
            configUI.SetPropertyControlValue(PropertyNames.BlurMode, ControlInfoPropertyNames.DisplayName, "Choose the shape of blur");
            configUI.SetPropertyControlType(PropertyNames.BlurMode, PropertyControlType.DropDown);
            pv = configUI.FindControlForPropertyName(PropertyNames.BlurMode);
            pv.SetValueDisplayName(ChoiceList.circle, "Circle/Ellipse");
            pv.SetValueDisplayName(ChoiceList.square, "Square/Rectangle");
            pv.SetValueDisplayName(ChoiceList.horiz, "Horizontal");
            pv.SetValueDisplayName(ChoiceList.vertic, "Vertical");

            configUI.SetPropertyControlValue(PropertyNames.DistMode, ControlInfoPropertyNames.DisplayName, "Distance Mode");
            configUI.SetPropertyControlValue(PropertyNames.DistMode, ControlInfoPropertyNames.Description, "OFF=from the center(circle)\nON=from the edge(ellipse)");
            configUI.SetPropertyControlValue(PropertyNames.SwapBlur, ControlInfoPropertyNames.DisplayName, "Invert the blur direction");
            configUI.SetPropertyControlValue(PropertyNames.SwapBlur, ControlInfoPropertyNames.Description, "OFF=from the center(normal)\nON=from the edge(inverted)");
            configUI.SetPropertyControlValue(PropertyNames.Borders, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(PropertyNames.Borders, ControlInfoPropertyNames.Description, "Show guide lines");
            }

           // The source image becomes the backdrop of the Offset control, so the user picks the
           // centre by pointing at the picture itself.
           Surface s = this.EnvironmentParameters.SourceSurface; // récupère l'image source
            System.Drawing.Bitmap bmpSource = s.CreateAliasedBitmap(); // convertit en bitmap
            ImageResource preview = ImageResource.FromImage(bmpSource); // crée l'image de prévisualisation
           
            configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.StaticImageUnderlay, preview);

            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // OnRender works on batches of rectangles and reads only these fields, so every
            // setting must be copied here first.
            iBlurAmount = newToken.GetProperty<Int32Property>(PropertyNames.BlurAmount).Value;

            iUnbRadius = newToken.GetProperty<Int32Property>(PropertyNames.UnbRadius).Value;

            iBluRadius = newToken.GetProperty<Int32Property>(PropertyNames.BluRadius).Value;

            // The enum is stored as an int so that the switch in OnRender can test 0, 1 and 2.
            iBlurMode = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.BlurMode).Value; 

            offset = newToken.GetProperty<DoubleVectorProperty>(PropertyNames.Offset).Value;

            DistM = newToken.GetProperty<BooleanProperty>(PropertyNames.DistMode).Value;

            SwapB = newToken.GetProperty<BooleanProperty>(PropertyNames.SwapBlur).Value;

            Bord = newToken.GetProperty<BooleanProperty>(PropertyNames.Borders).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Blurs each pixel with a radius that grows from 0 at the unblurred distance to
        /// BlurAmount at the blurred distance, measured from the centre (the selection's middle
        /// moved by Offset) as a circle, a square, a horizontal or a vertical band. With DistMode
        /// the distance follows the selection's proportions (ellipse, rectangle); SwapBlur turns
        /// the ramp round, and Borders draws the two distances in the primary colour.
        /// </summary>
        protected override void OnRender(System.Drawing.Rectangle[] rois, int startIndex, int length)
        {
            Surface src = SrcArgs.Surface;
            Surface dst = DstArgs.Surface;
            // The centre and the proportions come from the selection's bounding box, not from the
            // whole image.
            System.Drawing.Rectangle sel = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            // Example: a selection starting at x=0 with width 200 and offset 0.5 gives cx = 0 +
            // 100 × 1.5 = 150.
            double cx = sel.Left + sel.Width / 2.0 * (1 + offset.First);
            double cy = sel.Top + sel.Height / 2.0 * (1 + offset.Second);
            // Example: a 400×200 selection gives aspect 0.5, so a pixel 200 px to the side counts
            // as 100, and a circle becomes an ellipse twice as wide as it is high; Max(1, ...)
            // avoids a division by zero for an empty selection.
            double aspect = DistM ? (double)sel.Height / System.Math.Max(1, sel.Width) : 1.0;
            ColorBgra guide = EnvironmentParameters.PrimaryColor;

            for (int i = startIndex; i < startIndex + length; ++i)
            {
                System.Drawing.Rectangle rect = rois[i];
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        // Only the horizontal distance is scaled, so with DistMode on, both radii
                        // are measured in vertical pixels.
                        double dx = System.Math.Abs(x - cx) * aspect;
                        double dy = System.Math.Abs(y - cy);
                        double dist;
                        // Circle uses the Euclidean distance and square uses the larger of the two
                        // axis distances. Horizontal uses only the vertical distance, so its bands
                        // run horizontally, and vertical uses only the horizontal distance.
                        switch (iBlurMode)
                        {
                            case 0: dist = System.Math.Sqrt(dx * dx + dy * dy); break;
                            case 1: dist = System.Math.Max(dx, dy); break;
                            case 2: dist = dy; break;
                            default: dist = dx; break;
                        }

                        // A guide pixel is any pixel within half a pixel of either distance. It
                        // gets the primary colour, is not blurred, and is drawn the same way
                        // whatever SwapBlur is set to.
                        if (Bord && (System.Math.Abs(dist - iUnbRadius) < 0.5 || System.Math.Abs(dist - iBluRadius) < 0.5))
                        {
                            dst[x, y] = guide;
                            continue;
                        }

                        // The ramp is linear between the two distances. The middle branch runs
                        // only when iUnbRadius < dist < iBluRadius, so its divisor is never zero.
                        // Example: distances 150 and 200 with dist 175 give 0.5, and BlurAmount 10
                        // then gives radius 5.
                        double ramp = dist <= iUnbRadius ? 0 : dist >= iBluRadius ? 1 : (dist - iUnbRadius) / (iBluRadius - iUnbRadius);
                        if (SwapB)
                        {
                            ramp = 1 - ramp;
                        }
                        // Math.Round uses banker's rounding by default, so a product of 2.5
                        // becomes radius 2.
                        dst[x, y] = BlurPixel(src, x, y, (int)System.Math.Round(ramp * iBlurAmount));
                    }
                }
            }
        }

        /// <summary>
        /// The pixel blurred with the weights of CreateGaussianBlurRow in both directions, each
        /// neighbour weighted by its alpha; neighbours outside the image are left out.
        /// </summary>
        private static ColorBgra BlurPixel(Surface src, int x, int y, int radius)
        {
            // Radius 0 returns the source pixel unchanged, which is what keeps the inner area
            // sharp.
            if (radius <= 0)
            {
                return src[x, y];
            }
            // Example: radius 2 gives row weights 16, 32, 48, 32, 16, and the weight of each 2-D
            // sample is its row weight times its column weight.
            int[] w = CreateGaussianBlurRow(radius);
            long b = 0, g = 0, r = 0, a = 0, wsum = 0;
            // Each call reads up to (2r+1)² pixels, which is 160,801 at the largest radius of 200,
            // so the cost grows with the square of the radius.
            for (int j = -radius; j <= radius; ++j)
            {
                int sy = y + j;
                // Rows and columns outside the image are also left out of wsum, so edge pixels are
                // averaged only over the neighbours that exist.
                if (sy < 0 || sy >= src.Height)
                {
                    continue;
                }
                for (int k = -radius; k <= radius; ++k)
                {
                    int sx = x + k;
                    if (sx < 0 || sx >= src.Width)
                    {
                        continue;
                    }
                    ColorBgra c = src.GetPointUnchecked(sx, sy);
                    // The long accumulators cannot overflow: the centre weight is at most 16 × 201
                    // = 3216, so one sample adds at most 3216² × 255 × 255 ≈ 6.7e11, and 160,801
                    // samples stay near 1.1e17.
                    long wt = (long)w[j + radius] * w[k + radius];
                    // Colour is also weighted by alpha, so transparent neighbours do not pull the
                    // result toward their RGB values; a holds the sum of weight × alpha.
                    long wa = wt * c.A;
                    b += wa * c.B;
                    g += wa * c.G;
                    r += wa * c.R;
                    a += wa;
                    wsum += wt;
                }
            }
            // When every neighbour is fully transparent there is no colour to average, and
            // dividing by a would fail.
            if (a == 0)
            {
                return ColorBgra.TransparentBlack;
            }
            // Adding half the divisor before dividing rounds to the nearest value. The colour is
            // the alpha-weighted mean, and alpha is the plain weighted mean of the neighbours'
            // alpha.
            return ColorBgra.FromBgra((byte)((b + a / 2) / a), (byte)((g + a / 2) / a), (byte)((r + a / 2) / a), (byte)((a + wsum / 2) / wsum));
        }

        /// <summary>
        /// Weights rise linearly toward the centre, so amount 3 gives 16, 32, 48, 64, 48, 32, 16;
        /// on the last pass both writes land on the centre cell with the same value.
        /// </summary>
        public static int[] CreateGaussianBlurRow(int amount)
        {
            int i;
            int length = 1 + (amount * 2);
            int[] dst = new int[length];

            for (i = 0; i <= amount; ++i)
            {
                dst[i] = (16 * (i + 1));
                dst[(dst.Length - i) - 1] = dst[i];
            }
            // poids croissants (x16) jusqu'au centre, symétriques
            return dst;
        }

    }
}
