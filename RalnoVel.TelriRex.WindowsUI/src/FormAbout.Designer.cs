namespace RalnoVel.TelriRex.WindowsUI
{
	partial class FormAbout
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
			this.lblBanner = new System.Windows.Forms.LblLabel();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblInfo = new System.Windows.Forms.LblLabel();
			this.btnClose = new System.Windows.Forms.BtnButton();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblBanner
			// 
			this.lblBanner.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TelriRexLogoWithText150x47;
			this.lblBanner.Location = new System.Drawing.Point(12, 12);
			this.lblBanner.Name = "lblBanner";
			this.lblBanner.Size = new System.Drawing.Size(150, 47);
			this.lblBanner.TabIndex = 0;
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.SystemColors.Window;
			this.pnlTop.Controls.Add(this.lblBanner);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(354, 71);
			this.pnlTop.TabIndex = 1;
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = true;
			this.lblInfo.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblInfo.Location = new System.Drawing.Point(12, 86);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(139, 84);
			this.lblInfo.TabIndex = 2;
			this.lblInfo.Text = "TelriRex\r\nVersion {0} ({1})\r\n{2}\r\nAll rights reserved.";
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(267, 183);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// FormAbout
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(354, 218);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.pnlTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAbout";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About TelriRex";
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.LblLabel lblBanner;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.LblLabel lblInfo;
		private System.Windows.Forms.BtnButton btnClose;
	}
}
