namespace Dravidor.Windows
{
	partial class GridFooter
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
			this.lblLineLeft = new System.Windows.Forms.LblLine();
			this.lblLineRight = new System.Windows.Forms.LblLine();
			this.lblLineBottom = new System.Windows.Forms.LblLine();
			this.lblTotal = new System.Windows.Forms.LblLabel();
			this.lblDisplayed = new System.Windows.Forms.LblLabel();
			this.lblSelected = new System.Windows.Forms.LblLabel();
			this.SuspendLayout();
			// 
			// lblLineLeft
			// 
			this.lblLineLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblLineLeft.Location = new System.Drawing.Point(0, 0);
			this.lblLineLeft.Name = "lblLineLeft";
			this.lblLineLeft.Size = new System.Drawing.Size(1, 23);
			this.lblLineLeft.TabIndex = 10;
			this.lblLineLeft.Visible = false;
			// 
			// lblLineRight
			// 
			this.lblLineRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblLineRight.Location = new System.Drawing.Point(399, 0);
			this.lblLineRight.Name = "lblLineRight";
			this.lblLineRight.Size = new System.Drawing.Size(1, 23);
			this.lblLineRight.TabIndex = 11;
			this.lblLineRight.Visible = false;
			// 
			// lblLineBottom
			// 
			this.lblLineBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblLineBottom.Location = new System.Drawing.Point(1, 22);
			this.lblLineBottom.Name = "lblLineBottom";
			this.lblLineBottom.Size = new System.Drawing.Size(398, 1);
			this.lblLineBottom.TabIndex = 12;
			this.lblLineBottom.Visible = false;
			// 
			// lblTotal
			// 
			this.lblTotal.AutoSize = true;
			this.lblTotal.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblTotal.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblTotal.Location = new System.Drawing.Point(1, 0);
			this.lblTotal.MinimumSize = new System.Drawing.Size(72, 19);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Padding = new System.Windows.Forms.Padding(3, 4, 0, 0);
			this.lblTotal.Size = new System.Drawing.Size(72, 19);
			this.lblTotal.TabIndex = 0;
			this.lblTotal.Text = "{0} items";
			// 
			// lblDisplayed
			// 
			this.lblDisplayed.AutoSize = true;
			this.lblDisplayed.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblDisplayed.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblDisplayed.Location = new System.Drawing.Point(73, 0);
			this.lblDisplayed.MinimumSize = new System.Drawing.Size(125, 19);
			this.lblDisplayed.Name = "lblDisplayed";
			this.lblDisplayed.Padding = new System.Windows.Forms.Padding(3, 4, 0, 0);
			this.lblDisplayed.Size = new System.Drawing.Size(125, 19);
			this.lblDisplayed.TabIndex = 1;
			this.lblDisplayed.Text = "{0} items displayed";
			// 
			// lblSelected
			// 
			this.lblSelected.AutoSize = true;
			this.lblSelected.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSelected.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblSelected.Location = new System.Drawing.Point(198, 0);
			this.lblSelected.MinimumSize = new System.Drawing.Size(118, 19);
			this.lblSelected.Name = "lblSelected";
			this.lblSelected.Padding = new System.Windows.Forms.Padding(3, 4, 0, 0);
			this.lblSelected.Size = new System.Drawing.Size(118, 19);
			this.lblSelected.TabIndex = 2;
			this.lblSelected.Text = "{0} items selected";
			// 
			// GridFooter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblSelected);
			this.Controls.Add(this.lblDisplayed);
			this.Controls.Add(this.lblTotal);
			this.Controls.Add(this.lblLineBottom);
			this.Controls.Add(this.lblLineRight);
			this.Controls.Add(this.lblLineLeft);
			this.Name = "GridFooter";
			this.Size = new System.Drawing.Size(400, 23);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.LblLine lblLineLeft;
		private System.Windows.Forms.LblLine lblLineRight;
		private System.Windows.Forms.LblLine lblLineBottom;
		private System.Windows.Forms.LblLabel lblTotal;
		private System.Windows.Forms.LblLabel lblDisplayed;
		private System.Windows.Forms.LblLabel lblSelected;
	}
}
