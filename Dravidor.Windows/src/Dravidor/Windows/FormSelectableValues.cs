/*
 * Shows a searchable grid of selectable values, each row with a check column bound to "Selected"
 * and a text column bound to "Display". The protected constructor builds the controls, adds the
 * two columns by hand and passes the grid to the base dialog. The public constructor then fills
 * the title and can switch the grid to single-select. Callers then call BindUI, which stores the
 * raw list and binds a filterable view of it to both the grid and the search box. In single-select
 * mode, a left double-click on a data row confirms through OKAsync.
 */
using Dravidor.Business;
using Dravidor.Windows.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    public class FormSelectableValues : FormBaseDialog
    {
        private DataGridViewCheckBoxColumn colSelected;
        private DataGridViewTextBoxColumn colValue;
        private BindingSource bindList;
        private GridSelectable grid;
        private Panel pnlTop;
        private SearchBox searchBox;

        public IEnumerable SelectableValues { get; private set; }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: InitializeComponent creates grid and bindList, which SetUpGridColumns and
        /// SetGrid then use.
        /// </summary>
        protected FormSelectableValues()
        {
            this.InitializeComponent();
            this.SetUpGridColumns();
            this.SetGrid(this.grid);
        }

        public FormSelectableValues(string objectNamePlural, bool allowMultiSelect = true)
            : this()
        {
            // The name must fit the "{0}" slot, so "Select {0}" with "customers" becomes "Select
            // Customers" if ToTitleCase capitalises each word.
            objectNamePlural = objectNamePlural.ToTitleCase();

            // this.Text still holds the designer's "Select {0}" because this() has run
            // InitializeComponent, so the title-cased plural fills the placeholder.
            this.Text = string.Format(this.Text, objectNamePlural);

            if (!allowMultiSelect)
                DisableMultiSelect();
        }

        public void DisableMultiSelect()
        {
            grid.DisableMultiSelect();
            // In single-select mode, double-clicking a row confirms the dialog.
            grid.CellMouseDoubleClick += OK;
        }

        public override bool UseFormTextSuffix => false;

        /// <summary>
        /// Call this after construction; until then bindList is still bound to the ISelectableValue
        /// type, so the grid has no rows.
        /// </summary>
        public FilterableBindingList<T> BindUI<T>(IList<T> selectableValues)
        {
            // SelectableValues keeps the unfiltered source. The returned list is the filtered view
            // bound to the grid and search box.
            this.SelectableValues = selectableValues;

            var list = this.grid.CreateFilter(selectableValues);

            this.bindList.BindUI(list, "Display", this.grid, this.searchBox);

            return list;
        }

        /// <summary>
        /// An async void handler fits the event's signature, so the dialog does not wait for
        /// OKAsync.
        /// </summary>
        private async void OK(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index -1 is the column header, so only left-button double-clicks on data rows
            // confirm.
            if ((e.RowIndex == -1) || (e.Button != MouseButtons.Left))
                return;

            await OKAsync();
        }

        /// <summary>
        /// Null when no row is current.
        /// </summary>
        public ISelectableValue Selected => bindList.Current as ISelectableValue;

        /// <summary>
        /// Adds the check column and the filling text column, then binds the grid to bindList; this
        /// is skipped in the designer.
        /// </summary>
        private void SetUpGridColumns()
        {
            if (this.IsDesignMode)
                return;

            // A grid that is already bound has its columns, so they are added only once.
            if (this.grid.DataSource != null)
                return;

            // BeginInit/EndInit brackets the column changes and binding so they apply as one
            // batch.
            this.grid.BeginInit();

            this.colSelected = grid.AddSelectedColumn("Selected");
            this.colValue = grid.AddTextBoxColumn("Display");

            // The check column stays 40 pixels wide and the text column takes the rest of the
            // grid's width.
            this.colSelected.Width = 40;
            this.colValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The columns are built by hand, so auto-generation stays off before binding.
            this.grid.AutoGenerateColumns = false;
            this.grid.DataSource = bindList;
            this.grid.EndInit();
        }

        /// <summary>
        /// components owns bindList, so disposing it also releases the binding source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid docks to fill and pnlTop docks to the top, with searchBox docked right inside
        /// it, so the grid sits under the search row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.grid = new Dravidor.Windows.GridSelectable();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grid);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 12, 6);
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(Dravidor.Business.ISelectableValue);
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.ColumnHeadersVisible = false;
            this.grid.DataPropertyName = "Selected";
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(12, 38);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(600, 362);
            this.grid.SuppressEnterKey = true;
            this.grid.TabIndex = 1;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(12, 12);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.pnlTop.Size = new System.Drawing.Size(600, 26);
            this.pnlTop.TabIndex = 0;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchBox.Location = new System.Drawing.Point(370, 0);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.ShowPropertyNameInCueSearch = false;
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 0;
            // 
            // FormSelectableValues
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Name = "FormSelectableValues";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select {0}";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
