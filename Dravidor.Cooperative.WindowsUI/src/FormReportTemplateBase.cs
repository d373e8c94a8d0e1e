/*
 * Base dialog that lists the report templates of one type in a grid bound to bindList. When shown,
 * it appends the type's name and extension to the title and loads the type's ReportTemplateList.
 * Enter without modifiers and a left double-click on a data row call virtual hooks that do nothing
 * here and are overridden by derived forms. GetSelectedReportTemplate fetches the full current
 * template.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Lists the report templates of one report template type, for a report context, with the
	/// selected one current. Derived forms put their own buttons on pnlOKCancelApply and say what
	/// Enter and a double-click on the grid do.
	/// </summary>
	public class FormReportTemplateBase : FormBase
	{
		private ReportTemplateList m_list;

		protected BindingSource bindList;
		protected Grid grid;
		protected Panel pnlGrid;
		protected Panel pnlOKCancelApply;
		protected ToolTip toolTip;
		private System.ComponentModel.IContainer components = null;

		protected FormReportTemplateBase()
		{
			InitializeComponent();
			SetGrid(grid);
			SetUpGridColumns();
		}

		public FormReportTemplateBase(ReportTemplateType type, ReportContext context)
			: this()
		{
			// These are set only here, after this(); with the parameterless constructor both stay
			// null and OnShown loads nothing.
			ReportTemplateType = type;
			ReportContext = context;
		}

		public override bool UseFormTextSuffix => false;

		public override string HelpKeyword => "report-template";

		public ReportTemplateType ReportTemplateType { get; private set; }

		public ReportContext ReportContext { get; private set; }

		/// <summary>
		/// The current template in the grid; null when the type has none.
		/// </summary>
		public ReportTemplateInfo SelectedReportTemplateInfo
		{
			get { return bindList.Current as ReportTemplateInfo; }
		}

		/// <summary>
		/// The current template, fetched; a new template with the type's defaults when the type
		/// has none.
		/// </summary>
		public ReportTemplate GetSelectedReportTemplate()
		{
			var info = SelectedReportTemplateInfo;
			// No current row, as when the type has no templates, yields a new template instead of
			// a fetch.
			if (info == null) return ReportTemplate.NewReportTemplate(ReportTemplateType);
			return ReportTemplate.GetReportTemplate(info.Id, ReportTemplateType);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Without a type, the title is left unchanged and no list is loaded.
			if (DesignMode || ReportTemplateType == null) return;
			Text = Text + " - " + ReportTemplateType.NameAndExtension;
			_ = TryLoadAsync();
		}

		private async Task TryLoadAsync()
		{
			// The grid is marked loading during the fetch and unmarked afterwards even on failure,
			// because the catch does not rethrow.
			grid.IsLoading = true;
			try
			{
				m_list = await ReportTemplateList.GetListAsync(ReportTemplateType.Key);
				bindList.DataSource = m_list;
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			grid.IsLoading = false;
		}

		private void SetUpGridColumns()
		{
			grid.BeginInit();
			grid.AddTextBoxColumn(ReportTemplateInfo.NameProperty);
			grid.AddTextBoxColumn(ReportTemplateInfo.TitleProperty);
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			grid.EndInit();
		}

		/// <summary>
		/// Empty by default, so the base form ignores Enter and double-clicks.
		/// </summary>
		protected virtual void OnGridEnterKeyUp()
		{
		}

		protected virtual void OnGridCellMouseDoubleClick()
		{
		}

		private void OnGridKeyUp(object sender, KeyEventArgs e)
		{
			// Enter with Shift, Ctrl or Alt held is ignored. Otherwise the key is marked handled
			// before the hook runs.
			if (e.KeyCode != Keys.Enter || e.Modifiers != Keys.None) return;
			e.Handled = true;
			OnGridEnterKeyUp();
		}

		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Header rows (index -1) and buttons other than the left are ignored.
			if (e.RowIndex < 0 || e.Button != MouseButtons.Left) return;
			OnGridCellMouseDoubleClick();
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
			this.grid = new Dravidor.Windows.Grid();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.pnlOKCancelApply = new System.Windows.Forms.Panel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlGrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(Dravidor.Cooperative.Business.ReportTemplateList);
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			this.grid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyUp);
			this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.grid);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 12, 12, 0);
			this.pnlGrid.TabIndex = 0;
			// 
			// pnlOKCancelApply
			// 
			this.pnlOKCancelApply.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlOKCancelApply.Name = "pnlOKCancelApply";
			this.pnlOKCancelApply.Padding = new System.Windows.Forms.Padding(6);
			this.pnlOKCancelApply.Size = new System.Drawing.Size(632, 35);
			this.pnlOKCancelApply.TabIndex = 1;
			// 
			// FormReportTemplateBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(632, 450);
			this.Controls.Add(this.pnlGrid);
			this.Controls.Add(this.pnlOKCancelApply);
			this.Name = "FormReportTemplateBase";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Report Templates";
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlGrid.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
