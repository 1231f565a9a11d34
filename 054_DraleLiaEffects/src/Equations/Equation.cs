using System;
using PaintDotNet;
using DraleLia.Common;
using DraleLia.Common.Drawing;

namespace DraleLia.Effects.Equations
{
	/// <summary>
	/// The constructor used fixes equationType: one expression is Normal, two are Parametric, and
	/// one with a range is Polar. Fields that constructor does not set stay null or zero.
	/// </summary>
	[Serializable]
	public class Equation
	{
		public EquationType equationType;
		public string equation1;
		public string equation2;
		public string description;
		public double init;
		public double start;
		public double end;
		public double increment;
		
		public Equation() { }
		
		public Equation(string equation1, string description)
		{
			this.equation1 = equation1;
			this.description = description;
			this.equationType = EquationType.Normal;
		}
		
		public Equation(string equation1, string equation2, string description)
		{
			this.equation1 = equation1;
			this.equation2 = equation2;
			this.description = description;
			this.equationType = EquationType.Parametric;
		}
		
		public Equation(string equation1, string description, double init, double start, double end, double increment)
		{
			this.equation1 = equation1;
			this.description = description;
			this.init = init;
			this.start = start;
			this.end = end;
			this.increment = increment;
			this.equationType = EquationType.Polar;
		}
	}
}
