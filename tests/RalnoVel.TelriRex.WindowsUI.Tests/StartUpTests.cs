using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Csla;
using Dravidor.Cooperative.Business;
using Dravidor.SqlClient.Csla;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	/// <summary>
	/// The program's start as 001's Program.Main makes it (LoadHelper, RapidSpell, Office handlers,
	/// settings conversion, FormMain), on a stand-in database of its own: connect, log in as the
	/// seeded administrator (empty password), and the main window shows the operator and the
	/// project explorer lists the projects the database holds. The licence stand-in refuses, so
	/// the licence forms that the start shows are closed as a user would close them.
	/// </summary>
	public class StartUpTests
	{
		static readonly string s_root = Path.Combine(Path.GetTempPath(), "telrirex-startup-" + Guid.NewGuid().ToString("N"));

		static StartUpTests()
		{
			// Mono's ApplicationData folder is XDG_CONFIG_HOME; the stand-in databases go to TELRIREX_DATA.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(s_root, "AppData"));
			Environment.SetEnvironmentVariable("TELRIREX_DATA", Path.Combine(s_root, "Data"));
		}

		static T Field<T>(object instance, string name) where T : class
		{
			for (Type type = instance.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null) return field.GetValue(instance) as T;
			}
			return null;
		}

		/// <summary>
		/// Answers the start's dialogs as a user does: the licence forms are closed, the log-in
		/// form is sent once its operators have loaded.
		/// </summary>
		static void AnswerDialogs()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (form is FormLicense || form is FormLicenseFirstTime)
					form.Close();
				else if (form is FormLogIn && form.Tag == null)
				{
					var logIn = Field<Button>(form, "btnLogIn");
					if (logIn.Enabled && Field<Control>(form, "cboUserName").Text != string.Empty)
					{
						form.Tag = "sent";
						form.BeginInvoke(new MethodInvoker(logIn.PerformClick));
					}
				}
			}
		}

		static void PumpUntil(Form main, Func<bool> done, int seconds)
		{
			// Mono's message loop can wait in poll() while a timer is due: a thread posts the checks.
			using (var timer = new System.Threading.Timer(_ =>
			{
				if (main.IsHandleCreated && !main.IsDisposed)
					main.BeginInvoke(new MethodInvoker(AnswerDialogs));
			}, null, 200, 200))
			{
				DateTime end = DateTime.Now.AddSeconds(seconds);
				while (!done() && DateTime.Now < end)
				{
					Application.DoEvents();
					Thread.Sleep(10);
				}
			}
		}

		[Fact]
		public void StartLogsInAndListsTheProjects()
		{
			// The database the program connects to: created by the program's updater, with one
			// project saved through the data portal's update path (saves are behind the licence).
			ConnectionStringList list = ConnectionStringHelper.GetConnectionStringList();
			ConnectionString connectionString = ConnectionString.NewConnectionString(list.Folder);
			connectionString.Name = "Test";
			connectionString.MachineName = ".";
			connectionString.InstanceName = "RalnoVel";
			connectionString.DatabaseName = "StartUp";
			connectionString.IntegratedSecurity = true;
			connectionString = connectionString.Save();
			ConnectionStringHelper.CurrentConnectionStringInstance.SaveCurrentConnectionString(connectionString);
			ConnectionStringHelper.InvalidateCurrentConnectionStringInstance();
			DatabaseUpdater.NewDatabaseUpdater("TelriRex").Update();
			Project project = Project.NewProject();
			project.Number = "P100";
			project.Name = "Bridge";
			DataPortal.Update(project);

			LoadHelper.Initialise();
			LoadHelper.RegisterRapidSpell(false);
			Office.OfficeDocumentApplications.RegisterOfficeDocumentApplications();
			if (DataBase.TryConvertConnectionStringSettings() == true)
				CtSettings.Default.Save();
			FormMain main = FormMain.CreateInstance(new string[0]);
			try
			{
				main.Show();
				Func<DataGridView> projectRows = () => Application.OpenForms.OfType<FormProjectExplorer>()
					.Select(f => (DataGridView)f.Controls.Find("grid", true).Single()).FirstOrDefault();
				PumpUntil(main, () => projectRows()?.Rows.Count > 0, 60);

				Assert.Equal("Administrator", Field<Control>(main, "btnOperator").Text);
				DataGridView grid = projectRows();
				Assert.NotNull(grid);
				Assert.Equal(new[] { "P100" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colNumber"].FormattedValue?.ToString()).ToArray());
			}
			finally
			{
				main.Close();
				main.Dispose();
				Application.DoEvents();
				try { Directory.Delete(s_root, true); } catch { }
			}
		}
	}
}
