/*
 * Builds the effect's drawing dialog in code and connects its parts. A horizontal split puts the
 * canvas and brush list above a row of OK and Cancel buttons, and a toolbar and a hidden shortcut
 * strip are added to the form. Toolbar, shortcut and brush-list events are passed on to the
 * canvas, whose RenderedBrushData keeps one brush mode and one rendered brush per mode name. On
 * load the folders are prepared, and the canvas gets a blank image plus a copy of the source as
 * its background. OK writes the canvas image into the effect token, and closing deletes the
 * history files.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.Data;

using CustomBrushesMini.Controls;
using CustomBrushesMini.Helpers;

namespace CustomBrushesMini
{
	/// <summary>
	/// Both dictionaries are keyed by the same mode names, so each key in RenderedBrushes has a
	/// matching BrushMode. BrushInfo must be set before RenderMask; if it is null, the first loop
	/// throws and RenderMask quietly does nothing.
	/// </summary>
	public class RenderedBrushData
	{
			public Dictionary<string, BrushMode> BrushModes;
		    public Dictionary<string, SizeBrush> RenderedBrushes;
		
		    public CustomBrushesMini.Helpers.BrushSettings BrushInfo;
		
		    public System.Drawing.Image CurrentBrush;
		
		    /// <summary>
		    /// Creates a new instance of <see cref="RenderedBrushData"/>.
		    /// </summary>
		    public RenderedBrushData()
		    {
		        // Each mode's name becomes a key in both maps, and its rendered brush starts as
		        // null until RenderMask runs. Two modes with the same name would make Add throw.
		        BrushMode[] Modes = ModeDirectory.GetBrushModes();
		        BrushModes = new Dictionary<string, BrushMode>();
		        RenderedBrushes = new Dictionary<string, SizeBrush>();
		        for (int i = 0; i < Modes.Length; i++)
		        {
		            BrushModes.Add(Modes[i].GetName(), ModeDirectory.GetBrushModes()[i]);
		            RenderedBrushes.Add(Modes[i].GetName(), null);
		        }
		    }
		
		    public void RenderMask()
		    {
		        try
		        {
		            // Every mode gets the current brush colour before any brush is rendered, so
		            // the second loop renders with that colour.
		            foreach (System.Collections.Generic.KeyValuePair<string, BrushMode> IterateModes in new System.Collections.Generic.Dictionary<string, BrushMode>(BrushModes))
		                BrushModes[IterateModes.Key].PrimaryColour = BrushInfo.BrushColour;
		            // Loops over a copy because writing RenderedBrushes[key] while enumerating the
		            // live dictionary would invalidate its enumerator. If a render throws, the
		            // catch below ends the pass silently, and later entries keep their previous
		            // value.
		            foreach (System.Collections.Generic.KeyValuePair<string, SizeBrush> IterateBrushes in new System.Collections.Generic.Dictionary<string, SizeBrush>(RenderedBrushes))
		                RenderedBrushes[IterateBrushes.Key] = BrushModes[IterateBrushes.Key].RenderBrush(CurrentBrush);
		        }
		        catch { }
		    }
		}
		
		public class CBDraw : EffectConfigDialog
		{
			#region "  Designer  "
			
			private System.Windows.Forms.SplitContainer spltTopBottom;
			private System.Windows.Forms.SplitContainer spltMainLeftRight;
			private CustomBrushesMini.Controls.CBToolbar tbMain;
			private CustomBrushesMini.Controls.ShortcutProvider spMain;
			private FlowLayoutPanel flpButtons;
			private CustomBrushesMini.Controls.Canvas canvas;
			private BrushList brushList;
			private Button btnCancel;
			private Button btnOk;
			
			#endregion
			
			/// <summary>
			/// Filled only outside design time; the add-brush filter reads it, so it stays null in
			/// the designer.
			/// </summary>
			private List<PaintDotNet.FileType> FileTypes;
			
			/// <summary>
			/// Asks only when an update is reported. OK opens the update page and closes the
			/// dialog; Cancel leaves it open.
			/// </summary>
			private void CheckForUpdates()
			{
				if (UpdateManager.IsAvailable())
				{
					DialogResult Response = MessageBox.Show(this, "There is a new version of CustomBrushesMini available. Update now?", "CustomBrushesMini", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
					
					if (Response == DialogResult.Cancel)
						return;
					
					Process.Start("http://www.brushupdates.example/files/redirect.php?to=cbm");
					
					this.Close();
				}
			}
			
			public CBDraw()
			{
				// initialize class-stuff
				if (!CBInfo.DesignTime)
				{
					// The same list goes to BrushList's static FileTypes, so the brush list and
					// the add-brush filter work from one catalogue.
					FileTypes = PdnFileTypeManager.Catalogue();
					BrushList.FileTypes = FileTypes;
				}
				
				// initialize main form
				Text = "CustomBrushesMini";
				Size = new Size(750, 500);
				MinimumSize = new Size(500, 300);
				BackColor = Color.FromArgb(201, 211, 226);
				Load += new System.EventHandler(this.CBDraw_Load);
				FormClosing += new FormClosingEventHandler(this.CBDraw_FormClosing);
			    FormBorderStyle = FormBorderStyle.Sizable;
			    MaximizeBox = true;
			    MinimizeBox = false;
			    WindowState = FormWindowState.Maximized;
				
				#region "  spltTopBottom  "
				
				spltTopBottom = new System.Windows.Forms.SplitContainer();
				Controls.Add(spltTopBottom);
				
				// initialize spltTopBottom
				spltTopBottom.Dock = DockStyle.Fill;
				spltTopBottom.Orientation = Orientation.Horizontal;
				spltTopBottom.IsSplitterFixed = true;
				spltTopBottom.FixedPanel = FixedPanel.Panel2;
				// Panel2 is fixed, so this distance sets the bottom strip's height to about 42
				// pixels. For example, height 300 gives 258. Math.Max keeps the distance at 10 or
				// more when the container is smaller than 52 pixels.
				spltTopBottom.SplitterDistance = Math.Max(spltTopBottom.Height - 42, 10);
				
				#region "  spltMainLeftRight  "
				
				spltMainLeftRight = new System.Windows.Forms.SplitContainer();
				spltTopBottom.Panel1.Controls.Add(spltMainLeftRight);
				
				// initialize spltMainLeftRight
				spltMainLeftRight.Dock = DockStyle.Fill;
				spltMainLeftRight.Orientation = Orientation.Vertical;
				spltMainLeftRight.IsSplitterFixed = true;
				spltMainLeftRight.FixedPanel = FixedPanel.Panel2;
				// Same idea sideways: the brush list gets about 150 pixels on the right. For
				// example, width 750 gives 600, and the result never drops below 10.
				spltMainLeftRight.SplitterDistance = Math.Max(spltMainLeftRight.Width - 150, 10);
				
				#region "  Canvas  "
				
				canvas = new CustomBrushesMini.Controls.Canvas();
				spltMainLeftRight.Panel1.Controls.Add(canvas);
				
				// initialize Canvas
				canvas.Dock = DockStyle.Fill;
				
				#endregion
				
				#endregion
				
				#region "  flpButtons  "
				
				flpButtons = new FlowLayoutPanel();
				spltTopBottom.Panel2.Controls.Add(flpButtons);
				
				// initialize flpButtons
				flpButtons.Dock = DockStyle.Fill;
				// Right-to-left flow puts the first button added, Cancel, at the far right, with
				// OK to its left.
				flpButtons.FlowDirection = FlowDirection.RightToLeft;
				
				#region "  btnCancel  "
				
				btnCancel = new Button();
				flpButtons.Controls.Add(btnCancel);
				
				// initialize btnCancel
				btnCancel.Text = "Cancel";
				btnCancel.FlatStyle = FlatStyle.System;
				// Escape also triggers this button through CancelButton.
				this.CancelButton = btnCancel;
				btnCancel.Click += new EventHandler(btnCancel_Click);
				
				#endregion
				
				#region "  btnOk  "
				
				btnOk = new Button();
				flpButtons.Controls.Add(btnOk);
				
				// initialize btnOk
				btnOk.Text = "OK";
				btnOk.FlatStyle = FlatStyle.System;
				btnOk.Click += new EventHandler(btnOk_Click);
				
				#endregion
				
				#endregion
				
				#endregion
				
				#region "  brushList  "
				
				brushList = new BrushList();
				spltMainLeftRight.Panel2.Controls.Add(brushList);
				
				// initialize brushList
				brushList.Dock = DockStyle.Fill;
				// The brush list asks the dialog to re-render, to clear a cached brush, or to
				// switch the current brush; the handlers below pass each request to the canvas.
				brushList.NeedsRenderMask += new EventHandler(brushList_NeedsRenderMask);
				brushList.NeedsClearNodeBrushes += new EventHandler(this.brushList_NeedsClearNodeBrushes);
				brushList.CurrentBrushChanged += new EventHandler(this.brushList_CurrentBrushChanged);
				
				#endregion
				
				#region "  tbMain  "
				
				tbMain = new CustomBrushesMini.Controls.CBToolbar();
				Controls.Add(tbMain);
				
				// initialize tbMain
				tbMain.BrushConfigChanged += new EventHandler(tbMain_BrushConfigChanged);
				tbMain.UndoRequested += new EventHandler(toolStripButtonUndo_Click);
				tbMain.RedoRequested += new EventHandler(toolStripButtonRedo_Click);
				tbMain.ResetRequested += new EventHandler(toolStripButtonReset_Click);
				tbMain.AddBrushRequested += new EventHandler(toolStripButtonAddBrush_Click);
				
				// The toolbar starts on the "Colour" brush type, using the host's primary colour.
				tbMain.BrushConfig = new BrushSettings("Colour", 100, 50, GlobalData.PdnPrimaryColour);
				
				#endregion
				
				#region "  spMain  "
				
				spMain = new CustomBrushesMini.Controls.ShortcutProvider();
				this.Controls.Add(spMain);
				
				// initialize spMain
				spMain.UndoRequested += new EventHandler(this.toolStripButtonUndo_Click);
				spMain.RedoRequested += new EventHandler(this.toolStripButtonRedo_Click);
				
				#endregion
			}
			
			private void brushList_CurrentBrushChanged(object sender, EventArgs e)
			{
				// Only points the rendered-brush data at the selected image; nothing is
				// re-rendered until NeedsRenderMask is raised.
				canvas.RenderedBrushes.CurrentBrush = brushList.CurrentBrush;
			}
			
			private void CBDraw_Load(object sender, System.EventArgs e)
		    {
		        // Update-check errors are swallowed so the dialog still opens. If the user accepts
		        // an update, Close is called from inside Load.
		        try { CheckForUpdates(); }
		        catch { }
				
				Opacity = 1;
				
				// Exceptions from CreateFileStructure are not caught here; they end Load early,
				// before the canvas image is set.
				CBInfo.CreateFileStructure();
				
				// Initialize canvas stuff
				canvas.CanvasImage = new Surface(EffectSourceSurface.Size);
				canvas.Background = new Bitmap(EffectSourceSurface.CreateAliasedBitmap());
			}
			
			private void tbMain_BrushConfigChanged (object sender, EventArgs e)
			{
				canvas.BrushInfo = tbMain.BrushConfig;
			}
			
			private void brushList_NeedsRenderMask(object sender, EventArgs e)
			{
				// Re-renders every mode's brush first, then records an undo step of the canvas.
				canvas.RenderedBrushes.RenderMask();
				
				canvas.UndoSave();
			}
			
			private void SetupShortcuts()
			{
				// Builds a hidden menu so Ctrl+Z and Ctrl+Y work as shortcuts without visible
				// items, the same job ShortcutProvider does.
				MenuStrip ms = new MenuStrip();
		        ms.Visible = false;
				
				ToolStripMenuItem CBContainer = new ToolStripMenuItem("Contents");
		        
		        ToolStripMenuItem Undo = new ToolStripMenuItem("Undo");
		        Undo.ShortcutKeys = Keys.Z | Keys.Control;
		        Undo.Click += new EventHandler(toolStripButtonUndo_Click);
		        CBContainer.DropDownItems.Add(Undo);
		        
		        ToolStripMenuItem Redo = new ToolStripMenuItem("Redo");
		        Redo.ShortcutKeys = Keys.Y | Keys.Control;
		        Redo.Click += new EventHandler(toolStripButtonRedo_Click);
		        CBContainer.DropDownItems.Add(Redo);
				
		        ms.Items.Add(CBContainer);
		        
		        this.Controls.Add(ms);
			}
			
			protected override void InitialInitToken ()
			{
				theEffectToken = new CustomBrushesConfigToken();
			}
			
			protected override void InitTokenFromDialog ()
			{
				CustomBrushesConfigToken token = (CustomBrushesConfigToken)EffectToken;
				// Passes the canvas surface object itself to the token, by reference rather than
				// as a copy.
				token.TheImage = canvas.CanvasImage;
			}
			
			private void btnOk_Click(object sender, System.EventArgs e)
			{
				// The result is set and the token updated before Close, so both are in place when
				// the form shuts.
				this.DialogResult = DialogResult.OK;
				base.FinishTokenUpdate();
				this.Close();
			}
			
			private void btnCancel_Click(object sender, System.EventArgs e)
			{
				this.Close();
			}
			
			private void CBDraw_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
			{
				// The HistoryDirectory getter recreates the folder if it is missing, so GetFiles
				// does not fail on an absent folder. Each delete error is ignored, so one locked
				// file doesn't stop the rest.
				foreach (string tFile in Directory.GetFiles(CBInfo.HistoryDirectory))
				{
					try { File.Delete(tFile); } catch { }
				}
				
				// Removing the folder fails if any file survived, and that failure is ignored too.
				try { Directory.Delete(CBInfo.HistoryDirectory); } catch { }
				
				// Stops the brush list's thumbnail loader; any error, such as when it is not
				// running, is ignored.
				try { BrushList.ThumbnailLoader.Abort(); } catch { }
				
				GC.Collect();
			}
			
			private void toolStripButtonUndo_Click(object sender, System.EventArgs e)
			{
				canvas.Undo();
			}
			
			private void toolStripButtonRedo_Click(object sender, System.EventArgs e)
			{
				canvas.Redo();
			}
			
			private void toolStripButtonReset_Click(object sender, System.EventArgs e)
			{
				canvas.Reset();
			}
			
			private void toolStripButtonAddBrush_Click(object sender, System.EventArgs e)
			{
				// Collects every extension into one filter pattern. For example, types with ".png"
				// and ".gbr" give "Brushes|*.png;*.gbr;".
				string sFilter = "Brushes|";
				int i, i2;
		        for (i = 0; i < FileTypes.Count; i++)
		        {
		            for (i2 = 0; i2 < FileTypes[i].Extensions.Length; i2++)
		            {
		                sFilter += string.Format("*{0};", FileTypes[i].Extensions[i2]);
		            }
		        }
		        
				OpenFileDialog ofd = new OpenFileDialog();
				
		        ofd.Title = "Draw with Custom Brushes...";
		        ofd.FileName = "";
		        ofd.Filter = sFilter;
				ofd.Multiselect = true;
		        
				if (ofd.ShowDialog() != DialogResult.OK) { return; }
				
				for (int i3 = 0; i3 < ofd.FileNames.Length; i3++)
				{
			        // Contains is a substring test, so a file is not copied if it is already in
			        // the brush folder or in any folder whose path includes it.
			        if (!new FileInfo(ofd.FileNames[i3]).Directory.FullName.Contains(CBInfo.BrushDirectory))
			        {
			            FileInfo fiTarget = new FileInfo(ofd.FileNames[i3]);
			            try
			            {
			                string sTarget = Path.Combine(CBInfo.BrushDirectory, fiTarget.Name);
			                // Overwrite is true, so a file with the same name replaces the
			                // existing brush. A failure shows a message for that file, and the
			                // loop goes on.
			                File.Copy(fiTarget.FullName, sTarget, true);
			            }
			            catch
			            {
			                MessageBox.Show("The brush could not be added. The file may be corrupt, or simply not an image or brush file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			            }
			        }
				}
				
				// Re-scans the brush folder after all copies, even if some of them failed.
				brushList.Index();
			}
			
			private void brushList_NeedsClearNodeBrushes(object sender, System.EventArgs e)
		    {
		        // Sets the entry for the toolbar's brush type back to null, the state the
		        // constructor starts with; the indexer adds the key if it is missing.
		        canvas.RenderedBrushes.RenderedBrushes[tbMain.BrushConfig.BrushType] = null;
		    }
			
		}
}
