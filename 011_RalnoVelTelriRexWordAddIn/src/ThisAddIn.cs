using System;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.WindowsUI;
using Word = Microsoft.Office.Interop.Word;

namespace RalnoVel.TelriRex.WordAddIn
{
    /// <summary>
    /// The Word add-in. Word makes it with the add-in runtime's factory and hands it its Application; on
    /// startup it registers the Word document application, through which the ribbon's commands reach the
    /// documents, and starts checking the lock files of the documents opened.
    /// </summary>
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        private WordDocumentLockedChecker m_documentLockedChecker;

        public ThisAddIn(Microsoft.Office.Tools.Word.ApplicationFactory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        internal Word.Application Application { get; private set; }

        protected override void Initialize()
        {
            base.Initialize();
            Application = GetHostItem<Word.Application>(typeof(Word.Application), "Application");
            Globals.ThisAddIn = this;
            Startup += ThisAddIn_Startup;
            Shutdown += ThisAddIn_Shutdown;
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            OfficeDocumentApplications.Initialise();
            OfficeUIHelper.Initialise();
            OfficeDocumentApplications.RegisterWordDocumentApplication(Application);
            m_documentLockedChecker = new WordDocumentLockedChecker(Application);
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            m_documentLockedChecker.Stop();
        }
    }
}
