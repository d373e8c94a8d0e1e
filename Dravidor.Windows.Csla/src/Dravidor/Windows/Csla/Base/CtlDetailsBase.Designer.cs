namespace Dravidor.Windows.Csla.Base
{
    partial class CtlDetailsBase
    {
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.BindingSource bindObject;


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
            this.components = new System.ComponentModel.Container();
            this.bindObject = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.SuspendLayout();
            // 
            // CtlDetailsBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtlDetailsBase";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
