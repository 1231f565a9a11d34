namespace PDNPI_IndirectUI.My
{
	[System.Diagnostics.DebuggerNonUserCode]
	[Microsoft.VisualBasic.HideModuleName]
	[Microsoft.VisualBasic.CompilerServices.StandardModule]
	internal static class MySettingsProperty
	{
		[System.ComponentModel.Design.HelpKeyword("My.Settings")]
		internal static global::PDNPI_IndirectUI.My.MySettings Settings
		{
			get
			{
				return global::PDNPI_IndirectUI.My.MySettings.Default;
			}
		}
	}
}
