namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormDocumentClassList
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
            this.ctlDocumentClassList = new CtlDocumentClassList();
            this.SuspendLayout();
            // 
            // ctlDocumentClassList
            // 
            this.ctlDocumentClassList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDocumentClassList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDocumentClassList.Location = new System.Drawing.Point(6, 12);
            this.ctlDocumentClassList.Name = "ctlDocumentClassList";
            this.ctlDocumentClassList.Size = new System.Drawing.Size(612, 423);
            this.ctlDocumentClassList.TabIndex = 0;
            // 
            // FormDocumentClassList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.ctlDocumentClassList);
            this.Name = "FormDocumentClassList";
            this.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.Text = "Document classes";
            this.ResumeLayout(false);

        }

        #endregion

        private CtlDocumentClassList ctlDocumentClassList;
    }
}
