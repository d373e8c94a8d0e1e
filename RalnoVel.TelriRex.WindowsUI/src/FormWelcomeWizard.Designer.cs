namespace RalnoVel.TelriRex.WindowsUI
{
    using RalnoVel.TelriRex.WindowsUI.Welcome;
    using Dravidor.Windows;

    partial class FormWelcomeWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private RalnoVel.TelriRex.WindowsUI.Welcome.Page1Welcome page1Welcome;
        private RalnoVel.TelriRex.WindowsUI.Welcome.Page2Company page2Company;
        private RalnoVel.TelriRex.WindowsUI.Welcome.Page3CompanyPhoneNumbers page3CompanyPhoneNumbers;
        private RalnoVel.TelriRex.WindowsUI.Welcome.Page4CompanyEmailAddresses page4CompanyEmailAddresses;
        private RalnoVel.TelriRex.WindowsUI.Welcome.Page5CompanyAddresses page5CompanyAddresses;
        private RalnoVel.TelriRex.WindowsUI.Welcome.Page7Contacts page7Contacts;
        private RalnoVel.TelriRex.WindowsUI.Welcome.Page8DrawingsAndRevisions page8DrawingsAndRevisions;
        private RalnoVel.TelriRex.WindowsUI.Welcome.Page6CompanyLetterhead page6CompanyLetterhead;
        private RalnoVel.TelriRex.WindowsUI.Welcome.Page9SampleProject page9SampleProject;
        private Dravidor.Windows.CtlStatus ctlStatus;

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
            this.page6CompanyLetterhead = new RalnoVel.TelriRex.WindowsUI.Welcome.Page6CompanyLetterhead();
            this.page1Welcome = new RalnoVel.TelriRex.WindowsUI.Welcome.Page1Welcome();
            this.page8DrawingsAndRevisions = new RalnoVel.TelriRex.WindowsUI.Welcome.Page8DrawingsAndRevisions();
            this.page2Company = new RalnoVel.TelriRex.WindowsUI.Welcome.Page2Company();
            this.page3CompanyPhoneNumbers = new RalnoVel.TelriRex.WindowsUI.Welcome.Page3CompanyPhoneNumbers();
            this.page4CompanyEmailAddresses = new RalnoVel.TelriRex.WindowsUI.Welcome.Page4CompanyEmailAddresses();
            this.page5CompanyAddresses = new RalnoVel.TelriRex.WindowsUI.Welcome.Page5CompanyAddresses();
            this.page7Contacts = new RalnoVel.TelriRex.WindowsUI.Welcome.Page7Contacts();
            this.page9SampleProject = new RalnoVel.TelriRex.WindowsUI.Welcome.Page9SampleProject();
            this.ctlStatus = new Dravidor.Windows.CtlStatus();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.ctlStatus);
            this.pnlButtons.Location = new System.Drawing.Point(0, 585);
            this.pnlButtons.Size = new System.Drawing.Size(884, 42);
            this.pnlButtons.Controls.SetChildIndex(this.lblStatus, 0);
            this.pnlButtons.Controls.SetChildIndex(this.ctlStatus, 0);
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            // 
            // page6CompanyLetterhead
            // 
            this.page6CompanyLetterhead.BackColor = System.Drawing.SystemColors.Window;
            this.page6CompanyLetterhead.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page6CompanyLetterhead.Location = new System.Drawing.Point(118, 172);
            this.page6CompanyLetterhead.Name = "page6CompanyLetterhead";
            this.page6CompanyLetterhead.Padding = new System.Windows.Forms.Padding(81, 0, 81, 0);
            this.page6CompanyLetterhead.Size = new System.Drawing.Size(100, 100);
            this.page6CompanyLetterhead.TabIndex = 5;
            this.page6CompanyLetterhead.Wizard = null;
            // 
            // page1Welcome
            // 
            this.page1Welcome.BackColor = System.Drawing.SystemColors.Window;
            this.page1Welcome.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page1Welcome.Location = new System.Drawing.Point(12, 66);
            this.page1Welcome.Name = "page1Welcome";
            this.page1Welcome.Padding = new System.Windows.Forms.Padding(81, 0, 81, 0);
            this.page1Welcome.Size = new System.Drawing.Size(100, 100);
            this.page1Welcome.TabIndex = 0;
            this.page1Welcome.Visible = false;
            this.page1Welcome.Wizard = null;
            // 
            // page8DrawingsAndRevisions
            // 
            this.page8DrawingsAndRevisions.BackColor = System.Drawing.SystemColors.Window;
            this.page8DrawingsAndRevisions.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page8DrawingsAndRevisions.Location = new System.Drawing.Point(118, 384);
            this.page8DrawingsAndRevisions.Name = "page8DrawingsAndRevisions";
            this.page8DrawingsAndRevisions.Padding = new System.Windows.Forms.Padding(81, 0, 81, 0);
            this.page8DrawingsAndRevisions.Size = new System.Drawing.Size(100, 100);
            this.page8DrawingsAndRevisions.TabIndex = 7;
            this.page8DrawingsAndRevisions.Visible = false;
            this.page8DrawingsAndRevisions.Wizard = null;
            // 
            // page2Company
            // 
            this.page2Company.BackColor = System.Drawing.SystemColors.Window;
            this.page2Company.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page2Company.Location = new System.Drawing.Point(12, 172);
            this.page2Company.Name = "page2Company";
            this.page2Company.Padding = new System.Windows.Forms.Padding(81, 0, 81, 0);
            this.page2Company.Size = new System.Drawing.Size(100, 100);
            this.page2Company.TabIndex = 1;
            this.page2Company.Visible = false;
            this.page2Company.Wizard = null;
            // 
            // page3CompanyPhoneNumbers
            // 
            this.page3CompanyPhoneNumbers.BackColor = System.Drawing.SystemColors.Window;
            this.page3CompanyPhoneNumbers.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page3CompanyPhoneNumbers.Location = new System.Drawing.Point(12, 278);
            this.page3CompanyPhoneNumbers.Name = "page3CompanyPhoneNumbers";
            this.page3CompanyPhoneNumbers.Padding = new System.Windows.Forms.Padding(81, 0, 81, 0);
            this.page3CompanyPhoneNumbers.Size = new System.Drawing.Size(100, 100);
            this.page3CompanyPhoneNumbers.TabIndex = 2;
            this.page3CompanyPhoneNumbers.Visible = false;
            this.page3CompanyPhoneNumbers.Wizard = null;
            // 
            // page4CompanyEmailAddresses
            // 
            this.page4CompanyEmailAddresses.BackColor = System.Drawing.SystemColors.Window;
            this.page4CompanyEmailAddresses.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page4CompanyEmailAddresses.Location = new System.Drawing.Point(12, 384);
            this.page4CompanyEmailAddresses.Name = "page4CompanyEmailAddresses";
            this.page4CompanyEmailAddresses.Padding = new System.Windows.Forms.Padding(81, 0, 81, 0);
            this.page4CompanyEmailAddresses.Size = new System.Drawing.Size(100, 100);
            this.page4CompanyEmailAddresses.TabIndex = 3;
            this.page4CompanyEmailAddresses.Visible = false;
            this.page4CompanyEmailAddresses.Wizard = null;
            // 
            // page5CompanyAddresses
            // 
            this.page5CompanyAddresses.BackColor = System.Drawing.SystemColors.Window;
            this.page5CompanyAddresses.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page5CompanyAddresses.Location = new System.Drawing.Point(118, 66);
            this.page5CompanyAddresses.Name = "page5CompanyAddresses";
            this.page5CompanyAddresses.Padding = new System.Windows.Forms.Padding(81, 0, 81, 0);
            this.page5CompanyAddresses.Size = new System.Drawing.Size(100, 100);
            this.page5CompanyAddresses.TabIndex = 4;
            this.page5CompanyAddresses.Visible = false;
            this.page5CompanyAddresses.Wizard = null;
            // 
            // page7Contacts
            // 
            this.page7Contacts.BackColor = System.Drawing.SystemColors.Window;
            this.page7Contacts.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page7Contacts.Location = new System.Drawing.Point(118, 278);
            this.page7Contacts.Name = "page7Contacts";
            this.page7Contacts.Padding = new System.Windows.Forms.Padding(81, 0, 81, 0);
            this.page7Contacts.Size = new System.Drawing.Size(100, 100);
            this.page7Contacts.TabIndex = 6;
            this.page7Contacts.Visible = false;
            this.page7Contacts.Wizard = null;
            // 
            // page9SampleProject
            // 
            this.page9SampleProject.BackColor = System.Drawing.SystemColors.Window;
            this.page9SampleProject.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.page9SampleProject.Location = new System.Drawing.Point(224, 66);
            this.page9SampleProject.Name = "page9SampleProject";
            this.page9SampleProject.Padding = new System.Windows.Forms.Padding(81, 0, 81, 0);
            this.page9SampleProject.Size = new System.Drawing.Size(100, 100);
            this.page9SampleProject.TabIndex = 8;
            this.page9SampleProject.Visible = false;
            this.page9SampleProject.Wizard = null;
            // 
            // ctlStatus
            // 
            this.ctlStatus.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlStatus.Location = new System.Drawing.Point(12, 7);
            this.ctlStatus.Name = "ctlStatus";
            this.ctlStatus.Size = new System.Drawing.Size(400, 23);
            this.ctlStatus.Status = "";
            this.ctlStatus.TabIndex = 103;
            // 
            // FormWelcomeWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackVisible = true;
            this.ClientSize = new System.Drawing.Size(884, 627);
            this.Controls.Add(this.page9SampleProject);
            this.Controls.Add(this.page6CompanyLetterhead);
            this.Controls.Add(this.page1Welcome);
            this.Controls.Add(this.page8DrawingsAndRevisions);
            this.Controls.Add(this.page2Company);
            this.Controls.Add(this.page3CompanyPhoneNumbers);
            this.Controls.Add(this.page4CompanyEmailAddresses);
            this.Controls.Add(this.page5CompanyAddresses);
            this.Controls.Add(this.page7Contacts);
            this.MinimumSize = new System.Drawing.Size(900, 666);
            this.Name = "FormWelcomeWizard";
            this.NextVisible = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Welcome";
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            this.Controls.SetChildIndex(this.page7Contacts, 0);
            this.Controls.SetChildIndex(this.page5CompanyAddresses, 0);
            this.Controls.SetChildIndex(this.page4CompanyEmailAddresses, 0);
            this.Controls.SetChildIndex(this.page3CompanyPhoneNumbers, 0);
            this.Controls.SetChildIndex(this.page2Company, 0);
            this.Controls.SetChildIndex(this.page8DrawingsAndRevisions, 0);
            this.Controls.SetChildIndex(this.page1Welcome, 0);
            this.Controls.SetChildIndex(this.page6CompanyLetterhead, 0);
            this.Controls.SetChildIndex(this.page9SampleProject, 0);
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
