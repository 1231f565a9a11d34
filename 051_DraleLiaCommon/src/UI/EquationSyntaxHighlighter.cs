using System.Collections.Generic;
using System.Drawing;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// Colours one line of formula text in passes. Where matches overlap, the later pass wins, so
    /// the order in FormatLine decides which colour shows.
    /// </summary>
    public sealed class EquationSyntaxHighlighter : SyntaxHighlighter
    {
        List<string> functions;
        List<string> constants;
        List<string> operators;

        bool HighlightFunctions = true;
        Color FunctionColor = Color.Blue;

        public bool HighlightConstants = true;
        public Color ConstantColor = Color.FromArgb(43, 145, 175);

        public bool HighlightVariables = true;
        public Color VariableColor = Color.Green;
        /// <summary>
        /// Names coloured with VariableColor. It holds only "x" unless the caller replaces the
        /// array.
        /// </summary>
        public string[] Variables = new string[] { "x" };

        public bool HighlightOperators = true;
        public Color OperatorColor = Color.DarkViolet;

        public bool HighlightBrackets = true;
        public Color BracketColor = Color.Blue;
        /// <summary>
        /// The comma is coloured like the brackets, as in the separator of atan2(y,x).
        /// </summary>
        string[] brackets = new string[] { "(", ")", "," };

        public bool HighlightNumbers = true;
        public Color NumberColor = Color.OrangeRed;
        /// <summary>
        /// Only one character is coloured at each match of this string, so it should stay one
        /// character long.
        /// </summary>
        public string point = ".";

        public EquationSyntaxHighlighter()
            : base()
        {
            SetFunctions();
            SetOperators();
            SetConstants();
        }

        /// <summary>
        /// Passes run as operators, brackets, variables, functions, constants, then numbers and
        /// decimal points. Each pass is skipped when its Highlight flag is false.
        /// </summary>
        public override string FormatLine(string line)
        {
            SetTextToFormat(line);

            #region Highlight Operators

            if (HighlightOperators)
            {
                foreach (string str in operators)
                {
                    List<int> starts = FindAllOccurences(str, line);

                    foreach (int i in starts)
                        HighlightText(i, str.Length, OperatorColor);
                }
            }

            #endregion 

            #region Highlight Brackets

            if (HighlightBrackets)
            {
                foreach (string str in brackets)
                {
                    List<int> starts = FindAllOccurences(str, line);

                    foreach (int i in starts)
                        HighlightText(i, str.Length, BracketColor);
                }
            }

            #endregion

            #region Highlight Variables

            if (HighlightVariables)
            {

                foreach (string str in Variables)
                {
                    List<int> starts = FindAllExplicitOccurences(str, line);

                    foreach (int i in starts)
                        HighlightText(i, str.Length, VariableColor);
                }
            }

            #endregion

            #region Highlight Functions

            if (HighlightFunctions)
            {
                foreach (string str in functions)
                {
                    List<int> starts = FindAllExplicitOccurences(str, line);

                    foreach (int i in starts)
                    {
                        rtb.SelectionStart = i;
                        rtb.SelectionLength = str.Length;
                        rtb.SelectionColor = FunctionColor;
                    }
                }
            }

            #endregion

            #region Highlight Constants

            if (HighlightConstants)
            {
                foreach (string str in constants)
                {
                    List<int> starts = FindAllExplicitOccurences(str, line);

                    foreach (int i in starts)
                        HighlightText(i, str.Length, ConstantColor);
                }
            }

            #endregion

            #region Highlight Numbers

            if (HighlightNumbers)
            {

                foreach (char c in numbers)
                {
                    List<Selection> nums = FindAllNumberOccurences(line);

                    foreach (Selection num in nums)
                    {
                        HighlightText(num.Start, num.Length, NumberColor);
                    }
                }

                if (HighlightNumbers)
                {
                    // A point is shown as part of a number only when the character after it passes
                    // IsANumber. In "2.5" the point at index 1 is followed by '5' and gets
                    // NumberColor. Otherwise it is set to NormalColor, overriding any colour an
                    // earlier pass gave it.
                    List<int> starts = FindAllOccurences(point, line);

                    foreach (int i in starts)
                    {
                        // A point at the end of the line has no next character, so line[newPos]
                        // throws IndexOutOfRangeException and the catch gives it NormalColor.
                        try
                        {
                            int newPos = i + 1;
                            if(IsANumber(line[newPos]))
                            HighlightText(i, 1, NumberColor);
                            else HighlightText(i, 1, NormalColor);
                        }
                        catch
                        {
                            HighlightText(i, 1, NormalColor);
                        }
                        
                    }
                }
            }

            #endregion

            return GetFormattedText();
        }

        void SetFunctions()
        {
            functions = new List<string>();
            functions.Add("abs");
            functions.Add("acos");
            functions.Add("asin");
            functions.Add("atan");
            functions.Add("atan2");
            functions.Add("cos");
            functions.Add("cosh");
            functions.Add("exp");
            functions.Add("log");
            functions.Add("log");
            functions.Add("min");
            functions.Add("max");
            functions.Add("pow");
            functions.Add("sign");
            functions.Add("sin");
            functions.Add("sinc");
            functions.Add("sinh");
            functions.Add("sqrt");
            functions.Add("tan");
            functions.Add("tanh");
        }

        void SetOperators()
        {
            // Two-character operators such as "<=" and "!=" also contain a listed one-character
            // operator. Both entries use OperatorColor, so the result is the same. "&&" and "||"
            // are coloured only as pairs.
            operators = new List<string>();
            
            operators.Add("+");
            operators.Add("-");
            operators.Add("*");
            operators.Add("/");
            operators.Add("%");
            operators.Add("!");

            operators.Add("<");
            operators.Add(">");
            operators.Add("?");
            operators.Add("&&");
            operators.Add("||");
            operators.Add("==");
            operators.Add("!=");
            operators.Add("<=");
            operators.Add(">=");
        }

        void SetConstants()
        {
            constants = new List<string>();
            constants.Add("width");
            constants.Add("height");
            constants.Add("pi");
            constants.Add("e");
        }
    }
}
