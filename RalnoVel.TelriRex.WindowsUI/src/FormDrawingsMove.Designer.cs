namespace RalnoVel.TelriRex.WindowsUI
{
	partial class FormDrawingsMove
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtProjectName = new System.Windows.Forms.TxtTextBox();
            this.txtJobName = new System.Windows.Forms.TxtTextBox();
            this.txtPath = new System.Windows.Forms.TxtTextBox();
            this.btnBrowsePath = new System.Windows.Forms.BtnLightweight();
            this.dlgBrowse = new System.Windows.Forms.FolderBrowserDialog();
            this.ctlDrawingsGridSelectable = new RalnoVel.TelriRex.WindowsUI.CtlDrawingsGridSelectable();
            this.pnlTop = new System.Windows.Forms.Panel();
            System.Windows.Forms.LblLabel lblProject = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblJobName = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblDestination = new System.Windows.Forms.LblLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingInfo);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ctlDrawingsGridSelectable);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // lblProject
            // 
            lblProject.AutoSize = true;
            lblProject.Location = new System.Drawing.Point(9, 15);
            lblProject.Name = "lblProject";
            lblProject.Size = new System.Drawing.Size(47, 15);
            lblProject.TabIndex = 0;
            lblProject.Text = "Project:";
            // 
            // lblJobName
            // 
            lblJobName.AutoSize = true;
            lblJobName.Location = new System.Drawing.Point(9, 44);
            lblJobName.Name = "lblJobName";
            lblJobName.Size = new System.Drawing.Size(28, 15);
            lblJobName.TabIndex = 2;
            lblJobName.Text = "Job:";
            // 
            // lblDestination
            // 
            lblDestination.AutoSize = true;
            lblDestination.Location = new System.Drawing.Point(9, 73);
            lblDestination.Name = "lblDestination";
            lblDestination.Size = new System.Drawing.Size(104, 15);
            lblDestination.TabIndex = 4;
            lblDestination.Text = "Destination folder:";
            // 
            // txtProjectName
            // 
            this.txtProjectName.Editable = false;
            this.txtProjectName.Location = new System.Drawing.Point(150, 12);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.ReadOnly = true;
            this.txtProjectName.Size = new System.Drawing.Size(400, 23);
            this.txtProjectName.TabIndex = 1;
            // 
            // txtJobName
            // 
            this.txtJobName.Editable = false;
            this.txtJobName.Location = new System.Drawing.Point(150, 41);
            this.txtJobName.Name = "txtJobName";
            this.txtJobName.ReadOnly = true;
            this.txtJobName.Size = new System.Drawing.Size(400, 23);
            this.txtJobName.TabIndex = 3;
            // 
            // txtPath
            // 
            this.txtPath.Editable = false;
            this.txtPath.Location = new System.Drawing.Point(150, 70);
            this.txtPath.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtPath.Multiline = true;
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(400, 55);
            this.txtPath.TabIndex = 5;
            // 
            // btnBrowsePath
            // 
            this.btnBrowsePath.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Browse16;
            this.btnBrowsePath.IsLightweight = true;
            this.btnBrowsePath.Location = new System.Drawing.Point(550, 70);
            this.btnBrowsePath.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnBrowsePath.Name = "btnBrowsePath";
            this.btnBrowsePath.Size = new System.Drawing.Size(23, 23);
            this.btnBrowsePath.TabIndex = 6;
            this.btnBrowsePath.UseVisualStyleBackColor = true;
            this.btnBrowsePath.Click += new System.EventHandler(this.BrowsePath);
            // 
            // dlgBrowse
            // 
            this.dlgBrowse.Description = "Select the destination folder";
            // 
            // ctlDrawingsGridSelectable
            // 
            this.ctlDrawingsGridSelectable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDrawingsGridSelectable.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawingsGridSelectable.Location = new System.Drawing.Point(0, 131);
            this.ctlDrawingsGridSelectable.Name = "ctlDrawingsGridSelectable";
            this.ctlDrawingsGridSelectable.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            this.ctlDrawingsGridSelectable.Size = new System.Drawing.Size(784, 395);
            this.ctlDrawingsGridSelectable.TabIndex = 7;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.txtProjectName);
            this.pnlTop.Controls.Add(lblJobName);
            this.pnlTop.Controls.Add(this.btnBrowsePath);
            this.pnlTop.Controls.Add(lblDestination);
            this.pnlTop.Controls.Add(lblProject);
            this.pnlTop.Controls.Add(this.txtPath);
            this.pnlTop.Controls.Add(this.txtJobName);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(784, 131);
            this.pnlTop.TabIndex = 0;
            // 
            // FormDrawingsMove
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Name = "FormDrawingsMove";
            this.Text = "Move Drawings";
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion
		private Dravidor.Windows.SearchBox searchBox;
		private Dravidor.Windows.GridSelectable grid;
		private System.Windows.Forms.TxtTextBox txtProjectName;
		private System.Windows.Forms.TxtTextBox txtPath;
		private System.Windows.Forms.TxtTextBox txtJobName;
		private System.Windows.Forms.BtnLightweight btnBrowsePath;
		private System.Windows.Forms.FolderBrowserDialog dlgBrowse;
		private CtlDrawingsGridSelectable ctlDrawingsGridSelectable;
		private System.Windows.Forms.Panel pnlTop;
	}
}
