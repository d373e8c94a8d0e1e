using System;
using System.Linq;
using System.Windows.Forms;
using Csla;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	/// <summary>
	/// Split panels open with their contents where they can be seen: a panel that
	/// shows again after being collapsed takes its size back (Mono gave it its minimum size).
	/// </summary>
	public class SplitPanelTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public SplitPanelTests(LoggedInProgram program)
		{
			m_program = program;
		}

		/// <summary>
		/// The Multiple Documents Editor shows its documents' grid, whose panel (FixedPanel.Panel2 beside
		/// it) is collapsed until the documents are bound.
		/// </summary>
		[Fact]
		public void MultipleDocumentsEditorShowsItsGrid()
		{
			DocumentClass documentClass = DocumentClass.NewDocumentClass();
			documentClass.Name = "Report";
			documentClass = DataPortal.Update(documentClass);
			DocumentCollection collection = DocumentCollection.GetDocumentCollection(DocumentCollectionList.GetList().Single().Id);
			Document document = Document.NewDocument(collection, documentClass.Id);
			document.Number = "D-280";
			document.Revision.Code = "A";
			document.Revision.FileName = "D-280 A.docx";
			document = DataPortal.Update(document);

			_ = m_program.Main.EditDocumentsAsync(collection, new[] { document.Id });
			LoggedInProgram.PumpUntil(() => Application.OpenForms.OfType<FormDocumentsEdit>().Any(f => f.Visible), 20);
			Form form = Application.OpenForms.OfType<FormDocumentsEdit>().Single();
			DataGridView grid = LoggedInProgram.All(form).OfType<DataGridView>().Single(g => g.Name == "grid" && g.Parent.Parent is SplitterPanel);
			LoggedInProgram.PumpUntil(() => grid.DisplayedRowCount(false) > 0 && LoggedInProgram.CanBeSeen(grid), 20);

			Assert.True(grid.DisplayedRowCount(false) > 0 && LoggedInProgram.CanBeSeen(grid), "The documents' grid shows no row: its panel is " + grid.Parent.Parent.Height + " px high.");
			form.Close();
		}
	}
}
