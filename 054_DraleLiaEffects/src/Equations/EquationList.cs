using System;
using System.Collections.Generic;

namespace DraleLia.Effects.Equations
{
	/// <summary>
	/// The saved favourite equations, written to and read from the XML file by XmlSerializer.
	/// </summary>
	[Serializable]
	public class EquationList : List<Equation>
	{
	}
}
