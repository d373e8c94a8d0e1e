/*
 * Regex modes for a property format part; None is zero and the default.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum PropertyFormatPartRegexTypeEnum
    {
        None,
        Manual,
        Automatic,
    }
}
