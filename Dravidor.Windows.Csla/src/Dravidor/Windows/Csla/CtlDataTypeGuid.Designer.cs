namespace Dravidor.Windows.Csla
{
    partial class CtlDataTypeGuid
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.MaskedTextBox txtValue;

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
			this.txtValue = new System.Windows.Forms.MaskedTextBox();
			((System.ComponentModel.ISupportInitialize)this.bindCell).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCopyValue
			// 
			this.btnCopyValue.Location = new System.Drawing.Point(570, 3);
			// 
			// txtValue
			// 
			this.txtValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindCell, "GuidValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtValue.Font = new System.Drawing.Font("Consolas", 9F);
			this.txtValue.Location = new System.Drawing.Point(170, 3);
			this.txtValue.Mask = "AAAAAAAA-AAAA-AAAA-AAAA-AAAAAAAAAAAA";
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(400, 22);
			this.txtValue.TabIndex = 1;
			this.txtValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnValueKeyUp);
			// 
			// CtlDataTypeGuid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtValue);
			this.Name = "CtlDataTypeGuid";
			this.Size = new System.Drawing.Size(610, 29);
			this.Controls.SetChildIndex(this.btnCopyValue, 0);
			this.Controls.SetChildIndex(this.lblDisplayName, 0);
			this.Controls.SetChildIndex(this.txtValue, 0);
			((System.ComponentModel.ISupportInitialize)this.bindCell).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

	}
	#endregion
}
}
