namespace Dravidor.Windows
{
    partial class CtlDwgViewer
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlDwgViewer));
            this.axAcCtrl = new AxACCTRLLib.AxAcCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.axAcCtrl)).BeginInit();
            this.SuspendLayout();
            // 
            // axAcCtrl
            // 
            this.axAcCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axAcCtrl.Enabled = true;
            this.axAcCtrl.Location = new System.Drawing.Point(0, 0);
            this.axAcCtrl.Name = "axAcCtrl";
            this.axAcCtrl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAcCtrl.OcxState")));
            this.axAcCtrl.Size = new System.Drawing.Size(240, 160);
            this.axAcCtrl.TabIndex = 0;
            // 
            // CtlDwgViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axAcCtrl);
            this.Name = "CtlDwgViewer";
            this.Size = new System.Drawing.Size(240, 160);
            ((System.ComponentModel.ISupportInitialize)(this.axAcCtrl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AxACCTRLLib.AxAcCtrl axAcCtrl;
    }
}
