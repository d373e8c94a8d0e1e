/*
 * Edits one incoming issue, its transmittals, and each transmittal's document revisions and other
 * items, in a single form with grids and detail panels. The constructor wires up bindings, grid
 * columns and context menus. OnShown loads the issue by id if needed, fills the From and Subject
 * lists in the background, and calls BindUI. BindUI opens an edit level and binds a chain of four
 * binding sources: the issue, its transmittals, and the current transmittal's revisions and items.
 * RebindUIAsync later unbinds that chain, either applies and saves or cancels, and rebinds when
 * asked. Document import runs a dialog, a background parser and an add form, then links matching
 * revisions to the current transmittal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Business;
using Dravidor.Geometry;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary />
	public class FormInIssueEdit : FormDockBaseEdit, IHasPreviewHandler
	{
		#region Construction

		/// <summary />
		protected FormInIssueEdit() : base()
		{
			// Runs once per instance. The bindings, grid columns and context menus are set up
			// before any business object exists, so they must not depend on the data.
			InitializeComponent();

			SetUpBindings();
			SetUpGridColumns();
			SetUpContextMenus();
		}		

		/// <summary />
		public FormInIssueEdit(Guid inIssueId)
			: this()
		{
			// Only the id is stored here. The load happens in OnShown, and only when no object was
			// passed in.
			m_id = inIssueId;
		}

		/// <summary />
		public FormInIssueEdit(InIssue inIssue)
			: this()
		{
			// With an object passed in, InIssue is already set, so OnShown skips the load and m_id
			// keeps its default Guid.Empty.
			BusinessObject = inIssue;
		}

		/// <summary>
		/// Binds the transmittal detail controls to bindTransmittals, so they always show the row
		/// that is current in gridTransmittals. The issue-level fields are bound to bindObject
		/// through DataBindings in InitializeComponent. Only the event hookups here have to be in
		/// place before BindUI runs.
		/// </summary>
		private void SetUpBindings()
		{
			// The advice control is bound twice, once to the full path and once to the file name
			// shown as its text.
			ctlAdviceFileName
				.Bind(bindObject, InIssue.AdviceFilePathProperty);

			ctlAdviceFileName
				.BindText(bindObject, InIssue.AdviceFileNameProperty);

			// These controls bind to bindTransmittals, not bindObject, so moving the grid
			// selection swaps the whole detail panel to another transmittal.
			txtTrNumber
				.Bind(bindTransmittals, InTransmittal.NumberProperty);

			ctlTrDateReceived
				.Bind(bindTransmittals, InTransmittal.DateReceivedProperty);

			ctlTrAdviceFileName
				.Bind(bindTransmittals, InTransmittal.AdviceFilePathProperty);

			ctlTrAdviceFileName
				.BindText(bindTransmittals, InTransmittal.AdviceFileNameProperty);

			// Both sources share one item-changed handler. Edits to a transmittal and edits to a
			// revision row go through the same path.
			bindTransmittals.CurrentItemChanged += OnCurrentItemChanged;
			bindRevisions.CurrentItemChanged += OnCurrentItemChanged;

			// A transmittal change enables or disables the detail panel and refreshes all tab
			// counts. Revision and item changes update only their own tab count.
			bindTransmittals.CurrentChanged += OnTransmittalsCurrentChanged;
			bindRevisions.CurrentChanged += OnRevisionsCurrentChanged;
			bindItems.CurrentChanged += OnItemsCurrentChanged;
			// Mono raises no CurrentChanged when a chained source's new list has no current item
			// (Windows does), e.g. for a transmittal without documents: the counts follow the lists.
			bindRevisions.ListChanged += OnRevisionsCurrentChanged;
			bindItems.ListChanged += OnItemsCurrentChanged;

			// Any change to the shown advice file name, typed or picked, schedules a preview
			// refresh after a short delay.
			ctlAdviceFileName.linkValue.TextChanged += OnAdviceFileNameTextChanged;
		}

		/// <summary />
		protected override async void OnShown(EventArgs e)
		{
			// The base handler runs first. In the designer nothing loads, because no business
			// object or data access is available there.
			base.OnShown(e);
			if (DesignMode) return;

			// BeforeLoading and AfterLoading bracket the whole load-and-bind sequence, so the
			// inherited form sees one unit of work.
			BeforeLoading();

			// Only the Guid constructor reaches this load. If the load fails, an error is shown
			// and the form binds to the type, with no data.
			if (InIssue == null)
				await TryLoadInIssueAsync();

			// The task is not awaited, so binding goes ahead at once. The From and Subject lists
			// fill in whenever the lookup returns, and a failure there only shows an error.
			var t=TryLoadCommonStringsAsync();

			BindUI();

			AfterLoading();
		}

		/// <summary />
		protected override void SetIcon()
		{
			// Uses the 16-pixel issue icon from the project resources.
			SetIcon(Properties.Resources.InIssue16);
		}

		/// <summary />
		public override string HelpKeyword => "issue-in";

		/// <summary>
		/// On success the loaded issue becomes BusinessObject. On failure BusinessObject stays null
		/// and the exception is shown under the issue's display name. The caller still goes on to
		/// BindUI, which then binds to the type.
		/// </summary>
		private async Task TryLoadInIssueAsync()
		{
			try
			{
				var result = await InIssue
					.GetInIssueAsync(m_id);

				BusinessObject = result;
			}
			catch (Exception ex)
			{
				UIHelper
					.ShowLoadFailedMessage(StringsCtb.InIssue, ex);
			}
		}						
		#endregion

		#region BusinessObject

		/// <summary />
		public InIssue InIssue => BusinessObject as InIssue;

		/// <summary>
		/// Set only by the Guid constructor and read only by TryLoadInIssueAsync.
		/// </summary>
		private Guid m_id;

		#endregion

		#region Bindings

		/// <summary>
		/// Called from OnShown and again from the finally block of RebindUIAsync. Each call with an
		/// object opens a fresh edit level, which the next RebindUIAsync closes with ApplyEdit or
		/// CancelEdit. The order inside matters: the issue is bound first, then the child sources
		/// are chained, then the dialog defaults are set, and the transmittal handler runs last
		/// because it copies those defaults.
		/// </summary>
		private void BindUI()
		{
			var inIssue = InIssue;

			// With no object, binding to the type keeps the column and property schema, so the
			// controls still bind without data.
			if (inIssue == null)
				bindObject.DataSource = typeof(InIssue);

			else
			{
				// Protect against users edits in data bound controls.
				inIssue.BeginEdit();
				// BeginEdit must come before the data source is set. The edits made through the
				// controls then sit inside an edit level that RebindUIAsync either applies or
				// cancels.
				// Mono's chained sources read their parent's Current while its new list's position
				// is still -1 (IndexOutOfRangeException "list position"), so they wait (BeginInit)
				// while the issue is bound, and follow it again at EndInit.
				var chained = new ISupportInitialize[] { bindTransmittals, bindRevisions, bindItems };
				Array.ForEach(chained, source => source.BeginInit());
				bindObject.DataSource = inIssue;
				Array.ForEach(chained, source => source.EndInit());
			}

			// The chained sources are re-pointed on every bind, so after a save they follow the
			// new issue instance and not the old one.
			SetDataSourcesAndMembers();
			// This must run before OnTransmittalsCurrentChanged, because the transmittal browser
			// copies the issue dialog's initial directory.
			SetUpAdviceFileNameDefaults();
			// Called directly because setting the data sources may not raise CurrentChanged. The
			// detail panel and the tab counts must reflect the new data anyway.
			OnTransmittalsCurrentChanged();
		}

		/// <summary>
		/// Example: for an issue with three transmittals and the second one current, bindRevisions
		/// and bindItems list that transmittal's revisions and items. When the user selects the
		/// third row, both sources switch to the third transmittal's lists with no further code.
		/// Member names come from the business property descriptors, so renaming a property stays
		/// in step.
		/// </summary>
		private void SetDataSourcesAndMembers()
		{
			// The revisions and items sources hang off bindTransmittals, so they always show the
			// children of the current transmittal.
			bindTransmittals.DataSource = bindObject;
			bindTransmittals.DataMember = InIssue.TransmittalsProperty.Name;

			bindRevisions.DataSource = bindTransmittals;
			bindRevisions.DataMember = InTransmittal.RevisionsProperty.Name;

			bindItems.DataSource = bindTransmittals;
			bindItems.DataMember = InTransmittal.ItemsProperty.Name;
		}

		/// <summary>
		/// Fetches the From and Subject values stored for the issue's project and sets them as the
		/// two combo boxes' lists. Their Text stays bound to the issue through the bindings made in
		/// InitializeComponent. Any failure shows a message box and leaves the lists as they were.
		/// </summary>
		private async Task TryLoadCommonStringsAsync()
		{
			try
			{
				var arrays = await InIssueCommonStringValues
					.GetArraysAsync(InIssue.ProjectId);

				cboFrom.SuspendBindingsAndSetDataSource(arrays.Froms);
				cboSubject.SuspendBindingsAndSetDataSource(arrays.Subjects);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary />
		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			// Give the inherited form an opportunity to do suspend
			// any events or logic during rebinding.
			BeforeRebindUI(saveObject);

			// Becomes true after a successful save or after a cancel. It decides whether the
			// finally block rebinds, and it is the method's result.
			var operationCompleted = false;

			// List change events stay off while bindings are torn down. Otherwise each Unbind
			// would repaint grids that are half unbound.
			bindObject.RaiseListChangedEvents = false;
			bindTransmittals.RaiseListChangedEvents = false;
			bindRevisions.RaiseListChangedEvents = false;
			bindItems.RaiseListChangedEvents = false;

			try
			{
				// EndEdit all the bindings 
				bindItems.Unbind(saveObject);
				bindRevisions.Unbind(saveObject);
				bindTransmittals.Unbind(saveObject);
				bindObject.Unbind(saveObject);

				var inIssue = InIssue;

				// When saving, the edit level opened by BindUI is applied and then saved. When not
				// saving, CancelEdit rolls the issue back to its state at BeginEdit.
				if (saveObject)
				{
					// Protect against users edits in data bound controls.
					inIssue.ApplyEdit();

					try
					{
						// SaveAsync returns a new instance, and the form must switch to it. Any
						// later edit on the old reference would be lost.
						inIssue = await inIssue.SaveAsync();
						BusinessObject = inIssue;
						// This runs after BusinessObject has been switched, so anything that
						// listens receives the saved instance, with this form as sender.
						ObjectEventHelper.Instance.OnObjectSaved(this, inIssue);
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						// A failed save leaves operationCompleted false. The finally block then
						// rebinds, so the user can go on editing the unsaved object.
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					// The rollback counts as a completed operation. With rebind false the form is
					// left unbound, ready to close.
					inIssue.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				// Bindings are rebuilt when the caller asks, or when the operation failed. After a
				// successful close with no rebind, the controls are left unbound.
				if (rebind || !operationCompleted)
					BindUI();

				// Events have to be turned back on before ResetBindings, or the reset would not
				// reach the grids.
				bindObject.RaiseListChangedEvents = true;
				bindTransmittals.RaiseListChangedEvents = true;
				bindRevisions.RaiseListChangedEvents = true;
				bindItems.RaiseListChangedEvents = true;

				if (rebind || !operationCompleted)
				{
					// ResetBindings(false) makes each bound control and grid read its list and
					// values again. That is needed because no list change events reached them
					// while the sources were switched.
					bindObject.ResetBindings(false);
					bindTransmittals.ResetBindings(false);
					bindRevisions.ResetBindings(false);
					bindItems.ResetBindings(false);
				}

				// Give the inherited form an opportunity to create new business objects.
				AfterRebindUI(saveObject, operationCompleted);
			}

			// The result is true after a successful save or a cancel, and false when the save
			// threw.
			return operationCompleted;
		}

		#endregion

		#region Issue Page

		/// <summary>
		/// Holds the project of the current issue once TryGetProject has loaded it. It stays null
		/// until then.
		/// </summary>
		private Project m_project;

		/// <summary>
		/// The project is cached after the first successful load. A failure shows an error and
		/// returns null, and the next call tries again.
		/// </summary>
		private Project TryGetProject()
		{
			try
			{
				// The project is fetched at most once per form. For example, if a first call fails
				// on the network, the field stays null and the next call fetches again.
				if (m_project == null)
					m_project = Project.GetProject(InIssue.ProjectId);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			return m_project;
		}

		/// <summary>
		/// The preview menu waits briefly, so typing a path character by character does not reload
		/// the preview for each keystroke.
		/// </summary>
		private void OnAdviceFileNameTextChanged(object sender, EventArgs e)
		{
			ctlPreviewHandlerMenu.HandlePreviewAfterShortDelay();
		}

		/// <summary>
		/// Seeds the issue advice browser's open dialog from the issue's current path. Path errors
		/// are swallowed, because the dialog opens anyway with its defaults. The transmittal
		/// browser later copies the directory set here.
		/// </summary>
		private void SetUpAdviceFileNameDefaults()
		{
			var inIssue = InIssue;

			try
			{
				if (inIssue != null)
				{
					// Example: for "  C:\P\a.pdf " the path is trimmed first. If the file exists,
					// the dialog opens in C:\P with a.pdf preselected. If only the folder exists,
					// just the folder is set.
					var fileName = inIssue.AdviceFilePath.Trim();

					if (fileName != string.Empty)
					{
						var folder = Path.GetDirectoryName(fileName);

						// The file check comes first. If the file is gone but its folder exists,
						// the dialog opens in the folder with no file preselected.
						if (File.Exists(fileName))
						{
							ctlAdviceFileName.dlgFileOpen.InitialDirectory = folder;
							ctlAdviceFileName.dlgFileOpen.FileName = Path.GetFileName(fileName);
						}
						else if (Directory.Exists(folder))
						{
							ctlAdviceFileName.dlgFileOpen.InitialDirectory = folder;
						}
					}
				}
				else
				{
					var project = TryGetProject();

					if (project != null)
						ctlAdviceFileName.dlgFileOpen.InitialDirectory = project.FolderPath;
				}
			}
			catch (Exception ex)
			{
				// Bad paths only lose the dialog defaults. They are logged and never shown to the
				// user.
				ex.Dump();
			}
		}

		#endregion

		#region Transmittal Page - General

		/// <summary>
		/// Null when the transmittals list is empty or nothing is current. Callers such as
		/// OnTransmittalsCurrentChanged test it for that case.
		/// </summary>
		private InTransmittal InTransmittal => bindTransmittals.Current as InTransmittal;

		private void AddNewTransmittal(object sender, EventArgs e)
		{
			// Mono's AddNew leaves the current item where it was and raises no CurrentChanged for a
			// list's first item (Windows' makes the new item current), so both are done here: the
			// reset raises it, for the detail panel and the documents and items sources chained here.
			bindTransmittals.SetPosition(bindTransmittals.AddNew());
			bindTransmittals.ResetBindings(false);
		}

		private void DeleteTransmittal(object sender, EventArgs e)
		{
			// Removes the rows selected in gridTransmittals from the bound list. The same handler
			// serves the toolbar button and the grid's context menu.
			bindTransmittals.RemoveSelectedRows(gridTransmittals, true);
		}

		#endregion

		#region Transmittal Page - Details

		/// <summary>
		/// Runs on every transmittal change, so the browser for each transmittal starts in the same
		/// folder as the issue advice dialog.
		/// </summary>
		private void SetUpTransmittalAdviceFileNameDefaults()
		{
			// Each transmittal's browser starts where the issue advice dialog starts.
			ctlTrAdviceFileName.SetInitialDirectory
				(ctlAdviceFileName.dlgFileOpen.InitialDirectory);
		}

		/// <summary>
		/// The event signature forwards to the parameterless overload, which BindUI also calls
		/// directly.
		/// </summary>
		private void OnTransmittalsCurrentChanged(object sender, EventArgs e)
		{
			OnTransmittalsCurrentChanged();
		}

		private void OnTransmittalsCurrentChanged()
		{
			// The detail panel is disabled when no transmittal is current, for example when the
			// list is empty.
			splitTransmittals.Panel2.Enabled = (InTransmittal != null);
			SetUpTransmittalAdviceFileNameDefaults();
			// Pending edits on the child rows are committed before the children switch to another
			// transmittal.
			bindRevisions.EndEdit();
			bindItems.EndEdit();
			UpdateTabTransmittalsText();
		}

		/// <summary>
		/// Example: with three transmittals bound, the tab reads "Transmittals (3)". The count is
		/// refreshed only from OnTransmittalsCurrentChanged.
		/// </summary>
		private void UpdateTabTransmittalsText()
		{
			tabTransmittals.Text = StringsCtb.Transmittals +
				" (" + bindTransmittals.Count.ToString() + ")";
		}
		#endregion

		#region Transmittal Page - Documents

		private InTransmittalDocumentRevision InTransmittalRevision => 
			bindRevisions.Current as InTransmittalDocumentRevision;

		/// <summary>
		/// Lets the user pick existing revisions of the transmittal's project in a modal dialog and
		/// adds each one to the current transmittal. The additions go to the business list
		/// directly, so ResetBindings then refreshes the grid. Its ListChanged also reaches
		/// OnRevisionsCurrentChanged and updates the tab count. Example: picking two revisions adds
		/// two rows, and the tab count rises by two.
		/// </summary>
		private void AddDocumentRevision(object sender, EventArgs e)
		{
			var transmittal = InTransmittal;
			var form = new FormDocumentRevisionsSelect(transmittal.ProjectId);

			// Cancelling the selection dialog changes nothing.
			if (form.ShowDialog() != DialogResult.OK) return;

			var revisions = transmittal.DocumentRevisions;
			var documentRevisions = form.SelectedDocumentRevisions;

			foreach (var documentRevision in documentRevisions)
				revisions.AddNew(documentRevision);

			bindRevisions.ResetBindings(false);
			// Resizes the revision columns to their new contents.
			gridRevisions.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
		}

		private void DeleteDocumentRevision(object sender, EventArgs e)
		{
			bindRevisions.RemoveSelectedRows(gridRevisions, true);
		}

		/// <summary>
		/// Builds the list from the grid's selected rows, not from bindRevisions.Current, so
		/// multi-selection works. Rows whose bound item is not a revision, or is null, are skipped.
		/// With nothing selected the list is empty, and every caller then does nothing.
		/// </summary>
		private List<InTransmittalDocumentRevision> GetSelectedInTransmittalRevisions()
		{
			var result = new List<InTransmittalDocumentRevision>();
			
			foreach (DataGridViewRow row in gridRevisions.SelectedRows)
			{
				var revision = row.DataBoundItem as InTransmittalDocumentRevision;
				if (revision != null) result.Add(revision);
			}

			return result;
		}

		private void EditDocument(object sender, EventArgs e)
		{
			EditDocument();
		}

		private void EditDocument(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Header clicks report RowIndex -1 and are ignored.
			if (e.RowIndex < 0) return;
			EditDocument();
		}

		/// <summary>
		/// Makes one edit request to the main form for each selected row. Two selected revisions of
		/// the same document therefore send that document id twice.
		/// </summary>
		private void EditDocument()
		{
			// Editing goes through the main form. Without one, nothing happens.
			if (!FormMain.InstanceExists) return;

			var list = GetSelectedInTransmittalRevisions();

			foreach (var inTransmittalRevision in list)
				FormMain.Instance.EditDocument(inTransmittalRevision.DocumentId);
		}

		/// <summary>
		/// Each selected revision's file is opened separately. Open, print and open-location follow
		/// the same loop over the selection.
		/// </summary>
		private void OpenDocument(object sender, EventArgs e)
		{
			var list = GetSelectedInTransmittalRevisions();

			foreach (var inTransmittalRevision in list)
				ProcessHelper.TryOpen(inTransmittalRevision.FilePath);
		}

		private void PrintDocument(object sender, EventArgs e)
		{
			var list = GetSelectedInTransmittalRevisions();

			foreach (var inTransmittalRevision in list)
				ProcessHelper.TryPrint(inTransmittalRevision.FilePath);
		}

		private void OpenFileLocation(object sender, EventArgs e)
		{
			var list = GetSelectedInTransmittalRevisions();

			foreach (var inTransmittalRevision in list)
				ProcessHelper.TryOpenFileLocation(inTransmittalRevision.FilePath);
		}

		/// <summary>
		/// Loads the documents behind the selected revisions and shows them in the modeless
		/// multi-document editor. The changes come back only when that editor closes, through
		/// OnFormDocumentsEditClosed. A load failure shows an error and opens no editor.
		/// </summary>
		private async void EditDocuments(object sender, EventArgs e)
		{
			var list = GetSelectedInTransmittalRevisions();
			var ids = new List<Guid>();

			foreach (var item in list)
				ids.Add(item.DocumentId);

			var inTransmittal = InTransmittal;

			try
			{
				var documents = await Documents.GetDocumentsAsync(null, ids.ToArray());

				var form = new FormDocumentsEdit(documents);
				// The close handler is attached before Show, so closing the editor always reaches
				// this form.
				form.FormClosed += OnFormDocumentsEditClosed;
				form.Show();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// Runs when the modeless editor closes. It writes into whichever transmittal is current
		/// then, not the one current when the editor opened.
		/// </summary>
		private void OnFormDocumentsEditClosed(object sender, FormClosedEventArgs e)
		{
			// Any OK, Cancel or null check that fails returns at once, and the current transmittal
			// stays untouched.
			var form = sender as FormDocumentsEdit;
			if (form == null) return;

			if (form.DialogResult != DialogResult.OK) return;

			var documents = form.Documents;
			if (documents == null) return;

			// The edited document data is written into the current transmittal's revision list.
			// ResetBindings then makes the grid show the new values.
			InTransmittal.DocumentRevisions.UpdateData(documents);
			bindRevisions.ResetBindings(false);
			form.Dispose();
		}

		/// <summary>
		/// This handler is hooked to both CurrentChanged and ListChanged of bindRevisions, so the
		/// Documents tab count follows adds, removes and resets as well as selection.
		/// </summary>
		private void OnRevisionsCurrentChanged(object sender, EventArgs e)
		{
			UpdateTabDocumentsText();
		}

		private void UpdateTabDocumentsText()
		{
			tabDocuments.Text = StringsBiz.Documents +
				" (" + bindRevisions.Count.ToString() + ")";
		}

		/// <summary>
		/// Imports files as new documents or revisions in a fixed order: pick the files, load the
		/// project drive info, pick a document collection, then parse in the background. The user
		/// can cancel at any dialog and the method returns without changes. The transmittal's
		/// received date is passed to the parser. The results are handled in
		/// OnParserRunWorkerCompleted.
		/// </summary>
		private async void SelectDocumentFiles(object sender, EventArgs e)
		{
			var transmittal = InTransmittal;
			var path = transmittal.AdviceFilePath;

			try
			{
				// If the transmittal has no advice file, the dialog starts in the project folder.
				// A bad path is ignored so that the dialog still opens.
				if (path != string.Empty)
					dlgOpen.InitialDirectory = Path.GetDirectoryName(path);
				else
					dlgOpen.InitialDirectory = transmittal.PathData.GetProjectFolderPath(true);
			}
			catch 
			{ }
			
			// dlgOpen is shared with AddTransmittalItem, so multi-select and the title are set
			// again each time this method opens it.
			dlgOpen.Multiselect = true;

			dlgOpen.Title = StringsCtw.SelectDocumentFilesTitle;

			if (dlgOpen.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			IProjectDriveInfo projectInfo;
			try
			{
				// The drive info is needed for the collection dialog. If it cannot be fetched, the
				// error is shown and the import stops.
				projectInfo = await Project.GetProjectInfoAsync(InIssue.ProjectId);
			}

			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
				return;
			}

			var form = new FormDocumentCollectionSelect(projectInfo, true);

			if (form.ShowDialog() != DialogResult.OK) return;

			if (form.SelectedDocumentCollectionInfo == null) return;

			var parser = DocumentHelper
				.NewDocumentParser(
					form.SelectedDocumentCollectionInfo, string.Empty,
					transmittal.DateReceived, false, dlgOpen.FileNames);

			// A null parser ends the import with no message.
			if (parser == null) return;

			// The parser runs as a background worker. Its progress and completion events come back
			// on the UI thread, so they can touch controls directly.
			parser.ProgressChanged += OnParserProgressChanged;
			parser.RunWorkerCompleted += OnParserRunWorkerCompleted;

			progressBar.Visible = true;
			// The bar is reset to 0 for each run and hidden again in the completion handler.
			progressBar.Value = 0;

			parser.RunWorkerAsync();
		}

		private void OnParserProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			progressBar.Value = e.ProgressPercentage;
		}

		/// <summary>
		/// Hides the progress bar, detaches the handlers, reports duplicates, and lets the user
		/// review the new documents and revisions in FormDocumentsAdd. Only what that form returns
		/// is then linked to the current transmittal, matched on imported file names.
		/// </summary>
		private void OnParserRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			progressBar.Visible = false;

			var parser = (DocumentParser)sender;
			// Handlers are detached here, so a finished parser keeps no reference to the form.
			parser.ProgressChanged -= OnParserProgressChanged;
			parser.RunWorkerCompleted -= OnParserRunWorkerCompleted;

			var documents = parser.NewDocuments;
			var revisions = parser.NewRevisions;
			var duplicates = parser.DuplicateFileNames;
			var nDocuments = documents.Count;
			// Removed revisions are left out of the count. Example: three new revisions, one of
			// them removed, gives 2.
			var nRevisions = revisions.GetCountForNonRemovedItems();

			// Duplicates are reported even when nothing new was found.
			DocumentHelper.ShowDuplicateDocumentsMessageBox(duplicates);

			// Nothing is added unless the parser found at least one new document or revision.
			// Removed revisions do not count.
			if (nDocuments == 0 && nRevisions == 0) return;

			// The add form is disposed on every path, including when the user cancels.
			using (var form = new FormDocumentsAdd(documents, revisions))
			{
				if (form.ShowDialog() != DialogResult.OK) return;

				// The user can change the lists in the add form, so only what the form returns is
				// linked.
				documents = form.NewDocuments;
				revisions = form.NewRevisions;
			}

			// Used as a lookup set of imported destination file names, so each key maps to itself.
			var fileNames = new Dictionary<string, string>();

			foreach (var documentFileToImport in parser.DocumentFilesToImport)
				fileNames.Add(documentFileToImport.DestinationFileName, documentFileToImport.DestinationFileName);

			// New documents and new revisions of existing documents are linked the same way,
			// through the file-name lookup.
			LinkRevisions(documents, fileNames);
			LinkRevisions(revisions, fileNames);
			gridRevisions.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
			// The Documents tab count is refreshed after linking.
			UpdateTabDocumentsText();
		}

		/// <summary>
		/// Only revisions whose pre-scan file name matches an imported file are added to the
		/// current transmittal. Revisions with no such name are skipped.
		/// </summary>
		private void LinkRevisions(Documents documents, Dictionary<string, string> fileNames)
		{
			// The revisions go into whichever transmittal is current when the parser finishes.
			// Example: a file imported as "A-101.pdf" whose revision has
			// FileNameBeforeScanForRelativePath "A-101.pdf" is added. A revision whose name is
			// empty, or is not in the lookup, is not.
			var inTransmittal = InTransmittal;
			var revisions = inTransmittal.DocumentRevisions;

			foreach (var document in documents)
			{
				foreach (var revision in document.Revisions)
				{
					if (String.IsNullOrEmpty(revision.FileNameBeforeScanForRelativePath))
					{
						continue;
					}

					if (fileNames.ContainsKey(revision.FileNameBeforeScanForRelativePath))
						revisions.AddNew(revision);
				}
			}
		}
		#endregion

		#region Transmittal Page - Items

		/// <summary>
		/// Null when the current transmittal has no items or none is selected. In that case
		/// AddTransmittalItem opens the dialog with no seeding.
		/// </summary>
		private InTransmittalItem TransmittalItem => bindItems.Current as InTransmittalItem;

		/// <summary>
		/// Lets the user pick one or more files and adds each one as an item of the current
		/// transmittal. ResetBindings raises ListChanged, so the Other items tab count is updated
		/// through OnItemsCurrentChanged. Example: three picked files add three rows, and the count
		/// rises by three.
		/// </summary>
		private void AddTransmittalItem(object sender, EventArgs e)
		{
			var item = TransmittalItem;

			// The dialog is seeded from the current item's path, with the file preselected when it
			// still exists.
			if (item != null)
			{
				try
				{
					var path = item.FilePath;
					var folder = Path.GetDirectoryName(path);

					// Here a bad path is shown to the user, not only logged as it is for the issue
					// advice dialog. The dialog still opens afterwards.
					if (File.Exists(path))
					{
						dlgOpen.InitialDirectory = folder;
						dlgOpen.FileName = Path.GetFileName(path);
					}
					else if (Directory.Exists(folder))
					{
						dlgOpen.InitialDirectory = folder;
					}
				}
				catch (Exception ex)
				{
					FormMessage.ShowError(ex);
				}
			}

			dlgOpen.Multiselect = true;

			if (dlgOpen.ShowDialog(this) != DialogResult.OK)
				return;

			var fileNames = dlgOpen.FileNames;
			var items = InTransmittal.Items;

			// Each selected file becomes one new item, in the order the dialog returns them.
			foreach (var fileName in fileNames)
				items.AddNew(fileName);

			bindItems.ResetBindings(false);
		}

		private void DeleteTransmittalItem(object sender, EventArgs e)
		{
			bindItems.RemoveSelectedRows(gridTransmittalItems, true);
			// The count is updated directly after the removal.
			UpdateTabItemsText();
		}

		private void OnItemsCurrentChanged(object sender, EventArgs e)
		{
			UpdateTabItemsText();
		}

		/// <summary>
		/// The tab text is the items label followed by the count in brackets, for example " (2)"
		/// after two items.
		/// </summary>
		private void UpdateTabItemsText()
		{
			tabItems.Text = StringsBiz.Items +
				" (" + bindItems.Count.ToString() + ")";
		}
		#endregion

		#region IHasPreviewHandler

		/// <summary>
		/// Returns null when no issue is loaded. Otherwise it returns the issue advice path even
		/// when that path is empty.
		/// </summary>
		string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
		{
			// Only the issue's advice file is offered to the preview control, not the files of the
			// transmittals.
			var inIssue = InIssue;

			if (inIssue == null)
				return null;

			// Only returns transmittal advice file.
			// User can still access file revisions in transmittal via menu.
			return new[] { inIssue.AdviceFilePath };
		}

		#endregion

		#region Layout

		/// <summary>
		/// Hooked to Panel1.ClientSizeChanged in InitializeComponent, so the padding is checked
		/// again on every resize and orientation change.
		/// </summary>
		private void OnSplitIssuePanel1ClientSizeChanged(object sender, EventArgs e)
		{
			// The 6-pixel left padding separates the preview from the fields when the panels sit
			// side by side.
			if (splitIssue.Orientation == Orientation.Horizontal)
				splitIssue.Panel2.Padding = new Padding(6, 0, 0, 0);

			else splitIssue.Panel2.Padding = Padding.Empty;
		}
		#endregion

		#region Object Deleted

		/// <summary />
		public override void OnObjectDeleted(object sender, Type type,
			Guid id, object obj)
		{
			// Events this form raised itself are ignored. The form closes only when its own
			// project is deleted.
			if (sender == this) return;
			// A form with no loaded issue ignores every deletion.
			var inIssue = InIssue;
			if (inIssue == null) return;

			if (type == typeof(Project))
			{
				// Example: deleting the project whose id equals this issue's ProjectId closes the
				// form. Deleting any other project, or any other type, does nothing.
				if (inIssue.ProjectId == id) Close();
			}
		}
		#endregion

		#region Set Up Grids

		/// <summary>
		/// Runs once from the constructor. Each grid gets its columns from the business property
		/// descriptors before any data exists.
		/// </summary>
		private void SetUpGridColumns()
		{
			SetUpGridTransmittalsColumns();
			SetUpGridRevisionsColumns();
			SetUpGridTransmittalItemsColumns();
		}

		private void SetUpGridTransmittalsColumns()
		{
			// BeginInit and EndInit group the column adds and the data source change into one
			// initialisation.
			gridTransmittals.BeginInit();

			colTrNumber = gridTransmittals
				.AddTextBoxColumn(InTransmittal.NumberProperty);

			colTrDateReceived = gridTransmittals
				.AddTextBoxColumn(InTransmittal.DateReceivedProperty);

			colTrAdviceFileName = gridTransmittals
				.AddTextBoxColumn(InTransmittal.AdviceFileNameProperty);

			// The blank fill column takes up the spare width, so the text columns keep their own
			// widths.
			gridTransmittals.AddBlankFillColumn();

			// Columns are added by hand and AutoGenerateColumns is off, so only these columns
			// appear when the data source is attached.
			gridTransmittals.AutoGenerateColumns = false;
			// Attached at construction, when bindTransmittals is still typed to InTransmittal from
			// the designer, so the columns bind to that schema until BindUI supplies data.
			gridTransmittals.DataSource = bindTransmittals;

			gridTransmittals.EndInit();
		}

		private void SetUpGridRevisionsColumns()
		{
			gridRevisions.BeginInit();

			colDocNumber = gridRevisions.AddTextBoxColumn
				(InTransmittalDocumentRevision.NumberProperty);

			colDocAltNo = gridRevisions.AddTextBoxColumn
				(InTransmittalDocumentRevision.AlternativeNumberProperty);

			colDocCode = gridRevisions.AddTextBoxColumn
					(InTransmittalDocumentRevision.CodeProperty);

			colDocTitle1 = gridRevisions.AddTextBoxColumn
					(InTransmittalDocumentRevision.Title1Property);

			colDocTitle2 = gridRevisions.AddTextBoxColumn
					(InTransmittalDocumentRevision.Title2Property);

			colDocTitle3 = gridRevisions.AddTextBoxColumn
					(InTransmittalDocumentRevision.Title3Property);

			colDocTitle4 = gridRevisions.AddTextBoxColumn
					(InTransmittalDocumentRevision.Title4Property);

			colDocFileName = gridRevisions.AddTextBoxColumn
				(InTransmittalDocumentRevision.FileNameProperty);

			gridRevisions.AddBlankFillColumn();

			gridRevisions.AutoGenerateColumns = false;
			gridRevisions.DataSource = bindRevisions;

			gridRevisions.EndInit();
		}

		private void SetUpGridTransmittalItemsColumns()
		{
			gridTransmittalItems.BeginInit();

			colItmFileName = gridTransmittalItems
				.AddTextBoxColumn(InTransmittalItem.FileNameProperty);

			// This grid has a single column set to fill, so it needs no blank fill column.
			colItmFileName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			gridTransmittalItems.AutoGenerateColumns = false;
			gridTransmittalItems.DataSource = bindItems;

			gridTransmittalItems.EndInit();
		}

		/// <summary>
		/// Keep references to the created grid columns, one per bound property, grouped by grid.
		/// </summary>
		private DataGridViewTextBoxColumn colTrNumber;
		private DataGridViewTextBoxColumn colTrDateReceived;
		private DataGridViewTextBoxColumn colTrAdviceFileName;

		private DataGridViewTextBoxColumn colDocNumber;
		private DataGridViewTextBoxColumn colDocAltNo;
		private DataGridViewTextBoxColumn colDocCode;
		private DataGridViewTextBoxColumn colDocTitle1;
		private DataGridViewTextBoxColumn colDocTitle2;
		private DataGridViewTextBoxColumn colDocTitle3;
		private DataGridViewTextBoxColumn colDocTitle4;
		private DataGridViewTextBoxColumn colDocFileName;

		private DataGridViewTextBoxColumn colItmFileName;

		#endregion

		#region Set Up Context Menus

		/// <summary>
		/// Each grid gets its own context menu built from the same toolbar buttons, so the menu
		/// entries run the same handlers as the buttons.
		/// </summary>
		private void SetUpContextMenus()
		{
			SetUpGridTransmittalsContextMenu();
			SetUpGridRevisionsContextMenu();
			SetUpGridTransmittalItemsContextMenu();
		}

		private void SetUpGridTransmittalsContextMenu()
		{
			// Each entry is built from a toolbar button and the shared toolTip, and the handler is
			// passed alongside it.
			var menu = new ContextMenuStrip();
			var items = menu.Items;

			items.Add(btnAddNewTransmittal, toolTip, AddNewTransmittal);
			items.Add(btnDeleteTransmittal, toolTip, DeleteTransmittal);

			gridTransmittals.ContextMenuStrip = menu;
		}

		private void SetUpGridRevisionsContextMenu()
		{
			var menu = new ContextMenuStrip();
			var items = menu.Items;

			// The drop-down items of the New and Edit buttons are cloned into the grid menu,
			// because a ToolStripItem can belong to only one strip.
			var btnNewTSMI = items.Add(btnNew, toolTip, null, true);
			btnNewTSMI.AddRangeClone(menuNew.Items);

			var btnEditTSMI = items.Add(btnEdit, toolTip, null, true);
			btnEditTSMI.AddRangeClone(menuEdit.Items);

			items.Add(btnDeleteRevision, toolTip, DeleteDocumentRevision);
			// A "-" entry becomes a separator between the editing commands and the file commands.
			items.Add("-");

			items.Add(btnOpenDocument, toolTip, OpenDocument);
			items.Add(btnPrintDocument, toolTip, PrintDocument);
			items.Add(btnOpenFileLocation, toolTip, OpenFileLocation);

			gridRevisions.ContextMenuStrip = menu;
		}

		private void SetUpGridTransmittalItemsContextMenu()
		{
			var menu = new ContextMenuStrip();
			var items = menu.Items;

			items.Add(btnAddTransmittalItem, toolTip, AddTransmittalItem);
			items.Add(btnDeleteTransmittalItem, toolTip, DeleteTransmittalItem);

			gridTransmittalItems.ContextMenuStrip = menu;
		}

		#endregion

		#region Windows Designer generated code

		/// <summary />
		protected override void Dispose(bool disposing)
		{
			// Releases the designer-created components, such as the tool tip, menus and binding
			// sources, before the base form disposes the rest.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblNumber = new System.Windows.Forms.LblLabel();
			this.lblFrom = new System.Windows.Forms.LblLabel();
			this.lblDateCreated = new System.Windows.Forms.LblLabel();
			this.lblDateReceived = new System.Windows.Forms.LblLabel();
			this.lblSubject = new System.Windows.Forms.LblLabel();
			this.lblEmailMessage = new System.Windows.Forms.LblLabel();
			this.lblAdviceMemo = new System.Windows.Forms.LblLabel();
			this.lblAdviceFileName = new System.Windows.Forms.LblLabel();
			this.txtNumber = new System.Windows.Forms.TxtTextBox();
			this.txtEmailMessage = new System.Windows.Forms.TxtTextBox();
			this.txtAdviceMemo = new System.Windows.Forms.TxtTextBox();
			this.txtId = new System.Windows.Forms.TxtTextBox();
			this.lblId = new System.Windows.Forms.LblLabel();
			this.pnlIssue = new System.Windows.Forms.Panel();
			this.splitIssue = new System.Windows.Forms.SpltContainer();
			this.ctlAdviceFileName = new Dravidor.Windows.CtlFileFolderBrowser();
			this.ctlPreviewHandlerMenu = new Dravidor.Windows.CtlPreviewHandlerMenu();
			this.ctlPreviewHandler = new Dravidor.Windows.CtlPreviewHandler();
			this.ctlDateCreated = new System.Windows.Forms.DateTimePicker();
			this.ctlDateReceived = new System.Windows.Forms.DateTimePicker();
			this.cboSubject = new System.Windows.Forms.CboComboBox();
			this.cboFrom = new System.Windows.Forms.CboComboBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnAddNewTransmittal = new System.Windows.Forms.BtnLightweight();
			this.btnDeleteTransmittal = new System.Windows.Forms.BtnLightweight();
			this.btnNew = new System.Windows.Forms.BtnDropDown();
			this.menuNew = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuSelectDocumentFiles = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuAddDocumentRevision = new System.Windows.Forms.ToolStripMenuItem();
			this.btnEdit = new System.Windows.Forms.BtnDropDown();
			this.menuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuEditSelectedDocuments = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEditMultipleDocuments = new System.Windows.Forms.ToolStripMenuItem();
			this.btnDeleteRevision = new System.Windows.Forms.BtnLightweight();
			this.btnOpenDocument = new System.Windows.Forms.BtnLightweight();
			this.btnPrintDocument = new System.Windows.Forms.BtnLightweight();
			this.btnOpenFileLocation = new System.Windows.Forms.BtnLightweight();
			this.btnDeleteTransmittalItem = new System.Windows.Forms.BtnLightweight();
			this.btnAddTransmittalItem = new System.Windows.Forms.BtnLightweight();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.tabs = new System.Windows.Forms.TabControl();
			this.tabIssue = new System.Windows.Forms.TabPage();
			this.tabTransmittals = new System.Windows.Forms.TabPage();
			this.pnlTransmittals = new System.Windows.Forms.Panel();
			this.splitTransmittals = new System.Windows.Forms.SpltContainer();
			this.pnlTransmittalsGrid = new System.Windows.Forms.Panel();
			this.gridTransmittals = new Dravidor.Windows.Grid();
			this.pnlTransmittalsTop = new System.Windows.Forms.Panel();
			this.pnlTabsTransmittal = new System.Windows.Forms.Panel();
			this.tabsTransmittal = new System.Windows.Forms.TabControl();
			this.tabDocuments = new System.Windows.Forms.TabPage();
			this.pnlRevisionsGrid = new System.Windows.Forms.Panel();
			this.gridRevisions = new Dravidor.Windows.Grid();
			this.pnlRevisionsButtons = new System.Windows.Forms.Panel();
			this.pnlRevisionButtonsFlow = new System.Windows.Forms.FlowLayoutPanel();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.tabItems = new System.Windows.Forms.TabPage();
			this.pnlTransmittalItemsGrid = new System.Windows.Forms.Panel();
			this.gridTransmittalItems = new Dravidor.Windows.Grid();
			this.pnlTransmittalItemsButtons = new System.Windows.Forms.Panel();
			this.pnlTransmittalEdit = new System.Windows.Forms.Panel();
			this.ctlTrAdviceFileName = new Dravidor.Windows.CtlFileFolderBrowser();
			this.ctlTrDateReceived = new System.Windows.Forms.DateTimePicker();
			this.lblTrAdviceFileName = new System.Windows.Forms.LblLabel();
			this.txtTrNumber = new System.Windows.Forms.TxtTextBox();
			this.lblTrNumber = new System.Windows.Forms.LblLabel();
			this.lblTrDateReceived = new System.Windows.Forms.LblLabel();
			this.bindTransmittals = new System.Windows.Forms.BindingSource(this.components);
			this.epTransmittals = new System.Windows.Forms.ErrorProvider(this.components);
			this.bindRevisions = new System.Windows.Forms.BindingSource(this.components);
			this.bindItems = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.pnlIssue.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitIssue)).BeginInit();
			this.splitIssue.Panel1.SuspendLayout();
			this.splitIssue.Panel2.SuspendLayout();
			this.splitIssue.SuspendLayout();
			this.menuNew.SuspendLayout();
			this.menuEdit.SuspendLayout();
			this.tabs.SuspendLayout();
			this.tabIssue.SuspendLayout();
			this.tabTransmittals.SuspendLayout();
			this.pnlTransmittals.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitTransmittals)).BeginInit();
			this.splitTransmittals.Panel1.SuspendLayout();
			this.splitTransmittals.Panel2.SuspendLayout();
			this.splitTransmittals.SuspendLayout();
			this.pnlTransmittalsGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridTransmittals)).BeginInit();
			this.pnlTransmittalsTop.SuspendLayout();
			this.pnlTabsTransmittal.SuspendLayout();
			this.tabsTransmittal.SuspendLayout();
			this.tabDocuments.SuspendLayout();
			this.pnlRevisionsGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridRevisions)).BeginInit();
			this.pnlRevisionsButtons.SuspendLayout();
			this.pnlRevisionButtonsFlow.SuspendLayout();
			this.tabItems.SuspendLayout();
			this.pnlTransmittalItemsGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridTransmittalItems)).BeginInit();
			this.pnlTransmittalItemsButtons.SuspendLayout();
			this.pnlTransmittalEdit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindTransmittals)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.epTransmittals)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRevisions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindItems)).BeginInit();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.InIssue);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.tabs);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 10, 5);
			this.pnlMain.Size = new System.Drawing.Size(784, 526);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
			// 
			// lblNumber
			// 
			this.lblNumber.AutoSize = true;
			this.lblNumber.Location = new System.Drawing.Point(3, 32);
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.Size = new System.Drawing.Size(54, 15);
			this.lblNumber.TabIndex = 2;
			this.lblNumber.Text = "Number:";
			// 
			// lblFrom
			// 
			this.lblFrom.AutoSize = true;
			this.lblFrom.Location = new System.Drawing.Point(3, 61);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(38, 15);
			this.lblFrom.TabIndex = 4;
			this.lblFrom.Text = "From:";
			// 
			// lblDateCreated
			// 
			this.lblDateCreated.AutoSize = true;
			this.lblDateCreated.Location = new System.Drawing.Point(3, 93);
			this.lblDateCreated.Name = "lblDateCreated";
			this.lblDateCreated.Size = new System.Drawing.Size(76, 15);
			this.lblDateCreated.TabIndex = 6;
			this.lblDateCreated.Text = "Date created:";
			// 
			// lblDateReceived
			// 
			this.lblDateReceived.AutoSize = true;
			this.lblDateReceived.Location = new System.Drawing.Point(3, 122);
			this.lblDateReceived.Name = "lblDateReceived";
			this.lblDateReceived.Size = new System.Drawing.Size(81, 15);
			this.lblDateReceived.TabIndex = 8;
			this.lblDateReceived.Text = "Date received:";
			// 
			// lblSubject
			// 
			this.lblSubject.AutoSize = true;
			this.lblSubject.Location = new System.Drawing.Point(3, 148);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(104, 15);
			this.lblSubject.TabIndex = 10;
			this.lblSubject.Text = "Subject (optional):";
			// 
			// lblEmailMessage
			// 
			this.lblEmailMessage.AutoSize = true;
			this.lblEmailMessage.Location = new System.Drawing.Point(3, 289);
			this.lblEmailMessage.Name = "lblEmailMessage";
			this.lblEmailMessage.Size = new System.Drawing.Size(93, 30);
			this.lblEmailMessage.TabIndex = 18;
			this.lblEmailMessage.Text = "Email message:\r\n(optional)";
			// 
			// lblAdviceMemo
			// 
			this.lblAdviceMemo.AutoSize = true;
			this.lblAdviceMemo.Location = new System.Drawing.Point(3, 177);
			this.lblAdviceMemo.Name = "lblAdviceMemo";
			this.lblAdviceMemo.Size = new System.Drawing.Size(84, 30);
			this.lblAdviceMemo.TabIndex = 12;
			this.lblAdviceMemo.Text = "Advice memo:\r\n(optional)";
			// 
			// lblAdviceFileName
			// 
			this.lblAdviceFileName.AutoSize = true;
			this.lblAdviceFileName.Location = new System.Drawing.Point(3, 237);
			this.lblAdviceFileName.Name = "lblAdviceFileName";
			this.lblAdviceFileName.Size = new System.Drawing.Size(98, 30);
			this.lblAdviceFileName.TabIndex = 14;
			this.lblAdviceFileName.Text = "Advice file name:\r\n(optional)";
			// 
			// txtNumber
			// 
			this.txtNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Number", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtNumber.Editable = true;
			this.txtNumber.Location = new System.Drawing.Point(150, 29);
			this.txtNumber.MaxLength = 50;
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.Size = new System.Drawing.Size(230, 23);
			this.txtNumber.TabIndex = 3;
			// 
			// txtEmailMessage
			// 
			this.txtEmailMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.txtEmailMessage.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "EmailMessage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtEmailMessage.Editable = true;
			this.txtEmailMessage.Location = new System.Drawing.Point(150, 278);
			this.txtEmailMessage.Multiline = true;
			this.txtEmailMessage.Name = "txtEmailMessage";
			this.txtEmailMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtEmailMessage.Size = new System.Drawing.Size(400, 179);
			this.txtEmailMessage.TabIndex = 19;
			// 
			// txtAdviceMemo
			// 
			this.txtAdviceMemo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "AdviceMemo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtAdviceMemo.Editable = true;
			this.txtAdviceMemo.Location = new System.Drawing.Point(150, 174);
			this.txtAdviceMemo.Multiline = true;
			this.txtAdviceMemo.Name = "txtAdviceMemo";
			this.txtAdviceMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtAdviceMemo.Size = new System.Drawing.Size(400, 54);
			this.txtAdviceMemo.TabIndex = 13;
			// 
			// txtId
			// 
			this.txtId.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Id", true));
			this.txtId.Editable = false;
			this.txtId.Location = new System.Drawing.Point(150, 0);
			this.txtId.Name = "txtId";
			this.txtId.ReadOnly = true;
			this.txtId.Size = new System.Drawing.Size(230, 23);
			this.txtId.TabIndex = 1;
			this.txtId.TabStop = false;
			// 
			// lblId
			// 
			this.lblId.AutoSize = true;
			this.lblId.Location = new System.Drawing.Point(3, 3);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(20, 15);
			this.lblId.TabIndex = 0;
			this.lblId.Text = "Id:";
			// 
			// pnlIssue
			// 
			this.pnlIssue.Controls.Add(this.splitIssue);
			this.pnlIssue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlIssue.Location = new System.Drawing.Point(0, 8);
			this.pnlIssue.Name = "pnlIssue";
			this.pnlIssue.Size = new System.Drawing.Size(746, 466);
			this.pnlIssue.TabIndex = 0;
			// 
			// splitIssue
			// 
			this.splitIssue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitIssue.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitIssue.Location = new System.Drawing.Point(0, 0);
			this.splitIssue.Name = "splitIssue";
			// 
			// splitIssue.Panel1
			// 
			this.splitIssue.Panel1.Controls.Add(this.ctlAdviceFileName);
			this.splitIssue.Panel1.Controls.Add(this.ctlPreviewHandlerMenu);
			this.splitIssue.Panel1.Controls.Add(this.txtId);
			this.splitIssue.Panel1.Controls.Add(this.txtEmailMessage);
			this.splitIssue.Panel1.Controls.Add(this.txtAdviceMemo);
			this.splitIssue.Panel1.Controls.Add(this.lblDateReceived);
			this.splitIssue.Panel1.Controls.Add(this.ctlDateCreated);
			this.splitIssue.Panel1.Controls.Add(this.lblDateCreated);
			this.splitIssue.Panel1.Controls.Add(this.ctlDateReceived);
			this.splitIssue.Panel1.Controls.Add(this.lblSubject);
			this.splitIssue.Panel1.Controls.Add(this.lblFrom);
			this.splitIssue.Panel1.Controls.Add(this.cboSubject);
			this.splitIssue.Panel1.Controls.Add(this.lblAdviceFileName);
			this.splitIssue.Panel1.Controls.Add(this.cboFrom);
			this.splitIssue.Panel1.Controls.Add(this.lblId);
			this.splitIssue.Panel1.Controls.Add(this.lblNumber);
			this.splitIssue.Panel1.Controls.Add(this.lblEmailMessage);
			this.splitIssue.Panel1.Controls.Add(this.lblAdviceMemo);
			this.splitIssue.Panel1.Controls.Add(this.txtNumber);
			this.splitIssue.Panel1.ClientSizeChanged += new System.EventHandler(this.OnSplitIssuePanel1ClientSizeChanged);
			// 
			// splitIssue.Panel2
			// 
			this.splitIssue.Panel2.Controls.Add(this.ctlPreviewHandler);
			this.splitIssue.Size = new System.Drawing.Size(746, 466);
			this.splitIssue.SplitterDistance = 630;
			this.splitIssue.TabIndex = 0;
			// 
			// ctlAdviceFileName
			// 
			this.ctlAdviceFileName.ErrorProvider = null;
			this.ctlAdviceFileName.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlAdviceFileName.Location = new System.Drawing.Point(150, 234);
			this.ctlAdviceFileName.Name = "ctlAdviceFileName";
			this.ctlAdviceFileName.Size = new System.Drawing.Size(423, 38);
			this.ctlAdviceFileName.TabIndex = 15;
			// 
			// ctlPreviewHandlerMenu
			// 
			this.ctlPreviewHandlerMenu.CtlPreviewHandler = this.ctlPreviewHandler;
			this.ctlPreviewHandlerMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlPreviewHandlerMenu.Location = new System.Drawing.Point(550, 0);
			this.ctlPreviewHandlerMenu.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.ctlPreviewHandlerMenu.Name = "ctlPreviewHandlerMenu";
			this.ctlPreviewHandlerMenu.Size = new System.Drawing.Size(23, 23);
			this.ctlPreviewHandlerMenu.SplitContainer = this.splitIssue;
			this.ctlPreviewHandlerMenu.TabIndex = 2;
			// 
			// ctlPreviewHandler
			// 
			this.ctlPreviewHandler.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlPreviewHandler.Location = new System.Drawing.Point(0, 0);
			this.ctlPreviewHandler.Name = "ctlPreviewHandler";
			this.ctlPreviewHandler.Size = new System.Drawing.Size(112, 466);
			this.ctlPreviewHandler.TabIndex = 0;
			// 
			// ctlDateCreated
			// 
			this.ctlDateCreated.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindObject, "DateCreated", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.ctlDateCreated.Location = new System.Drawing.Point(150, 87);
			this.ctlDateCreated.Name = "ctlDateCreated";
			this.ctlDateCreated.Size = new System.Drawing.Size(230, 23);
			this.ctlDateCreated.TabIndex = 7;
			// 
			// ctlDateReceived
			// 
			this.ctlDateReceived.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindObject, "DateReceived", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.ctlDateReceived.Location = new System.Drawing.Point(150, 116);
			this.ctlDateReceived.Name = "ctlDateReceived";
			this.ctlDateReceived.Size = new System.Drawing.Size(230, 23);
			this.ctlDateReceived.TabIndex = 9;
			// 
			// cboSubject
			// 
			this.cboSubject.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboSubject.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboSubject.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Subject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboSubject.FormattingEnabled = true;
			this.cboSubject.Location = new System.Drawing.Point(150, 145);
			this.cboSubject.Name = "cboSubject";
			this.cboSubject.Size = new System.Drawing.Size(400, 23);
			this.cboSubject.TabIndex = 11;
			// 
			// cboFrom
			// 
			this.cboFrom.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboFrom.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboFrom.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "From", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboFrom.FormattingEnabled = true;
			this.cboFrom.Location = new System.Drawing.Point(150, 58);
			this.cboFrom.Name = "cboFrom";
			this.cboFrom.Size = new System.Drawing.Size(400, 23);
			this.cboFrom.TabIndex = 5;
			// 
			// btnAddNewTransmittal
			// 
			this.btnAddNewTransmittal.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
			this.btnAddNewTransmittal.IsLightweight = true;
			this.btnAddNewTransmittal.Location = new System.Drawing.Point(6, 6);
			this.btnAddNewTransmittal.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnAddNewTransmittal.Name = "btnAddNewTransmittal";
			this.btnAddNewTransmittal.Size = new System.Drawing.Size(23, 23);
			this.btnAddNewTransmittal.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnAddNewTransmittal, "Add transmittal");
			this.btnAddNewTransmittal.UseVisualStyleBackColor = true;
			this.btnAddNewTransmittal.Click += new System.EventHandler(this.AddNewTransmittal);
			// 
			// btnDeleteTransmittal
			// 
			this.btnDeleteTransmittal.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
			this.btnDeleteTransmittal.IsLightweight = true;
			this.btnDeleteTransmittal.Location = new System.Drawing.Point(29, 6);
			this.btnDeleteTransmittal.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnDeleteTransmittal.Name = "btnDeleteTransmittal";
			this.btnDeleteTransmittal.Size = new System.Drawing.Size(23, 23);
			this.btnDeleteTransmittal.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnDeleteTransmittal, "Delete");
			this.btnDeleteTransmittal.UseVisualStyleBackColor = true;
			this.btnDeleteTransmittal.Click += new System.EventHandler(this.DeleteTransmittal);
			// 
			// btnNew
			// 
			this.btnNew.DropDownMenu = this.menuNew;
			this.btnNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
			this.btnNew.IsLightweight = true;
			this.btnNew.Location = new System.Drawing.Point(6, 6);
			this.btnNew.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(23, 23);
			this.btnNew.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnNew, "New...");
			this.btnNew.UseVisualStyleBackColor = true;
			// 
			// menuNew
			// 
			this.menuNew.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSelectDocumentFiles,
            this.toolStripSeparator1,
            this.menuAddDocumentRevision});
			this.menuNew.Name = "menuNew";
			this.menuNew.Size = new System.Drawing.Size(379, 54);
			// 
			// menuSelectDocumentFiles
			// 
			this.menuSelectDocumentFiles.Name = "menuSelectDocumentFiles";
			this.menuSelectDocumentFiles.Size = new System.Drawing.Size(378, 22);
			this.menuSelectDocumentFiles.Text = "Select document files...";
			this.menuSelectDocumentFiles.Click += new System.EventHandler(this.SelectDocumentFiles);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(375, 6);
			// 
			// menuAddDocumentRevision
			// 
			this.menuAddDocumentRevision.Name = "menuAddDocumentRevision";
			this.menuAddDocumentRevision.Size = new System.Drawing.Size(378, 22);
			this.menuAddDocumentRevision.Text = "Include an existing document revision in this transmittal...";
			this.menuAddDocumentRevision.Click += new System.EventHandler(this.AddDocumentRevision);
			// 
			// btnEdit
			// 
			this.btnEdit.DropDownMenu = this.menuEdit;
			this.btnEdit.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
			this.btnEdit.IsLightweight = true;
			this.btnEdit.Location = new System.Drawing.Point(29, 6);
			this.btnEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(23, 23);
			this.btnEdit.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnEdit, "Edit...");
			this.btnEdit.UseVisualStyleBackColor = true;
			// 
			// menuEdit
			// 
			this.menuEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditSelectedDocuments,
            this.menuEditMultipleDocuments});
			this.menuEdit.Name = "menuEdit";
			this.menuEdit.Size = new System.Drawing.Size(249, 48);
			// 
			// menuEditSelectedDocuments
			// 
			this.menuEditSelectedDocuments.Name = "menuEditSelectedDocuments";
			this.menuEditSelectedDocuments.Size = new System.Drawing.Size(248, 22);
			this.menuEditSelectedDocuments.Text = "Selected document(s)";
			this.menuEditSelectedDocuments.Click += new System.EventHandler(this.EditDocument);
			// 
			// menuEditMultipleDocuments
			// 
			this.menuEditMultipleDocuments.Name = "menuEditMultipleDocuments";
			this.menuEditMultipleDocuments.Size = new System.Drawing.Size(248, 22);
			this.menuEditMultipleDocuments.Text = "Open Multiple Documents Editor";
			this.menuEditMultipleDocuments.Click += new System.EventHandler(this.EditDocuments);
			// 
			// btnDeleteRevision
			// 
			this.btnDeleteRevision.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
			this.btnDeleteRevision.IsLightweight = true;
			this.btnDeleteRevision.Location = new System.Drawing.Point(52, 6);
			this.btnDeleteRevision.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnDeleteRevision.Name = "btnDeleteRevision";
			this.btnDeleteRevision.Size = new System.Drawing.Size(23, 23);
			this.btnDeleteRevision.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnDeleteRevision, "Remove document revision from this transmittal");
			this.btnDeleteRevision.UseVisualStyleBackColor = true;
			this.btnDeleteRevision.Click += new System.EventHandler(this.DeleteDocumentRevision);
			// 
			// btnOpenDocument
			// 
			this.btnOpenDocument.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
			this.btnOpenDocument.IsLightweight = true;
			this.btnOpenDocument.Location = new System.Drawing.Point(81, 6);
			this.btnOpenDocument.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.btnOpenDocument.Name = "btnOpenDocument";
			this.btnOpenDocument.Size = new System.Drawing.Size(23, 23);
			this.btnOpenDocument.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnOpenDocument, "Open document");
			this.btnOpenDocument.UseVisualStyleBackColor = true;
			this.btnOpenDocument.Click += new System.EventHandler(this.OpenDocument);
			// 
			// btnPrintDocument
			// 
			this.btnPrintDocument.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Print16;
			this.btnPrintDocument.IsLightweight = true;
			this.btnPrintDocument.Location = new System.Drawing.Point(104, 6);
			this.btnPrintDocument.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnPrintDocument.Name = "btnPrintDocument";
			this.btnPrintDocument.Size = new System.Drawing.Size(23, 23);
			this.btnPrintDocument.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnPrintDocument, "Quick print document");
			this.btnPrintDocument.UseVisualStyleBackColor = true;
			this.btnPrintDocument.Click += new System.EventHandler(this.PrintDocument);
			// 
			// btnOpenFileLocation
			// 
			this.btnOpenFileLocation.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OpenFileLocation16;
			this.btnOpenFileLocation.IsLightweight = true;
			this.btnOpenFileLocation.Location = new System.Drawing.Point(127, 6);
			this.btnOpenFileLocation.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnOpenFileLocation.Name = "btnOpenFileLocation";
			this.btnOpenFileLocation.Size = new System.Drawing.Size(23, 23);
			this.btnOpenFileLocation.TabIndex = 5;
			this.toolTip.SetToolTip(this.btnOpenFileLocation, "Open file location");
			this.btnOpenFileLocation.UseVisualStyleBackColor = true;
			this.btnOpenFileLocation.Click += new System.EventHandler(this.OpenFileLocation);
			// 
			// btnDeleteTransmittalItem
			// 
			this.btnDeleteTransmittalItem.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
			this.btnDeleteTransmittalItem.IsLightweight = true;
			this.btnDeleteTransmittalItem.Location = new System.Drawing.Point(29, 6);
			this.btnDeleteTransmittalItem.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnDeleteTransmittalItem.Name = "btnDeleteTransmittalItem";
			this.btnDeleteTransmittalItem.Size = new System.Drawing.Size(23, 23);
			this.btnDeleteTransmittalItem.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnDeleteTransmittalItem, "Delete");
			this.btnDeleteTransmittalItem.UseVisualStyleBackColor = true;
			this.btnDeleteTransmittalItem.Click += new System.EventHandler(this.DeleteTransmittalItem);
			// 
			// btnAddTransmittalItem
			// 
			this.btnAddTransmittalItem.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
			this.btnAddTransmittalItem.IsLightweight = true;
			this.btnAddTransmittalItem.Location = new System.Drawing.Point(6, 6);
			this.btnAddTransmittalItem.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnAddTransmittalItem.Name = "btnAddTransmittalItem";
			this.btnAddTransmittalItem.Size = new System.Drawing.Size(23, 23);
			this.btnAddTransmittalItem.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnAddTransmittalItem, "Add item");
			this.btnAddTransmittalItem.UseVisualStyleBackColor = true;
			this.btnAddTransmittalItem.Click += new System.EventHandler(this.AddTransmittalItem);
			// 
			// dlgOpen
			// 
			this.dlgOpen.Title = "Select Issue Advice";
			// 
			// tabs
			// 
			this.tabs.Controls.Add(this.tabIssue);
			this.tabs.Controls.Add(this.tabTransmittals);
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.Location = new System.Drawing.Point(12, 12);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(762, 509);
			this.tabs.TabIndex = 0;
			// 
			// tabIssue
			// 
			this.tabIssue.Controls.Add(this.pnlIssue);
			this.tabIssue.Location = new System.Drawing.Point(4, 24);
			this.tabIssue.Name = "tabIssue";
			this.tabIssue.Padding = new System.Windows.Forms.Padding(0, 8, 8, 7);
			this.tabIssue.Size = new System.Drawing.Size(754, 481);
			this.tabIssue.TabIndex = 0;
			this.tabIssue.Text = "Issue";
			this.tabIssue.UseVisualStyleBackColor = true;
			// 
			// tabTransmittals
			// 
			this.tabTransmittals.Controls.Add(this.pnlTransmittals);
			this.tabTransmittals.Location = new System.Drawing.Point(4, 24);
			this.tabTransmittals.Name = "tabTransmittals";
			this.tabTransmittals.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabTransmittals.Size = new System.Drawing.Size(754, 481);
			this.tabTransmittals.TabIndex = 1;
			this.tabTransmittals.Text = "Transmittals";
			this.tabTransmittals.UseVisualStyleBackColor = true;
			// 
			// pnlTransmittals
			// 
			this.pnlTransmittals.Controls.Add(this.splitTransmittals);
			this.pnlTransmittals.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTransmittals.Location = new System.Drawing.Point(0, 2);
			this.pnlTransmittals.Name = "pnlTransmittals";
			this.pnlTransmittals.Size = new System.Drawing.Size(752, 478);
			this.pnlTransmittals.TabIndex = 0;
			// 
			// splitTransmittals
			// 
			this.splitTransmittals.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitTransmittals.Location = new System.Drawing.Point(0, 0);
			this.splitTransmittals.Name = "splitTransmittals";
			this.splitTransmittals.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitTransmittals.Panel1
			// 
			this.splitTransmittals.Panel1.Controls.Add(this.pnlTransmittalsGrid);
			this.splitTransmittals.Panel1.Controls.Add(this.pnlTransmittalsTop);
			// 
			// splitTransmittals.Panel2
			// 
			this.splitTransmittals.Panel2.Controls.Add(this.pnlTabsTransmittal);
			this.splitTransmittals.Panel2.Controls.Add(this.pnlTransmittalEdit);
			this.splitTransmittals.Size = new System.Drawing.Size(752, 478);
			this.splitTransmittals.SplitterDistance = 120;
			this.splitTransmittals.TabIndex = 0;
			// 
			// pnlTransmittalsGrid
			// 
			this.pnlTransmittalsGrid.Controls.Add(this.gridTransmittals);
			this.pnlTransmittalsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTransmittalsGrid.Location = new System.Drawing.Point(0, 32);
			this.pnlTransmittalsGrid.Name = "pnlTransmittalsGrid";
			this.pnlTransmittalsGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 1);
			this.pnlTransmittalsGrid.Size = new System.Drawing.Size(752, 88);
			this.pnlTransmittalsGrid.TabIndex = 1;
			// 
			// gridTransmittals
			// 
			this.gridTransmittals.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridTransmittals.Location = new System.Drawing.Point(6, 0);
			this.gridTransmittals.Name = "gridTransmittals";
			this.gridTransmittals.Size = new System.Drawing.Size(740, 87);
			this.gridTransmittals.TabIndex = 0;
			// 
			// pnlTransmittalsTop
			// 
			this.pnlTransmittalsTop.Controls.Add(this.btnAddNewTransmittal);
			this.pnlTransmittalsTop.Controls.Add(this.btnDeleteTransmittal);
			this.pnlTransmittalsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTransmittalsTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTransmittalsTop.Name = "pnlTransmittalsTop";
			this.pnlTransmittalsTop.Size = new System.Drawing.Size(752, 32);
			this.pnlTransmittalsTop.TabIndex = 0;
			// 
			// pnlTabsTransmittal
			// 
			this.pnlTabsTransmittal.Controls.Add(this.tabsTransmittal);
			this.pnlTabsTransmittal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTabsTransmittal.Location = new System.Drawing.Point(0, 108);
			this.pnlTabsTransmittal.Name = "pnlTabsTransmittal";
			this.pnlTabsTransmittal.Padding = new System.Windows.Forms.Padding(6, 0, 4, 5);
			this.pnlTabsTransmittal.Size = new System.Drawing.Size(752, 246);
			this.pnlTabsTransmittal.TabIndex = 2;
			// 
			// tabsTransmittal
			// 
			this.tabsTransmittal.Controls.Add(this.tabDocuments);
			this.tabsTransmittal.Controls.Add(this.tabItems);
			this.tabsTransmittal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabsTransmittal.Location = new System.Drawing.Point(6, 0);
			this.tabsTransmittal.Name = "tabsTransmittal";
			this.tabsTransmittal.SelectedIndex = 0;
			this.tabsTransmittal.Size = new System.Drawing.Size(742, 241);
			this.tabsTransmittal.TabIndex = 0;
			// 
			// tabDocuments
			// 
			this.tabDocuments.Controls.Add(this.pnlRevisionsGrid);
			this.tabDocuments.Controls.Add(this.pnlRevisionsButtons);
			this.tabDocuments.Location = new System.Drawing.Point(4, 24);
			this.tabDocuments.Name = "tabDocuments";
			this.tabDocuments.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabDocuments.Size = new System.Drawing.Size(734, 213);
			this.tabDocuments.TabIndex = 0;
			this.tabDocuments.Text = "Documents";
			this.tabDocuments.UseVisualStyleBackColor = true;
			// 
			// pnlRevisionsGrid
			// 
			this.pnlRevisionsGrid.Controls.Add(this.gridRevisions);
			this.pnlRevisionsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRevisionsGrid.Location = new System.Drawing.Point(0, 34);
			this.pnlRevisionsGrid.Name = "pnlRevisionsGrid";
			this.pnlRevisionsGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
			this.pnlRevisionsGrid.Size = new System.Drawing.Size(732, 178);
			this.pnlRevisionsGrid.TabIndex = 3;
			// 
			// gridRevisions
			// 
			this.gridRevisions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridRevisions.Location = new System.Drawing.Point(6, 0);
			this.gridRevisions.MultiSelect = true;
			this.gridRevisions.Name = "gridRevisions";
			this.gridRevisions.Size = new System.Drawing.Size(720, 172);
			this.gridRevisions.TabIndex = 0;
			// 
			// pnlRevisionsButtons
			// 
			this.pnlRevisionsButtons.Controls.Add(this.pnlRevisionButtonsFlow);
			this.pnlRevisionsButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlRevisionsButtons.Location = new System.Drawing.Point(0, 2);
			this.pnlRevisionsButtons.Name = "pnlRevisionsButtons";
			this.pnlRevisionsButtons.Size = new System.Drawing.Size(732, 32);
			this.pnlRevisionsButtons.TabIndex = 1;
			// 
			// pnlRevisionButtonsFlow
			// 
			this.pnlRevisionButtonsFlow.Controls.Add(this.btnNew);
			this.pnlRevisionButtonsFlow.Controls.Add(this.btnEdit);
			this.pnlRevisionButtonsFlow.Controls.Add(this.btnDeleteRevision);
			this.pnlRevisionButtonsFlow.Controls.Add(this.btnOpenDocument);
			this.pnlRevisionButtonsFlow.Controls.Add(this.btnPrintDocument);
			this.pnlRevisionButtonsFlow.Controls.Add(this.btnOpenFileLocation);
			this.pnlRevisionButtonsFlow.Controls.Add(this.progressBar);
			this.pnlRevisionButtonsFlow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRevisionButtonsFlow.Location = new System.Drawing.Point(0, 0);
			this.pnlRevisionButtonsFlow.Name = "pnlRevisionButtonsFlow";
			this.pnlRevisionButtonsFlow.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.pnlRevisionButtonsFlow.Size = new System.Drawing.Size(732, 32);
			this.pnlRevisionButtonsFlow.TabIndex = 0;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(156, 6);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(200, 23);
			this.progressBar.TabIndex = 6;
			this.progressBar.Visible = false;
			// 
			// tabItems
			// 
			this.tabItems.Controls.Add(this.pnlTransmittalItemsGrid);
			this.tabItems.Controls.Add(this.pnlTransmittalItemsButtons);
			this.tabItems.Location = new System.Drawing.Point(4, 24);
			this.tabItems.Name = "tabItems";
			this.tabItems.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabItems.Size = new System.Drawing.Size(734, 213);
			this.tabItems.TabIndex = 1;
			this.tabItems.Text = "Other items";
			this.tabItems.UseVisualStyleBackColor = true;
			// 
			// pnlTransmittalItemsGrid
			// 
			this.pnlTransmittalItemsGrid.Controls.Add(this.gridTransmittalItems);
			this.pnlTransmittalItemsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTransmittalItemsGrid.Location = new System.Drawing.Point(0, 34);
			this.pnlTransmittalItemsGrid.Name = "pnlTransmittalItemsGrid";
			this.pnlTransmittalItemsGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
			this.pnlTransmittalItemsGrid.Size = new System.Drawing.Size(732, 178);
			this.pnlTransmittalItemsGrid.TabIndex = 3;
			// 
			// gridTransmittalItems
			// 
			this.gridTransmittalItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridTransmittalItems.Location = new System.Drawing.Point(6, 0);
			this.gridTransmittalItems.MultiSelect = true;
			this.gridTransmittalItems.Name = "gridTransmittalItems";
			this.gridTransmittalItems.Size = new System.Drawing.Size(720, 172);
			this.gridTransmittalItems.TabIndex = 0;
			// 
			// pnlTransmittalItemsButtons
			// 
			this.pnlTransmittalItemsButtons.Controls.Add(this.btnDeleteTransmittalItem);
			this.pnlTransmittalItemsButtons.Controls.Add(this.btnAddTransmittalItem);
			this.pnlTransmittalItemsButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTransmittalItemsButtons.Location = new System.Drawing.Point(0, 2);
			this.pnlTransmittalItemsButtons.Name = "pnlTransmittalItemsButtons";
			this.pnlTransmittalItemsButtons.Size = new System.Drawing.Size(732, 32);
			this.pnlTransmittalItemsButtons.TabIndex = 2;
			// 
			// pnlTransmittalEdit
			// 
			this.pnlTransmittalEdit.Controls.Add(this.ctlTrAdviceFileName);
			this.pnlTransmittalEdit.Controls.Add(this.ctlTrDateReceived);
			this.pnlTransmittalEdit.Controls.Add(this.lblTrAdviceFileName);
			this.pnlTransmittalEdit.Controls.Add(this.txtTrNumber);
			this.pnlTransmittalEdit.Controls.Add(this.lblTrNumber);
			this.pnlTransmittalEdit.Controls.Add(this.lblTrDateReceived);
			this.pnlTransmittalEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTransmittalEdit.Location = new System.Drawing.Point(0, 0);
			this.pnlTransmittalEdit.Name = "pnlTransmittalEdit";
			this.pnlTransmittalEdit.Size = new System.Drawing.Size(752, 108);
			this.pnlTransmittalEdit.TabIndex = 0;
			// 
			// ctlTrAdviceFileName
			// 
			this.ctlTrAdviceFileName.ErrorProvider = null;
			this.ctlTrAdviceFileName.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlTrAdviceFileName.Location = new System.Drawing.Point(150, 64);
			this.ctlTrAdviceFileName.Name = "ctlTrAdviceFileName";
			this.ctlTrAdviceFileName.Size = new System.Drawing.Size(423, 38);
			this.ctlTrAdviceFileName.TabIndex = 5;
			// 
			// ctlTrDateReceived
			// 
			this.ctlTrDateReceived.Location = new System.Drawing.Point(150, 35);
			this.ctlTrDateReceived.Name = "ctlTrDateReceived";
			this.ctlTrDateReceived.Size = new System.Drawing.Size(230, 23);
			this.ctlTrDateReceived.TabIndex = 3;
			// 
			// lblTrAdviceFileName
			// 
			this.lblTrAdviceFileName.AutoSize = true;
			this.lblTrAdviceFileName.Location = new System.Drawing.Point(3, 67);
			this.lblTrAdviceFileName.Name = "lblTrAdviceFileName";
			this.lblTrAdviceFileName.Size = new System.Drawing.Size(98, 15);
			this.lblTrAdviceFileName.TabIndex = 4;
			this.lblTrAdviceFileName.Text = "Advice file name:";
			// 
			// txtTrNumber
			// 
			this.txtTrNumber.Editable = true;
			this.txtTrNumber.Location = new System.Drawing.Point(150, 6);
			this.txtTrNumber.MaxLength = 50;
			this.txtTrNumber.Name = "txtTrNumber";
			this.txtTrNumber.Size = new System.Drawing.Size(230, 23);
			this.txtTrNumber.TabIndex = 1;
			// 
			// lblTrNumber
			// 
			this.lblTrNumber.AutoSize = true;
			this.lblTrNumber.Location = new System.Drawing.Point(3, 9);
			this.lblTrNumber.Name = "lblTrNumber";
			this.lblTrNumber.Size = new System.Drawing.Size(54, 15);
			this.lblTrNumber.TabIndex = 0;
			this.lblTrNumber.Text = "Number:";
			// 
			// lblTrDateReceived
			// 
			this.lblTrDateReceived.AutoSize = true;
			this.lblTrDateReceived.Location = new System.Drawing.Point(3, 41);
			this.lblTrDateReceived.Name = "lblTrDateReceived";
			this.lblTrDateReceived.Size = new System.Drawing.Size(81, 15);
			this.lblTrDateReceived.TabIndex = 2;
			this.lblTrDateReceived.Text = "Date received:";
			// 
			// bindTransmittals
			// 
			this.bindTransmittals.DataSource = typeof(RalnoVel.TelriRex.Business.InTransmittal);
			// 
			// epTransmittals
			// 
			this.epTransmittals.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.epTransmittals.ContainerControl = this;
			this.epTransmittals.DataSource = this.bindTransmittals;
			// 
			// bindRevisions
			// 
			this.bindRevisions.DataSource = typeof(RalnoVel.TelriRex.DocumentManagement.InTransmittalDocumentRevision);
			// 
			// bindItems
			// 
			this.bindItems.DataSource = typeof(RalnoVel.TelriRex.Business.InTransmittalItem);
			// 
			// FormInIssueEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.Name = "FormInIssueEdit";
			this.Text = "Edit Issue In";
			this.Controls.SetChildIndex(this.pnlBottomBaseDialog, 0);
			this.Controls.SetChildIndex(this.pnlMain, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlIssue.ResumeLayout(false);
			this.splitIssue.Panel1.ResumeLayout(false);
			this.splitIssue.Panel1.PerformLayout();
			this.splitIssue.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitIssue)).EndInit();
			this.splitIssue.ResumeLayout(false);
			this.menuNew.ResumeLayout(false);
			this.menuEdit.ResumeLayout(false);
			this.tabs.ResumeLayout(false);
			this.tabIssue.ResumeLayout(false);
			this.tabTransmittals.ResumeLayout(false);
			this.pnlTransmittals.ResumeLayout(false);
			this.splitTransmittals.Panel1.ResumeLayout(false);
			this.splitTransmittals.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitTransmittals)).EndInit();
			this.splitTransmittals.ResumeLayout(false);
			this.pnlTransmittalsGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridTransmittals)).EndInit();
			this.pnlTransmittalsTop.ResumeLayout(false);
			this.pnlTabsTransmittal.ResumeLayout(false);
			this.tabsTransmittal.ResumeLayout(false);
			this.tabDocuments.ResumeLayout(false);
			this.pnlRevisionsGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridRevisions)).EndInit();
			this.pnlRevisionsButtons.ResumeLayout(false);
			this.pnlRevisionButtonsFlow.ResumeLayout(false);
			this.tabItems.ResumeLayout(false);
			this.pnlTransmittalItemsGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridTransmittalItems)).EndInit();
			this.pnlTransmittalItemsButtons.ResumeLayout(false);
			this.pnlTransmittalEdit.ResumeLayout(false);
			this.pnlTransmittalEdit.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindTransmittals)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.epTransmittals)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRevisions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindItems)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		
		/// <summary />
		private TabControl tabs;
		/// <summary />
		private TabPage tabIssue;

		/// <summary />
		private Panel pnlIssue;
		/// <summary>
		/// Controls of the Issue tab. InitializeComponent binds their values to bindObject through
		/// DataBindings.
		/// </summary>
		private LblLabel lblNumber;
		private LblLabel lblFrom;
		private LblLabel lblDateCreated;
		private LblLabel lblDateReceived;
		private LblLabel lblSubject;
		private LblLabel lblEmailMessage;
		private LblLabel lblAdviceMemo;
		private LblLabel lblAdviceFileName;
		private TxtTextBox txtNumber;
		private TxtTextBox txtEmailMessage;
		private TxtTextBox txtAdviceMemo;
		private TxtTextBox txtId;
		private LblLabel lblId;
		private ToolTip toolTip;
		private OpenFileDialog dlgOpen;
		private CboComboBox cboSubject;
		private CboComboBox cboFrom;
		private DateTimePicker ctlDateReceived;
		private DateTimePicker ctlDateCreated;
		private SpltContainer splitIssue;

		/// <summary>
		/// InitializeComponent links the preview menu to ctlPreviewHandler and splitIssue.
		/// </summary>
		private CtlPreviewHandlerMenu ctlPreviewHandlerMenu;
		private CtlPreviewHandler ctlPreviewHandler;

		/// <summary />
		private TabPage tabTransmittals;
		/// <summary />
		private Panel pnlTransmittals;

		/// <summary />
		private SpltContainer splitTransmittals;
		/// <summary />
		private Panel pnlTransmittalsGrid;

		/// <summary />
		private Panel pnlTransmittalsTop;
		/// <summary />
		private TabControl tabsTransmittal;

		#region Documents

		/// <summary />
		private TabPage tabDocuments;
		/// <summary />
		private TabPage tabItems;

		/// <summary />
		private Panel pnlTabsTransmittal;
		/// <summary />
		private Panel pnlTransmittalEdit;

		/// <summary />
		private BtnLightweight btnAddNewTransmittal;
		/// <summary />
		private BtnLightweight btnDeleteTransmittal;

		/// <summary />
		private Grid gridTransmittals;
		/// <summary />
		private CtlFileFolderBrowser ctlTrAdviceFileName;
		/// <summary />
		private DateTimePicker ctlTrDateReceived;
		/// <summary />
		private LblLabel lblTrAdviceFileName;
		/// <summary />
		private TxtTextBox txtTrNumber;
		/// <summary />
		private LblLabel lblTrNumber;
		/// <summary />
		private LblLabel lblTrDateReceived;
		/// <summary />
		private BindingSource bindTransmittals;
		/// <summary />
		private ErrorProvider epTransmittals;

		/// <summary />
		private BindingSource bindRevisions;

		/// <summary />
		private ContextMenuStrip menuNew;
		/// <summary />
		private ToolStripMenuItem menuSelectDocumentFiles;
		/// <summary>
		/// Separates the file import command from the command that includes existing revisions in
		/// menuNew.
		/// </summary>
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem menuAddDocumentRevision;

		/// <summary />
		private ContextMenuStrip menuEdit;
		/// <summary />
		private ToolStripMenuItem menuEditSelectedDocuments;
		/// <summary />
		private ToolStripMenuItem menuEditMultipleDocuments;

		/// <summary />
		private Panel pnlRevisionsButtons;
		/// <summary />
		private FlowLayoutPanel pnlRevisionButtonsFlow;
		/// <summary />
		private BtnDropDown btnNew;
		/// <summary />
		private BtnDropDown btnEdit;
		/// <summary />
		private BtnLightweight btnDeleteRevision;
		/// <summary />
		private BtnLightweight btnOpenDocument;
		/// <summary />
		private BtnLightweight btnPrintDocument;
		/// <summary />
		private BtnLightweight btnOpenFileLocation;
		/// <summary />
		private ProgressBar progressBar;
		/// <summary />
		private Panel pnlRevisionsGrid;
		/// <summary />
		private Grid gridRevisions;

		#endregion

		#region Items

		/// <summary />
		private Panel pnlTransmittalItemsButtons;
		/// <summary />
		private BtnLightweight btnDeleteTransmittalItem;
		/// <summary />
		private BtnLightweight btnAddTransmittalItem;
		/// <summary />
		private Panel pnlTransmittalItemsGrid;
		/// <summary />
		private BindingSource bindItems;
		/// <summary />
		private Grid gridTransmittalItems;
		/// <summary />
		private CtlFileFolderBrowser ctlAdviceFileName;

		#endregion

		/// <summary />
		private System.ComponentModel.IContainer components = null;
	}
}
