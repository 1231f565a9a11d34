namespace DraleLia.Effects.SelectivePalette
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using DraleLia.Common.Drawing;
    using DraleLia.Resources;
    using PaintDotNet;
    using PaintDotNet.Effects;

    [EffectCategory(EffectCategory.Effect)]
    [PluginSupportInfo(typeof(PluginSupportInfo))]
    public class SelectivePalette : Effect
    {
        /// <summary>
        /// The static members feed the base constructor, so the menu entry and the support info
        /// show the same localized name.
        /// </summary>
        public SelectivePalette()
            : base(SelectivePalette.StaticName, SelectivePalette.StaticIcon, SelectivePalette.StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        public static string StaticName
        {
            get { return PluginResources.GetString("Effects.SelectivePalette.Name"); }
        }

        public static Bitmap StaticIcon
        {
            get { return (Bitmap)PluginResources.GetImage("SelectivePaletteIcon"); }
        }

        public static string StaticSubMenuName
        {
            get { return "Color"; }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new SelectivePaletteConfigDialog();
        }

        /// <summary>
        /// Handles rois from startIndex up to startIndex + length - 1; for example startIndex 4 and
        /// length 3 renders rois 4, 5 and 6.
        /// </summary>
        public override unsafe void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            SelectivePalateConfigToken token = (SelectivePalateConfigToken)parameters;

            // An empty palette has nothing to map onto, so the destination becomes an exact copy
            // of the source.
            if (token.Colors.Length == 0)
            {
                for (int i = startIndex; i < startIndex + length; ++i)
                {
                    Rectangle roi = rois[i];

                    for (int y = roi.Top; y < roi.Bottom; ++y)
                    {
                        // The unchecked accessors skip bounds tests, so each roi must lie inside
                        // both surfaces.
                        for (int x = roi.Left; x < roi.Right; ++x)
                        {
                            *(dstArgs.Surface.GetPointAddressUnchecked(x, y)) = srcArgs.Surface.GetPointUnchecked(x, y);
                        }
                    }
                }

                return;
            }

            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle roi = rois[i];

                // Each region goes whole to DitherOps together with the palette and the dither
                // method.
                DitherOps.Render(dstArgs.Surface, srcArgs.Surface, roi, token.Colors, token.DitherMethod);
            }
        }
    }

    public class PluginSupportInfo : IPluginSupportInfo   
    {
        public string Author
        {
            get { return "Sam Porter"; }
        }

        public string Copyright
        {
            // Reads the first AssemblyCopyrightAttribute; indexing element 0 throws if the
            // assembly declares none.
            get { return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright; }
        }

        public string DisplayName
        {
            get { return SelectivePalette.StaticName; }
        }

        public Version Version
        {
            get { return new Version(1, 3); }
        }

        public Uri WebsiteUri
        {
            get { return new Uri("http://paintdotnet.forumer.com/viewtopic.php?f=16&t=22521"); }
        }
    }
}
