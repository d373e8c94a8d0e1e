namespace RalnoVel.TelriRex.AutoCAD
{
	partial class FormImportRevisions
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportRevisions));
			this.pnlTop = new System.Windows.Forms.Panel();
			this.txtIssueDateFormat = new System.Windows.Forms.TxtTextBox();
			this.lblPreview = new System.Windows.Forms.LblLabel();
			this.lblCustomDate = new System.Windows.Forms.LblLabel();
			this.btnAdd = new System.Windows.Forms.BtnLightweight();
			this.btnRemove = new System.Windows.Forms.BtnLightweight();
			this.pnlFill = new System.Windows.Forms.Panel();
			this.listView = new System.Windows.Forms.ListView();
			this.colFileName = new System.Windows.Forms.ColumnHeader();
			this.menuList = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.pnlMain.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlFill.SuspendLayout();
			this.menuList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlFill);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Size = new System.Drawing.Size(784, 526);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.txtIssueDateFormat);
			this.pnlTop.Controls.Add(this.lblPreview);
			this.pnlTop.Controls.Add(this.lblCustomDate);
			this.pnlTop.Controls.Add(this.btnAdd);
			this.pnlTop.Controls.Add(this.btnRemove);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(784, 67);
			this.pnlTop.TabIndex = 0;
			// 
			// txtIssueDateFormat
			// 
			this.txtIssueDateFormat.Editable = true;
			this.txtIssueDateFormat.Location = new System.Drawing.Point(150, 12);
			this.txtIssueDateFormat.Name = "txtIssueDateFormat";
			this.txtIssueDateFormat.Size = new System.Drawing.Size(100, 23);
			this.txtIssueDateFormat.TabIndex = 14;
			this.toolTip.SetToolTip(this.txtIssueDateFormat, resources.GetString("txtIssueDateFormat.ToolTip"));
			this.txtIssueDateFormat.TextChanged += new System.EventHandler(this.ValidateDateFormat);
			// 
			// lblPreview
			// 
			this.lblPreview.AutoSize = true;
			this.lblPreview.Location = new System.Drawing.Point(266, 15);
			this.lblPreview.Name = "lblPreview";
			this.lblPreview.Size = new System.Drawing.Size(51, 15);
			this.lblPreview.TabIndex = 15;
			this.lblPreview.Text = "Preview:";
			// 
			// lblCustomDate
			// 
			this.lblCustomDate.AutoSize = true;
			this.lblCustomDate.Location = new System.Drawing.Point(9, 15);
			this.lblCustomDate.Name = "lblCustomDate";
			this.lblCustomDate.Size = new System.Drawing.Size(101, 15);
			this.lblCustomDate.TabIndex = 13;
			this.lblCustomDate.Text = "Issue date format:";
			this.toolTip.SetToolTip(this.lblCustomDate, resources.GetString("lblCustomDate.ToolTip"));
			// 
			// btnAdd
			// 
			this.btnAdd.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Plus16;
			this.btnAdd.IsLightweight = true;
			this.btnAdd.Location = new System.Drawing.Point(12, 41);
			this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(23, 23);
			this.btnAdd.TabIndex = 11;
			this.toolTip.SetToolTip(this.btnAdd, "Add files");
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.Add);
			// 
			// btnRemove
			// 
			this.btnRemove.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Delete16;
			this.btnRemove.IsLightweight = true;
			this.btnRemove.Location = new System.Drawing.Point(35, 41);
			this.btnRemove.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(23, 23);
			this.btnRemove.TabIndex = 12;
			this.toolTip.SetToolTip(this.btnRemove, "Remove files");
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.Remove);
			// 
			// pnlFill
			// 
			this.pnlFill.Controls.Add(this.listView);
			this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFill.Location = new System.Drawing.Point(0, 67);
			this.pnlFill.Name = "pnlFill";
			this.pnlFill.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
			this.pnlFill.Size = new System.Drawing.Size(784, 459);
			this.pnlFill.TabIndex = 1;
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colFileName});
			this.listView.ContextMenuStrip = this.menuList;
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.Location = new System.Drawing.Point(12, 0);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(760, 453);
			this.listView.TabIndex = 12;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// colFileName
			// 
			this.colFileName.Text = "File name";
			this.colFileName.Width = 600;
			// 
			// menuList
			// 
			this.menuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuAdd,
			this.menuRemove});
			this.menuList.Name = "menuGrid";
			this.menuList.Size = new System.Drawing.Size(142, 48);
			// 
			// menuAdd
			// 
			this.menuAdd.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Plus16;
			this.menuAdd.Name = "menuAdd";
			this.menuAdd.Size = new System.Drawing.Size(141, 22);
			this.menuAdd.Text = "&Add files";
			// 
			// menuRemove
			// 
			this.menuRemove.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Delete16;
			this.menuRemove.Name = "menuRemove";
			this.menuRemove.Size = new System.Drawing.Size(141, 22);
			this.menuRemove.Text = "&Remove files";
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 15000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.IsBalloon = true;
			this.toolTip.ReshowDelay = 100;
			// 
			// dlgOpen
			// 
			this.dlgOpen.DefaultExt = "dwg";
			this.dlgOpen.Filter = "Drawings (*.dwg)|*.dwg";
			this.dlgOpen.Multiselect = true;
			// 
			// errorProvider
			// 
			this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			// 
			// FormImportRevisions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.MinimumSize = new System.Drawing.Size(480, 320);
			this.Name = "FormImportRevisions";
			this.Text = "Import Revisions";
			this.Controls.SetChildIndex(this.pnlBottomBaseDialog, 0);
			this.Controls.SetChildIndex(this.pnlMain, 0);
			this.pnlMain.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.pnlFill.ResumeLayout(false);
			this.menuList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlFill;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ContextMenuStrip menuList;
		private System.Windows.Forms.ToolStripMenuItem menuAdd;
		private System.Windows.Forms.ToolStripMenuItem menuRemove;
		private System.Windows.Forms.OpenFileDialog dlgOpen;
		private System.Windows.Forms.BtnLightweight btnAdd;
		private System.Windows.Forms.BtnLightweight btnRemove;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ColumnHeader colFileName;
		private System.Windows.Forms.TxtTextBox txtIssueDateFormat;
		private System.Windows.Forms.LblLabel lblPreview;
		private System.Windows.Forms.LblLabel lblCustomDate;
		private System.Windows.Forms.ErrorProvider errorProvider;
	}
}
