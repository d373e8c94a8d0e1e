using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
namespace RalnoVel.TelriRex.WindowsUI.ProjectWizard
{
    public partial class CtlJobEdit
    {
        /// <summary>
        /// Disposing components also disposes the binding source, tool tip, error provider and
        /// spell checker created on it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindJob = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnDelete = new System.Windows.Forms.BtnButton();
            this.txtNumber = new System.Windows.Forms.TxtTextBox();
            this.lblFolder = new System.Windows.Forms.LblLabel();
            this.txtName = new System.Windows.Forms.TxtTextBox();
            this.lblNumber = new System.Windows.Forms.LblLabel();
            this.lblName = new System.Windows.Forms.LblLabel();
            this.lblInternalName = new System.Windows.Forms.LblLabel();
            this.txtInternalName = new System.Windows.Forms.TxtTextBox();
            this.lnkCopyJobTemplateFolder = new System.Windows.Forms.LnkLabel();
            this.lnkCreateJobFolder = new System.Windows.Forms.LnkLabel();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.rapidSpellAsYouType = new Keyoti.RapidSpell.RapidSpellAsYouType(this.components);
            this.ctlFolderEditor = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
            ((System.ComponentModel.ISupportInitialize)(this.bindJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // bindJob
            // 
            this.bindJob.DataSource = typeof(RalnoVel.TelriRex.Business.Job);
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
            this.toolTip.SetToolTip(this.btnDelete, "Delete job");
            // 
            // txtNumber
            // 
            this.txtNumber.Editable = true;
            this.txtNumber.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtNumber.Location = new System.Drawing.Point(222, 3);
            this.txtNumber.MaxLength = 20;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(230, 29);
            this.txtNumber.TabIndex = 1;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblFolder.Location = new System.Drawing.Point(2, 111);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(172, 21);
            this.lblFolder.TabIndex = 7;
            this.lblFolder.Text = "Folder (recommended):";
            // 
            // txtName
            // 
            this.txtName.Editable = true;
            this.txtName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtName.Location = new System.Drawing.Point(222, 38);
            this.txtName.MaxLength = 255;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(400, 29);
            this.txtName.TabIndex = 4;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblNumber.Location = new System.Drawing.Point(2, 6);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(71, 21);
            this.lblNumber.TabIndex = 0;
            this.lblNumber.Text = "Number:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblName.Location = new System.Drawing.Point(2, 41);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(55, 21);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Name:";
            // 
            // lblInternalName
            // 
            this.lblInternalName.AutoSize = true;
            this.lblInternalName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblInternalName.Location = new System.Drawing.Point(2, 76);
            this.lblInternalName.Name = "lblInternalName";
            this.lblInternalName.Size = new System.Drawing.Size(180, 21);
            this.lblInternalName.TabIndex = 5;
            this.lblInternalName.Text = "Internal name (optional):";
            // 
            // txtInternalName
            // 
            this.txtInternalName.Editable = true;
            this.txtInternalName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtInternalName.Location = new System.Drawing.Point(222, 73);
            this.txtInternalName.MaxLength = 255;
            this.txtInternalName.Name = "txtInternalName";
            this.txtInternalName.Size = new System.Drawing.Size(400, 29);
            this.txtInternalName.TabIndex = 6;
            // 
            // lnkCopyJobTemplateFolder
            // 
            this.lnkCopyJobTemplateFolder.AutoSize = true;
            this.lnkCopyJobTemplateFolder.Location = new System.Drawing.Point(219, 202);
            this.lnkCopyJobTemplateFolder.Margin = new System.Windows.Forms.Padding(3);
            this.lnkCopyJobTemplateFolder.Name = "lnkCopyJobTemplateFolder";
            this.lnkCopyJobTemplateFolder.Size = new System.Drawing.Size(274, 15);
            this.lnkCopyJobTemplateFolder.TabIndex = 10;
            this.lnkCopyJobTemplateFolder.TabStop = true;
            this.lnkCopyJobTemplateFolder.Text = "Copy files and folders from the job template folder";
            this.lnkCopyJobTemplateFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CopyJobTemplateFolder);
            // 
            // lnkCreateJobFolder
            // 
            this.lnkCreateJobFolder.AutoSize = true;
            this.lnkCreateJobFolder.Location = new System.Drawing.Point(219, 181);
            this.lnkCreateJobFolder.Margin = new System.Windows.Forms.Padding(3);
            this.lnkCreateJobFolder.Name = "lnkCreateJobFolder";
            this.lnkCreateJobFolder.Size = new System.Drawing.Size(95, 15);
            this.lnkCreateJobFolder.TabIndex = 9;
            this.lnkCreateJobFolder.TabStop = true;
            this.lnkCreateJobFolder.Text = "Create job folder";
            this.lnkCreateJobFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CreateJobFolder);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataSource = this.bindJob;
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
            this.rapidSpellAsYouType.GUILanguage = Keyoti.RapidSpell.LanguageType.English;
            this.rapidSpellAsYouType.IgnoreAllMenuText = "Ignore All";
            this.rapidSpellAsYouType.IgnoreCapitalizedWords = false;
            this.rapidSpellAsYouType.IgnoreIncorrectSentenceCapitalization = false;
            this.rapidSpellAsYouType.IgnoreInEnglishLowerCaseI = false;
            this.rapidSpellAsYouType.IgnoreMenuText = "Ignore";
            this.rapidSpellAsYouType.IgnoreURLsAndEmailAddresses = true;
            this.rapidSpellAsYouType.IgnoreWordsWithDigits = true;
            this.rapidSpellAsYouType.IgnoreXML = false;
            this.rapidSpellAsYouType.IncludeUserDictionaryInSuggestions = false;
            this.rapidSpellAsYouType.LanguageParser = Keyoti.RapidSpell.LanguageType.English;
            this.rapidSpellAsYouType.LookIntoHyphenatedText = true;
            this.rapidSpellAsYouType.OptionsEnabled = true;
            this.rapidSpellAsYouType.OptionsFileName = "RapidSpell_UserSettings.xml";
            this.rapidSpellAsYouType.OptionsStorageLocation = Keyoti.RapidSpell.Options.UserOptions.StorageType.UserSpecific;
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
            this.rapidSpellAsYouType.UnderlineStyle = Keyoti.RapidSpell.UnderlineStyle.Squiggle;
            this.rapidSpellAsYouType.UpdateAllTextBoxes = true;
            this.rapidSpellAsYouType.UserDictionaryFile = null;
            this.rapidSpellAsYouType.V2Parser = true;
            this.rapidSpellAsYouType.WarnDuplicates = true;
            // 
            // ctlFolderEditor
            // 
            this.ctlFolderEditor.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlFolderEditor.Location = new System.Drawing.Point(222, 108);
            this.ctlFolderEditor.Name = "ctlFolderEditor";
            this.ctlFolderEditor.Size = new System.Drawing.Size(520, 67);
            this.ctlFolderEditor.TabIndex = 8;
            // 
            // CtlJobEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctlFolderEditor);
            this.Controls.Add(this.lnkCopyJobTemplateFolder);
            this.Controls.Add(this.lnkCreateJobFolder);
            this.Controls.Add(this.lblInternalName);
            this.Controls.Add(this.txtInternalName);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblNumber);
            this.Controls.Add(this.lblName);
            this.Name = "CtlJobEdit";
            this.Size = new System.Drawing.Size(700, 226);
            ((System.ComponentModel.ISupportInitialize)(this.bindJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TxtTextBox txtNumber;
        private System.Windows.Forms.LblLabel lblFolder;
        private System.Windows.Forms.TxtTextBox txtName;
        private System.Windows.Forms.LblLabel lblNumber;
        private System.Windows.Forms.LblLabel lblName;
        /// <summary>
        /// Public so the hosting wizard can reach the job binding, for example to end or cancel
        /// edits.
        /// </summary>
        public System.Windows.Forms.BindingSource bindJob;
        public System.Windows.Forms.BtnButton btnDelete;
        private System.Windows.Forms.LblLabel lblInternalName;
        private System.Windows.Forms.TxtTextBox txtInternalName;
        private System.Windows.Forms.LnkLabel lnkCopyJobTemplateFolder;
        private System.Windows.Forms.LnkLabel lnkCreateJobFolder;
        /// <summary>
        /// Bound to bindJob, so validation messages from the job appear beside the bound text
        /// boxes.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        Keyoti.RapidSpell.RapidSpellAsYouType rapidSpellAsYouType;
        private Dravidor.Cooperative.WindowsUI.CtlFolderEditor ctlFolderEditor;
    }
}
