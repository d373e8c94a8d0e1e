using System;
using Dravidor.Office;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.WindowsUI;
using Word = Microsoft.Office.Interop.Word;

namespace RalnoVel.TelriRex.WordAddIn
{
    /// <summary>
    /// The Word add-in. Word makes it with the add-in runtime's factory and hands it its Application; on
    /// startup it registers the Word document application, through which the ribbon's commands reach the
    /// documents, starts checking the lock files of the documents opened, and writes the PDF of a
    /// document whose PDF on save or PDF on close is set when it is saved or closed.
    /// </summary>
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        private WordDocumentLockedChecker m_documentLockedChecker;
        private WordAfterSaveEvent m_afterSaveEvent;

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
            m_afterSaveEvent = new WordAfterSaveEvent(Application);
            m_afterSaveEvent.AfterSaveEvent += OnAfterSave;
            m_afterSaveEvent.AfterUISaveEvent += OnAfterSave;
            Application.DocumentBeforeClose += OnDocumentBeforeClose;
        }

        private void OnAfterSave(object sender, WordAfterSaveEventArgs e)
        {
            if (e.Document.GetCustomBoolProperty(OfficeField.CT_PDF_ON_SAVE) == true)
                OfficeDocumentFiler.SavePdf(OfficeDocumentApplications.GetWordDocumentApplication(), e.Document);
        }

        private void OnDocumentBeforeClose(Word.Document document, ref bool cancel)
        {
            if (document.GetCustomBoolProperty(OfficeField.CT_PDF_ON_CLOSE) == true)
                OfficeDocumentFiler.SavePdf(OfficeDocumentApplications.GetWordDocumentApplication(), document);
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            m_documentLockedChecker.Stop();
        }
    }
}
