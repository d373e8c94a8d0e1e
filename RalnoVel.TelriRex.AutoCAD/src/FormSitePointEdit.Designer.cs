namespace RalnoVel.TelriRex.AutoCAD
{
	partial class FormSitePointEdit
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtNumber = new System.Windows.Forms.TxtTextBox();
			this.lblNumber = new System.Windows.Forms.LblLabel();
			this.lblSiteDatum = new System.Windows.Forms.LblLabel();
			this.cboSiteDatum = new System.Windows.Forms.CboComboBox();
			this.txtComments = new System.Windows.Forms.TxtTextBox();
			this.lblComments = new System.Windows.Forms.LblLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.SitePoint);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.txtComments);
			this.pnlMain.Controls.Add(this.lblComments);
			this.pnlMain.Controls.Add(this.lblSiteDatum);
			this.pnlMain.Controls.Add(this.cboSiteDatum);
			this.pnlMain.Controls.Add(this.txtNumber);
			this.pnlMain.Controls.Add(this.lblNumber);
			this.pnlMain.Size = new System.Drawing.Size(624, 105);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 105);
			// 
			// txtNumber
			// 
			this.txtNumber.Editable = false;
			this.txtNumber.Location = new System.Drawing.Point(150, 41);
			this.txtNumber.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.ReadOnly = true;
			this.txtNumber.Size = new System.Drawing.Size(75, 23);
			this.txtNumber.TabIndex = 3;
			// 
			// lblNumber
			// 
			this.lblNumber.AutoSize = true;
			this.lblNumber.Location = new System.Drawing.Point(9, 44);
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.Size = new System.Drawing.Size(54, 15);
			this.lblNumber.TabIndex = 2;
			this.lblNumber.Text = "Number:";
			// 
			// lblSiteDatum
			// 
			this.lblSiteDatum.AutoSize = true;
			this.lblSiteDatum.Location = new System.Drawing.Point(9, 15);
			this.lblSiteDatum.Name = "lblSiteDatum";
			this.lblSiteDatum.Size = new System.Drawing.Size(67, 15);
			this.lblSiteDatum.TabIndex = 0;
			this.lblSiteDatum.Text = "Site datum:";
			// 
			// cboSiteDatum
			// 
			this.cboSiteDatum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSiteDatum.FormattingEnabled = true;
			this.cboSiteDatum.Location = new System.Drawing.Point(150, 12);
			this.cboSiteDatum.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.cboSiteDatum.Name = "cboSiteDatum";
			this.cboSiteDatum.Size = new System.Drawing.Size(400, 23);
			this.cboSiteDatum.TabIndex = 1;
			// 
			// txtComments
			// 
			this.txtComments.Editable = true;
			this.txtComments.Location = new System.Drawing.Point(150, 70);
			this.txtComments.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtComments.Name = "txtComments";
			this.txtComments.Size = new System.Drawing.Size(400, 23);
			this.txtComments.TabIndex = 5;
			// 
			// lblComments
			// 
			this.lblComments.AutoSize = true;
			this.lblComments.Location = new System.Drawing.Point(9, 73);
			this.lblComments.Name = "lblComments";
			this.lblComments.Size = new System.Drawing.Size(124, 15);
			this.lblComments.TabIndex = 4;
			this.lblComments.Text = "Comments (optional):";
			// 
			// FormSitePointEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(624, 140);
			this.Name = "FormSitePointEdit";
			this.Text = "Edit Site Point";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TxtTextBox txtNumber;
		private System.Windows.Forms.LblLabel lblNumber;
		private System.Windows.Forms.LblLabel lblSiteDatum;
		private System.Windows.Forms.CboComboBox cboSiteDatum;
		private System.Windows.Forms.TxtTextBox txtComments;
		private System.Windows.Forms.LblLabel lblComments;
		private System.Windows.Forms.ToolTip toolTip;
	}
}
