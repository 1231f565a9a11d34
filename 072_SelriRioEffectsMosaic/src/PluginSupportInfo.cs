using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System.Windows.Forms;
using System.Threading;
using SelriRio.Effects.Mosaic.Properties;

namespace SelriRio.Effects.Mosaic {
    public sealed class PluginSupportInfo : IPluginSupportInfo {

        public string Author {
            get { return "Alex Carver"; }
        }

        public string Copyright {
            get { return ((System.Reflection.AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0]).Copyright; }
        }

        public string DisplayName {
            // Indexing [0] throws if the assembly has no product attribute.
            get { return ((System.Reflection.AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0]).Product; }
        }

        public Version Version {
            get { return GetType().Assembly.GetName().Version; }
        }

        public Uri WebsiteUri {
            get { return new Uri("http://www.plugin-vendor.example/"); }
        }

    }

    [PluginSupportInfo(typeof(PluginSupportInfo))]
    public sealed partial class Mosaic : PropertyBasedEffect {

        private enum PropertyNames {
            TesseraeWidth,
            TesseraeHeight,
            Irregularity,
            AdhesiveThickness,
            ColourAlgorithm,
            AntiAlias
        }

        private enum TesseraeColour {
            Centre,
            Average
        }

        private int tesserae_width;
        private int tesserae_height;
        private TesseraeColour tesserae_colour;
        private float irregularity;
        private int adhesive_thickness;
        private bool antialias;

        /// <summary>
        /// All flags start true so the first token seen triggers GenerateSurface.
        /// </summary>
        private bool tesserae_width_changed = true;
        private bool tesserae_height_changed = true;
        private bool tesserae_colour_changed = true;
        private bool irregularity_changed = true;
        private bool adhesive_thickness_changed = true;
        private bool antialias_changed = true;

        private Point[,] points;
        private Color[,] colours;
        private GraphicsPath lines;

        /// <summary>
        /// Static, so every Mosaic instance shares these buffers.
        /// </summary>
        private static RenderArgs buffer_render_args;
        private static Surface buffer_surface;
        private static Surface src_surface;
        private static int live_instances;

        public static string StaticName {
            get { return "Mosaic"; }
        }

        public static Bitmap StaticIcon {
            get {
                Bitmap icon = null;
                try {
                    // Looks up an embedded resource named relative to the Mosaic type's namespace.
                    // On failure the message is shown and a null icon is returned.
                    icon = new Bitmap(typeof(Mosaic), "Mosaic.Icon.png");
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
                return icon;
            }
        }

        public static string StaticSubMenuName {
            get { return SubmenuNames.Artistic; }
        }

        public Mosaic()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable) {
            Interlocked.Increment(ref live_instances);
        }

        /// <summary>
        /// Both disposers swallow exceptions so a failure here does not escape the finalizer
        /// thread.
        /// </summary>
        ~Mosaic() {
            DisposeLinesGraphicsPath();
            if (Interlocked.Decrement(ref live_instances) == 0) {
                DisposeBufferRenderArgs();
            }
        }

        private void DisposeLinesGraphicsPath() {
            try {
                if (lines != null) {
                    lines.Dispose();
                    lines = null;
                }
            }
            catch { }
        }

        private void DisposeBufferRenderArgs() {
            try {
                if (buffer_render_args != null) {
                    buffer_render_args.Dispose();
                    buffer_render_args = null;
                }
            }
            catch { }
        }

        protected override PropertyCollection OnCreatePropertyCollection() {
            List<Property> collection = new List<Property>();
            // Width and height are at least 2, so the division by the tile size never hits zero
            // and half_w is at least 1.
            collection.Add(new Int32Property(PropertyNames.TesseraeWidth,16,2,100));
            collection.Add(new Int32Property(PropertyNames.TesseraeHeight,16,2,100));
            collection.Add(StaticListChoiceProperty.CreateForEnum<TesseraeColour>(PropertyNames.ColourAlgorithm,TesseraeColour.Centre,false));
            // Kept at 0 to 50, so the jitter is never more than half a tile side.
            collection.Add(new Int32Property(PropertyNames.Irregularity,25,0,50));
            collection.Add(new Int32Property(PropertyNames.AdhesiveThickness,2,0,50));
            collection.Add(new BooleanProperty(PropertyNames.AntiAlias,true));
            return new PropertyCollection(collection);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props) {
            ControlInfo ci = CreateDefaultConfigUI(props);
            ci.SetPropertyControlValue(PropertyNames.TesseraeWidth,ControlInfoPropertyNames.DisplayName,"Tesserae Width (px)");
            ci.SetPropertyControlValue(PropertyNames.TesseraeHeight,ControlInfoPropertyNames.DisplayName,"Tesserae Height (px)");
            ci.SetPropertyControlValue(PropertyNames.ColourAlgorithm,ControlInfoPropertyNames.DisplayName,"Tesserae Colour");
            ci.SetPropertyControlValue(PropertyNames.Irregularity,ControlInfoPropertyNames.DisplayName,"Irregularity (% of tesserae side length)");
            ci.SetPropertyControlValue(PropertyNames.AdhesiveThickness,ControlInfoPropertyNames.DisplayName,"Adhesive Thickness (px)");
            ci.SetPropertyControlValue(PropertyNames.AntiAlias,ControlInfoPropertyNames.DisplayName,"Antialias");
            PropertyControlInfo tesserae_colour_control = ci.FindControlForPropertyName(PropertyNames.ColourAlgorithm);
            tesserae_colour_control.SetValueDisplayName(TesseraeColour.Centre,"Centre Colour");
            tesserae_colour_control.SetValueDisplayName(TesseraeColour.Average,"Average Colour");
            return ci;
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props) {
            Property display_name = props[ControlInfoPropertyNames.WindowTitle];
            display_name.Value += " v" + new PluginSupportInfo().Version.ToString();
            base.OnCustomizeConfigUIWindowProperties(props);
        }

        /// <summary>
        /// The mosaic is built here, once per settings change; OnRender only copies the finished
        /// buffer.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken token, RenderArgs dstArgs, RenderArgs srcArgs) {
            if (token != null) {
                bool settings_changed = false;
                if (tesserae_width != token.GetProperty<Int32Property>(PropertyNames.TesseraeWidth).Value) {
                    tesserae_width = token.GetProperty<Int32Property>(PropertyNames.TesseraeWidth).Value;
                    tesserae_width_changed = true;
                }
                if (tesserae_height != token.GetProperty<Int32Property>(PropertyNames.TesseraeHeight).Value) {
                    tesserae_height = token.GetProperty<Int32Property>(PropertyNames.TesseraeHeight).Value;
                    tesserae_height_changed = true;
                }
                if (tesserae_colour != (TesseraeColour)token.GetProperty<StaticListChoiceProperty>(PropertyNames.ColourAlgorithm).Value) {
                    tesserae_colour = (TesseraeColour)token.GetProperty<StaticListChoiceProperty>(PropertyNames.ColourAlgorithm).Value;
                    tesserae_colour_changed = true;
                }
                if (irregularity != token.GetProperty<Int32Property>(PropertyNames.Irregularity).Value) {
                    // Stored in a float field so the later division by 100 is not integer
                    // division.
                    irregularity = token.GetProperty<Int32Property>(PropertyNames.Irregularity).Value;
                    irregularity_changed = true;
                }
                if (adhesive_thickness != token.GetProperty<Int32Property>(PropertyNames.AdhesiveThickness).Value) {
                    adhesive_thickness = token.GetProperty<Int32Property>(PropertyNames.AdhesiveThickness).Value;
                    adhesive_thickness_changed = true;
                }
                if(antialias != token.GetProperty<BooleanProperty>(PropertyNames.AntiAlias).Value) {
                    antialias = token.GetProperty<BooleanProperty>(PropertyNames.AntiAlias).Value;
                    antialias_changed = true;
                }
                settings_changed = tesserae_width_changed || tesserae_height_changed || tesserae_colour_changed || adhesive_thickness_changed || irregularity_changed || antialias_changed;
                if (settings_changed) {
                    GenerateSurface();
                }
            }
            base.OnSetRenderInfo(token, dstArgs, srcArgs);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length) {
            // Copies only the requested regions from the prebuilt buffer into the destination.
            DstArgs.Surface.CopySurface(buffer_surface,rois,startIndex,length);
        }

        private void ComputeMosaicPoints(Rectangle selection_bounds) {
            //Compute regular grid of points.
            Random random = new Random();
            int width = tesserae_width;
            int height = tesserae_height;
            int half_w = width / 2;
            int half_h = height / 2;
            // Compute the number of tesserae required to completely cover the selected area.
            int number_w = checked((int)Math.Round((float)selection_bounds.Width / width));
            int number_h = checked((int)Math.Round((float)selection_bounds.Height / height));
            // Boundary regions may not be the size of a tesserae.
            // Points for all tesserae share control points with adjacent ones.
            // The origin of the coordinates of the points is at the top left, with x increasing to the right & y increasing down.
            // Points go from 0 to number of tesserae + 2 in both dimensions to accommodate the boundary conditions.
            points = new Point[number_w + 2, number_h + 2];
            // With irregularity 25 and width 16, this gives (25/100)*16 = 4 px of jitter.
            int x_variation = checked((int)((irregularity / 100) * width));
            int y_variation = checked((int)((irregularity / 100) * height));
            // Centres the tiles by splitting the leftover pixels. For example, 100 % 16 = 4 leaves
            // 2 px on the left.
            int x_spill = (selection_bounds.Width % width) / 2;
            int y_spill = (selection_bounds.Height % height) / 2;
            int lower_i = points.GetLowerBound(0);
            int lower_j = points.GetLowerBound(1);
            int upper_i = points.GetUpperBound(0);
            int upper_j = points.GetUpperBound(1);
            int selection_x = selection_bounds.Left;
            int selection_y = selection_bounds.Top;
            for (int j = lower_j; j <= upper_j; j = checked(j + 1)) {
                for (int i = lower_i; i <= upper_i; i = checked(i + 1)) { //Sequence centred around transitioning from (i,j) --> (i+1,j)
                    // Index 1 is the first tile centre, and index 0 lies half a tile before the
                    // selection's left edge. With width 16, left 0 and spill 2, i=0 gives -6 and
                    // i=1 gives 10.
                    int regular_x = checked((i - 1) * width + half_w + selection_x + x_spill);
                    int regular_y = checked((j - 1) * height + half_h + selection_y + y_spill);
                    // The upper bound of Next is exclusive, so the offset is in [-variation,
                    // variation-1]. With variation 0, Next(a, a) returns a and the point stays on
                    // the grid.
                    points[i, j] = new Point(random.Next(regular_x - x_variation, regular_x + x_variation), random.Next(regular_y - y_variation, regular_y + y_variation));
                }
            }
        }

        private void ComputeMosaicLinesGraphicsPath() {
            DisposeLinesGraphicsPath();
            lines = new GraphicsPath();
            int lower_i = points.GetLowerBound(0);
            int lower_j = points.GetLowerBound(1);
            int upper_i = points.GetUpperBound(0);
            int upper_j = points.GetUpperBound(1);
            //Compute GraphicsPath for tesserae lines based upon points data.
            //Horizontal lines between points.
            for (int j = lower_j; j <= upper_j; j = checked(j + 1)) {
                // The lower bound is 0, so the array length upper_i+1 holds one entry per column.
                Point[] sub_points = new Point[checked(upper_i + 1)];
                for (int i = lower_i; i <= upper_i; i = checked(i + 1)) {
                    sub_points[i] = points[i, j];
                }
                lines.AddLines(sub_points);
                // Starts a new figure so the next row is not joined to the end of this one.
                lines.StartFigure();
            }
            //Vertical lines between points.
            for (int i = lower_i; i <= upper_i; i = checked(i + 1)) {
                Point[] sub_points = new Point[checked(upper_j + 1)];
                for(int j = lower_j;j <= upper_j;j = checked(j + 1)) {
                    sub_points[j] = points[i,j];
                }
                lines.AddLines(sub_points);
                lines.StartFigure();
            }
       }

    }

    class Helper {

        /// <summary>
        /// Clamps to the inclusive range [min, max].
        /// </summary>
        internal static int Constrain(int i,int min,int max) {
            if(i < min) {
                i = min;
            }
            else if(i > max) {
                i = max;
            }
            return i;
        }

        /// <summary>
        /// Clamps each coordinate to 0..size, and size.Width and size.Height themselves are
        /// allowed.
        /// </summary>
        internal static Point Constrain(Point point,Size size) {
            Point constrained = point;
            constrained.X = Constrain(constrained.X,0,size.Width);
            constrained.Y = Constrain(constrained.Y,0,size.Height);
            return constrained;
        }

    }

}
