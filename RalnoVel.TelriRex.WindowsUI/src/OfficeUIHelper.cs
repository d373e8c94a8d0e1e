/*
 * Sets up the CSLA Windows application context and the shared UI services before the Office UI is
 * used.
 */
using RalnoVel.TelriRex.Office;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using Csla.Windows;
using Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
    public static class OfficeUIHelper
    {
        public static void Initialise()
        {
            // Sets the context manager first, so the registration calls that follow run under it.
            ApplicationContext.ContextManager = new ApplicationContextManager();
            UIHelper.RegisterExceptionHandler();
            LoadHelper.RegisterRapidSpell(false);
            LoadHelper.RegisterChm();
        }
    }
}
