namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormEmail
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
        this.screenEmail = new RalnoVel.TelriRex.WindowsUI.ScreenEmail();
        this.SuspendLayout();
        // 
        // screenEmail
        // 
        this.screenEmail.BackColor = System.Drawing.SystemColors.Window;
        this.screenEmail.Dock = System.Windows.Forms.DockStyle.Fill;
        this.screenEmail.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.screenEmail.Location = new System.Drawing.Point(0, 0);
        this.screenEmail.MinimumSize = new System.Drawing.Size(400, 300);
        this.screenEmail.Name = "screenEmail";
        this.screenEmail.Size = new System.Drawing.Size(784, 561);
        this.screenEmail.TabIndex = 0;
        // 
        // FormEmail
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.ClientSize = new System.Drawing.Size(784, 561);
        this.Controls.Add(this.screenEmail);
        this.Name = "FormEmail";
        this.Text = "Email";
        this.ResumeLayout(false);
    }

        #endregion

        private RalnoVel.TelriRex.WindowsUI.ScreenEmail screenEmail;
    }
}
