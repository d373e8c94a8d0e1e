/*
 * Sets up the shared business environment and registers the Word, Excel and PowerPoint document
 * applications with the central DocumentApplications registry. Each register overload adds all
 * three wrappers, passing the given Office instance to its own wrapper and null to the others. The
 * getters fetch a wrapper back by application type.
 */
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using RalnoVel.TelriRex.Business;
using Dravidor.Business.Csla;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Office
{
	public static class OfficeDocumentApplications
    {
		public static void Initialise()
		{
			SerializationWorkaround.Init();
			CslaHelper.SetApplicationContextPropertyChangedModeWindows();
		}

		public static void RegisterOfficeDocumentApplications()
		{
			// Registers all three wrappers with no Office instances attached.
			RegisterOfficeDocumentApplications(null, null, null);
		}

		/// <summary>
		/// Registers one wrapper per application, and a null instance is passed unchanged to that
		/// wrapper's constructor.
		/// </summary>
		public static void RegisterOfficeDocumentApplications(Word.Application wordApplication, Excel.Application excelApplication, PowerPoint.Application powerPointApplication)
		{
			RalnoVel.TelriRex.Business.DocumentApplications.AddDocumentApplication(new WordDocumentApplication(wordApplication));
			RalnoVel.TelriRex.Business.DocumentApplications.AddDocumentApplication(new ExcelDocumentApplication(excelApplication));
			RalnoVel.TelriRex.Business.DocumentApplications.AddDocumentApplication(new PowerPointDocumentApplication(powerPointApplication));
		}

		public static void RegisterWordDocumentApplication(Word.Application wordApplication)
		{
			RegisterOfficeDocumentApplications(wordApplication, null, null);
		}

		public static WordDocumentApplication GetWordDocumentApplication()
		{
			// The as cast gives null if the object registered for this type is not a
			// WordDocumentApplication.
			return RalnoVel.TelriRex.Business.DocumentApplications.GetDocumentApplication((int)ApplicationType.Word) as WordDocumentApplication;
		}

		public static void RegisterExcelDocumentApplication(Excel.Application excelApplication)
		{
			RegisterOfficeDocumentApplications(null, excelApplication, null);
		}

		public static ExcelDocumentApplication GetExcelDocumentApplication()
		{
			// As with Word, the cast yields null when the registered object is not an
			// ExcelDocumentApplication.
			return RalnoVel.TelriRex.Business.DocumentApplications.GetDocumentApplication((int)ApplicationType.Excel) as ExcelDocumentApplication;
		}

		public static void RegisterPowerPointDocumentApplication(PowerPoint.Application powerPointApplication)
		{
			RegisterOfficeDocumentApplications(null, null, powerPointApplication);
		}

		public static PowerPointDocumentApplication GetPowerPointDocumentApplication()
		{
			return RalnoVel.TelriRex.Business.DocumentApplications.GetDocumentApplication((int)ApplicationType.PowerPoint) as PowerPointDocumentApplication;
		}
	}
}
