/*
 * Owner kinds; each value n lines up with OwnerGroup flag 1 << n, for example Company 2 and 0x04.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum OwnerType
    {
        General,
        Project,
        Company,
        Contact,
    }
}
