/*
 * A dialog that lists the drawings of one job, loaded when it is shown. The public constructor
 * makes it single-select: multi-select is disabled, and a left double-click on a row confirms. The
 * protected constructor with multiSelect true adds a tick column instead. In single-select mode,
 * OKAsync refuses to confirm while no drawing is current.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Chooses a drawing of a job: the highlighted one (a double-click confirms).
	/// </summary>
	public class FormCoDrawingInfoSelect : FormBaseDialog
	{
		private readonly Guid m_jobId;
		private readonly bool m_multiSelect;
		/// <summary>
		/// Null until the load started in OnShown finishes; derived forms can read it.
		/// </summary>
		protected CoDrawingInfoList m_list;

		private BindingSource bindList;
		private GridSelectable grid;
		private System.ComponentModel.IContainer components = null;

		protected FormCoDrawingInfoSelect()
		{
			InitializeComponent();
			SetGrid(grid);
		}

		public FormCoDrawingInfoSelect(Guid jobId)
			: this(jobId, false)
		{
		}

		protected FormCoDrawingInfoSelect(Guid jobId, bool multiSelect)
			: this()
		{
			m_jobId = jobId;
			m_multiSelect = multiSelect;
			grid.BeginInit();
			// Multi-select mode gets a tick column, while single-select mode relies on the
			// highlighted row.
			if (multiSelect)
				grid.AddSelectedColumn();
			else
				grid.DisableMultiSelect();
			grid.AddTextBoxColumn(CoDrawingInfo.NumberProperty);
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			grid.EndInit();
		}

		public override bool UseFormTextSuffix => false;

		/// <summary>
		/// The highlighted drawing; null before the list has loaded.
		/// </summary>
		public CoDrawingInfo CoDrawingInfo => bindList.Current as CoDrawingInfo;

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			// The load is not awaited; TryLoadAsync shows its own errors.
			_ = TryLoadAsync();
		}

		private async Task TryLoadAsync()
		{
			try
			{
				m_list = await CoDrawingInfoList.GetListAsync(m_jobId);
				bindList.DataSource = m_list;
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A RowIndex below zero is the header row. A double-click there, a button other than
			// the left one, or any double-click in multi-select mode is ignored.
			if (m_multiSelect || e.RowIndex < 0 || e.Button != MouseButtons.Left) return;
			_ = OKAsync();
		}

		protected override Task OKAsync()
		{
			// Returning false without calling base.OKAsync leaves the dialog open when nothing is
			// highlighted.
			if (!m_multiSelect && CoDrawingInfo == null) return Task.FromResult(false);
			return base.OKAsync();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindList = new System.Windows.Forms.BindingSource(this.components);
			this.grid = new Dravidor.Windows.GridSelectable();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(Dravidor.Cooperative.Business.CoDrawingInfoList);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.grid);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(12);
			this.pnlMain.Size = new System.Drawing.Size(334, 400);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 400);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(334, 35);
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
			// 
			// FormCoDrawingInfoSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(334, 435);
			this.Name = "FormCoDrawingInfoSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Drawing";
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
