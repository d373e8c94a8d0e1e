namespace Dravidor.Windows.Csla.Base
{
    partial class CtlDetailsHeadingCategoryBase
    {
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.LblLabel txtCategory;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.txtCategory = new System.Windows.Forms.LblLabel();
            this.pnlHeading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeading
            // 
            this.pnlHeading.Controls.Add(this.txtCategory);
            this.pnlHeading.MinimumSize = new System.Drawing.Size(0, 65);
            this.pnlHeading.Size = new System.Drawing.Size(480, 65);
            this.pnlHeading.Controls.SetChildIndex(this.lnkHeading, 0);
            this.pnlHeading.Controls.SetChildIndex(this.txtCategory, 0);
            // 
            // pnlFill
            // 
            this.pnlFill.Location = new System.Drawing.Point(0, 65);
            this.pnlFill.Size = new System.Drawing.Size(480, 175);
            // 
            // txtCategory
            // 
            this.txtCategory.AutoSize = true;
            this.txtCategory.Location = new System.Drawing.Point(3, 32);
            this.txtCategory.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Size = new System.Drawing.Size(63, 15);
            this.txtCategory.TabIndex = 1;
            this.txtCategory.Text = "(Category)";
            this.txtCategory.UseMnemonic = false;
            this.txtCategory.SizeChanged += new System.EventHandler(this.OnTxtCategorySizeChanged);
            // 
            // CtlDetailsHeadingCategoryBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtlDetailsHeadingCategoryBase";
            this.pnlHeading.ResumeLayout(false);
            this.pnlHeading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
