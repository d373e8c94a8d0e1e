/*
 * A docked Windows Forms editor for the CSLA role collection: a grid lists the roles, and a panel
 * below it edits the current role's id, name and notes through the shared bindObject binding
 * source. The constructor binds the text boxes, builds the grid columns and passes the grid to
 * SetGrid. The roles load asynchronously once the form is shown. Saving or cancelling goes through
 * RebindUIAsync, which unbinds, then applies and saves or cancels, then rebinds. The m_roles field
 * and Collection must always refer to the same object.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using Csla;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using RalnoVel.TelriRex.WindowsUI.Base;

using Role = RalnoVel.TelriRex.Business.Role;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormRolesEdit : FormDockBaseEditCollection
    {
        /// <summary>
        /// Null until TryLoadAsync finishes, so RebindUIAsync, which calls methods on it directly,
        /// must not run before the load completes; each successful save replaces it with the
        /// returned object.
        /// </summary>
        private Business.Roles m_roles;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colNotes;
        private Panel pnlEdit;
        private LblLabel lblNotes;
        private TxtTextBox txtNotes;
        private LblLabel lblId;
        private TxtTextBox txtId;
        private LblLabel lblName;
        private TxtTextBox txtName;
        private Grid grid;
        private Panel pnlGrid;
        private CtlTextBoxMultilineEdit ctlNotesEdit;

        public FormRolesEdit()
        {
            InitializeComponent();
            // This runs after InitializeComponent because the bindings and grid columns use the
            // controls and binding source that the designer code creates.
            SetUpBindings();
            SetUpGridColumns();

            SetGrid(grid);
        }

        #region Helpers

        private void SetUpBindings()
        {
            txtId.Bind(bindObject, Role.IdProperty);
            txtName.Bind(bindObject, Role.NameProperty);
            txtNotes.Bind(bindObject, Role.NotesProperty);
            ctlNotesEdit.SetPropertyFriendlyName(Role.NotesProperty.FriendlyName);

            // Each time the current row moves, this handler decides whether the edit panel is
            // usable.
            bindObject.CurrentChanged += OnBindObjectCurrentChanged;
        }

        private void OnBindObjectCurrentChanged(object sender, EventArgs e)
        {
            // The edit panel starts disabled and is enabled only while a row is current.
            pnlEdit.Enabled = bindObject.Current != null;
        }

        #endregion

        #region FormBase implementation

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (DesignMode) return;
            // The task is not awaited; TryLoadAsync shows its own load errors.
            _ = TryLoadAsync();
        }

        public override string HelpKeyword => "roles";

        #endregion

        #region FormDockBase implementation

        private async Task TryLoadAsync()
        {
            // BeforeLoading and AfterLoading bracket the whole load, including the failure path.
            BeforeLoading();
            try
            {
                m_roles = await Business.Roles.GetRolesAsync();

                // From here on, the field and the base-class Collection hold the same roles
                // object.
                Collection = m_roles;

                BindUI();
                grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            // Runs whether or not the load failed.
            AfterLoading();
        }

        /// <summary>
        /// With saveObject true, the edits are committed and saved; with false, they are cancelled.
        /// The rebind argument asks for rebinding after success, and the return value says whether
        /// the save or cancel completed. For example, if a save throws with rebind false,
        /// operationCompleted stays false, so BindUI and ResetBindings still run and false is
        /// returned.
        /// </summary>
        protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            BeforeRebindUI(saveObject);
            bool operationCompleted = false;
            // List-change events stay off while the collection is unbound and saved, so the grid
            // does not redraw against a half-updated list.
            bindObject.RaiseListChangedEvents = false;
            try
            {
                bindObject.Unbind(saveObject);
                if (saveObject)
                {
                    // Commit the edit level opened by binding first; CSLA will not save an object
                    // whose edit level is still open.
                    m_roles.ApplyEdit();
                    try
                    {
                        // SaveAsync returns a new object, so the field and Collection must both
                        // point to it, or later edits go to the stale copy.
                        Collection = m_roles = await m_roles.SaveAsync();
                        operationCompleted = true;
                    }
                    catch (Exception ex)
                    {
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    // Cancelling reverts the edits made since binding and makes no server call, so
                    // it counts as completed straight away.
                    m_roles.CancelEdit();
                    operationCompleted = true;
                }
            }
            finally
            {
                // Unbind detached the UI, so after a failed save it is bound again, keeping the
                // user's unsaved edits on screen.
                if (rebind || !operationCompleted) BindUI();
                bindObject.RaiseListChangedEvents = true;
                // Events are switched back on before the reset so the grid receives it.
                if (rebind || !operationCompleted) bindObject.ResetBindings(false);
                AfterRebindUI(saveObject, operationCompleted);
            }
            return operationCompleted;
        }

        protected override void New()
        {
            base.New();
            // After the base class handles the new item, focus goes to the name box, which its
            // label marks as required.
            txtName.Focus();
        }

        #endregion

        #region Initialize

        private void SetUpGridColumns()
        {
            grid.BeginInit();
            colName = grid.AddTextBoxColumn(Role.NameProperty);
            colNotes = grid.AddTextBoxColumn(Role.NotesProperty);
            // A blank column is added after the data columns.
            grid.AddBlankFillColumn();
            // Set before DataSource so only the declared columns appear.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindObject;
            grid.EndInit();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary>
        /// In the designer layout, the edit panel is docked to the bottom and starts disabled, and
        /// the grid fills the remaining space. The id box is read-only and skipped by Tab, and
        /// names are limited to 50 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlEdit = new System.Windows.Forms.Panel();
            this.ctlNotesEdit = new Dravidor.Windows.CtlTextBoxMultilineEdit();
            this.txtNotes = new System.Windows.Forms.TxtTextBox();
            this.lblNotes = new System.Windows.Forms.LblLabel();
            this.lblId = new System.Windows.Forms.LblLabel();
            this.txtId = new System.Windows.Forms.TxtTextBox();
            this.lblName = new System.Windows.Forms.LblLabel();
            this.txtName = new System.Windows.Forms.TxtTextBox();
            this.grid = new Dravidor.Windows.Grid();
            this.pnlGrid = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlButtons0.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.Role);
            // 
            // pnlButtons1
            // 
            this.pnlButtons1.Size = new System.Drawing.Size(272, 38);
            // 
            // pnlButtons0
            // 
            this.pnlButtons0.Size = new System.Drawing.Size(434, 38);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlEdit);
            this.pnlMain.Size = new System.Drawing.Size(434, 376);
            this.pnlMain.Controls.SetChildIndex(this.pnlButtons0, 0);
            this.pnlMain.Controls.SetChildIndex(this.pnlEdit, 0);
            this.pnlMain.Controls.SetChildIndex(this.pnlGrid, 0);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 376);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(434, 35);
            // 
            // pnlEdit
            // 
            this.pnlEdit.Controls.Add(this.ctlNotesEdit);
            this.pnlEdit.Controls.Add(this.lblNotes);
            this.pnlEdit.Controls.Add(this.txtNotes);
            this.pnlEdit.Controls.Add(this.lblId);
            this.pnlEdit.Controls.Add(this.txtId);
            this.pnlEdit.Controls.Add(this.lblName);
            this.pnlEdit.Controls.Add(this.txtName);
            this.pnlEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEdit.Enabled = false;
            this.pnlEdit.Location = new System.Drawing.Point(0, 232);
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlEdit.Size = new System.Drawing.Size(434, 144);
            this.pnlEdit.TabIndex = 2;
            // 
            // ctlNotesEdit
            // 
            this.ctlNotesEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlNotesEdit.Location = new System.Drawing.Point(380, 64);
            this.ctlNotesEdit.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.ctlNotesEdit.Name = "ctlNotesEdit";
            this.ctlNotesEdit.Size = new System.Drawing.Size(23, 23);
            this.ctlNotesEdit.TabIndex = 6;
            this.ctlNotesEdit.TextBox = this.txtNotes;
            // 
            // txtNotes
            // 
            this.txtNotes.Editable = true;
            this.ewiProvider.SetIconPadding(this.txtNotes, 23);
            this.txtNotes.Location = new System.Drawing.Point(150, 64);
            this.txtNotes.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(230, 68);
            this.txtNotes.TabIndex = 5;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(9, 67);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(41, 15);
            this.lblNotes.TabIndex = 4;
            this.lblNotes.Text = "Notes:";
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(9, 9);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(20, 15);
            this.lblId.TabIndex = 0;
            this.lblId.Text = "Id:";
            // 
            // txtId
            // 
            this.txtId.Editable = false;
            this.txtId.Location = new System.Drawing.Point(150, 6);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(230, 23);
            this.txtId.TabIndex = 1;
            this.txtId.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(9, 38);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(97, 15);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name (required):";
            // 
            // txtName
            // 
            this.txtName.Editable = true;
            this.txtName.Location = new System.Drawing.Point(150, 35);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(230, 23);
            this.txtName.TabIndex = 3;
            // 
            // grid
            // 
            this.grid.AllowUserToOrderColumns = false;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(12, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(410, 194);
            this.grid.TabIndex = 2;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 38);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.pnlGrid.Size = new System.Drawing.Size(434, 194);
            this.pnlGrid.TabIndex = 1;
            // 
            // FormRolesEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 411);
            this.MinimumSize = new System.Drawing.Size(450, 300);
            this.Name = "FormRolesEdit";
            this.ShowIcon = false;
            this.Text = "Roles";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlButtons0.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlEdit.ResumeLayout(false);
            this.pnlEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlGrid.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
