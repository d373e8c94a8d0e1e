/*
 * Edits a drawing template that belongs to a project. The hosted control does the editing, and the
 * form keeps its BusinessObject in step with the template the control holds. The public
 * constructor subscribes to the control's item-change event, remembers the project and binds the
 * template. RebindUIAsync lets the control save or rebind, and on success it republishes the
 * control's template. Save as copies the current template under a new name, then binds and saves
 * the copy in place of the one being edited.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla.Core;
using Csla.Rules;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows.Csla;


namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDrawingTemplateEdit : FormDockBaseEdit
    {
        /// <summary>
        /// Passed to the control on every bind, including the copy made by Save as.
        /// </summary>
        private Project m_project;

        protected FormDrawingTemplateEdit()
        {
            InitializeComponent();
            ApplyVisible = true;
        }
        public FormDrawingTemplateEdit(Project project, DrawingTemplate drawingTemplate)
            : this()
        {
            // Subscribed before the first bind, so changes raised during binding reach the
            // handler.
            ctlDrawingTemplateEdit.CurrentItemChanged += OnCurrentItemChanged;
            m_project = project;
            BindUI(drawingTemplate);
        }

        protected override void SetIcon()
        {
            base.SetIcon(Properties.Resources.Drawing16);
        }

        private void BindUI(DrawingTemplate drawingTemplate)
        {
            BusinessObject = drawingTemplate;
            ctlDrawingTemplateEdit.BindUI(m_project, drawingTemplate);
        }
        public DrawingTemplate DrawingTemplate
        {
            get { return ctlDrawingTemplateEdit.DrawingTemplate; }
        }
        /// <summary>
        /// Both flags go straight to the control. On success, BusinessObject is re-read from the
        /// control so the form tracks the template the control now holds.
        /// </summary>
        protected override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            if (ctlDrawingTemplateEdit.RebindUI(saveObject, rebind))
            {
                BusinessObject = DrawingTemplate;
                OnCurrentItemChanged(bindObject, new System.EventArgs());
                return Task.FromResult(true);
            }
            else return Task.FromResult(false);
        }

        private async void SaveAs(object sender, System.EventArgs e)
        {
            var form = new FormStringEdit(Dravidor.Windows.StringsWin.SaveAsCaption, string.Empty, 50);
            form.StartPosition = FormStartPosition.CenterParent;
            // Cancelling the name prompt leaves the current template untouched.
            if (form.ShowDialog(this) != DialogResult.OK) return;

            DrawingTemplate reportTemplate = DrawingTemplate.NewDrawingTemplateCopy(DrawingTemplate);
            reportTemplate.Name = form.Value;
            BindUI(reportTemplate);
            // Passing true for saveObject saves the copy at once. The original template is no
            // longer bound to the form.
            await RebindUIAsync(true, true);

            SetCancelTextToCancelAndShowOKApply();
        }
        #region --- Windows Form Designer generated code ---

        private System.Windows.Forms.Panel pnlSaveAs;
        private System.Windows.Forms.BtnButton btnSaveAs;
        private System.Windows.Forms.LblLabel lblSpacerCreateReport;
        private CtlDrawingTemplateEdit ctlDrawingTemplateEdit;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlSaveAs = new System.Windows.Forms.Panel();
            this.btnSaveAs = new System.Windows.Forms.BtnButton();
            this.lblSpacerCreateReport = new System.Windows.Forms.LblLabel();
            ctlDrawingTemplateEdit = new CtlDrawingTemplateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlBottomBaseDialog.SuspendLayout();
            this.pnlSaveAs.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ctlDrawingTemplateEdit);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(6, 9, 6, 6);
            this.pnlMain.Size = new System.Drawing.Size(632, 415);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Controls.Add(this.pnlSaveAs);
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 415);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(632, 35);
            this.pnlBottomBaseDialog.Controls.SetChildIndex(this.pnlSaveAs, 0);
            // 
            // pnlSaveAs
            // 
            this.pnlSaveAs.Controls.Add(this.btnSaveAs);
            this.pnlSaveAs.Controls.Add(this.lblSpacerCreateReport);
            this.pnlSaveAs.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSaveAs.Location = new System.Drawing.Point(183, 0);
            this.pnlSaveAs.Name = "pnlSaveAs";
            this.pnlSaveAs.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.pnlSaveAs.Size = new System.Drawing.Size(200, 35);
            this.pnlSaveAs.TabIndex = 101;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSaveAs.Location = new System.Drawing.Point(119, 0);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(75, 23);
            this.btnSaveAs.TabIndex = 0;
            this.btnSaveAs.Text = "Save as...";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.SaveAs);
            // 
            // lblSpacerCreateReport
            // 
            this.lblSpacerCreateReport.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSpacerCreateReport.Location = new System.Drawing.Point(194, 0);
            this.lblSpacerCreateReport.Name = "lblSpacerCreateReport";
            this.lblSpacerCreateReport.Size = new System.Drawing.Size(6, 23);
            this.lblSpacerCreateReport.TabIndex = 101;
            // 
            // ctlDrawingTemplateEdit
            // 
            ctlDrawingTemplateEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            ctlDrawingTemplateEdit.DrawingTemplate = null;
            ctlDrawingTemplateEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlDrawingTemplateEdit.Location = new System.Drawing.Point(6, 9);
            ctlDrawingTemplateEdit.Name = "ctlDrawingTemplateEdit";
            ctlDrawingTemplateEdit.Size = new System.Drawing.Size(620, 400);
            ctlDrawingTemplateEdit.TabIndex = 0;
            // 
            // FormDrawingTemplateEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 450);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormDrawingTemplateEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Drawing Template";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlBottomBaseDialog.ResumeLayout(false);
            this.pnlSaveAs.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
