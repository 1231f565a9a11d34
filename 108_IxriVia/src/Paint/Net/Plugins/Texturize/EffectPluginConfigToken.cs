/*
 * Holds the texturize plugin's settings and lets the host clone and compare them. The copy
 * constructor duplicates every field for Clone. Equals compares only the numeric and enum
 * settings.
 */
using PaintDotNet.Effects;
using System.Drawing;
using IxriVia.ImageProcessing.Operations;

namespace IxriVia.Paint.Net.Plugins.Texturize
{
    public class EffectPluginConfigToken : PaintDotNet.Effects.EffectConfigToken
    {
        public bool ShowOriginal;
        public int DX = 1;
        public int DY = 1;
        /// <summary>
        /// These defaults differ from TexturizeOperation's, which uses Amplitude 0.5 and Mirror
        /// scaling.
        /// </summary>
        public float Amplitude = 1f;
        public float TextureScale = 1f;
        public Bitmap Texture = null;
        public int TextureID = 0;
        public TexturizeOperation.TextureScaleMethods TextureScaleMethod = TexturizeOperation.TextureScaleMethods.Duplicate;

        public EffectPluginConfigToken()
        {

        }
        protected EffectPluginConfigToken(EffectPluginConfigToken copyMe)
            : base(copyMe)
        {
            ShowOriginal = copyMe.ShowOriginal;
            DX = copyMe.DX;
            DY = copyMe.DY;
            Amplitude = copyMe.Amplitude;
            TextureScale = copyMe.TextureScale;
            // Bitmap is a reference type, so the clone shares the same texture object.
            Texture = copyMe.Texture;
            TextureID = copyMe.TextureID;
            TextureScaleMethod = copyMe.TextureScaleMethod;
        }

        public override object Clone()
        {
            return new EffectPluginConfigToken(this);
        }
        public bool Equals(EffectPluginConfigToken other)
        {
            // ShowOriginal and the Texture bitmap are not compared, so tokens differing only in
            // those count as equal.
            if (other == null
                || DX != other.DX || DY != other.DY
                || TextureScale != other.TextureScale || Amplitude != other.Amplitude
                || TextureID != other.TextureID || TextureScaleMethod != other.TextureScaleMethod)
            {
                return false;
            }
            return true;
        }
    }
}
