using Dravidor.Business;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// The plug-in's error log: one file per exception under the user's local application data,
    /// in "CadTech Software\TelriRex\AutoCAD" (the folder of the plug-in's other files).
    /// </summary>
    public static class TelriRexPlugin
    {
        public static TelriRexLogger TelriRexLogger { get; } = new TelriRexLogger();
    }

    public class TelriRexLogger : ErrorLogger
    {
        public TelriRexLogger()
            : base(System.IO.Path.Combine("CadTech Software", "TelriRex", "AutoCAD"))
        {
        }

        public void Error(System.Exception exception)
        {
            LogException(exception);
        }
    }
}
