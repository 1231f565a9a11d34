using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PaintDotNet;

namespace DraleLia.Common
{
    /// <summary>
    /// Shows a document's visible layers, bottom first, zoomed to fit the control.
    /// </summary>
    public class DocumentView : UserControl
    {
        private Document document;
        private float scale = 1f;

        public DocumentView()
        {
            DoubleBuffered = true;
        }

        public Document Document
        {
            get { return document; }
            set
            {
                document = value;
                if (document != null)
                {
                    foreach (Layer layer in document.Layers)
                    {
                        // Any property change on a layer repaints the whole view.
                        layer.PropertyChanged += (s, e) => Invalidate();
                    }
                }
                Invalidate();
            }
        }

        public MeasurementUnit Units { get; set; }

        public bool RulersEnabled { get; set; }

        public void ZoomToWindow()
        {
            if (document != null)
            {
                // This fits the whole image and keeps its shape. An 800x600 control and a 1600x900
                // document give min(0.5, 0.667) = 0.5. Scale changes only here, not on resize.
                scale = Math.Min((float)ClientSize.Width / document.Width, (float)ClientSize.Height / document.Height);
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (document == null)
            {
                return;
            }
            Rectangle dst = new Rectangle(0, 0, (int)(document.Width * scale), (int)(document.Height * scale));
            // Half the spare space goes on each side. The offset is negative when the image is
            // larger than the control.
            dst.Offset((ClientSize.Width - dst.Width) / 2, (ClientSize.Height - dst.Height) / 2);
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
            // Layers come bottom first, so later ones paint over earlier ones.
            foreach (Layer layer in document.Layers)
            {
                BitmapLayer bitmapLayer = layer as BitmapLayer;
                if (bitmapLayer != null && layer.Visible)
                {
                    using (Bitmap bitmap = bitmapLayer.Surface.CreateAliasedBitmap())
                    {
                        e.Graphics.DrawImage(bitmap, dst);
                    }
                }
            }
        }
    }
}
