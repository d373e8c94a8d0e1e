using RalnoVel.TelriRex.Business;
using System;
using System.Windows.Forms;

namespace RalnoVel.TelriRex
{
    internal static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Both calls must come before any window is created; SetCompatibleTextRenderingDefault
            // throws once a form exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                WindowsUI.LoadHelper.Initialise();

                WindowsUI.LoadHelper.RegisterRapidSpell(false);

                Office.OfficeDocumentApplications.RegisterOfficeDocumentApplications();

                // Only a successful conversion triggers a save, so settings are written only when
                // a connection string was actually changed.
                if(DataBase.TryConvertConnectionStringSettings() == true)
                {
                    //
                    // We've tried to upgrade a connection string to v17.
                    // Now lets save that away so it gets saved in the
                    // user's profile - otherwise it won't work! Not a good idea
                    // to do this when we get a DataBase Unavailable exception
                    // because the error might have been caused by the mssql_local
                    // server port being temporarily unavailable (happens a lot
                    // external to TelriRex and will eventually resolve itself.
                    try
                    {
                        // A failed save is logged and skipped rather than rethrown, so startup
                        // still reaches the main window.
                        Business.CtSettings.Default
                                           .Save();
                    }
                    catch(Exception error_)
                    {
                        error_.Dump();
                    }
                }

                WindowsUI.FormMain formMain_ = WindowsUI.FormMain.CreateInstance(args);

                Application.Run(formMain_);
            }
            catch(Exception x)
            {
                // Any startup failure, including one thrown while the main window runs, ends here
                // and closes the application after the message.
                MessageBox.Show(x.ToString());
            }
        }
    }
}
