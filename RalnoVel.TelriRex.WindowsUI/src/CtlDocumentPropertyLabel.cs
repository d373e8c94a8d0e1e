/*
 * Shows a single heading label docked to the top of the control, sized to its text and padded 2
 * pixels left and 4 top.
 */
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class CtlDocumentPropertyLabel : UserControlBase
	{
		#region IDisposable implementation

		/// <summary>
		/// Releases the designer container only when managed resources are disposed, then defers to
		/// the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{	
			if(disposing && components != null)
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}
			
		#endregion IDisposable implementation
			           
		#region Visual Studio generated code

		public System.Windows.Forms.LblHeadingMed lblLabel;

		private System.ComponentModel.IContainer components = null;
		

		public CtlDocumentPropertyLabel()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblLabel = new System.Windows.Forms.LblHeadingMed();
			this.SuspendLayout();
			// 
			// lblLabel
			// 
			this.lblLabel.AutoEllipsis = true;
			this.lblLabel.AutoSize = true;
			this.lblLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblLabel.Location = new System.Drawing.Point(0, 0);
			this.lblLabel.Name = "lblLabel";
			this.lblLabel.Padding = new System.Windows.Forms.Padding(2, 4, 0, 0);
			this.lblLabel.Size = new System.Drawing.Size(59, 25);
			this.lblLabel.TabIndex = 1;
			this.lblLabel.Text = "(Label)";
			// 
			// CtlDocumentPropertyLabel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblLabel);
			this.Name = "CtlDocumentPropertyLabel";
			this.Size = new System.Drawing.Size(150, 28);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Visual Studio generated code
	}
}
