namespace RalnoVel.TelriRex.WindowsUI
{
	partial class CtlDocumentPropertyDropDown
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
			this.cboValue = new CboRapidSpell();
			this.SuspendLayout();
			// 
			// btnCopy
			// 
			this.toolTip.SetToolTip(this.btnCopy, "Copy {0} to selected documents");
			// 
			// cboValue
			// 
			this.cboValue.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboValue.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboValue.FormattingEnabled = true;
			this.cboValue.Location = new System.Drawing.Point(150, 3);
			this.cboValue.Name = "cboValue";
			this.cboValue.Size = new System.Drawing.Size(400, 23);
			this.cboValue.TabIndex = 1;
			this.cboValue.SelectionChangeCommitted += new System.EventHandler(this.OnDropDownSelectionChangeCommitted);
			this.cboValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnDropDownKeyUp);
			// 
			// CtlDocumentPropertyDropDown
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cboValue);
			this.Name = "CtlDocumentPropertyDropDown";
			this.Controls.SetChildIndex(this.lblProperty, 0);
			this.Controls.SetChildIndex(this.btnCopy, 0);
			this.Controls.SetChildIndex(this.cboValue, 0);
			this.ResumeLayout(false);
		}

		#endregion

		public CboRapidSpell cboValue;
	}
}
