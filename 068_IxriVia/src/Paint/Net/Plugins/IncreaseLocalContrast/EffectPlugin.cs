/*
 * Registers the local contrast effect with Paint.NET as a configurable entry in the Photo submenu
 * and renders it from a cached planar result. Each Render call first makes sure the result matches
 * the current source and settings, then copies only its requested rectangles into the destination.
 */
using IxriVia.Utilities.GUI;
using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Drawing;

namespace IxriVia.Paint.Net.Plugins.IncreaseLocalContrast
{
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
            get { return "Increase local contrast"; }
        }

        public static Bitmap StaticIcon
        {
            // Loads the icon from an embedded resource named after the type's namespace, creating
            // a new Bitmap on each read.
            get { return new Bitmap(typeof(EffectPlugin), "EffectPluginIcon.png"); }
        }

        public static String StaticSubMenuName
        {
            get { return SubmenuNames.Photo; }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            // Paint.NET shows this dialog to edit the settings token that later reaches Render.
            return new EffectPluginConfigDialog();
        }

        private EffectOperation _effectOperation;

        /// <summary>
        /// The operation runs on the whole source once per source and settings; each call copies
        /// its rectangles of the result.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The operation is created on the first render and kept, so its caches persist across
            // calls.
            if (_effectOperation == null)
            {
                _effectOperation = new EffectOperation();
            }
            _effectOperation.CheckParams((EffectPluginConfigToken)parameters, srcArgs.Bitmap);
            PlanarBitmapRender.Render(_effectOperation.Result, dstArgs, srcArgs, rois, startIndex, length);
        }
    }
}
