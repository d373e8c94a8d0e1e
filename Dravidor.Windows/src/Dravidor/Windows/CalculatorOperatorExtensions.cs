/*
 * Maps calculator operators to and from their one-character symbols, so key presses can become
 * operators and operators can become display text. GetOperator and GetSymbol are inverses for the
 * five real operators: for example, '*' gives Multiply and Multiply gives "*". Everything else
 * maps to None or to an empty string.
 */
namespace Dravidor.Windows
{
	/// <summary>
	/// Provides extensions to the <see cref="CalculatorOperator"/> enumeration.
	/// </summary>
	public static class CalculatorOperatorExtensions
	{
		/// <summary>
		/// Gets the symbol associated with the operator.
		/// </summary>
		/// <param name="value">The operator.</param>
		/// <returns>The symbol associated with the operator.</returns>
		public static string GetSymbol(this CalculatorOperator value)
		{
			switch (value)
			{
				case CalculatorOperator.Equals:
					return "=";
				case CalculatorOperator.Plus:
					return "+";
				case CalculatorOperator.Minus:
					return "-";
				case CalculatorOperator.Multiply:
					return "*";
				case CalculatorOperator.Divide:
					return "/";
				default:
					// None and any other value have no symbol, so callers that append this text
					// add nothing.
					return string.Empty;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the specified symbol is an operator for the mini calculator.
		/// </summary>
		/// <param name="symbol">The symbol to check.</param>
		/// <returns>true if the specified symbol is a calculator operator; otherwise false.</returns>
		public static bool IsOperator(char symbol)
		{
			return GetOperator(symbol) != CalculatorOperator.None;
		}

		/// <summary>
		/// Gets the operator from the specified symbol.
		/// </summary>
		/// <param name="symbol">The symbol.</param>
		/// <returns>The operator from the specified symbol.</returns>
		public static CalculatorOperator GetOperator(this char symbol)
		{
			switch (symbol)
			{
				case '=':
					return CalculatorOperator.Equals;
				case '+':
					return CalculatorOperator.Plus;
				case '-':
					return CalculatorOperator.Minus;
				case '*':
					return CalculatorOperator.Multiply;
				case '/':
					return CalculatorOperator.Divide;
				// Decimal separators are listed to make clear that they are not operators; they
				// fall through to None like any other character.
				case ',':
				case '.':
				default:
					return CalculatorOperator.None;
			}
		}
	}
}
