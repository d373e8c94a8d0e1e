/*
 * Edits a list of project-template document collections through a grid on top and a detail panel
 * below, both bound to the single BindingSource bindObject. The host sets bindObject.DataSource to
 * the list. The constructor builds the controls, then binds the detail fields, adds the grid
 * columns and builds the context menu. Moving the current row enables the detail panel only while
 * a row is current. Adding opens a type-selection dialog and appends one collection per chosen
 * type not yet in the list, while the edit button swaps the type of the current collection.
 */
using Csla;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Windows;
using System.Drawing;
using Dravidor.Windows.Base;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class CtlProjectTemplateDocumentCollectionsEdit : UserControlBase
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent has to run first because every later step uses the controls it
        /// creates. SetUpGridColumns also attaches bindObject to the grid before SetGrid receives
        /// it.
        /// </summary>
        public CtlProjectTemplateDocumentCollectionsEdit() : base()
        {
            // --- initialize component
            InitializeComponent();
            // --- set up bindings
            SetUpBindings();
            // --- set up grid columns
            SetUpGridColumns();
            // --- set up grid
            SetGrid(grid);
            // --- set up context menu
            SetUpContextMenu();
            // --- special columns
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginIncreaseOnlyOnLeave(
                txtName,
                txtFolder);
        }

        #endregion
        #region Bindings

        private void SetUpBindings()
        {
            // --- options
            txtDocumentCollectionTypeName.Bind(bindObject, ProjectTemplateDocumentCollection.DocumentCollectionTypeNameProperty);
            txtName.Bind(bindObject, ProjectTemplateDocumentCollection.NameProperty);
            txtFolder.Bind(bindObject, ProjectTemplateDocumentCollection.FolderProperty);
            chkImportExistingFiles.Bind(bindObject, ProjectTemplateDocumentCollection.ImportExistingFilesProperty);
            // --- subscribe to binding object's current item changed event
            bindObject.CurrentChanged += OnCurrentChanged;
        }

        /// <summary>
        /// Null while bindObject still holds the designer's type as its DataSource, or any source
        /// that is not this list type, since "as" yields null on a failed cast.
        /// </summary>
        private ProjectTemplateDocumentCollections ProjectTemplateDocumentCollections { get { return bindObject.DataSource as ProjectTemplateDocumentCollections; } }

        /// <summary>
        /// Null when the list is empty or nothing is current, which is the state the edit handlers
        /// guard against.
        /// </summary>
        private ProjectTemplateDocumentCollection ProjectTemplateDocumentCollection { get { return bindObject.Current as ProjectTemplateDocumentCollection; } }

        #endregion
        #region Grid

        private void AddNew(object sender, EventArgs e)
        {
            // --- get document collections
            var xColl = ProjectTemplateDocumentCollections;
            // Nothing can be added until the host has assigned the list.
            if (xColl == null) return;
            // --- document collection type select
            var xForm = new FormDocumentCollectionTypeSelect(true, null);
            // A cancelled dialog leaves the list unchanged.
            if (xForm.ShowDialog() != DialogResult.OK) return;
            // --- add new document collection
            ProjectTemplateDocumentCollection xFirst = null;
            // Types already in the list are skipped. For example, choosing three types of which
            // one is present adds two, and xFirst is the earlier of those two.
            foreach (var xDctInfo in xForm.DocumentCollectionTypeList.GetSelectedItems())
            {
                // --- add new if not contained in document collection
                if (xColl.ContainsDocumentCollectionType(xDctInfo.Id)) continue;
                var xDc = xColl.AddNew(xDctInfo);
                if (xFirst == null) xFirst = xDc;
            }
            // --- set current position and focus work control
            if (xFirst != null)
            {
                // Runs only when at least one row was added, so picking only existing types keeps
                // the current position.
                bindObject.SetPosition(xFirst);
                txtDocumentCollectionTypeName.Focus();
            }
        }

        private void Remove(object sender, EventArgs e)
        {
            bindObject.RemoveSelectedRows(grid);
        }

        private void SelectDocumentCollectionType(object sender, EventArgs e)
        {
            // --- get document collection
            var xDc = ProjectTemplateDocumentCollection;
            if (xDc == null) return;
            // --- document collection type select
            var xForm = new FormDocumentCollectionTypeSelect(false, null);
            if (xForm.ShowDialog() != DialogResult.OK) return;
            // --- assign selection
            var xDct =  xForm.Selected;
            // Without a selection the current collection keeps its type.
            if (xDct == null) return;
            xDc.SetDocumentCollectionType(xDct);
        }

        #endregion
        #region Events

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            OnCurrentChanged();
        }

        private void OnCurrentChanged()
        {
            // --- enabled
            var xColl = bindObject.Current as ProjectTemplateDocumentCollection;
            // Keeps the detail fields locked when there is no current row, matching the Enabled =
            // false set in InitializeComponent.
            pnlEdit.Enabled = xColl != null;
            // --- grid column sizing
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCellsIncreaseOnly();
        }

        #endregion
        #region Grid Setup

        private void SetUpGridColumns()
        {
            // --- suspend grid
            grid.BeginInit();
            // --- the columns
            colDocumentCollectionTypeName = grid.AddTextBoxColumn(ProjectTemplateDocumentCollection.DocumentCollectionTypeNameProperty, true);
            colName = grid.AddTextBoxColumn(ProjectTemplateDocumentCollection.NameProperty, true);
            colFolder = grid.AddTextBoxColumn(ProjectTemplateDocumentCollection.FolderProperty, true);
            colImportExistingFiles = grid.AddCheckBoxColumn(ProjectTemplateDocumentCollection.ImportExistingFilesProperty, true, true);

            // Turned off so the grid shows only the four columns added above rather than every
            // public property. It is set before DataSource so no extra columns are generated on
            // attach.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindObject;
            // --- resume grid
            grid.EndInit();
        }

        #endregion
        #region ContextMenu

        private void SetUpContextMenu()
        {
            // --- the context menu
            ContextMenuStrip xMnu = new ContextMenuStrip();
            var xItems = xMnu.Items;
            // The context menu reuses the toolbar buttons' handlers, so right-click and toolbar
            // behave the same.
            xItems.Add(btnAddNew, toolTip, AddNew);
            xItems.Add(btnRemove, toolTip, Remove);
            // --- link grid to context menu
            grid.ContextMenuStrip = xMnu;
        }

        #endregion
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // --- is managed
            if (disposing && (components != null))
            {
                // Disposes the tool tip, error provider and binding source, which
                // InitializeComponent registered on components.
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
        #region Component Designer generated code

        private DataGridViewTextBoxColumn colDocumentCollectionTypeName;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colFolder;
        private DataGridViewCheckBoxColumn colImportExistingFiles;
        private Panel pnlTop;
        private ToolTip toolTip;
        /// <summary>
        /// Public so the host can assign the collection list as DataSource, and the bindings, grid
        /// and error provider then follow it.
        /// </summary>
        public BindingSource bindObject;
        private ErrorProvider errorProvider;
        private Panel pnlGrid;
        private Panel pnlEdit;
        public Grid grid;
        private BtnLightweight btnRemove;
        private BtnDropDown btnAddNew;
        private LblLabel lblDocumentCollectionType;
        private TxtTextBox txtDocumentCollectionTypeName;
        private LblLabel lblName;
        private TxtTextBox txtName;
        private LblLabel lblFolder;
        private TxtTextBox txtFolder;
        private LblLabel lblImportExistingFiles;
        private ChkToggle chkImportExistingFiles;
        private BtnLightweight btnSelectDocumentCollectionType;
        private IContainer components = null;

        /// <summary>
        /// Creates and lays out the controls. bindObject starts with only the item type as its
        /// DataSource, and errorProvider reads validation errors from bindObject. The type-name box
        /// is read-only, so the type changes only through the select button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlTop = new Panel();
            this.btnRemove = new BtnLightweight();
            this.btnAddNew = new BtnDropDown();
            this.toolTip = new ToolTip(this.components);
            this.btnSelectDocumentCollectionType = new BtnLightweight();
            this.errorProvider = new ErrorProvider(this.components);
            this.bindObject = new BindingSource(this.components);
            this.pnlGrid = new Panel();
            this.grid = new Grid();
            this.pnlEdit = new Panel();
            this.lblImportExistingFiles = new LblLabel();
            this.chkImportExistingFiles = new ChkToggle();
            this.lblFolder = new LblLabel();
            this.txtFolder = new TxtTextBox();
            this.lblName = new LblLabel();
            this.txtName = new TxtTextBox();
            this.lblDocumentCollectionType = new LblLabel();
            this.txtDocumentCollectionTypeName = new TxtTextBox();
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
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new Padding(6, 6, 6, 0);
            this.pnlTop.Size = new Size(600, 29);
            this.pnlTop.TabIndex = 0;
            //
            // btnRemove
            //
            this.btnRemove.Dock = DockStyle.Left;
            this.btnRemove.Image = Properties.Resources.Delete16;
            this.btnRemove.IsLightweight = true;
            this.btnRemove.Location = new Point(29, 6);
            this.btnRemove.Margin = new Padding(0, 3, 0, 0);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(23, 23);
            this.btnRemove.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnRemove, "Remove document collection");
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new EventHandler(this.Remove);
            //
            // btnAddNew
            //
            this.btnAddNew.Dock = DockStyle.Left;
            this.btnAddNew.Image = Properties.Resources.New16;
            this.btnAddNew.IsLightweight = true;
            this.btnAddNew.Location = new Point(6, 6);
            this.btnAddNew.Margin = new Padding(0, 3, 0, 0);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new Size(23, 23);
            this.btnAddNew.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnAddNew, "Add new document collection");
            this.btnAddNew.UseVisualStyleBackColor = false;
            this.btnAddNew.Click += new EventHandler(this.AddNew);
            //
            // btnSelectDocumentCollectionType
            //
            this.btnSelectDocumentCollectionType.Image = Properties.Resources.Edit16;
            this.btnSelectDocumentCollectionType.IsLightweight = true;
            this.btnSelectDocumentCollectionType.Location = new Point(570, 6);
            this.btnSelectDocumentCollectionType.Margin = new Padding(0, 3, 0, 0);
            this.btnSelectDocumentCollectionType.Name = "btnSelectDocumentCollectionType";
            this.btnSelectDocumentCollectionType.Size = new Size(23, 23);
            this.btnSelectDocumentCollectionType.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnSelectDocumentCollectionType, "Select document collection type...");
            this.btnSelectDocumentCollectionType.UseVisualStyleBackColor = false;
            this.btnSelectDocumentCollectionType.Click += new EventHandler(this.SelectDocumentCollectionType);
            //
            // errorProvider
            //
            this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataSource = this.bindObject;
            //
            // bindObject
            //
            this.bindObject.DataSource = typeof(ProjectTemplateDocumentCollection);
            //
            // pnlGrid
            //
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = DockStyle.Fill;
            this.pnlGrid.Location = new Point(0, 29);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new Padding(6, 3, 6, 0);
            this.pnlGrid.Size = new Size(600, 49);
            this.pnlGrid.TabIndex = 1;
            //
            // grid
            //
            this.grid.Dock = DockStyle.Fill;
            this.grid.DoNotLoadSettings = true;
            this.grid.Location = new Point(6, 3);
            this.grid.Name = "grid";
            this.grid.Size = new Size(588, 46);
            this.grid.TabIndex = 1;
            //
            // pnlEdit
            //
            this.pnlEdit.AutoScroll = true;
            this.pnlEdit.Controls.Add(this.btnSelectDocumentCollectionType);
            this.pnlEdit.Controls.Add(this.lblImportExistingFiles);
            this.pnlEdit.Controls.Add(this.chkImportExistingFiles);
            this.pnlEdit.Controls.Add(this.lblFolder);
            this.pnlEdit.Controls.Add(this.txtFolder);
            this.pnlEdit.Controls.Add(this.lblName);
            this.pnlEdit.Controls.Add(this.txtName);
            this.pnlEdit.Controls.Add(this.lblDocumentCollectionType);
            this.pnlEdit.Controls.Add(this.txtDocumentCollectionTypeName);
            this.pnlEdit.Dock = DockStyle.Bottom;
            this.pnlEdit.Enabled = false;
            this.pnlEdit.Location = new Point(0, 78);
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Size = new Size(600, 122);
            this.pnlEdit.TabIndex = 2;
            //
            // lblImportExistingFiles
            //
            this.lblImportExistingFiles.AutoSize = true;
            this.lblImportExistingFiles.Location = new Point(3, 95);
            this.lblImportExistingFiles.Name = "lblImportExistingFiles";
            this.lblImportExistingFiles.Size = new Size(113, 15);
            this.lblImportExistingFiles.TabIndex = 7;
            this.lblImportExistingFiles.Text = "Import existing files:";
            //
            // chkImportExistingFiles
            //
            this.chkImportExistingFiles.BackColor = SystemColors.Control;
            this.chkImportExistingFiles.Location = new Point(170, 93);
            this.chkImportExistingFiles.Name = "chkImportExistingFiles";
            this.chkImportExistingFiles.Size = new Size(75, 23);
            this.chkImportExistingFiles.TabIndex = 8;
            this.chkImportExistingFiles.Text = "No";
            this.chkImportExistingFiles.TextDisplay = BoolDisplay.YesNo;
            this.chkImportExistingFiles.UseVisualStyleBackColor = false;
            //
            // lblFolder
            //
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new Point(3, 67);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new Size(146, 15);
            this.lblFolder.TabIndex = 5;
            this.lblFolder.Text = "Folder (relative to project):";
            //
            // txtFolder
            //
            this.txtFolder.Editable = true;
            this.txtFolder.Location = new Point(170, 64);
            this.txtFolder.MaxLength = 255;
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new Size(400, 23);
            this.txtFolder.TabIndex = 6;
            //
            // lblName
            //
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(3, 38);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(42, 15);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Name:";
            //
            // txtName
            //
            this.txtName.Editable = true;
            this.txtName.Location = new Point(170, 35);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(400, 23);
            this.txtName.TabIndex = 4;
            //
            // lblDocumentCollectionType
            //
            this.lblDocumentCollectionType.AutoSize = true;
            this.lblDocumentCollectionType.Location = new Point(3, 9);
            this.lblDocumentCollectionType.Name = "lblDocumentCollectionType";
            this.lblDocumentCollectionType.Size = new Size(147, 15);
            this.lblDocumentCollectionType.TabIndex = 0;
            this.lblDocumentCollectionType.Text = "Document collection type:";
            //
            // txtDocumentCollectionTypeName
            //
            this.txtDocumentCollectionTypeName.Editable = false;
            this.txtDocumentCollectionTypeName.Location = new Point(170, 6);
            this.txtDocumentCollectionTypeName.Margin = new Padding(3, 3, 0, 3);
            this.txtDocumentCollectionTypeName.MaxLength = 100;
            this.txtDocumentCollectionTypeName.Name = "txtDocumentCollectionTypeName";
            this.txtDocumentCollectionTypeName.ReadOnly = true;
            this.txtDocumentCollectionTypeName.Size = new Size(400, 23);
            this.txtDocumentCollectionTypeName.TabIndex = 1;
            //
            // CtlProjectTemplateDocumentCollectionsEdit
            //
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlEdit);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlProjectTemplateDocumentCollectionsEdit";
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
