namespace Dravidor.Windows
{
    partial class FormTreeNodeSelect
    {
        public CtlTaxonomyEdit ctlTaxonomyEdit;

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
            this.ctlTaxonomyEdit = new Dravidor.Windows.CtlTaxonomyEdit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ctlTaxonomyEdit);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 12, 0);
            this.pnlMain.Size = new System.Drawing.Size(624, 566);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 566);
            // 
            // ctlTaxonomyEdit
            // 
            this.ctlTaxonomyEdit.DefaultLoadFolder = null;
            this.ctlTaxonomyEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlTaxonomyEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlTaxonomyEdit.Location = new System.Drawing.Point(12, 12);
            this.ctlTaxonomyEdit.Name = "ctlTaxonomyEdit";
            this.ctlTaxonomyEdit.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.ctlTaxonomyEdit.Size = new System.Drawing.Size(600, 554);
            this.ctlTaxonomyEdit.TabIndex = 0;
            // 
            // FormTreeNodeSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 601);
            this.Name = "FormTreeNodeSelect";
            this.ShowIcon = false;
            this.Text = "Select Value";
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
