/*
 * Shows a document's property values in a checkable grid with a search box and a select-all box
 * above it. The constructor builds the grid columns and wires the grid and select-all box.
 * TryLoadAsync then fetches the document's class, collects display names from its document and
 * operator properties, drops excluded types, builds a value list for the document and binds it to
 * the grid through the binding source. Callers must await TryLoadAsync before the grid holds rows.
 * OnShown sizes the columns once rows are visible.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class CtlDocumentPropertyValueMultiSelect : Dravidor.Windows.Base.UserControlBase
    {
        /// <summary>
        /// Set at the start of TryLoadAsync, so it keeps the new document even when loading later
        /// returns false.
        /// </summary>
        public DocumentManagement.Document Document { get; private set; }
        public IEnumerable<Business.DocumentPropertyTypeEnum> ExcludedProperties { get; private set; }

        /// <summary>
        /// Filled from the document properties first, then the operator properties, each in sorted
        /// order, with excluded types removed afterwards.
        /// </summary>
        public Business.DocumentPropertyTypeDisplayNames PropertyTypeDisplayNames { get; private set; }

        public Business.DocumentFieldTypeValueList ValueList { get; private set; }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CtlDocumentPropertyValueMultiSelect()
        {
            // Must run first, because the later steps use the grid and select-all box that it
            // creates.
            InitializeComponent();

            // increase the header height to handle 2 lines
            grid.ColumnHeadersHeight *= 2;

            SetUpGridColumns();
            SetGrid(grid);
            grid.SetChkSelectAll(chkSelectAll);
        }

        public override void OnShown()
        {
            base.OnShown();
            // Sizing uses the displayed rows, so it only takes effect once the control is shown
            // and the rows are laid out.
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCells(DataGridViewAutoSizeOption.DisplayedRows);
        }

        public void SetGridDataSource()
        {
            // SetUpGridColumns already makes this assignment, so calling this again points the
            // grid back at bindList.
            this.grid.DataSource = this.bindList;
        }

        public async System.Threading.Tasks.Task<bool> TryLoadAsync(DocumentManagement.Document document, 
                                                       IEnumerable<Business.DocumentPropertyTypeEnum> excludedProperties)
        {
            Document = document;
            ExcludedProperties = excludedProperties;

            var documentClass = await CtUIHelper.TryGetCachedDocumentClassAsync(Document.DocumentClassId);
            // A missing class returns false here, before the try block, so no error message is
            // shown.
            if (documentClass == null) return false;

            try
            {
                PropertyTypeDisplayNames = new Business.DocumentPropertyTypeDisplayNames();
                foreach (var property in documentClass.DocumentProperties.GetSortedItems())
                    PropertyTypeDisplayNames.Add(property.Type, property.DisplayName);

                foreach (var property in documentClass.OperatorProperties.GetSortedItems())
                    PropertyTypeDisplayNames.Add(property.Type, property.DisplayName);

                // remove some
                PropertyTypeDisplayNames.RemoveTypes(ExcludedProperties);

                // The value list is built only from the filtered name map, so excluded types never
                // produce rows.
                ValueList = Business.DocumentFieldTypeValueList.GetDocumentFieldTypeValueList(Document, PropertyTypeDisplayNames, false, false);

                this.bindList.BindUI(ValueList, Business.DocumentFieldTypeValueInfo.DisplayNameProperty, grid, this.searchBox);
            }
            catch (Exception ex)
            {
                // Any failure while building names or binding is shown to the user and reported as
                // false.
                FormMessage.ShowError(ex);
                return false;
            }

            return true;
        }

        private void SetUpGridColumns()
        {
            //Grid Setup
            ((System.ComponentModel.ISupportInitialize)this.grid).BeginInit();

            // Each column binds to a DocumentFieldTypeValueInfo property name. AutoGenerateColumns
            // is turned off below, so only these three columns appear.
            this.colSelected = this.grid.AddSelectedColumn(Business.DocumentFieldTypeValueInfo.SelectedProperty);

            this.colDisplayName = this.grid.AddTextBoxColumn(Business.DocumentFieldTypeValueInfo.DisplayNameProperty, true, null, null);
            this.colValue = this.grid.AddTextBoxColumn(Business.DocumentFieldTypeValueInfo.ValueDisplayProperty, true, null, null);

            this.grid.AutoGenerateColumns = false;
            this.grid.DataSource = this.bindList;
            ((System.ComponentModel.ISupportInitialize)this.grid).EndInit();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlTop = new System.Windows.Forms.Panel();
            chkSelectAll = new System.Windows.Forms.ChkCheckBox();
            searchBox = new Dravidor.Windows.SearchBox();
            grid = new Dravidor.Windows.GridSelectable();
            bindList = new System.Windows.Forms.BindingSource(components);
            pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindList).BeginInit();
            SuspendLayout();
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(chkSelectAll);
            pnlTop.Controls.Add(searchBox);
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            pnlTop.Size = new System.Drawing.Size(480, 26);
            pnlTop.TabIndex = 0;
            // 
            // chkSelectAll
            // 
            chkSelectAll.AutoSize = true;
            chkSelectAll.FlatAppearance.BorderSize = 0;
            chkSelectAll.Location = new System.Drawing.Point(0, 2);
            chkSelectAll.Name = "chkSelectAll";
            chkSelectAll.Size = new System.Drawing.Size(80, 19);
            chkSelectAll.TabIndex = 0;
            chkSelectAll.Text = "(&Select all)";
            chkSelectAll.UseVisualStyleBackColor = true;
            // 
            // searchBox
            // 
            searchBox.BackColor = System.Drawing.SystemColors.ControlDark;
            searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            searchBox.Location = new System.Drawing.Point(250, 0);
            searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            searchBox.Name = "searchBox";
            searchBox.Size = new System.Drawing.Size(230, 23);
            searchBox.TabIndex = 1;
            // 
            // grid
            // 
            grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.DataPropertyName = "Selected";
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.DoNotLoadSettings = true;
            grid.Location = new System.Drawing.Point(0, 26);
            grid.MultiSelect = true;
            grid.Name = "grid";
            grid.Size = new System.Drawing.Size(480, 294);
            grid.TabIndex = 1;
            // 
            // bindList
            // 
            bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentFieldTypeValueInfo);
            // 
            // CtlDocumentPropertyValueMultiSelect
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(grid);
            Controls.Add(pnlTop);
            Name = "CtlDocumentPropertyValueMultiSelect";
            Size = new System.Drawing.Size(480, 320);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindList).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        /// <summary>
        /// The designer gives this source the DocumentFieldTypeValueInfo type as its data source,
        /// so the columns can bind before any data is loaded.
        /// </summary>
        private System.Windows.Forms.BindingSource bindList;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.ChkCheckBox chkSelectAll;
        private Dravidor.Windows.SearchBox searchBox;
        private Dravidor.Windows.GridSelectable grid;
    }
}
