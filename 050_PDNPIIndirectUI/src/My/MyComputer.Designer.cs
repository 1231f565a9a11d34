namespace PDNPI_IndirectUI.My
{
	#region 自動產生的程式碼

	/// <summary>
	/// The My.Computer object provides properties and methods that expose the computing device on which the application is running.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal class MyComputer : Microsoft.VisualBasic.Devices.Computer
	{
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerHidden]
		public MyComputer()
		{
		}
	}

	#endregion
}
