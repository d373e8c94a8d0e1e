/*
 * Export units; Millimetres is zero and the default.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum SiteDatumExportUnitEnum
    {
        Millimetres,
        Metres,
    }
}
