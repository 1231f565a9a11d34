/*
 * Carries the SpiroShapes settings and their defaults to Render, which reads each property once
 * per call. Clone goes through the protected copy constructor, which copies every field.
 */
using System;

using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    public class SpiroShapesConfigToken : EffectConfigToken
    {
        /// <summary>
        /// Frequency and amplitude enter Render only as the ratio frequency/amplitude inside
        /// sin(frequency·t/amplitude); the defaults 2 and 3 give 2/3.
        /// </summary>
        private float frequency = 2f;
        public float Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }

        private float rotate = 0f;
        public float Rotate
        {
            get { return rotate; }
            set { rotate = value; }
        }

        private float amplitude = 3f;
        public float Amplitude
        {
            get { return amplitude; }
            set { amplitude = value; }
        }

        /// <summary>
        /// A value of zero or less selects untiled drawing; a positive value turns on coordinate
        /// wrapping with this period.
        /// </summary>
        private float tiles = 0f;
        public float Tiles
        {
            get { return tiles; }
            set { tiles = value; }
        }

        /// <summary>
        /// Sets the number of steps per π of sweep, since Render's angular step is
        /// range·π/vertices.
        /// </summary>
        private float vertices = 80f;
        public float Vertices
        {
            get { return vertices; }
            set { vertices = value; }
        }

        /// <summary>
        /// The curve parameter t runs from −range·π to +range·π.
        /// </summary>
        private int range = 3;
        public int Range
        {
            get { return range; }
            set { range = value; }
        }

        /// <summary>
        /// Values above 1 make each segment jump ahead that many steps and restart at every sample.
        /// </summary>
        private int star = 1;
        public int Star
        {
            get { return star; }
            set { star = value; }
        }

        /// <summary>
        /// 1 draws lines, 2 plots dots and 3 draws rays, matching the constants in SpiroShapes.
        /// </summary>
        private int displayOption = 1;
        public int DisplayOption
        {
            get { return displayOption; }
            set { displayOption = value; }
        }

        /// <summary>
        /// Percentage scale: at 100, the curve stays within the square built on the smaller side of
        /// the selection.
        /// </summary>
        private int zoom = 100;
        public int Zoom
        {
            get { return zoom; }
            set { zoom = value; }
        }

        /// <summary>
        /// When true, antialiasing is on even for pens wider than one pixel.
        /// </summary>
        private bool antia = false;
        public bool AntiA
        {
            get { return antia; }
            set { antia = value; }
        }


        public SpiroShapesConfigToken()
        {
        }

        /// <summary>
        /// Takes whole numbers and widens them to the float fields. Note that range is the third
        /// argument, which differs from the field declaration order.
        /// </summary>
        public SpiroShapesConfigToken(int frequency, int rotate, int range, int amplitude, int tiles, int vertices, int displayOption, int star, int zoom, bool antia)
        {
            this.frequency = frequency;
            this.rotate = rotate;
            this.range = range;
            this.amplitude = amplitude;
            this.tiles = tiles;
            this.vertices = vertices;
            this.displayOption = displayOption;
            this.star = star;
            this.zoom = zoom;
            this.antia = antia;
        }

        /// <summary>
        /// Copies every field one by one, so the clone is independent of this token.
        /// </summary>
        protected SpiroShapesConfigToken(SpiroShapesConfigToken copyMe)
            : base(copyMe)
        {
            this.frequency = copyMe.frequency;
            this.rotate = copyMe.rotate;
            this.amplitude = copyMe.amplitude;
            this.tiles = copyMe.tiles;
            this.vertices = copyMe.vertices;
            this.range = copyMe.range;
            this.displayOption = copyMe.displayOption;
            this.star = copyMe.star;
            this.zoom = copyMe.zoom;
            this.antia = copyMe.antia;
        }

        public override object Clone()
        {
            return new SpiroShapesConfigToken(this);
        }
    }
}
