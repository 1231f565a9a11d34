// Stand-in for the host editor's API: the effect base class and what the host hands an effect.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
    [Flags]
    public enum EffectFlags
    {
        None = 0,
        Configurable = 1,
        SingleThreaded = 2
    }

    /// <summary>How the host runs an effect (older form of EffectFlags).</summary>
    [Flags]
    public enum EffectDirectives
    {
        None = 0,
        Configurable = 1,
        SingleThreaded = 2
    }

    public enum EffectCategory
    {
        Effect,
        Adjustment,
        DoNotDisplay
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class EffectCategoryAttribute : Attribute
    {
        public EffectCategoryAttribute(EffectCategory category)
        {
            Category = category;
        }

        public EffectCategory Category { get; private set; }
    }

    public static class SubmenuNames
    {
        public const string Artistic = "Artistic";
        public const string Blurs = "Blurs";
        public const string Distort = "Distort";
        public const string Noise = "Noise";
        public const string Photo = "Photo";
        public const string Render = "Render";
        public const string Stylize = "Stylize";
    }

    /// <summary>What the host tells an effect about the document: colours and the selection.</summary>
    public sealed class EffectEnvironmentParameters
    {
        private readonly PdnRegion selection;

        public EffectEnvironmentParameters(ColorBgra primaryColor, ColorBgra secondaryColor, int brushWidth, PdnRegion selection, Surface sourceSurface)
        {
            PrimaryColor = primaryColor;
            SecondaryColor = secondaryColor;
            BrushWidth = brushWidth;
            this.selection = selection;
            SourceSurface = sourceSurface;
        }

        public ColorBgra PrimaryColor { get; private set; }
        public ColorBgra SecondaryColor { get; private set; }
        public int BrushWidth { get; private set; }
        public Surface SourceSurface { get; private set; }

        /// <summary>The selection, or the whole bounding rectangle when nothing is selected.</summary>
        public PdnRegion GetSelection(Rectangle boundingRect)
        {
            return selection ?? new PdnRegion(boundingRect);
        }
    }

    public abstract class Effect
    {
        private readonly string name;
        private readonly Image image;
        private readonly string subMenuName;
        private readonly EffectFlags effectFlags;

        public Effect(string name, Image image)
            : this(name, image, null, EffectFlags.None)
        {
        }

        public Effect(string name, Image image, bool isConfigurable)
            : this(name, image, null, isConfigurable ? EffectFlags.Configurable : EffectFlags.None)
        {
        }

        public Effect(string name, Image image, EffectFlags effectFlags)
            : this(name, image, null, effectFlags)
        {
        }

        public Effect(string name, Image image, string subMenuName, bool isConfigurable)
            : this(name, image, subMenuName, isConfigurable ? EffectFlags.Configurable : EffectFlags.None)
        {
        }

        public Effect(string name, Image image, string subMenuName, EffectDirectives directives, bool isConfigurable)
            : this(name, image, subMenuName, (EffectFlags)directives | (isConfigurable ? EffectFlags.Configurable : EffectFlags.None))
        {
        }

        public Effect(string name, Image image, Keys shortcutKeys, string subMenuName, EffectDirectives directives, bool isConfigurable)
            : this(name, image, subMenuName, directives, isConfigurable)
        {
        }

        public Effect(string name, Image image, string subMenuName, EffectFlags effectFlags)
        {
            this.name = name;
            this.image = image;
            this.subMenuName = subMenuName;
            this.effectFlags = effectFlags;
            EnvironmentParameters = new EffectEnvironmentParameters(ColorBgra.Black, ColorBgra.White, 2, null, null);
        }

        public string Name { get { return name; } }
        public Image Image { get { return image; } }
        public string SubMenuName { get { return subMenuName; } }
        public EffectFlags EffectFlags { get { return effectFlags; } }
        public bool CheckForEnableUI { get { return (effectFlags & EffectFlags.Configurable) != 0; } }

        public EffectCategory Category
        {
            get
            {
                object[] attrs = GetType().GetCustomAttributes(typeof(EffectCategoryAttribute), true);
                return attrs.Length > 0 ? ((EffectCategoryAttribute)attrs[0]).Category : EffectCategory.Effect;
            }
        }

        public EffectEnvironmentParameters EnvironmentParameters { get; set; }

        /// <summary>The host's services (such as PaintDotNet.AppModel.IAppInfoService), set by the host.</summary>
        public IServiceProvider Services { get; set; }

        public virtual EffectConfigDialog CreateConfigDialog()
        {
            return null;
        }

        private EffectConfigToken renderToken;
        private RenderArgs renderDstArgs;
        private RenderArgs renderSrcArgs;

        /// <summary>Called by the host once before the rectangles of a render are handed out.</summary>
        public void SetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            renderToken = parameters;
            renderDstArgs = dstArgs;
            renderSrcArgs = srcArgs;
            OnSetRenderInfo(parameters, dstArgs, srcArgs);
        }

        /// <summary>Renders the rectangles with the token and surfaces of the last SetRenderInfo.</summary>
        public void Render(Rectangle[] rois, int startIndex, int length)
        {
            Render(renderToken, renderDstArgs, renderSrcArgs, rois, startIndex, length);
        }

        protected virtual void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
        {
        }

        public virtual void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
        }
    }
}
