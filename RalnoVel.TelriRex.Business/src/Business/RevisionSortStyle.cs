/*
 * Revision order in reports; NewestToOldest is zero, the default.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum RevisionSortStyle
    {
        NewestToOldest,
        OldestToNewest,
    }
}
