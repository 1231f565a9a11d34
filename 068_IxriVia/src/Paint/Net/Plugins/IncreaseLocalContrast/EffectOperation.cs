/*
 * Keeps one IncreaseLocalContrastOperation per instance and reruns it only when the source bitmap
 * object or the settings change. CheckParams must run before Result is read, since it creates the
 * destination bitmap and fills it.
 */
using IxriVia.ImageProcessing;
using IxriVia.ImageProcessing.Operations;
using System;
using System.Drawing;

namespace IxriVia.Paint.Net.Plugins.IncreaseLocalContrast
{
    class EffectOperation
    {
        IncreaseLocalContrastOperation _operation = new IncreaseLocalContrastOperation();

        EffectPluginConfigToken _param = null;

        Bitmap _srcBitmap = null;

        public void CheckParams(EffectPluginConfigToken param, Bitmap srcBitmap)
        {
            // A reference comparison: a different Bitmap object is copied into a fresh planar
            // source at gamma 1, so the bytes go in without a lookup table, and the cleared
            // settings force a rerun below.
            if (_srcBitmap != srcBitmap)
            {
                _param = null;

                _operation.SrcBitmap = new PlanarBitmap();
                _operation.SrcBitmap.Gamma = 1;
                _operation.SrcBitmap.Assign(srcBitmap);
                _operation.SourceChanged();

                _srcBitmap = srcBitmap;

                if (_operation.DstBitmap == null)
                {
                    _operation.DstBitmap = new PlanarBitmap();
                }
            }

            if (_param == null || !_param.Equals(param))
            {
                // A clone is stored so that later changes to the caller's token still compare as
                // different.
                _param = param.Clone() as EffectPluginConfigToken;

                // FilterSize is a fraction of the image diagonal: 0.05 on a 3000 by 4000 image,
                // whose diagonal is 5000, gives 250.
                _operation.FilterSize = (float)(_param.FilterSize * Math.Sqrt(_srcBitmap.Width * _srcBitmap.Width +
                                                                              _srcBitmap.Height * _srcBitmap.Height));
                _operation.MaxContrast = _param.MaxContrast;
                _operation.Apply();
            }
        }

        public PlanarBitmap Result
        {
            get { return _operation.DstBitmap; }
        }
    }
}
