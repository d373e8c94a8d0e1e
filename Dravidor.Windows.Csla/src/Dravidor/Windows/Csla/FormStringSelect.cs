/*
 * Dialog for picking one string: the array passed in is wrapped in a StringList, shown in a single
 * grid column that fills the width, and filtered through the search box. The array constructor
 * builds the column and the list, and OnLoad then binds the list to the grid and the search box,
 * which is skipped in design mode. Double-clicking a data row confirms through OKAsync. Selected
 * reads the current row's value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Csla;

namespace Dravidor.Windows.Csla {
	public class FormStringSelect : FormBaseDialog {
	
		private DataGridViewTextBoxColumn colValue;
		private Panel pnlTop;
		private IContainer components;
		public SearchBox searchBox;
		private Panel pnlGrid;
		public GridSelectable grid;
		private BindingSource bindList;
		
		/// <summary>
		/// Set only by the array constructor; the protected constructor on its own leaves it null.
		/// </summary>
		public StringList StringList {get; private set;}
		
		//For the desginer only
		protected FormStringSelect() {
			InitializeComponent();
			searchBox.ShowPropertyNameInCueSearch = false;
			searchBox.HideSearchOptionsButton();
		}
		
		public FormStringSelect(string[] values) : this() {
			// The grid is pointed at bindList here, but bindList holds no items until BindUI runs
			// in OnLoad.
			SetUpGridColumns();
		
			StringList = StringList.GetStringList(values);
		}
		
		//BindUI is done in OnLoad instead of the constructor, since StringList is only set after the base constructor has run.
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			
			if(IsDesignMode)
				return;
				
			BindUI();
		}
		
		public override Boolean UseFormTextSuffix {
			get { return false; }	
		}
			
		public String Selected {	
			get {
				// Current is null when the list is empty or filtered to nothing, and then the
				// getter returns an empty string.
				StringInfo row = bindList.Current as StringInfo;
				if(row != null)
					return row.Value.ToString();
				else
					return String.Empty;
			}
		}
		
		private void BindUI() {
			bindList.BindUI<StringInfo>(StringList, StringInfo.ValueProperty, grid, searchBox);		    
		}
		
		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
			// A negative RowIndex is the header row, so a double-click there does not confirm the
			// dialog.
			if (e.RowIndex < 0)
				return;

			OKAsync();
		}
		
		private void SetUpGridColumns() {
			if(IsDesignMode)
				return;
			((ISupportInitialize)grid).BeginInit();
			
			colValue = grid.AddTextBoxColumn(StringValue.ValueProperty, true, null, null);
			colValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			// Turned off so that binding bindList adds no columns beyond the one built here.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			
			((ISupportInitialize)grid).EndInit();
		}
		
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
            
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.searchBox = new SearchBox();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.grid = new GridSelectable();
			this.bindList = new System.Windows.Forms.BindingSource(this.components);
			this.pnlMain.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlGrid);
			this.pnlMain.Controls.Add(this.pnlTop);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.searchBox);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new System.Windows.Forms.Padding(12, 12, 12, 3);
			this.pnlTop.Size = new System.Drawing.Size(624, 38);
			this.pnlTop.TabIndex = 0;
			// 
			// searchBox
			// 
			this.searchBox.BackColor = System.Drawing.Color.Transparent;
			this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.searchBox.Location = new System.Drawing.Point(382, 12);
			this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new System.Drawing.Size(230, 23);
			this.searchBox.TabIndex = 0;
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.grid);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Location = new System.Drawing.Point(0, 38);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
			this.pnlGrid.Size = new System.Drawing.Size(624, 368);
			this.pnlGrid.TabIndex = 1;
			// 
			// grid
			// 
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.ColumnHeadersVisible = false;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(12, 0);
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(600, 362);
			this.grid.TabIndex = 0;
			this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(Dravidor.Business.Csla.StringList);
			// 
			// FormStringSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(624, 441);
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "FormStringSelect";
			this.ShowIcon = false;
			this.Text = "Select";
			this.pnlMain.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
