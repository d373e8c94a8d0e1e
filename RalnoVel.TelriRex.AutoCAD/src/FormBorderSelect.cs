/*
 * Shows the borders returned by BorderList.GetBorderList in a grid that displays only their names,
 * bound through bindBorderList. The BorderId property reads the binding source's current row. A
 * double-click on a data row sets DialogResult to OK and closes the dialog, after which callers
 * read BorderId.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// Dialog listing all borders. Double-clicking a row accepts the current row.
    /// </summary>
    public class FormBorderSelect : FormBaseDialog
    {
        #region Fields

        private Grid gridBorderList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        /// <summary>
        /// Feeds the grid and is what BorderId reads, so the highlighted row and the returned id
        /// stay in step.
        /// </summary>
        private System.Windows.Forms.BindingSource bindBorderList;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        public FormBorderSelect()
        {
            InitializeComponent();
            // The list is fetched synchronously while the form is built, so a failure here comes
            // out of the constructor.
            bindBorderList.DataSource = BorderList.GetBorderList();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Guid.Empty when the list has no current row, for example an empty list.
        /// </summary>
        public Guid BorderId
        {
            get
            {
                object b = bindBorderList.Current;
                if (b == null) return Guid.Empty;
                else return ((BorderInfo)b).Id;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A double-click on a row's cell accepts, and the result is whichever row the binding source
        /// has as current.
        /// </summary>
        private void gridBorderList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report RowIndex -1, so double-clicking a header does not accept.
            if (e.RowIndex < 0)
                return;

            // Setting DialogResult before Close makes ShowDialog return OK to the caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        #region Designer code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoGenerateColumns is false, so only the visible name column and the hidden Id column
        /// appear.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridBorderList = new Dravidor.Windows.Grid();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindBorderList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBorderList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindBorderList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.gridBorderList);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 12, 6);
            this.pnlMain.Size = new System.Drawing.Size(472, 415);
            // 
            // gridBorderList
            // 
            this.gridBorderList.AutoGenerateColumns = false;
            this.gridBorderList.ColumnHeadersVisible = false;
            this.gridBorderList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colId});
            this.gridBorderList.DataSource = this.bindBorderList;
            this.gridBorderList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBorderList.Location = new System.Drawing.Point(12, 12);
            this.gridBorderList.Name = "gridBorderList";
            this.gridBorderList.Size = new System.Drawing.Size(448, 397);
            this.gridBorderList.TabIndex = 0;
            this.gridBorderList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridBorderList_CellMouseDoubleClick);
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.ToolTipText = "Border Name";
            // 
            // colId
            // 
            this.colId.DataPropertyName = "Id";
            this.colId.HeaderText = "Id";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            this.colId.Visible = false;
            // 
            // bindBorderList
            // 
            this.bindBorderList.DataSource = typeof(RalnoVel.TelriRex.Business.BorderList);
            // 
            // FormBorderSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(472, 450);
            this.MinimumSize = new System.Drawing.Size(350, 250);
            this.Name = "FormBorderSelect";
            this.Text = "Select Border";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridBorderList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindBorderList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
