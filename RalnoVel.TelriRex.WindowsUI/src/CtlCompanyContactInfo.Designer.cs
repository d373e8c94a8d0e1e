namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// CtlCompanyContactInfo control to display company and contact info
    /// </summary>
    partial class CtlCompanyContactInfo
    {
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lnkCompany = new System.Windows.Forms.LnkLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnToggleInfo = new System.Windows.Forms.BtnButton();
            this.pnlCompany = new System.Windows.Forms.Panel();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.pnlCompany.SuspendLayout();
            this.SuspendLayout();
            // 
            // lnkCompany
            // 
            this.lnkCompany.AutoSize = true;
            this.lnkCompany.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
            this.lnkCompany.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lnkCompany.Location = new System.Drawing.Point(23, 3);
            this.lnkCompany.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lnkCompany.Name = "lnkCompany";
            this.lnkCompany.Size = new System.Drawing.Size(84, 15);
            this.lnkCompany.TabIndex = 8;
            this.lnkCompany.TabStop = true;
            this.lnkCompany.Text = "(No company)";
            this.toolTip.SetToolTip(this.lnkCompany, "Open company start page");
            this.lnkCompany.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowCompanyStartPage);
            // 
            // btnToggleInfo
            // 
            this.btnToggleInfo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnToggleInfo.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Expand16;
            this.btnToggleInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnToggleInfo.IsLightweight = true;
            this.btnToggleInfo.Location = new System.Drawing.Point(0, 0);
            this.btnToggleInfo.Name = "btnToggleInfo";
            this.btnToggleInfo.Size = new System.Drawing.Size(23, 23);
            this.btnToggleInfo.TabIndex = 9;
            this.btnToggleInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnToggleInfo.UseVisualStyleBackColor = false;
            this.btnToggleInfo.Click += new System.EventHandler(this.ToggleInfo);
            // 
            // pnlCompany
            // 
            this.pnlCompany.Controls.Add(this.btnToggleInfo);
            this.pnlCompany.Controls.Add(this.lnkCompany);
            this.pnlCompany.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCompany.Location = new System.Drawing.Point(0, 0);
            this.pnlCompany.Name = "pnlCompany";
            this.pnlCompany.Size = new System.Drawing.Size(320, 23);
            this.pnlCompany.TabIndex = 0;
            // 
            // pnlInfo
            // 
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 23);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(320, 12);
            this.pnlInfo.TabIndex = 1;
            this.pnlInfo.Visible = false;
            // 
            // CtlCompanyContactInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlCompany);
            this.Name = "CtlCompanyContactInfo";
            this.Size = new System.Drawing.Size(320, 23);
            this.pnlCompany.ResumeLayout(false);
            this.pnlCompany.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.LnkLabel lnkCompany;

        private System.Windows.Forms.ToolTip toolTip;

        private System.Windows.Forms.Panel pnlCompany;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.BtnButton btnToggleInfo;
    }
}
