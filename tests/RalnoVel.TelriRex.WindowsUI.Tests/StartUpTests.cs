using System;
using System.Collections.Generic;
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
	/// The program started as 001's Program.Main starts it (LoadHelper, RapidSpell, Office
	/// handlers, settings conversion, FormMain), connected to a stand-in database of its own and
	/// logged in as the seeded administrator (empty password). The database is made by the
	/// program's updater and holds a project (saved through the data portal's update path: saves
	/// are behind the licence), two default scales and a drawing taxonomy. The licence stand-in
	/// refuses, so the licence forms of the start are closed as a user closes them.
	/// </summary>
	public sealed class LoggedInProgram : IDisposable
	{
		static readonly string s_root = Path.Combine(Path.GetTempPath(), "telrirex-startup-" + Guid.NewGuid().ToString("N"));

		public readonly FormMain Main;
		public readonly List<string> Errors = new List<string>();
		readonly System.Threading.Timer m_answerer;

		public LoggedInProgram()
		{
			// Mono's ApplicationData folder is XDG_CONFIG_HOME; the stand-in databases go to TELRIREX_DATA.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(s_root, "AppData"));
			Environment.SetEnvironmentVariable("TELRIREX_DATA", Path.Combine(s_root, "Data"));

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
			using (var context = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				context.DefaultScales.Add(new DalEf.DefaultScale { Id = Guid.NewGuid(), Factor = 100 });
				context.DefaultScales.Add(new DalEf.DefaultScale { Id = Guid.NewGuid(), Factor = 0.5m });
				context.Taxonomies.Add(new DalEf.Taxonomy { Type = (int)TaxonomyType.Drawing, Value = "Structural\\Steel" + Environment.NewLine + "Civil" });
				context.SaveChanges();
			}

			LoadHelper.Initialise();
			LoadHelper.RegisterRapidSpell(false);
			Office.OfficeDocumentApplications.RegisterOfficeDocumentApplications();
			if (DataBase.TryConvertConnectionStringSettings() == true)
				CtSettings.Default.Save();
			Main = FormMain.CreateInstance(new string[0]);

			// Mono's message loop can wait in poll() while a timer is due: a thread posts the
			// answers to the main window, whose nested (modal) loops run them too.
			m_answerer = new System.Threading.Timer(_ =>
			{
				if (Main.IsHandleCreated && !Main.IsDisposed)
					Main.BeginInvoke(new MethodInvoker(AnswerDialogs));
			}, null, 200, 200);
			Main.Show();
			PumpUntil(() => ProjectExplorerGrid?.Rows.Count > 0, 60);
		}

		public DataGridView ProjectExplorerGrid => Application.OpenForms.OfType<FormProjectExplorer>()
			.Select(f => (DataGridView)f.Controls.Find("grid", true).Single()).FirstOrDefault();

		public static T Field<T>(object instance, string name) where T : class
		{
			for (Type type = instance.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null) return field.GetValue(instance) as T;
			}
			return null;
		}

		static IEnumerable<Control> All(Control control)
			=> new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All));

		/// <summary>
		/// As a user answers them: the licence forms are closed, the log-in form is sent once its
		/// operators have loaded; a message box (an error) is recorded and closed.
		/// </summary>
		void AnswerDialogs()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (form is Dravidor.Windows.FormMessage)
				{
					Errors.Add(string.Join(" ", All(form).Select(c => c.Text).Where(t => t.Length > 0)));
					form.Close();
				}
				else if ((form is FormLicense || form is FormLicenseFirstTime) && form.Visible)
					form.Close();
				else if (form is FormLogIn && form.Tag == null)
				{
					var logIn = Field<Button>(form, "btnLogIn");
					if (logIn.Enabled && Field<Control>(form, "cboUserName").Text != string.Empty)
					{
						form.Tag = "sent";
						logIn.PerformClick();
					}
				}
			}
		}

		public static void PumpUntil(Func<bool> done, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Clicks a menu item of the main window and waits for the docked screen it opens.
		/// </summary>
		public T OpenFromMenu<T>(string menuItem) where T : Form
		{
			Field<ToolStripMenuItem>(Main, menuItem).PerformClick();
			PumpUntil(() => Application.OpenForms.OfType<T>().Any(f => f.Visible), 20);
			T form = Application.OpenForms.OfType<T>().Single();
			// The screen loads its data after it is shown.
			PumpUntil(() => false, 2);
			return form;
		}

		public void Dispose()
		{
			m_answerer.Dispose();
			Main.Close();
			Main.Dispose();
			Application.DoEvents();
			try { Directory.Delete(s_root, true); } catch { }
		}
	}

	public class StartUpTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public StartUpTests(LoggedInProgram program)
		{
			m_program = program;
		}

		/// <summary>
		/// The start ends logged in, without an error: the operator's name is shown and the
		/// project explorer lists the database's project.
		/// </summary>
		[Fact]
		public void StartLogsInAndListsTheProjects()
		{
			Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
			Assert.Equal("Administrator", LoggedInProgram.Field<Control>(m_program.Main, "btnOperator").Text);
			DataGridView grid = m_program.ProjectExplorerGrid;
			Assert.NotNull(grid);
			Assert.Equal(new[] { "P100" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colNumber"].FormattedValue?.ToString()).ToArray());
		}

		/// <summary>
		/// Tools ▸ Scales lists the default scales smallest factor first, each shown as 1:n or n:1.
		/// </summary>
		[Fact]
		public void ScalesAreListedSmallestFirst()
		{
			FormScalesEdit form = m_program.OpenFromMenu<FormScalesEdit>("menuScales");
			try
			{
				var grid = (DataGridView)form.Controls.Find("grid", true).Single();
				Assert.Equal(new[] { "2:1", "1:100" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
					.Select(r => ((DefaultScale)r.DataBoundItem).Display).ToArray());
				Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// Tools ▸ Drawing ▸ Taxonomy shows the stored drawing categories as a tree.
		/// </summary>
		[Fact]
		public void DrawingTaxonomyIsShownAsATree()
		{
			FormTaxonomyEdit form = m_program.OpenFromMenu<FormTaxonomyEdit>("menuDrawingTaxonomy");
			try
			{
				Assert.Equal(TaxonomyType.Drawing, form.TaxonomyType);
				TreeView tree = ((Dravidor.Windows.CtlTaxonomyEdit)form.Controls.Find("ctlTaxonomyEdit", true).Single()).tree;
				TreeNode root = tree.Nodes[0];
				Assert.Equal(new[] { "Civil", "Structural" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
				Assert.Equal("Steel", root.Nodes[1].Nodes.Cast<TreeNode>().Single().Text);
				Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
			}
			finally
			{
				form.Close();
			}
		}
	}
}
