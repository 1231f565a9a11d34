namespace FindEdges
{
    using PaintDotNet;
    using PaintDotNet.Effects;

    /// <summary>
    /// Parameters for the Effect plugin
    /// To send and receive parameters to dialog instantiate this class
    /// </summary>
    internal class FrameConfigToken : EffectConfigToken
    {
        public int Tolerance;
        public bool x;
        public bool y;

        /// <summary>
        /// default initialize
        /// </summary>
        public FrameConfigToken()
        {
            // By default the filter compares each pixel with the one up and to the left, with a
            // tolerance of 20.
            this.Tolerance = 20;
            this.x = true;
            this.y = true;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public FrameConfigToken(FrameConfigToken copyMe)
        {
            this.Tolerance = copyMe.Tolerance;
            this.x = copyMe.x;
            this.y = copyMe.y;
        }

        /// <summary>
        /// duplicate function of this class.
        /// </summary>
        /// <returns>output a copy of this instance</returns>
        public override object Clone()
        {
            // Clone copies all three fields through the copy constructor, so any new field must be
            // added there as well.
            return new FrameConfigToken(this);
        }
    }
}
