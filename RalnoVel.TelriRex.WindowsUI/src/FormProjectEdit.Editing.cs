/*
 * Edits one Project business object inside a docked form. TryLoadProjectAsync fetches it by m_id
 * into BusinessObject. BindUI opens an edit on it and binds it and its child collections to
 * BindingSources, several of them owned by child controls. RebindUIAsync later closes that edit:
 * it unbinds every source, then either applies and saves or cancels, and rebinds if asked to or if
 * the save failed. Event handlers change the current Project directly: the two drawing title lists
 * (with sort views kept in m_sortedDrawingTitles3/4), related companies, extended data, and titles
 * or types copied from defaults the user picks in a selection dialog.
 */
namespace RalnoVel.TelriRex.WindowsUI
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Threading.Tasks;

	using RalnoVel.TelriRex.Business;
	using RalnoVel.TelriRex.WindowsUI.Properties;

	using Dravidor.Business;
	using Dravidor.Business.Csla;
	using Dravidor.Cooperative.Business;
	using Dravidor.Windows;

	public partial class FormProjectEdit : FormDockBaseEdit
    {
        protected override void SetIcon()
        {
        	this.SetIcon( Resources.Project16 );
        }

		/// <summary>
		/// Picks the help topic from the selected tab, and returns null when the selected tab is
		/// none of those listed. Both drawing title lists share one tab, so either list gives
		/// "drawing-titles-3-and-4".
		/// </summary>
		public override string HelpKeyword
		{
			// override to make tab relevant
			
			get
			{
				TabPage page = tabs.SelectedTab;

				if (page == tabProject)
					return "project-project";
				else if (page == tabExtendedData)
					return "project-extended-data";
				else if (page == tabDrawingTitles)
					return "drawing-titles-3-and-4";
				else if (page == tabDrawingTypes)
					return "drawing-types";
				else if (page == tabDrawingRevision)
					return "configuration-drawings-and-revisions";
				else if (page == tabIssuesOut)
					return "project-issues-out";
				else if (page == tabOperators)
					return "configuration-operators";
				else if (page == tabOtherFolders)
					return "project-other-folders";
				else if (page == tabStatusDescriptions)
					return "status-descriptions";
					
				else return null;
			}
		}
		
 		/// <summary>
 		/// On failure the message is shown and BusinessObject is not assigned, so Project may stay
 		/// null; BindUI then binds bindObject to the Project type instead of an instance.
 		/// </summary>
 		private async Task TryLoadProjectAsync()
 		{
			try
			{
				Project project = await Project.GetProjectAsync( m_id );
		       	BusinessObject = project;
			}
			catch (Exception ex)
			{
				UIHelper.ShowLoadFailedMessage( StringsBiz.Project, ex );
			}	
		}
		
        /// <summary>
        /// Uses an "as" cast, so this is null whenever BusinessObject is unset or holds something
        /// other than a Project.
        /// </summary>
        public Project Project
        {
	        get { return BusinessObject as Project; }
        }
        
		/// <summary>
		/// These properties expose BindingSources owned by child controls, so RebindUIAsync can
		/// switch off their events, unbind them and reset them together with this form's own
		/// sources.
		/// </summary>
		private BindingSource bindDrawingNameFormat
		{
			get {return ctlDrawingNameFormat.bindDrawingNameFormat;}
		}
		
		private BindingSource bindDrawingPlotNameFormat
		{
			get {return ctlDrawingPlotNameFormat.bindDrawingPlotNameFormat;}
		}

		private BindingSource bindTagsNotes
		{
			get {return ctlTagsNotesEdit.bindObject;}
		}

		private BindingSource bindExtendedData
		{
			get {return ctlExtendedDataEdit.bindObject;}
		}

		private BindingSource bindFolder
		{
			get {return ctlFolder.bindObject;}
		}

		private BindingSource bindServerFolder
		{
			get {return ctlServerFolder.bindObject;}
		}

		private BindingSource bindStandardsFolder
		{
			get {return ctlStandardsFolder.bindObject;}
		}

		private BindingSource bindOutIssueAdviceOutlookTemplate
		{
			get {return ctlOutIssueAdviceOutlookTemplate.bindObject;}
		}

		private BindingSource bindExcludedContacts
		{
			get {return ctlExcludedContactsEdit.bindList;}
		}

		private BindingSource bindSites
		{
			get {return ctlSitesEdit.bindSites;}
		}

		private BindingSource bindAuthorisations
		{
			get {return ctlAuthorisationsEdit.bindAuthorisations;}
		}

		/// <summary>
		/// Does nothing in the designer. With no project, binding to the type gives the controls a
		/// schema without data. With a project, it opens one edit that RebindUIAsync closes with
		/// ApplyEdit or CancelEdit.
		/// </summary>
		private void BindUI()
		{
            if (DesignMode)
            	return;
            
            Project project = Project;
            
            if (project == null)
            	bindObject.DataSource = typeof(Project);

            else
            {
				// The edit starts before any source is bound, so every change made through the
				// controls falls inside it and CancelEdit can roll it back.
				project.BeginEdit();
				
	            bindObject.DataSource = project;
				bindDrawingNameFormat.DataSource = project.DrawingNameFormat;
				bindDrawingPlotNameFormat.DataSource = project.DrawingPlotNameFormat;
				bindRelatedCompanies.DataSource = project.RelatedCompanies;
				bindSites.DataSource = project.Sites;
				bindAuthorisations.DataSource = project.Authorisations;
				
				// The sort views returned here are kept so that MoveDrawingTitle and
				// SortDrawingTitles can refresh them after reordering the underlying lists.
				m_sortedDrawingTitles3 = bindDrawingTitles3.BindUISortOrderList( project.DrawingTitles3 );
				m_sortedDrawingTitles4 = bindDrawingTitles4.BindUISortOrderList( project.DrawingTitles4 );
				
				ctlFolder.BindUI( project.Folder );
				ctlServerFolder.BindUI( project.ServerFolder );
				ctlStandardsFolder.BindUI( project.StandardsFolder );
				
				ctlExcludedContactsEdit.BindUI( project.ExcludedContacts );
				ctlTagsNotesEdit.BindUI( project.TagsNotes );
	            ctlDrawingTypesEdit.BindUI( project.DrawingTypes );
	            ctlOutIssueAdviceOutlookTemplate.BindUI( project.OutIssueAdviceOutlookTemplate );
 
				// Shows and binds the extended data editor only when the project has extended
				// data.
				SetUpExtendedData();
				
				AuthorisationHelperUI.ApplyCanEdit(
					project,
					pnlProject,
					pnlExtendedData, splitDrawingTitles,
					pnlDrawingTypes, pnlDrawingRevision,
					pnlIssuesOut, pnlOperators, pnlOtherFolders,
					pnlStatusDescriptions,
					ctlAuthorisationsEdit,
					pnlInfo );
            }
		}
		
		/// <summary>
		/// The combo is disabled while the list loads and re-enabled in finally, so it is usable
		/// again even if loading throws. InsertCompanyNone adds a no-company entry before the list
		/// is bound.
		/// </summary>
		private async Task TryLoadCompanyListAsync()
		{
			cboCompany.Enabled = false;
			try
			{
				CompanyList companies = await CompanyList.GetListAsync( true );
				companies.InsertCompanyNone();
				cboCompany.SuspendBindingsAndSetDataSource( companies ); 
			}
			catch (Exception ex)
			{
				FormMessage.ShowError( ex );
			}
			finally
			{
				cboCompany.Enabled = true;
	        }
		}
		
		/// <summary>
		/// Same pattern as the company list, but with no extra empty entry added.
		/// </summary>
		private async Task TryLoadOutIssueAdviceTemplateListAsync()
		{
			cboOutIssueAdviceTemplate.Enabled = false;
			try
			{
				OutIssueAdviceTemplateList templates = await OutIssueAdviceTemplateList.GetListAsync();
				cboOutIssueAdviceTemplate.SuspendBindingsAndSetDataSource( templates ); 
			}
			catch (Exception ex)
			{
				FormMessage.ShowError( ex );
			}
			finally
			{
				cboOutIssueAdviceTemplate.Enabled = true;
	        }
		}

		/// <summary>
		/// Returns true when the save succeeded or the cancel ran, and false when SaveAsync threw.
		/// The steps run in order: switch off list change events on every source, unbind all
		/// sources, apply and save or cancel, then in finally rebind if needed, switch events back
		/// on, reset bindings and call AfterRebindUI.
		/// </summary>
		protected override async Task<bool> RebindUIAsync( bool saveObject, bool rebind )
		{
			BeforeRebindUI( saveObject );
			
			Boolean operationCompleted = false;
            
            // Events stay off while sources are detached, so bound grids and controls are not
            // refreshed halfway through the teardown.
            bindObject.RaiseListChangedEvents = false;
            bindDrawingNameFormat.RaiseListChangedEvents = false;
            bindDrawingPlotNameFormat.RaiseListChangedEvents = false;
			bindDrawingTitles3.RaiseListChangedEvents = false;
			bindDrawingTitles4.RaiseListChangedEvents = false;
			bindDrawingTypes.RaiseListChangedEvents = false;
			bindBorderFileName.RaiseListChangedEvents = false;
			bindSitePlotSettings.RaiseListChangedEvents = false;
            bindTagsNotes.RaiseListChangedEvents = false;
            bindExtendedData.RaiseListChangedEvents = false;
            bindRelatedCompanies.RaiseListChangedEvents = false;
            bindExcludedContacts.RaiseListChangedEvents = false;
            bindFolder.RaiseListChangedEvents = false;
            bindServerFolder.RaiseListChangedEvents = false;
            bindStandardsFolder.RaiseListChangedEvents = false;
            bindOutIssueAdviceOutlookTemplate.RaiseListChangedEvents = false;
            bindSites.RaiseListChangedEvents = false;
            bindAuthorisations.RaiseListChangedEvents = false;
			ctlExtendedDataEdit.SetRaiseListChangedEvents( false );
            
            try
            {
				// Child sources are unbound first and bindObject, the root, last; a newly added
				// source belongs in this list before bindObject.
				ctlExtendedDataEdit.UnbindBindingSources( saveObject );
            	bindAuthorisations.Unbind( saveObject );
            	bindSites.Unbind( saveObject );
            	bindOutIssueAdviceOutlookTemplate.Unbind( saveObject );
            	bindDrawingNameFormat.Unbind( saveObject );
            	bindDrawingPlotNameFormat.Unbind( saveObject );
            	bindDrawingTitles3.Unbind( saveObject );
            	bindDrawingTitles4.Unbind( saveObject );
            	bindBorderFileName.Unbind( saveObject );
            	bindSitePlotSettings.Unbind( saveObject );
            	bindDrawingTypes.Unbind( saveObject );
            	bindTagsNotes.Unbind( saveObject );
            	bindExtendedData.Unbind( saveObject );
            	bindExcludedContacts.Unbind( saveObject );
            	bindRelatedCompanies.Unbind( saveObject );
            	bindFolder.Unbind( saveObject );
            	bindServerFolder.Unbind( saveObject );
            	bindStandardsFolder.Unbind( saveObject );
				bindObject.Unbind( saveObject );
				
				Project project = Project;
										
				if (saveObject)
				{
					// Commits the edit opened by BindUI's BeginEdit before the object is saved.
					project.ApplyEdit();
					
			        try
			        {
						// The object returned by SaveAsync becomes BusinessObject, so Project,
						// BindUI and later calls all work on the saved object.
						project = await project.SaveAsync();
						BusinessObject = project;
						// Other listeners are told of the save, and the project joins the main
						// form's recent list only when a main form exists.
						ObjectEventHelper.Instance.OnObjectSaved( this, project );
						
						if (FormMain.InstanceExists)
							FormMain.Instance.AddRecentProject( project.Id );
							
						operationCompleted = true;
			        }
			        catch (Exception ex)
			        {
						// operationCompleted stays false and BusinessObject still holds the
						// unsaved project. The finally block then calls BindUI, which opens a new
						// edit on it, so the user's values stay on screen.
						FormMessage.ShowError( ex );
			        }
				}
				else
				{
					// Rolls back every change made since BindUI's BeginEdit.
					project.CancelEdit();
					operationCompleted = true;
				}
            }
			finally
			{
				// A failed save forces a rebind even when rebind is false. A successful save or
				// cancel with rebind false leaves the sources unbound.
				if (rebind || !operationCompleted)
	            	BindUI();
	            
				// Events come back on only after BindUI, so the ResetBindings calls below refresh
				// each control once with the new data sources.
				bindObject.RaiseListChangedEvents = true;
				bindDrawingNameFormat.RaiseListChangedEvents = true;
				bindDrawingPlotNameFormat.RaiseListChangedEvents = true;
				bindDrawingTitles3.RaiseListChangedEvents = true;
				bindDrawingTitles4.RaiseListChangedEvents = true;
				bindDrawingTypes.RaiseListChangedEvents = true;
				bindBorderFileName.RaiseListChangedEvents = true;
				bindSitePlotSettings.RaiseListChangedEvents = true;
				bindTagsNotes.RaiseListChangedEvents = true;
				bindExtendedData.RaiseListChangedEvents = true;
				bindRelatedCompanies.RaiseListChangedEvents = true;
				bindExcludedContacts.RaiseListChangedEvents = true;
				bindFolder.RaiseListChangedEvents = true;
				bindServerFolder.RaiseListChangedEvents = true;
				bindStandardsFolder.RaiseListChangedEvents = true;
				bindOutIssueAdviceOutlookTemplate.RaiseListChangedEvents = true;
				bindSites.RaiseListChangedEvents = true;
				bindAuthorisations.RaiseListChangedEvents = true;
				ctlExtendedDataEdit.SetRaiseListChangedEvents( true );
	            
	            if (rebind || !operationCompleted)
	            {
					// ResetBindings(false) tells bound controls that values changed but the schema
					// did not.
					bindObject.ResetBindings( false );

					bindDrawingNameFormat.ResetBindings( false );
					bindDrawingPlotNameFormat.ResetBindings( false );
					bindDrawingTitles3.ResetBindings( false );
					bindDrawingTitles4.ResetBindings( false );
					bindDrawingTypes.ResetBindings( false );
					bindBorderFileName.ResetBindings( false );
					bindSitePlotSettings.ResetBindings( false );
		            bindTagsNotes.ResetBindings( false );
		            bindExtendedData.ResetBindings( false );
		            bindRelatedCompanies.ResetBindings( false );
		            bindExcludedContacts.ResetBindings( false );
		            bindFolder.ResetBindings( false );
		            bindServerFolder.ResetBindings( false );
		            bindStandardsFolder.ResetBindings( false );
			        bindOutIssueAdviceOutlookTemplate.ResetBindings( false );
					bindSites.ResetBindings( false );
					bindAuthorisations.ResetBindings( false );
					ctlExtendedDataEdit.ResetBindingSources();
	            }
				
				AfterRebindUI( saveObject, operationCompleted );
			}

            return operationCompleted;
        }

		/// <summary>
		/// Runs on the UI thread. Success shows a timed status message, and failure shows an error
		/// dialog.
		/// </summary>
		private void CreateProjectFolder(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Project.CreateFolder();
				CtlStatus.SetStatusAndTimeOutAndHideProgressSpinner( StringsCtw.FolderCreatedSuccessfully );
			}
			catch (Exception x)
			{
	            FormMessage.ShowError( x );
	        }
		}

		/// <summary>
		/// The copy runs on the thread pool so the form stays responsive while the spinner shows.
		/// The project is read into a local first, so the lambda does not read the form's property
		/// from the worker thread. On failure the spinner is cleared before the error is shown.
		/// </summary>
		private async void CopyProjectTemplateFolder(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Project project = Project;
				
				CtlStatus.SetStatusAndShowProgressSpinner( StringsBiz.Copying, true );
				await Task.Run(() => { project.CopyProjectTemplateFolder(); });
				CtlStatus.SetStatusAndTimeOutAndHideProgressSpinner( StringsBiz.CopyCompleted );
			}
			catch (Exception x)
			{
				CtlStatus.ClearStatusAndHideProgressSpinner();
				FormMessage.ShowError( x );
        	}
		}
		
		/// <summary>
		/// The dialog's Company is read back because the dialog may hold a different instance than
		/// the one passed in. If it is still new, nothing was saved and the method returns. The
		/// list is reloaded before CompanyId is set, so the combo bound to it already contains the
		/// new company.
		/// </summary>
		private async void NewCompany( object sender, EventArgs e )
		{
			Company company = Company.NewCompany();

			FormCompanyEdit form = new FormCompanyEdit( company );
			form.StartPosition = FormStartPosition.CenterParent;
			form.ShowDialog();
			
			company = form.Company;
			
			if (company.IsNew)
				return;
			
			await TryLoadCompanyListAsync();
			Project.CompanyId = company.Id;
		}
		
		/// <summary>
		/// The returned task is not awaited. TryLoadCompanyListAsync catches its own exceptions, so
		/// the task does not end faulted.
		/// </summary>
		private void RefreshCompanies( object sender, System.EventArgs e )
		{
			Task task = TryLoadCompanyListAsync();
		}
		
		private void GenerateServerDriveLabel( object sender, System.EventArgs e )
		{
			Project.GenerateServerDriveLabel();
		}
		
		private void GenerateProjectDriveLabel( object sender, System.EventArgs e )
		{
			Project.GenerateProjectDriveLabel();
		}

		private void GenerateStandardsDriveLabel( object sender, System.EventArgs e )
		{
			Project.GenerateStandardsDriveLabel();
		}
		
		#region Related companies
		
		/// <summary>
		/// The selection dialog starts from the project's own company. A selected company is added
		/// only when no related company with the same Id exists: picking A and B when A is already
		/// related adds only B. The grid is then reset once to show the additions.
		/// </summary>
		private void AddRelatedCompany( object sender, EventArgs e )
		{
			Project project = Project;
			
			FormCompanySelect form = new FormCompanySelect( project.CompanyId );
			form.StartPosition = FormStartPosition.CenterParent;
			
			if (form.ShowDialog( this ) != DialogResult.OK)
				return;
			
            foreach (CompanyInfo selectedCompany in form.SelectedCompanies)
            {
            	if (project.RelatedCompanies.GetProjectRelatedCompany( selectedCompany.Id ) == null)
                	project.RelatedCompanies.Add( selectedCompany ); 
            }

            bindRelatedCompanies.ResetBindings( false );
		}

		private void RemoveRelatedCompany( object sender, EventArgs e )
		{
			bindRelatedCompanies.RemoveSelectedRows( gridRelatedCompanies, true );
		}

		#endregion

		#region Extended Data

		private void AddExtendedData( object sender, EventArgs e )
		{
			Project.HasExtendedData = true;
			SetUpExtendedData();
		}

		private void RemoveExtendedData( object sender, EventArgs e )
		{
			Project.HasExtendedData = false;
			SetUpExtendedData();
		}

		/// <summary>
		/// The add button is enabled only without extended data and the remove button only with it.
		/// The editor is bound, with OnCurrentItemChanged as its callback, only when data is
		/// present; removing data just hides the editor.
		/// </summary>
		private void SetUpExtendedData()
		{
			bool hasExtendedData = Project.HasExtendedData;
			btnAddExtendedData.Enabled = !hasExtendedData;
			btnRemoveExtendedData.Enabled = hasExtendedData;
			ctlExtendedDataEdit.Visible = hasExtendedData;
			
			if (hasExtendedData)
				ctlExtendedDataEdit.BindUI( Project.ExtendedData, OnCurrentItemChanged );
		}

		#endregion
		
		#region Drawing Title
		
		/// <summary>
		/// Returns null when there is no current item or it is not a DrawingTitle.
		/// </summary>
		private static DrawingTitle GetCurrentDrawingTitle( BindingSource bindingSource )
		{
			return bindingSource.Current as DrawingTitle;
		}

		/// <summary>
		/// The focused control is validated first; if validation fails, no row is added.
		/// </summary>
		private void AddDrawingTitle3( object sender, EventArgs e )
		{
			if (!Validate())
				return;
				
			NewDrawingTitle( true );
		}

		private void AddDrawingTitle4( object sender, EventArgs e )
		{
			if (!Validate())
				return;
				
			NewDrawingTitle( false );
		}

		private void NewDrawingTitle( bool isDrawingTitles3 )
		{
			Grid grid = isDrawingTitles3 ? gridDrawingTitles3 : gridDrawingTitles4;
			BindingSource bindingSource = isDrawingTitles3 ? bindDrawingTitles3 : bindDrawingTitles4;
			
			// Mono's AddNew leaves the current row where it was (Windows' moves to the new item),
			// so the grid would edit that row.
			bindingSource.SetPosition(bindingSource.AddNew());
			
			// Puts the grid into edit mode on the newly positioned row and focuses its editing
			// control.
			grid.BeginEditAndFocusEditingControl( false );
		}

		private void DeleteDrawingTitle3( object sender, EventArgs e )
		{
			DeleteDrawingTitle( true );
		}

		private void DeleteDrawingTitle4( object sender, EventArgs e )
		{
			DeleteDrawingTitle( false );
		}

		/// <summary>
		/// Removes the grid's selected rows through the BindingSource that backs the chosen list.
		/// </summary>
		private void DeleteDrawingTitle( bool isDrawingTitles3 )
		{
			Grid grid = isDrawingTitles3 ? gridDrawingTitles3 : gridDrawingTitles4;
			BindingSource bindingSource = isDrawingTitles3 ? bindDrawingTitles3 : bindDrawingTitles4;

			bindingSource.RemoveSelectedRows( grid, true );
		}

		private void MoveUpDrawingTitle3( object sender, EventArgs e )
		{
			MoveDrawingTitle( true, true );
		}		

		private void MoveUpDrawingTitle4( object sender, EventArgs e )
		{
			MoveDrawingTitle( false, true );
		}		

		private void MoveDownDrawingTitle3( object sender, EventArgs e )
		{
			MoveDrawingTitle( true, false );
		}		

		private void MoveDownDrawingTitle4( object sender, EventArgs e )
		{
			MoveDrawingTitle( false, false );
		}		

		/// <summary>
		/// Reorders the business list, then refreshes its sort view and moves the source's position
		/// back onto the moved item so the selection follows it. For example, moving the item at
		/// position 2 up puts it at 1, and Position becomes IndexOf(current), which is 1.
		/// </summary>
		private void MoveDrawingTitle( bool isDrawingTitles3, bool moveUp )
		{
			Project project = Project;
			Grid grid = isDrawingTitles3 ? gridDrawingTitles3 : gridDrawingTitles4;
			BindingSource bindingSource = isDrawingTitles3 ? bindDrawingTitles3 : bindDrawingTitles4;
			DrawingTitles drawingTitles = isDrawingTitles3 ? project.DrawingTitles3 : project.DrawingTitles4;
			ISortable sorted = isDrawingTitles3 ? m_sortedDrawingTitles3 : m_sortedDrawingTitles4;
			DrawingTitle current = GetCurrentDrawingTitle( bindingSource );

			// With nothing selected there is nothing to move.
			if (current == null)
				return;
				
			if (moveUp)
				drawingTitles.MoveUp( current );
			
			else
				drawingTitles.MoveDown( current );

			SortAndRepositionDrawingTypes( sorted, bindingSource, current );
		}

		private void SortDrawingTitles3( object sender, EventArgs e )
		{
			SortDrawingTitles( true );
		}		

		private void SortDrawingTitles4( object sender, EventArgs e )
		{
			SortDrawingTitles( false );
		}		

		/// <summary>
		/// The current item is captured before sorting, so after SortAscending the selection
		/// follows that item to its new index instead of staying at the old one.
		/// </summary>
		private void SortDrawingTitles( bool isDrawingTitles3 )
		{
			Project project = Project;
			
			Grid grid = isDrawingTitles3 ? gridDrawingTitles3 : gridDrawingTitles4;
			BindingSource bindingSource = isDrawingTitles3 ? bindDrawingTitles3 : bindDrawingTitles4;
			DrawingTitles drawingTitles = isDrawingTitles3 ? project.DrawingTitles3 : project.DrawingTitles4;
			ISortable sorted = isDrawingTitles3 ? m_sortedDrawingTitles3 : m_sortedDrawingTitles4;
			DrawingTitle current = GetCurrentDrawingTitle( bindingSource );
			
			drawingTitles.SortAscending();
			SortAndRepositionDrawingTypes( sorted, bindingSource, current );
		}

		/// <summary>
		/// The sort view must be refreshed before IndexOf is called, otherwise the index would come
		/// from the old order.
		/// </summary>
		private static void SortAndRepositionDrawingTypes(
			ISortable sorted,
			BindingSource bindingSource,
			DrawingTitle current)
		{
			sorted.RefreshSort();
			bindingSource.Position = bindingSource.IndexOf( current );
		}
		
		#endregion

		#region Standard Drawing Titles
		
		/// <summary>
		/// Exceptions from fetching the defaults are caught here; errors inside the copy are
		/// handled by CopyStandardTitles itself.
		/// </summary>
		private void CopyStandardDrawingTitles3( object sender, LinkLabelLinkClickedEventArgs e )
		{
			try
			{
				DefaultDrawingTitles defaultDrawingTitles = DefaultDrawingTitles.GetDrawingTitles3();
				CopyStandardTitles( defaultDrawingTitles, Project.DrawingTitles3, bindDrawingTitles3 );
			}
			catch (Exception x)
			{
				FormMessage.ShowError( x );
			}
		}
		
		private void CopyStandardDrawingTitles4( object sender, LinkLabelLinkClickedEventArgs e )
		{
			try
			{
				DefaultDrawingTitles defaultDrawingTitles = DefaultDrawingTitles.GetDrawingTitles4();
				CopyStandardTitles( defaultDrawingTitles, Project.DrawingTitles4, bindDrawingTitles4 );
			}
			catch (Exception x)
			{
				FormMessage.ShowError( x );
			}
		}
		
		/// <summary>
		/// Shows the defaults in a selection dialog; cancelling adds nothing. Each selected title
		/// is added unless the project list already contains the same title text, and only the
		/// title is copied. The position moves to each new item, so the last one added ends up
		/// selected. Example: defaults A, B, C, the project has B, the user selects A and B, and
		/// only A is added.
		/// </summary>
		private void CopyStandardTitles(
			DefaultDrawingTitles defaultDrawingTitles,
			DrawingTitles projectDrawingTitles,
			BindingSource bindDrawingTitles)
		{
			try
			{
				var selectableDrawingTitles = new SelectableValues<DrawingTitle>();
				selectableDrawingTitles.AddRange( defaultDrawingTitles );
				
				FormSelectableValues form = new FormSelectableValues( StringsCtb.DrawingTitles, true );
				form.Icon = Resources.TelriRex;
				form.BindUI( selectableDrawingTitles );
				
				if (form.ShowDialog( this ) != DialogResult.OK)
					return;
				
				DrawingTitle[] selected = selectableDrawingTitles.GetSelectedValues();
				
				foreach (DrawingTitle drawingTitle in selected)
				{
					if (projectDrawingTitles.Contains( drawingTitle.Title ))
						continue;
						
					DrawingTitle newDrawingTitle = projectDrawingTitles.AddNew();
					newDrawingTitle.Title = drawingTitle.Title;

					bindDrawingTitles.SetPosition( newDrawingTitle );
				}
			}
			catch (Exception x)
			{
				FormMessage.ShowError( x );
			}
		}
		
		#endregion
		
		#region Drawing Types

		/// <summary>
		/// These sources belong to the drawing types editor and are exposed here so RebindUIAsync
		/// handles them with the rest.
		/// </summary>
		private BindingSource bindBorderFileName
		{
			get {return ctlDrawingTypesEdit.bindBorderFileName;}
		}

		private BindingSource bindSitePlotSettings
		{
			get {return ctlDrawingTypesEdit.bindSitePlotSettings;}
		}

		/// <summary>
		/// Shows the copy link in the drawing types editor and routes its click to this form's
		/// handler.
		/// </summary>
		private void SetUpDrawingTypes()
		{
			ctlDrawingTypesEdit.lnkCopyStandardDrawingTypes.Visible = true;
			ctlDrawingTypesEdit.lnkCopyStandardDrawingTypes.LinkClicked +=
				new LinkLabelLinkClickedEventHandler( CopyStandardDrawingTypes );
		}

		/// <summary>
		/// The panel stays disabled while the defaults load and the dialog is open. The finally
		/// block re-enables it even when the user cancels and the method returns early. Types are
		/// matched by Name to skip ones already in the project. AddNew receives the whole default
		/// type, and the position moves to each new item.
		/// </summary>
		private async void CopyStandardDrawingTypes( object sender, LinkLabelLinkClickedEventArgs e)
		{
			pnlDrawingTypes.Enabled = false;
			
			try
			{
				DefaultDrawingTypes defaultDrawingTypes = await DefaultDrawingTypes.GetDrawingTypesAsync();
				
				SelectableValues<DrawingType> selectableDrawingTypes = new SelectableValues<DrawingType>();
				selectableDrawingTypes.AddRange( defaultDrawingTypes );
				
				FormSelectableValues form = new FormSelectableValues( StringsCtb.DrawingTypes, true );
				form.Icon = Resources.TelriRex;
				form.BindUI( selectableDrawingTypes );
				
				if (form.ShowDialog( this ) != DialogResult.OK)
					return;
				
				DrawingTypes projectDrawingTypes = Project.DrawingTypes;				
				DrawingType[] selected = selectableDrawingTypes.GetSelectedValues();
				
				foreach (DrawingType drawingType in selected)
				{
					if (projectDrawingTypes.Contains( drawingType.Name ))
						continue;
						
					DrawingType newDrawingType = projectDrawingTypes.AddNew( drawingType );
					bindDrawingTypes.SetPosition( newDrawingType );
				}
			}
			catch (Exception x)
			{
				FormMessage.ShowError( x );
			}
			finally
			{
				pnlDrawingTypes.Enabled = true;
			}
		}
		
		#endregion
	}
}
