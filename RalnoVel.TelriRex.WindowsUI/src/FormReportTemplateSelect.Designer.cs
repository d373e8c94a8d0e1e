namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormReportTemplateSelect
    {
        private System.Windows.Forms.BtnButton btnOK;
        private System.Windows.Forms.BtnButton btnCancel;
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.BtnButton();
            this.btnCancel = new System.Windows.Forms.BtnButton();
			System.Windows.Forms.LblLabel lblSpacerCreateReport = new System.Windows.Forms.LblLabel();
			this.pnlOKCancelApply.SuspendLayout();
            this.SuspendLayout();

            //
            // pnlOKCancelApply
            //
            this.pnlOKCancelApply.Controls.Add(this.btnOK);
			this.pnlOKCancelApply.Controls.Add(lblSpacerCreateReport);
			this.pnlOKCancelApply.Controls.Add(this.btnCancel);
            //
            // lblSpacerCreateReport
            //
            lblSpacerCreateReport.Dock = System.Windows.Forms.DockStyle.Right;
            lblSpacerCreateReport.Location = new System.Drawing.Point(539, 0);
            lblSpacerCreateReport.MaximumSize = new System.Drawing.Size(6, 0);
            lblSpacerCreateReport.Name = "lblSpacerCreateReport";
            lblSpacerCreateReport.Size = new System.Drawing.Size(6, 23);
            lblSpacerCreateReport.TabIndex = 1;
            //
            // btnOK
            //
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(464, 0);
            this.btnOK.MinimumSize = new System.Drawing.Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OK);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(545, 0);
            this.btnCancel.MinimumSize = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.Cancel);
            //
            // FormReportTemplateSelect
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(632, 450);
            this.Name = "FormReportTemplateSelect";
            this.Text = "Select Report Template";
			this.pnlOKCancelApply.ResumeLayout(false);
			this.ResumeLayout(false);
        }

        #endregion
    }
}
