/*
 * Names the standard buttons of a message form. The later members are aliases with the same values
 * as OK through Close, so they compare equal.
 */
namespace Dravidor.Windows
{
    /// <summary>
    /// The buttons of FormMessage.
    /// </summary>
    public enum FormMessageStandardButton
    {
        /// <summary>
        /// None is 0, the default value of an unset field.
        /// </summary>
        None,
        OK,
        Yes,
        No,
        Retry,
        Cancel,
        Close,
        Ok = OK,
        OKButton = OK,
        YesButton = Yes,
        NoButton = No,
        RetryButton = Retry,
        CancelButton = Cancel,
        CloseButton = Close,
    }
}
