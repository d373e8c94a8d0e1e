/*
 * A Windows Forms user control that lists bookmarks in a grid with a category tree beside it. It
 * loads either every bookmark or those of one owner (general, project, company or contact) from
 * the business layer. The list is passed through a chain of filtered views before it reaches the
 * grid: one per owner type, then the tree, then the column auto-filters and the search box. New,
 * edit and delete actions go through the main form when it exists, and through modal dialogs
 * otherwise. Save and delete notifications from elsewhere either refresh rows in place or trigger
 * a full reload.
 */
using Csla;
using Csla.Core;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
	// ############################################################ CtlBookmarkList

	public class CtlBookmarkList : UserControlBaseOnObjectXyz
	{
		/// <summary>
		/// Replaced on every BindUIAsync call, so it is null until the first bind. The save and
		/// delete handlers check for that.
		/// </summary>
		public BookmarkList BookmarkList { get; private set; }

		public CtlBookmarkList( )
		{
			InitializeComponent();

			// Must run after InitializeComponent, because it adds columns to the designer-created
			// grid and sets bindList as its data source.
			SetUpGridColumns();
			this.SetGrid( grid );
			// Makes the header row exactly as tall as a data row.
			grid.ColumnHeadersHeight = grid.RowTemplate.Height;

			ctlFilesDropTarget.FilesDropped += OnCtlFilesDropTargetFilesDropped;
			ctlFilesDropTarget.MemoryStreamsDropped += OnCtlFilesDropTargetMemoryStreamsDropped;
		}

		// ---------------- Responders

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			// The menu is built from m_ownerType and the toolbar button visibility as they stand
			// when the control loads. An owner bound later does not change the menu.
			SetUpContextMenu();

			// Restoring checked states can raise CheckedChanged. Before the first bind the filter
			// fields are null, so the Apply*Filter handlers return without doing anything.
			SettingsCheckBox.TryLoadIsChecked( chkShowGeneralBookmarks );
			SettingsCheckBox.TryLoadIsChecked( chkShowCompanyBookmarks );
			SettingsCheckBox.TryLoadIsChecked( chkShowContactBookmarks );
			SettingsCheckBox.TryLoadIsChecked( chkShowProjectBookmarks );
		}

		public override void OnShown()
		{
			base.OnShown();

			grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
		}

		public override string HelpKeyword { get { return "bookmark"; } }

		// ---------------- Properties

		[DefaultValue( true )]
		public bool IsGridFooterVisible
		{
			get { return gridFooter.Visible; }
			set { gridFooter.Visible = value; }
		}

		/// <summary>
		/// Returns null if no selection.
		/// </summary>
		public BookmarkInfo SelectedBookmarkInfo
		{
			// Null when bindList has no current item or the current item is not a BookmarkInfo.
			get { return bindList.Current as BookmarkInfo; }
		}

		// ---------------- Main

		public async Task BindUIProjectAsync( IProjectInfo projectInfo )
		{
			m_ownerType = OwnerType.Project;
			m_ownerId = projectInfo.Id;
			// Keeping the owner lets NewProjectBookmark skip the project selection dialog. The
			// owner columns are dropped because every row would show the same owner.
			m_projectInfo = projectInfo;
			RemoveOwnerColumns();

			await BindUIAsync();
		}

		public async Task BindUICompanyAsync( ICompanyInfo companyInfo )
		{
			m_ownerType = OwnerType.Company;
			m_ownerId = companyInfo.Id;
			m_companyInfo = companyInfo;
			RemoveOwnerColumns();

			await BindUIAsync();
		}

		public async Task BindUIContactAsync( IContactInfo contactInfo )
		{
			m_ownerType = OwnerType.Contact;
			m_ownerId = contactInfo.Id;
			m_contactInfo = contactInfo;
			RemoveOwnerColumns();

			await BindUIAsync();
		}

		/// <summary>
		/// Unlike the typed overloads, this one does not store the owner info object or remove the
		/// owner columns. The New handlers for project, company and contact therefore still ask the
		/// user to pick an owner.
		/// </summary>
		public async Task BindUIAsync( OwnerType ownerType, Guid ownerId )
		{
			m_ownerType = ownerType;
			m_ownerId = ownerId;

			await BindUIAsync();
		}

		public async Task BindUIAsync()
		{
			// Disabling the toolbar while loading stops reload, filter toggles and new/delete from
			// starting a second, overlapping load.
			pnlTop.Enabled = false;
			grid.IsLoading = true;

			try
			{
				string selectedPath = string.Empty;
				BookmarkInfo selectedItem = SelectedBookmarkInfo;

				TreeView tree = ctlCategoryTree.tree;
				// Only a non-root node is remembered. For the root the path stays empty, so
				// SelectNodeOrRoot at the end falls back to the root.
				if( tree.Nodes.Count > 0 && tree.SelectedNode != null && !object.ReferenceEquals( tree.SelectedNode, tree.Nodes[0] ) )
					selectedPath = tree.SelectedNode.FullPath;

				if( m_ownerType.HasValue )
				{
					switch( m_ownerType.Value )
					{
						case OwnerType.General:
							BookmarkList = await BookmarkList.GetListAsync( OwnerGroup.General ); // independent of user
							btnNew.DropDownMenu = null;
							// Removing the handler before adding it keeps repeated binds from
							// attaching it more than once. Clearing DropDownMenu makes the button
							// create this one type directly instead of opening the type menu.
							btnNew.Click -= NewGeneralBookmark;
							btnNew.Click += NewGeneralBookmark;
							break;

						case OwnerType.Project:
							BookmarkList = await BookmarkList.GetProjectListAsync( m_ownerId ); // independent of user
							btnNew.DropDownMenu = null;
							btnNew.Click -= NewProjectBookmark;
							btnNew.Click += NewProjectBookmark;
							break;

						case OwnerType.Company:
							BookmarkList = await BookmarkList.GetCompanyListAsync( m_ownerId ); // independent of user
							btnNew.DropDownMenu = null;
							btnNew.Click -= NewCompanyBookmark;
							btnNew.Click += NewCompanyBookmark;
							break;

						case OwnerType.Contact:
							BookmarkList = await BookmarkList.GetContactListAsync( m_ownerId ); // independent of user
							btnNew.DropDownMenu = null;
							btnNew.Click -= NewContactBookmark;
							btnNew.Click += NewContactBookmark;
							break;
					}

					// With a single owner type loaded, the owner-type toggle buttons and their
					// spacer have nothing to filter, so they are hidden.
					lblSpacer2.Visible = false;

					chkShowGeneralBookmarks.Visible = false;
					chkShowProjectBookmarks.Visible = false;
					chkShowCompanyBookmarks.Visible = false;
					chkShowContactBookmarks.Visible = false;
				}
				else
					BookmarkList = await BookmarkList.GetListAsync( OwnerGroup.All ); // independent of user

				// Each owner-type filter wraps the one before it, so a toggle only touches its own
				// layer. Example: with general unchecked, m_filterGeneral keeps only rows whose
				// IsOwnerTypeGeneral is false, and every later layer sees only those rows.
				m_filterGeneral = new FilterableBindingList<BookmarkInfo>( BookmarkList );
				m_filterProject = new FilterableBindingList<BookmarkInfo>( m_filterGeneral );
				m_filterCompany = new FilterableBindingList<BookmarkInfo>( m_filterProject );
				m_filterContact = new FilterableBindingList<BookmarkInfo>( m_filterCompany );
				// The tree view wraps the owner-filtered list and hands back a further filtered
				// list. Column auto-filters and search are layered on top of that list.
				m_filterTree = ctlCategoryTree.LoadTree<BookmarkInfo>( bindList, m_filterContact );

				var filterAuto = grid.BindAutoFilterColumns<BookmarkInfo>( m_filterTree, new IPropertyInfo[]
				{
					BookmarkInfo.OwnerTypeSortProperty,
					BookmarkInfo.OwnerProperty,
					BookmarkInfo.NameProperty,
					BookmarkInfo.UrlProperty,
					BookmarkInfo.TagsProperty,
					BookmarkInfo.NotesProperty
				});
				bindList.BindUI<BookmarkInfo>( filterAuto, BookmarkInfo.OwnerTypeSortProperty, grid, searchBox, null, null, null ); // Etc_091201 _121005_120926_120624
				// The filters are re-applied from the current checkbox states because the filter
				// objects were just recreated. Each call also reloads the tree.
				ApplyGeneralFilter( true );
				ApplyProjectFilter( true );
				ApplyCompanyFilter( true );
				ApplyContactFilter( true );
				// The footer total counts rows after the owner-type filters, before the tree,
				// column and search filters.
				gridFooter.Total = m_filterContact.Count;

				grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();

				ctlCategoryTree.SelectNodeOrRoot( selectedPath );
			}
			catch( Exception ex )
			{
				// Load errors are shown to the user and not rethrown. The finally block re-enables
				// the toolbar in either case.
				FormMessage.ShowError( ex );
			}
			finally
			{
				grid.IsLoading = false;
				pnlTop.Enabled = true;
			}
		}

		// ---------------- New

		private void NewGeneralBookmark( object sender, EventArgs e )
		{
			// When the main form exists it handles creation. Otherwise the bookmark is created
			// here and edited in a modal dialog.
			if( FormMain.InstanceExists )
			{
				FormMain.Instance.NewBookmarkGeneral( null );
			}
			else
			{
				try
				{
					var instance = Bookmark.NewGeneralBookmark( null );
					EditBookmark( instance );
				}
				catch( Exception ex )
				{
					FormMessage.ShowError( ex );
					return;
				}
			}
		}

		private void NewProjectBookmark( object sender, EventArgs e )
		{
			IProjectInfo projectInfo;
			// A project bound through BindUIProjectAsync is used directly. Otherwise the user
			// picks one, and cancelling or choosing nothing aborts.
			if( m_projectInfo != null )
				projectInfo = m_projectInfo;
			else
			{
				var formProjectSelect = new FormProjectSelect( false );
				if( formProjectSelect.ShowDialog() != DialogResult.OK )
					return;

				projectInfo = formProjectSelect.SelectedProject;
				if( projectInfo == null )
					return;
			}

			if( FormMain.InstanceExists )
			{
				FormMain.Instance.NewBookmarkProject( projectInfo, null );
			}
			else
			{
				try
				{
					var instance = Bookmark.NewProjectBookmark( projectInfo, null );
					EditBookmark( instance );
				}
				catch( Exception ex )
				{
					FormMessage.ShowError( ex );
					return;
				}
			}
		}

		private void NewCompanyBookmark( object sender, EventArgs e )
		{
			ICompanyInfo companyInfo;
			if( m_companyInfo != null )
				companyInfo = m_companyInfo;
			else
			{
				var formCompanySelect = new FormCompanySelect( false, null );
				if( formCompanySelect.ShowDialog() != DialogResult.OK )
					return;

				companyInfo = formCompanySelect.SelectedCompany;
				if( companyInfo == null )
					return;
			}

			if( FormMain.InstanceExists )
			{
				FormMain.Instance.NewBookmarkCompany( companyInfo, null );
			}
			else
			{
				try
				{
					var instance = Bookmark.NewCompanyBookmark( companyInfo, null );
					EditBookmark( instance );
				}
				catch( Exception ex )
				{
					FormMessage.ShowError( ex );
					return;
				}
			}
		}

		private void NewContactBookmark( object sender, EventArgs e )
		{
			IContactInfo contactInfo;
			if( m_contactInfo != null )
				contactInfo = m_contactInfo;
			else
			{
				var formContactSelect = new FormContactSelect();
				if( formContactSelect.ShowDialog() != DialogResult.OK )
					return;

				contactInfo = formContactSelect.Selected;
				if( contactInfo == null )
					return;
			}

			if( FormMain.InstanceExists )
			{
				FormMain.Instance.NewBookmarkContact( contactInfo, null );
			}
			else
			{
				try
				{
					var instance = Bookmark.NewContactBookmark( contactInfo, null );
					EditBookmark( instance );
				}
				catch( Exception ex )
				{
					FormMessage.ShowError( ex );
					return;
				}
			}
		}

		/// <summary>
		/// Async void because it is called from event handlers. Cancelling leaves the list as it
		/// is. On OK the list is reloaded and the cursor moves to the edited bookmark's row.
		/// </summary>
		private async void EditBookmark( Bookmark instance )
		{
			var form = new FormBookmarkEdit( instance );
			if( form.ShowDialog() != DialogResult.OK )
				return;

			await BindUIAsync();
			bindList.SetPosition( instance.Id );
		}

		// ---------------- Edit

		private void Edit()
		{
			// Does nothing when no row is current.
			BookmarkInfo info = SelectedBookmarkInfo;
			if( info == null )
				return;

			if( FormMain.InstanceExists )
			{
				FormMain.Instance.EditBookmark( info.Id );
			}
			else
			{
				try
				{
					// Fetches the full editable object by the row's Id before opening the dialog.
					var instance = Bookmark.GetBookmark( info.Id );
					EditBookmark( instance );
				}
				catch( Exception ex )
				{
					FormMessage.ShowError( ex );
					return;
				}
			}
		}

		private void Edit( object sender, EventArgs e )
		{
			Edit();
		}

		// ---------------- Delete

		private async void Delete( object sender, EventArgs e )
		{
			// Every selected row is taken, not only the current one. Nothing is deleted unless the
			// user confirms.
			BookmarkInfo[] items = grid.GetSelectedDataBoundItems<BookmarkInfo>( true );
			if( !UIHelper.ShowConfirmDeleteMessageBox<BookmarkInfo>( items ) )
				return;

			try
			{
				foreach( BookmarkInfo item in items )
				{
					// Deletes one at a time. An exception stops the loop, but bookmarks already
					// deleted stay deleted. The reload below still runs because it is outside the
					// try.
					await Bookmark.DeleteBookmarkAsync( item.Id );
					// This control passes itself as sender, so its own OnObjectDeleted ignores the
					// notice. The explicit reload below refreshes the list instead.
					ObjectEventHelper.Instance.OnObjectDeleted( this, typeof( Bookmark ), item.Id );
					FormMain.Close( item.Id );
				}
			}
			catch( Exception ex )
			{
				FormMessage.ShowError( ex );
			}

			// Started without awaiting; BindUIAsync catches its own errors.
			Task ignored = BindUIAsync();
		}

		// ---------------- Reload

		private async void Reload( object sender, EventArgs e )
		{
			await BindUIAsync();
		}

		// ---------------- ...

		public void UnsubscribeGridCellMouseDoubleClick()
		{
			// Detaches the designer-wired handler that opens the URL on double-click, so a host
			// control can supply its own behaviour.
			this.grid.CellMouseDoubleClick -= this.OnGridCellMouseDoubleClick;
		}

		private void OnGridCellMouseDoubleClick( object sender, DataGridViewCellMouseEventArgs e )
		{
			// Only a left-button double-click on a data row opens the current bookmark's URL.
			// Header rows are ignored.
			if( e.IsMouseButtonLeftAndRowIndexData() )
			{
				BookmarkInfo info = SelectedBookmarkInfo;
				if( info != null )
					ProcessHelper.TryOpenWebsite( info.Url );
			}
		}

		private void OnGridCellContentClick( object sender, DataGridViewCellEventArgs e )
		{
			var rowIndex = e.RowIndex;

			// A row index of -1 means the header row.
			if( rowIndex < 0 )
				return;

			if( e.ColumnIndex == colUrl.Index )
			{
				// Uses the clicked row's own item rather than the current item, since a link click
				// need not move the selection first.
				if( grid.Rows[rowIndex].DataBoundItem is BookmarkInfo info )
					ProcessHelper.TryOpenWebsite( info.Url );
			}
		}

		// ---------------- Show Filters

		private FilterableBindingList<BookmarkInfo> m_filterGeneral = null;
		/// <summary>
		/// A null filter means BindUIAsync has not run yet, so there is nothing to filter. Checked
		/// removes the filter; unchecked keeps only non-general rows. The same pattern repeats for
		/// the other three owner types below.
		/// </summary>
		private void ApplyGeneralFilter( bool loadTree = true )
		{
			if( m_filterGeneral == null )
				return;

			if( chkShowGeneralBookmarks.Checked )
				m_filterGeneral.RemoveFilter();
			else
				m_filterGeneral.ApplyFilter( BookmarkInfo.IsOwnerTypeGeneralProperty.Name, false );

			if( loadTree )
				LoadTree();
		}
		private void ApplyGeneralFilter( object sender, EventArgs e )
		{
			ApplyGeneralFilter( true );
		}

		private FilterableBindingList<BookmarkInfo> m_filterProject = null;
		private void ApplyProjectFilter( bool loadTree = true )
		{
			if( m_filterProject == null )
				return;

			if( chkShowProjectBookmarks.Checked )
				m_filterProject.RemoveFilter();
			else
				m_filterProject.ApplyFilter( BookmarkInfo.IsOwnerTypeProjectProperty.Name, false );

			if( loadTree )
				LoadTree();
		}
		private void ApplyProjectFilter( object sender, EventArgs e )
		{
			ApplyProjectFilter( true );
		}

		private FilterableBindingList<BookmarkInfo> m_filterCompany = null;
		private void ApplyCompanyFilter( bool loadTree = true )
		{
			if( m_filterCompany == null )
				return;

			if( chkShowCompanyBookmarks.Checked )
				m_filterCompany.RemoveFilter();
			else
				m_filterCompany.ApplyFilter( BookmarkInfo.IsOwnerTypeCompanyProperty.Name, false );

			if( loadTree )
				LoadTree();
		}
		private void ApplyCompanyFilter( object sender, EventArgs e )
		{
			ApplyCompanyFilter( true );
		}

		private FilterableBindingList<BookmarkInfo> m_filterContact = null;
		private void ApplyContactFilter( bool loadTree = true )
		{
			if( m_filterContact == null )
				return;

			if( chkShowContactBookmarks.Checked )
				m_filterContact.RemoveFilter();
			else
				m_filterContact.ApplyFilter( BookmarkInfo.IsOwnerTypeContactProperty.Name, false );

			if( loadTree )
				LoadTree();
		}
		private void ApplyContactFilter( object sender, EventArgs e )
		{
			ApplyContactFilter( true );
		}

		private FilterableBindingList<BookmarkInfo> m_filterTree = null;
		private void LoadTree()
		{
			// Only reached after a null check on a filter field, and all four filters are created
			// together, so m_filterContact is set here. The footer count and the tree are both
			// rebuilt from the owner-filtered rows.
			gridFooter.Total = m_filterContact.Count;

			ctlCategoryTree.LoadTree( m_filterContact );
		}
		public string Category
		{
			get { return ctlCategoryTree.Category; }
		}

		private void OnShowTreeCheckedChanged( object sender, EventArgs e )
		{
			// Unchecking hides the category tree panel; the grid keeps the freed space.
			splitTree.Panel1Collapsed = !chkShowTree.Checked;
		}

		// ---------------- Drag and drop

		private void OnCtlFilesDropTargetFilesDropped( object sender, FilesDroppedEventArgs e )
		{
			string[] filePaths = e.FilePaths;
			if( filePaths == null )
				return;

			// An empty drop does nothing and shows no message.
			if( filePaths.Length == 0 )
				return;

			List<string> urlFilePaths = new List<string>();

			try
			{
				int countFiles = 0;
				int countDirs = 0;

				foreach( string path in filePaths )
				{
					if( System.IO.File.Exists( path ) )
					{
						countFiles++;

						// The extension check is case-insensitive. Other files are counted but
						// skipped.
						string extension = System.IO.Path.GetExtension( path ).ToLower();
						if( extension != ".url" )
						{
							continue;
						}

						urlFilePaths.Add( path );
					}
					else if( System.IO.Directory.Exists( path ) )
					{
						countDirs++;

						// Directories are searched recursively for .url files, and hidden
						// directories are excluded. Paths that are neither a file nor a directory
						// are neither counted nor used.
						List<string> dirFilePaths = Dravidor.Business.PathHelper.GetFilesExcludingHiddenDirectories( path, "*.url", System.IO.SearchOption.AllDirectories );
						urlFilePaths.AddRange( dirFilePaths );
					}
				}


				if( urlFilePaths.Count == 0 )
				{
					// Example: dropping one .txt file and one folder with no .url files gives
					// countFiles 1 and countDirs 1, and the message reports them.
					CtUIHelper.ShowNoUrlMessage( countFiles, countDirs );
					return;
				}

				// Each shortcut goes to the main form's new-bookmark flow. An exception stops the
				// remaining files.
				foreach( string urlFilePath in urlFilePaths )
					NewBookmarkFromUrlFilePath( urlFilePath );
			}
			catch( Exception ex )
			{
				FormMessage.ShowError( ex );
				return;
			}
		}

		private void OnCtlFilesDropTargetMemoryStreamsDropped( object sender, MemoryStreamsDroppedEventArgs e )
		{
			FileNameMemoryStream[] fileNameMemoryStreams = e.FileNameMemoryStreams;
			if( fileNameMemoryStreams == null )
				return;

			// The count is taken before filtering so the message can report how many items were
			// dropped in total.
			int countFileNameMemoryStreams = fileNameMemoryStreams.Length;

			// only process .url and .website _111052_122110
			fileNameMemoryStreams = fileNameMemoryStreams.FilterByExtension( new string[] { ".url", ".website" } );
			if( fileNameMemoryStreams.Length == 0 )
			{
				CtUIHelper.ShowNoUrlMessage( countFileNameMemoryStreams, 0 );
				return;
			}

			try
			{
				foreach( FileNameMemoryStream item in fileNameMemoryStreams )
				{
					// Streams that are null are skipped. The name passed on is the file name
					// without its extension.
					if( item.MemoryStream != null )
					{
						string name = System.IO.Path.GetFileNameWithoutExtension( item.FileName );
						NewBookmarkFromUrlMemoryStream( name, item.MemoryStream );
					}
				}
			}
			catch( Exception ex )
			{
				FormMessage.ShowError( ex );
				return;
			}
		}

		private void NewBookmarkFromUrlFilePath( string urlFilePath )
		{
			// A null owner type (all groups loaded) falls to default, so dropped shortcuts become
			// general bookmarks.
			switch( m_ownerType )
			{
				case OwnerType.Project:
					FormMain.Instance.NewBookmarkProject( m_projectInfo, urlFilePath );
					break;

				case OwnerType.Company:
					FormMain.Instance.NewBookmarkCompany( m_companyInfo, urlFilePath );
					break;

				case OwnerType.Contact:
					FormMain.Instance.NewBookmarkContact( m_contactInfo, urlFilePath );
					break;

				default:
					FormMain.Instance.NewBookmarkGeneral( urlFilePath );
					break;
			}
		}
		private void NewBookmarkFromUrlMemoryStream( string name, System.IO.MemoryStream urlMemoryStream )
		{
			switch( m_ownerType )
			{
				case OwnerType.Project:
					FormMain.Instance.NewBookmarkProject( m_projectInfo, name, urlMemoryStream );
					break;

				case OwnerType.Company:
					FormMain.Instance.NewBookmarkCompany( m_companyInfo, name, urlMemoryStream );
					break;

				case OwnerType.Contact:
					FormMain.Instance.NewBookmarkContact( m_contactInfo, name, urlMemoryStream );
					break;

				default:
					FormMain.Instance.NewBookmarkGeneral( name, urlMemoryStream );
					break;
			}
		}

		// ---------------- Handle object saved and deleted

		public override void OnObjectSaved( object obj )
		{
			// Notices for anything other than a Bookmark are ignored.
			Bookmark bookmark = obj as Bookmark;

			if( bookmark == null )
				return;

			if( BookmarkList != null )
			{
				BookmarkInfo info = BookmarkList.GetItem( bookmark.Id );
				if( info != null )
				{
					// A category change moves the row to another tree node, so the whole list and
					// tree are rebuilt. Otherwise the row is updated in place and only the
					// bindings are refreshed.
					bool moved = bookmark.Category != info.Category;
					info.OnObjectSaved( bookmark );
					if( moved )
					{
						Task ignoredMoved = BindUIAsync();
					}
					else
					{
						bindList.ResetBindings( false );
					}

					return;
				}
			}

			// Reached when the saved bookmark is not in the list, such as a newly created one, or
			// when no list is loaded yet. A full reload decides whether it belongs here.
			Task ignored = BindUIAsync();
		}

		public override void OnObjectDeleted( object sender, Type type, Guid id, object obj )
		{
			// Deletions started by this control are skipped because Delete reloads on its own.
			if( object.ReferenceEquals( sender, this ) )
				return;

			if( BookmarkList == null )
				return;

			if( type == typeof( Bookmark ) )
			{
				if( !sender.Equals( this ) )
				{
					Task ignored = BindUIAsync();
				}
			}
			else if( type == typeof( Project ) || type == typeof( Company ) || type == typeof( Contact ) )
			{
				// A reload is needed only if some bookmark belonged to the deleted project,
				// company or contact. The break limits it to one reload.
				foreach( BookmarkInfo info in BookmarkList )
				{
					if( info.OwnerId == id )
					{
						Task ignored = BindUIAsync();
						break;
					}
				}
			}
		}

		// ---------------- SetUpGridColumns

		private void SetUpGridColumns()
		{
			// The columns are added between BeginInit and EndInit so the grid is set up in one
			// pass.
			grid.BeginInit();

			colOwnerType = grid.AddAutoFilterMultiValueSortItemColumn( BookmarkInfo.OwnerTypeSortProperty, true );
			colOwner = grid.AddAutoFilterStringColumn( BookmarkInfo.OwnerProperty, true, true );
			colName = grid.AddAutoFilterSortValueItemColumn( BookmarkInfo.NameProperty, true );
			colUrl = grid.AddAutoFilterLinkColumn( BookmarkInfo.UrlProperty ); // _150129
			colTags = grid.AddAutoFilterTagsValueItemColumn( BookmarkInfo.TagsProperty, true ); // _151004
			colNotes = grid.AddAutoFilterStringColumn( BookmarkInfo.NotesProperty, true, true );
			colNotes.Visible = false; // set to false here to prevent csv export from getting its visibility false
			grid.AddBlankFillColumn();

			// AutoGenerateColumns is turned off before the data source is assigned, so only the
			// columns defined above appear.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;

			grid.EndInit();
		}

		private void RemoveOwnerColumns()
		{
			var columns = grid.Columns;
			// The Contains checks let the typed BindUI methods call this again after the columns
			// are already gone.
			if( columns.Contains( colOwnerType ) )
				grid.Columns.Remove( colOwnerType );
			if( columns.Contains( colOwner ) )
				grid.Columns.Remove( colOwner );
		}

		// ---------------- SaveGridSettings

		internal void SaveGridSettings()
		{
			// Does nothing when no grid manager is set.
			Grid.Manager?.SaveSettings(grid);
		}

		// ---------------- Menus

		private void SetUpContextMenu()
		{
			SetUpContextMenuNew();

			var menu = new ContextMenuStrip();
			var items = menu.Items;

			// The context menu mirrors the visible toolbar buttons and their handlers. With no
			// owner set, New becomes a submenu of the owner types.
			if( btnNew.Visible )
			{
				if( m_ownerType.HasValue )
				{
					switch( m_ownerType.Value )
					{
						case OwnerType.General:
							items.Add( btnNew, toolTip, NewGeneralBookmark );
							break;

						case OwnerType.Project:
							items.Add( btnNew, toolTip, NewProjectBookmark );
							break;

						case OwnerType.Company:
							items.Add( btnNew, toolTip, NewCompanyBookmark );
							break;

						case OwnerType.Contact:
							items.Add( btnNew, toolTip, NewContactBookmark );
							break;
					}
				}
				else
					items.Add( btnNew, toolTip, menuNew.Items );
			}

			if( btnEdit.Visible )
				items.Add( btnEdit, toolTip, Edit );
			if( btnDelete.Visible )
				items.Add( btnDelete, toolTip, Delete );
			if( btnReload.Visible )
			{
				// A separator sets Reload apart from the editing actions.
				items.Add( "-" );
				items.Add( btnReload, toolTip, Reload );
			}

			// A menu is attached only when at least one action is available.
			if( items.Count > 0 )
				grid.ContextMenuStrip = menu;
		}

		private void SetUpContextMenuNew()
		{
			var items = menuNew.Items;
			// Returns early when the menu already has items, so calling this again does not
			// duplicate entries.
			if( items.Count > 0 )
				return;

			items.Add( OwnerType.General.GetFriendlyName(), NewGeneralBookmark );
			items.Add( OwnerType.Company.GetFriendlyName(), NewCompanyBookmark );
			items.Add( OwnerType.Contact.GetFriendlyName(), NewContactBookmark );
			items.Add( OwnerType.Project.GetFriendlyName(), NewProjectBookmark );
		}

		#region VS Generated Code
		// ---------------- Member Variables

		/// <summary>
		/// Valid only with OwnerId specified.
		/// </summary>
		private OwnerType? m_ownerType;
		/// <summary>
		/// Valid only if OwnerType is something else than General.
		/// </summary>
		private Guid m_ownerId;

		/// <summary>
		/// Set only by the typed BindUI methods. While null, the matching New handler shows a
		/// selection dialog.
		/// </summary>
		private IProjectInfo m_projectInfo = null;
		private ICompanyInfo m_companyInfo = null;
		private IContactInfo m_contactInfo = null;

		private DataGridViewAutoFilterMultiValueSortItemColumn colOwnerType;
		private DataGridViewAutoFilterStringColumn colOwner;
		private DataGridViewAutoFilterSortValueItemColumn colName;
		private DataGridViewAutoFilterLinkColumn colUrl;
		private DataGridViewAutoFilterTagsValueItemColumn colTags; // _151004
		private DataGridViewAutoFilterStringColumn colNotes;

		private Panel pnlMain;
		private ToolTip toolTip;
		public BindingSource bindList;
		public BtnLightweight btnReload;
		public BtnLightweight btnDelete;
		public BtnLightweight btnEdit;
		public BtnDropDown btnNew;
		public LblLabel lblSpacer2;
		public LblLabel lblSpacer1;
		private ChkLightweight chkShowProjectBookmarks;
		private ChkLightweight chkShowCompanyBookmarks;
		private ChkLightweight chkShowContactBookmarks;
		public LblLabel lblSpacer3;
		private ChkLightweight chkShowGeneralBookmarks;
		private ContextMenuStrip menuNew;
		private GridFooter gridFooter;
		private Panel pnlTop;
		private SearchBox searchBox;
		private ChkLightweight chkShowTree;
		private Panel pnlMainSplit;
		private SpltContainer splitTree;
		public CtlCategoryTree ctlCategoryTree;
		private Grid grid;
		private CtlFilesDropTarget ctlFilesDropTarget;

		// ---------------- Dispose

		protected override void Dispose( bool disposing )
		{
			// components owns the designer-created menu, binding source and tooltip.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		// ---------------- Windows Form Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Designer layout. It wires the grid clicks, the owner-type toggles to the Apply*Filter
		/// handlers and the toolbar buttons. The New button gets no Click handler here; it opens
		/// menuNew until a bind with an owner replaces that menu.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlMainSplit = new System.Windows.Forms.Panel();
			this.splitTree = new System.Windows.Forms.SpltContainer();
			this.ctlCategoryTree = new Dravidor.Windows.Csla.CtlCategoryTree();
			this.grid = new Dravidor.Windows.Grid();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.ctlFilesDropTarget = new Dravidor.Windows.CtlFilesDropTarget();
			this.lblSpacer3 = new System.Windows.Forms.LblLabel();
			this.chkShowTree = new System.Windows.Forms.ChkLightweight();
			this.searchBox = new Dravidor.Windows.SearchBox();
			this.chkShowProjectBookmarks = new System.Windows.Forms.ChkLightweight();
			this.chkShowContactBookmarks = new System.Windows.Forms.ChkLightweight();
			this.chkShowCompanyBookmarks = new System.Windows.Forms.ChkLightweight();
			this.chkShowGeneralBookmarks = new System.Windows.Forms.ChkLightweight();
			this.lblSpacer2 = new System.Windows.Forms.LblLabel();
			this.btnReload = new System.Windows.Forms.BtnLightweight();
			this.lblSpacer1 = new System.Windows.Forms.LblLabel();
			this.btnDelete = new System.Windows.Forms.BtnLightweight();
			this.btnEdit = new System.Windows.Forms.BtnLightweight();
			this.btnNew = new System.Windows.Forms.BtnDropDown();
			this.menuNew = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.gridFooter = new Dravidor.Windows.GridFooter();
			this.bindList = new System.Windows.Forms.BindingSource(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pnlMain.SuspendLayout();
			this.pnlMainSplit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitTree)).BeginInit();
			this.splitTree.Panel1.SuspendLayout();
			this.splitTree.Panel2.SuspendLayout();
			this.splitTree.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlMainSplit);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Controls.Add(this.gridFooter);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(800, 600);
			this.pnlMain.TabIndex = 1;
			// 
			// pnlMainSplit
			// 
			this.pnlMainSplit.Controls.Add(this.splitTree);
			this.pnlMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMainSplit.Location = new System.Drawing.Point(0, 29);
			this.pnlMainSplit.Name = "pnlMainSplit";
			this.pnlMainSplit.Padding = new System.Windows.Forms.Padding(6, 3, 6, 0);
			this.pnlMainSplit.Size = new System.Drawing.Size(800, 548);
			this.pnlMainSplit.TabIndex = 3;
			// 
			// splitTree
			// 
			this.splitTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitTree.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitTree.Location = new System.Drawing.Point(6, 3);
			this.splitTree.Name = "splitTree";
			// 
			// splitTree.Panel1
			// 
			this.splitTree.Panel1.Controls.Add(this.ctlCategoryTree);
			// 
			// splitTree.Panel2
			// 
			this.splitTree.Panel2.Controls.Add(this.grid);
			this.splitTree.Size = new System.Drawing.Size(788, 545);
			this.splitTree.SplitterDistance = 230;
			this.splitTree.TabIndex = 1;
			// 
			// ctlCategoryTree
			// 
			this.ctlCategoryTree.CtlBreadcrumb = null;
			this.ctlCategoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlCategoryTree.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlCategoryTree.Location = new System.Drawing.Point(0, 0);
			this.ctlCategoryTree.Name = "ctlCategoryTree";
			this.ctlCategoryTree.Size = new System.Drawing.Size(230, 545);
			this.ctlCategoryTree.TabIndex = 2;
			// 
			// grid
			// 
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(554, 545);
			this.grid.TabIndex = 0;
			this.grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellContentClick);
			this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.ctlFilesDropTarget);
			this.pnlTop.Controls.Add(this.lblSpacer3);
			this.pnlTop.Controls.Add(this.chkShowTree);
			this.pnlTop.Controls.Add(this.searchBox);
			this.pnlTop.Controls.Add(this.chkShowProjectBookmarks);
			this.pnlTop.Controls.Add(this.chkShowContactBookmarks);
			this.pnlTop.Controls.Add(this.chkShowCompanyBookmarks);
			this.pnlTop.Controls.Add(this.chkShowGeneralBookmarks);
			this.pnlTop.Controls.Add(this.lblSpacer2);
			this.pnlTop.Controls.Add(this.btnReload);
			this.pnlTop.Controls.Add(this.lblSpacer1);
			this.pnlTop.Controls.Add(this.btnDelete);
			this.pnlTop.Controls.Add(this.btnEdit);
			this.pnlTop.Controls.Add(this.btnNew);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
			this.pnlTop.Size = new System.Drawing.Size(800, 29);
			this.pnlTop.TabIndex = 0;
			// 
			// ctlFilesDropTarget
			// 
			this.ctlFilesDropTarget.AutoSize = true;
			this.ctlFilesDropTarget.Dock = System.Windows.Forms.DockStyle.Right;
			this.ctlFilesDropTarget.Location = new System.Drawing.Point(440, 6);
			this.ctlFilesDropTarget.MinimumSize = new System.Drawing.Size(0, 23);
			this.ctlFilesDropTarget.Name = "ctlFilesDropTarget";
			this.ctlFilesDropTarget.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.ctlFilesDropTarget.Size = new System.Drawing.Size(94, 23);
			this.ctlFilesDropTarget.TabIndex = 10;
			this.ctlFilesDropTarget.Text = "Drop URLs here";
			// 
			// lblSpacer3
			// 
			this.lblSpacer3.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblSpacer3.Location = new System.Drawing.Point(534, 6);
			this.lblSpacer3.Name = "lblSpacer3";
			this.lblSpacer3.Size = new System.Drawing.Size(6, 23);
			this.lblSpacer3.TabIndex = 11;
			// 
			// chkShowTree
			// 
			this.chkShowTree.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowTree.Checked = true;
			this.chkShowTree.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowTree.Dock = System.Windows.Forms.DockStyle.Right;
			this.chkShowTree.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TreeView16;
			this.chkShowTree.Location = new System.Drawing.Point(540, 6);
			this.chkShowTree.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowTree.Name = "chkShowTree";
			this.chkShowTree.Size = new System.Drawing.Size(23, 23);
			this.chkShowTree.TabIndex = 12;
			this.toolTip.SetToolTip(this.chkShowTree, "Show tree view");
			this.chkShowTree.UseVisualStyleBackColor = false;
			this.chkShowTree.CheckedChanged += new System.EventHandler(this.OnShowTreeCheckedChanged);
			// 
			// searchBox
			// 
			this.searchBox.BackColor = System.Drawing.Color.Transparent;
			this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.searchBox.Location = new System.Drawing.Point(563, 6);
			this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new System.Drawing.Size(231, 23);
			this.searchBox.TabIndex = 100;
			// 
			// chkShowProjectBookmarks
			// 
			this.chkShowProjectBookmarks.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowProjectBookmarks.Checked = true;
			this.chkShowProjectBookmarks.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowProjectBookmarks.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkShowProjectBookmarks.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Project16;
			this.chkShowProjectBookmarks.Location = new System.Drawing.Point(179, 6);
			this.chkShowProjectBookmarks.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowProjectBookmarks.Name = "chkShowProjectBookmarks";
			this.chkShowProjectBookmarks.Size = new System.Drawing.Size(23, 23);
			this.chkShowProjectBookmarks.TabIndex = 9;
			this.toolTip.SetToolTip(this.chkShowProjectBookmarks, "Show project bookmarks");
			this.chkShowProjectBookmarks.CheckedChanged += new System.EventHandler(this.ApplyProjectFilter);
			// 
			// chkShowContactBookmarks
			// 
			this.chkShowContactBookmarks.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowContactBookmarks.Checked = true;
			this.chkShowContactBookmarks.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowContactBookmarks.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkShowContactBookmarks.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Contact16;
			this.chkShowContactBookmarks.Location = new System.Drawing.Point(156, 6);
			this.chkShowContactBookmarks.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowContactBookmarks.Name = "chkShowContactBookmarks";
			this.chkShowContactBookmarks.Size = new System.Drawing.Size(23, 23);
			this.chkShowContactBookmarks.TabIndex = 8;
			this.toolTip.SetToolTip(this.chkShowContactBookmarks, "Show contact bookmarks");
			this.chkShowContactBookmarks.CheckedChanged += new System.EventHandler(this.ApplyContactFilter);
			// 
			// chkShowCompanyBookmarks
			// 
			this.chkShowCompanyBookmarks.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowCompanyBookmarks.Checked = true;
			this.chkShowCompanyBookmarks.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowCompanyBookmarks.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkShowCompanyBookmarks.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Company16;
			this.chkShowCompanyBookmarks.Location = new System.Drawing.Point(133, 6);
			this.chkShowCompanyBookmarks.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowCompanyBookmarks.Name = "chkShowCompanyBookmarks";
			this.chkShowCompanyBookmarks.Size = new System.Drawing.Size(23, 23);
			this.chkShowCompanyBookmarks.TabIndex = 7;
			this.toolTip.SetToolTip(this.chkShowCompanyBookmarks, "Show company bookmarks");
			this.chkShowCompanyBookmarks.CheckedChanged += new System.EventHandler(this.ApplyCompanyFilter);
			// 
			// chkShowGeneralBookmarks
			// 
			this.chkShowGeneralBookmarks.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowGeneralBookmarks.Checked = true;
			this.chkShowGeneralBookmarks.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowGeneralBookmarks.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkShowGeneralBookmarks.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Star5Point16;
			this.chkShowGeneralBookmarks.Location = new System.Drawing.Point(110, 6);
			this.chkShowGeneralBookmarks.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowGeneralBookmarks.Name = "chkShowGeneralBookmarks";
			this.chkShowGeneralBookmarks.Size = new System.Drawing.Size(23, 23);
			this.chkShowGeneralBookmarks.TabIndex = 6;
			this.toolTip.SetToolTip(this.chkShowGeneralBookmarks, "Show general bookmarks");
			this.chkShowGeneralBookmarks.CheckedChanged += new System.EventHandler(this.ApplyGeneralFilter);
			// 
			// lblSpacer2
			// 
			this.lblSpacer2.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSpacer2.Location = new System.Drawing.Point(104, 6);
			this.lblSpacer2.Name = "lblSpacer2";
			this.lblSpacer2.Size = new System.Drawing.Size(6, 23);
			this.lblSpacer2.TabIndex = 5;
			// 
			// btnReload
			// 
			this.btnReload.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnReload.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
			this.btnReload.IsLightweight = true;
			this.btnReload.Location = new System.Drawing.Point(81, 6);
			this.btnReload.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.btnReload.Name = "btnReload";
			this.btnReload.Size = new System.Drawing.Size(23, 23);
			this.btnReload.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnReload, "Reload from database");
			this.btnReload.Click += new System.EventHandler(this.Reload);
			// 
			// lblSpacer1
			// 
			this.lblSpacer1.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSpacer1.Location = new System.Drawing.Point(75, 6);
			this.lblSpacer1.Name = "lblSpacer1";
			this.lblSpacer1.Size = new System.Drawing.Size(6, 23);
			this.lblSpacer1.TabIndex = 3;
			// 
			// btnDelete
			// 
			this.btnDelete.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
			this.btnDelete.IsLightweight = true;
			this.btnDelete.Location = new System.Drawing.Point(52, 6);
			this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(23, 23);
			this.btnDelete.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnDelete, "Delete");
			this.btnDelete.Click += new System.EventHandler(this.Delete);
			// 
			// btnEdit
			// 
			this.btnEdit.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnEdit.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
			this.btnEdit.IsLightweight = true;
			this.btnEdit.Location = new System.Drawing.Point(29, 6);
			this.btnEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(23, 23);
			this.btnEdit.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnEdit, "Edit");
			this.btnEdit.Click += new System.EventHandler(this.Edit);
			// 
			// btnNew
			// 
			this.btnNew.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnNew.DropDownMenu = this.menuNew;
			this.btnNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
			this.btnNew.IsLightweight = true;
			this.btnNew.Location = new System.Drawing.Point(6, 6);
			this.btnNew.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(23, 23);
			this.btnNew.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnNew, "New");
			// 
			// menuNew
			// 
			this.menuNew.Name = "contextMenuStrip1";
			this.menuNew.Size = new System.Drawing.Size(61, 4);
			// 
			// gridFooter
			// 
			this.gridFooter.BindingSource = this.bindList;
			this.gridFooter.DataGridView = this.grid;
			this.gridFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.gridFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.gridFooter.Location = new System.Drawing.Point(0, 577);
			this.gridFooter.Name = "gridFooter";
			this.gridFooter.Size = new System.Drawing.Size(800, 23);
			this.gridFooter.TabIndex = 1;
			this.gridFooter.Total = 0;
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.BookmarkInfo);
			// 
			// CtlBookmarkList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMain);
			this.Name = "CtlBookmarkList";
			this.Size = new System.Drawing.Size(800, 600);
			this.pnlMain.ResumeLayout(false);
			this.pnlMainSplit.ResumeLayout(false);
			this.splitTree.Panel1.ResumeLayout(false);
			this.splitTree.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitTree)).EndInit();
			this.splitTree.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
