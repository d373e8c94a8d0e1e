/*
 * Edits a list of single values in a one-column grid, with add and remove buttons above it. The
 * constructor only builds the controls. A derived control calls SetUp to give bindList its item
 * type and the grid its one column. The add and remove actions work only after bindList has been
 * given an actual list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Csla.Core;
using Dravidor.Windows;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// A list of single values edited in place in a one-column grid, with add and remove buttons
    /// (base of CtlFileExtensionsEdit and CtlFolderNamesEdit). The host binds bindList to the list.
    /// </summary>
    public class CtlValuesEdit : UserControlBase
    {
        public BindingSource bindList;
        protected Grid grid;
        private Panel pnlTop;
        private BtnLightweight btnAddNew;
        private BtnLightweight btnRemove;
        private ToolTip toolTip;
        private ErrorProvider errorProvider;
        private IContainer components = null;

        protected CtlValuesEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the item type, the one column and the tool tips of the buttons.
        /// </summary>
        protected void SetUp(Type itemType, IPropertyInfo valueProperty, string itemName)
        {
            // A Type as DataSource gives the grid the item's properties before any list is bound.
            bindList.DataSource = itemType;
            ((ISupportInitialize)grid).BeginInit();
            var col = grid.AddTextBoxColumn(valueProperty);
            // Values are edited in the grid cells themselves, so the column, like the grid, is not
            // read-only.
            col.ReadOnly = false;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;
            ((ISupportInitialize)grid).EndInit();
            toolTip.SetToolTip(btnAddNew, "Add " + itemName);
            toolTip.SetToolTip(btnRemove, "Remove " + itemName);
        }

        private void AddNew(object sender, EventArgs e)
        {
            // While DataSource is still the Type set in SetUp, it is not an IBindingList, so both
            // buttons do nothing.
            if (!(bindList.DataSource is IBindingList)) return;
            // Mono's AddNew leaves the current row where it was (Windows' makes the new one current).
            bindList.SetPosition(bindList.AddNew());
            // The grid takes focus first, so the edit starts on the new current row.
            grid.Focus();
            grid.BeginEditAndFocusEditingControl();
        }

        private void Remove(object sender, EventArgs e)
        {
            if (!(bindList.DataSource is IBindingList)) return;
            bindList.RemoveSelectedRows(grid, false);
        }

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
            this.pnlTop = new Panel();
            this.btnAddNew = new BtnLightweight();
            this.btnRemove = new BtnLightweight();
            this.grid = new Grid();
            this.bindList = new BindingSource(this.components);
            this.toolTip = new ToolTip(this.components);
            this.errorProvider = new ErrorProvider(this.components);
            this.pnlTop.SuspendLayout();
            ((ISupportInitialize)(this.grid)).BeginInit();
            ((ISupportInitialize)(this.bindList)).BeginInit();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnRemove);
            this.pnlTop.Controls.Add(this.btnAddNew);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new Padding(0, 0, 0, 3);
            this.pnlTop.Size = new Size(230, 26);
            this.pnlTop.TabIndex = 0;
            // 
            // btnAddNew
            // 
            this.btnAddNew.Dock = DockStyle.Left;
            this.btnAddNew.Image = Resources.New16;
            this.btnAddNew.IsLightweight = true;
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new Size(23, 23);
            this.btnAddNew.TabIndex = 0;
            this.btnAddNew.UseVisualStyleBackColor = false;
            this.btnAddNew.Click += this.AddNew;
            // 
            // btnRemove
            // 
            this.btnRemove.Dock = DockStyle.Left;
            this.btnRemove.Image = Resources.Delete16;
            this.btnRemove.IsLightweight = true;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(23, 23);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += this.Remove;
            // 
            // grid
            // 
            this.grid.ColumnHeadersVisible = false;
            this.grid.Dock = DockStyle.Fill;
            this.grid.DoNotLoadSettings = true;
            this.grid.Name = "grid";
            this.grid.ReadOnly = false;
            this.grid.TabIndex = 1;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataSource = this.bindList;
            // 
            // CtlValuesEdit
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlValuesEdit";
            this.Size = new Size(230, 176);
            this.pnlTop.ResumeLayout(false);
            ((ISupportInitialize)(this.grid)).EndInit();
            ((ISupportInitialize)(this.bindList)).EndInit();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
