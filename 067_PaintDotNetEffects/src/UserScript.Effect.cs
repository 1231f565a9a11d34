namespace PaintDotNet.Effects
{
	public partial class UserScript
	{
		// Height scale, direction and elevation; the token from the ThreeAmountsConfigDialog fills them before each render.
		int Amount1 = 100;
		int Amount2 = 0;
		int Amount3 = 45;

		public UserScript()
			: base("Illuminate", null, true)
		{
		}
	}
}
