using IxriVia.ImageProcessing;
using IxriVia.ImageProcessing.Operations;
using System;
using System.Drawing;

namespace IxriVia.Paint.Net.Plugins.Texturize
{
    /// <summary>
    /// Caches the converted source bitmap and the last parameters, so the texturize operation runs
    /// again only when one of them changes.
    /// </summary>
    class EffectOperation
    {
        TexturizeOperation _operation = new TexturizeOperation();

        EffectPluginConfigToken _param = null;

        Bitmap _srcBitmap = null;

        public void CheckParams(EffectPluginConfigToken param, Bitmap srcBitmap)
        {
            // This is a reference comparison. A new Bitmap object counts as a new source even with
            // the same pixels, while pixels changed in the same object do not.
            if (_srcBitmap != srcBitmap)
            {
                // Clearing _param forces the block below to apply again to the new source, even
                // when the parameters are unchanged.
                _param = null;

                _operation.SrcBitmap = new PlanarBitmap();
                _operation.SrcBitmap.Gamma = 1;
                _operation.SrcBitmap.Assign(srcBitmap);
                _operation.SourceChanged();

                _srcBitmap = srcBitmap;

                // DstBitmap is created once and then reused for later sources.
                if (_operation.DstBitmap == null)
                {
                    _operation.DstBitmap = new PlanarBitmap();
                }
            }

            if (_param == null || !_param.Equals(param))
            {
                _param = param.Clone() as EffectPluginConfigToken;

                // No texture bitmap means the generated pixel texture. TextureScale resizes the
                // texture tile before it is repeated over the image.
                PlanarBitmap texture;
                if (_param.Texture == null)
                {
                    texture = TextureGenerator.TextureBitmap(TextureGenerator.CreatePixelTexture(10, 10));
                }
                else
                {
                    texture = new PlanarBitmap();
                    texture.Gamma = 1;
                    texture.Assign(_param.Texture);
                }
                if (_param.TextureScale != 1)
                {
                    // Adding 0.5 rounds to the nearest size: width 10 at scale 0.25 gives 3.
                    // Math.Max keeps at least 1, so scale 0.04 gives 1 rather than 0.
                    texture.ResizeBilinear(Math.Max(1, (int)(texture.Width * _param.TextureScale + 0.5f)),
                                           Math.Max(1, (int)(texture.Height * _param.TextureScale + 0.5f)));
                }
                _operation.Texture = texture;
                _operation.TextureScaleMethod = _param.TextureScaleMethod;
                _operation.DX = _param.DX;
                _operation.DY = _param.DY;
                _operation.Amplitude = _param.Amplitude;
                // Apply runs only after a source or parameter change; otherwise Result returns the
                // previous output.
                _operation.Apply();
            }
        }

        public PlanarBitmap Result
        {
            get { return _operation.DstBitmap; }
        }
    }
}
