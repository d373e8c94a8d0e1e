using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.SqlClient.Csla;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	/// <summary>
	/// The settings of a start of its own: the user's application-data folder and the stand-in
	/// databases in a temporary folder, a database "Behaviour" made by the program's updater and
	/// holding a general document collection whose type has one document class (saved through the
	/// data portal's update path: saves are behind the licence). Program.Main's start-up calls are
	/// made once.
	/// </summary>
	public sealed class StartBehaviourSettings : IDisposable
	{
		public readonly string Root = Path.Combine(Path.GetTempPath(), "telrirex-behaviour-" + Guid.NewGuid().ToString("N"));

		public StartBehaviourSettings()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "AppData"));
			Environment.SetEnvironmentVariable("TELRIREX_DATA", Path.Combine(Root, "Data"));
			LoggedInProgram.UseDatabase("Behaviour");
			DatabaseUpdater.NewDatabaseUpdater("TelriRex").Update();
			DocumentClass documentClass = DocumentClass.NewDocumentClass();
			documentClass.Name = "Specification";
			documentClass = DataPortal.Update(documentClass);
			DocumentCollectionType type = DocumentCollectionType.NewDocumentCollectionType();
			type.Name = "Specifications";
			type.Classes.AddNew(documentClass);
			DataPortal.Update(type);
			DocumentCollection collection = DocumentCollection.NewGeneralDocumentCollection(DocumentCollectionTypeList.GetList().Single());
			collection.Name = "Steel";
			DataPortal.Update(collection);
			LoadHelper.Initialise();
			LoadHelper.RegisterRapidSpell(false);
			Office.OfficeDocumentApplications.RegisterOfficeDocumentApplications();
		}

		/// <summary>
		/// The application-data folder stays: the settings stores keep the folder they first saw.
		/// The next start reads its own current connection.
		/// </summary>
		public void Dispose()
		{
			typeof(CurrentConnectionString).GetProperty("Instance").GetSetMethod(true).Invoke(null, new object[] { null });
			try { Directory.Delete(Path.Combine(Root, "Data"), true); } catch { }
		}
	}

	/// <summary>
	/// What a start does on a wrong password, on a database name that has no database yet, and
	/// with a Send To message on its command line.
	/// </summary>
	public class StartBehaviourTests : IClassFixture<StartBehaviourSettings>
	{
		readonly StartBehaviourSettings m_settings;
		readonly List<string> m_errors = new List<string>();

		public StartBehaviourTests(StartBehaviourSettings settings)
		{
			m_settings = settings;
			LoggedInProgram.UseDatabase("Behaviour");
			OperatorPrincipal.LogOut();
		}

		/// <summary>
		/// Runs the action while a timer answers the dialogs that open (a message box is recorded
		/// and closed); the action's own modal loops run the timer too.
		/// </summary>
		void RunAnswering(Action action, Action<Form> answer)
		{
			var timer = new Timer { Interval = 200 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (form is Dravidor.Windows.FormMessage)
					{
						m_errors.Add(string.Join(" ", LoggedInProgram.All(form).Select(c => c.Text).Where(t => t.Length > 0)));
						form.Close();
					}
					else if (form.Visible)
						answer(form);
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
		}

		/// <summary>
		/// A known user name with a wrong password is refused: the log-in form stays open and says
		/// "Wrong password" (not an error box), and nobody is logged in.
		/// </summary>
		[Fact]
		public void WrongPasswordIsRefusedWithTheFormsMessage()
		{
			var form = new FormLogIn("Behaviour");
			try
			{
				form.Show();
				var logIn = LoggedInProgram.Field<Button>(form, "btnLogIn");
				LoggedInProgram.PumpUntil(() => logIn.Enabled && LoggedInProgram.Field<Control>(form, "cboUserName").Text != string.Empty, 20);
				Assert.Equal("Administrator", LoggedInProgram.Field<Control>(form, "cboUserName").Text);
				LoggedInProgram.Field<Control>(form, "txtPassword").Text = "wrong";
				RunAnswering(() =>
				{
					logIn.PerformClick();
					LoggedInProgram.PumpUntil(() => m_errors.Count > 0 || LoggedInProgram.Field<Control>(form, "lblPasswordError").Visible, 20);
				}, f => { });
				Assert.True(m_errors.Count == 0, string.Join(Environment.NewLine, m_errors));
				Assert.True(LoggedInProgram.Field<Control>(form, "lblPasswordError").Visible);
				Assert.False(LoggedInProgram.Field<Control>(form, "lblUserNameError").Visible);
				Assert.False(form.IsDisposed);
				Assert.False(OperatorPrincipal.IsAuthenticated);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// Connecting to a database name that has no database offers the update that creates it;
		/// when the user cancels it the program stays disconnected and no log-in is asked for.
		/// </summary>
		[Fact]
		public void MissingDatabaseOffersTheUpdate()
		{
			LoggedInProgram.UseDatabase("Missing");
			var offered = new List<string>();
			RunAnswering(() => CtUIHelper.ConnectToDatabase(false), form =>
			{
				if (form is FormDatabaseUpdater && !offered.Contains(form.Text))
				{
					offered.Add(form.Text);
					form.Close();
				}
				else if (form is FormLogIn)
				{
					offered.Add("log-in");
					form.Close();
				}
			});
			Assert.True(m_errors.Count == 0, string.Join(Environment.NewLine, m_errors));
			Assert.Single(offered);
			Assert.NotEqual("log-in", offered[0]);
			Assert.False(OperatorPrincipal.IsAuthenticated);
			Assert.True(DatabaseUpdater.NewDatabaseUpdater("TelriRex").IsUpdateRequired);
		}

		/// <summary>
		/// "SendTo=a|b" on the command line (what RalnoVel.TelriRex.Shell.exe /SendTo a b starts):
		/// after log-in the program asks for a document collection and opens the import of both
		/// files into it; its OK and the "Add documents" OK save both as documents of the collection
		/// type's class (a document list's save has no licence check).
		/// </summary>
		[Fact]
		public void SendToAsksForACollectionAndImportsBothFiles()
		{
			string a = Path.Combine(m_settings.Root, "a.pdf");
			string b = Path.Combine(m_settings.Root, "b.docx");
			File.WriteAllText(a, "a");
			File.WriteAllText(b, "b");
			// No current project (one chosen by an earlier start on another database is not here).
			FormMain.SaveProjectAndJob(Guid.Empty, Guid.Empty);
			FormMain main = FormMain.CreateInstance(new[] { MessageHelper.SEND_TO + a + "|" + b });
			var seen = new Dictionary<Form, DateTime>();
			FormDocumentCollectionSelect select = null;
			FormDocumentFilesImporter importer = null;
			try
			{
				RunAnswering(() =>
				{
					main.Show();
					LoggedInProgram.PumpUntil(() => importer != null || m_errors.Count > 0, 60);
				}, form =>
				{
					if (!seen.ContainsKey(form))
						seen[form] = DateTime.Now;
					bool loaded = DateTime.Now - seen[form] > TimeSpan.FromSeconds(1.5);
					if ((form is FormLicense || form is FormLicenseFirstTime) && loaded)
						form.Close();
					else if (form is FormLogIn && form.Tag == null && LoggedInProgram.Field<Button>(form, "btnLogIn").Enabled
						&& LoggedInProgram.Field<Control>(form, "cboUserName").Text != string.Empty)
					{
						form.Tag = "sent";
						LoggedInProgram.Field<Button>(form, "btnLogIn").PerformClick();
					}
					else if (form is FormDocumentCollectionSelect selectForm && loaded && select == null
						&& LoggedInProgram.Field<Button>(form, "btnOK").Enabled)
					{
						select = selectForm;
						LoggedInProgram.Field<Button>(form, "btnOK").PerformClick();
					}
					else if (form is FormDocumentFilesImporter importerForm)
						importer = importerForm;
				});
				Assert.True(m_errors.Count == 0, string.Join(Environment.NewLine, m_errors));
				Assert.NotNull(select);
				Assert.NotNull(importer);
				Assert.Contains("Steel", importer.Text);
				Assert.Equal(new[] { "a.pdf", "b.docx" }, importer.GetSelectedItems().Select(f => Path.GetFileName(f.FileName)).OrderBy(n => n).ToArray());

				// The importer's OK parses the files; the new documents (of the collection type's
				// class) open in "Add documents", whose OK saves them.
				FormDocumentsAdd add = null;
				RunAnswering(() =>
				{
					LoggedInProgram.Field<Button>(importer, "btnOK").PerformClick();
					LoggedInProgram.PumpUntil(() => (add != null && add.IsDisposed) || m_errors.Count > 0, 60);
				}, form =>
				{
					if (!seen.ContainsKey(form))
						seen[form] = DateTime.Now;
					if (form is FormDocumentsAdd addForm && add == null && DateTime.Now - seen[form] > TimeSpan.FromSeconds(1.5))
					{
						// Pressed after this tick, so the answerer can close a box the save opens.
						add = addForm;
						form.BeginInvoke((Action)LoggedInProgram.Field<Button>(form, "btnOK").PerformClick);
					}
				});
				Assert.True(m_errors.Count == 0, string.Join(Environment.NewLine, m_errors));
				Assert.NotNull(add);
				Assert.True(add.IsDisposed);
				IDocumentCollection steel = DocumentCollectionList.GetList().Single();
				Documents saved = Documents.GetDocuments(steel, null);
				Assert.Equal(new[] { "a", "b" }, saved.Select(d => d.Number).OrderBy(n => n).ToArray());
				Assert.All(saved, d => Assert.Equal(DocumentClassList.GetList().Single().Id, d.DocumentClassId));
			}
			finally
			{
				importer?.Close();
				main.Close();
				main.Dispose();
				Application.DoEvents();
			}
		}
	}
}
