/*
 * Extends the edit form with a tab control that fills the main panel inside a padded panel, so
 * derived edit forms can lay out their fields on tab pages.
 */
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
    /// <summary>
    /// Summary description for FormBaseEditTabs.
    /// </summary>
    public class FormBaseEditTabs : FormBaseEdit
    {
        #region designer-created objects

        /// <summary>
        /// Protected so derived forms can add their own tab pages; it fills pnlTabs, whose 12-pixel
        /// padding keeps it off the form edges.
        /// </summary>
        protected TabControl tabControl;
        private Panel pnlTabs;

        #endregion designer-created objects

        public FormBaseEditTabs()
        {
            InitializeComponent();
        }

        #region Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.pnlTabs = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlTabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlTabs);
            this.pnlMain.Size = new System.Drawing.Size(292, 231);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 231);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(292, 35);
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(268, 213);
            this.tabControl.TabIndex = 0;
            // 
            // pnlTabs
            // 
            this.pnlTabs.Controls.Add(this.tabControl);
            this.pnlTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabs.Location = new System.Drawing.Point(0, 0);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Padding = new System.Windows.Forms.Padding(12, 12, 12, 6);
            this.pnlTabs.Size = new System.Drawing.Size(292, 231);
            this.pnlTabs.TabIndex = 0;
            // 
            // FormBaseEditTabs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "FormBaseEditTabs";
            this.Text = "FormBaseEditTabs";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlTabs.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
