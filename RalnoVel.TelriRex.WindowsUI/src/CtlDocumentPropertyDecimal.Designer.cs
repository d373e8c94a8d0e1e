namespace RalnoVel.TelriRex.WindowsUI
{
	partial class CtlDocumentPropertyDecimal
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
			this.txtValue = new System.Windows.Forms.TxtNumeric();
			this.SuspendLayout();
			// 
			// btnCopy
			// 
			this.btnCopy.Location = new System.Drawing.Point(380, 3);
			this.toolTip.SetToolTip(this.btnCopy, "Copy {0} to selected documents");
			// 
			// txtValue
			// 
			this.txtValue.AllowGroupSeparator = false;
			this.txtValue.CustomFormatString = "0.00######";
			this.txtValue.Editable = true;
			this.txtValue.Location = new System.Drawing.Point(150, 3);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(230, 23);
			this.txtValue.TabIndex = 1;
			this.txtValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnValueKeyUp);
			// 
			// CtlDocumentPropertyDecimal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtValue);
			this.Name = "CtlDocumentPropertyDecimal";
			this.Controls.SetChildIndex(this.lblProperty, 0);
			this.Controls.SetChildIndex(this.btnCopy, 0);
			this.Controls.SetChildIndex(this.txtValue, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TxtNumeric txtValue;
	}
}
