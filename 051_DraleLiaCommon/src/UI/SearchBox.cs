using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// Text box that shows BackText in italic BackTextColor while empty and unfocused, and raises
    /// SearchTextChanged only for changes other than the hint being swapped in or out.
    /// </summary>
    [DefaultEvent("SearchTextChanged")]
    [ToolboxItem(true)]
    public class SearchBox : TextBox
    {
        /// <summary>
        /// Starts true, but the hint is first written when one of the three properties is set.
        /// </summary>
        bool usingBack = true;
        bool ignore = false;
        string backText;
        Color backTextColor;
        Color frontTextColor;

        #region Properties

        public string BackText
        {
            get { return backText; }
            set { backText = value; SetText(); }
        }

        public Color BackTextColor
        {
            get { return backTextColor; }
            set { backTextColor = value; SetText(); }
        }

        public Color FrontTextColor
        {
            get { return frontTextColor; }
            set { frontTextColor = value; SetText(); }
        }

        #endregion

        #region Methods

        private void SetText()
        {
            // Set while the hint is swapped so OnTextChanged does not report it as a search
            // change.
            ignore = true;
            if (usingBack)
            {
                this.Text = backText;
                this.Font = new Font(this.Font, FontStyle.Italic);
                this.ForeColor = backTextColor;
            }
            else
            {
                // Only the unchanged hint is cleared; text left in the box keeps its current font
                // and color.
                if (this.Text == backText)
                {
                    this.Text = "";
                    this.Font = new Font(this.Font, FontStyle.Regular);
                    this.ForeColor = frontTextColor;
                }
            }
            ignore = false;
        }

        #endregion

        #region Events

        EventHandler onsearchtextchanged;

        /// <summary>
        /// Fires when the search text changes
        /// </summary>
        public event EventHandler SearchTextChanged
        {
            add { onsearchtextchanged += value; }
            remove { onsearchtextchanged -= value; }
        }

        /// <summary>
        /// Raises the SearchTextChanged event
        /// </summary>
        protected virtual void OnSearchTextChanged()
        {
            if(onsearchtextchanged != null && !ignore)
                onsearchtextchanged(this, EventArgs.Empty);
        }
        protected override void OnGotFocus(EventArgs e)
        {
 	        base.OnGotFocus(e);

            usingBack = false;
            SetText();
        }

        protected override void OnLostFocus(EventArgs e)
        {
 	        base.OnLostFocus(e);

            // The hint comes back only when focus leaves an empty box; typed text stays.
            if (this.Text == "")
            {
                usingBack = true;
                SetText();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if(!ignore)
                OnSearchTextChanged();
        }

        #endregion
        
        #region Constructor

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        public SearchBox() : base()
        {
        }

        #endregion
    }
}
