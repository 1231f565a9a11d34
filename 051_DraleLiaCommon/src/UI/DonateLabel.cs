using System.Windows.Forms;
using System.Diagnostics;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// A <see cref="LinkLabel"/> that sends users to a donate page
    /// </summary>
    public class DonateLabel : LinkLabel
    {
        #region Construction
        public DonateLabel()
        {
            InitializeComponent();
        }
        #endregion

        #region Overrides
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Runs after base handling, so click subscribers still fire. Every mouse click starts
            // the default handler for the URL.
            Process.Start("http://donate.example/donate.htm");
        }
        #endregion

        #region Properties
        public override string Text
        {
            get
            {
                return base.Text;
            }
            // The assigned value is ignored. Every assignment, including one from the designer,
            // resets the fixed caption.
            set
            {
                // Dont allow the text to be changed.
                base.Text = "Donate!";
            }
        }
        #endregion

        #region Private Methods
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.TabStop = true;
            Text = "Donate!";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
