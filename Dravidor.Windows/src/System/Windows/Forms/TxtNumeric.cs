using System.Windows.Forms;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using Dravidor.Windows;

namespace System.Windows.Forms
{
	/// <summary>
	/// Numeric entry box: filters keys, formats by precision, toggles sign with F9 and opens the
	/// pop-up calculator on operator keys.
	/// </summary>
	[ToolboxBitmap(typeof(TextBox))]
	public class TxtNumeric : TxtTextBox
	{
		static NumberFormatInfo s_numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;

		//----- Localized string versions of allowed default characters ---------------------------------
		public static readonly string s_decimalSeparator = s_numberFormatInfo.NumberDecimalSeparator;
		public static readonly string s_groupSeparator = s_numberFormatInfo.NumberGroupSeparator;
		public static readonly string s_negativeSign = s_numberFormatInfo.NegativeSign;
		public static readonly string s_percentSymbol = s_numberFormatInfo.PercentSymbol;

		//----- Global settings ---------------------------------
		/// <summary>
		/// Flag for turning the calculator functionality on or off
		/// </summary>
		public static bool IsCalculatorEnabled { get; set; } = true;

		private string m_formatString = null;
		protected override bool AllowCommonCharacters => false;

		public bool AllowGroupSeparator
		{
			get; set;
		}

		/// <summary>
		/// If this value is set to true, the format string for this numeric box
		/// gets overridden by the global angular units format string
		/// </summary>
		[DefaultValue(false)]
		public bool IsAngularValue
		{
			get; set;
		} = false;

		//--------------------------------------------------------------------
		public int IntValue { get { return Text.Trim() == string.Empty ? 0 : int.Parse(Text); } }
		public double DoubleValue
		{
			get
			{
				if (Text.Trim() == string.Empty)
					return 0;

				// Percent symbols are stripped first, and NumberStyles.Any also accepts group
				// separators and currency symbols.
				return double.Parse(SanitisedText, NumberStyles.Any);
			}
		}
		public decimal DecimalValue
		{
			get
			{
				if (Text.Trim() == string.Empty)
					return 0;

				return decimal.Parse(SanitisedText, NumberStyles.Any);
			}
		}
		private string SanitisedText
		{
			get
			{
				// With "25%" this yields "25", so the value is 25 and not 0.25.
				return Text.Replace(s_percentSymbol, string.Empty);
			}
		}
		//--------------------------------------------------------------------
		static string s_linearUnitsFormatString = "0.##";
		static string s_angularUnitsFormatString = "0.##";
		static int s_linearUnitsPrecision = 2;
		static int s_angularUnitsPrecision = 2;

		/// <summary>
		/// Sets the precision value to use when displaying numeric values
		/// </summary>
		/// <param name="value">The new precision value to use</param>
		public static void SetLinearUnitsPrecision(int value)
		{
			SetPrecisionAndFormatString(ref s_linearUnitsPrecision, value, ref s_linearUnitsFormatString);
		}

		/// <summary>
		/// Sets the precision value to use when displaying numeric values for angular measurements
		/// </summary>
		/// <param name="value">The new precision value to use</param>
		public static void SetAngularUnitsPrecision(int value)
		{
			SetPrecisionAndFormatString(ref s_angularUnitsPrecision, value, ref s_angularUnitsFormatString);
		}

		/// <summary>
		/// Sets the precision to use when displaying numeric values, and calculates the formatting
		/// string from the precision value
		/// </summary>
		/// <param name="precision">The precision value to update</param>
		/// <param name="newValue">The new value to assign to the precision value</param>
		/// <param name="formatString">The format string to set</param>
		private static void SetPrecisionAndFormatString(ref int precision, int newValue, ref string formatString)
		{
			//If new value not matched & not negative
			if (precision != newValue && (newValue >= 0))
			{
				precision = newValue;

				// Precision 3 gives "0.###": up to three decimals with trailing zeros dropped, so
				// 1.5 shows as "1.5". Precision 0 gives "0." and rounds to whole numbers.
				formatString = "0.";
				for (int i = 0; i < newValue; i++)
					formatString += "#";
			}
		}

		/// <summary>
		/// Gets the format string to use to display values in this control for angular or linear
		/// units. Defaults to the appropriate static value but allows overrides
		/// </summary>
		public string FormatString
		{
			get
			{
				if (!string.IsNullOrEmpty(m_formatString))
					return m_formatString;

				// A custom format string always wins; otherwise the shared angular or linear
				// format is used.
				return IsAngularValue ? s_angularUnitsFormatString : s_linearUnitsFormatString;
			}
		}
		/// <summary>
		/// Gets or sets a value that, if set, overrides the entire format string
		/// to use when formatting values
		/// </summary>
		[DefaultValue(null)]
		public string CustomFormatString
		{
			get
			{
				return m_formatString;
			}
			set
			{
				m_formatString = value;
			}
		}
		public static string LinearUnitsFormatString { get { return s_linearUnitsFormatString; } }
		public static string AngularUnitsFormatString { get { return s_angularUnitsFormatString; } }

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);

			//Delete:set to zero if empty/negative
			if (e.KeyCode == Keys.Delete && (Text == string.Empty || Text == s_negativeSign))
			{
				// The box never stays empty or holding a bare minus sign after a delete; it falls
				// back to zero with the caret after the digit.
				Text = "0";
				SelectionStart = 1;
			}

			//F9 - toggle positive/negative
			if (e.KeyCode == Keys.F9)
			{
				if (HasNegativeSign)
					Text = Text.Substring(1);
				else
				{
					double val;
					// Zero is never negated, and text that does not parse is left as it is.
					if (double.TryParse(Text, out val))
						if (val != 0)
							Text = s_negativeSign + Text;
				}

				SelectionStart = TextLength;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			char key = e.KeyChar;
			if (char.IsControl(key))
				return;

			//----- If user types x, space or a comma that is no allowed separator, pass to parent ------------------------
			if (key == 'x' || key == 'X' || key == ' '
				|| (key == ',' && key.ToString() != s_decimalSeparator && !(AllowGroupSeparator && key.ToString() == s_groupSeparator)))
			{
				e.Handled = true;
				SendKeys.Send("{ENTER}");
				return;
			}

			//----- If this control is read only, disable keyboard ------------------------
			if (ReadOnly)
				return;

			//Check to see if new character is valid
			string value = key.ToString();

			//Digit
			if (char.IsDigit(key))
			{
				// A lone "0" is replaced by the typed digit rather than getting digits added after
				// it, so "05" never appears.
				if (Text == "0"
					&& SelectionStart != 0
					&& !IsAllSelected)
				{
					if (key != '0')
						Text = value;

					e.Handled = true;
					SelectionStart = 1;
					return;
				}
				else if (IsCursorAtStart && HasNegativeSign)
				{
					e.Handled = true;
					return;
				}
			}
			//Decimal separator
			else if (value == s_decimalSeparator)
			{
				// A decimal separator typed over a full selection starts a new value at "0" and the
				// separator, e.g. "0.".
				if (IsAllSelected)
				{
					e.Handled = true;
					Text = "0" + s_decimalSeparator;
					SelectionStart = 2;
					return;
				}
				else if (Text.Contains(s_decimalSeparator)) //Already contains a decimal separator
				{
					e.Handled = true;
					return;
				}
			}
			else
			{
				//----- Group separator ------------------------
				if (AllowGroupSeparator && value == s_groupSeparator)
					return;

				//----- Negative sign ------------------------
				if (IsCalculatorEnabled)
				{
					if (value == s_negativeSign && Text != "0" && !IsAllSelected)
					{
						if (IsCursorAtStart && !HasNegativeSign)
							return;

						if (SelectedText == s_negativeSign) //All but negative sign is selected
							return;
					}

					//----- Operators ------------------------
					var op = key.GetOperator();
					// Operator keys open the calculator seeded with the current value; equals does
					// not.
					if (op != CalculatorOperator.None && op != CalculatorOperator.Equals)
					{
						e.Handled = true;
						HandleOperator(op);
						return;
					}
				}
				else
				{
					//If this control doesn't used the calculator, negative is not an allowed entry
					if (value == s_negativeSign)
						return;
				}

				//----- Other -------------------------------
				if (key == 8 || key == '.')
				{
					//If forwards or backwards delete
					if (!(TextLength != 1 && !IsAllSelected && !IsAllButNegativeSignSelected)
						|| (HasNegativeSign && TextLength == 2 && SelectionStart == 2))
					{
						e.Handled = true;
						Text = "0";
						SelectionStart = 1;
						return;
					}
				}
				else
				{
					// Any other character is rejected.
					e.Handled = true;
					return;
				}
			}
		}

		private void HandleOperator(CalculatorOperator op)
		{
			//If calculator already visible, ignore last key
			if (Parent is FormMiniCalculator)
				return;

			FormMiniCalculator calc = new FormMiniCalculator((double)DecimalValue, op)
			{
				Location = PointToScreen(new Point(0, 0))
			};
			calc.CheckIsOnAnyScreen();

			if (calc.ShowDialog() == DialogResult.OK)
			{
				Text = calc.Value.ToString();
				SelectionStart = TextLength;
			}
		}

		private bool HasNegativeSign
		{
			get
			{
				if (TextLength == 0)
					return false;

				return Text[0].ToString() == s_negativeSign;
			}
		}
		private bool IsAllSelected
		{
			get
			{
				return SelectionLength == TextLength;
			}
		}
		private bool IsAllButNegativeSignSelected
		{
			get
			{
				//Test only valid if text contains a negative sign
				if (!HasNegativeSign)
					return false;

				return SelectionLength == TextLength - 1;
			}
		}
		private bool IsCursorAtStart
		{
			get
			{
				return SelectionStart == 0 && SelectionLength == 0;
			}
		}
		private bool IsFirstCharSelected
		{
			get
			{
				return SelectionStart == 1 && SelectionLength == 1;
			}
		}

		protected override void OnBindingContextChanged(EventArgs e)
		{
			base.OnBindingContextChanged(e);

			//As format string never changes, don't need to duplicate it when rows are added
			Binding b = DataBindings["Text"];
			// The binding format is set again whenever the binding context changes, so bound
			// values use the current format string.
			if (b != null)
				b.FormatString = FormatString;
		}
	}
}
