/*
 * Shows a job's drawings in a selectable, filterable grid so they can be revved up together, and
 * can tag the selected drawings. The public constructor stores the project and job. OnShown then
 * loads the drawing list, builds a RevUpManagerMultiple from it and binds the UI. After that it
 * chains filters: the redundant-drawing filter feeds the grid's selection filter, which feeds the
 * column auto filters behind bindList. Secondary data loads afterwards and refreshes the bindings.
 * OKAsync adds the tag before the base OK step runs, and keeps the dialog open if tagging throws.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormRevUpMultiple : FormRevUpBaseNewTag
	{
		public Business.DrawingList DrawingList { get; private set; }

		public Business.RevUpManagerMultiple RevUpManager { get; private set; }

		/// <summary>
		/// Becomes true the first time the Drawings tab is selected, so auto-sizing by displayed
		/// cells happens only once.
		/// </summary>
		private bool m_gridColumnsAutoSized = false;

		protected FormRevUpMultiple() : base()
		{
			InitializeComponent();

			//
			// Pull out common controls for easier access.
			//
			searchBox = ctlDrawingsGridSelectable.searchBox;
			// The search box and grid of the embedded control are kept in fields because OnShown
			// and the loaders use them repeatedly.
			grid = ctlDrawingsGridSelectable.grid;

			//
			// Respond to auto filter events.
			//
			ctlDrawingsGridSelectable.chkShowRedundant.CheckedChanged += ApplyRedundantFilter;
			//
			// Initialize the data grid view and data source.
			//
			GridDrawing.AddColumnsAndSetDataSource( grid, bindList, false );

			//
			// Add a blank fill column to grid. 
			//
			grid.AddBlankFillColumn();
		}

		public FormRevUpMultiple( Business.Project project, Business.Job job ) : this()
		{
			m_project = project;
			m_job = job;

			ctlDrawingsGridSelectable.SetJobId( m_job.Id );
			ctlDrawingsGridSelectable.SetDrawingList( DrawingList );
		}

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			// This restores the saved check state. Its CheckedChanged handler does nothing yet,
			// because m_filterIsRedundant stays null until OnShown.
			SettingsCheckBox.TryLoadIsChecked( ctlDrawingsGridSelectable.chkShowRedundant );
		}

		[SuppressMessage( "Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults",
			MessageId = "RalnoVel.TelriRex.Business.DrawingList.GetListAsync" )]
		protected override async void OnShown( EventArgs e )
		{
			base.OnShown( e );

			try
			{
				// The list must be loaded first because NewRevUpManager takes it as an argument.
				DrawingList = await Business.DrawingList.GetListAsync( m_job, false, false, false );

				RevUpManager = Business.RevUpManagerMultiple.NewRevUpManager( m_project, m_job, DrawingList );

				await BindUIAsync( RevUpManager );
			}
			catch ( Exception ex )
			{
				// Any failure in loading, building or binding shows the error and closes the form.
				// The return skips the filter setup, which needs RevUpManager.
				FormMessage.ShowError( ex );
				Close();
				return;
			}

			var list = RevUpManager.FilteredDrawingList;

			//
			// Create a new filter for the show redundant.
			//
			m_filterIsRedundant = new FilterableBindingList<Business.DrawingInfo>( list );
			// Applied as soon as the filter exists, so the check state restored in OnLoad takes
			// effect. Checked shows all drawings; unchecked keeps only those whose IsRedundant is
			// false.
			ApplyIsRedundantFilter();

			// Get selected
			var filterSelected = grid.CreateFilter<Business.DrawingInfo>( m_filterIsRedundant );
			// Get selected and by auto filters
			var filterAuto = GridDrawing.BindAutoFilterColumns( grid, filterSelected );

			// Load the full list with secondary data (Out IssueNumbers and AtRevision)
			CtUIHelper.BindDrawings( filterAuto, bindList, grid, searchBox );

			// The grid is already bound when this starts, so the drawings show before the
			// secondary data arrives. Errors are reported inside the method.
			TryLoadSecondaryDataAsync();

			DrawingList.ListChanged += OnDrawingListListChanged;
		}

		/// <summary>
		/// Try to load the additional secondary data for out issue numbers and the greatest revision
		/// <para>The UI result drawing list should remain unloaded</para>
		/// </summary>
		private async Task TryLoadSecondaryDataAsync()
		{
			// Returns quietly if OnShown never set the list.
			if ( DrawingList == null )
				return;

			try
			{
				await DrawingList.LoadOutIssueNumbersAsync();

				await DrawingList.LoadDrawingSecondaryDataAsync();

				// Passing false signals changed item values rather than a changed schema, so the
				// grid redraws the newly loaded columns.
				bindList.ResetBindings( false );

				grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCellsIncreaseOnly();
			}
			catch ( Exception ex )
			{
				FormMessage.ShowError( ex );
			}
		}

		private void OnTabsSelectedIndexChanged( object sender, EventArgs e )
		{
			if ( m_gridColumnsAutoSized )
				return;

			// Sizing waits until the Drawings tab is visible, since displayed-cell sizing needs
			// rows on screen.
			if ( tabs.SelectedTab != tabDrawings )
				return;

			grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
			m_gridColumnsAutoSized = true;
		}

		private void ApplyIsRedundantFilter()
		{
			if ( m_filterIsRedundant == null )
				return;

			if ( ctlDrawingsGridSelectable.chkShowRedundant.Checked )
				m_filterIsRedundant.RemoveFilter();
			else
				m_filterIsRedundant.ApplyFilter( Business.DrawingInfo.IsRedundantProperty.Name, false );
		}

		private void ApplyRedundantFilter( object sender, EventArgs e )
		{
			ApplyIsRedundantFilter();
		}

		[SuppressMessage( "Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults",
			MessageId = "RalnoVel.TelriRex.Business.Drawing.AddNewTagAsync" )]
		protected override async Task OKAsync()
		{
			if ( AddNewTag )
			{
				bool operationCompleted = false;

				try
				{
					//
					// Add a new tag.
					//
					if ( AddNewTag )
					{
						// If the sanitised tag is empty, or no drawings are selected, no call is
						// made, but the step still counts as completed.
						string tag = NewTag.SanitiseTag();

						if ( !String.IsNullOrEmpty( tag ) )
						{
							Guid[] drawingIds = DrawingList.GetSelectedIds(); 

							if ( drawingIds.Length > 0 )
								await Business.Drawing.AddNewTagAsync( tag, drawingIds );
						}
					}

					operationCompleted = true;
				}
				catch ( Exception ex )
				{
					FormMessage.ShowError( ex );
					// After an error, this return skips base OKAsync, and the finally block sets
					// DialogResult to None so the dialog stays open.
					return;
				}
				finally
				{
					if ( !operationCompleted )
						DialogResult = DialogResult.None;
				}
			}

			await base.OKAsync();
		}

		private void OnDrawingListListChanged( object sender, ListChangedEventArgs e )
		{
			OnCurrentItemChanged();
		}
	}
}
