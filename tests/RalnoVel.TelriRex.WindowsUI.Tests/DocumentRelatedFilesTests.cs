using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Csla;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	/// <summary>
	/// A document's editor with related files added stays usable after the licence refuses its save,
	/// with the files' rows kept.
	/// </summary>
	public class DocumentRelatedFilesTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public DocumentRelatedFilesTests(LoggedInProgram program)
		{
			m_program = program;
		}

		[Fact]
		public void DocumentWithAddedRelatedFilesStaysUsableAfterARefusedSave()
		{
			m_program.Errors.Clear();
			DocumentCollection collection = DocumentCollection.GetDocumentCollection(DocumentCollectionList.GetList().Single().Id);
			DocumentClass documentClass = DocumentClass.NewDocumentClass();
			documentClass.Name = "Calculation";
			documentClass = DataPortal.Update(documentClass);
			Document document = Document.NewDocument(collection, documentClass.Id);
			document.Number = "D-321";
			document.Title1 = "Deck";
			document.Revision.Code = "A";
			document.Revision.FileName = "D-321 A.docx";
			document = DataPortal.Update(document);

			m_program.Main.EditDocument(document.Id);
			LoggedInProgram.PumpUntil(() => Application.OpenForms.OfType<FormDocumentEdit>().Any(f => f.Document != null), 20);
			LoggedInProgram.PumpUntil(() => false, 2);
			var form = Application.OpenForms.OfType<FormDocumentEdit>().Single();
			try
			{
				var control = LoggedInProgram.Field<CtlDocumentEdit>(form, "ctlDocumentEdit");
				var relatedFiles = LoggedInProgram.Field<BindingSource>(control, "bindRelatedFiles");
				var tabs = LoggedInProgram.Field<TabControl>(control, "tabs");
				tabs.SelectedTab = LoggedInProgram.Field<TabPage>(control, "tabRelatedFiles");
				LoggedInProgram.PumpUntil(() => false, 0.5);
				// As Add does once a file is picked.
				foreach (string name in new[] { "D-321 calc.pdf", "D-321 sketch.pdf" })
				{
					relatedFiles.SetPosition(relatedFiles.AddNew());
					((DocumentRelatedFile)relatedFiles.Current).FileName = Path.Combine(Path.GetTempPath(), name);
					LoggedInProgram.PumpUntil(() => false, 0.3);
				}
				LoggedInProgram.Field<Control>(control, "cboTitle1").Text = "Deck and piers";
				LoggedInProgram.PumpUntil(() => false, 0.3);

				LoggedInProgram.Field<Button>(form, "btnOK").PerformClick();
				LoggedInProgram.PumpUntil(() => m_program.Errors.Count > 0, 10);
				LoggedInProgram.PumpUntil(() => false, 2);
				Assert.True(m_program.Errors.Count == 1 && m_program.Errors[0].Contains("not licensed"), string.Join(Environment.NewLine, m_program.Errors));
				Assert.False(form.IsDisposed);
				Assert.True(control.Enabled, "The editor stays disabled.");
				Assert.Equal(new[] { "D-321 calc.pdf", "D-321 sketch.pdf" }, relatedFiles.Cast<object>().Select(f => Path.GetFileName((f as DocumentRelatedFile)?.FileName ?? f.ToString())).ToArray());
				var grid = LoggedInProgram.Field<DataGridView>(control, "gridRelatedFiles");
				Assert.Equal(new[] { "D-321 calc.pdf", "D-321 sketch.pdf" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
					.Select(r => Path.GetFileName(r.Cells[LoggedInProgram.Field<DataGridViewColumn>(control, "colRfFileName").Index].FormattedValue?.ToString())).ToArray());
			}
			finally
			{
				form.Close();
				m_program.Errors.Clear();
			}
		}
	}
}
