namespace PDNPI_IndirectUI.My.Resources
{
	#region 自動產生的程式碼

	/// <summary>
	///   一個強類型的資源類別，用來查詢當地語系化的字串等等。
	/// </summary>
	[Microsoft.VisualBasic.CompilerServices.StandardModule]
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	[Microsoft.VisualBasic.HideModuleName]
	internal static class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;

		/// <summary>
		///   傳回這個類別使用的快取過的 ResourceManager 執行個體。
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					System.Resources.ResourceManager temp = new System.Resources.ResourceManager("PDNPI_IndirectUI.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   對所有資源查閱覆寫目前執行緒的 CurrentUICulture 屬性。
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static System.Drawing.Bitmap BricksIcon
		{
			get
			{
				object obj = ResourceManager.GetObject("BricksIcon", resourceCulture);
				return (System.Drawing.Bitmap)obj;
			}
		}

		internal static System.Drawing.Bitmap ColorFilterIcon
		{
			get
			{
				object obj = ResourceManager.GetObject("ColorFilterIcon", resourceCulture);
				return (System.Drawing.Bitmap)obj;
			}
		}

		internal static System.Drawing.Bitmap FocalPointIcon
		{
			get
			{
				object obj = ResourceManager.GetObject("FocalPointIcon", resourceCulture);
				return (System.Drawing.Bitmap)obj;
			}
		}

		internal static System.Drawing.Bitmap SoftenEdgesIcon
		{
			get
			{
				object obj = ResourceManager.GetObject("SoftenEdgesIcon", resourceCulture);
				return (System.Drawing.Bitmap)obj;
			}
		}

		internal static System.Drawing.Bitmap StencilIcon
		{
			get
			{
				object obj = ResourceManager.GetObject("StencilIcon", resourceCulture);
				return (System.Drawing.Bitmap)obj;
			}
		}

		internal static System.Drawing.Bitmap VaricoseIcon
		{
			get
			{
				object obj = ResourceManager.GetObject("VaricoseIcon", resourceCulture);
				return (System.Drawing.Bitmap)obj;
			}
		}
	}

	#endregion
}
