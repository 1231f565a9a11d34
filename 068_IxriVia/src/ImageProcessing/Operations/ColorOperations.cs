/*
 * Provides in-place colour helpers on PlanarBitmap, each wrapping a BitmapOperation whose
 * DstBitmap is the bitmap itself, plus the operation classes behind grayscale, gamma and
 * saturation changes. The operations read SrcBitmap when it is set and otherwise work on DstBitmap
 * in place.
 */
namespace IxriVia.ImageProcessing.Operations
{
    public static class ColorExtensions
    {
        /// <summary>
        /// Gamma is assigned after the base Apply, so the bitmap's Gamma equals newGamma on return;
        /// updatePixels goes into ConvertPixels.
        /// </summary>
        public static void SetGamma(this PlanarBitmap bitmap, double newGamma, bool updatePixels)
        {
            SetGammaOperation operation = new SetGammaOperation();
            operation.DstBitmap = bitmap;
            operation.NewGamma = newGamma;
            operation.ConvertPixels = updatePixels;
            operation.Apply();
        }

        public static BitmapPlane ToGrayscalePlane(this PlanarBitmap bitmap)
        {
            return ConvertToGrayscaleOperation.ConvertToGrayscale(bitmap);
        }

        public static void ConvertToGrayscale(this PlanarBitmap bitmap)
        {
            ConvertToGrayscaleOperation operation = new ConvertToGrayscaleOperation();
            operation.DstBitmap = bitmap;
            operation.Apply();
        }

        public static void AdjustSaturation(this PlanarBitmap bitmap, float saturation)
        {
            SaturationOperation operation = new SaturationOperation();
            operation.DstBitmap = bitmap;
            operation.Saturation = saturation;
            operation.Apply();
        }
    }

    public partial class ConvertToGrayscaleOperation : BitmapOperation
    {
        public override void Apply()
        {
            // With a separate source, the destination is reset to three planes at the source
            // gamma; New keeps the existing plane objects when there are already three.
            if (this.SrcBitmap != null)
            {
                BitmapPlane result = ConvertToGrayscaleOperation.ConvertToGrayscale(this.SrcBitmap);
                DstBitmap.New(3,SrcBitmap.Gamma);
                DstBitmap.Planes[0].Assign(result);
                DstBitmap.Planes[1].Assign(result);
                // Planes 0 and 1 receive Assign of the gray plane while plane 2 holds the result
                // object itself, so all three carry the gray values.
                DstBitmap.Planes[2] = result;
            }
            else
            {
                BitmapPlane result = ConvertToGrayscaleOperation.ConvertToGrayscale(this.DstBitmap);
                DstBitmap.Planes[0].Assign(result);
                DstBitmap.Planes[1].Assign(result);
                DstBitmap.Planes[2] = result;
            }
        }
    }

    public class SetGammaOperation : BitmapOperation
    {
        public double NewGamma = 2.2;
        public bool ConvertPixels = true;

        private double _oldGamma;

        public override void Apply()
        {
            if (this.SrcBitmap != null)
            {
                // The old gamma is captured before base.Apply runs, from the source if there is
                // one and otherwise from the destination being changed.
                _oldGamma = this.SrcBitmap.Gamma;
            }
            else
            {
                _oldGamma = this.DstBitmap.Gamma;
            }

            base.Apply();

            // Setting Gamma on the destination also drops its cached lookup tables when the value
            // differs.
            DstBitmap.Gamma = this.NewGamma;
        }
    }

    public class SaturationOperation : BitmapOperation
    {
        public float Saturation = 1;

        BitmapPlane _grayPlane = null;

        public override void Apply()
        {
            // The gray plane is computed once and reused across Apply calls until SourceChanged
            // clears it.
            if (_grayPlane == null)
            {
                if (SrcBitmap != null)
                {
                    _grayPlane = SrcBitmap.ToGrayscalePlane();
                }
                else
                {
                    _grayPlane = DstBitmap.ToGrayscalePlane();
                }
            }

            base.Apply();
        }

        public override void SourceChanged()
        {
            _grayPlane = null;
        }
    }

}
