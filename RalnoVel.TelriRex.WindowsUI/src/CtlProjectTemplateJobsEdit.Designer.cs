namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlProjectTemplateJobsEdit
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnRemove = new System.Windows.Forms.BtnLightweight();
            this.btnAddNew = new System.Windows.Forms.BtnDropDown();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.bindObject = new System.Windows.Forms.BindingSource(this.components);
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.Grid();
            this.pnlEdit = new System.Windows.Forms.Panel();
            this.lblFolder = new System.Windows.Forms.LblLabel();
            this.txtFolder = new System.Windows.Forms.TxtTextBox();
            this.lblInternalName = new System.Windows.Forms.LblLabel();
            this.txtInternalName = new System.Windows.Forms.TxtTextBox();
            this.lblName = new System.Windows.Forms.LblLabel();
            this.txtName = new System.Windows.Forms.TxtTextBox();
            this.lblNumber = new System.Windows.Forms.LblLabel();
            this.txtNumber = new System.Windows.Forms.TxtTextBox();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnRemove);
            this.pnlTop.Controls.Add(this.btnAddNew);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.pnlTop.Size = new System.Drawing.Size(600, 29);
            this.pnlTop.TabIndex = 0;
            // 
            // btnRemove
            // 
            this.btnRemove.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRemove.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnRemove.IsLightweight = true;
            this.btnRemove.Location = new System.Drawing.Point(29, 6);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(23, 23);
            this.btnRemove.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnRemove, "Remove job");
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += this.Remove;
            // 
            // btnAddNew
            // 
            this.btnAddNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAddNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
            this.btnAddNew.IsLightweight = true;
            this.btnAddNew.Location = new System.Drawing.Point(6, 6);
            this.btnAddNew.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(23, 23);
            this.btnAddNew.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnAddNew, "Add new job");
            this.btnAddNew.UseVisualStyleBackColor = false;
            this.btnAddNew.Click += this.AddNew;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataSource = this.bindObject;
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.ProjectTemplateJob);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 29);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(6, 3, 6, 0);
            this.pnlGrid.Size = new System.Drawing.Size(600, 49);
            this.pnlGrid.TabIndex = 1;
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.DoNotLoadSettings = true;
            this.grid.Location = new System.Drawing.Point(6, 3);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(588, 46);
            this.grid.TabIndex = 1;
            // 
            // pnlEdit
            // 
            this.pnlEdit.AutoScroll = true;
            this.pnlEdit.Controls.Add(this.txtFolder);
            this.pnlEdit.Controls.Add(this.txtInternalName);
            this.pnlEdit.Controls.Add(this.txtName);
            this.pnlEdit.Controls.Add(this.txtNumber);
            this.pnlEdit.Controls.Add(this.lblFolder);
            this.pnlEdit.Controls.Add(this.lblInternalName);
            this.pnlEdit.Controls.Add(this.lblName);
            this.pnlEdit.Controls.Add(this.lblNumber);
            this.pnlEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEdit.Enabled = false;
            this.pnlEdit.Location = new System.Drawing.Point(0, 78);
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Size = new System.Drawing.Size(600, 122);
            this.pnlEdit.TabIndex = 2;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(3, 96);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(165, 15);
            this.lblFolder.TabIndex = 6;
            this.lblFolder.Text = "Folder (relative to jobs folder):";
            // 
            // txtFolder
            // 
            this.txtFolder.Editable = true;
            this.txtFolder.Location = new System.Drawing.Point(170, 93);
            this.txtFolder.MaxLength = 255;
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(400, 23);
            this.txtFolder.TabIndex = 7;
            // 
            // lblInternalName
            // 
            this.lblInternalName.AutoSize = true;
            this.lblInternalName.Location = new System.Drawing.Point(3, 67);
            this.lblInternalName.Name = "lblInternalName";
            this.lblInternalName.Size = new System.Drawing.Size(138, 15);
            this.lblInternalName.TabIndex = 4;
            this.lblInternalName.Text = "Internal name (optional):";
            // 
            // txtInternalName
            // 
            this.txtInternalName.Editable = true;
            this.txtInternalName.Location = new System.Drawing.Point(170, 64);
            this.txtInternalName.MaxLength = 255;
            this.txtInternalName.Name = "txtInternalName";
            this.txtInternalName.Size = new System.Drawing.Size(400, 23);
            this.txtInternalName.TabIndex = 5;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(3, 38);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(42, 15);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Editable = true;
            this.txtName.Location = new System.Drawing.Point(170, 35);
            this.txtName.MaxLength = 255;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(400, 23);
            this.txtName.TabIndex = 3;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point(3, 9);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(54, 15);
            this.lblNumber.TabIndex = 0;
            this.lblNumber.Text = "Number:";
            // 
            // txtNumber
            // 
            this.txtNumber.Editable = true;
            this.txtNumber.Location = new System.Drawing.Point(170, 6);
            this.txtNumber.MaxLength = 20;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(230, 23);
            this.txtNumber.TabIndex = 1;
            // 
            // CtlProjectTemplateJobsEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlEdit);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlProjectTemplateJobsEdit";
            this.Size = new System.Drawing.Size(600, 200);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlEdit.ResumeLayout(false);
            this.pnlEdit.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.ToolTip toolTip;
        public System.Windows.Forms.BindingSource bindObject;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Panel pnlEdit;
        public Dravidor.Windows.Grid grid;
        private System.Windows.Forms.BtnLightweight btnRemove;
        private System.Windows.Forms.BtnDropDown btnAddNew;
        private System.Windows.Forms.LblLabel lblNumber;
        private System.Windows.Forms.TxtTextBox txtNumber;
        private System.Windows.Forms.LblLabel lblName;
        private System.Windows.Forms.TxtTextBox txtName;
        private System.Windows.Forms.LblLabel lblFolder;
        private System.Windows.Forms.TxtTextBox txtFolder;
        private System.Windows.Forms.LblLabel lblInternalName;
        private System.Windows.Forms.TxtTextBox txtInternalName;
    }
}
