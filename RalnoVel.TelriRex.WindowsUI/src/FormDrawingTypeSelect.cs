using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Picks a drawing type out of the given drawing types (a project's, or the default ones).
	/// Double-click or OK confirms the current row.
	/// </summary>
	public class FormDrawingTypeSelect : FormBaseDialog
	{
		protected FormDrawingTypeSelect()
		{
			InitializeComponent();
			grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
		}

		public FormDrawingTypeSelect(IList<DrawingType> drawingTypes, bool allowMultiSelect) : this()
		{
			grid.MultiSelect = allowMultiSelect;
			// The types are shown in their own order.
			bindList.DataSource = drawingTypes.OrderBy(t => t.SortOrder).ToList();
		}

		/// <summary>
		/// The current drawing type; null when the list is empty.
		/// </summary>
		public DrawingType Selected => bindList.Current as DrawingType;

		/// <summary>
		/// The drawing types of the selected rows.
		/// </summary>
		public DrawingType[] SelectedItems => grid.GetSelectedDataBoundItems<DrawingType>(false);

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCells();
			grid.Focus();
		}

		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.IsMouseButtonLeftAndRowIndexData())
				_ = OKAsync();
		}

		#region Windows Form Designer generated code

		private IContainer components = null;
		private Grid grid;
		private BindingSource bindList;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.grid = new Grid();
			this.bindList = new BindingSource(this.components);
			((ISupportInitialize)(this.grid)).BeginInit();
			((ISupportInitialize)(this.bindList)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AddTextBoxColumn(DrawingType.NameProperty);
			this.grid.AddTextBoxColumn(DrawingType.BorderFilePathProperty);
			this.grid.AddBlankFillColumn();
			this.grid.AutoGenerateColumns = false;
			this.grid.DataSource = this.bindList;
			this.grid.Dock = DockStyle.Fill;
			this.grid.DoNotLoadSettings = true;
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.TabIndex = 0;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.grid);
			this.pnlMain.Padding = new Padding(12);
			// 
			// FormDrawingTypeSelect
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.ClientSize = new Size(560, 420);
			this.Name = "FormDrawingTypeSelect";
			this.Text = "Select Drawing Type";
			((ISupportInitialize)(this.grid)).EndInit();
			((ISupportInitialize)(this.bindList)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
