using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Csla;
using Dravidor.Cooperative.Business;
using Dravidor.SqlClient.Csla;
using RalnoVel.TelriRex.Business;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	/// <summary>
	/// The program started as RalnoVel.TelriRex's Program.Main starts it (LoadHelper, RapidSpell, Office
	/// handlers, settings conversion, FormMain), connected to a stand-in database of its own and
	/// logged in as the seeded administrator (empty password). The database is made by the
	/// program's updater and holds a project, the current one (saved through the data portal's
	/// update path: saves are behind the licence) and its drawing type, two default scales, two default drawing types,
	/// a drawing taxonomy, an email box and a document collection. The licence stand-in refuses, so
	/// the licence forms of the start are closed as a user closes them.
	/// </summary>
	public sealed class LoggedInProgram : IDisposable
	{
		static readonly string s_root = Path.Combine(Path.GetTempPath(), "telrirex-startup-" + Guid.NewGuid().ToString("N"));

		public readonly FormMain Main;
		public readonly List<string> Errors = new List<string>();
		/// <summary>While a screen is opened: the forms visible before; the new ones seen, with their data rows.</summary>
		public HashSet<Form> Before;
		public readonly Dictionary<Form, DateTime> Seen = new Dictionary<Form, DateTime>();
		public readonly Dictionary<Form, int> Rows = new Dictionary<Form, int>();
		readonly System.Threading.Timer m_answerer;

		public LoggedInProgram()
		{
			// Mono's ApplicationData folder is XDG_CONFIG_HOME; the stand-in databases go to TELRIREX_DATA.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(s_root, "AppData"));
			Environment.SetEnvironmentVariable("TELRIREX_DATA", Path.Combine(s_root, "Data"));

			UseDatabase("StartUp");
			DatabaseUpdater.NewDatabaseUpdater("TelriRex").Update();
			// The project as the program saves one: a drawing type (a project needs one) whose border
			// is set up, and its note (the project form saves a new project with it).
			Border border = Border.NewBorder();
			border.Name = "A1";
			DataPortal.Update(border);
			Project project = Project.NewProject();
			project.Number = "P100";
			project.Name = "Bridge";
			DrawingType drawingType = project.DrawingTypes.AddNew();
			drawingType.Name = "General";
			drawingType.BorderFileName.FolderType = FolderTypeAPSJF.Project;
			drawingType.BorderFileName.FileName = "A1.dwg";
			project.TagsNotes.Notes = string.Empty;
			DataPortal.Update(project);
			FormMain.SaveProjectAndJob(project.Id, Guid.Empty);
			using (var context = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				context.DefaultScales.Add(new DalEf.DefaultScale { Id = Guid.NewGuid(), Factor = 100 });
				context.DefaultScales.Add(new DalEf.DefaultScale { Id = Guid.NewGuid(), Factor = 0.5m });
				context.DrawingTypes.Add(new DalEf.DrawingType { Id = Guid.NewGuid(), Name = "General", SortOrder = 0, BorderFileName = "A1.dwg" });
				context.DrawingTypes.Add(new DalEf.DrawingType { Id = Guid.NewGuid(), Name = "Sketch", SortOrder = 1, BorderFileName = "A3.dwg" });
				context.Taxonomies.Add(new DalEf.Taxonomy { Type = (int)TaxonomyType.Drawing, Value = "Structural\\Steel" + Environment.NewLine + "Civil" });
				context.SaveChanges();
			}
			EmailBox emailBox = EmailBox.NewGeneralEmailBox();
			emailBox.Name = "Letters";
			DataPortal.Update(emailBox);
			DocumentCollectionType collectionType = DocumentCollectionType.NewDocumentCollectionType();
			collectionType.Name = "Specifications";
			DataPortal.Update(collectionType);
			DocumentCollection collection = DocumentCollection.NewGeneralDocumentCollection(DocumentCollectionTypeList.GetList().Single());
			collection.Name = "Steel";
			DataPortal.Update(collection);

			LoadHelper.Initialise();
			LoadHelper.RegisterRapidSpell(false);
			Office.OfficeDocumentApplications.RegisterOfficeDocumentApplications();
			if (DataBase.TryConvertConnectionStringSettings() == true)
				CtSettings.Default.Save();
			Main = FormMain.CreateInstance(new string[0]);
			Application.ThreadException += (sender, e) => Errors.Add(e.Exception.ToString());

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

		/// <summary>
		/// Makes the saved connection to the database name the current one (saved first if new), as
		/// the connection list does.
		/// </summary>
		public static void UseDatabase(string databaseName)
		{
			// The current connection is kept from its first use, with the folder seen then.
			ConnectionStringHelper.InvalidateCurrentConnectionStringInstance();
			ConnectionStringList list = ConnectionStringHelper.GetConnectionStringList();
			ConnectionStringInfo saved = list.FirstOrDefault(c => c.Name == databaseName);
			ConnectionString connectionString;
			if (saved != null)
				connectionString = ConnectionString.GetConnectionString(saved.FileName);
			else
			{
				connectionString = ConnectionString.NewConnectionString(list.Folder);
				connectionString.Name = databaseName;
				connectionString.MachineName = ".";
				connectionString.InstanceName = "RalnoVel";
				connectionString.DatabaseName = databaseName;
				connectionString.IntegratedSecurity = true;
				connectionString = connectionString.Save();
			}
			ConnectionStringHelper.CurrentConnectionStringInstance.SaveCurrentConnectionString(connectionString);
			ConnectionStringHelper.InvalidateCurrentConnectionStringInstance();
		}

		public static IEnumerable<Control> All(Control control)
			=> new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All));

		public static int RowsOf(Form form) => All(form).OfType<DataGridView>().Sum(g => g.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow))
			+ All(form).OfType<TreeView>().Sum(t => t.Nodes.Count) + All(form).OfType<ListView>().Sum(l => l.Items.Count);

		/// <summary>
		/// As a user answers them: the licence forms are closed once loaded, the log-in form is sent
		/// once its operators have loaded; a message box (an error) is recorded and closed; while a
		/// screen is opened (Before set), a new modal one is closed once it has shown its data.
		/// </summary>
		void AnswerDialogs()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (form.Visible && !Seen.ContainsKey(form))
					Seen[form] = DateTime.Now;
				bool loaded = form.Visible && DateTime.Now - Seen[form] > TimeSpan.FromSeconds(1.5);
				if (form is Dravidor.Windows.FormMessage)
				{
					Errors.Add(string.Join(" ", All(form).Select(c => c.Text).Where(t => t.Length > 0)));
					form.Close();
				}
				else if ((form is FormLicense || form is FormLicenseFirstTime) && loaded && Before == null)
					form.Close();
				else if (Before != null && !Before.Contains(form) && form.Modal && loaded)
				{
					// The welcome wizard's second page shows the company the database holds, in a name box that can be seen.
					Control companyPage = form is FormWelcomeWizard ? Field<Control>(form, "page2Company") : null;
					if (companyPage != null && !companyPage.Visible)
					{
						Field<Button>(form, "btnNext").PerformClick();
						Seen[form] = DateTime.Now;
						continue;
					}
					Control companyName = companyPage != null ? Field<Control>(companyPage, "txtName") : null;
					Rows[form] = RowsOf(form) + (companyName != null && CanBeSeen(companyName) && companyName.Text.Length > 0 ? 1 : 0);
					// One that will not close (a refused close) is disposed, so the click returns.
					if (DateTime.Now - Seen[form] > TimeSpan.FromSeconds(10))
						form.Dispose();
					else
						form.Close();
				}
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

		/// <summary>
		/// Whether the control can be seen: the topmost visible window at its middle, down from its
		/// top-level form, is the control. Mono stacks sibling windows by their order in Controls and
		/// paints each over the ones below it, whatever its Region.
		/// </summary>
		public static bool CanBeSeen(Control control)
		{
			Point middle = control.PointToScreen(new Point(control.Width / 2, control.Height / 2));
			Control top = control.TopLevelControl;
			for (Control child; (child = top.GetChildAtPoint(top.PointToClient(middle), GetChildAtPointSkip.Invisible)) != null;)
				top = child;
			return top == control;
		}

		/// <summary>A click on a control, as the mouse gives it (its OnClick, which a check box overrides).</summary>
		public static void Click(Control control)
			=> typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

		public static void PumpUntil(Func<bool> done, double seconds)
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
		readonly Xunit.Abstractions.ITestOutputHelper m_output;

		public StartUpTests(LoggedInProgram program, Xunit.Abstractions.ITestOutputHelper output)
		{
			m_program = program;
			m_output = output;
		}

		/// <summary>
		/// The start ends logged in, without an error: the operator's name is shown and the
		/// project explorer lists the database's project where it can be seen.
		/// </summary>
		[Fact]
		public void StartLogsInAndListsTheProjects()
		{
			Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
			Assert.Equal("Administrator", LoggedInProgram.Field<Control>(m_program.Main, "btnOperator").Text);
			DataGridView grid = m_program.ProjectExplorerGrid;
			Assert.NotNull(grid);
			Assert.Equal(new[] { "P100" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colNumber"].FormattedValue?.ToString()).ToArray());
			Assert.True(LoggedInProgram.CanBeSeen(grid), "The project explorer is covered.");
		}

		/// <summary>
		/// Every menu item, tool button and link of the main window that opens a screen opens it
		/// without an error; the explorers and the welcome wizard show the database's rows.
		/// Skipped: what leaves the program or the database, or starts another program.
		/// </summary>
		[Fact]
		public void EveryScreenOfTheMainWindowOpens()
		{
			var skip = new Dictionary<string, string>
			{
				["menuExit"] = "leaves the program",
				["menuDisconnect"] = "leaves the database the screens read",
				["btnConnectTo"] = "connects again: the start test covers it", ["menuConnectTo"] = "connects again",
				["btnShowHelp"] = "help file", ["menuViewHelp"] = "help file",
				["menuCheckForUpdates"] = "asks the web site", ["menuViewChangeLog"] = "opens a text file in another program",
				["btnStartApp"] = "starts another program", ["menuStartWord"] = "starts Word", ["menuStartExcel"] = "starts Excel",
				["menuStartPowerPoint"] = "starts PowerPoint", ["menuStartOneNote"] = "starts OneNote",
				["menuStartOutlook"] = "starts Outlook", ["menuStartAutoCAD"] = "starts AutoCAD",
				["menuStartBakTracker"] = "starts BakTracker", ["menuStartConsimilo"] = "starts Consimilo",
				["btnNewDocumentFromTemplate"] = "shows its templates, each opened in another program",
				["btnMapProjectDrives"] = "maps drives, opens no screen", ["btnToggleToolStrip"] = "hides the tool strip",
			};
			var withRows = new[] { "menuCompanyExplorer", "menuContactExplorer", "menuProjectExplorer",
				"menuDocumentCollections", "menuEmailBoxes", "menuWelcomeWizard" };
			PropertyInfo events = typeof(System.ComponentModel.Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
			Func<Type, string, object> key = (type, name) => (type.GetField(name + "Event", BindingFlags.NonPublic | BindingFlags.Static)
				?? type.GetField("Event" + name, BindingFlags.NonPublic | BindingFlags.Static)).GetValue(null);
			var clicks = new (Type Type, string Event, Action<object> Raise)[]
			{
				(typeof(ToolStripItem), "Click", c => ((ToolStripItem)c).PerformClick()),
				(typeof(LinkLabel), "LinkClicked", c => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(c, new object[] { new LinkLabelLinkClickedEventArgs(((LinkLabel)c).Links[0]) })),
				(typeof(Control), "Click", c => LoggedInProgram.Click((Control)c)),
			};
			Func<Form, bool> isShown = f => f.Visible || f is IDockContent d && !d.DockHandler.IsHidden && d.DockHandler.DockPanel != null;
			var failures = new List<string>();
			var opened = new List<string>();
			// The fields of the main window, and the items its drop-down menus add in code.
			var fields = typeof(FormMain).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
				.Select(f => (Name: f.Name, Component: f.GetValue(m_program.Main) as System.ComponentModel.Component)).ToList();
			foreach (var (name, component) in fields.Concat(fields.Where(f => f.Component is ContextMenuStrip)
				.SelectMany(f => ((ContextMenuStrip)f.Component).Items.Cast<ToolStripItem>().Where(i => !fields.Any(g => g.Component == i))
					.Select(i => (Name: f.Name + ": " + i.Text, Component: (System.ComponentModel.Component)i)))).ToArray())
			{
				var click = clicks.FirstOrDefault(c => c.Type.IsInstanceOfType(component)
					&& ((System.ComponentModel.EventHandlerList)events.GetValue(component))[key(c.Type, c.Event)] != null);
				if (click.Raise == null || skip.ContainsKey(name.Split(':')[0]))
					continue;
				// Each screen is opened on its own: the docked ones open before are closed.
				foreach (Form form in Application.OpenForms.OfType<IDockContent>().ToArray())
					form.Close();
				LoggedInProgram.PumpUntil(() => false, 0.2);
				m_program.Before = new HashSet<Form>(Application.OpenForms.Cast<Form>().Where(isShown));
				m_program.Rows.Clear();
				int errors = m_program.Errors.Count;
				click.Raise(component);
				Func<Form[]> shown = () => Application.OpenForms.Cast<Form>().Where(f => isShown(f) && !m_program.Before.Contains(f)).ToArray();
				LoggedInProgram.PumpUntil(() => shown().Length > 0 || m_program.Rows.Count > 0, 5);
				LoggedInProgram.PumpUntil(() => false, 1);
				foreach (Form form in shown())
				{
					m_program.Rows[form] = LoggedInProgram.RowsOf(form);
					form.Close();
				}
				m_program.Before = null;
				LoggedInProgram.PumpUntil(() => false, 0.2);
				string screens = string.Join(", ", m_program.Rows.Select(p => p.Key.GetType().Name + " (" + p.Value + " rows)"));
				opened.Add(name + ": " + screens);
				if (m_program.Rows.Count == 0)
					failures.Add(name + ": opened no screen");
				else if (withRows.Contains(name) && m_program.Rows.Values.Sum() == 0)
					failures.Add(name + ": " + screens + " shows no rows");
				failures.AddRange(m_program.Errors.Skip(errors).Select(e => name + ": " + e));
				m_program.Errors.RemoveRange(errors, m_program.Errors.Count - errors);
			}
			m_program.Main.ShowProjectExplorer();
			m_output.WriteLine(string.Join(Environment.NewLine, opened));
			Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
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
		/// Tools ▸ Document ▸ Collection types lists the database's collection type by name (the
		/// grid's columns, bound before the list came, show the list's values); New and Edit open the
		/// collection type, its icon picker listing the icons by name.
		/// </summary>
		[Fact]
		public void CollectionTypesShowTheirNamesAndNewAndEditOpen()
		{
			var forms = new List<Form> { m_program.OpenFromMenu<FormDocumentCollectionTypeList>("menuDocumentCollectionTypes") };
			try
			{
				var grid = (DataGridView)forms[0].Controls.Find("grid", true).Single();
				Assert.Equal(new[] { "Specifications" }, grid.Rows.Cast<DataGridViewRow>()
					.Select(r => r.Cells["colNameSort"].FormattedValue?.ToString()).ToArray());
				m_program.Main.NewDocumentCollectionType();
				m_program.Main.EditDocumentCollectionType(DocumentCollectionTypeList.GetList().Single().Id);
				forms.AddRange(Application.OpenForms.OfType<FormDocumentCollectionTypeEdit>());
				Assert.Equal(3, forms.Count);
				string[] icons = LoggedInProgram.Field<ComboBox>(forms[1], "cboIcon").Items.Cast<object>().Select(i => i.ToString()).ToArray();
				Assert.Equal(icons.OrderBy(i => i, StringComparer.CurrentCulture), icons);
				Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
			}
			finally
			{
				forms.ForEach(f => f.Close());
			}
		}

		/// <summary>
		/// Add new makes the added item the current one, as Windows' binding does: Tools ▸ Scales
		/// edits the new row, Tools ▸ Drawing ▸ Types (its stored types listed) binds its fields to the
		/// new type, and the pay sheet options' fields open for a first item.
		/// </summary>
		[Fact]
		public void AddNewMakesTheNewItemCurrent()
		{
			Func<Control, DataGridView> grid = c => (DataGridView)c.Controls.Find("grid", true).Single();
			var forms = new List<Form>();
			try
			{
				forms.Add(m_program.OpenFromMenu<FormScalesEdit>("menuScales"));
				grid(forms[0]).ContextMenuStrip.Items[0].PerformClick();
				Assert.Equal(2, grid(forms[0]).CurrentCell.RowIndex);

				forms.Add(m_program.OpenFromMenu<FormDefaultDrawingTypesEdit>("menuDrawingTypes"));
				var types = LoggedInProgram.Field<CtlDrawingTypesEdit>(forms[1], "ctlDrawingTypesEdit");
				Assert.Equal(2, grid(types).Rows.Count);
				grid(types).ContextMenuStrip.Items[0].PerformClick();
				Assert.Equal(2, types.bindList.Position);

				forms.Add(new FormMaterialListPaySheetOptionEdit());
				forms[2].Show();
				LoggedInProgram.PumpUntil(() => false, 1);
				var items = LoggedInProgram.Field<CtlMaterialListPaySheetOptionItemsEdit>(forms[2], "ctlItemsEdit");
				grid(items).ContextMenuStrip.Items[0].PerformClick();
				Assert.True(LoggedInProgram.Field<Control>(items, "txtNumber").Enabled);
				Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
			}
			finally
			{
				forms.ForEach(f => f.Close());
			}
		}

		/// <summary>
		/// Tools ▸ Configuration shows the configuration's flags (both set in a new database) in its
		/// check boxes, bound in the designer (MapServerDrive) and through the Bind extension
		/// (ConstructionRevsDisplayPreliminary), and a check box that is clicked sets its flag on the
		/// configuration being edited, until the form is closed without OK.
		/// </summary>
		[Fact]
		public void ConfigurationCheckBoxesShowAndSetTheFlags()
		{
			FormConfigurationEdit form = m_program.OpenFromMenu<FormConfigurationEdit>("menuConfiguration");
			try
			{
				var configuration = (Configuration)LoggedInProgram.Field<BindingSource>(form, "bindObject").DataSource;
				var flags = new (string CheckBox, Func<bool> Flag)[]
				{
					("chkMapServerDrive", () => configuration.MapServerDrive),
					("chkConstructionRevsDisplayPreliminary", () => configuration.ConstructionRevsDisplayPreliminary),
				};
				foreach (var (name, flag) in flags)
				{
					CheckBox checkBox = LoggedInProgram.Field<CheckBox>(form, name);
					// As a user does: the check box's tab is shown, then the box is clicked.
					Control page = checkBox;
					while (!(page is TabPage))
						page = page.Parent;
					LoggedInProgram.Field<TabControl>(form, "tabs").SelectedTab = (TabPage)page;
					LoggedInProgram.PumpUntil(() => false, 0.5);
					Assert.Equal(flag(), checkBox.Checked);
					bool before = checkBox.Checked;
					LoggedInProgram.Click(checkBox);
					Assert.NotEqual(before, checkBox.Checked);
					Assert.Equal(checkBox.Checked, flag());
				}
				Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
				// Closed without OK, the form cancels the edit: the configuration has its flags back.
				form.Close();
				Assert.All(flags, f => Assert.True(f.Flag()));
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// A grid's combo box column shows the name of the item its value stands for, and a name
		/// picked gives that item's value: Tools ▸ Drawing ▸ Types shows "(None)" for the stored
		/// drawing types' PDF plot setting (an empty id), not the id.
		/// </summary>
		[Fact]
		public void ComboBoxColumnsShowAndTakeTheItemsNames()
		{
			var form = m_program.OpenFromMenu<FormDefaultDrawingTypesEdit>("menuDrawingTypes");
			try
			{
				var types = LoggedInProgram.Field<CtlDrawingTypesEdit>(form, "ctlDrawingTypesEdit");
				var cells = ((DataGridView)types.Controls.Find("grid", true).Single()).Rows.Cast<DataGridViewRow>()
					.Select(r => r.Cells["colPdfPlotSettingId"]).ToArray();
				Assert.Equal(new[] { "(None)", "(None)" }, cells.Select(c => c.FormattedValue).ToArray());
				Assert.Equal(Guid.Empty, cells[0].ParseFormattedValue("(None)", cells[0].InheritedStyle, null, null));
				Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// The quick project wizard's jobs page adds a job that is valid as it comes, its report and
		/// superseded folders taken from a new database's configuration, so Next is enabled. (Its
		/// Add is clicked while the project page is shown: the start fixture's default drawing types
		/// have no borders set up, so that page's Next stays disabled.)
		/// </summary>
		[Fact]
		public void ProjectWizardAddsAValidJob()
		{
			m_program.Main.NewProjectWizard();
			LoggedInProgram.PumpUntil(() => false, 2);
			var wizard = Application.OpenForms.OfType<FormProjectWizard>().Single();
			try
			{
				LoggedInProgram.Click(LoggedInProgram.Field<Button>(LoggedInProgram.Field<Control>(wizard, "page2Jobs"), "btnAdd"));
				Assert.True(LoggedInProgram.Field<Button>(wizard, "btnNext").Enabled);
				Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
			}
			finally
			{
				wizard.Close();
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
