using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PaintDotNet;

namespace CustomBrushesMini
{
    public class BrushList : UserControl
    {
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer3;
        private ListBox brushListMain;
        private Bitmap currentBrush;
        public List<BrushItem> LoadedBrushes;
        public List<string> Categories;
        private ComboBox comboBoxCat;
        /// <summary>
        /// Shared by all instances. Position i holds the thumbnail of the brush whose Id is i,
        /// filled in order by the loader thread.
        /// </summary>
        public static List<Bitmap> BrushThumbnails;
        public static List<FileInfo> NeededThumbnailNames;
        public static Thread ThumbnailLoader;
        public static EventHandler NeedsRepaint;
        /// <summary>
        /// Must be set before Index or ReadBrush runs, because extension lookup reads it.
        /// </summary>
        public static List<FileType> FileTypes;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.comboBoxCat = new System.Windows.Forms.ComboBox();
            this.brushListMain = new System.Windows.Forms.ListBox();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.comboBoxCat);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.brushListMain);
            this.splitContainer3.Size = new System.Drawing.Size(209, 358);
            this.splitContainer3.SplitterDistance = 25;
            this.splitContainer3.TabIndex = 3;
            // 
            // comboBoxCat
            // 
            this.comboBoxCat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxCat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCat.FormattingEnabled = true;
            this.comboBoxCat.Location = new System.Drawing.Point(0, 0);
            this.comboBoxCat.Name = "comboBoxCat";
            this.comboBoxCat.Size = new System.Drawing.Size(209, 21);
            this.comboBoxCat.TabIndex = 0;
            this.comboBoxCat.SelectedIndexChanged += new System.EventHandler(this.comboBoxCat_SelectedIndexChanged);
            // 
            // brushListMain
            // 
            this.brushListMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.brushListMain.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.brushListMain.Location = new System.Drawing.Point(0, 0);
            this.brushListMain.Name = "brushListMain";
            this.brushListMain.Size = new System.Drawing.Size(209, 329);
            this.brushListMain.TabIndex = 0;
            this.brushListMain.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.brushListMain_DrawItem);
            this.brushListMain.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.brushListMain_MeasureItem);
            this.brushListMain.SelectedIndexChanged += new System.EventHandler(this.brushListMain_SelectedIndexChanged);
            // 
            // BrushList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer3);
            this.Name = "BrushList";
            this.Size = new System.Drawing.Size(209, 358);
            this.Load += new System.EventHandler(this.BrushList_Load);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public static void OnNeedsRepaint()
        {
            if (NeedsRepaint != null)
                NeedsRepaint(null, new EventArgs());
        }

        public event EventHandler CurrentBrushChanged;

        private void OnCurrentBrushChanged() 
        {
            if (CurrentBrushChanged != null)
                CurrentBrushChanged(this, new EventArgs());
        }

        public Bitmap CurrentBrush
        {
            get
            {
                return this.currentBrush;
            }

            set
            {
                this.currentBrush = value;
                this.OnCurrentBrushChanged();
            }
        }

        public BrushList()
        {
            this.DoubleBuffered = true;
            this.InitializeComponent();
            this.LoadedBrushes = new List<BrushItem>();
            // Each new instance replaces the shared lists.
            BrushList.BrushThumbnails = new List<Bitmap>();
            BrushList.NeededThumbnailNames = new List<FileInfo>();
        }

        private void BrushList_Load(object sender, EventArgs e)
        {
            this.Categories = new List<string>();
            // The handler is static, so every loaded instance adds its own subscriber.
            BrushList.NeedsRepaint += new EventHandler(LB_NeedsRepaint);

            // In the designer, no folders are scanned.
            if (!CBInfo.DesignTime)
                Index();
        }

        public event EventHandler NeedsClearNodeBrushes;

        private void OnNeedsClearNodeBrushes()
        {
            if (this.NeedsClearNodeBrushes != null)
                this.NeedsClearNodeBrushes(this, new EventArgs());
        }

        public event EventHandler NeedsRenderMask;

        private void OnNeedsRenderMask()
        {
            if (this.NeedsRenderMask != null)
                this.NeedsRenderMask(this, new EventArgs());
        }

        private void LB_NeedsRepaint(object sender, EventArgs e)
        {
            brushListMain.Invalidate();
        }

        /// <summary>
        /// Runs on the loader thread. Exactly one entry is added per needed name, with a
        /// placeholder on failure, so thumbnails stay aligned with brush Ids.
        /// </summary>
        private static void LoadBrushThumbnails()
        {
            BrushList.BrushThumbnails = new List<Bitmap>();
            for (int i = 0; i < BrushList.NeededThumbnailNames.Count; i++)
            {
                try
                {
                    // The cache is keyed by file name only, so brushes with the same name in
                    // different folders share one thumbnail.
                    string destPath = Path.Combine(CBInfo.ThumbCacheDirectory, NeededThumbnailNames[i].Name + ".png");
                    Bitmap middle = null;
                    if (File.Exists(destPath))
                    {
                        middle = new Bitmap(Bitmap.FromFile(destPath));
                    }
                    else
                    {
                        // Always 40x40, whatever the brush's aspect ratio.
                        middle = new Bitmap(BrushList.ReadBrush(NeededThumbnailNames[i].FullName), 40, 40);
                        middle.Save(destPath);
                    }

                    BrushList.BrushThumbnails.Add(middle);
                    // Raised after each thumbnail, so rows switch from the loading bar one by one.
                    try
                    {
                        BrushList.OnNeedsRepaint();
                    }
                    catch
                    {
                    }
                }
                catch
                {
                    BrushList.BrushThumbnails.Add(Properties.Resources.errorloading);
                }
            }
        }

        public void AddBrush(BrushItem brushItem)
        {
            LoadedBrushes.Add(brushItem);
        }


        private void brushListMain_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (brushListMain.Items.Count == 0)
                return;

            e.Graphics.FillRectangle(new SolidBrush(brushListMain.BackColor), e.Bounds);

            // A square with a 2 px margin: rows of 55 px give 51x51.
            Rectangle a = new Rectangle(5, e.Bounds.Top + 2, ((e.Bounds.Height) - 4), e.Bounds.Height - 4);
            // The thumbnail is drawn only once the loader has reached this item's Id.
            if (BrushList.BrushThumbnails.Count - 1 >= ((BrushItem)brushListMain.Items[e.Index]).Id)
                e.Graphics.DrawImage(BrushList.BrushThumbnails[((BrushItem)brushListMain.Items[e.Index]).Id], a);
            else
                e.Graphics.DrawImage(Properties.Resources.loadingbar, a);

            if ((e.State & DrawItemState.Selected) != 0)
            {
                Rectangle rect = e.Bounds;
                Rectangle rectangle1 = new Rectangle(rect.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height - 1);
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(64, SystemColors.Highlight)), rectangle1);
                e.Graphics.DrawRectangle(System.Drawing.SystemPens.Highlight, rectangle1);
            }
        }

        private void brushListMain_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 55;
        }

        private void brushListMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (brushListMain.Items.Count == 0 || brushListMain.SelectedIndex == -1)
            {
                this.OnNeedsClearNodeBrushes();
            }

            BrushItem item = (BrushItem)brushListMain.SelectedItem;
            try
            {
                this.CurrentBrush = BrushList.ReadBrush(item.BrushPath);
            }
            catch
            {
                // An unreadable brush is replaced by a placeholder, so the mask render still gets
                // an image.
                this.CurrentBrush = Properties.Resources.brushproblem;
            }

            this.OnNeedsRenderMask();
        }

        public void ClearBrushes()
        {
            LoadedBrushes.Clear();
        }

        private void comboBoxCat_SelectedIndexChanged(object sender, EventArgs e)
        {
            RenderItems();
        }

        /// <summary>
        /// Only subfolders whose name starts with '_' are scanned, at most 5 levels deep. Each
        /// becomes a category named by its own folder, and root files get the category "".
        /// </summary>
        private void ScanDir(string dir, String diName, int depth)
        {
            if (depth > 5)
                return;

            DirectoryInfo di = new DirectoryInfo(dir);

            for (int i = 0; i < di.GetFiles().Length; i++)
            {
                try
                {
                    FileInfo fileInfo = di.GetFiles()[i];
                    int checkext = BrushList.ExtensionId(fileInfo.Extension);
                    if (checkext == -1)
                        continue;

                    BrushList.NeededThumbnailNames.Add(fileInfo);

                    // The Id is this file's index in NeededThumbnailNames.
                    this.LoadedBrushes.Add(new BrushItem(fileInfo.FullName, diName, BrushList.NeededThumbnailNames.Count - 1));
                }
                catch { }
            }
            for (int i = 0; i < di.GetDirectories().Length; i++)
            {
                DirectoryInfo diInner = di.GetDirectories()[i];
                if (diInner.Name[0] == '_')
                {
                    this.Categories.Add(diInner.Name);
                    this.ScanDir(diInner.FullName, diInner.Name, depth + 1);
                }
            }
        }

        /// <summary>
        /// Only formats that can load are considered, and the last matching format wins.
        /// </summary>
        private static int ExtensionId(String ext)
        {
            int extreturn = -1;

            for (int i = 0; i < BrushList.FileTypes.Count; i++)
            {
                if (BrushList.FileTypes[i].SupportsLoading && BrushList.FileTypes[i].SupportsExtension(ext))
                {
                    extreturn = i;
                }
            }

            return extreturn;
        }

        public static Bitmap ReadBrush(string path)
        {
            int ext = BrushList.ExtensionId(new FileInfo(path).Extension.ToLower());
            if (ext == -1)
            {
                throw new Exception("Unknown format.");
            }

            FileStream fstream = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            Document doc = BrushList.FileTypes[ext].Load(fstream);
            fstream.Close();

            // The document is flattened to one surface and copied into a new Bitmap.
            RenderArgs margs = new RenderArgs(new Surface(doc.Size));
            doc.Render(margs, true);
            return new Bitmap(margs.Bitmap);
        }

        public void Index()
        {
            try
            {
                // On the first call no loader exists yet, so the exception is ignored.
                BrushList.ThumbnailLoader.Abort();
            }
            catch
            {
            }

            while (LoadedBrushes.Count > 0)
                LoadedBrushes.RemoveAt(0);

            while (BrushList.NeededThumbnailNames.Count > 0)
                BrushList.NeededThumbnailNames.RemoveAt(0);

            while (Categories.Count > 0)
                Categories.RemoveAt(0);

            // The brush directory is scanned first, so its brushes get the lower Ids.
            this.ScanDir(CBInfo.BrushDirectory, "", 0);
            try
            {
                if (System.IO.Directory.Exists(CBInfo.PFBrushDir))
                {
                    this.ScanDir(CBInfo.PFBrushDir, "", 0);
                }
            }
            catch
            {
            }

            this.comboBoxCat.Items.Clear();
            comboBoxCat.Items.Add("All Categories");
            // Selecting index 0 already runs RenderItems; it runs again below once the categories
            // are listed.
            comboBoxCat.SelectedIndex = 0;

            for (int i = 0; i < Categories.Count; i++)
                comboBoxCat.Items.Add(Categories[i]);

            this.RenderItems();

            // Started only after scanning, so the needed-name list is complete before the thread
            // reads it. As a background thread it does not keep the process alive.
            BrushList.ThumbnailLoader = new Thread(new ThreadStart(BrushList.LoadBrushThumbnails));
            BrushList.ThumbnailLoader.Priority = ThreadPriority.BelowNormal;
            BrushList.ThumbnailLoader.IsBackground = true;
            BrushList.ThumbnailLoader.Start();
        }

        public void RenderItems()
        {
            while (brushListMain.Items.Count > 0)
                brushListMain.Items.RemoveAt(0);

            for (int i = 0; i < this.LoadedBrushes.Count; i++)
            {
                string cat = LoadedBrushes[i].BrushCat;

                // Category folders start with '_', so no category can equal this label.
                string selcat = "All Categories";
                if (comboBoxCat.SelectedIndex != -1)
                selcat = (string)comboBoxCat.SelectedItem;

                if (selcat == "All Categories" || selcat == cat)
                brushListMain.Items.Add(LoadedBrushes[i]);
            }

            // Selecting the first item loads that brush and raises the change events.
            if (brushListMain.Items.Count > 0)
                brushListMain.SelectedIndex = 0;
        }
    }

    public class BrushItem
    {
        public string BrushPath;
        public string BrushCat;
        public int Id;

        public BrushItem(string oPath, string oCat, int oId)
        {
            this.BrushPath = oPath;
            this.BrushCat = oCat;
            this.Id = oId;
        }
    }
}
