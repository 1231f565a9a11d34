namespace DraleLia.Effects.EffectsLab
{
    using DraleLia.Resources;
    using PaintDotNet;
    using PaintDotNet.Effects;
    using System;
    using System.Drawing;
    using System.Reflection;

    [EffectCategory(EffectCategory.Effect), PluginSupportInfo(typeof(PluginSupportInfo))]
    public class EffectsLab : Effect
    {
        /// <summary>
        /// The name, icon and submenu come from static properties, so the support-info class can
        /// reuse the same name.
        /// </summary>
        public EffectsLab()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        public static string StaticName
        {
            get
            {
                return PluginResources.GetString("Effects.EffectsLab.Name");
            }
        }

        public static Bitmap StaticIcon
        {
            get
            {
                return (Bitmap)PluginResources.GetImage("EffectsLabIcon");
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return "Advanced";
            }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new EffectsLabConfigDialog();
        }

        protected override void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            base.OnSetRenderInfo(parameters, dstArgs, srcArgs);
            EffectsLabConfigToken token = (EffectsLabConfigToken)parameters;
            // The inner effect receives the nested token rather than the wrapper token, so it sees
            // only its own settings. The call is skipped when no effect is chosen.
            if (token.effect != null)
            {
                token.effect.SetRenderInfo(token.token, dstArgs, srcArgs);
            }
        }

        public override void Render(
            EffectConfigToken parameters,
            RenderArgs dstArgs,
            RenderArgs srcArgs,
            Rectangle[] rois,
            int startIndex,
            int length)
        {

            this.EnvironmentParameters.GetSelection(srcArgs.Bounds);
            EffectsLabConfigToken token = (EffectsLabConfigToken)parameters;
            if (token.effect != null)
            {
                // Each rectangle is passed to the inner effect as a one-element array with start 0
                // and length 1, so the mask pass below runs right after that rectangle is drawn
                // and covers only that rectangle.
                for (int j = startIndex; j < (startIndex + length); j++)
                {
                    Rectangle roi = rois[j];
                    token.effect.Render(token.token, dstArgs, srcArgs, new Rectangle[] { roi }, 0, 1);
                    for (int y = roi.Top; y < roi.Bottom; y++)
                    {
                        for (int x = roi.Left; x < roi.Right; x++)
                        {
                            // Rejected pixels are overwritten with the source, so the inner
                            // effect's output survives only where ShouldRenderPixel returns true.
                            if (!token.ShouldRenderPixel(x, y, srcArgs.Surface))
                            {
                                dstArgs.Surface[x, y] = srcArgs.Surface[x, y];
                            }
                        }
                    }
                }
            }
            else
            {
                // With no inner effect chosen, the destination rectangles get an exact copy of the
                // source, so the image appears unchanged.
                for (int i = startIndex; i < (startIndex + length); i++)
                {
                    Rectangle rect2 = rois[i];
                    for (int y = rect2.Top; y < rect2.Bottom; y++)
                    {
                        for (int x = rect2.Left; x < rect2.Right; x++)
                        {
                            dstArgs.Surface[x, y] = srcArgs.Surface[x, y];
                        }
                    }
                }
            }
        }
    }

    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "Alex Morgan";
            }
        }

        public string Copyright
        {
            get
            {
                // Requires the assembly to carry an AssemblyCopyrightAttribute; otherwise indexing
                // the empty array throws.
                return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                return EffectsLab.StaticName;
            }
        }

        public Version Version
        {
            get
            {
                return new Version(1, 1);
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forum.example/viewtopic.php?f=16&t=22521");
            }
        }
    }
}
