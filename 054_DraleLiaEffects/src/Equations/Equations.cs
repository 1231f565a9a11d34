namespace DraleLia.Effects.Equations
{
    using DraleLia.Resources;
    using PaintDotNet;
    using PaintDotNet.Effects;
    using System;
    using System.Drawing;
    using System.Reflection;

    [EffectCategory(EffectCategory.Effect)]
    [PluginSupportInfo(typeof(PluginSupportInfo))]
    public class Equations : Effect
    {
        public Equations()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        public static string StaticName
        {
            get
            {
                return PluginResources.GetString("Effects.Equations.Name");
            }
        }

        public static Bitmap StaticIcon
        {
            get
            {
                return (Bitmap)PluginResources.GetImage("EquationsIcon");
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return PaintDotNet.Effects.SubmenuNames.Render;
            }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new EquationsConfigDialog();
        }

        public override void Render(
            EffectConfigToken parameters,
            RenderArgs dstArgs,
            RenderArgs srcArgs,
            Rectangle[] rois,
            int startIndex,
            int length)
        {
            EquationsConfigToken token = (EquationsConfigToken)parameters;
            Effect userScriptObject = token.UserScriptObject;
            // When no script object is set, the destination rectangles are left as the host
            // supplied them.
            if (userScriptObject != null)
            {
                // This is assigned before every call, so the script works with the same
                // environment parameters as this run of the effect.
                userScriptObject.EnvironmentParameters = EnvironmentParameters;
                try
                {
                    userScriptObject.Render(null, dstArgs, srcArgs, rois, startIndex, length);
                }
                catch (Exception exception)
                {
                    // The failure path copies the full surface, not just these rectangles. It also
                    // clears UserScriptObject so the failing script is not run again on later
                    // calls.
                    token.LastExceptions.Add(exception);
                    dstArgs.Surface.CopySurface(srcArgs.Surface);
                    token.UserScriptObject = null;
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
                return ((AssemblyCopyrightAttribute)base.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                return Equations.StaticName;
            }
        }

        public Version Version
        {
            get
            {
                return new Version(2, 2);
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
