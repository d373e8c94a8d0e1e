namespace Dravidor.Windows.Csla
{
    partial class CtlDataTypeUrl
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.BtnLightweight btnBrowse;
	private System.Windows.Forms.OpenFileDialog dlgOpen;
	private System.Windows.Forms.BtnLightweight btnOpen;
	public System.Windows.Forms.FileDragDropper dragDropper;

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
			this.btnBrowse = new System.Windows.Forms.BtnLightweight();
			this.btnOpen = new System.Windows.Forms.BtnLightweight();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.dragDropper = new System.Windows.Forms.FileDragDropper();
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).BeginInit();
			this.SuspendLayout();
			// 
			// txtValue
			// 
			this.ewiCell.SetIconPadding(this.txtValue, 46);
			this.txtValue.Multiline = true;
			this.txtValue.Size = new System.Drawing.Size(400, 39);
			// 
			// btnCopyValue
			// 
			this.btnCopyValue.Location = new System.Drawing.Point(616, 3);
			// 
			// btnBrowse
			// 
			this.btnBrowse.Image = global::Dravidor.Windows.Csla.Properties.Resources.Browse16;
			this.btnBrowse.IsLightweight = true;
			this.btnBrowse.Location = new System.Drawing.Point(570, 3);
			this.btnBrowse.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(23, 23);
			this.btnBrowse.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnBrowse, "Browse...");
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.Browse);
			// 
			// btnOpen
			// 
			this.btnOpen.Image = global::Dravidor.Windows.Csla.Properties.Resources.Open16;
			this.btnOpen.IsLightweight = true;
			this.btnOpen.Location = new System.Drawing.Point(593, 3);
			this.btnOpen.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(23, 23);
			this.btnOpen.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnOpen, "Open");
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.Open);
			// 
			// dragDropper
			// 
			this.dragDropper.AllowedFileTypes = new string[] {
        "\\",
        "*"};
			this.dragDropper.Control = this.txtValue;
			this.dragDropper.DropOnText = true;
			// 
			// CtlDataTypeUrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.btnBrowse);
			this.Name = "CtlDataTypeUrl";
			this.Size = new System.Drawing.Size(640, 45);
			this.Controls.SetChildIndex(this.btnCopyValue, 0);
			this.Controls.SetChildIndex(this.txtValue, 0);
			this.Controls.SetChildIndex(this.lblDisplayName, 0);
			this.Controls.SetChildIndex(this.btnBrowse, 0);
			this.Controls.SetChildIndex(this.btnOpen, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

	}
	#endregion
}
}
