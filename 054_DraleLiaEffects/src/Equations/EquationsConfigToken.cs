/*
 * Holds every setting of an equation-plotting effect in one token: four user code strings, a theta
 * range and step, an equation type, position, scale, colors, line widths, arrows, shading options
 * and a list of exceptions. The host gets copies through Clone, which calls the copy constructor,
 * so each copy carries all fields over. Reference fields are shared between copies rather than
 * duplicated.
 */
using System;
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;
using System.Collections.Generic;
using PaintDotNet.IndirectUI;
using PaintDotNet.Rendering;

namespace DraleLia.Effects.Equations
{
    [Serializable]
    public class EquationsConfigToken : EffectConfigToken
    {
        public EquationsConfigToken()
            : base()
        {
			// Only the exception list is created here; all other fields keep their defaults, such
			// as null strings, zeros, false and an empty Color.
			this.LastExceptions = new List<System.Exception>();
        }
        /// <summary>
        /// Every setting is copied here; LastExceptions is the same list, so exceptions a clone's
        /// render logs reach the token they were cloned from.
        /// </summary>
        protected EquationsConfigToken(EquationsConfigToken copyMe)
            : base(copyMe)
        {
            this.LastExceptions = copyMe.LastExceptions;
			// Assignment copies only the reference, so a clone and its source point at the same
			// Effect object. Color fields are structs and are copied by value.
			this.UserScriptObject = copyMe.UserScriptObject;
            this.UserCodeYofX = copyMe.UserCodeYofX;
            this.UserCodeYofT = copyMe.UserCodeYofT;
            this.UserCodeXofT = copyMe.UserCodeXofT;
            this.UserCodeRofTheta = copyMe.UserCodeRofTheta;
            this.selectedTab = copyMe.selectedTab;
            this.dtheta = copyMe.dtheta;
            this.startTheta = copyMe.startTheta;
            this.endTheta = copyMe.endTheta;
            this.initTheta = copyMe.initTheta;
            this.equationType = copyMe.equationType;
            this.x = copyMe.x;
            this.y = copyMe.y;
            this.aa = copyMe.aa;
            this.axis = copyMe.axis;
            this.axisColor = copyMe.axisColor;
            this.functionColor = copyMe.functionColor;
            this.axisWidth = copyMe.axisWidth;
            this.functionWidth = copyMe.functionWidth;
            this.scaly = copyMe.scaly;
            this.scalx = copyMe.scalx;
            this.axisArrows = copyMe.axisArrows;
            this.functionArrows = copyMe.functionArrows;
            this.autoDraw = copyMe.autoDraw;
            this.shadeColor1 = copyMe.shadeColor1;
            this.shadeColor2 = copyMe.shadeColor2;
            this.shade = copyMe.shade;
            this.shadeMode = copyMe.shadeMode;
            this.shadeStyle = copyMe.shadeStyle;
        }

		public PaintDotNet.Effects.Effect UserScriptObject;//variable for scripting
		public string UserCodeYofX;
        public string UserCodeYofT;
        public string UserCodeXofT;
        public string UserCodeRofTheta;
        public int selectedTab;
        public double dtheta;
        public double startTheta;
        public double endTheta;
        public double initTheta;
        public int equationType;
        public int x;
		public int y;
		public bool aa;
        public bool axis;
        public Color axisColor;
        public Color functionColor;
        public int axisWidth;
        public int functionWidth;
        public int scalx;
        public int scaly;
        public bool axisArrows;
        public bool functionArrows;
        public bool autoDraw;
        public Color shadeColor1;
        public Color shadeColor2;
        public bool shade;
        public int shadeMode;
        public int shadeStyle;
        /// <summary>
        /// One list is made by the public constructor and then passed along every chain of clones.
        /// Nothing in this class clears it, so entries pile up until other code empties it.
        /// </summary>
        public List<Exception> LastExceptions;

        public override object Clone()
        {
            // Copying is done by the copy constructor, so a new field must be added there or
            // clones will silently leave it at its default.
            return new EquationsConfigToken(this);
        }
    }
}
