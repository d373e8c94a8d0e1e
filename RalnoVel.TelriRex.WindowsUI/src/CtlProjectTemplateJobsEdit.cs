/*
 * Lets the user edit a list of project template jobs. A grid and four text boxes share bindObject,
 * so the grid shows the list while the boxes edit its current job. The constructor sets up the
 * bindings and grid columns, passes the grid to SetGrid, and adds a context menu that matches the
 * toolbar buttons. Whenever the current item changes, the edit panel is enabled only if a job is
 * current, and the grid's auto-size helper runs again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Csla;
using CSLA_WindowsFormsCslaDataGridViewExtensions = System.Windows.Forms.DravidorWindowsCslaDataGridViewExtensions;
using CslaDataBindingExtensions = System.Windows.Forms.CslaDataBindingExtensions;
using DataBindingExtensions = System.Windows.Forms.DataBindingExtensions;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlProjectTemplateJobsEdit : Dravidor.Windows.Base.UserControlBase
    {
        /// <summary>
        /// Assigned in SetUpGridColumns, one column for each bound job property.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInternalName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFolder;

        public CtlProjectTemplateJobsEdit()
        {
            InitializeComponent();

            SetUpBindings();
            SetUpGridColumns();

            SetGrid(grid);

            SetUpContextMenu();

            // Passes the four edit boxes to the grid's auto-size helper, in the same order as the
            // grid columns.
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginIncreaseOnlyOnLeave(txtNumber, txtName, txtInternalName, txtFolder);
        }

        private void SetUpBindings()
        {
            CslaDataBindingExtensions.Bind(txtNumber, bindObject, ProjectTemplateJob.NumberProperty);
            CslaDataBindingExtensions.Bind(txtName, bindObject, ProjectTemplateJob.NameProperty);
            CslaDataBindingExtensions.Bind(txtInternalName, bindObject, ProjectTemplateJob.InternalNameProperty);
            CslaDataBindingExtensions.Bind(txtFolder, bindObject, ProjectTemplateJob.FolderProperty);

            // The grid also uses bindObject as its DataSource, so a row selected in the grid
            // becomes Current here and turns the edit panel on or off.
            bindObject.CurrentChanged += this.OnCurrentChanged;
        }

        private void AddNew(object sender, EventArgs e)
        {
            // The new job becomes the current item, so the edit panel is enabled before focus
            // moves to its number field. Mono's AddNew leaves the current item where it was and
            // raises no CurrentChanged for a first item (Windows' does both), so both are done here.
            bindObject.SetPosition(bindObject.AddNew());
            OnCurrentChanged();
            txtNumber.Focus();
        }

        private void Remove(object sender, EventArgs e)
        {
            DataBindingExtensions.RemoveSelectedRows(bindObject, grid, false);
        }

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            OnCurrentChanged();
        }

        private void OnCurrentChanged()
        {
            // The cast gives null when the list is empty or nothing is current, which disables the
            // edit panel; the designer also starts that panel disabled.
            var item = bindObject.Current as ProjectTemplateJob;
            pnlEdit.Enabled = item != null;

            grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCellsIncreaseOnly();
        }

        private void SetUpGridColumns()
        {
            ((ISupportInitialize)grid).BeginInit();

            colNumber = CSLA_WindowsFormsCslaDataGridViewExtensions.AddTextBoxColumn(grid, ProjectTemplateJob.NumberProperty);
            colName = CSLA_WindowsFormsCslaDataGridViewExtensions.AddTextBoxColumn(grid, ProjectTemplateJob.NameProperty);
            colInternalName = CSLA_WindowsFormsCslaDataGridViewExtensions.AddTextBoxColumn(grid, ProjectTemplateJob.InternalNameProperty);
            colFolder = CSLA_WindowsFormsCslaDataGridViewExtensions.AddTextBoxColumn(grid, ProjectTemplateJob.FolderProperty);

            // With auto-generation off, only the four columns added above appear, not one for each
            // public property of the job type.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindObject;

            ((ISupportInitialize)grid).EndInit();
        }

        private void SetUpContextMenu()
        {
            var cms = new ContextMenuStrip();
            var items = cms.Items;

            // Each menu item is built from a toolbar button and the tooltip, and gets the same
            // AddNew or Remove handler that the button's Click uses.
            items.Add(btnAddNew, toolTip, AddNew);
            items.Add(btnRemove, toolTip, Remove);

            grid.ContextMenuStrip = cms;
        }
    }
}
