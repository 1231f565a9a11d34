using PaintDotNet;
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PaintDotNet.Effects;
namespace PaintDotNet.Effects
{
	[Guid("0878e3ee-02ad-45da-b8b1-0a891f11df3e")]public class PDNOctagonal : PaintDotNet.Effects.Effect
	{
		//This is necessary to set the name and image of the plugin.
		public PDNOctagonal()
		: base("Octagonal/quad reshape/matte" /* Here is the name of the effect*/,
		       null /* here is the image.*/, true)
		{ }
		//This is what opens up the window
		public override EffectConfigDialog CreateConfigDialog()
		{
			// Each call builds a new dialog, so no settings object is shared between openings of
			// the window.
			return new PDNOctagonalConfigDialog();
		}
	}
}
