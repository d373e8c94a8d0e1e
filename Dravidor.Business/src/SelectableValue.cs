namespace Dravidor.Business
{
    /// <summary>
    /// Property names that match ISelectableValue, for use in binding.
    /// </summary>
    public static class SelectableValue
    {
        public const string VALUE    = "Value"; // Associated object
        public const string DISPLAY  = "Display"; // Value presented
        public const string TAG      = "Tag"; // User defined object
        public const string COUNT    = "Count"; // Number of records
        public const string SELECTED = "Selected";
    }
}
