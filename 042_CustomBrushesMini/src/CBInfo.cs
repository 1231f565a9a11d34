/*
 * Resolves the plugin's folders from the host data path, the working directory, the user's
 * application-data folder and the temp folder. Most getters create their folder on every access
 * and ignore errors, so callers get a path even when it can't be created. CreateFileStructure
 * removes the old thumbnail cache and makes sure the other folders exist.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace CustomBrushesMini
{
	public class CBInfo
	{
			/// <summary>
			/// Must be set before BrushDirectory is read, since Path.Combine throws on null.
			/// </summary>
			public static string PdnDataPath;
			
		    /// <summary>
		    /// Creation errors are swallowed; the caller still gets the path and fails later if it
		    /// is unusable.
		    /// </summary>
		    private static void TryCreate(string input)
		    {
		        try { Directory.CreateDirectory(input); }
		        catch { }
		    }
		
		    public static string BrushDirectory
		    {
		        get
		        {
		            string sTarget = Path.Combine(PdnDataPath, "Custom Brushes");
		            TryCreate(sTarget);
		            return sTarget;
		        }
		    }
		
		    public static string ThumbCacheDirectory
		    {
		        get
		        {
		            string sTarget = Path.Combine(AppDataDir, "ThumbCache");
		            TryCreate(sTarget);
		            return sTarget;
		        }
		    }
		
		    public static string OldThumbCacheDirectory
		    {
		        get
		        {
		            // Reading this also creates the brush folder through the BrushDirectory
		            // getter.
		            return Path.Combine(BrushDirectory, "ThumbCache");
		        }
		    }
		
		    public static string HistoryDirectory
		    {
		        get
		        {
		            string sTarget = Path.Combine(Path.GetTempPath(), "CBHistory");
		            TryCreate(sTarget);
		            return sTarget;
		        }
		    }
		
		    public static string PdnDir
		    {
		        // Follows the process's current working directory, so it changes if that directory
		        // changes.
		        get { return Environment.CurrentDirectory; }
		    }
		
		    public static string AppDataDir
		    {
		        get
		        {
		            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CustomBrushesMini");
		            TryCreate(path);
		            return path;
		        }
		    }
		
		    public static string PFBrushDir
		    {
		        get
		        {
		            return Path.Combine(PdnDir, "Custom Brushes");
		        }
		    }
		
		    public static string EffectsDir
		    {
		        get
		        {
		            return Path.Combine(PdnDir, "Effects");
		        }
		    }
		
			public static string FileTypesDir
			{
				get
				{
					return Path.Combine(PdnDir, "FileTypes");
				}
			}
			
			public static bool DesignTime
			{
				// True only when the current process's name equals this fixed string; the dialog
				// constructor uses it to skip cataloguing file types.
				get { return System.Diagnostics.Process.GetCurrentProcess().ProcessName == "VCSExpress"; }
			}
			
			/// <summary>
			/// Failures for the application-data, thumbnail-cache and history folders throw. A
			/// brush-folder failure shows two messages and returns early, skipping the
			/// thumbnail-cache and history checks.
			/// </summary>
			public static void CreateFileStructure()
		    {
		        try
		        {
		            if (Directory.Exists(OldThumbCacheDirectory))
		                Directory.Delete(OldThumbCacheDirectory, true);
		        }
		        catch { }
		        try
		        {
		            if (!Directory.Exists(AppDataDir))
		                Directory.CreateDirectory(AppDataDir);
		        }
		        catch { throw new Exception("Could not access AppData folder."); }
		        try
		        {
		            if (!Directory.Exists(BrushDirectory))
		                Directory.CreateDirectory(BrushDirectory);
		        }
		        catch (Exception ex)
		        {
		            MessageBox.Show(ex.ToString());
		            MessageBox.Show("Could not access PDNUserFiles.");
		            return;
		        }
		        try
		        {
		            if (!Directory.Exists(ThumbCacheDirectory))
		                Directory.CreateDirectory(ThumbCacheDirectory);
		        }
		        catch { throw new Exception("Could not access AppData folder."); }
		        try
		        {
		            if (!Directory.Exists(HistoryDirectory))
		                Directory.CreateDirectory(HistoryDirectory);
		        }
		        catch { throw new Exception("Could not access TEMP folder."); }
		    }
		}
}
