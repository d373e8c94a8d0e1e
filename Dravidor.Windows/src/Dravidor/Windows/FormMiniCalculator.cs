/*
 * Runs a one-line, keyboard-driven calculator whose running total is Value and whose pending
 * operator is m_operator. KeyPreview is set, so OnKeyPress sees every key before the operand box
 * does. Operator keys go to ProcessNextOperation. Enter applies the pending operator to the typed
 * operand and closes with DialogResult.OK. Escape, or an operand that cannot be parsed, closes
 * without OK. CalculateValue is the only place where arithmetic changes Value; it also resets the
 * operand box to "0" and refreshes the result label. The upper label builds up the history as
 * value, space, symbol, for example "5 + 3 *".
 */
using System;
using System.Windows.Forms;

namespace Dravidor.Windows
{
	/// <summary>
	/// Implements a simple <see cref="Form"/> which provides one line calculations.
	/// </summary>
	public class FormMiniCalculator : Form
	{
		#region Fields (3) 

		private CalculatorOperator m_operator = CalculatorOperator.None;
		/// <summary>
		/// Starts true, so an operator pressed before any digit replaces the operator shown by the
		/// constructor instead of calculating.
		/// </summary>
		private bool m_lastKeyPressIsOperator = true;
		private System.ComponentModel.IContainer components = null;

		#endregion Fields 

		#region Constructors (2) 

		/// <summary>
		/// Initializes a new instance of the <see cref="FormMiniCalculator"/> class.
		/// </summary>
		protected FormMiniCalculator()
		{
			InitializeComponent();
			// This .NET custom numeric format keeps at least one integer digit and up to eight
			// optional decimal places.
			txtOperand.CustomFormatString = "0.########";
			// Puts the caret at the end so typed digits follow the existing text.
			txtOperand.SelectionStart = txtOperand.TextLength;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FormMiniCalculator"/> class.
		/// </summary>
		/// <param name="value">The initial value.</param>
		/// <param name="op">The calculator operator.</param>
		public FormMiniCalculator(double value, CalculatorOperator op)
			: this()
		{
			Value = value;
			m_operator = op;
			SetValueAndOperatorText(value, op);
		}
		#endregion Constructors 

		#region Properties (1) 

		/// <summary>
		/// Gets the current value of the calculator.
		/// </summary>
		/// <value>The value.</value>
		public double Value { get; private set; }

		#endregion Properties 

		#region Methods (13) 

		/// <summary>
		/// Sets the value and operator text.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="nextOperation">The next operation.</param>
		private void SetValueAndOperatorText(double value, CalculatorOperator nextOperation)
		{
			// Adds a space before every entry except the first, so the history never begins with a
			// space.
			if (lblValueAndOperator.Text != string.Empty)
				lblValueAndOperator.Text += " ";

			lblValueAndOperator.Text += value.ToString() + " " + nextOperation.GetSymbol();
		}

		/// <summary>
		/// Sets the result text.
		/// </summary>
		private void SetResultText()
		{
			lblResult.Text = "= " + Value.ToString();
		}

		/// <summary>
		/// Resets the operand text.
		/// </summary>
		private void ResetOperand()
		{
			txtOperand.Text = "0";
			txtOperand.SelectionStart = 1;
		}

		/// <summary>
		/// Raises the KeyPress event.
		/// </summary>
		/// <param name="e">The key event arguments.</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Escape closes the calculator with no value.
			base.OnKeyPress(e);

			char key = e.KeyChar;

			if (key == (char)27)
			{
				Close();
			}
			else
			{
				CalculatorOperator nextOperation = CalculatorOperatorExtensions.GetOperator(key);
				if (nextOperation != CalculatorOperator.None)
				{
					ProcessNextOperation(nextOperation);
				}
				else if (key == '\r' || key == '\n')
				{
					double val;
					// If double.TryParse rejects the operand under the current culture, the
					// calculator ends without setting OK.
					if (TryParseValue(out val) == false)
					{
						Close();
						return;
					}

					// After Equals there is no pending arithmetic, so the operand itself, possibly
					// edited, becomes the result.
					if (m_operator == CalculatorOperator.Equals)
						Value = val;
					else
						CalculateValue(val);

					DialogResult = DialogResult.OK;
					Close();
				}
				else if (char.IsDigit(key) || key.ToString() == TxtNumeric.s_decimalSeparator)
				{
					// A digit or decimal separator ends a run of operators, so the next operator
					// calculates instead of replacing.
					m_lastKeyPressIsOperator = false;
				}
			}
		}

		/// <summary>
		/// Processes the next operation.
		/// </summary>
		/// <param name="nextOperation">The next operation.</param>
		private void ProcessNextOperation(CalculatorOperator nextOperation)
		{
			double val;
			if (TryParseValue(out val) == false)
			{
				Close();
				return;
			}

			if (nextOperation == CalculatorOperator.Equals)
			{
				// The Equals operator means to calculate and finish.
				CalculateValue(val);

				// Reset the values ready for further stuff.
				m_operator = nextOperation;
				m_lastKeyPressIsOperator = false;
				lblValueAndOperator.Text = string.Empty;
				lblResult.Text = string.Empty;
				txtOperand.Text = Value.ToString();
				txtOperand.SelectionStart = txtOperand.TextLength;
			}
			else
			{
				// Either allow replacement of the last operation only if more than one operator is pressed in a row...
				if (m_lastKeyPressIsOperator)
				{
					string text = lblValueAndOperator.Text;
					// Drops the last character, which is the single-character symbol appended
					// earlier, and puts the new symbol in its place without calculating; for "5 +"
					// followed by '*', the label becomes "5 *".
					lblValueAndOperator.Text = text.Substring(0, text.Length - 1) + nextOperation.GetSymbol();
					m_operator = nextOperation;
				}
				else
				{
					m_lastKeyPressIsOperator = true;

					// An operation needs to be processed with a current value.
					CalculateValue(val);

					// Now that the "current" operation has been dealt with (opval),
					// store the next operation.
					m_operator = nextOperation;
					// Trace starting from Value 5 and Plus, with operand 3 and then '*': Value
					// becomes 8, the result shows "= 8", the operand resets to "0" and the history
					// reads "5 + 3 *".
					SetValueAndOperatorText(val, m_operator);
				}
			}
		}

		/// <summary>
		/// Tries to parse the operand text.
		/// </summary>
		/// <param name="result">The parsed result.</param>
		/// <returns>true if parsed; otherwise false.</returns>
		private bool TryParseValue(out double result)
		{
			return double.TryParse(txtOperand.Text, out result);
		}

		/// <summary>
		/// Calculates the value using the existing operator.
		/// </summary>
		/// <param name="value">The value.</param>
		private void CalculateValue(double value)
		{
			// The operand is reset before the switch, so it goes back to "0" even when the pending
			// operator is None or Equals.
			ResetOperand();

			switch (m_operator)
			{
				case CalculatorOperator.Plus:
					Value += value;
					break;
				case CalculatorOperator.Minus:
					Value -= value;
					break;
				case CalculatorOperator.Multiply:
					Value *= value;
					break;
				case CalculatorOperator.Divide:
					// Dividing a double by zero gives infinity or NaN instead of throwing, and
					// that value is then shown.
					Value /= value;
					break;
				default:
                    // With no arithmetic operator pending, Value and the result label stay
                    // unchanged.
                    return;
            }

			SetResultText();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtOperand = new TxtNumeric();
			this.lblValueAndOperator = new LblLabel();
			this.lblResult = new LblLabel();
			this.SuspendLayout();
			// 
			// txtOperand
			// 
			this.txtOperand.AllowGroupSeparator = false;
			this.txtOperand.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			this.txtOperand.BorderStyle = BorderStyle.None;
			this.txtOperand.CustomFormatString = null;
			this.txtOperand.Editable = true;
			this.txtOperand.Font = new System.Drawing.Font("Consolas", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

			this.txtOperand.Location = new System.Drawing.Point(0, 33);
			this.txtOperand.Margin = new Padding(3, 0, 3, 3);
			this.txtOperand.Name = "txtOperand";
			this.txtOperand.Size = new System.Drawing.Size(214, 29);

			this.txtOperand.TabIndex = 0;
			this.txtOperand.Text = "0";
			this.txtOperand.TextAlign = HorizontalAlignment.Right;

			this.lblValueAndOperator.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;

			this.lblValueAndOperator.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

			this.lblValueAndOperator.Location = new System.Drawing.Point(0, 3);
			this.lblValueAndOperator.Name = "lblValueAndOperator";
			this.lblValueAndOperator.Size = new System.Drawing.Size(217, 15);

			this.lblValueAndOperator.TabIndex = 0;
			this.lblValueAndOperator.TextAlign = System.Drawing.ContentAlignment.TopRight;

			this.lblResult.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;

			this.lblResult.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

			this.lblResult.Location = new System.Drawing.Point(0, 18);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(217, 15);

			this.lblResult.TabIndex = 0;
			this.lblResult.TextAlign = System.Drawing.ContentAlignment.TopRight;

			// this
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(218, 66);
			this.ControlBox = false;
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.txtOperand);
			this.Controls.Add(this.lblValueAndOperator);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.Name = "FormMiniCalculator";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		private TxtNumeric txtOperand;
		private LblLabel lblValueAndOperator;
		private LblLabel lblResult;

		#endregion Methods
	}
}
