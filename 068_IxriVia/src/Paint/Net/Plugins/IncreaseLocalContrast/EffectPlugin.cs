using IxriVia.Utilities.GUI;
using PaintDotNet.Effects;
using System;
using System.Drawing;

namespace IxriVia.Paint.Net.Plugins.IncreaseLocalContrast
{
    /// <summary>
    /// Registers the effect under the Photo submenu. Configurable means Paint.NET opens the dialog
    /// created below.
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
            get { return "Increase local contrast"; }
        }

        public static Bitmap StaticIcon
        {
            // A new Bitmap is loaded from the embedded resource on every access.
            get { return new Bitmap(typeof(EffectPlugin), "EffectPluginIcon.png"); }
        }

        public static String StaticSubMenuName
        {
            get { return SubmenuNames.Photo; }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new EffectPluginConfigDialog();
        }

        private EffectOperation _effectOperation;
    }
}
