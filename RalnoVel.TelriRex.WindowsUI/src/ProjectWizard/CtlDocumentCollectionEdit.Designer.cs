namespace RalnoVel.TelriRex.WindowsUI.ProjectWizard
{
    partial class CtlDocumentCollectionEdit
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
            components = new System.ComponentModel.Container();
            this.txtName = new System.Windows.Forms.TxtTextBox();
            this.lblName = new System.Windows.Forms.LblLabel();
            this.btnDelete = new System.Windows.Forms.BtnButton();
            this.lblFolder = new System.Windows.Forms.LblLabel();
            this.bindDocumentCollection = new System.Windows.Forms.BindingSource(this.components);
            this.ctlFolder = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.rapidSpellAsYouType = new Keyoti.RapidSpell.RapidSpellAsYouType(this.components);
            this.lblImportExistingFiles = new System.Windows.Forms.LblLabel();
            this.chkImportExistingFiles = new System.Windows.Forms.ChkToggle();
            ((System.ComponentModel.ISupportInitialize)(this.bindDocumentCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.Editable = true;
            this.txtName.Font = new System.Drawing.Font("Segoe UI", 12.0F);
            this.txtName.Location = new System.Drawing.Point(222, 3);
            this.txtName.MaxLength = 255;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(400, 29);
            this.txtName.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 12.0F);
            this.lblName.Location = new System.Drawing.Point(2, 6);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(55, 21);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(622, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(29, 29);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.TabStop = false;
            this.toolTip.SetToolTip(this.btnDelete, "Delete document collection");
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblFolder.Location = new System.Drawing.Point(2, 36);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(57, 21);
            this.lblFolder.TabIndex = 3;
            this.lblFolder.Text = "Folder:";
            // 
            // bindDocumentCollection
            // 
            this.bindDocumentCollection.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentCollection);
            // 
            // ctlFolder
            // 
            this.ctlFolder.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlFolder.Location = new System.Drawing.Point(222, 38);
            this.ctlFolder.Name = "ctlFolder";
            this.ctlFolder.Size = new System.Drawing.Size(439, 67);
            this.ctlFolder.TabIndex = 4;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataSource = this.bindDocumentCollection;
            // 
            // rapidSpellAsYouType
            // 
            this.rapidSpellAsYouType.AddMenuText = "Add";
            this.rapidSpellAsYouType.AllowAnyCase = false;
            this.rapidSpellAsYouType.AllowMixedCase = false;
            this.rapidSpellAsYouType.AutoCorrectEnabled = false;
            this.rapidSpellAsYouType.CheckAsYouType = true;
            this.rapidSpellAsYouType.CheckCompoundWords = false;
            this.rapidSpellAsYouType.CheckDisabledTextBoxes = false;
            this.rapidSpellAsYouType.CheckReadOnlyTextBoxes = false;
            this.rapidSpellAsYouType.ConsiderationRange = 500;
            this.rapidSpellAsYouType.ContextMenuStripEnabled = true;
            this.rapidSpellAsYouType.DictFilePath = null;
            this.rapidSpellAsYouType.FindCapitalizedSuggestions = true;
            this.rapidSpellAsYouType.GUILanguage = Keyoti.RapidSpell.LanguageType.ENGLISH;
            this.rapidSpellAsYouType.IgnoreAllMenuText = "Ignore All";
            this.rapidSpellAsYouType.IgnoreCapitalizedWords = false;
            this.rapidSpellAsYouType.IgnoreIncorrectSentenceCapitalization = false;
            this.rapidSpellAsYouType.IgnoreInEnglishLowerCaseI = false;
            this.rapidSpellAsYouType.IgnoreMenuText = "Ignore";
            this.rapidSpellAsYouType.IgnoreURLsAndEmailAddresses = true;
            this.rapidSpellAsYouType.IgnoreWordsWithDigits = true;
            this.rapidSpellAsYouType.IgnoreXML = false;
            this.rapidSpellAsYouType.IncludeUserDictionaryInSuggestions = false;
            this.rapidSpellAsYouType.LanguageParser = Keyoti.RapidSpell.LanguageType.ENGLISH;
            this.rapidSpellAsYouType.LookIntoHyphenatedText = true;
            this.rapidSpellAsYouType.OptionsEnabled = true;
            this.rapidSpellAsYouType.OptionsFileName = "RapidSpell_UserSettings.xml";
            this.rapidSpellAsYouType.OptionsStorageLocation = Keyoti.RapidSpell.Options.UserOptions.StorageType.AppLocalDir;
            this.rapidSpellAsYouType.RemoveDuplicateWordText = "Remove duplicate word";
            this.rapidSpellAsYouType.SeparateHyphenWords = false;
            this.rapidSpellAsYouType.ShowAddMenuOption = true;
            this.rapidSpellAsYouType.ShowCutCopyPasteMenuOnTextBoxBase = true;
            this.rapidSpellAsYouType.ShowSuggestionsContextMenu = true;
            this.rapidSpellAsYouType.ShowSuggestionsWhenTextIsSelected = false;
            this.rapidSpellAsYouType.SuggestionsMethod = Keyoti.RapidSpell.SuggestionsMethodType.HashingSuggestions;
            this.rapidSpellAsYouType.SuggestSplitWords = true;
            this.rapidSpellAsYouType.TextBoxBase = this.txtName;
            this.rapidSpellAsYouType.TextComponent = null;
            this.rapidSpellAsYouType.UnderlineColor = System.Drawing.Color.Red;
            this.rapidSpellAsYouType.UnderlineStyle = Keyoti.RapidSpell.UnderlineStyle.Squiggle;
            this.rapidSpellAsYouType.UpdateAllTextBoxes = true;
            this.rapidSpellAsYouType.UserDictionaryFile = null;
            this.rapidSpellAsYouType.V2Parser = true;
            this.rapidSpellAsYouType.WarnDuplicates = true;
            // 
            // lblImportExistingFiles
            // 
            this.lblImportExistingFiles.AutoSize = true;
            this.lblImportExistingFiles.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblImportExistingFiles.Location = new System.Drawing.Point(2, 110);
            this.lblImportExistingFiles.Name = "lblImportExistingFiles";
            this.lblImportExistingFiles.Size = new System.Drawing.Size(149, 21);
            this.lblImportExistingFiles.TabIndex = 5;
            this.lblImportExistingFiles.Text = "Import existing files:";
            // 
            // chkImportExistingFiles
            // 
            this.chkImportExistingFiles.BackColor = System.Drawing.SystemColors.Control;
            this.chkImportExistingFiles.Location = new System.Drawing.Point(222, 111);
            this.chkImportExistingFiles.Name = "chkImportExistingFiles";
            this.chkImportExistingFiles.Size = new System.Drawing.Size(75, 23);
            this.chkImportExistingFiles.TabIndex = 6;
            this.chkImportExistingFiles.Text = "No";
            this.chkImportExistingFiles.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
            this.chkImportExistingFiles.UseVisualStyleBackColor = false;
            // 
            // CtlDocumentCollectionEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblImportExistingFiles);
            this.Controls.Add(this.chkImportExistingFiles);
            this.Controls.Add(this.ctlFolder);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Name = "CtlDocumentCollectionEdit";
            this.Size = new System.Drawing.Size(700, 140);
            ((System.ComponentModel.ISupportInitialize)(this.bindDocumentCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.LblLabel lblName;
        private System.Windows.Forms.TxtTextBox txtName;
        public System.Windows.Forms.BtnButton btnDelete;
        private System.Windows.Forms.LblLabel lblFolder;
        private Dravidor.Cooperative.WindowsUI.CtlFolderEditor ctlFolder;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private Keyoti.RapidSpell.RapidSpellAsYouType rapidSpellAsYouType;
        private System.Windows.Forms.LblLabel lblImportExistingFiles;
        private System.Windows.Forms.ChkToggle chkImportExistingFiles;
    }
}
