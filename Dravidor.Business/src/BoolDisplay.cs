namespace Dravidor.Business
{
    /// <summary>
    /// Chooses the pair of words used when a boolean is shown.
    /// </summary>
    public enum BoolDisplay
    {
        TrueFalse    = 0,
        YesNo        = 1,
        OnOff        = 2,
        EnabledDisabled = 3,
        // The same pairs in the order the controls name them, and "YES"/"NO" in capitals.
        FalseTrue    = 4,
        NoYes        = 5,
        OffOn        = 6,
        YesNoCaps    = 7,
        // "Yes" when true, nothing when false.
        Yes          = 8,
    }

    public static class BoolDisplayExtensions
    {
        /// <summary>
        /// The word for value, e.g. YesNo gives "Yes" for true and "No" for false.
        /// </summary>
        public static string GetDisplay(this BoolDisplay display, bool value)
        {
            switch (display)
            {
                case BoolDisplay.YesNo:
                case BoolDisplay.NoYes:
                    return value ? StringsBiz.Yes : StringsBiz.No;
                case BoolDisplay.YesNoCaps:
                    return (value ? StringsBiz.Yes : StringsBiz.No).ToUpper();
                case BoolDisplay.OnOff:
                case BoolDisplay.OffOn:
                    return value ? StringsBiz.On : StringsBiz.Off;
                case BoolDisplay.EnabledDisabled:
                    return value ? StringsBiz.Enabled : StringsBiz.Disabled;
                case BoolDisplay.Yes:
                    return value ? StringsBiz.Yes : string.Empty;
                default:
                    return value ? StringsBiz.True : StringsBiz.False;
            }
        }
    }
}
