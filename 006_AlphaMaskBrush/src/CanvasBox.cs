using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;

namespace AlphaMaskBrush
{
    /// <summary>
    /// The canvas the mask is painted on. The mask starts white (every pixel kept) and the mouse
    /// paints it in the primary colour; each finished stroke becomes the token's image, a surface
    /// the size of the canvas whose red channel the render takes as the alpha.
    /// </summary>
    public class CanvasBox : EffectConfigDialog
    {
        /// <summary>
        /// Strokes use this colour; with the default black the red channel is 0 wherever the mask
        /// is painted.
        /// </summary>
        public Color primarycol = Color.Black;

        private Panel scrollPanel;
        private PictureBox canvas;
        private Label brushLabel;
        private NumericUpDown brushUpDown;
        private Button okButton;
        private Button cancelButton;
        private Bitmap source;
        private Bitmap mask;
        private Point lastPoint;

        public CanvasBox()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.scrollPanel = new Panel();
            this.canvas = new PictureBox();
            this.brushLabel = new Label();
            this.brushUpDown = new NumericUpDown();
            this.okButton = new Button();
            this.cancelButton = new Button();

            this.scrollPanel.SetBounds(8, 8, 404, 304);
            this.scrollPanel.AutoScroll = true;
            this.scrollPanel.BorderStyle = BorderStyle.Fixed3D;
            this.scrollPanel.Controls.Add(this.canvas);
            this.canvas.Location = Point.Empty;
            this.canvas.Paint += this.OnCanvasPaint;
            this.canvas.MouseDown += this.OnCanvasMouseDown;
            this.canvas.MouseMove += this.OnCanvasMouseMove;
            this.canvas.MouseUp += this.OnCanvasMouseUp;
            this.brushLabel.Text = "Brush width:";
            this.brushLabel.SetBounds(8, 324, 80, 18);
            this.brushUpDown.SetBounds(90, 320, 60, 22);
            this.brushUpDown.Minimum = 1;
            this.brushUpDown.Maximum = 200;
            this.brushUpDown.Value = 10;
            this.okButton.Text = "OK";
            this.okButton.SetBounds(256, 318, 75, 25);
            this.okButton.DialogResult = DialogResult.OK;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.SetBounds(337, 318, 75, 25);
            this.cancelButton.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(420, 352);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Alpha-Mask Tool";
            this.Controls.AddRange(new Control[] { this.scrollPanel, this.brushLabel, this.brushUpDown, this.okButton, this.cancelButton });
        }

        // The host hands over the source surface after the dialog is made, so the canvas is laid
        // out when the dialog is shown.
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Surface surface = EffectSourceSurface;
            // Without a source surface the canvas falls back to 400 by 300.
            Size size = surface == null ? new Size(400, 300) : surface.Size;
            // A copy, because the aliased bitmap is disposed at the end of the using block.
            this.source = new Bitmap(size.Width, size.Height);
            if (surface != null)
            {
                using (Bitmap alias = surface.CreateAliasedBitmap())
                using (Graphics g = Graphics.FromImage(this.source))
                {
                    g.DrawImage(alias, 0, 0);
                }
            }
            // The mask matches the source size, so the token's surface is the size of the canvas.
            this.mask = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(this.mask))
            {
                // A new Bitmap starts transparent black; clearing to white gives every pixel red
                // 255 before any stroke.
                g.Clear(Color.White);
            }
            this.canvas.Size = size;
        }

        private void OnCanvasPaint(object sender, PaintEventArgs e)
        {
            // Paint can arrive before OnLoad has made the bitmaps.
            if (this.source == null)
            {
                return;
            }
            // The source with the mask over it at half opacity, so both stay visible.
            e.Graphics.DrawImage(this.source, 0, 0);
            using (ImageAttributes half = new ImageAttributes())
            {
                half.SetColorMatrix(new ColorMatrix() { Matrix33 = 0.5f });
                e.Graphics.DrawImage(this.mask, new Rectangle(Point.Empty, this.mask.Size), 0, 0, this.mask.Width, this.mask.Height, GraphicsUnit.Pixel, half);
            }
        }

        private void OnCanvasMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.mask != null)
            {
                // Setting lastPoint to the press point makes the first PaintStroke see no movement
                // and draw a dot.
                this.lastPoint = e.Location;
                PaintStroke(e.Location);
            }
        }

        private void OnCanvasMouseMove(object sender, MouseEventArgs e)
        {
            // During a move, Button reports the buttons held, so this paints only while the left
            // button is down.
            if (e.Button == MouseButtons.Left && this.mask != null)
            {
                PaintStroke(e.Location);
            }
        }

        private void OnCanvasMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.mask != null)
            {
                // The token is written once per finished stroke, not on every move, so a surface
                // is copied only once per stroke.
                FinishTokenUpdate();
            }
        }

        private void PaintStroke(Point to)
        {
            float width = (float)this.brushUpDown.Value;
            using (Graphics g = Graphics.FromImage(this.mask))
            using (Pen pen = new Pen(this.primarycol, width))
            using (SolidBrush brush = new SolidBrush(this.primarycol))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                pen.StartCap = LineCap.Round;
                pen.EndCap = LineCap.Round;
                if (to == this.lastPoint)
                {
                    // The circle is centred on the point: width 10 at (50, 50) fills 45..55 on
                    // both axes.
                    g.FillEllipse(brush, to.X - width / 2, to.Y - width / 2, width, width);
                }
                else
                {
                    g.DrawLine(pen, this.lastPoint, to);
                }
            }
            // The next segment starts where this one ended, so a drag leaves one unbroken line.
            this.lastPoint = to;
            this.canvas.Invalidate();
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new PTConfigToken();
        }

        // A new surface per stroke: copied tokens share their surface, so an earlier copy keeps
        // the mask it was made with.
        protected override void InitTokenFromDialog()
        {
            if (this.mask != null)
            {
                ((PTConfigToken)theEffectToken).image = Surface.CopyFromBitmap(this.mask);
            }
        }
    }
}
