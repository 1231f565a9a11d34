using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Drawing.Drawing2D;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using DraleLia.Resources;
using Point = System.Drawing.Point;

namespace DraleLia.Effects.RoundedRectangle
{

    [PluginSupportInfo(typeof(PluginSupportInfo))]
    [EffectCategory(EffectCategory.Effect)]
    public class RoundedRectangle : PropertyBasedEffect
    {
        public static string StaticName
        {
            get { return PluginResources.GetString("Effects.RoundedRectangle.Name"); }
        }

        public static Image StaticIcon
        {
            get { return PluginResources.GetImage("RoundedRectangle"); }
        }

        public static string StaticSubMenu
        {
            get { return SubmenuNames.Render; }
        }

        private ColorBgra Color = ColorBgra.FromBgr(0, 0, 0);
        private bool AntiAlias = true;
        private int X;
        private int Y;
        private int Width;
        private int Height;
        private int CurveX;
        private int CurveY;

        public enum PropertyNames
        {
            X,
            Y,
            Width,
            Height,
            Color,
            CurveX,
            CurveY,
            AntiAlias
        }

        /// <summary>
        /// StaticName is also the DisplayName in PluginSupportInfo, so the effect and its support
        /// info show the same text.
        /// </summary>
        public RoundedRectangle() : base(StaticName, StaticIcon, StaticSubMenu, EffectFlags.Configurable) { }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> list = new List<Property>();

            // This starts from the primary colour with alpha forced to 255. The stored integer
            // holds only the colour channels, from 0 to 0xFFFFFF.
            ColorBgra primary = EnvironmentParameters.PrimaryColor;
            primary.A = 255;
            list.Add(new Int32Property(PropertyNames.Color, ColorBgra.ToOpaqueInt32(primary), 0, 0xFFFFFF));
            list.Add(new Int32Property(PropertyNames.X, 100, 0, 2000));
            list.Add(new Int32Property(PropertyNames.Y, 100, 0, 2000));
            // Width, Height and both curve values have a minimum of 1, so every arc box has a
            // positive size.
            list.Add(new Int32Property(PropertyNames.Width, 100, 1, 2000));
            list.Add(new Int32Property(PropertyNames.Height, 100, 1, 2000));
            list.Add(new Int32Property(PropertyNames.CurveX, 50, 1, 1000));
            list.Add(new Int32Property(PropertyNames.CurveY, 50, 1, 1000));
            list.Add(new BooleanProperty(PropertyNames.AntiAlias, true));

            return new PropertyCollection(list);
        }

        protected override PaintDotNet.IndirectUI.ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            PaintDotNet.IndirectUI.ControlInfo info = CreateDefaultConfigUI(props);
            info.SetPropertyControlValue(PropertyNames.X, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.RoundedRectangle.XLabel"));
            info.SetPropertyControlValue(PropertyNames.Y, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.RoundedRectangle.YLabel"));
            info.SetPropertyControlValue(PropertyNames.Width, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.RoundedRectangle.WidthLabel"));
            info.SetPropertyControlValue(PropertyNames.Height, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.RoundedRectangle.HeightLabel"));
            info.SetPropertyControlValue(PropertyNames.Color, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.RoundedRectangle.ColorLabel"));
            info.SetPropertyControlType(PropertyNames.Color, PaintDotNet.IndirectUI.PropertyControlType.ColorWheel);
            info.SetPropertyControlValue(PropertyNames.CurveX, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.RoundedRectangle.XRadiusLabel"));
            info.SetPropertyControlValue(PropertyNames.CurveY, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.RoundedRectangle.YRadiusLabel"));
            info.SetPropertyControlType(PropertyNames.AntiAlias, PaintDotNet.IndirectUI.PropertyControlType.CheckBox);
            info.SetPropertyControlValue(PropertyNames.AntiAlias, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, PluginResources.GetString("Effects.RoundedRectangle.AntiAliasLabel"));



            return info;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // FromOpaqueInt32 restores full opacity, so the fill is drawn without transparency.
            this.Color = ColorBgra.FromOpaqueInt32(newToken.GetProperty<Int32Property>(PropertyNames.Color).Value);
            this.X = newToken.GetProperty<Int32Property>(PropertyNames.X).Value;
            this.Y = newToken.GetProperty<Int32Property>(PropertyNames.Y).Value;
            this.Width = newToken.GetProperty<Int32Property>(PropertyNames.Width).Value;
            this.Height = newToken.GetProperty<Int32Property>(PropertyNames.Height).Value;
            this.CurveX = newToken.GetProperty<Int32Property>(PropertyNames.CurveX).Value;
            this.CurveY = newToken.GetProperty<Int32Property>(PropertyNames.CurveY).Value;
            this.AntiAlias = newToken.GetProperty<BooleanProperty>(PropertyNames.AntiAlias).Value;
            // Smoothing is set here on the shared Graphics and applies to every later FillPath on
            // it.
            if (AntiAlias)
                dstArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            else
                dstArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            // The clamp stops a corner box from being wider or taller than the rectangle itself.
            // For example, Width 30 with CurveX 50 gives a box 30 wide, so the two top arcs meet
            // in the middle.
            CurveX = Math.Min(Width, CurveX);
            CurveY = Math.Min(Height, CurveY);
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // This call handles only rois[startIndex] through rois[startIndex + length - 1].
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }

        /// <summary>
        /// Copies the source tile unchanged, then paints the part of the rounded rectangle that
        /// falls inside that tile.
        /// </summary>
        private unsafe void Render(Surface dst, Surface src, Rectangle rect)
        {
            try{
                Rectangle b = EnvironmentParameters.GetSelection(SrcArgs.Surface.Bounds).GetBoundsInt();
                
                // The copy comes first so pixels outside the shape keep the source image and the
                // fill lands on top.
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        *dst.GetPointAddressUnchecked(x, y) = *src.GetPointAddressUnchecked(x, y);
                    }
                }
                // Render calls can run on several threads but share one Graphics object, so
                // drawing on it is serialized here.
                lock (DstArgs.Graphics)
                {
                    // Clipping to this tile keeps the fill out of tiles that other calls are
                    // copying into.
                    DstArgs.Graphics.Clip = new Region(rect);

                    GraphicsPath path = new GraphicsPath();
                    // CurveX and CurveY are the full width and height of each corner's ellipse
                    // box, so CurveX 50 rounds a corner with a horizontal radius of 25. The four
                    // quarter arcs run clockwise from the top-left, and GDI+ joins consecutive
                    // arcs with straight lines that form the top, right and bottom edges.
                    path.AddArc(X, Y, CurveX, CurveY, 180, 90);
                    path.AddArc(X + Width - CurveX, Y, CurveX, CurveY, 270, 90);
                    path.AddArc(X + Width - CurveX, Y + Height - CurveY, CurveX, CurveY, 0, 90);
                    path.AddArc(X, Y + Height - CurveY, CurveX, CurveY, 90, 90);
                    // Closing the figure adds the left edge back to the first arc.
                    path.CloseFigure();

                    using (Brush brush = new SolidBrush(Color.ToColor()))
                    {
                        DstArgs.Graphics.FillPath(brush, path);
                    }
                }
            }
            catch
            {
                return;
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
            get { return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright; }
        }

        public string DisplayName
        {
            get { return RoundedRectangle.StaticName; }
        }

        public Version Version
        {
            get { return new Version(1,0); }
        }

        public Uri WebsiteUri
        {
            get { return new Uri("http://plugins.example/viewtopic.php?f=16&t=22521"); }
        }
    }
}
