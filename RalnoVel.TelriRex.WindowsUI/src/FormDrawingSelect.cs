using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;


namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormDrawingSelect: FormBaseDialog
	{
		/// <summary>
		/// Set only after TryLoadAsync succeeds; stays null if loading failed, which
		/// TryLoadSecondaryDataAsync checks before using it.
		/// </summary>
		private Job m_job;
		private DrawingList m_drawingList;


		#region Constructor

		protected FormDrawingSelect()
		{
			InitializeComponent();

			GridDrawing.AddColumnsAndSetDataSource(grid, bindList);
			SetGrid(grid);
		}

		public FormDrawingSelect(Job job)
			: this()
		{
			this.m_job = job;
		}

		public FormDrawingSelect(Job job, string title)
			: this(job)
		{
			this.Text = title;
		}

		#endregion


		#region Overrides

		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// do not use using for WaitCursor as control is in try/catch below!
			this.BeforeLoading(true);

			// Awaited so the grid is bound before the secondary load starts; that load refreshes
			// bindList and needs the list in place.
			await TryLoadAsync();

			this.AfterLoading(true);

			// this is fire and forget by design, so compiler warning is suppressed
			var ignored = TryLoadSecondaryDataAsync();
		}

		#endregion


		public DrawingList DrawingList => m_drawingList;

		/// <summary>
		/// Return the selected drawing that is bound to the binding source
		/// </summary>
		public DrawingInfo DrawingInfo => bindList.Current as DrawingInfo;

		/// <summary>
		/// On any load failure the error is shown and the dialog closes, so callers get no
		/// selection.
		/// </summary>
		private async Task TryLoadAsync()
		{
			try
			{
				m_drawingList = await DrawingList.GetListAsync(m_job, false, false, true);

				var filter = GridDrawing.BindAutoFilterColumns(grid, m_drawingList);

				bindList.BindUI(filter, DrawingInfo.NumberProperty, grid, searchBox: searchBox);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
				Close();
			}
		}

		private async Task TryLoadSecondaryDataAsync()
		{
			// Copied to a local so the null check and both loads use the same list instance.
			var drawingList = this.m_drawingList;
			if (drawingList == null)
				return;

			try
			{
				this.CtlStatus.SetStatusAndShowProgressSpinner(StringsCtw.LoadingIssueNumbers);  // Issue number may be affected by the date (especially if an issue date is not in DB)

				await drawingList.LoadOutIssueNumbersAsync();

				// Refreshed after each stage so issue numbers appear before the slower secondary
				// data finishes.
				bindList.ResetBindings(false);

				this.CtlStatus.SetStatusAndShowProgressSpinner(StringsCtw.LoadingSecondaryData);

				await drawingList.LoadDrawingSecondaryDataAsync();

				bindList.ResetBindings(false);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			finally
			{
				this.CtlStatus.ClearStatusAndHideProgressSpinner();
			}
		}

		#region UI Related Methods

		public string DrawingNumber
		{
			get
			{
				var drawingInfo = this.DrawingInfo;
				// Empty string when no row is current, so callers can test with IsNullOrEmpty
				// instead of null.
				return drawingInfo != null ? drawingInfo.Number.Value : string.Empty;
			}
		}

		public string GetNextNumber()
		{
			var number = this.DrawingNumber;
			// With no selection there is no base number to step from, so no list lookup is made.
			if (String.IsNullOrEmpty(number))
				return String.Empty;
			return m_drawingList.GetNextNumber(number);
		}


		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Header rows have a negative index; only double-clicks on data rows confirm the
			// dialog.
			if (e.RowIndex < 0) return;
			OKAsync();
		}

		#endregion
	}
}
