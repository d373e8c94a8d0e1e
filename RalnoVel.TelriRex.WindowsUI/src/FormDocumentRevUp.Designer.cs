namespace RalnoVel.TelriRex.WindowsUI {
    partial class FormDocumentRevUp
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
            this.components = new System.ComponentModel.Container();
            this.pnlTabs = new System.Windows.Forms.Panel();
            this.tabs = new System.Windows.Forms.TabControl();
            this.tabOptions = new System.Windows.Forms.TabPage();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.pnlOptionsFill = new System.Windows.Forms.Panel();
            this.txtNotes = new System.Windows.Forms.TxtTextBox();
            this.pnlOptionsTop = new System.Windows.Forms.Panel();
            this.txtFilePath = new System.Windows.Forms.TxtTextBox();
            this.txtNewRevisionCode = new System.Windows.Forms.TxtTextBox();
            this.txtDescription = new System.Windows.Forms.TxtTextBox();
            this.cboRevUpType = new System.Windows.Forms.CboComboBox();
            this.lblStatus = new System.Windows.Forms.LblLabel();
            this.lblSupersede = new System.Windows.Forms.LblLabel();
            this.chkSupersede = new System.Windows.Forms.ChkToggle();
            this.cboStatus = new RalnoVel.TelriRex.WindowsUI.CboRapidSpell();
            this.lblSaveAsPdf = new System.Windows.Forms.LblLabel();
            this.chkSaveAsPdf = new System.Windows.Forms.ChkToggle();
            this.tabOperators = new System.Windows.Forms.TabPage();
            this.pnlOperators = new System.Windows.Forms.Panel();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.bindObject = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.rapidSpellAsYouType = new Keyoti.RapidSpell.RapidSpellAsYouType(this.components);
            this.lblNotes = new System.Windows.Forms.LblLabel();
            this.lblRevUpTo = new System.Windows.Forms.LblLabel();
            this.lblDescription = new System.Windows.Forms.LblLabel();
            this.lblLabel1 = new System.Windows.Forms.LblLabel();
            this.lblLabel2 = new System.Windows.Forms.LblLabel();
            this.pnlMain.SuspendLayout();
            this.pnlTabs.SuspendLayout();
            this.tabs.SuspendLayout();
            this.tabOptions.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.pnlOptionsFill.SuspendLayout();
            this.pnlOptionsTop.SuspendLayout();
            this.tabOperators.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlTabs);
            this.pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            // 
            // lblRevUpTo
            // 
            this.lblRevUpTo.AutoSize = true;
            this.lblRevUpTo.Location = new System.Drawing.Point(3, 9);
            this.lblRevUpTo.Name = "lblRevUpTo";
            this.lblRevUpTo.Size = new System.Drawing.Size(60, 15);
            this.lblRevUpTo.TabIndex = 0;
            this.lblRevUpTo.Text = "Rev up to:";
            // 
            // lblLabel1
            // 
            this.lblLabel1.AutoSize = true;
            this.lblLabel1.Location = new System.Drawing.Point(3, 38);
            this.lblLabel1.Name = "lblLabel1";
            this.lblLabel1.Size = new System.Drawing.Size(107, 15);
            this.lblLabel1.TabIndex = 2;
            this.lblLabel1.Text = "New revision code:";
            // 
            // lblLabel2
            // 
            this.lblLabel2.AutoSize = true;
            this.lblLabel2.Location = new System.Drawing.Point(3, 67);
            this.lblLabel2.Name = "lblLabel2";
            this.lblLabel2.Size = new System.Drawing.Size(80, 15);
            this.lblLabel2.TabIndex = 4;
            this.lblLabel2.Text = "New file path:";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 111);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(70, 15);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "Description:";
            // 
            // pnlTabs
            // 
            this.pnlTabs.Controls.Add(this.tabs);
            this.pnlTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabs.Location = new System.Drawing.Point(0, 0);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Padding = new System.Windows.Forms.Padding(12, 12, 10, 5);
            this.pnlTabs.Size = new System.Drawing.Size(784, 526);
            this.pnlTabs.TabIndex = 0;
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabOptions);
            this.tabs.Controls.Add(this.tabOperators);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(12, 12);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(762, 509);
            this.tabs.TabIndex = 10;
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.pnlOptions);
            this.tabOptions.Location = new System.Drawing.Point(4, 24);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.Size = new System.Drawing.Size(754, 481);
            this.tabOptions.TabIndex = 0;
            this.tabOptions.Text = "Options";
            this.tabOptions.UseVisualStyleBackColor = true;
            // 
            // pnlOptions
            // 
            this.pnlOptions.Controls.Add(this.pnlOptionsFill);
            this.pnlOptions.Controls.Add(this.pnlOptionsTop);
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 0);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(754, 481);
            this.pnlOptions.TabIndex = 0;
            // 
            // pnlOptionsFill
            // 
            this.pnlOptionsFill.Controls.Add(this.txtNotes);
            this.pnlOptionsFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptionsFill.Location = new System.Drawing.Point(0, 242);
            this.pnlOptionsFill.Name = "pnlOptionsFill";
            this.pnlOptionsFill.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.pnlOptionsFill.Size = new System.Drawing.Size(754, 239);
            this.pnlOptionsFill.TabIndex = 1;
            // 
            // txtNotes
            // 
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Editable = true;
            this.txtNotes.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtNotes.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtNotes.Location = new System.Drawing.Point(6, 0);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(742, 233);
            this.txtNotes.TabIndex = 0;
            // 
            // pnlOptionsTop
            // 
            this.pnlOptionsTop.Controls.Add(this.lblNotes);
            this.pnlOptionsTop.Controls.Add(this.txtFilePath);
            this.pnlOptionsTop.Controls.Add(this.lblLabel2);
            this.pnlOptionsTop.Controls.Add(this.txtNewRevisionCode);
            this.pnlOptionsTop.Controls.Add(this.lblLabel1);
            this.pnlOptionsTop.Controls.Add(this.lblDescription);
            this.pnlOptionsTop.Controls.Add(this.txtDescription);
            this.pnlOptionsTop.Controls.Add(this.cboRevUpType);
            this.pnlOptionsTop.Controls.Add(this.lblStatus);
            this.pnlOptionsTop.Controls.Add(this.lblSupersede);
            this.pnlOptionsTop.Controls.Add(this.lblRevUpTo);
            this.pnlOptionsTop.Controls.Add(this.chkSupersede);
            this.pnlOptionsTop.Controls.Add(this.cboStatus);
            this.pnlOptionsTop.Controls.Add(this.lblSaveAsPdf);
            this.pnlOptionsTop.Controls.Add(this.chkSaveAsPdf);
            this.pnlOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.pnlOptionsTop.Name = "pnlOptionsTop";
            this.pnlOptionsTop.Size = new System.Drawing.Size(754, 242);
            this.pnlOptionsTop.TabIndex = 0;
            // 
            // txtFilePath
            // 
            this.txtFilePath.Editable = false;
            this.txtFilePath.Location = new System.Drawing.Point(150, 64);
            this.txtFilePath.MaxLength = 255;
            this.txtFilePath.Multiline = true;
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(400, 38);
            this.txtFilePath.TabIndex = 5;
            // 
            // txtNewRevisionCode
            // 
            this.txtNewRevisionCode.Editable = false;
            this.txtNewRevisionCode.Location = new System.Drawing.Point(150, 35);
            this.txtNewRevisionCode.MaxLength = 255;
            this.txtNewRevisionCode.Name = "txtNewRevisionCode";
            this.txtNewRevisionCode.ReadOnly = true;
            this.txtNewRevisionCode.Size = new System.Drawing.Size(230, 23);
            this.txtNewRevisionCode.TabIndex = 3;
            // 
            // txtDescription
            // 
            this.txtDescription.Editable = true;
            this.txtDescription.Location = new System.Drawing.Point(150, 108);
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(400, 23);
            this.txtDescription.TabIndex = 7;
            // 
            // cboRevUpType
            // 
            this.cboRevUpType.DisplayMember = "Display";
            this.cboRevUpType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRevUpType.FormattingEnabled = true;
            this.cboRevUpType.Location = new System.Drawing.Point(150, 6);
            this.cboRevUpType.MaxLength = 20;
            this.cboRevUpType.Name = "cboRevUpType";
            this.cboRevUpType.Size = new System.Drawing.Size(230, 23);
            this.cboRevUpType.TabIndex = 1;
            this.cboRevUpType.ValueMember = "Value";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(3, 140);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(42, 15);
            this.lblStatus.TabIndex = 8;
            this.lblStatus.Text = "Status:";
            // 
            // lblSupersede
            // 
            this.lblSupersede.AutoSize = true;
            this.lblSupersede.Location = new System.Drawing.Point(3, 199);
            this.lblSupersede.Name = "lblSupersede";
            this.lblSupersede.Size = new System.Drawing.Size(103, 15);
            this.lblSupersede.TabIndex = 12;
            this.lblSupersede.Text = "Supersede old file:";
            // 
            // chkSupersede
            // 
            this.chkSupersede.BackColor = System.Drawing.SystemColors.Control;
            this.chkSupersede.Location = new System.Drawing.Point(150, 195);
            this.chkSupersede.Name = "chkSupersede";
            this.chkSupersede.Size = new System.Drawing.Size(75, 23);
            this.chkSupersede.TabIndex = 13;
            this.chkSupersede.Text = "No";
            this.chkSupersede.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
            this.chkSupersede.UseVisualStyleBackColor = false;
            // 
            // cboStatus
            // 
            this.cboStatus.FormattingEnabled = true;
            this.cboStatus.Location = new System.Drawing.Point(150, 137);
            this.cboStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Size = new System.Drawing.Size(400, 23);
            this.cboStatus.TabIndex = 9;
            // 
            // lblSaveAsPdf
            // 
            this.lblSaveAsPdf.AutoSize = true;
            this.lblSaveAsPdf.Location = new System.Drawing.Point(3, 170);
            this.lblSaveAsPdf.Name = "lblSaveAsPdf";
            this.lblSaveAsPdf.Size = new System.Drawing.Size(72, 15);
            this.lblSaveAsPdf.TabIndex = 10;
            this.lblSaveAsPdf.Text = "Save as PDF:";
            // 
            // chkSaveAsPdf
            // 
            this.chkSaveAsPdf.BackColor = System.Drawing.SystemColors.Control;
            this.chkSaveAsPdf.Location = new System.Drawing.Point(150, 166);
            this.chkSaveAsPdf.Name = "chkSaveAsPdf";
            this.chkSaveAsPdf.Size = new System.Drawing.Size(75, 23);
            this.chkSaveAsPdf.TabIndex = 11;
            this.chkSaveAsPdf.Text = "No";
            this.chkSaveAsPdf.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
            this.chkSaveAsPdf.UseVisualStyleBackColor = false;
            // 
            // tabOperators
            // 
            this.tabOperators.Controls.Add(this.pnlOperators);
            this.tabOperators.Location = new System.Drawing.Point(4, 24);
            this.tabOperators.Name = "tabOperators";
            this.tabOperators.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabOperators.Size = new System.Drawing.Size(594, 361);
            this.tabOperators.TabIndex = 1;
            this.tabOperators.Text = "Operators";
            this.tabOperators.UseVisualStyleBackColor = true;
            // 
            // pnlOperators
            // 
            this.pnlOperators.AutoScroll = true;
            this.pnlOperators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOperators.Location = new System.Drawing.Point(0, 2);
            this.pnlOperators.Name = "pnlOperators";
            this.pnlOperators.Size = new System.Drawing.Size(592, 358);
            this.pnlOperators.TabIndex = 0;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataSource = this.bindObject;
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.DocumentManagement.DocumentRevUpManager);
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
            this.rapidSpellAsYouType.OptionsStorageLocation = Keyoti.RapidSpell.Options.UserOptions.StorageType.IsolatedStorage;
            this.rapidSpellAsYouType.RemoveDuplicateWordText = "Remove duplicate word";
            this.rapidSpellAsYouType.SeparateHyphenWords = false;
            this.rapidSpellAsYouType.ShowAddMenuOption = true;
            this.rapidSpellAsYouType.ShowCutCopyPasteMenuOnTextBoxBase = true;
            this.rapidSpellAsYouType.ShowSuggestionsContextMenu = true;
            this.rapidSpellAsYouType.ShowSuggestionsWhenTextIsSelected = false;
            this.rapidSpellAsYouType.SuggestionsMethod = Keyoti.RapidSpell.SuggestionsMethodType.HashingSuggestions;
            this.rapidSpellAsYouType.SuggestSplitWords = true;
            this.rapidSpellAsYouType.TextBoxBase = null;
            this.rapidSpellAsYouType.TextComponent = null;
            this.rapidSpellAsYouType.UnderlineColor = System.Drawing.Color.Red;
            this.rapidSpellAsYouType.UnderlineStyle = Keyoti.RapidSpell.UnderlineStyle.Wavy;
            this.rapidSpellAsYouType.UpdateAllTextBoxes = true;
            this.rapidSpellAsYouType.UserDictionaryFile = null;
            this.rapidSpellAsYouType.V2Parser = true;
            this.rapidSpellAsYouType.WarnDuplicates = true;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(3, 224);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(41, 15);
            this.lblNotes.TabIndex = 14;
            this.lblNotes.Text = "Notes:";
            // 
            // FormDocumentRevUp
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormDocumentRevUp";
            this.Text = "Rev Up This Document";
            this.pnlMain.ResumeLayout(false);
            this.pnlTabs.ResumeLayout(false);
            this.tabs.ResumeLayout(false);
            this.tabOptions.ResumeLayout(false);
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptionsFill.ResumeLayout(false);
            this.pnlOptionsFill.PerformLayout();
            this.pnlOptionsTop.ResumeLayout(false);
            this.pnlOptionsTop.PerformLayout();
            this.tabOperators.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTabs;
        private System.Windows.Forms.TabControl tabs;
        private System.Windows.Forms.TabPage tabOptions;
        private System.Windows.Forms.CboComboBox cboRevUpType;
        private CboRapidSpell cboStatus;
        private System.Windows.Forms.LblLabel lblStatus;
        private System.Windows.Forms.TabPage tabOperators;
        private System.Windows.Forms.LblLabel lblSupersede;
        private System.Windows.Forms.ChkToggle chkSupersede;
        private System.Windows.Forms.LblLabel lblSaveAsPdf;
        private System.Windows.Forms.ChkToggle chkSaveAsPdf;
        private System.Windows.Forms.Panel pnlOptionsTop;
        private System.Windows.Forms.TxtTextBox txtNotes;
        private System.Windows.Forms.Panel pnlOptions;
        private System.Windows.Forms.Panel pnlOptionsFill;
        private System.Windows.Forms.Panel pnlOperators;
        private System.Windows.Forms.BindingSource bindObject;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TxtTextBox txtDescription;
        private System.Windows.Forms.TxtTextBox txtFilePath;
        private System.Windows.Forms.TxtTextBox txtNewRevisionCode;
        private Keyoti.RapidSpell.RapidSpellAsYouType rapidSpellAsYouType;
        private System.Windows.Forms.LblLabel lblNotes;
        private System.Windows.Forms.LblLabel lblLabel2;
        private System.Windows.Forms.LblLabel lblLabel1;
        private System.Windows.Forms.LblLabel lblDescription;
        private System.Windows.Forms.LblLabel lblRevUpTo;
    }
}
