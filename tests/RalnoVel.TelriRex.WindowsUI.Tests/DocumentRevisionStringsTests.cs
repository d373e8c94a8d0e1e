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
	/// The document editor's and rev-up's Status lists offer the document class's revision statuses,
	/// and the editor's related-file Code list the codes in use on documents of the class (both
	/// were looked up by the collection's id).
	/// </summary>
	public class DocumentRevisionStringsTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public DocumentRevisionStringsTests(LoggedInProgram program)
		{
			m_program = program;
		}

		[Fact]
		public void StatusAndCodeListsComeFromTheDocumentClass()
		{
			m_program.Errors.Clear();
			DocumentCollection collection = DocumentCollection.GetDocumentCollection(DocumentCollectionList.GetList().Single().Id);
			DocumentClass documentClass = DocumentClass.NewDocumentClass();
			documentClass.Name = "Report";
			documentClass.RevisionStatuses = "Draft" + Environment.NewLine + "For review";
			documentClass = DataPortal.Update(documentClass);
			Document other = Document.NewDocument(collection, documentClass.Id);
			other.Number = "R-002";
			other.Title1 = "Loads";
			other.Revision.Code = "A";
			other.Revision.FileName = "R-002 A.docx";
			other = DataPortal.Update(other);
			using (var context = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				context.DocumentRelatedFiles.Add(new DalEf.DocumentRelatedFile { Id = Guid.NewGuid(), DocumentId = other.Id, Code = "X1", FileName = "R-002 loads.pdf" });
				context.SaveChanges();
			}
			Document document = Document.NewDocument(collection, documentClass.Id);
			document.Number = "R-003";
			document.Title1 = "Piers";
			document.Revision.Code = "A";
			document.Revision.FileName = "R-003 A.docx";
			document = DataPortal.Update(document);

			m_program.Main.EditDocument(document.Id);
			LoggedInProgram.PumpUntil(() => Application.OpenForms.OfType<FormDocumentEdit>().Any(f => f.Document != null), 20);
			var form = Application.OpenForms.OfType<FormDocumentEdit>().Single();
			try
			{
				var control = LoggedInProgram.Field<CtlDocumentEdit>(form, "ctlDocumentEdit");
				var status = LoggedInProgram.Field<ComboBox>(control, "cboRevisionStatus");
				var code = LoggedInProgram.Field<ComboBox>(control, "cboRelatedFileCode");
				LoggedInProgram.PumpUntil(() => status.Items.Count > 0 && code.Items.Count > 0, 10);
				Assert.Equal(new[] { "Draft", "For review" }, status.Items.Cast<object>().Select(i => i.ToString()).Where(i => i.Length != 0).ToArray());
				Assert.Contains("X1", code.Items.Cast<object>().Select(i => i.ToString()));
			}
			finally
			{
				form.Close();
			}

			using (var revUp = new FormDocumentRevUp(document))
			{
				revUp.Show();
				var status = LoggedInProgram.Field<ComboBox>(revUp, "cboStatus");
				LoggedInProgram.PumpUntil(() => status.Items.Count > 0, 10);
				Assert.Equal(new[] { "Draft", "For review" }, status.Items.Cast<object>().Select(i => i.ToString()).Where(i => i.Length != 0).ToArray());
				revUp.Close();
			}
			Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
		}
	}
}
