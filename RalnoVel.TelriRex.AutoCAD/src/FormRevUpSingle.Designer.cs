namespace RalnoVel.TelriRex.AutoCAD {
    partial class FormRevUpSingle {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.txtRevCodeCurrent     = new System.Windows.Forms.TxtTextBox();
            this.txtRevCodeNext        = new System.Windows.Forms.TxtTextBox();
            this.txtAlternativeRevisionCode = new System.Windows.Forms.TxtTextBox();
            System.Windows.Forms.LblLabel lblRevisionCode;
            System.Windows.Forms.LblLabel lblNewRevision;
            System.Windows.Forms.LblLabel lblAlternativeRevisionCode;

            lblRevisionCode = new System.Windows.Forms.LblLabel();
            lblNewRevision = new System.Windows.Forms.LblLabel();
            lblAlternativeRevisionCode = new System.Windows.Forms.LblLabel();

            this.pnlBelowRevUpTo.SuspendLayout();
            this.pnlAboveRevUpTo.SuspendLayout();
            this.pnlBelowPublicIssue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindRevUpManager)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();

            this.SuspendLayout();

            // 
            // pnlAboveRevUpTo
            // 
            this.pnlAboveRevUpTo.Controls.Add(lblRevisionCode);
            this.pnlAboveRevUpTo.Controls.Add(this.txtRevCodeCurrent);
            // 
            // pnlBelowRevUpTo
            // 
            this.pnlBelowRevUpTo.Controls.Add(this.txtRevCodeNext);
            this.pnlBelowRevUpTo.Controls.Add(lblNewRevision);
            // 
            // pnlBelowPublicIssue
            // 
            this.pnlBelowPublicIssue.Controls.Add(this.txtAlternativeRevisionCode);
            this.pnlBelowPublicIssue.Controls.Add(lblAlternativeRevisionCode);
            this.pnlBelowPublicIssue.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", bindRevUpManager, "IsNewRevisionTypePublicIssue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // lblRevisionCode
            // 
            lblRevisionCode.AutoSize = true;
            lblRevisionCode.Location = new System.Drawing.Point(3, 6);
            lblRevisionCode.Name = "lblRevisionCode";
            lblRevisionCode.Size = new System.Drawing.Size(94, 15);
            lblRevisionCode.TabIndex = 0;
            lblRevisionCode.Text = "Current revision:";

            this.txtRevCodeCurrent.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindRevUpManager, "CurrentRevisionCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRevCodeCurrent.Editable = false;
            this.txtRevCodeCurrent.Location = new System.Drawing.Point(150, 3);
            this.txtRevCodeCurrent.Name = "txtRevCodeCurrent";
            this.txtRevCodeCurrent.ReadOnly = true;
            this.txtRevCodeCurrent.Size = new System.Drawing.Size(230, 23);
            this.txtRevCodeCurrent.TabIndex = 1;
            // 
            // txtRevCodeNext
            // 
            this.txtRevCodeNext.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindRevUpManager, "NewRevisionCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRevCodeNext.Editable = false;
            this.txtRevCodeNext.Location = new System.Drawing.Point(150, 0);
            this.txtRevCodeNext.Name = "txtRevCodeNext";
            this.txtRevCodeNext.ReadOnly = true;
            this.txtRevCodeNext.Size = new System.Drawing.Size(230, 23);
            this.txtRevCodeNext.TabIndex = 1;
            // 
            // lblNewRevision
            // 
            lblNewRevision.AutoSize = true;
            lblNewRevision.Location = new System.Drawing.Point(3, 3);
            lblNewRevision.Name = "lblNewRevision";
            lblNewRevision.Size = new System.Drawing.Size(78, 15);
            lblNewRevision.TabIndex = 0;
            lblNewRevision.Text = "New revision:";

            // 
            // txtAlternativeRevisionCode
            // 
            this.txtAlternativeRevisionCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindRevUpManager, "AlternativeCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAlternativeRevisionCode.Editable = true;
            this.txtAlternativeRevisionCode.Location = new System.Drawing.Point(150, 0);
            this.txtAlternativeRevisionCode.Name = "txtAlternativeRevisionCode";
            this.txtAlternativeRevisionCode.Size = new System.Drawing.Size(230, 23);
            this.txtAlternativeRevisionCode.TabIndex = 1;
            
            // 
            // lblAlternativeRevisionCode
            // 
            lblAlternativeRevisionCode.AutoSize = true;
            lblAlternativeRevisionCode.Location = new System.Drawing.Point(3, 3);
            lblAlternativeRevisionCode.Name = "lblAlternativeRevisionCode";
            lblAlternativeRevisionCode.Size = new System.Drawing.Size(140, 15);
            lblAlternativeRevisionCode.TabIndex = 0;
            lblAlternativeRevisionCode.Text = "Alternative revision code:";

            // 
            // bindRevUpManager
            // 
            this.bindRevUpManager.DataSource = typeof(Business.RevUpManagerSingle);
            // 
            // FormRevUpSingle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 690);
            this.Name = "FormRevUpSingle";
            this.Text = "Rev Up This Drawing";
            this.pnlBelowRevUpTo.ResumeLayout(false);
            this.pnlBelowRevUpTo.PerformLayout();
            this.pnlAboveRevUpTo.ResumeLayout(false);
            this.pnlAboveRevUpTo.PerformLayout();
            this.pnlBelowPublicIssue.ResumeLayout(false);
            this.pnlBelowPublicIssue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindRevUpManager)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TxtTextBox txtRevCodeCurrent;
        private System.Windows.Forms.TxtTextBox txtRevCodeNext;
        private System.Windows.Forms.TxtTextBox txtAlternativeRevisionCode;
    }
}
