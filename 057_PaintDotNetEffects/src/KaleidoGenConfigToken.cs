using System;

namespace PaintDotNet.Effects
{
	/// <summary>
	/// The settings of the KaleidoGen, as the KaleidoGenConfigDialog fills them.
	/// </summary>
	public class KaleidoGenConfigToken : EffectConfigToken
	{
		public int amount1;  // quantity of shapes
		public int amount2;  // drawing area width
		public int amount3;  // reseed
		public int amount4;  // overlay amount: the step between the repeated drawing areas
		public int amount5;  // drawing area height
		public int amount6;  // transparency level
		public int amount7;  // size
		public bool antia;   // anti-alias
		public bool fgrad;   // gradient fill
		public bool bordr;   // borders
		public bool greyc;   // grey colours
		public int shapes;   // 1 triangles, 2 rectangles, 3 ellipses, 4 Bezier lines, 5 mix of all

		public KaleidoGenConfigToken(int amount1, int amount2, int amount3, int amount4, int amount5, int amount6, int amount7, bool antia, bool fgrad, bool bordr, bool greyc, int shapes)
			: base()
		{
			this.amount1 = amount1;
			this.amount2 = amount2;
			this.amount3 = amount3;
			this.amount4 = amount4;
			this.amount5 = amount5;
			this.amount6 = amount6;
			this.amount7 = amount7;
			this.antia = antia;
			this.fgrad = fgrad;
			this.bordr = bordr;
			this.greyc = greyc;
			this.shapes = shapes;
		}

		protected KaleidoGenConfigToken(KaleidoGenConfigToken copyMe)
			: this(copyMe.amount1, copyMe.amount2, copyMe.amount3, copyMe.amount4, copyMe.amount5, copyMe.amount6, copyMe.amount7, copyMe.antia, copyMe.fgrad, copyMe.bordr, copyMe.greyc, copyMe.shapes)
		{
		}

		public override object Clone()
		{
			return new KaleidoGenConfigToken(this);
		}
	}
}
