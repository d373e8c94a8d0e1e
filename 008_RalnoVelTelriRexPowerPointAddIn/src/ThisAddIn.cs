using System;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.WindowsUI;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace RalnoVel.TelriRex.PowerPointAddIn
{
    /// <summary>
    /// The PowerPoint add-in. PowerPoint makes it with the add-in runtime's factory and hands it its
    /// Application; on startup it registers the PowerPoint document application, through which the ribbon's
    /// commands reach the presentations, and starts checking the lock files of the presentations opened.
    /// </summary>
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        private PowerPointPresentationLockedChecker m_presentationLockedChecker;

        public ThisAddIn(Microsoft.Office.Tools.Factory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        internal PowerPoint.Application Application { get; private set; }

        protected override void Initialize()
        {
            base.Initialize();
            Application = GetHostItem<PowerPoint.Application>(typeof(PowerPoint.Application), "Application");
            Globals.ThisAddIn = this;
            Startup += ThisAddIn_Startup;
            Shutdown += ThisAddIn_Shutdown;
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            OfficeDocumentApplications.Initialise();
            OfficeUIHelper.Initialise();
            OfficeDocumentApplications.RegisterPowerPointDocumentApplication(Application);
            m_presentationLockedChecker = new PowerPointPresentationLockedChecker(Application);
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            m_presentationLockedChecker.Stop();
        }
    }
}
