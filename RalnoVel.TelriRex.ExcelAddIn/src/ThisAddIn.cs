using System;
using Dravidor.Office;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.WindowsUI;
using Excel = Microsoft.Office.Interop.Excel;

namespace RalnoVel.TelriRex.ExcelAddIn
{
    /// <summary>
    /// The Excel add-in. Excel makes it with the add-in runtime's factory and hands it its Application; on
    /// startup it registers the Excel document application, through which the ribbon's commands reach the
    /// workbooks, starts checking the lock files of the workbooks opened, and writes the PDF of a
    /// workbook whose PDF on save or PDF on close is set when it is saved or closed.
    /// </summary>
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        private ExcelWorkbookLockedChecker m_workbookLockedChecker;

        public ThisAddIn(Microsoft.Office.Tools.Factory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        internal Excel.Application Application { get; private set; }

        protected override void Initialize()
        {
            base.Initialize();
            Application = GetHostItem<Excel.Application>(typeof(Excel.Application), "Application");
            Globals.ThisAddIn = this;
            Startup += ThisAddIn_Startup;
            Shutdown += ThisAddIn_Shutdown;
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            OfficeDocumentApplications.Initialise();
            OfficeUIHelper.Initialise();
            OfficeDocumentApplications.RegisterExcelDocumentApplication(Application);
            m_workbookLockedChecker = new ExcelWorkbookLockedChecker(Application);
            Application.WorkbookAfterSave += OnWorkbookAfterSave;
            Application.WorkbookBeforeClose += OnWorkbookBeforeClose;
        }

        private void OnWorkbookAfterSave(Excel.Workbook workbook, bool success)
        {
            if (success && workbook.GetCustomBoolProperty(OfficeField.CT_PDF_ON_SAVE) == true)
                OfficeDocumentFiler.SavePdf(OfficeDocumentApplications.GetExcelDocumentApplication(), workbook);
        }

        private void OnWorkbookBeforeClose(Excel.Workbook workbook, ref bool cancel)
        {
            if (workbook.GetCustomBoolProperty(OfficeField.CT_PDF_ON_CLOSE) == true)
                OfficeDocumentFiler.SavePdf(OfficeDocumentApplications.GetExcelDocumentApplication(), workbook);
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            m_workbookLockedChecker.Stop();
        }
    }
}
