/*
 * Shows a fixed-size dialog that asks whether to import document data from CSV, XLS or XLSX files.
 * It lists each document property beside the spreadsheet column names it accepts, and lets the
 * user edit the separators used to split titles. The constructor fills the separator box from the
 * shared document setting, and the caller reads the edited list back through SplitTitlesBy after
 * the dialog closes. Both buttons first store the "don't show this again" choice, then set Yes or
 * No and close.
 */
using System;
using CheckBox = System.Windows.Forms.CheckBox;
using TextBox = System.Windows.Forms.TextBox;
using Label = System.Windows.Forms.Label;
using System.Windows.Forms;
// ReSharper disable AssignNullToNotNullAttribute

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDocumentCsvDataFileMessage : Dravidor.Windows.Base.FormBase
    {
        private LblLabel lblNumber;
        private LblHeadingMed lblACsvFile;
        private LblLabel lblCategory;
        private LblLabel lblTitle1;
        private LblLabel lblTitle2;
        private LblLabel lblTitle3;
        private LblLabel lblTitle4;
        private LblLabel lblTitle;
        private LblLabel lblNumberOr;
        private LblLabel lblNotes;
        private LblLabel lblRevisionCode;
        private LblLabel lblRevisionDescription;
        private LblLabel lblRevisionDate;
        private LblLabel lblRevisionStatus;
        private LblLabel lblRevisionNotes;
        private LblLabel lblTitle1Or;
        private LblLabel lblTitle2Or;
        private LblLabel lblTitle3Or;
        private LblLabel lblTitle4Or;
        private LblLabel lblTitleOr;
        private LblLabel lblRevisionCodeOr;
        private LblLabel lblRevisionDescriptionOr;
        private LblLabel lblRevisionDateOr;
        private LblLabel lblRevisionStatusOr;
        private LblLabel lblRevisionNotesOr;
        private LblLabel lblDataMay;
        protected Panel pnlOKCancelApply;
        private BtnButton btnYes;
        private BtnButton btnNo;
        private LblHeadingSml lblAlternative;
        private LblHeadingSml lblProperty;
        private LblLabel lblNotesOr;
        private LblLabel lblCaseSensitive;
        private LblLabel lblFileNameOr;
        private LblLabel lblFileName;
        private ChkCheckBox chkDontShowThisAgain;
        private LblLabel lblAlternativeNumberOr;
        private LblLabel lblAlternativeNumber;
        private LblLabel lblSplitTitlesBy;
        private TxtTextBox txtSplitTitlesBy;

        // ReSharper restore AssignNullToNotNullAttribute

        #region Constructors

        public FormDocumentCsvDataFileMessage()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates the text box; it replaces the
            // designer's default separator text with the current shared setting, one separator per
            // line.
            txtSplitTitlesBy.Lines = TelriRex.DocumentManagement.Document.SplitTitlesBy;
        }

        #endregion

        #region Properties

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // With the import button focused on show, pressing Enter chooses Yes.
            btnYes.Focus();
        }

        public override string HelpKeyword => "multiple-documents-editor";

        #endregion

        #region Methods

        private void Yes(object sender, System.EventArgs e)
        {
            SaveDontShowThisAgain();
            // The preference is stored before the result is set, so it is kept whichever button
            // ends the dialog.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void No(object sender, System.EventArgs e)
        {
            // Clicking btnNo, or pressing Escape since it is the CancelButton, first gives the
            // form the button's own Cancel result; this handler then replaces it with No, so the
            // caller sees No rather than Cancel.
            SaveDontShowThisAgain();
            DialogResult = DialogResult.No;
            Close();
        }

        private void SaveDontShowThisAgain()
        {
            // An unticked box leaves the setting untouched, so this form never turns the prompt
            // back on.
            if (!chkDontShowThisAgain.Checked)
                return;

            // Errors while saving are only dumped, so a settings failure never stops the dialog
            // from returning its answer.
            try
            {
                var settings = Properties.UISettings.Instance;
                settings.PromptToImportDocumentData = false;
                settings.Save();
            }
            catch (System.Exception ex)
            {
                ex.Dump();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the text box lines as the user left them. This form never writes them back to
        /// the shared setting, so the caller decides whether to use or store them.
        /// </summary>
        public string[] SplitTitlesBy => txtSplitTitlesBy.Lines;

        #endregion

        #region FormDocumentCsvDataFileMessage windows form code

        #region Windows Form Designer generated code
        // ReSharper disable CommentTypo
        // ReSharper disable ArrangeAccessorOwnerBody

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        #endregion Windows Form Designer generated code

        // ReSharper restore CommentTypo
        // ReSharper restore ArrangeAccessorOwnerBody
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblNumber = new LblLabel();
            lblACsvFile = new LblHeadingMed();
            lblCategory = new LblLabel();
            lblTitle1 = new LblLabel();
            lblTitle2 = new LblLabel();
            lblTitle3 = new LblLabel();
            lblTitle4 = new LblLabel();
            lblTitle = new LblLabel();
            lblNumberOr = new LblLabel();
            lblNotes = new LblLabel();
            lblRevisionCode = new LblLabel();
            lblRevisionDescription = new LblLabel();
            lblRevisionDate = new LblLabel();
            lblRevisionStatus = new LblLabel();
            lblRevisionNotes = new LblLabel();
            lblTitle1Or = new LblLabel();
            lblTitle2Or = new LblLabel();
            lblTitle3Or = new LblLabel();
            lblTitle4Or = new LblLabel();
            lblTitleOr = new LblLabel();
            lblRevisionCodeOr = new LblLabel();
            lblRevisionDescriptionOr = new LblLabel();
            lblRevisionDateOr = new LblLabel();
            lblRevisionStatusOr = new LblLabel();
            lblRevisionNotesOr = new LblLabel();
            lblDataMay = new LblLabel();
            pnlOKCancelApply = new Panel();
            chkDontShowThisAgain = new ChkCheckBox();
            btnYes = new BtnButton();
            btnNo = new BtnButton();
            lblAlternative = new LblHeadingSml();
            lblProperty = new LblHeadingSml();
            lblNotesOr = new LblLabel();
            lblCaseSensitive = new LblLabel();
            lblFileNameOr = new LblLabel();
            lblFileName = new LblLabel();
            lblAlternativeNumberOr = new LblLabel();
            lblAlternativeNumber = new LblLabel();
            lblSplitTitlesBy = new LblLabel();
            txtSplitTitlesBy = new TxtTextBox();
            var lblSpacerOK = new LblLabel();
            pnlOKCancelApply.SuspendLayout();
            SuspendLayout();

            //-------------------
            // lblSpacerOK
            //-------------------
            lblSpacerOK.Dock = DockStyle.Right;
            lblSpacerOK.Location = new System.Drawing.Point(701, 6);
            lblSpacerOK.MaximumSize = new System.Drawing.Size(6, 0);
            lblSpacerOK.Name = "lblSpacerOK";
            lblSpacerOK.Size = new System.Drawing.Size(6, 23);
            lblSpacerOK.TabIndex = 11;

            lblNumber.AutoSize = true;
            lblNumber.Location = new System.Drawing.Point(9, 132);
            lblNumber.Margin = new Padding(3, 6, 3, 0);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new System.Drawing.Size(106, 15);
            lblNumber.TabIndex = 1;
            lblNumber.Text = "Number (required)\r\n";

            lblACsvFile.AutoSize = true;
            lblACsvFile.Location = new System.Drawing.Point(8, 9);
            lblACsvFile.Name = "lblACsvFile";
            lblACsvFile.Size = new System.Drawing.Size(526, 21);
            lblACsvFile.TabIndex = 0;
            lblACsvFile.Text = @"Do you want to import data from one or more CSV, XLS or XLSX files now?";
            //-------------------
            // lblCategory
            //-------------------
            lblCategory.AutoSize = true;
            lblCategory.Location = new System.Drawing.Point(9, 174);
            lblCategory.Margin = new Padding(3, 6, 3, 0);
            lblCategory.Name = "lblCategory";
            lblCategory.Size = new System.Drawing.Size(55, 15);
            lblCategory.TabIndex = 5;
            lblCategory.Text = @"Category";
            //-------------------
            // lblTitle1
            //-------------------
            lblTitle1.AutoSize = true;
            lblTitle1.Location = new System.Drawing.Point(9, 195);
            lblTitle1.Margin = new Padding(3, 6, 3, 0);
            lblTitle1.Name = "lblTitle1";
            lblTitle1.Size = new System.Drawing.Size(39, 15);
            lblTitle1.TabIndex = 10;
            lblTitle1.Text = @"Title 1";
            //-------------------
            // lblTitle2
            //-------------------
            lblTitle2.AutoSize = true;
            lblTitle2.Location = new System.Drawing.Point(9, 216);
            lblTitle2.Margin = new Padding(3, 6, 3, 0);
            lblTitle2.Name = "lblTitle2";
            lblTitle2.Size = new System.Drawing.Size(39, 15);
            lblTitle2.TabIndex = 12;
            lblTitle2.Text = @"Title 2";
            //-------------------
            // lblTitle3
            //-------------------
            lblTitle3.AutoSize = true;
            lblTitle3.Location = new System.Drawing.Point(9, 237);
            lblTitle3.Margin = new Padding(3, 6, 3, 0);
            lblTitle3.Name = "lblTitle3";
            lblTitle3.Size = new System.Drawing.Size(39, 15);
            lblTitle3.TabIndex = 14;
            lblTitle3.Text = @"Title 3";
            //-------------------
            // lblTitle4
            //-------------------
            lblTitle4.AutoSize = true;
            lblTitle4.Location = new System.Drawing.Point(9, 258);
            lblTitle4.Margin = new Padding(3, 6, 3, 0);
            lblTitle4.Name = "lblTitle4";
            lblTitle4.Size = new System.Drawing.Size(39, 15);
            lblTitle4.TabIndex = 16;
            lblTitle4.Text = @"Title 4";
            //-------------------
            // lblTitle
            //-------------------
            lblTitle.AutoSize = true;
            lblTitle.Location = new System.Drawing.Point(9, 279);
            lblTitle.Margin = new Padding(3, 6, 3, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(30, 15);
            lblTitle.TabIndex = 18;
            lblTitle.Text = @"Title";
            //-------------------
            // lblNumberOr
            //-------------------
            lblNumberOr.AutoSize = true;
            lblNumberOr.ForeColor = System.Drawing.SystemColors.GrayText;
            lblNumberOr.Location = new System.Drawing.Point(150, 132);
            lblNumberOr.Name = "lblNumberOr";
            lblNumberOr.Size = new System.Drawing.Size(585, 15);
            lblNumberOr.TabIndex = 2;
            lblNumberOr.Text = @"Name, Document number, DocumentNumber, DocumentNo, Drawing number, DrawingNumber, DrawingNo";
            //-------------------
            // lblNotes
            //-------------------
            lblNotes.AutoSize = true;
            lblNotes.Location = new System.Drawing.Point(9, 300);
            lblNotes.Margin = new Padding(3, 6, 3, 0);
            lblNotes.Name = "lblNotes";
            lblNotes.Size = new System.Drawing.Size(38, 15);
            lblNotes.TabIndex = 20;
            lblNotes.Text = @"Notes";
            //-------------------
            // lblRevisionCode
            //-------------------
            lblRevisionCode.AutoSize = true;
            lblRevisionCode.Location = new System.Drawing.Point(9, 321);
            lblRevisionCode.Margin = new Padding(3, 6, 3, 0);
            lblRevisionCode.Name = "lblRevisionCode";
            lblRevisionCode.Size = new System.Drawing.Size(80, 15);
            lblRevisionCode.TabIndex = 22;
            lblRevisionCode.Text = @"Revision code";
            //-------------------
            // lblRevisionDescription
            //-------------------
            lblRevisionDescription.AutoSize = true;
            lblRevisionDescription.Location = new System.Drawing.Point(9, 342);
            lblRevisionDescription.Margin = new Padding(3, 6, 3, 0);
            lblRevisionDescription.Name = "lblRevisionDescription";
            lblRevisionDescription.Size = new System.Drawing.Size(113, 15);
            lblRevisionDescription.TabIndex = 24;
            lblRevisionDescription.Text = @"Revision description";
            //-------------------
            // lblRevisionDate
            //-------------------
            lblRevisionDate.AutoSize = true;
            lblRevisionDate.Location = new System.Drawing.Point(9, 363);
            lblRevisionDate.Margin = new Padding(3, 6, 3, 0);
            lblRevisionDate.Name = "lblRevisionDate";
            lblRevisionDate.Size = new System.Drawing.Size(77, 15);
            lblRevisionDate.TabIndex = 26;
            lblRevisionDate.Text = @"Revision date";
            //-------------------
            // lblRevisionStatus
            //-------------------
            lblRevisionStatus.AutoSize = true;
            lblRevisionStatus.Location = new System.Drawing.Point(9, 384);
            lblRevisionStatus.Margin = new Padding(3, 6, 3, 0);
            lblRevisionStatus.Name = "lblRevisionStatus";
            lblRevisionStatus.Size = new System.Drawing.Size(85, 15);
            lblRevisionStatus.TabIndex = 28;
            lblRevisionStatus.Text = @"Revision status";
            //-------------------
            // lblRevisionNotes
            //-------------------
            lblRevisionNotes.AutoSize = true;
            lblRevisionNotes.Location = new System.Drawing.Point(9, 405);
            lblRevisionNotes.Margin = new Padding(3, 6, 3, 0);
            lblRevisionNotes.Name = "lblRevisionNotes";
            lblRevisionNotes.Size = new System.Drawing.Size(83, 15);
            lblRevisionNotes.TabIndex = 30;
            lblRevisionNotes.Text = @"Revision notes";
            //-------------------
            // lblTitle1Or
            //-------------------
            lblTitle1Or.AutoSize = true;
            lblTitle1Or.ForeColor = System.Drawing.SystemColors.GrayText;
            lblTitle1Or.Location = new System.Drawing.Point(150, 195);
            lblTitle1Or.Margin = new Padding(3, 3, 3, 0);
            lblTitle1Or.Name = "lblTitle1Or";
            lblTitle1Or.Size = new System.Drawing.Size(36, 15);
            lblTitle1Or.TabIndex = 11;
            lblTitle1Or.Text = @"Title1";
            //-------------------
            // lblTitle2Or
            //-------------------
            lblTitle2Or.AutoSize = true;
            lblTitle2Or.ForeColor = System.Drawing.SystemColors.GrayText;
            lblTitle2Or.Location = new System.Drawing.Point(150, 216);
            lblTitle2Or.Margin = new Padding(3, 3, 3, 0);
            lblTitle2Or.Name = "lblTitle2Or";
            lblTitle2Or.Size = new System.Drawing.Size(36, 15);
            lblTitle2Or.TabIndex = 13;
            lblTitle2Or.Text = @"Title2";
            //-------------------
            // lblTitle3Or
            //-------------------
            lblTitle3Or.AutoSize = true;
            lblTitle3Or.ForeColor = System.Drawing.SystemColors.GrayText;
            lblTitle3Or.Location = new System.Drawing.Point(150, 237);
            lblTitle3Or.Margin = new Padding(3, 3, 3, 0);
            lblTitle3Or.Name = "lblTitle3Or";
            lblTitle3Or.Size = new System.Drawing.Size(36, 15);
            lblTitle3Or.TabIndex = 15;
            lblTitle3Or.Text = @"Title3";
            //-------------------
            // lblTitle4Or
            //-------------------
            lblTitle4Or.AutoSize = true;
            lblTitle4Or.ForeColor = System.Drawing.SystemColors.GrayText;
            lblTitle4Or.Location = new System.Drawing.Point(150, 258);
            lblTitle4Or.Margin = new Padding(3, 3, 3, 0);
            lblTitle4Or.Name = "lblTitle4Or";
            lblTitle4Or.Size = new System.Drawing.Size(36, 15);
            lblTitle4Or.TabIndex = 17;
            lblTitle4Or.Text = @"Title4";
            //-------------------
            // lblTitleOr
            //-------------------
            lblTitleOr.AutoSize = true;
            lblTitleOr.ForeColor = System.Drawing.SystemColors.GrayText;
            lblTitleOr.Location = new System.Drawing.Point(150, 279);
            lblTitleOr.Margin = new Padding(3, 3, 3, 0);
            lblTitleOr.Name = "lblTitleOr";
            lblTitleOr.Size = new System.Drawing.Size(223, 15);
            lblTitleOr.TabIndex = 19;
            lblTitleOr.Text = @"Titles (optionally split into separate titles)";
            //-------------------
            // lblRevisionCodeOr
            //-------------------
            lblRevisionCodeOr.AutoSize = true;
            lblRevisionCodeOr.ForeColor = System.Drawing.SystemColors.GrayText;
            lblRevisionCodeOr.Location = new System.Drawing.Point(150, 321);
            lblRevisionCodeOr.Margin = new Padding(3, 3, 3, 0);
            lblRevisionCodeOr.Name = "lblRevisionCodeOr";
            lblRevisionCodeOr.Size = new System.Drawing.Size(154, 15);
            lblRevisionCodeOr.TabIndex = 23;
            lblRevisionCodeOr.Text = @"RevisionCode, Rev, Revision";
            //-------------------
            // lblRevisionDescriptionOr
            //-------------------
            lblRevisionDescriptionOr.AutoSize = true;
            lblRevisionDescriptionOr.ForeColor = System.Drawing.SystemColors.GrayText;
            lblRevisionDescriptionOr.Location = new System.Drawing.Point(150, 342);
            lblRevisionDescriptionOr.Margin = new Padding(3, 3, 3, 0);
            lblRevisionDescriptionOr.Name = "lblRevisionDescriptionOr";
            lblRevisionDescriptionOr.Size = new System.Drawing.Size(177, 15);
            lblRevisionDescriptionOr.TabIndex = 25;
            lblRevisionDescriptionOr.Text = @"RevisionDescription, Description";
            //-------------------
            // lblRevisionDateOr
            //-------------------
            lblRevisionDateOr.AutoSize = true;
            lblRevisionDateOr.ForeColor = System.Drawing.SystemColors.GrayText;
            lblRevisionDateOr.Location = new System.Drawing.Point(150, 363);
            lblRevisionDateOr.Margin = new Padding(3, 3, 3, 0);
            lblRevisionDateOr.Name = "lblRevisionDateOr";
            lblRevisionDateOr.Size = new System.Drawing.Size(105, 15);
            lblRevisionDateOr.TabIndex = 27;
            lblRevisionDateOr.Text = @"RevisionDate, Date";
            //-------------------
            // lblRevisionStatusOr
            //-------------------
            lblRevisionStatusOr.AutoSize = true;
            lblRevisionStatusOr.ForeColor = System.Drawing.SystemColors.GrayText;
            lblRevisionStatusOr.Location = new System.Drawing.Point(150, 384);
            lblRevisionStatusOr.Margin = new Padding(3, 3, 3, 0);
            lblRevisionStatusOr.Name = "lblRevisionStatusOr";
            lblRevisionStatusOr.Size = new System.Drawing.Size(217, 15);
            lblRevisionStatusOr.TabIndex = 29;
            lblRevisionStatusOr.Text = @"RevisionStatus, Status, Document status";
            //-------------------
            // lblRevisionNotesOr
            //-------------------
            lblRevisionNotesOr.AutoSize = true;
            lblRevisionNotesOr.ForeColor = System.Drawing.SystemColors.GrayText;
            lblRevisionNotesOr.Location = new System.Drawing.Point(150, 405);
            lblRevisionNotesOr.Margin = new Padding(3, 3, 3, 0);
            lblRevisionNotesOr.Name = "lblRevisionNotesOr";
            lblRevisionNotesOr.Size = new System.Drawing.Size(82, 15);
            lblRevisionNotesOr.TabIndex = 31;
            lblRevisionNotesOr.Text = @"RevisionNotes";
            //-------------------
            // lblDataMay
            //-------------------
            lblDataMay.AutoSize = true;
            lblDataMay.Location = new System.Drawing.Point(9, 48);
            lblDataMay.Margin = new Padding(3, 18, 3, 0);
            lblDataMay.Name = "lblDataMay";
            lblDataMay.Size = new System.Drawing.Size(377, 45);
            lblDataMay.TabIndex = 1;
            lblDataMay.Text = "Data may also be imported or reimported later.\r\n\r\nThe following document properties may be set with a spreadsheet file:\r\n";
            //-------------------
            // pnlOKCancelApply
            //-------------------
            pnlOKCancelApply.BackColor = System.Drawing.SystemColors.Control;
            pnlOKCancelApply.Controls.Add(chkDontShowThisAgain);
            pnlOKCancelApply.Controls.Add(btnYes);
            pnlOKCancelApply.Controls.Add(lblSpacerOK);
            pnlOKCancelApply.Controls.Add(btnNo);
            pnlOKCancelApply.Dock = DockStyle.Bottom;
            pnlOKCancelApply.Location = new System.Drawing.Point(0, 580);
            pnlOKCancelApply.Name = "pnlOKCancelApply";
            pnlOKCancelApply.Padding = new Padding(0, 6, 12, 12);
            pnlOKCancelApply.Size = new System.Drawing.Size(794, 41);
            pnlOKCancelApply.TabIndex = 100;
            //-------------------
            // chkDontShowThisAgain
            //-------------------
            chkDontShowThisAgain.AutoSize = true;
            chkDontShowThisAgain.Location = new System.Drawing.Point(12, 9);
            chkDontShowThisAgain.Name = "chkDontShowThisAgain";
            chkDontShowThisAgain.Size = new System.Drawing.Size(140, 19);
            chkDontShowThisAgain.TabIndex = 10;
            chkDontShowThisAgain.Text = @"&Don't show this again";
            chkDontShowThisAgain.UseVisualStyleBackColor = true;
            //-------------------
            // btnYes
            //-------------------
            btnYes.Dock = DockStyle.Right;
            btnYes.Location = new System.Drawing.Point(551, 6);
            btnYes.Name = "btnYes";
            btnYes.Size = new System.Drawing.Size(150, 23);
            btnYes.TabIndex = 0;
            btnYes.Text = "&Select data file(s)...";
            btnYes.UseVisualStyleBackColor = true;
            btnYes.Click += Yes;
            //-------------------
            // btnNo
            //-------------------
            btnNo.DialogResult = DialogResult.Cancel;
            btnNo.Dock = DockStyle.Right;
            btnNo.Location = new System.Drawing.Point(707, 6);
            btnNo.Name = "btnNo";
            btnNo.Size = new System.Drawing.Size(75, 23);
            btnNo.TabIndex = 1;
            btnNo.Text = "Not now";
            btnNo.UseVisualStyleBackColor = true;
            btnNo.Click += No;
            //-------------------
            // lblAlternative
            //-------------------
            lblAlternative.AutoSize = true;
            lblAlternative.Location = new System.Drawing.Point(150, 111);
            lblAlternative.Name = "lblAlternative";
            lblAlternative.Size = new System.Drawing.Size(146, 15);
            lblAlternative.TabIndex = 2;
            lblAlternative.Text = "Alternative column names";
            //-------------------
            // lblProperty
            //-------------------
            lblProperty.AutoSize = true;
            lblProperty.Location = new System.Drawing.Point(9, 111);
            lblProperty.Margin = new Padding(3, 18, 3, 0);
            lblProperty.Name = "lblProperty";
            lblProperty.Size = new System.Drawing.Size(52, 15);
            lblProperty.TabIndex = 1;
            lblProperty.Text = "Property";
            //-------------------
            // lblNotesOr
            //-------------------
            lblNotesOr.AutoSize = true;
            lblNotesOr.ForeColor = System.Drawing.SystemColors.GrayText;
            lblNotesOr.Location = new System.Drawing.Point(150, 300);
            lblNotesOr.Margin = new Padding(3, 3, 3, 0);
            lblNotesOr.Name = "lblNotesOr";
            lblNotesOr.Size = new System.Drawing.Size(158, 15);
            lblNotesOr.TabIndex = 21;
            lblNotesOr.Text = @"Note, Comments, Comment";
            //-------------------
            // lblCaseSensitive
            //-------------------
            lblCaseSensitive.AutoSize = true;
            lblCaseSensitive.ForeColor = System.Drawing.SystemColors.GrayText;
            lblCaseSensitive.Location = new System.Drawing.Point(9, 453);
            lblCaseSensitive.Margin = new Padding(3, 18, 3, 3);
            lblCaseSensitive.Name = "lblCaseSensitive";
            lblCaseSensitive.Size = new System.Drawing.Size(491, 15);
            lblCaseSensitive.TabIndex = 34;
            lblCaseSensitive.Text = @"Note: Column names must be in the first row of the spreadsheet; they are not case sensitive.";
            //-------------------
            // lblFileNameOr
            //-------------------
            lblFileNameOr.AutoSize = true;
            lblFileNameOr.ForeColor = System.Drawing.SystemColors.GrayText;
            lblFileNameOr.Location = new System.Drawing.Point(150, 426);
            lblFileNameOr.Margin = new Padding(3, 3, 3, 0);
            lblFileNameOr.Name = "lblFileNameOr";
            lblFileNameOr.Size = new System.Drawing.Size(461, 15);
            lblFileNameOr.TabIndex = 33;
            lblFileNameOr.Text = @"FileName, Revision file name, RevisionFileName, Drawing file name, DrawingFileName";
            //-------------------
            // lblFileName
            //-------------------
            lblFileName.AutoSize = true;
            lblFileName.Location = new System.Drawing.Point(9, 426);
            lblFileName.Margin = new Padding(3, 6, 3, 0);
            lblFileName.Name = "lblFileName";
            lblFileName.Size = new System.Drawing.Size(58, 15);
            lblFileName.TabIndex = 32;
            lblFileName.Text = "File name";
            //-------------------
            // lblAlternativeNumberOr
            //-------------------
            lblAlternativeNumberOr.AutoSize = true;
            lblAlternativeNumberOr.ForeColor = System.Drawing.SystemColors.GrayText;
            lblAlternativeNumberOr.Location = new System.Drawing.Point(150, 153);
            lblAlternativeNumberOr.Name = "lblAlternativeNumberOr";
            lblAlternativeNumberOr.Size = new System.Drawing.Size(379, 15);
            lblAlternativeNumberOr.TabIndex = 4;
            lblAlternativeNumberOr.Text = @"Alternative number, AlternativeNumber, Client number, ClientNumber";
            //-------------------
            // lblAlternativeNumber
            //-------------------
            lblAlternativeNumber.AutoSize = true;
            lblAlternativeNumber.Location = new System.Drawing.Point(9, 153);
            lblAlternativeNumber.Margin = new Padding(3, 6, 3, 0);
            lblAlternativeNumber.Name = "lblAlternativeNumber";
            lblAlternativeNumber.Size = new System.Drawing.Size(109, 15);
            lblAlternativeNumber.TabIndex = 3;
            lblAlternativeNumber.Text = "Alternative number";
            //-------------------
            // lblSplitTitlesBy
            //-------------------
            lblSplitTitlesBy.AutoSize = true;
            lblSplitTitlesBy.Location = new System.Drawing.Point(9, 482);
            lblSplitTitlesBy.Margin = new Padding(3, 6, 3, 0);
            lblSplitTitlesBy.Name = "lblSplitTitlesBy";
            lblSplitTitlesBy.Size = new System.Drawing.Size(77, 15);
            lblSplitTitlesBy.TabIndex = 35;
            lblSplitTitlesBy.Text = @"Split titles by:";
            //-------------------
            // txtSplitTitlesBy
            //-------------------
            txtSplitTitlesBy.Editable = true;
            txtSplitTitlesBy.Font = new System.Drawing.Font("Consolas", 9F);
            txtSplitTitlesBy.Location = new System.Drawing.Point(153, 480);
            txtSplitTitlesBy.Multiline = true;
            txtSplitTitlesBy.Name = "txtSplitTitlesBy";
            txtSplitTitlesBy.ScrollBars = ScrollBars.Vertical;
            txtSplitTitlesBy.Size = new System.Drawing.Size(100, 94);
            txtSplitTitlesBy.TabIndex = 40;
            txtSplitTitlesBy.Text = ",\r\n - \r\n|";
            //-------------------
            // FormDocumentCsvDataFileMessage
            //-------------------
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            CancelButton = btnNo;
            ClientSize = new System.Drawing.Size(794, 621);
            Controls.Add(txtSplitTitlesBy);
            Controls.Add(lblAlternativeNumberOr);
            Controls.Add(lblAlternativeNumber);
            Controls.Add(lblFileNameOr);
            Controls.Add(lblFileName);
            Controls.Add(lblCaseSensitive);
            Controls.Add(lblNotesOr);
            Controls.Add(lblAlternative);
            Controls.Add(lblProperty);
            Controls.Add(pnlOKCancelApply);
            Controls.Add(lblDataMay);
            Controls.Add(lblRevisionNotesOr);
            Controls.Add(lblRevisionStatusOr);
            Controls.Add(lblRevisionDateOr);
            Controls.Add(lblRevisionDescriptionOr);
            Controls.Add(lblRevisionCodeOr);
            Controls.Add(lblTitleOr);
            Controls.Add(lblTitle4Or);
            Controls.Add(lblTitle3Or);
            Controls.Add(lblTitle2Or);
            Controls.Add(lblTitle1Or);
            Controls.Add(lblRevisionNotes);
            Controls.Add(lblRevisionStatus);
            Controls.Add(lblRevisionDate);
            Controls.Add(lblRevisionDescription);
            Controls.Add(lblRevisionCode);
            Controls.Add(lblNotes);
            Controls.Add(lblTitle);
            Controls.Add(lblTitle4);
            Controls.Add(lblTitle3);
            Controls.Add(lblTitle2);
            Controls.Add(lblTitle1);
            Controls.Add(lblNumberOr);
            Controls.Add(lblCategory);
            Controls.Add(lblACsvFile);
            Controls.Add(lblNumber);
            Controls.Add(lblSplitTitlesBy);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormDocumentCsvDataFileMessage";
            StartPosition = FormStartPosition.CenterParent;
            Text = @"Import Data From Spreadsheets";
            pnlOKCancelApply.ResumeLayout(false);
            pnlOKCancelApply.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Windows Form Designer generated code

        #endregion
    }
}
