/*
 * A modal dialog that previews one email file and asks the user how to treat it as a possible
 * duplicate. The constructor stores the file path and whether originals are deleted after filing.
 * When shown, the form hides the skip-and-delete choice if originals are kept, then loads the
 * preview. Each of the four buttons records an EmailFilerMode and ends the dialog.
 */
using System;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Asks how to handle an email that may already be filed. The caller reads FilerMode and
    /// DontAskAgain after the dialog closes.
    /// </summary>
    public class FormEmailDuplicate : Dravidor.Windows.Base.FormBase
    {
        private System.ComponentModel.IContainer components = null;

        #region Fields

        /// <summary>
        /// The path handed to the preview control when the form is shown. It stays null if the
        /// parameterless constructor is used.
        /// </summary>
        private string m_fileName;
        /// <summary>
        /// Decides in OnShown whether the skip-and-delete choice is offered.
        /// </summary>
        private bool m_deleteAfterFiling;

        private ChkCheckBox chkDontAskAgain;
        private Panel pnlBottom;
        private BtnButton btnCancel;
        private Panel pnlWindow;
        private Panel pnlFileAnotherCopy;
        private BtnCommandLink btnFileAnotherCopy;
        private Panel pnlSkipAndDelete;
        private BtnCommandLink btnSkipAndDelete;
        private Panel pnlSkipAndKeep;
        private BtnCommandLink btnSkipAndKeep;
        private Panel pnlTop;
        private LblHeadingMed lblInstruction;
        private Panel pnlPreview;
        private CtlPreviewHandler ctlPreviewHandler;

        #endregion

        #region Properties

        /// <summary>
        /// This stays at its default value until a button sets it. Closing the window by its title
        /// bar leaves it unset and gives DialogResult.Cancel.
        /// </summary>
        public EmailFilerMode FilerMode { get; private set; }

        /// <summary>
        /// Reads the checkbox live, so callers should read it after the dialog closes and apply
        /// FilerMode to the remaining duplicates.
        /// </summary>
        public bool DontAskAgain
        {
            get { return chkDontAskAgain.Checked; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves both fields at their defaults. The delete choice is then hidden and the preview
        /// is opened with a null path.
        /// </summary>
        public FormEmailDuplicate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chain to this() builds the controls before the fields are set. This order is fine
        /// because the fields are first read in OnShown.
        /// </summary>
        public FormEmailDuplicate(string fileName, bool deleteAfterFiling)
            : this()
        {
            m_fileName = fileName;
            m_deleteAfterFiling = deleteAfterFiling;
        }

        #endregion

        #region Methods

        #region Overrides

        /// <summary>
        /// Method that runs when form is shown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Hidden when the original is not deleted after filing, so SkipAndDelete cannot be
            // chosen then. This runs on shown, after the designer layout, so it overrides the
            // designer's visible state.
            if (!m_deleteAfterFiling)
                pnlSkipAndDelete.Visible = false;

            // The preview loads after the panel change, so a slow or failing preview still leaves
            // the right choices on screen.
            GeneratePreview();
        }
        #endregion

        #region Generate Preview
        /// <summary>
        /// Generates the preview for the selected file.
        /// </summary>
        private void GeneratePreview()
        {
            try
            {
                ctlPreviewHandler.Open( m_fileName );
            }
            catch(Exception ex)
            {
                // A preview failure is shown to the user but does not close the dialog, so the
                // user can still pick an action without seeing the email.
                FormMessage.ShowError(ex);
            }
        }

        #endregion

        #endregion

        #region Form Events
        
        /// <summary>
        /// Occurs when element is clicked.
        /// </summary>
        private void SkipAndKeep(object sender, EventArgs e)
        {
            // FilerMode is set before DialogResult so the caller sees the matching mode once
            // ShowDialog returns.
            FilerMode = EmailFilerMode.SkipAndKeepDuplicates;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Occurs when element is clicked.
        /// </summary>
        private void SkipAndDelete(object sender, EventArgs e)
        {
            // Only reachable when m_deleteAfterFiling was true, since its panel is otherwise
            // hidden.
            FilerMode = EmailFilerMode.SkipAndDeleteDuplicates;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Occurs when element is clicked.
        /// </summary>
        private void FileAnotherCopy(object sender, EventArgs e)
        {
            FilerMode = EmailFilerMode.FileDuplicates;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Occurs when element is clicked.
        /// </summary>
        private void Cancel(object sender, EventArgs e)
        {
            FilerMode = EmailFilerMode.Cancel;

            // Cancel is the only choice that returns DialogResult.Cancel. The other three return
            // OK and differ only by FilerMode.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer container only when called from Dispose() rather than a finalizer,
        /// and only if it was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The Top-docked panels stack in reverse of the order they are added. pnlTop sits at y 0,
        /// then keep at 41, delete at 102 and another copy at 163. The preview fills the rest.
        /// Hiding pnlSkipAndDelete moves the later panels up by 61.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkDontAskAgain = new ChkCheckBox();
            this.pnlBottom = new Panel();
            this.btnCancel = new BtnButton();
            this.pnlWindow = new Panel();
            this.pnlPreview = new Panel();
            this.ctlPreviewHandler = new CtlPreviewHandler();
            this.pnlFileAnotherCopy = new Panel();
            this.btnFileAnotherCopy = new BtnCommandLink();
            this.pnlSkipAndDelete = new Panel();
            this.btnSkipAndDelete = new BtnCommandLink();
            this.pnlSkipAndKeep = new Panel();
            this.btnSkipAndKeep = new BtnCommandLink();
            this.pnlTop = new Panel();
            this.lblInstruction = new LblHeadingMed();
            this.pnlBottom.SuspendLayout();
            this.pnlWindow.SuspendLayout();
            this.pnlPreview.SuspendLayout();
            this.pnlFileAnotherCopy.SuspendLayout();
            this.pnlSkipAndDelete.SuspendLayout();
            this.pnlSkipAndKeep.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkDontAskAgain
            // 
            this.chkDontAskAgain.AutoSize = true;
            this.chkDontAskAgain.Location = new System.Drawing.Point(12, 9);
            this.chkDontAskAgain.Name = "chkDontAskAgain";
            this.chkDontAskAgain.Size = new System.Drawing.Size(190, 19);
            this.chkDontAskAgain.TabIndex = 8;
            this.chkDontAskAgain.Text = "Do this for all duplicate emails";
            this.chkDontAskAgain.UseVisualStyleBackColor = true;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.chkDontAskAgain);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 640);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(964, 41);
            this.pnlBottom.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(877, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.Cancel);
            // 
            // pnlWindow
            // 
            this.pnlWindow.BackColor = System.Drawing.SystemColors.Window;
            this.pnlWindow.Controls.Add(this.pnlPreview);
            this.pnlWindow.Controls.Add(this.pnlFileAnotherCopy);
            this.pnlWindow.Controls.Add(this.pnlSkipAndDelete);
            this.pnlWindow.Controls.Add(this.pnlSkipAndKeep);
            this.pnlWindow.Controls.Add(this.pnlTop);
            this.pnlWindow.Dock = DockStyle.Fill;
            this.pnlWindow.Location = new System.Drawing.Point(0, 0);
            this.pnlWindow.Name = "pnlWindow";
            this.pnlWindow.Size = new System.Drawing.Size(964, 640);
            this.pnlWindow.TabIndex = 0;
            // 
            // pnlPreview
            // 
            this.pnlPreview.Controls.Add(this.ctlPreviewHandler);
            this.pnlPreview.Dock = DockStyle.Fill;
            this.pnlPreview.Location = new System.Drawing.Point(0, 224);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Padding = new Padding(12, 6, 12, 6);
            this.pnlPreview.Size = new System.Drawing.Size(964, 416);
            this.pnlPreview.TabIndex = 4;
            // 
            // ctlPreviewHandler
            // 
            this.ctlPreviewHandler.Dock = DockStyle.Fill;
            this.ctlPreviewHandler.Location = new System.Drawing.Point(12, 6);
            this.ctlPreviewHandler.Name = "ctlPreviewHandler";
            this.ctlPreviewHandler.Size = new System.Drawing.Size(940, 404);
            this.ctlPreviewHandler.TabIndex = 0;
            // 
            // pnlFileAnotherCopy
            // 
            this.pnlFileAnotherCopy.Controls.Add(this.btnFileAnotherCopy);
            this.pnlFileAnotherCopy.Dock = DockStyle.Top;
            this.pnlFileAnotherCopy.Location = new System.Drawing.Point(0, 163);
            this.pnlFileAnotherCopy.Name = "pnlFileAnotherCopy";
            this.pnlFileAnotherCopy.Size = new System.Drawing.Size(964, 61);
            this.pnlFileAnotherCopy.TabIndex = 3;
            // 
            // btnFileAnotherCopy
            // 
            this.btnFileAnotherCopy.BackColor = System.Drawing.SystemColors.Control;
            this.btnFileAnotherCopy.Location = new System.Drawing.Point(12, 6);
            this.btnFileAnotherCopy.Name = "btnFileAnotherCopy";
            this.btnFileAnotherCopy.Size = new System.Drawing.Size(400, 55);
            this.btnFileAnotherCopy.TabIndex = 9;
            this.btnFileAnotherCopy.Text = "File another copy of this email";
            this.btnFileAnotherCopy.UseVisualStyleBackColor = false;
            this.btnFileAnotherCopy.Click += new EventHandler(this.FileAnotherCopy);
            // 
            // pnlSkipAndDelete
            // 
            this.pnlSkipAndDelete.Controls.Add(this.btnSkipAndDelete);
            this.pnlSkipAndDelete.Dock = DockStyle.Top;
            this.pnlSkipAndDelete.Location = new System.Drawing.Point(0, 102);
            this.pnlSkipAndDelete.Name = "pnlSkipAndDelete";
            this.pnlSkipAndDelete.Size = new System.Drawing.Size(964, 61);
            this.pnlSkipAndDelete.TabIndex = 2;
            // 
            // btnSkipAndDelete
            // 
            this.btnSkipAndDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnSkipAndDelete.Location = new System.Drawing.Point(12, 6);
            this.btnSkipAndDelete.Name = "btnSkipAndDelete";
            this.btnSkipAndDelete.Size = new System.Drawing.Size(400, 55);
            this.btnSkipAndDelete.TabIndex = 8;
            this.btnSkipAndDelete.Text = "Skip this email and delete original item";
            this.btnSkipAndDelete.UseVisualStyleBackColor = false;
            this.btnSkipAndDelete.Click += new EventHandler(this.SkipAndDelete);
            // 
            // pnlSkipAndKeep
            // 
            this.pnlSkipAndKeep.Controls.Add(this.btnSkipAndKeep);
            this.pnlSkipAndKeep.Dock = DockStyle.Top;
            this.pnlSkipAndKeep.Location = new System.Drawing.Point(0, 41);
            this.pnlSkipAndKeep.Name = "pnlSkipAndKeep";
            this.pnlSkipAndKeep.Size = new System.Drawing.Size(964, 61);
            this.pnlSkipAndKeep.TabIndex = 1;
            // 
            // btnSkipAndKeep
            // 
            this.btnSkipAndKeep.BackColor = System.Drawing.SystemColors.Control;
            this.btnSkipAndKeep.Location = new System.Drawing.Point(12, 6);
            this.btnSkipAndKeep.Name = "btnSkipAndKeep";
            this.btnSkipAndKeep.Size = new System.Drawing.Size(400, 55);
            this.btnSkipAndKeep.TabIndex = 7;
            this.btnSkipAndKeep.Text = "Skip this email and keep original item";
            this.btnSkipAndKeep.UseVisualStyleBackColor = false;
            this.btnSkipAndKeep.Click += new EventHandler(this.SkipAndKeep);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblInstruction);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(964, 41);
            this.pnlTop.TabIndex = 0;
            // 
            // lblInstruction
            // 
            this.lblInstruction.AutoSize = true;
            this.lblInstruction.Location = new System.Drawing.Point(8, 9);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(407, 21);
            this.lblInstruction.TabIndex = 0;
            this.lblInstruction.Text = "This email may have already been filed in this email box";
            // 
            // FormEmailDuplicate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.Controls.Add(this.pnlWindow);
            this.Controls.Add(this.pnlBottom);
            this.MinimizeBox = false;
            this.Name = "FormEmailDuplicate";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Duplicate Email";
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlWindow.ResumeLayout(false);
            this.pnlPreview.ResumeLayout(false);
            this.pnlFileAnotherCopy.ResumeLayout(false);
            this.pnlSkipAndDelete.ResumeLayout(false);
            this.pnlSkipAndKeep.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
