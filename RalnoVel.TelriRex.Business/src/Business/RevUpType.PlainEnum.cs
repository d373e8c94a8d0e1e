/*
 * Revision steps, from None (zero, the default) through AsBuilt and Redundant.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum RevUpType
    {
        None,
        WorkInProgress,
        CheckPrint,
        CheckApproved,
        Preliminary,
        ForApproval,
        ForTender,
        ForConstruction,
        AsBuilt,
        Redundant,
    }
}
