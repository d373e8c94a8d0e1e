/*
 * Application kinds Word, Excel and PowerPoint, with None as the zero default.
 */
namespace RalnoVel.TelriRex.Business {
    public enum ApplicationType {
        None,
        Word,
        Excel,
        PowerPoint,
    }
}
