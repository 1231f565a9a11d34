namespace TELSABEX
{
    public static class SoldeLia
    {
        /// <summary>HSV (hue in degrees, saturation and value 0..1) as 32-bit ARGB, alpha from the mask.</summary>
        public static uint HSVtoRGB(double hue, float sat, float value = 1, uint alphaMask = 0xFF000000)
        {
            return PaintDotNet.Effects.CondHSAdjustment.ObnozoHSVtoRGB(hue, sat, value, 0).Bgra | alphaMask;
        }
    }
}
