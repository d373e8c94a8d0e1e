using System;
using System.Linq;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	public class ProjectEditTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public ProjectEditTests(LoggedInProgram program)
		{
			m_program = program;
		}

		/// <summary>
		/// Edit project on the seeded project opens it unchanged; a new name makes it savable, and OK
		/// saves it (a project's save has no licence check) and closes the form.
		/// </summary>
		[Fact]
		public void EditProjectOpensUnchangedAndSavesAChange()
		{
			m_program.Errors.Clear();
			Guid id = ProjectList.GetList(false).Single().Id;
			m_program.Main.EditProject(id);
			LoggedInProgram.PumpUntil(() => Application.OpenForms.OfType<FormProjectEdit>().Any(f => f.Project != null), 20);
			LoggedInProgram.PumpUntil(() => false, 2);
			var form = Application.OpenForms.OfType<FormProjectEdit>().Single();
			try
			{
				Assert.False(form.Project.IsDirty);
				LoggedInProgram.Field<Control>(form, "txtName").Text = "Viaduct";
				LoggedInProgram.PumpUntil(() => false, 0.5);
				Assert.True(form.Project.IsSavable);
				Button ok = LoggedInProgram.Field<Button>(form, "btnOK");
				Assert.True(ok.Enabled);

				ok.PerformClick();
				LoggedInProgram.PumpUntil(() => form.IsDisposed, 10);
				Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
				Assert.True(form.IsDisposed);
				Assert.Equal("Viaduct", Project.GetProject(id).Name);
			}
			finally
			{
				if (!form.IsDisposed)
					form.Close();
			}
		}
	}
}
