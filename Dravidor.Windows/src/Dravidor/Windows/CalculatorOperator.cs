namespace Dravidor.Windows
{
    /// <summary>
    /// Operators of FormMiniCalculator.
    /// </summary>
    public enum CalculatorOperator
    {
        None,
        Plus,
        Minus,
        Multiply,
        Divide,
        Equals,
    }
}
