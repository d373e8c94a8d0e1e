namespace RalnoVel.TelriRex.WindowsUI
{
	partial class FormBaseDialogBatch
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuCheckSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.menuUncheckSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.menuCheckAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuUncheckAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuGrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuGrid
			// 
			this.menuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuCheckSelected,
				this.menuUncheckSelected,
				this.menuSeparator,
				this.menuCheckAll,
				this.menuUncheckAll});
			this.menuGrid.Name = "menuGrid";
			this.menuGrid.Size = new System.Drawing.Size(165, 120);
			// 
			// menuCheckSelected
			// 
			this.menuCheckSelected.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Checked16;
			this.menuCheckSelected.Name = "menuCheckSelected";
			this.menuCheckSelected.Size = new System.Drawing.Size(164, 22);
			this.menuCheckSelected.Text = "&Check Selected";
			this.menuCheckSelected.Click += new System.EventHandler(this.CheckSelected);
			// 
			// menuUncheckSelected
			// 
			this.menuUncheckSelected.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Unchecked16;
			this.menuUncheckSelected.Name = "menuUncheckSelected";
			this.menuUncheckSelected.Size = new System.Drawing.Size(164, 22);
			this.menuUncheckSelected.Text = "&Uncheck Selected";
			this.menuUncheckSelected.Click += new System.EventHandler(this.UncheckSelected);
			// 
			// menuSeparator
			// 
			this.menuSeparator.Name = "menuSeparator";
			this.menuSeparator.Size = new System.Drawing.Size(161, 6);
			// 
			// menuCheckAll
			// 
			this.menuCheckAll.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.CheckAll16;
			this.menuCheckAll.Name = "menuCheckAll";
			this.menuCheckAll.Size = new System.Drawing.Size(164, 22);
			this.menuCheckAll.Text = "Check &All";
			this.menuCheckAll.Click += new System.EventHandler(this.CheckAll);
			// 
			// menuUncheckAll
			// 
			this.menuUncheckAll.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.UncheckAll16;
			this.menuUncheckAll.Name = "menuUncheckAll";
			this.menuUncheckAll.Size = new System.Drawing.Size(164, 22);
			this.menuUncheckAll.Text = "U&ncheck All";
			this.menuUncheckAll.Click += new System.EventHandler(this.UncheckAll);
			// 
			// FormBaseDialogBatch
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.ClientSize = new System.Drawing.Size(632, 450);
			this.Name = "FormBaseDialogBatch";
			this.Text = "FormBaseDialogBatch";
			this.Controls.SetChildIndex(this.pnlMain, 0);
			this.menuGrid.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.DataGridView grid;
		private System.Windows.Forms.ToolStripMenuItem menuCheckSelected;
		private System.Windows.Forms.ToolStripMenuItem menuUncheckSelected;
		private System.Windows.Forms.ToolStripSeparator menuSeparator;
		private System.Windows.Forms.ToolStripMenuItem menuCheckAll;
		private System.Windows.Forms.ToolStripMenuItem menuUncheckAll;
		protected System.Windows.Forms.ContextMenuStrip menuGrid;
	}
}
