using System;
using Dravidor.Office;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.WindowsUI;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace RalnoVel.TelriRex.PowerPointAddIn
{
    /// <summary>
    /// The PowerPoint add-in. PowerPoint makes it with the add-in runtime's factory and hands it its
    /// Application; on startup it registers the PowerPoint document application, through which the ribbon's
    /// commands reach the presentations, starts checking the lock files of the presentations opened, and
    /// writes the PDF of a presentation whose PDF on save or PDF on close is set when it is saved or closed.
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
            Application.PresentationSave += OnPresentationSave;
            Application.PresentationBeforeClose += OnPresentationBeforeClose;
        }

        /// <summary>PowerPoint tells of a save before it: the PDF is made of what is saved.</summary>
        private void OnPresentationSave(PowerPoint.Presentation presentation)
        {
            if (presentation.GetCustomBoolProperty(OfficeField.CT_PDF_ON_SAVE) == true)
                OfficeDocumentFiler.SavePdf(OfficeDocumentApplications.GetPowerPointDocumentApplication(), presentation);
        }

        private void OnPresentationBeforeClose(PowerPoint.Presentation presentation, ref bool cancel)
        {
            if (presentation.GetCustomBoolProperty(OfficeField.CT_PDF_ON_CLOSE) == true)
                OfficeDocumentFiler.SavePdf(OfficeDocumentApplications.GetPowerPointDocumentApplication(), presentation);
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            m_presentationLockedChecker.Stop();
        }
    }
}
