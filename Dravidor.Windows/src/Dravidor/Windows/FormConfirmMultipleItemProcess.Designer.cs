#pragma warning disable 1591

namespace Dravidor.Windows
{
    partial class FormConfirmMultipleItemProcess 
    {
        #region Code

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
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnNo = new System.Windows.Forms.BtnButton();
            this.btnYes = new System.Windows.Forms.BtnButton();
            this.lblDescription = new System.Windows.Forms.LblHeadingMed();
            this.pnlOKCancelApply = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.BtnButton();
            this.pnlTop.SuspendLayout();
            this.pnlOKCancelApply.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.SystemColors.Window;
            this.pnlTop.Controls.Add(this.btnNo);
            this.pnlTop.Controls.Add(this.btnYes);
            this.pnlTop.Controls.Add(this.lblDescription);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(528, 181);
            this.pnlTop.TabIndex = 0;
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnNo.Location = new System.Drawing.Point(12, 116);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(504, 35);
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = "&No, {0} {1} only";
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnYes.Location = new System.Drawing.Point(12, 75);
            this.btnYes.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(504, 35);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "&Yes, {0} {1} {2}";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(8, 9);
            this.lblDescription.MaximumSize = new System.Drawing.Size(524, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(260, 21);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Are you sure you want to {0} {1} {2}?";
            // 
            // pnlOKCancelApply
            // 
            this.pnlOKCancelApply.Controls.Add(this.btnCancel);
            this.pnlOKCancelApply.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOKCancelApply.Location = new System.Drawing.Point(0, 181);
            this.pnlOKCancelApply.Name = "pnlOKCancelApply";
            this.pnlOKCancelApply.Padding = new System.Windows.Forms.Padding(0, 6, 12, 12);
            this.pnlOKCancelApply.Size = new System.Drawing.Size(528, 41);
            this.pnlOKCancelApply.TabIndex = 100;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(441, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // FormConfirmMultipleItemProcess
            // 
            this.AcceptButton = this.btnYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(528, 222);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlOKCancelApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfirmMultipleItemProcess";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "{0} {1} {2}";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlOKCancelApply.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.LblHeadingMed lblDescription;
        protected System.Windows.Forms.Panel pnlOKCancelApply;
        private System.Windows.Forms.BtnButton btnCancel;
        private System.Windows.Forms.BtnButton btnYes;
        private System.Windows.Forms.BtnButton btnNo;
    }
}

#pragma warning restore 1591
