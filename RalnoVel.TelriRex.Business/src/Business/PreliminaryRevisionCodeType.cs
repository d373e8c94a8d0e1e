/*
 * Preliminary revision code choices; ForApproval is zero, so it is the default.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum PreliminaryRevisionCodeType
    {
        ForApproval,
        PNumber,
        Number0,
        Number00,
        Number1,
        Number01,
    }
}
