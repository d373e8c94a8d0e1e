namespace Dravidor.Windows
{
	partial class CtlFilterString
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
			this.btnButton.BackgroundImage = global::Dravidor.Windows.Properties.Resources.Filter16;
			this.btnButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			// 
			// CtlFilterString
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CtlFilterString";
			this.ResumeLayout(false);
		}
	}
}
