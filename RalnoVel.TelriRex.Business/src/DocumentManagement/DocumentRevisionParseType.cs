/*
 * Revision parsing modes; NoRevisionCode is zero and the default.
 */
namespace RalnoVel.TelriRex.DocumentManagement
{
    public enum DocumentRevisionParseType
    {
        NoRevisionCode, UsePrefixSuffix, UseRevisionFormat
    }
}
