namespace RalnoVel.TelriRex.AutoCAD
{
	partial class FormPlotMultiple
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
			if(disposing && (components != null))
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
			components = new System.ComponentModel.Container();
			this.chkDefault = new System.Windows.Forms.ChkCheckBox();
			this.chkPdf = new System.Windows.Forms.ChkCheckBox();
			this.chkDwf = new System.Windows.Forms.ChkCheckBox();
			this.lblPlotSettings = new System.Windows.Forms.LblLabel();
			this.chkCustom = new System.Windows.Forms.ChkCheckBox();
			this.bindPlotSettings = new System.Windows.Forms.BindingSource(this.components);
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnEditCustomPlotSettings = new System.Windows.Forms.BtnLightweight();
			this.txtCustomPlotSettings = new System.Windows.Forms.TxtTextBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.ctlDrawingsGridSelectable = new RalnoVel.TelriRex.WindowsUI.CtlDrawingsGridSelectable();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindPlotSettings)).BeginInit();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingList);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.ctlDrawingsGridSelectable);
			this.pnlMain.Controls.Add(this.pnlBottom);
			this.pnlMain.Size = new System.Drawing.Size(964, 646);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
			// 
			// chkDefault
			// 
			this.chkDefault.AutoSize = true;
			this.chkDefault.Checked = true;
			this.chkDefault.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDefault.Location = new System.Drawing.Point(15, 36);
			this.chkDefault.Name = "chkDefault";
			this.chkDefault.Size = new System.Drawing.Size(129, 19);
			this.chkDefault.TabIndex = 1;
			this.chkDefault.Text = "&Site physical plotter";
			this.chkDefault.UseVisualStyleBackColor = true;
			// 
			// chkPdf
			// 
			this.chkPdf.AutoSize = true;
			this.chkPdf.Location = new System.Drawing.Point(15, 61);
			this.chkPdf.Name = "chkPdf";
			this.chkPdf.Size = new System.Drawing.Size(47, 19);
			this.chkPdf.TabIndex = 2;
			this.chkPdf.Text = "&PDF";
			this.chkPdf.UseVisualStyleBackColor = true;
			// 
			// chkDwf
			// 
			this.chkDwf.AutoSize = true;
			this.chkDwf.Location = new System.Drawing.Point(15, 86);
			this.chkDwf.Name = "chkDwf";
			this.chkDwf.Size = new System.Drawing.Size(51, 19);
			this.chkDwf.TabIndex = 3;
			this.chkDwf.Text = "&DWF";
			this.chkDwf.UseVisualStyleBackColor = true;
			// 
			// lblPlotSettings
			// 
			this.lblPlotSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblPlotSettings.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblPlotSettings.Location = new System.Drawing.Point(12, 3);
			this.lblPlotSettings.Name = "lblPlotSettings";
			this.lblPlotSettings.Size = new System.Drawing.Size(940, 30);
			this.lblPlotSettings.TabIndex = 0;
			this.lblPlotSettings.Text = "Select one or more plot settings to use. Plots will be produced for each drawing " +
    "using the plot settings assigned to the drawing\'s type.";
			// 
			// chkCustom
			// 
			this.chkCustom.AutoSize = true;
			this.chkCustom.Location = new System.Drawing.Point(15, 111);
			this.chkCustom.Name = "chkCustom";
			this.chkCustom.Size = new System.Drawing.Size(71, 19);
			this.chkCustom.TabIndex = 4;
			this.chkCustom.Text = "C&ustom:";
			this.chkCustom.UseVisualStyleBackColor = true;
			this.chkCustom.CheckedChanged += new System.EventHandler(this.OnCustomCheckedChanged);
			// 
			// bindPlotSettings
			// 
			this.bindPlotSettings.DataSource = typeof(RalnoVel.TelriRex.Business.PlotSettingInfo);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnEditCustomPlotSettings);
			this.pnlBottom.Controls.Add(this.txtCustomPlotSettings);
			this.pnlBottom.Controls.Add(this.lblPlotSettings);
			this.pnlBottom.Controls.Add(this.chkPdf);
			this.pnlBottom.Controls.Add(this.chkDwf);
			this.pnlBottom.Controls.Add(this.chkCustom);
			this.pnlBottom.Controls.Add(this.chkDefault);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 502);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(964, 144);
			this.pnlBottom.TabIndex = 2;
			// 
			// btnEditCustomPlotSettings
			// 
			this.btnEditCustomPlotSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditCustomPlotSettings.Enabled = false;
			this.btnEditCustomPlotSettings.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Edit16;
			this.btnEditCustomPlotSettings.IsLightweight = true;
			this.btnEditCustomPlotSettings.Location = new System.Drawing.Point(871, 109);
			this.btnEditCustomPlotSettings.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnEditCustomPlotSettings.Name = "btnEditCustomPlotSettings";
			this.btnEditCustomPlotSettings.Size = new System.Drawing.Size(23, 23);
			this.btnEditCustomPlotSettings.TabIndex = 7;
			this.toolTip.SetToolTip(this.btnEditCustomPlotSettings, "Edit custom plot settings");
			this.btnEditCustomPlotSettings.UseVisualStyleBackColor = true;
			this.btnEditCustomPlotSettings.Click += new System.EventHandler(this.EditCustomPlotSettings);
			// 
			// txtCustomPlotSettings
			// 
			this.txtCustomPlotSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCustomPlotSettings.Editable = false;
			this.txtCustomPlotSettings.Location = new System.Drawing.Point(150, 109);
			this.txtCustomPlotSettings.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtCustomPlotSettings.Name = "txtCustomPlotSettings";
			this.txtCustomPlotSettings.ReadOnly = true;
			this.txtCustomPlotSettings.Size = new System.Drawing.Size(721, 23);
			this.txtCustomPlotSettings.TabIndex = 6;
			this.txtCustomPlotSettings.Text = "(None)";
			// 
			// ctlDrawingsGridSelectable
			// 
			this.ctlDrawingsGridSelectable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlDrawingsGridSelectable.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlDrawingsGridSelectable.Location = new System.Drawing.Point(0, 0);
			this.ctlDrawingsGridSelectable.Name = "ctlDrawingsGridSelectable";
			this.ctlDrawingsGridSelectable.Padding = new System.Windows.Forms.Padding(12, 12, 12, 0);
			this.ctlDrawingsGridSelectable.Size = new System.Drawing.Size(964, 502);
			this.ctlDrawingsGridSelectable.TabIndex = 0;
			// 
			// FormPlotMultiple
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.ClientSize = new System.Drawing.Size(964, 681);
			this.MinimumSize = new System.Drawing.Size(500, 400);
			this.Name = "FormPlotMultiple";
			this.Text = "Plot Multiple Drawings";
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindPlotSettings)).EndInit();
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottom.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.ChkCheckBox chkDwf;
		private System.Windows.Forms.ChkCheckBox chkPdf;
		private System.Windows.Forms.ChkCheckBox chkDefault;
		private System.Windows.Forms.LblLabel lblPlotSettings;
		private System.Windows.Forms.BindingSource bindPlotSettings;
		private System.Windows.Forms.ChkCheckBox chkCustom;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.BtnLightweight btnEditCustomPlotSettings;
		private System.Windows.Forms.TxtTextBox txtCustomPlotSettings;
		private System.Windows.Forms.ToolTip toolTip;
		private WindowsUI.CtlDrawingsGridSelectable ctlDrawingsGridSelectable;
	}
}
