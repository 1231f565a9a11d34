using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Drawing;

namespace IxriVia.Paint.Net.Plugins.Texturize
{
    /// <summary>
    /// Registers the effect under the Artistic submenu; the dialog picks the texture and relief.
    /// </summary>
    public class EffectPlugin : Effect
    {
        public EffectPlugin()
            : base(StaticName,
                   StaticIcon,
                   StaticSubMenuName,
                   EffectFlags.Configurable)
        {
        }

        public static String StaticName
        {
            get { return "Texturize"; }
        }

        public static Bitmap StaticIcon
        {
            // Each read builds a new Bitmap from an embedded resource. It is looked up in this
            // type's assembly under the type's namespace followed by the name.
            get { return new Bitmap(typeof(EffectPlugin), "EffectPluginIcon.png"); }
        }

        public static String StaticSubMenuName
        {
            get { return SubmenuNames.Artistic; }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new EffectPluginConfigDialog();
        }

        private EffectOperation _effectOperation;

        /// <summary>
        /// ShowOriginal copies the source; otherwise the texturized result of the whole source is
        /// copied into the rectangles.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            var token = (EffectPluginConfigToken)parameters;
            if (token.ShowOriginal)
            {
                // Only rois[startIndex] through rois[startIndex + length - 1] belong to this call.
                for (int i = startIndex; i < startIndex + length; i++)
                {
                    dstArgs.Surface.CopySurface(srcArgs.Surface, rois[i]);
                }
                return;
            }
            // The operation is kept across Render calls, so its cached source and result are
            // reused.
            if (_effectOperation == null)
            {
                _effectOperation = new EffectOperation();
            }
            // This runs on every call but recomputes only when the token or source bitmap has
            // changed. Each batch of rectangles therefore copies from the same whole-image result.
            _effectOperation.CheckParams(token, srcArgs.Bitmap);
            PlanarBitmapRender.Render(_effectOperation.Result, dstArgs, srcArgs, rois, startIndex, length);
        }
    }
}
