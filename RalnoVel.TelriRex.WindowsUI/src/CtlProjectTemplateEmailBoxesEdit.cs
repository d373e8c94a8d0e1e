/*
 * Edits the email boxes of a project template in a grid, with a detail panel below it for the
 * current box. The constructor runs its steps in a fixed order: InitializeComponent creates
 * bindObject, the grid and the text boxes, and the later steps bind those controls and add columns
 * to the grid. The buttons and the grid's context menu both call AddNew and Remove. Enabling the
 * panel depends on the current item, in OnCurrentChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Grid-and-detail editor for the email boxes of a project template, as
    /// CtlProjectTemplateJobsEdit is for its jobs. The grid and the edit panel share one
    /// BindingSource, so both always show the same current item.
    /// </summary>
    public class CtlProjectTemplateEmailBoxesEdit : UserControlBase
    {
        /// <summary>
        /// InitializeComponent has to come first, because every later call uses the fields it
        /// creates.
        /// </summary>
        public CtlProjectTemplateEmailBoxesEdit()
        {
            InitializeComponent();
            SetUpBindings();
            SetUpGridColumns();
            SetGrid(grid);
            SetUpContextMenu();
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginIncreaseOnlyOnLeave(txtName, txtFolder);
        }

        private void SetUpBindings()
        {
            txtName.Bind(bindObject, ProjectTemplateEmailBox.NameProperty);
            txtFolder.Bind(bindObject, ProjectTemplateEmailBox.FolderProperty);
            chkImportExistingFiles.Bind(bindObject, ProjectTemplateEmailBox.ImportExistingFilesProperty);
            // The edit panel starts disabled and becomes usable only once a current item exists.
            bindObject.CurrentChanged += OnCurrentChanged;
        }

        private void AddNew(object sender, EventArgs e)
        {
            // The new email box becomes the current item, so the edit panel is enabled before
            // focus moves to its name. Mono's AddNew leaves the current item where it was and
            // raises no CurrentChanged for a first item (Windows' does both), so both are done here.
            bindObject.SetPosition(bindObject.AddNew());
            OnCurrentChanged(bindObject, EventArgs.Empty);
            // Focus comes after the panel is enabled, because a control inside a disabled panel
            // cannot take focus.
            txtName.Focus();
        }

        private void Remove(object sender, EventArgs e)
        {
            // The grid and the edit panel share bindObject, so both follow the removal.
            bindObject.RemoveSelectedRows(grid, false);
        }

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            // When the list is empty, Current is null, so the panel goes back to disabled.
            pnlEdit.Enabled = bindObject.Current is ProjectTemplateEmailBox;
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCellsIncreaseOnly();
        }

        private void SetUpGridColumns()
        {
            ((ISupportInitialize)grid).BeginInit();
            grid.AddTextBoxColumn(ProjectTemplateEmailBox.NameProperty);
            grid.AddTextBoxColumn(ProjectTemplateEmailBox.FolderProperty);
            grid.AddCheckBoxColumn(ProjectTemplateEmailBox.ImportExistingFilesProperty);
            // AutoGenerateColumns is turned off before DataSource is set, so the grid keeps only
            // the three columns added above and adds none of its own for the bound properties.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindObject;
            ((ISupportInitialize)grid).EndInit();
        }

        private void SetUpContextMenu()
        {
            var cms = new ContextMenuStrip();
            var items = cms.Items;
            // The grid's right-click menu offers the same two actions as the buttons, with the
            // same handlers.
            items.Add(btnAddNew, toolTip, AddNew);
            items.Add(btnRemove, toolTip, Remove);
            grid.ContextMenuStrip = cms;
        }

        #region Component Designer generated code

        private IContainer components = null;
        private Panel pnlTop;
        private ToolTip toolTip;
        public BindingSource bindObject;
        private ErrorProvider errorProvider;
        private Panel pnlGrid;
        private Panel pnlEdit;
        public Grid grid;
        private BtnLightweight btnRemove;
        private BtnLightweight btnAddNew;
        private LblLabel lblName;
        private TxtTextBox txtName;
        private LblLabel lblFolder;
        private TxtTextBox txtFolder;
        private ChkCheckBox chkImportExistingFiles;

        protected override void Dispose(bool disposing)
        {
            // toolTip, errorProvider and bindObject were created with components as their
            // container, so disposing it disposes them too.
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
            this.btnRemove = new BtnLightweight();
            this.btnAddNew = new BtnLightweight();
            this.toolTip = new ToolTip(this.components);
            this.errorProvider = new ErrorProvider(this.components);
            this.bindObject = new BindingSource(this.components);
            this.pnlGrid = new Panel();
            this.grid = new Grid();
            this.pnlEdit = new Panel();
            this.lblName = new LblLabel();
            this.txtName = new TxtTextBox();
            this.lblFolder = new LblLabel();
            this.txtFolder = new TxtTextBox();
            this.chkImportExistingFiles = new ChkCheckBox();
            this.pnlTop.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            ((ISupportInitialize)(this.bindObject)).BeginInit();
            this.pnlGrid.SuspendLayout();
            ((ISupportInitialize)(this.grid)).BeginInit();
            this.pnlEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnRemove);
            this.pnlTop.Controls.Add(this.btnAddNew);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new Padding(6, 6, 6, 0);
            this.pnlTop.Size = new Size(600, 29);
            this.pnlTop.TabIndex = 0;
            // 
            // btnRemove
            // 
            this.btnRemove.Dock = DockStyle.Left;
            this.btnRemove.Image = Resources.Delete16;
            this.btnRemove.IsLightweight = true;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(23, 23);
            this.btnRemove.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnRemove, "Remove email box");
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += this.Remove;
            // 
            // btnAddNew
            // 
            this.btnAddNew.Dock = DockStyle.Left;
            this.btnAddNew.Image = Resources.New16;
            this.btnAddNew.IsLightweight = true;
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new Size(23, 23);
            this.btnAddNew.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnAddNew, "Add new email box");
            this.btnAddNew.UseVisualStyleBackColor = false;
            this.btnAddNew.Click += this.AddNew;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataSource = this.bindObject;
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(ProjectTemplateEmailBox);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = DockStyle.Fill;
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new Padding(6, 3, 6, 0);
            this.pnlGrid.Size = new Size(600, 78);
            this.pnlGrid.TabIndex = 1;
            // 
            // grid
            // 
            this.grid.Dock = DockStyle.Fill;
            this.grid.DoNotLoadSettings = true;
            this.grid.Name = "grid";
            this.grid.TabIndex = 1;
            // 
            // pnlEdit
            // 
            this.pnlEdit.AutoScroll = true;
            this.pnlEdit.Controls.Add(this.chkImportExistingFiles);
            this.pnlEdit.Controls.Add(this.txtFolder);
            this.pnlEdit.Controls.Add(this.txtName);
            this.pnlEdit.Controls.Add(this.lblFolder);
            this.pnlEdit.Controls.Add(this.lblName);
            this.pnlEdit.Dock = DockStyle.Bottom;
            this.pnlEdit.Enabled = false;
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Size = new Size(600, 93);
            this.pnlEdit.TabIndex = 2;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(3, 9);
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Editable = true;
            this.txtName.Location = new Point(170, 6);
            this.txtName.MaxLength = 255;
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(400, 23);
            this.txtName.TabIndex = 1;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new Point(3, 38);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.TabIndex = 2;
            this.lblFolder.Text = "Folder (relative to project folder):";
            // 
            // txtFolder
            // 
            this.txtFolder.Editable = true;
            this.txtFolder.Location = new Point(170, 35);
            this.txtFolder.MaxLength = 255;
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new Size(400, 23);
            this.txtFolder.TabIndex = 3;
            // 
            // chkImportExistingFiles
            // 
            this.chkImportExistingFiles.AutoSize = true;
            this.chkImportExistingFiles.Location = new Point(170, 64);
            this.chkImportExistingFiles.Name = "chkImportExistingFiles";
            this.chkImportExistingFiles.TabIndex = 4;
            this.chkImportExistingFiles.Text = "Import existing files";
            // 
            // CtlProjectTemplateEmailBoxesEdit
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlEdit);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlProjectTemplateEmailBoxesEdit";
            this.Size = new Size(600, 200);
            this.pnlTop.ResumeLayout(false);
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            ((ISupportInitialize)(this.bindObject)).EndInit();
            this.pnlGrid.ResumeLayout(false);
            ((ISupportInitialize)(this.grid)).EndInit();
            this.pnlEdit.ResumeLayout(false);
            this.pnlEdit.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
