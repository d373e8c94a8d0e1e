namespace RalnoVel.TelriRex.WindowsUI
{
	partial class FormRevUpBaseNewTag
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkAddNewTag = new System.Windows.Forms.ChkCheckBox();
			this.txtTag = new System.Windows.Forms.TxtTextBox();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
			this.tabs.SuspendLayout();
			this.pnlBelowPlot.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindRevUpManager)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewiProvider
			// 
			this.ewiProvider.HasErrors = null;
			// 
			// tabs
			// 
			this.tabs.Size = new System.Drawing.Size(950, 638);
			// 
			// pnlBelowPlot
			// 
			this.pnlBelowPlot.Controls.Add( this.txtTag );
			this.pnlBelowPlot.Controls.Add( this.chkAddNewTag );
			this.pnlBelowPlot.Size = new System.Drawing.Size( 936, 41 );
			// 
			// pnlBelowRevUpTo
			// 
			this.pnlBelowRevUpTo.Size = new System.Drawing.Size(936, 29);
			// 
			// pnlAboveRevUpTo
			// 
			this.pnlAboveRevUpTo.Size = new System.Drawing.Size(936, 29);
			// 
			// pnlBelowPublicIssue
			// 
			this.pnlBelowPublicIssue.Size = new System.Drawing.Size(936, 29);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(972, 655);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 655);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(972, 35);
			// 
			// chkAddNewTag
			// 
			this.chkAddNewTag.AutoSize = true;
			this.chkAddNewTag.Location = new System.Drawing.Point( 6, 14 );
			this.chkAddNewTag.Name = "chkAddNewTag";
			this.chkAddNewTag.Size = new System.Drawing.Size( 96, 19 );
			this.chkAddNewTag.TabIndex = 0;
			this.chkAddNewTag.Text = "Add new tag:";
			this.chkAddNewTag.UseVisualStyleBackColor = true;
			this.chkAddNewTag.CheckedChanged += new System.EventHandler( this.OnSaveNewTagCheckedChanged );
			// 
			// txtTag
			// 
			this.txtTag.Editable = true;
			this.txtTag.Location = new System.Drawing.Point( 150, 12 );
			this.txtTag.Name = "txtTag";
			this.txtTag.Size = new System.Drawing.Size( 400, 23 );
			this.txtTag.TabIndex = 1;
			// 
			// FormRevUpBaseNewTag
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(972, 690);
			this.Name = "FormRevUpBaseDrawingGroup";
			this.Text = "FormRevUpMulti";
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			this.tabs.ResumeLayout(false);
			this.pnlBelowPlot.ResumeLayout( false );
			this.pnlBelowPlot.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindRevUpManager)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.ChkCheckBox chkAddNewTag;
		private System.Windows.Forms.TxtTextBox txtTag;

		#endregion
	}
}
