namespace RalnoVel.TelriRex.WindowsUI
{
	partial class CtlDocumentPropertyDate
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.chkHasDate = new System.Windows.Forms.ChkCheckBox();
			this.ctlDate = new System.Windows.Forms.CtlDateTimePicker();
			this.SuspendLayout();
			// 
			// btnCopy
			// 
			this.btnCopy.Location = new System.Drawing.Point(380, 3);
			this.toolTip.SetToolTip(this.btnCopy, "Copy {0} to selected documents");
			// 
			// chkHasDate
			// 
			this.chkHasDate.AutoSize = true;
			this.chkHasDate.FlatAppearance.BorderSize = 0;
			this.chkHasDate.Location = new System.Drawing.Point(6, 5);
			this.chkHasDate.Name = "chkHasDate";
			this.chkHasDate.Size = new System.Drawing.Size(79, 19);
			this.chkHasDate.TabIndex = 0;
			this.chkHasDate.Text = "(Property)";
			this.chkHasDate.UseVisualStyleBackColor = true;
			this.chkHasDate.CheckedChanged += new System.EventHandler(this.OnHasDateCheckedChanged);
			// 
			// ctlDate
			// 
			this.ctlDate.Location = new System.Drawing.Point(150, 3);
			this.ctlDate.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.ctlDate.Name = "ctlDate";
			this.ctlDate.Size = new System.Drawing.Size(230, 23);
			this.ctlDate.TabIndex = 1;
			this.ctlDate.Validated += new System.EventHandler(this.OnValueValidated);
			// 
			// CtlDocumentPropertyDate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ctlDate);
			this.Controls.Add(this.chkHasDate);
			this.Name = "CtlDocumentPropertyDate";
			this.Controls.SetChildIndex(this.lblProperty, 0);
			this.Controls.SetChildIndex(this.btnCopy, 0);
			this.Controls.SetChildIndex(this.chkHasDate, 0);
			this.Controls.SetChildIndex(this.ctlDate, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ChkCheckBox chkHasDate;
		private System.Windows.Forms.CtlDateTimePicker ctlDate;
	}
}
