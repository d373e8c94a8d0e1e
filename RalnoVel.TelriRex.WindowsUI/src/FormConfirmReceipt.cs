/*
 * A dialog for confirming receipt of outgoing transmittals. The public constructor first runs the
 * protected one, which builds the designer controls and then adds the tick and text columns to the
 * grid. BindUI then wraps each transmittal as a selectable value and hands it to the grid through
 * bindList. After the dialog closes, the caller reads the ticked transmittals from Selected and
 * the chosen day from Date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows.Base;
using Dravidor.Windows;
using Dravidor.Business;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Dialog listing outgoing transmittals with a tick box each; the caller reads Selected and
    /// Date after it closes.
    /// </summary>
    public class FormConfirmReceipt : FormBaseDialog 
    {
        /// <summary>
        /// Pairs each transmittal with its tick state. It stays null until BindUI runs.
        /// </summary>
        SelectableValues<OutTransmittal> m_selectableTransmittals;
        DataGridViewCheckBoxColumn colSelected;
        DataGridViewTextBoxColumn colDisplay;
        private DateTimePicker ctlDate;
        private LblLabel lblDate;
        private System.Windows.Forms.Panel pnlGrid;
        private GridSelectable grid;
        private System.Windows.Forms.Panel pnlDate;
        private System.Windows.Forms.BindingSource bindList;
        private System.ComponentModel.IContainer components = null;

        protected FormConfirmReceipt() : base()
        {
            InitializeComponent();
            // Columns are added after InitializeComponent because the grid and bindList must
            // already exist.
            SetUpGridColumns();
        }

        public FormConfirmReceipt(OutTransmittals transmittals) : this()
        {
            BindUI(transmittals);
        }

        /// <summary>
        /// Each call builds a new selectable set, so calling it again discards any ticks the user
        /// made earlier.
        /// </summary>
        public void BindUI(OutTransmittals transmittals)
        {
            // Every transmittal starts ticked, so confirming without changes marks all of them
            // received.
            m_selectableTransmittals = new SelectableValues<OutTransmittal>();
            foreach (OutTransmittal tr in transmittals)
                m_selectableTransmittals.Add(tr, true);
            // The grid binds to the filter wrapper, not the raw list; ticks still land in
            // m_selectableTransmittals, which Selected reads.
            var trListBound = grid.CreateFilter(m_selectableTransmittals);
            bindList.DataSource = trListBound;
        }

        /// <summary>
        /// Only valid after BindUI has run; the protected constructor alone leaves
        /// m_selectableTransmittals null.
        /// </summary>
        public OutTransmittal[] Selected { get { return m_selectableTransmittals.GetSelectedValues(); } }

        /// <summary>
        /// The picker is never assigned here, so unless the user changes it, this returns the date
        /// and time the picker was created, time of day included.
        /// </summary>
        public DateTime Date { get { return ctlDate.Value; } }

        #region set up grid

        /// <summary>
        /// BeginInit and EndInit wrap the column changes and the binding so the grid applies them
        /// as one batch.
        /// </summary>
        private void SetUpGridColumns()
        {
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            colSelected = grid.AddSelectedColumn("Selected");
            colDisplay = grid.AddTextBoxColumn("Display");
            colDisplay.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Turned off so only the two columns added here appear, not one per property of the
            // bound item.
            grid.AutoGenerateColumns = false;
            // Because the grid is bound to bindList, BindUI only has to replace
            // bindList.DataSource to refill the grid.
            grid.DataSource = bindList;
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns bindList, which was created with it, so disposing components also
            // releases the binding source.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctlDate = new System.Windows.Forms.DateTimePicker();
            this.lblDate = new System.Windows.Forms.LblLabel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.GridSelectable();
            this.pnlDate = new System.Windows.Forms.Panel();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grid).BeginInit();
            this.pnlDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.bindList).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlDate);
            // 
            // ctlDate
            // 
            this.ctlDate.Location = new Point(150, 0);
            this.ctlDate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.ctlDate.Name = "ctlDate";
            this.ctlDate.Size = new Size(230, 23);
            this.ctlDate.TabIndex = 1;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new Point(9, 6);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new Size(81, 15);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "Date received:";
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 12, 12, 6);
            this.pnlGrid.Size = new Size(624, 377);
            this.pnlGrid.TabIndex = 0;
            // 
            // grid
            // 
            this.grid.AllowUserToResizeColumns = false;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.ColumnHeadersVisible = false;
            this.grid.DataPropertyName = "Selected";
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(12, 12);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(600, 359);
            this.grid.SuppressEnterKey = true;
            this.grid.TabIndex = 0;
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.ctlDate);
            this.pnlDate.Controls.Add(this.lblDate);
            this.pnlDate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDate.Location = new Point(0, 377);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new Size(624, 29);
            this.pnlDate.TabIndex = 1;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(Dravidor.Business.ISelectableValue);
            // 
            // FormConfirmReceipt
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.ClientSize = new Size(624, 441);
            this.Name = "FormConfirmReceipt";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Confirm Receipt";
            this.pnlMain.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.grid).EndInit();
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.bindList).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
