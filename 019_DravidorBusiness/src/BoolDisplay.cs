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
        EnabledDisabled = 3
    }
}
