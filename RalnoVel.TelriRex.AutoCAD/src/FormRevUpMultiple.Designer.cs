namespace RalnoVel.TelriRex.AutoCAD {
    partial class FormRevUpMultiple {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.tabDrawings = new System.Windows.Forms.TabPage();
            this.ctlDrawingsGridSelectable = new RalnoVel.TelriRex.WindowsUI.CtlDrawingsGridSelectable();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.tabs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindRevUpManager)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.tabDrawings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabDrawings);
            this.tabs.Size = new System.Drawing.Size(950, 658);
            this.tabs.SelectedIndexChanged += new System.EventHandler(this.OnTabsSelectedIndexChanged);
            this.tabs.Controls.SetChildIndex(this.tabNotes, 0);
            this.tabs.Controls.SetChildIndex(this.tabDrawings, 0);
            // 
            // pnlBelowPlot
            // 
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
            // tabNotes
            // 
            this.tabNotes.Size = new System.Drawing.Size(942, 610);
            // 
            // pnlMain
            // 
            this.pnlMain.Size = new System.Drawing.Size(972, 675);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 675);
            // 
            // tabDrawings
            // 
            this.tabDrawings.Controls.Add(this.ctlDrawingsGridSelectable);
            this.tabDrawings.Location = new System.Drawing.Point(4, 24);
            this.tabDrawings.Name = "tabDrawings";
            this.tabDrawings.Size = new System.Drawing.Size(942, 610);
            this.tabDrawings.TabIndex = 1;
            this.tabDrawings.Text = "Drawings";
            this.tabDrawings.UseVisualStyleBackColor = true;
            // 
            // ctlDrawingsGridSelectable
            // 
            this.ctlDrawingsGridSelectable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDrawingsGridSelectable.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawingsGridSelectable.Location = new System.Drawing.Point(0, 0);
            this.ctlDrawingsGridSelectable.Name = "ctlDrawingsGridSelectable";
            this.ctlDrawingsGridSelectable.Padding = new System.Windows.Forms.Padding(6);
            this.ctlDrawingsGridSelectable.Size = new System.Drawing.Size(942, 610);
            this.ctlDrawingsGridSelectable.TabIndex = 0;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(Business.DrawingList);
            // 
            // FormRevUpMultiple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 710);
            this.MinimumSize = new System.Drawing.Size(656, 548);
            this.Name = "FormRevUpMultiple";
            this.Text = "Rev Up Multiple Drawings";
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.tabs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindRevUpManager)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.tabDrawings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tabDrawings;
        private System.Windows.Forms.BindingSource bindList;
        private WindowsUI.CtlDrawingsGridSelectable ctlDrawingsGridSelectable;
    }
}
