namespace RalnoVel.TelriRex.AutoCAD
{
    partial class FormRevUpBaseDrawingGroup
    {
        private System.Windows.Forms.ChkCheckBox chkSaveNewGroup;
        private System.Windows.Forms.CboComboBox cboGroupName;
        private System.Windows.Forms.BindingSource bindGroupList;
        protected System.Windows.Forms.BindingSource bindGroup;
        protected Dravidor.Windows.Csla.ErrorWarningInformationProvider ewiGroup;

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
            this.components = new System.ComponentModel.Container();
            this.bindGroup = new System.Windows.Forms.BindingSource(this.components);
            this.chkSaveNewGroup = new System.Windows.Forms.ChkCheckBox();
            this.cboGroupName = new System.Windows.Forms.CboComboBox();
            this.bindGroupList = new System.Windows.Forms.BindingSource(this.components);
            this.ewiGroup = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
            this.pnlBelowPlot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindRevUpManager)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindGroupList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // tabs
            // 
            this.tabs.Size = new System.Drawing.Size(950, 637);
            // 
            // pnlBelowPlot
            // 
            this.pnlBelowPlot.Controls.Add(this.chkSaveNewGroup);
            this.pnlBelowPlot.Controls.Add(this.cboGroupName);
            this.pnlBelowPlot.Size = new System.Drawing.Size(936, 41);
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
            // bindGroup
            // 
            this.bindGroup.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingGroup);
            // 
            // chkSaveNewGroup
            // 
            this.chkSaveNewGroup.AutoSize = true;
            this.chkSaveNewGroup.Location = new System.Drawing.Point(6, 14);
            this.chkSaveNewGroup.Name = "chkSaveNewGroup";
            this.chkSaveNewGroup.Size = new System.Drawing.Size(113, 19);
            this.chkSaveNewGroup.TabIndex = 0;
            this.chkSaveNewGroup.Text = "Save new group:";
            this.chkSaveNewGroup.UseVisualStyleBackColor = true;
            this.chkSaveNewGroup.CheckedChanged += new System.EventHandler(this.OnSaveNewGroupCheckedChanged);
            // 
            // cboGroupName
            // 
            this.cboGroupName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindGroup, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboGroupName.DataSource = this.bindGroupList;
            this.cboGroupName.DisplayMember = "Name";
            this.cboGroupName.Enabled = false;
            this.cboGroupName.FormattingEnabled = true;
            this.cboGroupName.Location = new System.Drawing.Point(150, 12);
            this.cboGroupName.MaxLength = 50;
            this.cboGroupName.Name = "cboGroupName";
            this.cboGroupName.Size = new System.Drawing.Size(400, 23);
            this.cboGroupName.TabIndex = 1;
            this.cboGroupName.ValueMember = "Name";
            // 
            // bindGroupList
            // 
            this.bindGroupList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingGroupList);
            // 
            // ewiGroup
            // 
            this.ewiGroup.ContainerControl = this;
            this.ewiGroup.DataSource = this.bindGroup;
            // 
            // FormRevUpBaseDrawingGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 690);
            this.Name = "FormRevUpBaseDrawingGroup";
            this.Text = "FormRevUpMulti";
            this.pnlBelowPlot.ResumeLayout(false);
            this.pnlBelowPlot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindRevUpManager)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindGroupList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiGroup)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
