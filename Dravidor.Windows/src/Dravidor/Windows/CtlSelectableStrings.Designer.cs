namespace Dravidor.Windows
{
	partial class CtlSelectableStrings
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
			this.btnButton.IsDropDownButtonSimple = true;
			this.btnButton.IsLightweight = true;
			this.btnButton.Size = new System.Drawing.Size(17, 20);
			// 
			// CtlSelectableStrings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CtlSelectableStrings";
			this.Size = new System.Drawing.Size(17, 20);
			this.ResumeLayout(false);
		}
	}
}
