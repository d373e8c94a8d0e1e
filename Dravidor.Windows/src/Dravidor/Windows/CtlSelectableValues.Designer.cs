namespace Dravidor.Windows
{
	partial class CtlSelectableValues
	{
		System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// btnButton
			// 
			this.btnButton.Size = new System.Drawing.Size(23, 23);
			// 
			// CtlSelectableValues
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CtlSelectableValues";
			this.Size = new System.Drawing.Size(23, 23);
			this.ResumeLayout(false);
		}
	}
}
