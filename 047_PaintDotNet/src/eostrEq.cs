using System;
using System.Collections.Generic;
using System.Globalization;

internal class EOStrEq
{
	public enum AngleMode { Degrees, Radians }

	public class UnmatchedParenthesesException : System.Exception
	{
		public UnmatchedParenthesesException(string message)
		{
			this.mMessage = message;
		}
		public override string Message
		{
			get { return this.mMessage; }
		}
		private string mMessage;
	}
	public class InvalidEquationException : System.Exception
	{
		public InvalidEquationException(string message)
		{
			this.mMessage = message;
		}
		public override string Message
		{
			get { return this.mMessage; }
		}
		private string mMessage;
	}

	#region methods
	public double Evaluate(string eq)
	{
		if (string.IsNullOrEmpty(eq))
		{
			throw new InvalidEquationException("No equation to evaluate");
		}

		if (!this.HasValidParentheses(eq))
		{
			throw new UnmatchedParenthesesException("The parentheses is the equation are not properly matched");
		}

		List<double> operands = new List<double>();
		List<char> operators = new List<char>();
		// Only spaces are stripped, so "sin (3)" still matches the function name.
		eq = eq.Replace(" ", string.Empty);
		char[] eqChars = eq.ToCharArray();

		for (int i = 0; i < eq.Length; ++i)
		{
			// Function names are tested before user variables, so a variable named 's' cannot
			// capture "sin(". The strict bound requires at least one character after the '('.
			if (i < (eq.Length - 6) && eq.Substring(i, 6) == "floor(")
			{
				// i + 5 indexes the '('. The out parameter moves i to the matching ')', and the
				// loop increment steps past it.
				double param = this.Evaluate(this.GetParameter(eq, i + 5, out i));
				operands.Add(Math.Floor(param));
			}
			else if (i < (eq.Length - 6) && eq.Substring(i, 6) == "round(")
			{
				double param = this.Evaluate(this.GetParameter(eq, i + 5, out i));
				operands.Add(Math.Round(param));
			}
			else if (i < (eq.Length - 5) && eq.Substring(i, 5) == "ceil(")
			{
				double param = this.Evaluate(this.GetParameter(eq, i + 4, out i));
				operands.Add(Math.Ceiling(param));
			}
			else if (i < (eq.Length - 5) && eq.Substring(i, 5) == "sqrt(")
			{
				double param = this.Evaluate(this.GetParameter(eq, i + 4, out i));

				if (param < 0.0)
				{
					throw new InvalidEquationException("Cannot take the square root of " + Convert.ToString(param));
				}

				operands.Add(Math.Sqrt(param));
			}
			else if (i < (eq.Length - 5) && eq.Substring(i, 5) == "fact(")
			{
				double param = this.Evaluate(this.GetParameter(eq, i + 4, out i));
				operands.Add(this.Factorial(param));
			}
			else if (i < (eq.Length - 5) && eq.Substring(i, 5) == "acos(")
			{
				double param = this.Evaluate(this.GetParameter(eq, i + 4, out i));

				if (param < -1.0 || param > 1.0)
				{
					throw new InvalidEquationException("Value of " + Convert.ToString(param) + " is not a valid argument for acos");
				}

				double value = Math.Acos(param);
				// Inverse functions return radians, which are converted to degrees when that mode
				// is set.
				operands.Add(mAngleMode == AngleMode.Radians ? value : (value * 180.0) / Math.PI);
			}
			else if (i < (eq.Length - 5) && eq.Substring(i, 5) == "asin(")
			{
				double param = this.Evaluate(this.GetParameter(eq, i + 4, out i));

				if (param < -1.0 || param > 1.0)
				{
					throw new InvalidEquationException("Value of " + Convert.ToString(param) + " is not a valid argument for asin");
				}

				double value = Math.Asin(param);
				operands.Add(mAngleMode == AngleMode.Radians ? value : (value * 180.0) / Math.PI);
			}
			else if (i < (eq.Length - 5) && eq.Substring(i, 5) == "atan(")
			{
				double param = this.Evaluate(this.GetParameter(eq, i + 4, out i));
				double value = Math.Atan(param);

				operands.Add(mAngleMode == AngleMode.Radians ? value : (value * 180.0) / Math.PI);
			}
			else if (i < (eq.Length - 4) && eq.Substring(i, 4) == "cos(")
			{
				double param = this.Evaluate(this.GetParameter(eq, i + 3, out i));

				if (mAngleMode == AngleMode.Radians)
				{
					operands.Add(Math.Cos(param));
				}
				else
				{
					// In degree mode the argument is converted to radians before the call.
					operands.Add(Math.Cos((param / 180.0) * Math.PI));
				}
			}
			else if (i < (eq.Length - 4) && eq.Substring(i, 4) == "sin(")
			{
				double param = this.Evaluate(this.GetParameter(eq, i + 3, out i));

				if (mAngleMode == AngleMode.Radians)
				{
					operands.Add(Math.Sin(param));
				}
				else
				{
					operands.Add(Math.Sin((param / 180.0) * Math.PI));
				}
			}
			else if (i < (eq.Length - 4) && eq.Substring(i, 4) == "tan(")
			{
				double param = this.Evaluate(this.GetParameter(eq, i + 3, out i));

				if (mAngleMode == AngleMode.Radians)
				{
					operands.Add(Math.Tan(param));
				}
				else
				{
					operands.Add(Math.Tan((param / 180.0) * Math.PI));
				}
			}
			else if (i < (eq.Length - 4) && eq.Substring(i, 4) == "log(")
			{
				double param = this.Evaluate(this.GetParameter(eq, i + 3, out i));

				if (param <= 0.0)
				{
					throw new InvalidEquationException("Cannot take the log of " + Convert.ToString(param));
				}
				operands.Add(Math.Log10(param));
			}
			else if (i < (eq.Length - 4) && eq.Substring(i, 4) == "hex(")
			{
				// The hex argument is taken as raw text and not evaluated.
				string param = this.GetParameter(eq, i + 3, out i);

				if (string.IsNullOrEmpty(param))
				{
					throw new InvalidEquationException("Empty string parameter to \"hex\" function " + Convert.ToString(param));
				}
				else if (param.Length > 8)
				{
					throw new InvalidEquationException("\"hex\" function requires 8 hexadecimal digits or less");
				}

				operands.Add(this.HexString(param));
			}
			else if (i < (eq.Length - 3) && eq.Substring(i, 3) == "ln(")
			{
				double param = this.Evaluate(this.GetParameter(eq, i + 2, out i));

				if (param <= 0.0)
				{
					throw new InvalidEquationException("Cannot take the natural log of " + Convert.ToString(param));
				}

				operands.Add(Math.Log(param, Math.E));
			}
			else if (eqChars[i] == '(')
			{
				operands.Add(this.Evaluate(this.GetParameter(eq, i, out i)));
			}
			else if (eqChars[i] == '-')
			{
				// A minus at the start, after an operator or after '(' is unary. It becomes a -1
				// operand joined by '@', which is applied before '^', so "-2^2" gives (-2)^2 = 4.
				if (i == 0 || this.IsOperator(eqChars[i - 1]) || eqChars[i - 1] == '(')
				{
					operands.Add(-1);
					operators.Add('@'); // special multiplication operator
				}
				else
				{
					operators.Add(eqChars[i]);
				}
			}
			else if (eqChars[i] == '^' || eqChars[i] == '+' || eqChars[i] == '*' || eqChars[i] == '/' || eqChars[i] == '%' || eqChars[i] == '>' || eqChars[i] == '<')
			{
				operators.Add(eqChars[i]);
			}
			else if (this.mUserVars.ContainsKey(eqChars[i]))
			{
				operands.Add(this.mUserVars[eqChars[i]]);
			}
			else if (this.IsNumeric(eqChars[i]) || eqChars[i] == '.')
			{
				operands.Add(this.ParseNum(eq, i, out i));
			}
			else
			{
				throw new InvalidEquationException("Invalid character: " + Convert.ToString(eqChars[i]));
			}
		}

		// Two adjacent operands with no operator, such as "2x" or "1.2.3", fail here. An equation
		// of only spaces also fails here, with 0 operands, so operands[0] below always exists.
		if (operators.Count != (operands.Count - 1))
		{
			throw new InvalidEquationException("Number of numerical terms (" + Convert.ToString(operands.Count) + ") is not one greater than the number of operators (" + Convert.ToString(operators.Count) + ")");
		}

		// Passes run in precedence order: '@', then '^', then '*' '/' '%', then '+' '-' '<' '>'.
		// Each pass folds pairs left to right, so "2^3^2" gives 64.
		for (int i = 0; i < operators.Count; ++i)
		{
			if (operators[i] == '@') // special multiplication operator
			{
				operands[i] = operands[i] * operands[i + 1];
				operators.RemoveAt(i);
				operands.RemoveAt(i + 1);
				// The pair was merged into index i and removed, so i is stepped back to recheck
				// the operator that slid into that slot.
				--i;
			}
		}

		for (int i = 0; i < operators.Count; ++i)
		{
			if (operators[i] == '^')
			{
				operands[i] = Math.Pow(operands[i], operands[i + 1]);
				operators.RemoveAt(i);
				operands.RemoveAt(i + 1);
				--i;
			}
		}

		for (int i = 0; i < operators.Count; ++i)
		{
			if (operators[i] == '*')
			{
				operands[i] = operands[i] * operands[i + 1];
				operators.RemoveAt(i);
				operands.RemoveAt(i + 1);
				--i;
			}
			else if (operators[i] == '/')
			{
				// Division by zero is not an error here; the double result is infinity or NaN.
				operands[i] = operands[i] / operands[i + 1];
				operators.RemoveAt(i);
				operands.RemoveAt(i + 1);
				--i;
			}
			else if (operators[i] == '%')
			{
				operands[i] = operands[i] % operands[i + 1];
				operators.RemoveAt(i);
				operands.RemoveAt(i + 1);
				--i;
			}
		}

		// Comparisons share the level of '+' and '-' and yield 1 or 0, so "2>1+1" gives (2>1)+1 =
		// 2.
		for (int i = 0; i < operators.Count; ++i)
		{
			if (operators[i] == '+')
			{
				operands[i] = operands[i] + operands[i + 1];
				operators.RemoveAt(i);
				operands.RemoveAt(i + 1);
				--i;
			}
			else if (operators[i] == '-')
			{
				operands[i] = operands[i] - operands[i + 1];
				operators.RemoveAt(i);
				operands.RemoveAt(i + 1);
				--i;
			}
			else if (operators[i] == '>')
			{
				operands[i] = (operands[i] > operands[i + 1]) ? 1 : 0;
				operators.RemoveAt(i);
				operands.RemoveAt(i + 1);
				--i;
			}
			else if (operators[i] == '<')
			{
				operands[i] = (operands[i] < operands[i + 1]) ? 1 : 0;
				operators.RemoveAt(i);
				operands.RemoveAt(i + 1);
				--i;
			}
		}

		return operands[0];
	}

	private double Factorial(double d)
	{
		if (d < 0)
		{
			throw new InvalidEquationException("Cannot compute the factorial of " + Convert.ToString(d));
		}

		double result = 1;
		// Only whole factors up to d are multiplied, so fact(3.5) gives 6, and fact(0) and fact(1)
		// give 1. From fact(171) on, the double overflows to infinity.
		for (double f = 2; f <= d && !double.IsInfinity(result); ++f)
		{
			result = result * f;
		}

		return result;
	}
	private string GetParameter(string s, int startIndex, out int closingParenIndex)
	{
		if (s[startIndex] != '(')
		{
			throw new System.ArgumentException("GetParameter called with a non-\"(\" character reference");
		}

		int length = s.Length;
		int depth = 1;

		// Counts nesting depth from the opening '(' and returns the text strictly between it and
		// its matching ')'.
		for (int i = startIndex + 1; i < length; ++i)
		{
			if (s[i] == '(')
			{
				++depth;
			}
			else if (s[i] == ')')
			{
				--depth;

				if (depth == 0)
				{
					closingParenIndex = i;
					return s.Substring(startIndex + 1, i - startIndex - 1);
				}
			}
		}

		throw new UnmatchedParenthesesException("Parentheses in the specified equation are not correctly matched");
	}
	private bool GetUserVariable(char variable, ref double varValue)
	{
		if (!this.mUserVars.ContainsKey(variable))
		{
			return false;
		}

		varValue = this.mUserVars[variable];
		return true;
	}
	private bool HasValidParentheses(string eq)
	{
		int length = eq.Length;
		int parenCount = 0;

		for (int i = 0; i < length; ++i)
		{
			if (eq[i] == '(')
			{
				++parenCount;
			}
			else if (eq[i] == ')')
			{
				--parenCount;

				// Going below zero rejects a ')' that comes before its '(', as in ")(".
				if (parenCount < 0)
				{
					return false;
				}
			}
		}

		return parenCount == 0;
	}
	private double HexString(string param)
	{
		uint result = 0;
		char[] paramChars = param.ToUpper().ToCharArray();

		int length = paramChars.Length;

		for (int i = 0; i < length; ++i)
		{
			if (paramChars[i] >= '0' && paramChars[i] <= '9')
			{
				// Each digit is shifted 4 bits per position counted from the right, so "1F" gives
				// (1 << 4) | 15 = 31.
				result = result | ((uint)((paramChars[i] - '0') << ((length - i - 1) * 4)));
			}
			else if(paramChars[i] >= 'A' && paramChars[i] <= 'F')
			{
				result = result | ((uint)((paramChars[i] - 'A' + 0xa) << ((length - i - 1) * 4)));
			}
			else
			{
				throw new InvalidEquationException("Invalid character in hexadecimal string: " + param.Substring(i, 1));
			}
		}

		return Convert.ToDouble(result);
	}
	private bool IsNumeric(char c)
	{
		return (c >= '0' && c <= '9');
	}
	private bool IsOperator(char c)
	{
		switch (c)
		{
		case '+':
		case '-':
		case '*':
		case '/':
		case '%':
		case '<':
		case '>':
		case '^':
			return true;
		default:
			return false;
		}
	}
	private double ParseNum(string s, int startIndex, out int lastUsedDigitIndex)
	{
		int i = startIndex;

		if (s[i] == '-')
		{
			++i;
		}

		bool hasDecimalPoint = false;
		// Only the first '.' is consumed, so "1.2.3" stops before the second '.'.
		while (i < s.Length && (this.IsNumeric(s[i]) || (!hasDecimalPoint && s[i] == '.')))
		{
			if (s[i] == '.')
			{
				hasDecimalPoint = true;
			}

			++i;
		}

		double num = 0.0;

		// A lone "." consumes one character but fails TryParse. Invariant culture keeps '.' as the
		// decimal separator whatever the system locale.
		if (i == startIndex || !double.TryParse(s.Substring(startIndex, i - startIndex), NumberStyles.Float, CultureInfo.InvariantCulture, out num))
		{
			throw new System.Exception();
		}

		// Points at the last consumed character, so the caller's loop increment lands on the next
		// one.
		lastUsedDigitIndex = i-1;
		return num;
	}
	public void SetAngleMode(AngleMode am)
	{
		mAngleMode = am;
	}
	public bool SetUserVariable(char variable, double value)
	{
		// Only ASCII letters are accepted; any other character is refused and returns false.
		if ((variable >= 'A' && variable <= 'Z') || (variable >= 'a' && variable <= 'z'))
		{
			this.mUserVars[variable] = value;
			return true;
		}
		else
		{
			return false;
		}
	}
	#endregion

	#region constructor
	public EOStrEq()
	{
		this.mAngleMode = AngleMode.Radians;
		this.mUserVars = new Dictionary<char, double>();
	}
	#endregion

	#region fields
	private AngleMode mAngleMode;
	private Dictionary<char, double> mUserVars;
	#endregion
}
