/*
 * Shows a smaller selection dialog with no search box. The check and text columns are defined at
 * design time and bound to bindList. BindUI wraps the values in the grid's filter list and makes
 * it bindList's source. When the form is shown, it resizes to fit the grid, using the
 * OK/Cancel/Apply row's width plus 2.
 */
using Dravidor.Business;
using Dravidor.Windows.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    public class FormSelectableValuesLightweight : FormBaseDialogLightweight
    {
        private BindingSource bindList;
        private GridSelectable grid;
        private System.Windows.Forms.LblLabel lblLine;
        private DataGridViewCheckBoxColumn colSelected;
        private DataGridViewTextBoxColumn colDisplay;

        public IEnumerable SelectableValues { get; private set; }

        private System.ComponentModel.IContainer components = null;

        public FormSelectableValuesLightweight()
        {
            this.InitializeComponent();
            this.SubscribeLostFocusCompletely();
        }

        public FilterableBindingList<T> BindUI<T>(IList<T> selectableValues)
        {
            // This dialog has no search box, so the filtered list is bound straight to the grid.
            var list = this.grid.CreateFilter(selectableValues);

            // bindList is already the grid's DataSource from InitializeComponent, so swapping its
            // source rebinds the grid.
            this.bindList.DataSource = list;
            this.SelectableValues = selectableValues;
            return list;
        }

        protected override void OnShown(EventArgs e)
        {
            // Fitting waits for OnShown, after the rows are bound. The width passed in is the
            // OK/Cancel/Apply row's width plus 2.
            var width = this.GetOKCancelApplyWidth(true) + 2;

            this.AutoSizeToFitGrid(this.grid, width, true);

            base.OnShown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Auto-generation is off and both columns are read-only; the text column sizes to all its
        /// cells' content.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.grid = new Dravidor.Windows.GridSelectable();
            this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDisplay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblLine = new System.Windows.Forms.LblLabel();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grid);
            this.pnlMain.Controls.Add(this.lblLine);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.pnlMain.Size = new System.Drawing.Size(478, 449);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 449);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(478, 29);
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(Dravidor.Business.ISelectableValue);
            // 
            // grid
            // 
            this.grid.AllowUserToResizeColumns = false;
            this.grid.AutoGenerateColumns = false;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.ColumnHeadersVisible = false;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelected,
            this.colDisplay});
            this.grid.DataPropertyName = "Selected";
            this.grid.DataSource = this.bindList;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(478, 442);
            this.grid.SuppressEnterKey = true;
            this.grid.TabIndex = 0;
            // 
            // colSelected
            // 
            this.colSelected.DataPropertyName = "Selected";
            this.colSelected.HeaderText = "";
            this.colSelected.Name = "colSelected";
            this.colSelected.ReadOnly = true;
            this.colSelected.ToolTipText = "Click for more options";
            this.colSelected.Width = 40;
            // 
            // colDisplay
            // 
            this.colDisplay.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colDisplay.DataPropertyName = "Display";
            this.colDisplay.HeaderText = "";
            this.colDisplay.Name = "colDisplay";
            this.colDisplay.ReadOnly = true;
            this.colDisplay.Width = 5;
            // 
            // lblLine
            // 
            this.lblLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblLine.Location = new System.Drawing.Point(0, 442);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(478, 1);
            this.lblLine.TabIndex = 4;
            this.lblLine.Visible = false;
            // 
            // FormSelectableValuesLightweight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 478);
            this.Name = "FormSelectableValuesLightweight";
            this.OKOnEnterKeyUp = true;
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
