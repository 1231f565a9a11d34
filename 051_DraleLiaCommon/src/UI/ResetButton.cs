using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// Icon-only button that shows the reset image and never a caption.
    /// </summary>
    [ToolboxItem(true)]
    public class ResetButton : Button
    {
        private IContainer components;

        public ResetButton()
        {
            InitializeComponent();
            Text = null;
            Image = DraleLia.Resources.PluginResources.GetImage("ResetIcon");
        }

        /// <summary>
        /// Always returns an empty caption (null makes Mono's window creation throw) and discards
        /// assignments, so neither the designer nor code can put text over the image. It is also
        /// hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public override string Text
        {
            get { return string.Empty;}
            set
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ResetButton));
            SuspendLayout();
            Size = new Size(20, 20);
            ResumeLayout(false);
        }
    }
}
