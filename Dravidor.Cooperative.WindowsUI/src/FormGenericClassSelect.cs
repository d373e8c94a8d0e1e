/*
 * Shows a dialog with a single-select grid over the GenericClassInfo array it is given. Selected
 * reads the current row of bindList. A left double-click on a data row starts OKAsync without
 * awaiting it.
 */
using System;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Chooses one of the given generic classes; a double-click confirms.
	/// </summary>
	public class FormGenericClassSelect : FormBaseDialog
	{
		private BindingSource bindList;
		private Grid grid;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the grid only; the public constructor then supplies the rows.
		/// </summary>
		protected FormGenericClassSelect()
		{
			InitializeComponent();
			SetGrid(grid);
			grid.BeginInit();
			grid.AddTextBoxColumn(GenericClassInfo.NameProperty);
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			grid.EndInit();
		}

		public FormGenericClassSelect(GenericClassInfo[] genericClasses)
			: this()
		{
			bindList.DataSource = genericClasses;
		}

		public override bool UseFormTextSuffix => false;

		public GenericClassInfo Selected => bindList.Current as GenericClassInfo;

		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A RowIndex of -1 is the header row, so double-clicking a header never confirms.
			if (e.RowIndex >= 0 && e.Button == MouseButtons.Left) _ = OKAsync();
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
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.grid);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(12);
			this.pnlMain.Size = new System.Drawing.Size(384, 300);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 300);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(384, 35);
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
			// 
			// FormGenericClassSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 335);
			this.Name = "FormGenericClassSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Generic Class";
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
