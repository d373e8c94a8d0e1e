namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormOutIssueAdviceTemplateEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ctlOutIssueAdviceTemplateEdit = new global::RalnoVel.TelriRex.WindowsUI.CtlOutIssueAdviceTemplateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ctlOutIssueAdviceTemplateEdit);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(9, 9, 9, 3);
            this.pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // ctlOutIssueAdviceTemplateEdit
            // 
            this.ctlOutIssueAdviceTemplateEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlOutIssueAdviceTemplateEdit.Location = new System.Drawing.Point(9, 9);
            this.ctlOutIssueAdviceTemplateEdit.Name = "ctlOutIssueAdviceTemplateEdit";
            this.ctlOutIssueAdviceTemplateEdit.OutIssueAdviceTemplate = null;
            this.ctlOutIssueAdviceTemplateEdit.Size = new System.Drawing.Size(766, 514);
            this.ctlOutIssueAdviceTemplateEdit.TabIndex = 0;
            // 
            // FormOutIssueAdviceTemplateEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Name = "FormOutIssueAdviceTemplateEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Issue Advice Template";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private CtlOutIssueAdviceTemplateEdit ctlOutIssueAdviceTemplateEdit;
    }
}
