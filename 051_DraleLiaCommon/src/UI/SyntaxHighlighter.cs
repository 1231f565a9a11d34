using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// Formats one line of text as RTF. A subclass colours parts of the line in rtb, which holds
    /// the line in Font and NormalColor.
    /// </summary>
    public abstract class SyntaxHighlighter
    {
        protected RichTextBox rtb = new RichTextBox();
        protected List<char> numbers = new List<char>("0123456789");

        public Color NormalColor { get; set; } = Color.Black;

        public Font Font { get; set; } = new Font("Courier New", 9.75F);

        public abstract string FormatLine(string line);

        protected void SetTextToFormat(string line)
        {
            rtb.Text = line;
            rtb.SelectAll();
            rtb.SelectionFont = Font;
            rtb.SelectionColor = NormalColor;
        }

        protected void HighlightText(int start, int length, Color color)
        {
            rtb.SelectionStart = start;
            rtb.SelectionLength = length;
            rtb.SelectionColor = color;
        }

        protected string GetFormattedText()
        {
            return rtb.Rtf;
        }

        protected bool IsANumber(char c)
        {
            return numbers.Contains(c);
        }

        protected List<int> FindAllOccurences(string token, string line)
        {
            List<int> starts = new List<int>();
            for (int i = line.IndexOf(token); i >= 0; i = line.IndexOf(token, i + 1))
            {
                starts.Add(i);
            }
            return starts;
        }

        /// <summary>
        /// Only matches that are whole words: no letter, digit or '_' right before or after.
        /// </summary>
        protected List<int> FindAllExplicitOccurences(string word, string line)
        {
            List<int> starts = new List<int>();
            foreach (int i in FindAllOccurences(word, line))
            {
                int end = i + word.Length;
                if ((i == 0 || !IsWordChar(line[i - 1])) && (end == line.Length || !IsWordChar(line[end])))
                {
                    starts.Add(i);
                }
            }
            return starts;
        }

        /// <summary>
        /// Runs of digits that do not sit at the end of a name (as the 2 in "atan2").
        /// </summary>
        protected List<Selection> FindAllNumberOccurences(string line)
        {
            List<Selection> found = new List<Selection>();
            for (int i = 0; i < line.Length; ++i)
            {
                if (IsANumber(line[i]) && (i == 0 || !IsWordChar(line[i - 1])))
                {
                    int start = i;
                    while (i < line.Length && IsANumber(line[i]))
                    {
                        ++i;
                    }
                    found.Add(new Selection(start, i - start));
                }
            }
            return found;
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }
    }
}
