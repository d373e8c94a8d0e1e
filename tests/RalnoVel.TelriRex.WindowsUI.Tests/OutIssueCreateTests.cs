using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Dravidor.Cooperative.Business;
using Microsoft.EntityFrameworkCore;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	/// <summary>
	/// The create-issue wizard (FormOutIssueCreate) when its load fails: it shows the error and
	/// closes.
	/// </summary>
	public class OutIssueCreateTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public OutIssueCreateTests(LoggedInProgram program)
		{
			m_program = program;
		}

		/// <summary>Runs the action with the table renamed away, as a database that fails to read it.</summary>
		static void WithoutTable(string table, Action action)
		{
			using (var context = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
				context.Database.ExecuteSqlRaw("ALTER TABLE " + table + " RENAME TO " + table + "Away");
			try
			{
				action();
			}
			finally
			{
				using (var context = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
					context.Database.ExecuteSqlRaw("ALTER TABLE " + table + "Away RENAME TO " + table);
			}
		}

		/// <summary>Shows the wizard for the project and waits for it to close.</summary>
		FormOutIssueCreate ShowUntilClosed(IProjectConfig project)
		{
			var form = new FormOutIssueCreate(project);
			form.Show(m_program.Main);
			LoggedInProgram.PumpUntil(() => form.IsDisposed, 10);
			LoggedInProgram.PumpUntil(() => false, 1);
			return form;
		}

		/// <summary>
		/// Creating the new issue fails: the wizard shows that and closes, with no other error.
		/// </summary>
		[Fact]
		public void FailedCreateClosesWithItsMessageOnly()
		{
			var project = ProjectConfig.GetProjectConfig(ProjectList.GetList(false).Single().Id);
			m_program.Errors.Clear();
			FormOutIssueCreate form = null;
			try
			{
				WithoutTable("SiteConfigurationBase", () =>
				{
					SiteConfigurationFolderList.InvalidateInstance();
					form = ShowUntilClosed(project);
				});
				Assert.True(m_program.Errors.Count == 1 && !m_program.Errors[0].Contains("NullReferenceException"), string.Join(Environment.NewLine, m_program.Errors));
				Assert.True(form.IsDisposed);
			}
			finally
			{
				SiteConfigurationFolderList.InvalidateInstance();
				m_program.Errors.Clear();
			}
		}

		/// <summary>
		/// Loading the issue subjects fails: the user's saved draft for the project is kept.
		/// </summary>
		[Fact]
		public void FailedSubjectsLoadKeepsTheSavedDraft()
		{
			var project = ProjectConfig.GetProjectConfig(ProjectList.GetList(false).Single().Id);
			OutIssue draft = OutIssue.NewOutIssue(project);
			draft.Subject = "Tender drawings";
			// The draft's file, as the wizard names it for its issue.
			string draftPath;
			using (var named = new FormOutIssueCreate(project))
			{
				typeof(FormOutIssueCreate).GetProperty("Issue", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(named, draft);
				draftPath = (string)typeof(FormOutIssueCreate).GetProperty("DtoFilePath", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(named);
			}
			string json = JsonSerializer.Serialize(draft.ToDto());
			Directory.CreateDirectory(Path.GetDirectoryName(draftPath));
			File.WriteAllText(draftPath, json);
			m_program.Errors.Clear();
			try
			{
				FormOutIssueCreate form = null;
				WithoutTable("CommonString", () => form = ShowUntilClosed(project));
				Assert.True(form.IsDisposed);
				Assert.True(m_program.Errors.Count == 1, string.Join(Environment.NewLine, m_program.Errors));
				Assert.Equal(json, File.ReadAllText(draftPath));
			}
			finally
			{
				File.Delete(draftPath);
				m_program.Errors.Clear();
			}
		}
	}
}
