/*
 * Shows a fixed-size confirmation dialog before a project is permanently deleted. The public
 * constructor fills the designer's "{0}" placeholders with the project's details. OnShown then
 * loads the project's item counts asynchronously into labels that read "(Loading)" until then.
 * Typing the project number enables the delete button. The form deletes nothing itself; it closes
 * with DialogResult.OK from the delete button or Cancel from the cancel button or Esc.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// UI form designed to clarify the intent of a user and give them the chance to decline.
    /// </summary>
    public class FormProjectDelete : Dravidor.Windows.Base.FormBase, Dravidor.Windows.IHasCtlStatus
    {
        /// <summary>
        /// Set only by the public constructor; both the statistics load and the typed-number check
        /// read it, so the protected constructor alone leaves it null.
        /// </summary>
        private IProjectInfo m_projectInfo;
        private BtnButton btnDelete;
        private BtnButton btnCancel;
        protected Panel pnlBottom;
        private Panel pnlMain;
        private LblHeadingMed lblInstructionText;
        private Panel pnlIcon;
        private LblLabel lblIcon;
        private LblLabel lblToContinue;
        private LblLabel lblProjectNumber;
        private TxtCue txtProjectNumber;
        private LblLabel lblType;
        private LblHeadingSml lblProjectStatistics;
        private LblLabel lblGenericObjectsCount;
        private LblLabel lblOutIssuesCount;
        private LblLabel lblModelsCount;
        private LblLabel lblDrawingsCount;
        private LblLabel lblEmailsCount;
        private LblLabel lblDocumentsCount;
        private LblLabel lblGenericObjects;
        private LblLabel lblOutIssues;
        private LblLabel lblModels;
        private LblLabel lblDrawings;
        private LblLabel lblEmails;
        private LblLabel lblDocuments;
        private IContainer components = null;

        protected FormProjectDelete()
        {
            InitializeComponent();
            lblIcon.Image = SystemIcons.Warning.ToBitmap();
            AddCtlStatus();
        }

        /// <summary>
        /// Chains to this() so the controls exist before their placeholder text is formatted;
        /// formatting runs once, so a second format would find no "{0}" left.
        /// </summary>
        public FormProjectDelete(IProjectInfo projectInfo) : this()
        {
            m_projectInfo = projectInfo;
            // Uses the project object's string form, while the cue and label below use Number;
            // e.g. Number "P-100" turns the cue "Type {0}" into "Type P-100".
            lblInstructionText.Text = string.Format(lblInstructionText.Text, projectInfo);
            txtProjectNumber.Cue = string.Format(txtProjectNumber.Cue, projectInfo.Number);
            lblProjectNumber.Text = projectInfo.Number;
        }

        public override bool UseFormTextSuffix => false;

        protected override void OnLoad(EventArgs e)
        {
            // The number label auto-sizes to its new text, so the next label moves to its right
            // edge; in the designer this is 102 + 29 = 131.
            base.OnLoad(e);
            // Move the “To continue” label to go after the project number.
            lblToContinue.Location = new Point(lblProjectNumber.Location.X + lblProjectNumber.Width, lblToContinue.Location.Y);
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Load statistics for this project.
            this.BeforeLoading(true);
            // LoadStatisticsAsync catches its own exceptions, so none escape this async void
            // override, and AfterLoading still runs after a failure.
            await LoadStatisticsAsync();
            this.AfterLoading(true);
        }

        private async Task LoadStatisticsAsync()
        {
            try
            {
                // The await resumes on the UI thread, so the labels can be set directly; on
                // failure they keep "(Loading)".
                var stats = await Project.GetStatsAsync(m_projectInfo.Id);
                lblDocumentsCount.Text = stats.DocumentCount.ToString();
                lblDrawingsCount.Text = stats.DrawingCount.ToString();
                lblEmailsCount.Text = stats.EmailCount.ToString();
                lblGenericObjectsCount.Text = stats.GenericObjectCount.ToString();
                lblModelsCount.Text = stats.ModelCount.ToString();
                lblOutIssuesCount.Text = stats.OutIssueCount.ToString();
            }
            catch (Exception ex)
            {
                Dravidor.Windows.FormMessage.ShowError(ex);
            }
        }

        public Dravidor.Windows.CtlStatus CtlStatus { get; private set; }

        /// <summary>
        /// The null and Contains checks keep repeated calls from adding a second status control.
        /// </summary>
        private void AddCtlStatus()
        {
            if (DesignMode)
                return;
            if (CtlStatus == null)
                CtlStatus = new Dravidor.Windows.CtlStatus();
            if (!pnlBottom.Controls.Contains(CtlStatus))
            {
                CtlStatus.Dock = DockStyle.Left;
                CtlStatus.Padding = new Padding(12, 0, 0, 0);
                pnlBottom.Controls.Add(CtlStatus);
            }
        }

        private void OnTxtProjectNumberTextChanged(object sender, EventArgs e)
        {
            // Compares ignoring case under the current culture, so "p-100" enables deletion for
            // "P-100".
            btnDelete.Enabled = m_projectInfo.Number.Equals(txtProjectNumber.Text, StringComparison.CurrentCultureIgnoreCase);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnDelete = new BtnButton();
            this.btnCancel = new BtnButton();
            this.pnlBottom = new Panel();
            this.pnlMain = new Panel();
            this.lblGenericObjectsCount = new LblLabel();
            this.lblOutIssuesCount = new LblLabel();
            this.lblModelsCount = new LblLabel();
            this.lblDrawingsCount = new LblLabel();
            this.lblEmailsCount = new LblLabel();
            this.lblDocumentsCount = new LblLabel();
            this.lblGenericObjects = new LblLabel();
            this.lblOutIssues = new LblLabel();
            this.lblModels = new LblLabel();
            this.lblDrawings = new LblLabel();
            this.lblEmails = new LblLabel();
            this.lblDocuments = new LblLabel();
            this.lblProjectStatistics = new LblHeadingSml();
            this.lblToContinue = new LblLabel();
            this.lblProjectNumber = new LblLabel();
            this.txtProjectNumber = new TxtCue();
            this.lblType = new LblLabel();
            this.lblInstructionText = new LblHeadingMed();
            this.pnlIcon = new Panel();
            this.lblIcon = new LblLabel();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlIcon.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDelete.BackColor = Color.DarkRed;
            this.btnDelete.DialogResult = DialogResult.OK;
            this.btnDelete.ForeColor = Color.White;
            this.btnDelete.Location = new Point(486, 6);
            this.btnDelete.MinimumSize = new Size(75, 23);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(125, 23);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.Text = "Delete project";
            this.btnDelete.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(617, 6);
            this.btnCancel.MinimumSize = new Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnDelete);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 341);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(704, 41);
            this.pnlBottom.TabIndex = 100;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = SystemColors.Window;
            this.pnlMain.Controls.Add(this.lblGenericObjectsCount);
            this.pnlMain.Controls.Add(this.lblOutIssuesCount);
            this.pnlMain.Controls.Add(this.lblModelsCount);
            this.pnlMain.Controls.Add(this.lblDrawingsCount);
            this.pnlMain.Controls.Add(this.lblEmailsCount);
            this.pnlMain.Controls.Add(this.lblDocumentsCount);
            this.pnlMain.Controls.Add(this.lblGenericObjects);
            this.pnlMain.Controls.Add(this.lblOutIssues);
            this.pnlMain.Controls.Add(this.lblModels);
            this.pnlMain.Controls.Add(this.lblDrawings);
            this.pnlMain.Controls.Add(this.lblEmails);
            this.pnlMain.Controls.Add(this.lblDocuments);
            this.pnlMain.Controls.Add(this.lblProjectStatistics);
            this.pnlMain.Controls.Add(this.lblToContinue);
            this.pnlMain.Controls.Add(this.lblProjectNumber);
            this.pnlMain.Controls.Add(this.txtProjectNumber);
            this.pnlMain.Controls.Add(this.lblType);
            this.pnlMain.Controls.Add(this.lblInstructionText);
            this.pnlMain.Controls.Add(this.pnlIcon);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new Padding(0, 12, 0, 0);
            this.pnlMain.Size = new Size(704, 341);
            this.pnlMain.TabIndex = 0;
            // 
            // lblGenericObjectsCount
            // 
            this.lblGenericObjectsCount.Location = new Point(180, 171);
            this.lblGenericObjectsCount.Margin = new Padding(3);
            this.lblGenericObjectsCount.Name = "lblGenericObjectsCount";
            this.lblGenericObjectsCount.Size = new Size(70, 15);
            this.lblGenericObjectsCount.TabIndex = 9;
            this.lblGenericObjectsCount.Text = "(Loading)";
            this.lblGenericObjectsCount.TextAlign = ContentAlignment.TopRight;
            // 
            // lblOutIssuesCount
            // 
            this.lblOutIssuesCount.Location = new Point(180, 192);
            this.lblOutIssuesCount.Margin = new Padding(3);
            this.lblOutIssuesCount.Name = "lblOutIssuesCount";
            this.lblOutIssuesCount.Size = new Size(70, 15);
            this.lblOutIssuesCount.TabIndex = 11;
            this.lblOutIssuesCount.Text = "(Loading)";
            this.lblOutIssuesCount.TextAlign = ContentAlignment.TopRight;
            // 
            // lblModelsCount
            // 
            this.lblModelsCount.Location = new Point(180, 213);
            this.lblModelsCount.Margin = new Padding(3);
            this.lblModelsCount.Name = "lblModelsCount";
            this.lblModelsCount.Size = new Size(70, 15);
            this.lblModelsCount.TabIndex = 13;
            this.lblModelsCount.Text = "(Loading)";
            this.lblModelsCount.TextAlign = ContentAlignment.TopRight;
            // 
            // lblDrawingsCount
            // 
            this.lblDrawingsCount.Location = new Point(180, 129);
            this.lblDrawingsCount.Margin = new Padding(3);
            this.lblDrawingsCount.Name = "lblDrawingsCount";
            this.lblDrawingsCount.Size = new Size(70, 15);
            this.lblDrawingsCount.TabIndex = 5;
            this.lblDrawingsCount.Text = "(Loading)";
            this.lblDrawingsCount.TextAlign = ContentAlignment.TopRight;
            // 
            // lblEmailsCount
            // 
            this.lblEmailsCount.Location = new Point(180, 150);
            this.lblEmailsCount.Margin = new Padding(3);
            this.lblEmailsCount.Name = "lblEmailsCount";
            this.lblEmailsCount.Size = new Size(70, 15);
            this.lblEmailsCount.TabIndex = 7;
            this.lblEmailsCount.Text = "(Loading)";
            this.lblEmailsCount.TextAlign = ContentAlignment.TopRight;
            // 
            // lblDocumentsCount
            // 
            this.lblDocumentsCount.Location = new Point(180, 108);
            this.lblDocumentsCount.Margin = new Padding(3);
            this.lblDocumentsCount.Name = "lblDocumentsCount";
            this.lblDocumentsCount.Size = new Size(70, 15);
            this.lblDocumentsCount.TabIndex = 3;
            this.lblDocumentsCount.Text = "(Loading)";
            this.lblDocumentsCount.TextAlign = ContentAlignment.TopRight;
            // 
            // lblGenericObjects
            // 
            this.lblGenericObjects.AutoSize = true;
            this.lblGenericObjects.Location = new Point(60, 171);
            this.lblGenericObjects.Margin = new Padding(3);
            this.lblGenericObjects.Name = "lblGenericObjects";
            this.lblGenericObjects.Padding = new Padding(9, 0, 0, 0);
            this.lblGenericObjects.Size = new Size(100, 15);
            this.lblGenericObjects.TabIndex = 8;
            this.lblGenericObjects.Text = "Generic objects:";
            // 
            // lblOutIssues
            // 
            this.lblOutIssues.AutoSize = true;
            this.lblOutIssues.Location = new Point(60, 192);
            this.lblOutIssues.Margin = new Padding(3);
            this.lblOutIssues.Name = "lblOutIssues";
            this.lblOutIssues.Padding = new Padding(9, 0, 0, 0);
            this.lblOutIssues.Size = new Size(71, 15);
            this.lblOutIssues.TabIndex = 10;
            this.lblOutIssues.Text = "Issues out:";
            // 
            // lblModels
            // 
            this.lblModels.AutoSize = true;
            this.lblModels.Location = new Point(60, 213);
            this.lblModels.Margin = new Padding(3);
            this.lblModels.Name = "lblModels";
            this.lblModels.Padding = new Padding(9, 0, 0, 0);
            this.lblModels.Size = new Size(58, 15);
            this.lblModels.TabIndex = 12;
            this.lblModels.Text = "Models:";
            // 
            // lblDrawings
            // 
            this.lblDrawings.AutoSize = true;
            this.lblDrawings.Location = new Point(60, 129);
            this.lblDrawings.Margin = new Padding(3);
            this.lblDrawings.Name = "lblDrawings";
            this.lblDrawings.Padding = new Padding(9, 0, 0, 0);
            this.lblDrawings.Size = new Size(68, 15);
            this.lblDrawings.TabIndex = 4;
            this.lblDrawings.Text = "Drawings:";
            // 
            // lblEmails
            // 
            this.lblEmails.AutoSize = true;
            this.lblEmails.Location = new Point(60, 150);
            this.lblEmails.Margin = new Padding(3);
            this.lblEmails.Name = "lblEmails";
            this.lblEmails.Padding = new Padding(9, 0, 0, 0);
            this.lblEmails.Size = new Size(58, 15);
            this.lblEmails.TabIndex = 6;
            this.lblEmails.Text = "Emails:";
            // 
            // lblDocuments
            // 
            this.lblDocuments.AutoSize = true;
            this.lblDocuments.Location = new Point(60, 108);
            this.lblDocuments.Margin = new Padding(3);
            this.lblDocuments.Name = "lblDocuments";
            this.lblDocuments.Padding = new Padding(9, 0, 0, 0);
            this.lblDocuments.Size = new Size(80, 15);
            this.lblDocuments.TabIndex = 2;
            this.lblDocuments.Text = "Documents:";
            // 
            // lblProjectStatistics
            // 
            this.lblProjectStatistics.AutoSize = true;
            this.lblProjectStatistics.Location = new Point(60, 72);
            this.lblProjectStatistics.Margin = new Padding(3, 18, 3, 0);
            this.lblProjectStatistics.Name = "lblProjectStatistics";
            this.lblProjectStatistics.Padding = new Padding(9, 0, 9, 18);
            this.lblProjectStatistics.Size = new Size(110, 33);
            this.lblProjectStatistics.TabIndex = 1;
            this.lblProjectStatistics.Text = "Project statistics";
            // 
            // lblToContinue
            // 
            this.lblToContinue.AutoSize = true;
            this.lblToContinue.Location = new Point(131, 249);
            this.lblToContinue.Margin = new Padding(0, 18, 3, 0);
            this.lblToContinue.MaximumSize = new Size(454, 0);
            this.lblToContinue.Name = "lblToContinue";
            this.lblToContinue.Size = new Size(71, 15);
            this.lblToContinue.TabIndex = 16;
            this.lblToContinue.Text = "to continue:";
            // 
            // lblProjectNumber
            // 
            this.lblProjectNumber.AutoSize = true;
            this.lblProjectNumber.Font = new Font("Segoe UI", 12F, FontStyle.Italic);
            this.lblProjectNumber.Location = new Point(102, 244);
            this.lblProjectNumber.Margin = new Padding(0, 18, 0, 0);
            this.lblProjectNumber.MaximumSize = new Size(454, 0);
            this.lblProjectNumber.Name = "lblProjectNumber";
            this.lblProjectNumber.Size = new Size(29, 21);
            this.lblProjectNumber.TabIndex = 15;
            this.lblProjectNumber.Text = "{0}";
            // 
            // txtProjectNumber
            // 
            this.txtProjectNumber.Cue = "Type {0}";
            this.txtProjectNumber.Editable = true;
            this.txtProjectNumber.Font = new Font("Segoe UI", 12F);
            this.txtProjectNumber.ForeColor = SystemColors.GrayText;
            this.txtProjectNumber.Location = new Point(72, 270);
            this.txtProjectNumber.Name = "txtProjectNumber";
            this.txtProjectNumber.Size = new Size(178, 29);
            this.txtProjectNumber.TabIndex = 17;
            this.txtProjectNumber.TextChanged += new EventHandler(this.OnTxtProjectNumberTextChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new Point(69, 249);
            this.lblType.Margin = new Padding(3, 18, 0, 0);
            this.lblType.MaximumSize = new Size(454, 0);
            this.lblType.Name = "lblType";
            this.lblType.Size = new Size(33, 15);
            this.lblType.TabIndex = 14;
            this.lblType.Text = "Type";
            // 
            // lblInstructionText
            // 
            this.lblInstructionText.Location = new Point(60, 12);
            this.lblInstructionText.Name = "lblInstructionText";
            this.lblInstructionText.Padding = new Padding(8, 0, 0, 18);
            this.lblInstructionText.Size = new Size(632, 60);
            this.lblInstructionText.TabIndex = 0;
            this.lblInstructionText.Text = "Are you sure that you want to permanently delete project “{0}”?";
            // 
            // pnlIcon
            // 
            this.pnlIcon.Controls.Add(this.lblIcon);
            this.pnlIcon.Dock = DockStyle.Left;
            this.pnlIcon.Location = new Point(0, 12);
            this.pnlIcon.Name = "pnlIcon";
            this.pnlIcon.Padding = new Padding(0, 24, 0, 0);
            this.pnlIcon.Size = new Size(60, 329);
            this.pnlIcon.TabIndex = 11;
            // 
            // lblIcon
            // 
            this.lblIcon.Location = new Point(24, 3);
            this.lblIcon.Name = "lblIcon";
            this.lblIcon.Size = new Size(32, 32);
            this.lblIcon.TabIndex = 0;
            // 
            // FormProjectDelete
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(704, 382);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(720, 421);
            this.Name = "FormProjectDelete";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Delete Project";
            this.pnlBottom.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlIcon.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
