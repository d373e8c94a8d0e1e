namespace RalnoVel.TelriRex.WindowsUI
{
	partial class CtlDocumentPropertyBool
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
			this.chkValue = new System.Windows.Forms.ChkToggle();
			this.SuspendLayout();
			// 
			// btnCopy
			// 
			this.btnCopy.Location = new System.Drawing.Point(225, 3);
			this.toolTip.SetToolTip(this.btnCopy, "Copy {0} to selected documents");
			// 
			// chkValue
			// 
			this.chkValue.BackColor = System.Drawing.SystemColors.Control;
			this.chkValue.Location = new System.Drawing.Point(150, 3);
			this.chkValue.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.chkValue.Name = "chkValue";
			this.chkValue.Size = new System.Drawing.Size(75, 23);
			this.chkValue.TabIndex = 1;
			this.chkValue.Text = "False";
			this.chkValue.UseVisualStyleBackColor = false;
			this.chkValue.Click += new System.EventHandler(this.OnValueClick);
			// 
			// CtlDocumentPropertyBool
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkValue);
			this.Name = "CtlDocumentPropertyBool";
			this.Controls.SetChildIndex(this.lblProperty, 0);
			this.Controls.SetChildIndex(this.btnCopy, 0);
			this.Controls.SetChildIndex(this.chkValue, 0);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ChkToggle chkValue;
	}
}
