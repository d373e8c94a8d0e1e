/*
 * Site datum creation modes: new, copied from a datum or a stream in this model or another, or
 * created for a mismatch check.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum SiteDatumCreateOptions
    {
        None,
        New,
        NewCopyFromSiteDatumThisModel,
        NewCopyFromSiteDatumOtherModel,
        NewCopyFromStreamThisModel,
        NewCopyFromStreamOtherModel,
        CreateForMismatchCheck
    }
}
