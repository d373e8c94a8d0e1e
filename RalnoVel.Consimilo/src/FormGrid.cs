/*
 * Binds a DataTable to a grid that fills the form and sizes its columns once the form is shown.
 * CopyColours can then carry row and cell back and selection colours over from another
 * DataGridView, matched by position.
 */
using Dravidor.Windows.Base;
using System;
using System.Data;
using System.Windows.Forms;

namespace RalnoVel.Consimilo
{
    public class FormGrid : FormBase
    {
        #region Controls

        private Dravidor.Windows.Grid grid;
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Builds only the controls; the public constructor chains here so that the grid exists
        /// before its DataSource is set.
        /// </summary>
        protected FormGrid()
        {
            InitializeComponent();
        }

        public FormGrid(DataTable dataTable) : this()
        {
            grid.DataSource = dataTable;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Columns are sized once the form is shown, when the displayed cells are known.
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
        }

        /// <summary>
        /// Copies back and selection colours by row and cell position; rows or cells beyond the
        /// target grid's size are skipped, so both grids must show rows in the same order.
        /// </summary>
        public void CopyColours(DataGridView copyFrom)
        {
            DataGridView copyTo = grid;
            // This assigns the same style object rather than a copy, so later changes to it affect
            // both grids.
            copyTo.AlternatingRowsDefaultCellStyle = copyFrom.AlternatingRowsDefaultCellStyle;

            var fromRows = copyFrom.Rows;
            var toRows = copyTo.Rows;

            // The target row count is read once, while the loop runs over every source row and
            // skips those past the end: 10 source rows into 8 target rows copies rows 0 to 7.
            int toRowsCount = toRows.Count;
            for (Int32 i = 0; i < fromRows.Count; i++)
            {
                var fromRow = fromRows[i];

                if (i >= toRowsCount)
                    continue;

                var toRow = toRows[i];

                // Only back and selection colours are copied, at row level here and then per cell;
                // the target's fore colour and font are left as they are.
                toRow.DefaultCellStyle.BackColor = fromRow.DefaultCellStyle.BackColor;
                toRow.DefaultCellStyle.SelectionBackColor = fromRow.DefaultCellStyle.SelectionBackColor;
                toRow.DefaultCellStyle.SelectionForeColor = fromRow.DefaultCellStyle.SelectionForeColor;

                var fromCells = fromRow.Cells;
                var toCells = toRow.Cells;

                for (Int32 j = 0; j < fromCells.Count; j++)
                {
                    var fromCell = fromCells[j];

                    // Same rule for cells: source cells beyond the target row's cell count are
                    // skipped.
                    if (j >= toCells.Count)
                        continue;

                    var toCell = toCells[j];

                    var fromCellStyle = fromCell.Style;
                    var toCellStyle = toCell.Style;

                    toCellStyle.BackColor = fromCellStyle.BackColor;
                    toCellStyle.SelectionBackColor = fromCellStyle.SelectionBackColor;
                    toCellStyle.SelectionForeColor = fromCellStyle.SelectionForeColor;
                }
            }
        }

        #region Methods

        protected override void Dispose(Boolean disposing)
        {
            // components stays null unless the designer adds container-owned parts, so the null
            // check is needed; the base call still disposes the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grid = new Dravidor.Windows.Grid();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(341, 312);
            this.grid.TabIndex = 0;
            // 
            // FormGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 312);
            this.Controls.Add(this.grid);
            this.Name = "FormGrid";
            this.Text = "CSV";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
