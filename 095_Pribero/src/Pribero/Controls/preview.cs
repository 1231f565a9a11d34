namespace Pribero.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The split before/after preview with a tool bar: zoom out and in, the zoom percent, the
    /// navigator (press and drag over a small copy of the image to choose the visible part),
    /// and the Random and Default buttons, which the dialog handles through events.
    /// </summary>
    public class preview : UserControl
    {
        public FilterPreview filterPreview;
        private Panel toolBar;
        private Button buttonZoomOut;
        private Button buttonZoomIn;
        private Label labelZoom;
        private Button buttonNavigate;
        private Button buttonRandom;
        private Button buttonDefault;

        public event EventHandler RefreshForm;
        public event EventHandler RandomValues;
        public event EventHandler DefaultValues;

        public preview()
        {
            this.filterPreview = new FilterPreview();
            this.filterPreview.Dock = DockStyle.Fill;
            this.toolBar = new Panel();
            this.toolBar.Dock = DockStyle.Top;
            this.toolBar.Height = 30;
            // Integer halving and doubling: 100 goes to 50, 25, then 12, and doubling 12 gives 24,
            // not 25.
            this.buttonZoomOut = AddButton("-", 4, 28, delegate { Zoom = Zoom / 2; });
            this.buttonZoomIn = AddButton("+", 34, 28, delegate { Zoom = Zoom * 2; });
            this.labelZoom = new Label();
            this.labelZoom.Location = new Point(66, 8);
            this.labelZoom.Size = new Size(50, 16);
            this.toolBar.Controls.Add(this.labelZoom);
            this.buttonNavigate = AddButton("Navigate", 120, 70, null);
            // Stays disabled until EnableNavigate is called.
            this.buttonNavigate.Enabled = false;
            // Opens on the press rather than on a click, for the press-and-drag use.
            this.buttonNavigate.MouseDown += new MouseEventHandler(this.buttonNavigate_MouseDown);
            this.buttonRandom = AddButton("Random", 196, 70, delegate { if (RandomValues != null) RandomValues(this, EventArgs.Empty); });
            this.buttonDefault = AddButton("Default", 272, 70, delegate { if (DefaultValues != null) DefaultValues(this, EventArgs.Empty); });
            this.filterPreview.Resize += delegate { this.filterPreview.ResizeControl(); this.filterPreview.RefreshFilter(); };
            this.Controls.Add(this.filterPreview);
            // Added last so it is docked first; the Fill preview then takes only the space below
            // the bar.
            this.Controls.Add(this.toolBar);
            ShowZoom();
        }

        private Button AddButton(string text, int left, int width, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(left, 3);
            button.Size = new Size(width, 24);
            if (click != null)
            {
                button.Click += click;
            }
            this.toolBar.Controls.Add(button);
            return button;
        }

        /// <summary>The preview's zoom percent; the filter preview keeps its old value when it refuses one.</summary>
        public int Zoom
        {
            get { return this.filterPreview.Zoom; }
            set
            {
                this.filterPreview.Zoom = value;
                // The label reads the value back, so a refused zoom shows the value that was kept.
                ShowZoom();
                if (RefreshForm != null)
                {
                    RefreshForm(this, EventArgs.Empty);
                }
            }
        }

        public void EnableNavigate()
        {
            this.buttonNavigate.Enabled = true;
        }

        private void ShowZoom()
        {
            this.labelZoom.Text = this.filterPreview.Zoom + "%";
        }

        /// <summary>Opens the navigator under the pointer; when it closes, shows the part chosen.</summary>
        private void buttonNavigate_MouseDown(object sender, MouseEventArgs e)
        {
            FilterPreview fp = this.filterPreview;
            // With no image yet there is nothing to navigate.
            if (fp.Image == null)
            {
                return;
            }
            using (NavigateForm navigator = new NavigateForm())
            {
                navigator.image = fp.Image;
                navigator.X = fp.imageX;
                navigator.Y = fp.imageY;
                navigator.W = fp.imageWidth;
                navigator.H = fp.imageHeight;
                navigator.ClientWidth = fp.areaWidth;
                navigator.ClientHeight = fp.areaHeight;
                navigator.ShowDialog(this);
                // Keeps the view inside the image: an image 800 wide with an area 300 wide allows
                // 0..500; an image narrower than the area gives a negative bound, and Max makes it
                // 0.
                fp.imageX = Math.Max(0, Math.Min(fp.imageWidth - fp.areaWidth, navigator.X));
                fp.imageY = Math.Max(0, Math.Min(fp.imageHeight - fp.areaHeight, navigator.Y));
                // Position as a whole percent of the image: 200 of 800 gives 25.
                fp.relX = fp.imageX * 100 / fp.imageWidth;
                fp.relY = fp.imageY * 100 / fp.imageHeight;
            }
            fp.RefreshFilter();
            if (RefreshForm != null)
            {
                RefreshForm(this, EventArgs.Empty);
            }
        }
    }
}
