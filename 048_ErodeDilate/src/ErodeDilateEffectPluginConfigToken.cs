/*
 * Carries the effect's settings (erode or dilate, an intensity, a shape style and the mask Render
 * scans) and copies them through Clone.
 */
namespace ErodeDilate
{
    /// <summary>
    /// Render reads only the mask itself, never this value.
    /// </summary>
    public enum ShapeStyle
    {
        CIRCLE,
        SQUARE,
        TRIANGLE,
        RANDOM,
        WEIRD
    }

    public class ErodeDilateEffectPluginConfigToken : PaintDotNet.Effects.EffectConfigToken
    {
        private bool m_isErode;
        private int m_intensity;
        /// <summary>
        /// Indexed [column, row]; a true cell joins the neighbourhood, and the array's size sets
        /// the window.
        /// </summary>
        private bool[,] m_structElement;
        private ShapeStyle m_shapeStyle;

        public bool IsErode
        {
            get
            {
                return m_isErode;
            }
            set
            {
                m_isErode = value;
            }
        }

        public int Intensity
        {
            get
            {
                return m_intensity;
            }
            set
            {
                m_intensity = value;
            }
        }

        public bool[,] StructElement
        {
            get
            {
                return m_structElement;
            }
            set
            {
                m_structElement = value;
            }
        }

        public ShapeStyle ShapeStyle
        {
            get
            {
                return m_shapeStyle;
            }
            set
            {
                m_shapeStyle = value;
            }
        }

        public ErodeDilateEffectPluginConfigToken()
            : base()
        {
            m_intensity = 1;
            m_isErode = true;
            m_shapeStyle = ShapeStyle.CIRCLE;

            // All cells start false, so the mask selects nothing until cells are set.
            m_structElement = new bool[3, 3];
        }

        protected ErodeDilateEffectPluginConfigToken(ErodeDilateEffectPluginConfigToken copyMe)
            : base(copyMe)
        {
            m_intensity = copyMe.m_intensity;
            m_isErode = copyMe.m_isErode;
            // Copies the reference, so a cell changed through one token shows in its clone.
            m_structElement = copyMe.m_structElement;
            m_shapeStyle = copyMe.ShapeStyle;
        }

        public override object Clone()
        {
            return new ErodeDilateEffectPluginConfigToken(this);
        }
    }
}
