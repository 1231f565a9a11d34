using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using CustomBrushesMini.Helpers;
using PaintDotNet;
using SBCommon.Lib;

namespace CustomBrushesMini.Controls
{
    public class Canvas : UserControl
    {
        private BrushSettings brushInfo;
        public RenderedBrushData RenderedBrushes;

        /// <summary>
        /// Distance travelled since the last stamp. It carries across mouse events, so spacing
        /// holds along a whole stroke.
        /// </summary>
        private float distdelta;
        private Point lastmouse;
        /// <summary>
        /// Starting far below zero lets a mouse-up soon after creation pass the 800 ms check.
        /// </summary>
        private int LastUndoTime;

        private Surface canvasImage;

        /// <summary>
        /// Never reset, so each snapshot gets a fresh file name such as uds0.chs or uds1.chs.
        /// </summary>
        private int UndoFileUName;
        private List<String> History;

        /// <summary>
        /// -1 means no snapshot is saved yet. Otherwise this is the index in History of the
        /// snapshot currently shown.
        /// </summary>
        private int HistoryPos;

        private System.ComponentModel.IContainer components;
        private PictureBox imageCanvas;
        private ZoomControl zoomControl;
        private Panel innerCanvas;

        public BrushSettings BrushInfo
        {
            get { return this.brushInfo; }

            // Setting the brush re-renders the masks, so RenderedBrushes must exist before the
            // first assignment.
            set { this.brushInfo = value; RenderedBrushes.BrushInfo = brushInfo; RenderedBrushes.RenderMask(); }
        }

        public Canvas()
        {
            this.InitializeComponent();
            this.LastUndoTime = -10000;
            this.History = new List<string>();
            this.UndoFileUName = 0;
            this.HistoryPos = -1;
            this.RenderedBrushes = new RenderedBrushData();
            // Must follow the creation of RenderedBrushes, because this setter uses it.
            this.BrushInfo = new BrushSettings();
        }

        private void Canvas_Load(object sender, EventArgs e)
        {
            this.Background = new Bitmap(100, 100);
        }

        public Image Background
        {
            get
            {
                return imageCanvas.Image;
            }

            set
            {
                // A null value leaves the current image and size unchanged.
                if (value == null)
                {
                    return;
                }

                imageCanvas.Size = value.Size;
                imageCanvas.Image = value;
            }
        }

        public Surface CanvasImage
        {
            get
            {
                return canvasImage;
            }

            set
            {
                canvasImage = value;
                Zoom();
            }
        }

        private void imageCanvas_Paint(object sender, PaintEventArgs e)
        {
            if (CanvasImage == null)
            {
                return;
            }

            // The image is stretched to the control's size, which is what makes the zoom visible.
            using (Bitmap aliased = this.CanvasImage.CreateAliasedBitmap())
            using (Bitmap copy = new Bitmap(aliased))
            {
                e.Graphics.DrawImage(copy, 0, 0, imageCanvas.Width, imageCanvas.Height);
            }
        }

        /// <summary>
        /// Converts control coordinates to canvas pixels. Zoom 10 is 1:1; at zoom 20, x = 100 maps
        /// to 100 * 10 / 20 = 50.
        /// </summary>
        private float Translate(float thevalue)
        {
            float snum = thevalue * 10;
            return snum / zoomControl.Value;
        }

        /// <summary>
        /// Scales by zoom / 100 and truncates: 500 at zoom 10 gives 50.
        /// </summary>
        private int TranslateCoordsForCanvas(float maxnum)
        {
            float snum = maxnum / 100;
            float num = (zoomControl.Value) * (snum);
            return (int)num;
        }

        /// <summary>
        /// Distance between stamps in sampled steps. Left gives 100 - BrushSpeed (speed 50 gives
        /// 50), middle is sparse, right is dense, and -1 means no drawing.
        /// </summary>
        private float GetSpacing(MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    return (100 - BrushInfo.BrushSpeed);
                case MouseButtons.Middle:
                    return 94;
                case MouseButtons.Right:
                    return 6;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Fits the longer side to size and keeps the aspect ratio: 200x100 with size 80 gives
        /// 80x40.
        /// </summary>
        public static Size GetSize2d(Size bsize, int size)
        {
            double bmaxres = Math.Max(bsize.Width, bsize.Height);
            double calcsize = size;
            double brushresmult = calcsize / bmaxres;
            double smallwidth = bsize.Width * brushresmult;
            double smallheight = bsize.Height * brushresmult;

            return new Size((int)smallwidth, (int)smallheight);
        }

        /// <summary>
        /// Draws the brush image into the scratch surface.
        /// </summary>
        private void DrawBrush(System.Windows.Forms.MouseEventArgs mouse)
        {
            UserBlendOp normalop = new UserBlendOps.NormalBlendOp();
            float spacing = GetSpacing(mouse);
            if (spacing == -1)
            {
                return;
            }
            // Nothing is drawn until the "Colour" brush has been rendered.
            if (RenderedBrushes.RenderedBrushes["Colour"] == null)
            {
                return;
            }

            //Calculate distance and don't draw if it has moved less than the spacing.
            float dist = Math.Max(1, Utility.Distance((PointF)mouse.Location, (PointF)lastmouse));
            // Sample step along the stroke. It starts at 3 px, and past 20 px it becomes a tenth
            // of the distance covered, so long fast moves take fewer samples.
            float i = 3;
            for (float distp = 0; distp < dist; distp += i)
            {
                if (distp > 20)
                {
                    i = distp / 10;
                }

                distdelta += i;
                if (!(distdelta >= spacing))
                    continue;

                try
                {
                    // A fresh brush image is fetched for each stamp, because it is disposed after
                    // use.
                    Image brush = RenderedBrushes.RenderedBrushes[BrushInfo.BrushType].GetBrushForSize(BrushInfo.BrushSize);
                    Size bsize = GetSize2d(brush.Size, BrushInfo.BrushSize);

                    //Next couple of statements also counted towards the spacing calc, so they
                    //are only done here.
                    PointF brushUsePoint = Utility.Lerp((PointF)lastmouse, (PointF)mouse.Location, distp / dist);
                    // Reset only when a stamp is placed, so the next stamp waits another full
                    // spacing.
                    distdelta = 0;

                    //Calculate brush location.
                    PointF brushloc = new PointF(Translate(brushUsePoint.X) - (bsize.Width / 2f), Translate(brushUsePoint.Y) - (bsize.Height / 2f));
                    Surface scratch = new Surface(bsize);
                    RenderedBrushes.BrushModes[BrushInfo.BrushType].PrimaryColour = BrushInfo.BrushColour;
                    // The scratch surface is brush-sized; brushloc is applied by the copy loop
                    // below, not by the mode.
                    RenderedBrushes.BrushModes[BrushInfo.BrushType].DrawBrush(scratch, brush, bsize, new Point((int)brushloc.X, (int)brushloc.Y));

                    int x1 = (int)(brushloc.X);
                    int y1 = (int)(brushloc.Y);

                    //This bit copies the data.
                    for (int j = 0; j < scratch.Height; ++j)
                    {
                        int y = y1 + j;

                        // Rows and columns outside the canvas are skipped, so brushes hanging over
                        // an edge are clipped.
                        if (y > CanvasImage.Height - 1 || y < 0)
                        {
                            continue;
                        }

                        for (int k = 0; k < scratch.Width; ++k)
                        {
                            int x = x1 + k;

                            if (x > CanvasImage.Width - 1 || x < 0)
                            {
                                continue;
                            }


                            CanvasImage[x, y] = normalop.Apply(CanvasImage[x, y], scratch[k, j]);
                        }
                    }

                    this.Invalidate();
                    scratch.Dispose();
                    brush.Dispose();
                }
                catch { }
            }
            imageCanvas.Invalidate();
        }

        private void imageCanvas_MouseDown(object sender, MouseEventArgs e)
        {
            // The maximum value makes the first sample of a click stamp at once, whatever the
            // spacing.
            distdelta = float.MaxValue;
            this.DrawBrush(e);
        }

        private void imageCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.None)
            {
                DrawBrush(e);
            }

            // Updated after drawing, so the next move interpolates from this position.
            lastmouse = e.Location;
        }

        private void imageCanvas_MouseUp(object sender, MouseEventArgs e)
        {
            // A mouse-up within 800 ms of the last snapshot adds no undo step.
            if (LastUndoTime + 800 < Environment.TickCount)
            {
                UndoSave();
                LastUndoTime = Environment.TickCount;
            }
        }

        public void UndoSave()
        {
            try
            {
                // Saving while not at the newest entry drops the entries after the current one,
                // so the new snapshot follows the current one.
                if (HistoryPos != History.Count - 1)
                {
                    History.RemoveRange(HistoryPos + 1, History.Count - HistoryPos - 1);
                }

                // The file holds PNG data whatever its extension.
                string DataFile = "uds" + UndoFileUName + ".chs";

                // The snapshot is taken before the file is opened, so a failure (no canvas yet)
                // leaves no file open to block the next save.
                using (Bitmap snapshot = this.CanvasImage.CreateAliasedBitmap())
                {
                    FileStream stream = new FileStream(Path.Combine(CBInfo.HistoryDirectory, DataFile), FileMode.Create);
                    snapshot.Save(stream, ImageFormat.Png);
                    stream.Flush();
                    stream.Close();
                    stream.Dispose();
                }

                UndoFileUName++;
                History.Add(DataFile);
                HistoryPos++;
            }
            catch { }
        }

        /// <summary>
        /// Copies into the existing surface rather than replacing it, so anyone holding CanvasImage
        /// sees the restored pixels.
        /// </summary>
        private void SetCanvasToHistory()
        {
            string file = Path.Combine(CBInfo.HistoryDirectory, History[HistoryPos]);

            FileStream stream = new FileStream(file, FileMode.Open);
            using (Bitmap snapshot = new Bitmap(stream))
            {
                this.CanvasImage.CopySurface(Surface.CopyFromBitmap(snapshot));
            }
            stream.Flush();
            stream.Close();
            stream.Dispose();
        }

        private void imageCanvas_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Divides before multiplying, so zoom 10 is about full size: 805 px wide at zoom 20 gives
        /// 80 * 20 = 1600. The result is centred, with a negative location when it is larger than
        /// the panel.
        /// </summary>
        public void Zoom()
        {
            int width = this.CanvasImage.Width / 10;
            int height = this.CanvasImage.Height / 10;

            imageCanvas.Width = width * zoomControl.Value;
            imageCanvas.Height = height * zoomControl.Value;

            imageCanvas.Location = new Point((innerCanvas.Width / 2) - (imageCanvas.Width / 2), (innerCanvas.Height / 2) - (imageCanvas.Height / 2));
        }

        /// <summary>
        /// A resize can happen before CanvasImage is set, and Zoom needs it.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            try
            {
                this.Zoom();
            }
            catch { }
        }

        private void zoomControl_ValueChanged(object sender, EventArgs e)
        {
            this.Zoom();
        }

        public void Undo()
        {
            // Position 0 is the oldest snapshot, so undo never goes before it.
            if (HistoryPos > 0)
            {
                HistoryPos--;
                this.SetCanvasToHistory();
            }

            imageCanvas.Invalidate();
        }

        public void Redo()
        {
            if (HistoryPos < History.Count - 1)
            {
                HistoryPos++;
                this.SetCanvasToHistory();
            }

            imageCanvas.Invalidate();
        }

        public void Reset()
        {
            // The blanked canvas is then saved as its own undo step.
            this.CanvasImage.CopySurface(new Surface(this.CanvasImage.Size));
            imageCanvas.Invalidate();
            this.UndoSave();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.imageCanvas = new System.Windows.Forms.PictureBox();
            this.innerCanvas = new System.Windows.Forms.Panel();
            this.zoomControl = new ZoomControl();
            ((System.ComponentModel.ISupportInitialize)(this.imageCanvas)).BeginInit();
            this.innerCanvas.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageCanvas
            // 
            this.imageCanvas.BackgroundImage = CustomBrushesMini.Properties.Resources.transtile;
            this.imageCanvas.Location = new System.Drawing.Point(3, 3);
            this.imageCanvas.Name = "imageCanvas";
            this.imageCanvas.Size = new System.Drawing.Size(292, 243);
            this.imageCanvas.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imageCanvas.TabIndex = 0;
            this.imageCanvas.TabStop = false;
            this.imageCanvas.MouseLeave += new System.EventHandler(this.imageCanvas_MouseLeave);
            this.imageCanvas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageCanvas_MouseMove);
            this.imageCanvas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageCanvas_MouseDown);
            this.imageCanvas.Paint += new System.Windows.Forms.PaintEventHandler(this.imageCanvas_Paint);
            this.imageCanvas.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imageCanvas_MouseUp);
            // 
            // innerCanvas
            // 
            this.innerCanvas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.innerCanvas.AutoScroll = true;
            this.innerCanvas.Controls.Add(this.imageCanvas);
            this.innerCanvas.Location = new System.Drawing.Point(38, 3);
            this.innerCanvas.Name = "innerCanvas";
            this.innerCanvas.Size = new System.Drawing.Size(442, 408);
            this.innerCanvas.TabIndex = 2;
            // 
            // zoomControl
            // 
            this.zoomControl.Location = new System.Drawing.Point(3, 3);
            this.zoomControl.Maximum = 20;
            this.zoomControl.Minimum = 1;
            this.zoomControl.Name = "zoomControl";
            this.zoomControl.Size = new System.Drawing.Size(29, 172);
            this.zoomControl.TabIndex = 1;
            this.zoomControl.Value = 10;
            this.zoomControl.ValueChanged += new System.EventHandler(this.zoomControl_ValueChanged);
            // 
            // Canvas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.innerCanvas);
            this.Controls.Add(this.zoomControl);
            this.Name = "Canvas";
            this.Size = new System.Drawing.Size(483, 421);
            this.Load += new System.EventHandler(this.Canvas_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imageCanvas)).EndInit();
            this.innerCanvas.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }


    public sealed class BrushDrawArgs
    {
        public PointF Mouse;
        public MouseButtons MouseButtons;
        public bool IsDrag;
        public Color Colour;
        public int BrushSize;
        public Object[] Settings;
    }
}
