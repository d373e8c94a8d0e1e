/*
 * Shows the items of an ISelectables in a grid so each can be ticked: a tick column, one text
 * column per property info, then a blank fill column. BindUI keeps the items in the Selectables
 * property and rebuilds the columns, binding the grid through the BindingSource. OnShown then puts
 * the keyboard focus on the grid.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Csla.Core;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// The items of a report context to tick for the report: a grid with a tick column and a
	/// column for each property the items show (ISelectables.PropertyInfos).
	/// </summary>
	public class CtlReportContextSelectables : UserControlBase
	{
		private ISelectables m_selectables;

		private LblHeadingSml lblName;
		private Panel pnlGrid;
		private GridSelectable grid;
		private BindingSource bindList;
		private IContainer components = null;

		public CtlReportContextSelectables()
		{
			InitializeComponent();
			SetGrid(grid);
		}

		public ISelectables Selectables
		{
			get { return m_selectables; }
		}

		public void BindUI(string name, ISelectables selectables)
		{
			m_selectables = selectables;
			lblName.Text = name;

			grid.BeginInit();
			// The columns are cleared first so that a second BindUI call with other items does not
			// keep the previous call's columns.
			grid.Columns.Clear();
			grid.AddSelectedColumn();
			// When PropertyInfos is null, the grid has only the tick column and the blank fill
			// column.
			if (selectables.PropertyInfos != null)
			{
				foreach (IPropertyInfo property in selectables.PropertyInfos)
					grid.AddTextBoxColumn(property);
			}
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			bindList.DataSource = selectables;
			grid.DataSource = bindList;
			grid.EndInit();
		}

		public override void OnShown()
		{
			base.OnShown();
			grid.Focus();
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
			this.lblName = new System.Windows.Forms.LblHeadingSml();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.grid = new Dravidor.Windows.GridSelectable();
			this.bindList = new System.Windows.Forms.BindingSource(this.components);
			this.pnlGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(400, 24);
			this.lblName.TabIndex = 0;
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.grid);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.TabIndex = 1;
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			// 
			// CtlReportContextSelectables
			// 
			this.Controls.Add(this.pnlGrid);
			this.Controls.Add(this.lblName);
			this.Name = "CtlReportContextSelectables";
			this.Size = new System.Drawing.Size(400, 300);
			this.pnlGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
