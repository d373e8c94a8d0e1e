using System;
using System.Linq;
using System.Windows.Forms;
using Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	/// <summary>
	/// The drawing editor's related-file edit panel follows the current revision: disabled over a
	/// revision without related files, enabled again over one with a file, with no error (under
	/// Mono the empty list raised no CurrentChanged, and the file's issue history then read the
	/// next list's Current at position -1: "list position"). Its fields show the current revision's
	/// file and stay empty over one without (Mono's Binding left the last values there).
	/// </summary>
	public class DrawingRelatedFilesTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public DrawingRelatedFilesTests(LoggedInProgram program)
		{
			m_program = program;
		}

		[Fact]
		public void RelatedFilePanelFollowsTheRevisions()
		{
			m_program.Errors.Clear();
			Project project = Project.GetProject(ProjectList.GetList(false).Single().Id);
			Job job = Job.NewJob(project);
			job.Number = "J1";
			job.Name = "Deck";
			job.ReportFolder = "Reports";
			job.SupersededFolder = "Superseded";
			job = DataPortal.Update(job);
			// Revisions w0 and w1 have a related file, w2 (the one shown first) none (rows as the program's saves write them).
			var drawingId = Guid.NewGuid();
			using (var context = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				context.DrawingBases.Add(new Dravidor.Cooperative.DalEf.DrawingBase { Id = drawingId, JobId = job.Id, Number = "S-101" });
				context.Drawings.Add(new DalEf.Drawing { Id = drawingId, Category = "", Title1 = "Deck", Title2 = "", Title3 = "", Title4 = "", DrawingTypeId = project.DrawingTypes[0].Id,
					ScaleFactor = 1, ScaleDisplay = "", DrawnBy = "AB", DrawnDate = DateTime.UtcNow, Folder = "", NameFormat = "", BorderPath = "" });
				for (short i = 0; i < 3; i++)
				{
					var revision = new DalEf.DrawingRevision { Id = Guid.NewGuid(), DrawingId = drawingId, Date = DateTime.UtcNow.AddDays(i - 3), Construction = -1, Tender = -1,
						Approval = -1, Preliminary = -1, WorkInProgress = i, IssueDrawnBy = "", IssueCheckedBy = "", IssueApprovedBy = "", IssueVerifiedBy = "" };
					context.DrawingRevisions.Add(revision);
					if (i != 2)
						context.DrawingRevisionRelatedFiles.Add(new DalEf.DrawingRevisionRelatedFile { Id = Guid.NewGuid(), DrawingRevisionId = revision.Id, Code = "PDF", FileName = "S-101_" + i + ".pdf" });
				}
				context.SaveChanges();
			}

			m_program.Main.EditDrawing(drawingId);
			LoggedInProgram.PumpUntil(() => Application.OpenForms.OfType<FormDrawingEdit>().Any(f => f.Drawing != null), 20);
			LoggedInProgram.PumpUntil(() => false, 2);
			var form = Application.OpenForms.OfType<FormDrawingEdit>().Single();
			try
			{
				var control = LoggedInProgram.Field<CtlDrawingEdit>(form, "ctlDrawingEdit");
				var revisions = LoggedInProgram.Field<BindingSource>(control, "bindRevisions");
				var panel = LoggedInProgram.Field<Panel>(control, "pnlRelatedFilesEdit");
				var fileName = LoggedInProgram.Field<Control>(control, "txtRelatedFileName");
				var code = LoggedInProgram.Field<Control>(control, "cboRelatedFileCode");
				foreach (int position in new[] { revisions.Position, 0, 2, 1, 2 })
				{
					revisions.Position = position;
					LoggedInProgram.PumpUntil(() => false, 0.5);
					Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
					Assert.Equal(position, revisions.Position);
					Assert.True(panel.Enabled == (position != 2), "w" + position + ": the related-file panel is " + (panel.Enabled ? "enabled" : "disabled") + ".");
					Assert.Equal(position == 2 ? "" : "S-101_" + position + ".pdf", fileName.Text);
					Assert.Equal(position == 2 ? "" : "PDF", code.Text);
				}
			}
			finally
			{
				form.Close();
			}
		}
	}
}
