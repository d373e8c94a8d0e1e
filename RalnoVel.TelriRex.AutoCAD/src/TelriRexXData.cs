/*
 * RegisterAll passes the CTRK_SITE name, with true, to the shared XData registration check.
 */
namespace RalnoVel.TelriRex.AutoCAD {
    public static class TelriRexXData {
        
        public static void RegisterAll() {

            Dravidor.AutoCAD.XDataBase.IsRegistered("CTRK_SITE", true);
        }
    }
}
