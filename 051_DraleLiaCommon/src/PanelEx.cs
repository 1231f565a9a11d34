using System;
using PaintDotNet.SystemLayer;
using System.Windows.Forms;

namespace DraleLia.Common
{
    public class PanelEx : ScrollPanel    // a panel with a few special capabilities
    {
        private bool hideHScroll = false;

        /// <summary>
        /// Base is not called, so the wheel neither scrolls the panel nor raises MouseWheel.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Painting is suspended around the base layout so the horizontal bar is not shown
            // before it is hidden.
            if (hideHScroll) PaintDotNet.SystemLayer.UI.SuspendControlPainting(this);

            base.OnSizeChanged(e);

            if (hideHScroll)
            {
                PaintDotNet.SystemLayer.UI.HideHorizontalScrollBar(this);
                PaintDotNet.SystemLayer.UI.ResumeControlPainting(this);
                // Repaints what was skipped while painting was suspended.
                Invalidate(true);
            }
        }

        public bool HideHScroll
        {
            get
            {
                return hideHScroll;
            }
            set
            {
                // Takes effect only on the next size change.
                hideHScroll = value;
            }
        }
    }
}
