/*
 * Site point creation modes, in the same order and with the same values as SiteDatumCreateOptions.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum SitePointCreateOptions
    {
        None,
        New,
        NewCopyFromSitePointThisModel,
        NewCopyFromSitePointOtherModel,
        NewCopyFromStreamThisModel,
        NewCopyFromStreamOtherModel,
        CreateForMismatchCheck
    }
}
