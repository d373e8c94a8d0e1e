namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormEmailList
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
            ctlEmailList = new CtlEmailList();
            SuspendLayout();
            // 
            // ctlEmailList
            // 
            ctlEmailList.Dock = System.Windows.Forms.DockStyle.Fill;
            ctlEmailList.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlEmailList.Location = new System.Drawing.Point(6, 6);
            ctlEmailList.Name = "ctlEmailList";
            ctlEmailList.Size = new System.Drawing.Size(612, 429);
            ctlEmailList.TabIndex = 0;
            // 
            // FormEmailList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(624, 441);
            Controls.Add(ctlEmailList);
            Name = "FormEmailList";
            Padding = new System.Windows.Forms.Padding(6);
            Text = "Emails";
            ResumeLayout(false);
        }

        #endregion

        private CtlEmailList ctlEmailList;
    }
}
