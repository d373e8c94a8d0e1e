namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormEmailEdit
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
            ctlEmailEdit = new CtlEmailEdit();
            ((System.ComponentModel.ISupportInitialize)bindObject).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ewiProvider).BeginInit();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(ctlEmailEdit);
            pnlMain.Padding = new System.Windows.Forms.Padding(6, 12, 6, 0);
            pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // ctlEmailEdit
            // 
            ctlEmailEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            ctlEmailEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlEmailEdit.Location = new System.Drawing.Point(6, 12);
            ctlEmailEdit.Name = "ctlEmailEdit";
            ctlEmailEdit.Size = new System.Drawing.Size(772, 514);
            ctlEmailEdit.TabIndex = 0;
            // 
            // FormEmailEdit
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 561);
            MinimumSize = new System.Drawing.Size(800, 600);
            Name = "FormEmailEdit";
            Text = "Edit Email";
            ((System.ComponentModel.ISupportInitialize)bindObject).EndInit();
            ((System.ComponentModel.ISupportInitialize)ewiProvider).EndInit();
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private CtlEmailEdit ctlEmailEdit;
    }
}
