namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// Horizontal alignment of a report column (stored as an int with the template's fields).
    /// </summary>
    public enum AlignmentHorizontal
    {
        General = 0,
        Left = 1,
        Center = 2,
        Right = 3,
    }
}
