using System;
using System.Windows.Forms;
using System.Drawing;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// A RichTextBox that recolors the edited line through a SyntaxHighlighter, turns tabs into
    /// four spaces and auto-indents on Enter and '}'.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public class CodeTextBox : RichTextBox
    {
        #region fields
        /// <summary>
        /// 15 is the Win32 WM_PAINT message.
        /// </summary>
        const short paint = 15;
        /// <summary>
        /// While set, painting and TextChanged handling are suppressed, so reformatting does not
        /// recurse or show its selection moves.
        /// </summary>
        private bool ignore = false;
        private SyntaxHighlighter highlighter;
        private string tab = "    ";
        #endregion

        #region constructors
        public CodeTextBox()
        {
            this.InitializeComponent();
            this.highlighter = new EquationSyntaxHighlighter();
        }
        #endregion

        #region properties
        [System.ComponentModel.Browsable(false)]
        public SyntaxHighlighter SyntaxHighlighter
        {
            get
            {
                return highlighter;
            }
            set
            {
                if (this.highlighter != value)
                {
                    this.highlighter = value;
                    this.FormatAllLines();
                }
            }
        } 
        #endregion

        #region overrides
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == paint)
            {
                // While reformatting, WM_PAINT is answered without drawing.
                if (ignore)
                {
                    m.Result = IntPtr.Zero;
                }
                else
                {
                    base.WndProc(ref m);
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The tab is marked handled on key down and key press so no tab character is inserted.
            // Spaces are added on key up instead.
            if (e.KeyCode == Keys.Tab)
            {
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == ((char)(Keys.Tab)))
            {
                e.Handled = true;
            }

            base.OnKeyPress(e);

            // A '}' typed on an otherwise blank line outdents to the previous line's indentation
            // minus one tab. For example, a previous line with 8 spaces leaves 4. Any failure,
            // such as being on the first line or having too little indentation, is swallowed.
            if (e.KeyChar == '}')
            {
                try
                {
                    int line = this.GetLineFromCharIndex(this.GetFirstCharIndexOfCurrentLine());
                    string CurrentLineText = this.Lines[line];
                    if (CurrentLineText.Trim() == "")
                    {
                        string PreviousLineText = this.Lines[line - 1];
                        string spaces = "";
                        for (int spaceIndex = PreviousLineText.Length - PreviousLineText.TrimStart().Length; spaceIndex > 0; spaceIndex--)
                        {
                            spaces = spaces + " ";
                        }
                        this.Select(this.GetFirstCharIndexOfCurrentLine(), this.tab.Length);
                        spaces = spaces.Substring(0, spaces.Length - this.tab.Length);
                        this.SelectedText = spaces;
                    }
                }
                catch
                {
                }
            }

            return;
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                this.SelectedText = this.SelectedText + this.tab;
                e.Handled = true;
            }

            base.OnKeyUp(e);

            if (e.Control && e.KeyCode == Keys.V)
            {
                // Pasted tabs become spaces, and every line is reformatted, because OnTextChanged
                // formats only the current line.
                this.Text = this.Text.Replace("\t", tab);
                this.FormatAllLines();
            }

            // The new line copies the previous line's leading whitespace as spaces, plus one tab
            // if the previous line contains "{". The first line is skipped.
            if (e.KeyCode == Keys.Return)
            {
                int line = this.GetLineFromCharIndex(this.GetFirstCharIndexOfCurrentLine());

                if (line > 0)
                {
                    string PreviousLineText = this.Lines[line - 1];
                    int Length = PreviousLineText.Length - PreviousLineText.TrimStart().Length;
                    string spaces = string.Empty;
                    int index2 = this.GetFirstCharIndexOfCurrentLine();
                    {
                        for (int spaceIndex = 0; spaceIndex < Length; spaceIndex++)
                        {
                            spaces = spaces + " ";
                        }
                    }
                    this.Select(index2, 0);
                    if (PreviousLineText.Contains("{"))
                    {
                        this.SelectedText = this.SelectedText + spaces + this.tab;
                    }
                    else
                    {
                        this.SelectedText = this.SelectedText + spaces;
                    }
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Subscribers to TextChanged are not notified of changes made during formatting.
            if (!ignore)
            {
                base.OnTextChanged(e);
                ignore = true;
                this.FormatCurrentLine();
                ignore = false;
            }
        }
        #endregion

        #region methods
        public void FormatAllLines()
        {
            ignore = true;

            for (int i = 0; i < this.Lines.Length; i++)
            {
                this.FormatLine(i);
            }

            this.DeselectAll();
            ignore = false;
        }

        public void FormatCurrentLine()
        {
            ignore = true;
            // The caret is saved because FormatLine moves the selection, and it is restored
            // afterward.
            int caret = this.SelectionStart;

            try
            {
                int c = this.GetLineFromCharIndex(this.GetFirstCharIndexOfCurrentLine());
                FormatLine(c);
            }
            catch
            {
            }

            this.SelectionStart = caret;
            this.SelectionLength = 0;
            ignore = false;
        }

        /// <summary>
        /// Replaces the text of the given line with the highlighter's RTF. The line must be a valid
        /// index into Lines.
        /// </summary>
        public void FormatLine(int line)
        {
            ignore = true;
            int l_start = this.GetFirstCharIndexFromLine(line);
            int l_end = l_start + this.Lines[line].Length;
            int l_text = l_end - l_start;
            this.Select(l_start, l_text);
            this.SelectedRtf = highlighter.FormatLine(this.SelectedText);
            this.DeselectAll();
            ignore = false;
        }        
        #endregion

        #region component designer
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CodeTextBox
            // 
            this.AcceptsTab = true;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DetectUrls = false;
            this.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));            
            this.WordWrap = false;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
