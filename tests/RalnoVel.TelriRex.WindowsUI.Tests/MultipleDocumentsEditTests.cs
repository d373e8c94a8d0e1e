/*
 * Saves two documents, R-001 with revisions A and B and related files 1.pdf and 2.pdf, and R-002
 * with only A and 1.pdf, then opens both in the documents editor. On each of two tabs the current
 * document goes R-001, R-002, R-001. After every move the test checks that no error was recorded
 * and that both grids show exactly that document's rows, with the last revision current.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	/// <summary>
	/// The multiple documents editor moves between a document with two revisions (and two related
	/// files) and one with one, both ways, on the Revisions and the Related files tab.
	/// </summary>
	public class MultipleDocumentsEditTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public MultipleDocumentsEditTests(LoggedInProgram program)
		{
			m_program = program;
		}

		[Fact]
		public void MovesBetweenDocumentsWithTwoRevisionsAndOne()
		{
			m_program.Errors.Clear();
			DocumentCollection collection = DocumentCollection.GetDocumentCollection(DocumentCollectionList.GetList().Single().Id);
			DocumentClass documentClass = DocumentClass.NewDocumentClass();
			documentClass.Name = "Review";
			documentClass = DataPortal.Update(documentClass);
			var ids = new[] { "R-001", "R-002" }.Select(number =>
			{
				Document document = Document.NewDocument(collection, documentClass.Id);
				document.Number = number;
				// The first code, A, is set on the revision a new document already has; only B is
				// added through Revisions.
				foreach (string code in number == "R-001" ? new[] { "A", "B" } : new[] { "A" })
				{
					DocumentRevision revision = code == "A" ? document.Revision : document.Revisions.AddNew();
					revision.Code = code;
					revision.FileName = number + " " + code + ".docx";
				}
				document = DataPortal.Update(document);
				using (var context = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Related files are written straight to the database after the save, because
					// each one needs the Id of the saved document.
					foreach (string file in number == "R-001" ? new[] { "1.pdf", "2.pdf" } : new[] { "1.pdf" })
						context.DocumentRelatedFiles.Add(new DalEf.DocumentRelatedFile { Id = Guid.NewGuid(), DocumentId = document.Id, Code = "X", FileName = number + " " + file });
					context.SaveChanges();
				}
				return document.Id;
			}).ToArray();

			// The task is discarded rather than awaited, so the test keeps pumping messages itself
			// until the editor becomes visible.
			var _ = m_program.Main.EditDocumentsAsync(collection, ids);
			LoggedInProgram.PumpUntil(() => Application.OpenForms.OfType<FormDocumentsEdit>().Any(f => f.Visible), 20);
			LoggedInProgram.PumpUntil(() => false, 2);
			var form = Application.OpenForms.OfType<FormDocumentsEdit>().Single();
			try
			{
				var control = LoggedInProgram.Field<CtlDocumentEdit>(form, "ctlDocuments");
				var documents = LoggedInProgram.Field<BindingSource>(control, "bindObject");
				var revisions = LoggedInProgram.Field<BindingSource>(control, "bindRevisions");
				var relatedFiles = LoggedInProgram.Field<BindingSource>(control, "bindRelatedFiles");
				var tabs = LoggedInProgram.Field<TabControl>(control, "tabs");
				foreach (string tab in new[] { "tabRevisions", "tabRelatedFiles" })
				{
					tabs.SelectedTab = LoggedInProgram.Field<TabPage>(control, tab);
					foreach (string number in new[] { "R-001", "R-002", "R-001" })
					{
						// The position is looked up by document number, so the order of the bound
						// list does not matter.
						documents.Position = documents.Cast<Document>().ToList().FindIndex(d => d.Number == number);
						LoggedInProgram.PumpUntil(() => false, 0.5);
						// The last related file is picked, as the last revision is.
						relatedFiles.Position = relatedFiles.Count - 1;
						LoggedInProgram.PumpUntil(() => false, 0.3);
						Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
						string[] codes = number == "R-001" ? new[] { "A", "B" } : new[] { "A" };
						Assert.Equal(codes, Cells(control, "gridRevisions", "colReRev"));
						Assert.Equal(codes.Last(), ((DocumentRevision)revisions.Current).Code);
						// Expected file names follow the revision count: for R-001 the codes A and
						// B give "R-001 1.pdf" and "R-001 2.pdf", while for R-002 only "R-002
						// 1.pdf" is expected.
						Assert.Equal(codes.Select((c, i) => number + " " + (i + 1) + ".pdf"), Cells(control, "gridRelatedFiles", "colRfFileName"));
					}
				}
			}
			finally
			{
				form.Close();
				m_program.Errors.Clear();
			}
		}

		/// <summary>
		/// Reads the formatted text of one column in every row of the named grid, leaving out the
		/// placeholder row for new entries.
		/// </summary>
		static string[] Cells(Control control, string grid, string column)
			=> LoggedInProgram.Field<DataGridView>(control, grid).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
				.Select(r => r.Cells[LoggedInProgram.Field<DataGridViewColumn>(control, column).Index].FormattedValue?.ToString()).ToArray();
	}
}
