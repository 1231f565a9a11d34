namespace PDNPI_IndirectUI.My
{
	#region 自動產生的程式碼

	/// <summary>
	/// The My.Application object provides common functionality for managing the current application, including a set of command
	/// line arguments, an ApplicationContext for Windows Forms apps, uncaught exception handling, application data paths, and
	/// application events that run on the My.MyApplication object.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
	internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.ApplicationBase
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public MyApplication()
		{
		}
	}

	#endregion
}
