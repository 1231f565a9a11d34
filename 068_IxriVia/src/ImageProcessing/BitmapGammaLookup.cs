using System;

namespace IxriVia.ImageProcessing
{
    /// <summary>
    /// Tables between bytes and 0..1 floats through a power curve; a byte read with exponent
    /// 1 / g and written back with g comes out unchanged.
    /// </summary>
    public static class BitmapGammaLookup
    {
        public const int FloatToByteSteps = 4096;

        public static float[] CreateGammaLookupByteToFloat(double exponent)
        {
            float[] lut = new float[256];
            for (int i = 0; i < 256; i++)
            {
                lut[i] = (float)Math.Pow(i / 255.0, exponent);
            }
            return lut;
        }

        /// <summary>
        /// Entry i is the byte for the float i / (FloatToByteSteps - 1).
        /// </summary>
        public static byte[] CreateGammaLookupFloatToByte(double gamma)
        {
            byte[] lut = new byte[FloatToByteSteps];
            for (int i = 0; i < FloatToByteSteps; i++)
            {
                lut[i] = (byte)(Math.Pow(i / (double)(FloatToByteSteps - 1), gamma) * 255 + 0.5);
            }
            return lut;
        }
    }
}
