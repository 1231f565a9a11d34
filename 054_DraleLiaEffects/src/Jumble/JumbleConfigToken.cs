using System;
using PaintDotNet;
using System.Xml.Serialization;
using System.Drawing;
using System.Security.Cryptography;
using PaintDotNet.Effects;
using PaintDotNet.SystemLayer;
using DraleLia.Effects.Jumble;
using DraleLia.Resources;
using System.Drawing.Drawing2D;

namespace DraleLia.Effects.Jumble
{
	[Serializable]
    public class JumbleConfigToken : EffectConfigToken
    {
        #region Configuration Data

		public Point[] from; 
		public Point[] to;
		public int horizontal; 
		public int vertical;

		#endregion

		public JumbleConfigToken() : base()
		{
            // Start with empty arrays so a fresh token never holds null point lists.
            this.from = new Point[0];
			this.to = new Point[0];			
		}

        protected JumbleConfigToken(JumbleConfigToken copyMe) : base(copyMe)
        {
			// Arrays are reference types, so a clone shares these arrays with its source, and
			// element changes show through both.
			this.from = copyMe.from;
			this.to = copyMe.to;
			this.horizontal = copyMe.horizontal;
			this.vertical = copyMe.vertical;	
        }

        public override object Clone()
        {
            return new JumbleConfigToken(this);
        }
	}
}
