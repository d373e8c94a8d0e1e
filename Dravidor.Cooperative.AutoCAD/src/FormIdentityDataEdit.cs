/*
 * Provides a WinForms dialog for editing four identifier strings (project, job, model and drawing)
 * on an IdentityDataEdit business object. The text boxes are bound to the object's properties by
 * type while the form is built, and the instance becomes the binding source in OnLoad, after an
 * edit level is opened. RebindUIAsync later unbinds and either applies or cancels that edit. It
 * rebinds when asked to, or when applying fails. The clear buttons reset single ids, and the load
 * link overwrites all four from a drawing record the user picks.
 */
using System;
using System.Windows.Forms;
using Csla;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using Csla.Core;
using System.Threading.Tasks;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;

namespace Dravidor.Cooperative.AutoCAD
{
    public class FormIdentityDataEdit : FormBaseEdit
    {
        private TxtTextBox txtProjectId;
        private TxtTextBox txtModelId;
        private TxtTextBox txtJobId;
        private TxtTextBox txtDrawingId;
        private LnkLabel lnkLoadIds;
        private BtnLightweight btnClearProjectId;
        private BtnLightweight btnClearDrawingId;
        private BtnLightweight btnClearModelId;
        private BtnLightweight btnClearJobId;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Set only by the public constructor, which also hands the same instance to the base form
        /// as BusinessObject.
        /// </summary>
        public IdentityDataEdit IdentityDataEdit { get; private set; }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Builds the controls and their bindings before any instance exists, so the public
        /// constructor must chain here.
        /// </summary>
        protected FormIdentityDataEdit()
        {
            InitializeComponent();
            SetUpBindings();
            ApplyVisible = false;
        }

        public FormIdentityDataEdit(IdentityDataEdit identityDataEdit) : this()
        {
            BusinessObject = (IEditableBusinessObject)(IdentityDataEdit = identityDataEdit);
        }

        private void SetUpBindings()
        {
            // Binding to the type lets each text box be wired to its property now; BindUI later
            // replaces this with the real instance.
            bindObject.DataSource = typeof(IdentityDataEdit);
            txtProjectId.Bind(bindObject, IdentityDataEdit.ProjectIdProperty);
            txtJobId.Bind(bindObject, IdentityDataEdit.JobIdProperty);
            txtModelId.Bind(bindObject, IdentityDataEdit.ModelIdProperty);
            txtDrawingId.Bind(bindObject, IdentityDataEdit.DrawingIdProperty);

        }

        public override string HelpKeyword { get { return "identity-data"; } }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            BindUI();
        }

        public override bool UseFormTextSuffix { get { return false; } }

        // Don't open a new record automatically after saving. This is sub-part for the drawing record
        // so typically we want to go back and forth between the window and CAD.
        protected override bool ReplaceEditWithNewOnShown { get { return false; } }
        protected override void SetIcon()
        {
            // This class is in another project so need to specify the resource project:
            base.SetIcon(Properties.Resources.Id16);
        }

        private void BindUI()
        {
            // The edit level is opened before the object becomes the data source, so that every
            // change made through the controls can be applied or cancelled as one unit.
            IdentityDataEdit.BeginEdit();
            bindObject.DataSource = IdentityDataEdit;
        }

        protected override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            bool saved = false;
            // List-change events stay off while unbinding and committing, and the finally block
            // turns them back on.
            bindObject.RaiseListChangedEvents = false;
            try
            {
                bindObject.Unbind(saveObject);
                if (saveObject)
                {
                    try
                    {
                        IdentityDataEdit.ApplyEdit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        // saved stays false here, which makes the finally block rebind and reopen
                        // an edit level even when rebind was false.
                        FormMessage.ShowError(ex);
                    }
                }
                else // cancel:
                {
                    IdentityDataEdit.CancelEdit();
                    saved = true;
                }
            }
            finally
            {
                // Example: with saveObject true and rebind false, a successful ApplyEdit skips
                // rebinding; if ApplyEdit throws, BindUI and ResetBindings run.
                if (rebind || !saved) BindUI();
                bindObject.RaiseListChangedEvents = true;
                if (rebind || !saved) bindObject.ResetBindings(false);
            }
            return Task.FromResult(saved);
        }

        private void ClearProjectId(object sender, EventArgs e)
        {
            // Stores the empty Guid as text, not null or an empty string.
            IdentityDataEdit.ProjectId = Guid.Empty.ToString();
        }

        private void ClearJobId(object sender, EventArgs e)
        {
            IdentityDataEdit.JobId = Guid.Empty.ToString();
        }

        private void ClearModelId(object sender, EventArgs e)
        {
            IdentityDataEdit.ModelId = Guid.Empty.ToString();
        }

        private void ClearDrawingId(object sender, EventArgs e)
        {
            IdentityDataEdit.DrawingId = Guid.Empty.ToString();
        }

        private void LoadIds(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Picking a job and then a drawing record can each end the method early without
            // touching any id; only a full selection overwrites all four.
            var jobId = CoUIHelper.SelectJobId();
            if (jobId.IsEmpty()) return;
            var fSelect = new FormCoDrawingInfoSelect(jobId);
            fSelect.StartPosition = FormStartPosition.CenterParent;
            if (fSelect.ShowDialog(this) != DialogResult.OK) return;
            var coDrawingInfo = fSelect.CoDrawingInfo;
            if (coDrawingInfo == null) return;
            IdentityDataEdit.ProjectId = coDrawingInfo.ProjectId.ToString();
            IdentityDataEdit.JobId = coDrawingInfo.JobId.ToString();
            // ModelId goes through ToValue before ToString, unlike the other three ids.
            IdentityDataEdit.ModelId = coDrawingInfo.ModelId.ToValue().ToString();
            IdentityDataEdit.DrawingId = coDrawingInfo.Id.ToString();
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container owns the tooltip created in InitializeComponent.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The labels are locals because nothing else uses them; the link and the clear buttons get
        /// their click handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            txtDrawingId = new System.Windows.Forms.TxtTextBox();
            txtJobId = new System.Windows.Forms.TxtTextBox();
            txtModelId = new System.Windows.Forms.TxtTextBox();
            txtProjectId = new System.Windows.Forms.TxtTextBox();
            lnkLoadIds = new System.Windows.Forms.LnkLabel();
            btnClearProjectId = new System.Windows.Forms.BtnLightweight();
            btnClearJobId = new System.Windows.Forms.BtnLightweight();
            btnClearModelId = new System.Windows.Forms.BtnLightweight();
            btnClearDrawingId = new System.Windows.Forms.BtnLightweight();
            toolTip = new System.Windows.Forms.ToolTip(components);
            var lblDrawingId = new System.Windows.Forms.LblLabel();
            var lblJobId = new System.Windows.Forms.LblLabel();
            var lblModelId = new System.Windows.Forms.LblLabel();
            var lblProjectId = new System.Windows.Forms.LblLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();

            this.pnlMain.Controls.Add(this.btnClearDrawingId);
            this.pnlMain.Controls.Add(this.btnClearModelId);
            this.pnlMain.Controls.Add(this.btnClearJobId);
            this.pnlMain.Controls.Add(this.btnClearProjectId);
            this.pnlMain.Controls.Add(this.lnkLoadIds);
            this.pnlMain.Controls.Add(lblProjectId);
            this.pnlMain.Controls.Add(this.txtProjectId);
            this.pnlMain.Controls.Add(lblModelId);
            this.pnlMain.Controls.Add(this.txtModelId);
            this.pnlMain.Controls.Add(lblJobId);
            this.pnlMain.Controls.Add(this.txtJobId);
            this.pnlMain.Controls.Add(lblDrawingId);
            this.pnlMain.Controls.Add(this.txtDrawingId);
            this.pnlMain.Size = new System.Drawing.Size(464, 166);
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 166);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(464, 35);
            // 
            // lblDrawingId
            // 
            lblDrawingId.AutoSize = true;
            lblDrawingId.Location = new System.Drawing.Point(9, 131);
            lblDrawingId.Name = "lblDrawingId";
            lblDrawingId.Size = new System.Drawing.Size(67, 15);
            lblDrawingId.TabIndex = 7;
            lblDrawingId.Text = "Drawing Id:";
            // 
            // lblJobId
            // 
            lblJobId.AutoSize = true;
            lblJobId.Location = new System.Drawing.Point(9, 73);
            lblJobId.Name = "lblJobId";
            lblJobId.Size = new System.Drawing.Size(41, 15);
            lblJobId.TabIndex = 3;
            lblJobId.Text = "Job Id:";
            // 
            // lblModelId
            // 
            lblModelId.AutoSize = true;
            lblModelId.Location = new System.Drawing.Point(9, 102);
            lblModelId.Name = "lblModelId";
            lblModelId.Size = new System.Drawing.Size(57, 15);
            lblModelId.TabIndex = 5;
            lblModelId.Text = "Model Id:";
            // 
            // lblProjectId
            // 
            lblProjectId.AutoSize = true;
            lblProjectId.Location = new System.Drawing.Point(9, 44);
            lblProjectId.Name = "lblProjectId";
            lblProjectId.Size = new System.Drawing.Size(60, 15);
            lblProjectId.TabIndex = 1;
            lblProjectId.Text = "Project Id:";
            // 
            // txtDrawingId
            // 
            txtDrawingId.Editable = true;
            this.txtDrawingId.Font = new System.Drawing.Font("Consolas", 10F);
            this.ewiProvider.SetIconPadding(this.txtDrawingId, 23);
            this.txtDrawingId.Location = new System.Drawing.Point(100, 128);
            this.txtDrawingId.Margin = new System.Windows.Forms.Padding(3, 3, 0, 15);
            this.txtDrawingId.Name = "txtDrawingId";
            this.txtDrawingId.Size = new System.Drawing.Size(300, 23);
            this.txtDrawingId.TabIndex = 8;
            // 
            // txtJobId
            // 
            txtJobId.Editable = true;
            this.txtJobId.Font = new System.Drawing.Font("Consolas", 10F);
            this.ewiProvider.SetIconPadding(this.txtJobId, 23);
            this.txtJobId.Location = new System.Drawing.Point(100, 70);
            this.txtJobId.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtJobId.Name = "txtJobId";
            this.txtJobId.Size = new System.Drawing.Size(300, 23);
            this.txtJobId.TabIndex = 4;
            // 
            // txtModelId
            // 
            txtModelId.Editable = true;
            this.txtModelId.Font = new System.Drawing.Font("Consolas", 10F);
            this.ewiProvider.SetIconPadding(this.txtModelId, 23);
            this.txtModelId.Location = new System.Drawing.Point(100, 99);
            this.txtModelId.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtModelId.Name = "txtModelId";
            this.txtModelId.Size = new System.Drawing.Size(300, 23);
            this.txtModelId.TabIndex = 6;
            // 
            // txtProjectId
            // 
            txtProjectId.Editable = true;
            this.txtProjectId.Font = new System.Drawing.Font("Consolas", 10F);
            this.ewiProvider.SetIconPadding(this.txtProjectId, 23);
            this.txtProjectId.Location = new System.Drawing.Point(100, 41);
            this.txtProjectId.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtProjectId.Name = "txtProjectId";
            this.txtProjectId.Size = new System.Drawing.Size(300, 23);
            this.txtProjectId.TabIndex = 2;
            // 
            // lnkLoadIds
            // 
            lnkLoadIds.AutoSize = true;
            lnkLoadIds.Location = new System.Drawing.Point(97, 16);
            lnkLoadIds.Name = "lnkLoadIds";
            lnkLoadIds.Size = new System.Drawing.Size(222, 15);
            lnkLoadIds.TabIndex = 0;
            lnkLoadIds.TabStop = true;
            lnkLoadIds.Text = "&Load Ids from an existing drawing record";
            lnkLoadIds.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(LoadIds);
            // 
            // btnClearProjectId
            // 
            btnClearProjectId.Image = Properties.Resources.Cancel16;
            btnClearProjectId.IsLightweight = true;
            btnClearProjectId.Location = new System.Drawing.Point(400, 41);
            btnClearProjectId.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            btnClearProjectId.Name = "btnClearProjectId";
            btnClearProjectId.Size = new System.Drawing.Size(23, 23);
            btnClearProjectId.TabIndex = 9;
            this.toolTip.SetToolTip(this.btnClearProjectId, "Clear project Id");
            btnClearProjectId.Click += new System.EventHandler(ClearProjectId);
            // 
            // btnClearJobId
            // 
            btnClearJobId.Image = Properties.Resources.Cancel16;
            btnClearJobId.IsLightweight = true;
            btnClearJobId.Location = new System.Drawing.Point(400, 70);
            btnClearJobId.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            btnClearJobId.Name = "btnClearJobId";
            btnClearJobId.Size = new System.Drawing.Size(23, 23);
            btnClearJobId.TabIndex = 10;
            this.toolTip.SetToolTip(this.btnClearJobId, "Clear job Id");
            btnClearJobId.Click += new System.EventHandler(ClearJobId);
            // 
            // btnClearModelId
            // 
            btnClearModelId.Image = Properties.Resources.Cancel16;
            btnClearModelId.IsLightweight = true;
            btnClearModelId.Location = new System.Drawing.Point(400, 99);
            btnClearModelId.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            btnClearModelId.Name = "btnClearModelId";
            btnClearModelId.Size = new System.Drawing.Size(23, 23);
            btnClearModelId.TabIndex = 11;
            this.toolTip.SetToolTip(this.btnClearModelId, "Clear model Id");
            btnClearModelId.Click += new System.EventHandler(ClearModelId);
            // 
            // btnClearDrawingId
            // 
            btnClearDrawingId.Image = Properties.Resources.Cancel16;
            btnClearDrawingId.IsLightweight = true;
            btnClearDrawingId.Location = new System.Drawing.Point(400, 128);
            btnClearDrawingId.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            btnClearDrawingId.Name = "btnClearDrawingId";
            btnClearDrawingId.Size = new System.Drawing.Size(23, 23);
            btnClearDrawingId.TabIndex = 12;
            this.toolTip.SetToolTip(this.btnClearDrawingId, "Clear drawing Id");
            btnClearDrawingId.Click += new System.EventHandler(ClearDrawingId);
            // 
            // FormIdentityDataEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 201);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIdentityDataEdit";
            this.Text = "Edit Identity Data";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
