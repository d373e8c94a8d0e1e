using Csla.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
  partial class CtlDocumentRevisionCodeSchemeEdit : UserControlBase
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.HelpProvider helpProvider = new System.Windows.Forms.HelpProvider();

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
      this.pnlFileNameFormat = new System.Windows.Forms.Panel();
      this.pnlPdfNameFormat = new System.Windows.Forms.Panel();
      this.pnlRevisionCode = new System.Windows.Forms.Panel();
      this.btnCopyPrefixSuffix = new System.Windows.Forms.BtnLightweight();
      this.lblRevisionCode = new System.Windows.Forms.LblLabel();
      this.cboRevisionCodeSuffix = new System.Windows.Forms.CboComboBox();
      this.cboRevisionCodePrefix = new System.Windows.Forms.CboComboBox();
      this.lblRevisionCodePrefix = new System.Windows.Forms.LblLabel();
      this.lblRevisionCodeSuffix = new System.Windows.Forms.LblLabel();
      this.pnlRevisionScheme = new System.Windows.Forms.Panel();
      this.btnCopyRevisionScheme = new System.Windows.Forms.BtnLightweight();
      this.ctlIsLetterNumber = new System.Windows.Forms.CtlRadioButton();
      this.ctlIsNumberLetter = new System.Windows.Forms.CtlRadioButton();
      this.ctlIsLetter = new System.Windows.Forms.CtlRadioButton();
      this.lblRevisionScheme = new System.Windows.Forms.LblLabel();
      this.ctlIsMajorDotMinorNumber = new System.Windows.Forms.CtlRadioButton();
      this.ctlIsInteger = new System.Windows.Forms.CtlRadioButton();
      this.pnlMajorMinDigits = new System.Windows.Forms.Panel();
      this.btnCopyMajorMinDigits = new System.Windows.Forms.BtnLightweight();
      this.ctlIsMajorMinDigits4 = new System.Windows.Forms.CtlRadioButton();
      this.ctlIsMajorMinDigits3 = new System.Windows.Forms.CtlRadioButton();
      this.lblMajorMinDigits = new System.Windows.Forms.LblLabel();
      this.ctlIsMajorMinDigits1 = new System.Windows.Forms.CtlRadioButton();
      this.ctlIsMajorMinDigits2 = new System.Windows.Forms.CtlRadioButton();
      this.lblMajorNumberStartAt = new System.Windows.Forms.LblLabel();
      this.ctlIsMajorStartAt1 = new System.Windows.Forms.CtlRadioButton();
      this.pnlMinorMinDigits = new System.Windows.Forms.Panel();
      this.btnCopyMinorMinDigits = new System.Windows.Forms.BtnLightweight();
      this.ctlIsMinorMinDigits4 = new System.Windows.Forms.CtlRadioButton();
      this.ctlIsMinorMinDigits3 = new System.Windows.Forms.CtlRadioButton();
      this.lblMinorMinDigits = new System.Windows.Forms.LblLabel();
      this.ctlIsMinorMinDigits1 = new System.Windows.Forms.CtlRadioButton();
      this.ctlIsMinorMinDigits2 = new System.Windows.Forms.CtlRadioButton();
      this.pnlUseDotSeparator = new System.Windows.Forms.Panel();
      this.btnCopyUseDotSeparator = new System.Windows.Forms.BtnLightweight();
      this.chkUseDotSeparator = new System.Windows.Forms.ChkCheckBox();
      this.pnlLetterCase = new System.Windows.Forms.Panel();
      this.btnCopySkipLetters = new System.Windows.Forms.BtnLightweight();
      this.btnCopyLetterCase = new System.Windows.Forms.BtnLightweight();
      this.chkSkipLetterZ = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterY = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterX = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterW = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterV = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterU = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterS = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterR = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterQ = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterP = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterO = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterM = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterL = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterK = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterJ = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterI = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterT = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterH = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterG = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterF = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterE = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterN = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterD = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterC = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterB = new System.Windows.Forms.ChkLightweight();
      this.chkSkipLetterA = new System.Windows.Forms.ChkLightweight();
      this.lblSkipLetters = new System.Windows.Forms.LblLabel();
      this.lblLetterCase = new System.Windows.Forms.LblLabel();
      this.ctlUseLowerCaseLetters = new System.Windows.Forms.CtlRadioButton();
      this.ctlUseUpperCaseLetters = new System.Windows.Forms.CtlRadioButton();
      this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.pnlMajorStartAt = new System.Windows.Forms.Panel();
      this.btnCopyMajorStartAt = new System.Windows.Forms.BtnLightweight();
      this.ctlIsMajorStartAt0 = new System.Windows.Forms.CtlRadioButton();
      this.pnlMinorStartAt = new System.Windows.Forms.Panel();
      this.btnCopyMinorStartAt = new System.Windows.Forms.BtnLightweight();
      this.ctlIsMinorStartAt0 = new System.Windows.Forms.CtlRadioButton();
      this.lblMinorNumberStartAt = new System.Windows.Forms.LblLabel();
      this.ctlIsMinorStartAt1 = new System.Windows.Forms.CtlRadioButton();
      this.pnlTitleSpace = new System.Windows.Forms.Panel();
      this.btnCopyTitleSpace = new System.Windows.Forms.BtnLightweight();
      this.ctlIsTitleSpaceReplaceWithUnderscore = new System.Windows.Forms.CtlRadioButton();
      this.lblTitleSpace = new System.Windows.Forms.LblLabel();
      this.ctlIsTitleSpaceDontReplace = new System.Windows.Forms.CtlRadioButton();
      this.ctlIsTitleSpaceReplaceWithHyphen = new System.Windows.Forms.CtlRadioButton();
      this.ctlPdfNameFormat = new CtlDocumentNameFormat();
      this.ctlFileNameFormat = new CtlDocumentNameFormat();
      this.bindObject = new System.Windows.Forms.BindingSource(this.components);
      this.pnlFileNameFormat.SuspendLayout();
      this.pnlPdfNameFormat.SuspendLayout();
      this.pnlRevisionCode.SuspendLayout();
      this.pnlRevisionScheme.SuspendLayout();
      this.pnlMajorMinDigits.SuspendLayout();
      this.pnlMinorMinDigits.SuspendLayout();
      this.pnlUseDotSeparator.SuspendLayout();
      this.pnlLetterCase.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.pnlMajorStartAt.SuspendLayout();
      this.pnlMinorStartAt.SuspendLayout();
      this.pnlTitleSpace.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlFileNameFormat
      // 
      this.pnlFileNameFormat.Controls.Add(this.ctlFileNameFormat);
      this.pnlFileNameFormat.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlFileNameFormat.Location = new System.Drawing.Point(0, 0);
      this.pnlFileNameFormat.Name = "pnlFileNameFormat";
      this.pnlFileNameFormat.Size = new System.Drawing.Size(480, 29);
      this.pnlFileNameFormat.TabIndex = 0;
      // 
      // pnlPdfNameFormat
      // 
      this.pnlPdfNameFormat.Controls.Add(this.ctlPdfNameFormat);
      this.pnlPdfNameFormat.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlPdfNameFormat.Location = new System.Drawing.Point(0, 29);
      this.pnlPdfNameFormat.Name = "pnlPdfNameFormat";
      this.pnlPdfNameFormat.Size = new System.Drawing.Size(480, 29);
      this.pnlPdfNameFormat.TabIndex = 1;
      // 
      // pnlRevisionCode
      // 
      this.pnlRevisionCode.Controls.Add(this.btnCopyPrefixSuffix);
      this.pnlRevisionCode.Controls.Add(this.lblRevisionCode);
      this.pnlRevisionCode.Controls.Add(this.cboRevisionCodeSuffix);
      this.pnlRevisionCode.Controls.Add(this.cboRevisionCodePrefix);
      this.pnlRevisionCode.Controls.Add(this.lblRevisionCodePrefix);
      this.pnlRevisionCode.Controls.Add(this.lblRevisionCodeSuffix);
      this.pnlRevisionCode.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlRevisionCode.Location = new System.Drawing.Point(0, 157);
      this.pnlRevisionCode.Name = "pnlRevisionCode";
      this.pnlRevisionCode.Size = new System.Drawing.Size(480, 50);
      this.pnlRevisionCode.TabIndex = 2;
      // 
      // btnCopyPrefixSuffix
      // 
      this.btnCopyPrefixSuffix.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
      this.btnCopyPrefixSuffix.IsLightweight = true;
      this.btnCopyPrefixSuffix.Location = new System.Drawing.Point(403, 20);
      this.btnCopyPrefixSuffix.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
      this.btnCopyPrefixSuffix.Name = "btnCopyPrefixSuffix";
      this.btnCopyPrefixSuffix.Size = new System.Drawing.Size(23, 23);
      this.btnCopyPrefixSuffix.TabIndex = 5;
      this.btnCopyPrefixSuffix.Visible = false;
      // 
      // lblRevisionCode
      // 
      this.lblRevisionCode.AutoSize = true;
      this.lblRevisionCode.Location = new System.Drawing.Point(3, 24);
      this.lblRevisionCode.Name = "lblRevisionCode";
      this.lblRevisionCode.Size = new System.Drawing.Size(83, 15);
      this.lblRevisionCode.TabIndex = 8;
      this.lblRevisionCode.Text = "Revision code:";
      // 
      // cboRevisionCodeSuffix
      // 
      this.cboRevisionCodeSuffix.FormattingEnabled = true;
      this.helpProvider.SetHelpString(this.cboRevisionCodeSuffix, "");
      this.cboRevisionCodeSuffix.Items.AddRange(new object[] {
            "]",
            ")"});
      this.cboRevisionCodeSuffix.Location = new System.Drawing.Point(216, 21);
      this.cboRevisionCodeSuffix.MaxLength = 5;
      this.cboRevisionCodeSuffix.Name = "cboRevisionCodeSuffix";
      this.cboRevisionCodeSuffix.Size = new System.Drawing.Size(50, 23);
      this.cboRevisionCodeSuffix.TabIndex = 12;
      // 
      // cboRevisionCodePrefix
      // 
      this.cboRevisionCodePrefix.FormattingEnabled = true;
      this.helpProvider.SetHelpString(this.cboRevisionCodePrefix, "");
      this.cboRevisionCodePrefix.Items.AddRange(new object[] {
            "[",
            "(",
            "_"});
      this.cboRevisionCodePrefix.Location = new System.Drawing.Point(150, 21);
      this.cboRevisionCodePrefix.MaxLength = 5;
      this.cboRevisionCodePrefix.Name = "cboRevisionCodePrefix";
      this.cboRevisionCodePrefix.Size = new System.Drawing.Size(50, 23);
      this.cboRevisionCodePrefix.TabIndex = 11;
      // 
      // lblRevisionCodePrefix
      // 
      this.lblRevisionCodePrefix.AutoSize = true;
      this.lblRevisionCodePrefix.Location = new System.Drawing.Point(147, 3);
      this.lblRevisionCodePrefix.Name = "lblRevisionCodePrefix";
      this.lblRevisionCodePrefix.Size = new System.Drawing.Size(39, 15);
      this.lblRevisionCodePrefix.TabIndex = 9;
      this.lblRevisionCodePrefix.Text = "Prefix:";
      // 
      // lblRevisionCodeSuffix
      // 
      this.lblRevisionCodeSuffix.AutoSize = true;
      this.lblRevisionCodeSuffix.Location = new System.Drawing.Point(213, 3);
      this.lblRevisionCodeSuffix.Name = "lblRevisionCodeSuffix";
      this.lblRevisionCodeSuffix.Size = new System.Drawing.Size(39, 15);
      this.lblRevisionCodeSuffix.TabIndex = 10;
      this.lblRevisionCodeSuffix.Text = "Suffix:";
      // 
      // pnlRevisionScheme
      // 
      this.pnlRevisionScheme.Controls.Add(this.btnCopyRevisionScheme);
      this.pnlRevisionScheme.Controls.Add(this.ctlIsLetterNumber);
      this.pnlRevisionScheme.Controls.Add(this.ctlIsNumberLetter);
      this.pnlRevisionScheme.Controls.Add(this.ctlIsLetter);
      this.pnlRevisionScheme.Controls.Add(this.lblRevisionScheme);
      this.pnlRevisionScheme.Controls.Add(this.ctlIsMajorDotMinorNumber);
      this.pnlRevisionScheme.Controls.Add(this.ctlIsInteger);
      this.pnlRevisionScheme.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlRevisionScheme.Location = new System.Drawing.Point(0, 207);
      this.pnlRevisionScheme.Name = "pnlRevisionScheme";
      this.pnlRevisionScheme.Size = new System.Drawing.Size(480, 152);
      this.pnlRevisionScheme.TabIndex = 3;
      // 
      // btnCopyRevisionScheme
      // 
      this.btnCopyRevisionScheme.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
      this.btnCopyRevisionScheme.IsLightweight = true;
      this.btnCopyRevisionScheme.Location = new System.Drawing.Point(403, 0);
      this.btnCopyRevisionScheme.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
      this.btnCopyRevisionScheme.Name = "btnCopyRevisionScheme";
      this.btnCopyRevisionScheme.Size = new System.Drawing.Size(23, 23);
      this.btnCopyRevisionScheme.TabIndex = 1;
      this.btnCopyRevisionScheme.Visible = false;
      // 
      // ctlIsLetterNumber
      // 
      this.ctlIsLetterNumber.AutoSize = true;
      this.ctlIsLetterNumber.Location = new System.Drawing.Point(6, 121);
      this.ctlIsLetterNumber.Name = "ctlIsLetterNumber";
      this.ctlIsLetterNumber.Size = new System.Drawing.Size(108, 19);
      this.ctlIsLetterNumber.TabIndex = 6;
      this.ctlIsLetterNumber.Text = "Letter / number";
      this.ctlIsLetterNumber.UseVisualStyleBackColor = true;
      // 
      // ctlIsNumberLetter
      // 
      this.ctlIsNumberLetter.AutoSize = true;
      this.ctlIsNumberLetter.Location = new System.Drawing.Point(6, 96);
      this.ctlIsNumberLetter.Name = "ctlIsNumberLetter";
      this.ctlIsNumberLetter.Size = new System.Drawing.Size(107, 19);
      this.ctlIsNumberLetter.TabIndex = 5;
      this.ctlIsNumberLetter.Text = "Number / letter";
      this.ctlIsNumberLetter.UseVisualStyleBackColor = true;
      // 
      // ctlIsLetter
      // 
      this.ctlIsLetter.AutoSize = true;
      this.ctlIsLetter.Location = new System.Drawing.Point(6, 71);
      this.ctlIsLetter.Name = "ctlIsLetter";
      this.ctlIsLetter.Size = new System.Drawing.Size(81, 19);
      this.ctlIsLetter.TabIndex = 4;
      this.ctlIsLetter.Text = "&Letter only";
      this.ctlIsLetter.UseVisualStyleBackColor = true;
      // 
      // lblRevisionScheme
      // 
      this.lblRevisionScheme.AutoSize = true;
      this.lblRevisionScheme.Location = new System.Drawing.Point(3, 3);
      this.lblRevisionScheme.Name = "lblRevisionScheme";
      this.lblRevisionScheme.Size = new System.Drawing.Size(98, 15);
      this.lblRevisionScheme.TabIndex = 0;
      this.lblRevisionScheme.Text = "Revision scheme:";
      // 
      // ctlIsMajorDotMinorNumber
      // 
      this.ctlIsMajorDotMinorNumber.AutoSize = true;
      this.ctlIsMajorDotMinorNumber.Location = new System.Drawing.Point(6, 21);
      this.ctlIsMajorDotMinorNumber.Name = "ctlIsMajorDotMinorNumber";
      this.ctlIsMajorDotMinorNumber.Size = new System.Drawing.Size(136, 19);
      this.ctlIsMajorDotMinorNumber.TabIndex = 2;
      this.ctlIsMajorDotMinorNumber.Text = "&Major.Minor number";
      // 
      // ctlIsInteger
      // 
      this.ctlIsInteger.AutoSize = true;
      this.ctlIsInteger.Location = new System.Drawing.Point(6, 46);
      this.ctlIsInteger.Name = "ctlIsInteger";
      this.ctlIsInteger.Size = new System.Drawing.Size(175, 19);
      this.ctlIsInteger.TabIndex = 3;
      this.ctlIsInteger.Text = "&Integer (major number only)";
      this.ctlIsInteger.UseVisualStyleBackColor = true;
      // 
      // pnlMajorMinDigits
      // 
      this.pnlMajorMinDigits.Controls.Add(this.btnCopyMajorMinDigits);
      this.pnlMajorMinDigits.Controls.Add(this.ctlIsMajorMinDigits4);
      this.pnlMajorMinDigits.Controls.Add(this.ctlIsMajorMinDigits3);
      this.pnlMajorMinDigits.Controls.Add(this.lblMajorMinDigits);
      this.pnlMajorMinDigits.Controls.Add(this.ctlIsMajorMinDigits1);
      this.pnlMajorMinDigits.Controls.Add(this.ctlIsMajorMinDigits2);
      this.pnlMajorMinDigits.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlMajorMinDigits.Location = new System.Drawing.Point(0, 436);
      this.pnlMajorMinDigits.Name = "pnlMajorMinDigits";
      this.pnlMajorMinDigits.Size = new System.Drawing.Size(480, 127);
      this.pnlMajorMinDigits.TabIndex = 5;
      // 
      // btnCopyMajorMinDigits
      // 
      this.btnCopyMajorMinDigits.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
      this.btnCopyMajorMinDigits.IsLightweight = true;
      this.btnCopyMajorMinDigits.Location = new System.Drawing.Point(403, 0);
      this.btnCopyMajorMinDigits.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
      this.btnCopyMajorMinDigits.Name = "btnCopyMajorMinDigits";
      this.btnCopyMajorMinDigits.Size = new System.Drawing.Size(23, 23);
      this.btnCopyMajorMinDigits.TabIndex = 1;
      this.btnCopyMajorMinDigits.Visible = false;
      // 
      // ctlIsMajorMinDigits4
      // 
      this.ctlIsMajorMinDigits4.AutoSize = true;
      this.ctlIsMajorMinDigits4.Location = new System.Drawing.Point(6, 96);
      this.ctlIsMajorMinDigits4.Name = "ctlIsMajorMinDigits4";
      this.ctlIsMajorMinDigits4.Size = new System.Drawing.Size(49, 19);
      this.ctlIsMajorMinDigits4.TabIndex = 5;
      this.ctlIsMajorMinDigits4.Text = "0004";
      this.ctlIsMajorMinDigits4.UseVisualStyleBackColor = true;
      // 
      // ctlIsMajorMinDigits3
      // 
      this.ctlIsMajorMinDigits3.AutoSize = true;
      this.ctlIsMajorMinDigits3.Location = new System.Drawing.Point(6, 71);
      this.ctlIsMajorMinDigits3.Name = "ctlIsMajorMinDigits3";
      this.ctlIsMajorMinDigits3.Size = new System.Drawing.Size(43, 19);
      this.ctlIsMajorMinDigits3.TabIndex = 4;
      this.ctlIsMajorMinDigits3.Text = "003";
      this.ctlIsMajorMinDigits3.UseVisualStyleBackColor = true;
      // 
      // lblMajorMinDigits
      // 
      this.lblMajorMinDigits.AutoSize = true;
      this.lblMajorMinDigits.Location = new System.Drawing.Point(3, 3);
      this.lblMajorMinDigits.Name = "lblMajorMinDigits";
      this.lblMajorMinDigits.Size = new System.Drawing.Size(174, 15);
      this.lblMajorMinDigits.TabIndex = 0;
      this.lblMajorMinDigits.Text = "Major number minimum digits:";
      // 
      // ctlIsMajorMinDigits1
      // 
      this.ctlIsMajorMinDigits1.AutoSize = true;
      this.ctlIsMajorMinDigits1.Location = new System.Drawing.Point(6, 21);
      this.ctlIsMajorMinDigits1.Name = "ctlIsMajorMinDigits1";
      this.ctlIsMajorMinDigits1.Size = new System.Drawing.Size(31, 19);
      this.ctlIsMajorMinDigits1.TabIndex = 2;
      this.ctlIsMajorMinDigits1.Text = "1";
      // 
      // ctlIsMajorMinDigits2
      // 
      this.ctlIsMajorMinDigits2.AutoSize = true;
      this.ctlIsMajorMinDigits2.Location = new System.Drawing.Point(6, 46);
      this.ctlIsMajorMinDigits2.Name = "ctlIsMajorMinDigits2";
      this.ctlIsMajorMinDigits2.Size = new System.Drawing.Size(37, 19);
      this.ctlIsMajorMinDigits2.TabIndex = 3;
      this.ctlIsMajorMinDigits2.Text = "02";
      this.ctlIsMajorMinDigits2.UseVisualStyleBackColor = true;
      // 
      // lblMajorNumberStartAt
      // 
      this.lblMajorNumberStartAt.AutoSize = true;
      this.lblMajorNumberStartAt.Location = new System.Drawing.Point(3, 3);
      this.lblMajorNumberStartAt.Name = "lblMajorNumberStartAt";
      this.lblMajorNumberStartAt.Size = new System.Drawing.Size(130, 15);
      this.lblMajorNumberStartAt.TabIndex = 0;
      this.lblMajorNumberStartAt.Text = "Major number starts at:";
      // 
      // ctlIsMajorStartAt1
      // 
      this.ctlIsMajorStartAt1.AutoSize = true;
      this.ctlIsMajorStartAt1.Location = new System.Drawing.Point(6, 46);
      this.ctlIsMajorStartAt1.Name = "ctlIsMajorStartAt1";
      this.ctlIsMajorStartAt1.Size = new System.Drawing.Size(31, 19);
      this.ctlIsMajorStartAt1.TabIndex = 3;
      this.ctlIsMajorStartAt1.Text = "1";
      this.ctlIsMajorStartAt1.UseVisualStyleBackColor = true;
      // 
      // pnlMinorMinDigits
      // 
      this.pnlMinorMinDigits.Controls.Add(this.btnCopyMinorMinDigits);
      this.pnlMinorMinDigits.Controls.Add(this.ctlIsMinorMinDigits4);
      this.pnlMinorMinDigits.Controls.Add(this.ctlIsMinorMinDigits3);
      this.pnlMinorMinDigits.Controls.Add(this.lblMinorMinDigits);
      this.pnlMinorMinDigits.Controls.Add(this.ctlIsMinorMinDigits1);
      this.pnlMinorMinDigits.Controls.Add(this.ctlIsMinorMinDigits2);
      this.pnlMinorMinDigits.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlMinorMinDigits.Location = new System.Drawing.Point(0, 640);
      this.pnlMinorMinDigits.Name = "pnlMinorMinDigits";
      this.pnlMinorMinDigits.Size = new System.Drawing.Size(480, 127);
      this.pnlMinorMinDigits.TabIndex = 7;
      // 
      // btnCopyMinorMinDigits
      // 
      this.btnCopyMinorMinDigits.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
      this.btnCopyMinorMinDigits.IsLightweight = true;
      this.btnCopyMinorMinDigits.Location = new System.Drawing.Point(403, 0);
      this.btnCopyMinorMinDigits.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
      this.btnCopyMinorMinDigits.Name = "btnCopyMinorMinDigits";
      this.btnCopyMinorMinDigits.Size = new System.Drawing.Size(23, 23);
      this.btnCopyMinorMinDigits.TabIndex = 5;
      this.btnCopyMinorMinDigits.Visible = false;
      // 
      // ctlIsMinorMinDigits4
      // 
      this.ctlIsMinorMinDigits4.AutoSize = true;
      this.ctlIsMinorMinDigits4.Location = new System.Drawing.Point(6, 96);
      this.ctlIsMinorMinDigits4.Name = "ctlIsMinorMinDigits4";
      this.ctlIsMinorMinDigits4.Size = new System.Drawing.Size(49, 19);
      this.ctlIsMinorMinDigits4.TabIndex = 4;
      this.ctlIsMinorMinDigits4.Text = "0004";
      this.ctlIsMinorMinDigits4.UseVisualStyleBackColor = true;
      // 
      // ctlIsMinorMinDigits3
      // 
      this.ctlIsMinorMinDigits3.AutoSize = true;
      this.ctlIsMinorMinDigits3.Location = new System.Drawing.Point(6, 71);
      this.ctlIsMinorMinDigits3.Name = "ctlIsMinorMinDigits3";
      this.ctlIsMinorMinDigits3.Size = new System.Drawing.Size(43, 19);
      this.ctlIsMinorMinDigits3.TabIndex = 3;
      this.ctlIsMinorMinDigits3.Text = "003";
      this.ctlIsMinorMinDigits3.UseVisualStyleBackColor = true;
      // 
      // lblMinorMinDigits
      // 
      this.lblMinorMinDigits.AutoSize = true;
      this.lblMinorMinDigits.Location = new System.Drawing.Point(3, 3);
      this.lblMinorMinDigits.Name = "lblMinorMinDigits";
      this.lblMinorMinDigits.Size = new System.Drawing.Size(175, 15);
      this.lblMinorMinDigits.TabIndex = 0;
      this.lblMinorMinDigits.Text = "Minor number minimum digits:";
      // 
      // ctlIsMinorMinDigits1
      // 
      this.ctlIsMinorMinDigits1.AutoSize = true;
      this.ctlIsMinorMinDigits1.Location = new System.Drawing.Point(6, 21);
      this.ctlIsMinorMinDigits1.Name = "ctlIsMinorMinDigits1";
      this.ctlIsMinorMinDigits1.Size = new System.Drawing.Size(31, 19);
      this.ctlIsMinorMinDigits1.TabIndex = 1;
      this.ctlIsMinorMinDigits1.Text = "1";
      // 
      // ctlIsMinorMinDigits2
      // 
      this.ctlIsMinorMinDigits2.AutoSize = true;
      this.ctlIsMinorMinDigits2.Location = new System.Drawing.Point(6, 46);
      this.ctlIsMinorMinDigits2.Name = "ctlIsMinorMinDigits2";
      this.ctlIsMinorMinDigits2.Size = new System.Drawing.Size(37, 19);
      this.ctlIsMinorMinDigits2.TabIndex = 2;
      this.ctlIsMinorMinDigits2.Text = "02";
      this.ctlIsMinorMinDigits2.UseVisualStyleBackColor = true;
      // 
      // pnlUseDotSeparator
      // 
      this.pnlUseDotSeparator.Controls.Add(this.btnCopyUseDotSeparator);
      this.pnlUseDotSeparator.Controls.Add(this.chkUseDotSeparator);
      this.pnlUseDotSeparator.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlUseDotSeparator.Location = new System.Drawing.Point(0, 767);
      this.pnlUseDotSeparator.Name = "pnlUseDotSeparator";
      this.pnlUseDotSeparator.Size = new System.Drawing.Size(480, 34);
      this.pnlUseDotSeparator.TabIndex = 8;
      // 
      // btnCopyUseDotSeparator
      // 
      this.btnCopyUseDotSeparator.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
      this.btnCopyUseDotSeparator.IsLightweight = true;
      this.btnCopyUseDotSeparator.Location = new System.Drawing.Point(403, 0);
      this.btnCopyUseDotSeparator.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
      this.btnCopyUseDotSeparator.Name = "btnCopyUseDotSeparator";
      this.btnCopyUseDotSeparator.Size = new System.Drawing.Size(23, 23);
      this.btnCopyUseDotSeparator.TabIndex = 1;
      this.btnCopyUseDotSeparator.Visible = false;
      // 
      // chkUseDotSeparator
      // 
      this.chkUseDotSeparator.AutoSize = true;
      this.chkUseDotSeparator.FlatAppearance.BorderSize = 0;
      this.chkUseDotSeparator.Location = new System.Drawing.Point(6, 3);
      this.chkUseDotSeparator.Name = "chkUseDotSeparator";
      this.chkUseDotSeparator.Size = new System.Drawing.Size(255, 19);
      this.chkUseDotSeparator.TabIndex = 0;
      this.chkUseDotSeparator.Text = "Use dot to separate major and minor values";
      this.chkUseDotSeparator.UseVisualStyleBackColor = true;
      // 
      // pnlLetterCase
      // 
      this.pnlLetterCase.Controls.Add(this.btnCopySkipLetters);
      this.pnlLetterCase.Controls.Add(this.btnCopyLetterCase);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterZ);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterY);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterX);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterW);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterV);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterU);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterS);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterR);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterQ);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterP);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterO);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterM);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterL);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterK);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterJ);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterI);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterT);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterH);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterG);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterF);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterE);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterN);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterD);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterC);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterB);
      this.pnlLetterCase.Controls.Add(this.chkSkipLetterA);
      this.pnlLetterCase.Controls.Add(this.lblSkipLetters);
      this.pnlLetterCase.Controls.Add(this.lblLetterCase);
      this.pnlLetterCase.Controls.Add(this.ctlUseLowerCaseLetters);
      this.pnlLetterCase.Controls.Add(this.ctlUseUpperCaseLetters);
      this.pnlLetterCase.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlLetterCase.Location = new System.Drawing.Point(0, 801);
      this.pnlLetterCase.Name = "pnlLetterCase";
      this.pnlLetterCase.Size = new System.Drawing.Size(480, 215);
      this.pnlLetterCase.TabIndex = 9;
      // 
      // btnCopySkipLetters
      // 
      this.btnCopySkipLetters.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
      this.btnCopySkipLetters.IsLightweight = true;
      this.btnCopySkipLetters.Location = new System.Drawing.Point(403, 70);
      this.btnCopySkipLetters.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
      this.btnCopySkipLetters.Name = "btnCopySkipLetters";
      this.btnCopySkipLetters.Size = new System.Drawing.Size(23, 23);
      this.btnCopySkipLetters.TabIndex = 31;
      this.btnCopySkipLetters.Visible = false;
      // 
      // btnCopyLetterCase
      // 
      this.btnCopyLetterCase.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
      this.btnCopyLetterCase.IsLightweight = true;
      this.btnCopyLetterCase.Location = new System.Drawing.Point(403, 0);
      this.btnCopyLetterCase.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
      this.btnCopyLetterCase.Name = "btnCopyLetterCase";
      this.btnCopyLetterCase.Size = new System.Drawing.Size(23, 23);
      this.btnCopyLetterCase.TabIndex = 1;
      this.btnCopyLetterCase.Visible = false;
      // 
      // chkSkipLetterZ
      // 
      this.chkSkipLetterZ.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterZ.IsLightweight = false;
      this.chkSkipLetterZ.Location = new System.Drawing.Point(295, 186);
      this.chkSkipLetterZ.Name = "chkSkipLetterZ";
      this.chkSkipLetterZ.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterZ.TabIndex = 30;
      this.chkSkipLetterZ.Text = "Z";
      this.chkSkipLetterZ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterZ.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterY
      // 
      this.chkSkipLetterY.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterY.IsLightweight = false;
      this.chkSkipLetterY.Location = new System.Drawing.Point(266, 186);
      this.chkSkipLetterY.Name = "chkSkipLetterY";
      this.chkSkipLetterY.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterY.TabIndex = 29;
      this.chkSkipLetterY.Text = "Y";
      this.chkSkipLetterY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterY.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterX
      // 
      this.chkSkipLetterX.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterX.IsLightweight = false;
      this.chkSkipLetterX.Location = new System.Drawing.Point(237, 186);
      this.chkSkipLetterX.Name = "chkSkipLetterX";
      this.chkSkipLetterX.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterX.TabIndex = 28;
      this.chkSkipLetterX.Text = "X";
      this.chkSkipLetterX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterX.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterW
      // 
      this.chkSkipLetterW.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterW.IsLightweight = false;
      this.chkSkipLetterW.Location = new System.Drawing.Point(208, 186);
      this.chkSkipLetterW.Name = "chkSkipLetterW";
      this.chkSkipLetterW.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterW.TabIndex = 27;
      this.chkSkipLetterW.Text = "W";
      this.chkSkipLetterW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterW.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterV
      // 
      this.chkSkipLetterV.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterV.IsLightweight = false;
      this.chkSkipLetterV.Location = new System.Drawing.Point(179, 186);
      this.chkSkipLetterV.Name = "chkSkipLetterV";
      this.chkSkipLetterV.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterV.TabIndex = 26;
      this.chkSkipLetterV.Text = "V";
      this.chkSkipLetterV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterV.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterU
      // 
      this.chkSkipLetterU.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterU.IsLightweight = false;
      this.chkSkipLetterU.Location = new System.Drawing.Point(150, 186);
      this.chkSkipLetterU.Name = "chkSkipLetterU";
      this.chkSkipLetterU.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterU.TabIndex = 25;
      this.chkSkipLetterU.Text = "U";
      this.chkSkipLetterU.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterU.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterS
      // 
      this.chkSkipLetterS.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterS.IsLightweight = false;
      this.chkSkipLetterS.Location = new System.Drawing.Point(266, 157);
      this.chkSkipLetterS.Name = "chkSkipLetterS";
      this.chkSkipLetterS.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterS.TabIndex = 23;
      this.chkSkipLetterS.Text = "S";
      this.chkSkipLetterS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterS.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterR
      // 
      this.chkSkipLetterR.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterR.IsLightweight = false;
      this.chkSkipLetterR.Location = new System.Drawing.Point(237, 157);
      this.chkSkipLetterR.Name = "chkSkipLetterR";
      this.chkSkipLetterR.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterR.TabIndex = 22;
      this.chkSkipLetterR.Text = "R";
      this.chkSkipLetterR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterR.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterQ
      // 
      this.chkSkipLetterQ.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterQ.IsLightweight = false;
      this.chkSkipLetterQ.Location = new System.Drawing.Point(208, 157);
      this.chkSkipLetterQ.Name = "chkSkipLetterQ";
      this.chkSkipLetterQ.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterQ.TabIndex = 21;
      this.chkSkipLetterQ.Text = "Q";
      this.chkSkipLetterQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterQ.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterP
      // 
      this.chkSkipLetterP.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterP.IsLightweight = false;
      this.chkSkipLetterP.Location = new System.Drawing.Point(179, 157);
      this.chkSkipLetterP.Name = "chkSkipLetterP";
      this.chkSkipLetterP.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterP.TabIndex = 20;
      this.chkSkipLetterP.Text = "P";
      this.chkSkipLetterP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterP.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterO
      // 
      this.chkSkipLetterO.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterO.IsLightweight = false;
      this.chkSkipLetterO.Location = new System.Drawing.Point(150, 157);
      this.chkSkipLetterO.Name = "chkSkipLetterO";
      this.chkSkipLetterO.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterO.TabIndex = 19;
      this.chkSkipLetterO.Text = "O";
      this.chkSkipLetterO.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterO.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterM
      // 
      this.chkSkipLetterM.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterM.IsLightweight = false;
      this.chkSkipLetterM.Location = new System.Drawing.Point(266, 128);
      this.chkSkipLetterM.Name = "chkSkipLetterM";
      this.chkSkipLetterM.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterM.TabIndex = 17;
      this.chkSkipLetterM.Text = "M";
      this.chkSkipLetterM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterM.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterL
      // 
      this.chkSkipLetterL.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterL.IsLightweight = false;
      this.chkSkipLetterL.Location = new System.Drawing.Point(237, 128);
      this.chkSkipLetterL.Name = "chkSkipLetterL";
      this.chkSkipLetterL.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterL.TabIndex = 16;
      this.chkSkipLetterL.Text = "L";
      this.chkSkipLetterL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterL.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterK
      // 
      this.chkSkipLetterK.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterK.IsLightweight = false;
      this.chkSkipLetterK.Location = new System.Drawing.Point(208, 128);
      this.chkSkipLetterK.Name = "chkSkipLetterK";
      this.chkSkipLetterK.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterK.TabIndex = 15;
      this.chkSkipLetterK.Text = "K";
      this.chkSkipLetterK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterK.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterJ
      // 
      this.chkSkipLetterJ.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterJ.IsLightweight = false;
      this.chkSkipLetterJ.Location = new System.Drawing.Point(179, 128);
      this.chkSkipLetterJ.Name = "chkSkipLetterJ";
      this.chkSkipLetterJ.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterJ.TabIndex = 14;
      this.chkSkipLetterJ.Text = "J";
      this.chkSkipLetterJ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterJ.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterI
      // 
      this.chkSkipLetterI.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterI.IsLightweight = false;
      this.chkSkipLetterI.Location = new System.Drawing.Point(150, 128);
      this.chkSkipLetterI.Name = "chkSkipLetterI";
      this.chkSkipLetterI.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterI.TabIndex = 13;
      this.chkSkipLetterI.Text = "I";
      this.chkSkipLetterI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterI.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterT
      // 
      this.chkSkipLetterT.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterT.IsLightweight = false;
      this.chkSkipLetterT.Location = new System.Drawing.Point(295, 157);
      this.chkSkipLetterT.Name = "chkSkipLetterT";
      this.chkSkipLetterT.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterT.TabIndex = 24;
      this.chkSkipLetterT.Text = "T";
      this.chkSkipLetterT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterT.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterH
      // 
      this.chkSkipLetterH.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterH.IsLightweight = false;
      this.chkSkipLetterH.Location = new System.Drawing.Point(237, 99);
      this.chkSkipLetterH.Name = "chkSkipLetterH";
      this.chkSkipLetterH.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterH.TabIndex = 12;
      this.chkSkipLetterH.Text = "H";
      this.chkSkipLetterH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterH.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterG
      // 
      this.chkSkipLetterG.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterG.IsLightweight = false;
      this.chkSkipLetterG.Location = new System.Drawing.Point(208, 99);
      this.chkSkipLetterG.Name = "chkSkipLetterG";
      this.chkSkipLetterG.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterG.TabIndex = 11;
      this.chkSkipLetterG.Text = "G";
      this.chkSkipLetterG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterG.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterF
      // 
      this.chkSkipLetterF.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterF.IsLightweight = false;
      this.chkSkipLetterF.Location = new System.Drawing.Point(179, 99);
      this.chkSkipLetterF.Name = "chkSkipLetterF";
      this.chkSkipLetterF.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterF.TabIndex = 10;
      this.chkSkipLetterF.Text = "F";
      this.chkSkipLetterF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterF.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterE
      // 
      this.chkSkipLetterE.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterE.IsLightweight = false;
      this.chkSkipLetterE.Location = new System.Drawing.Point(150, 99);
      this.chkSkipLetterE.Name = "chkSkipLetterE";
      this.chkSkipLetterE.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterE.TabIndex = 9;
      this.chkSkipLetterE.Text = "E";
      this.chkSkipLetterE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterE.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterN
      // 
      this.chkSkipLetterN.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterN.IsLightweight = false;
      this.chkSkipLetterN.Location = new System.Drawing.Point(295, 128);
      this.chkSkipLetterN.Name = "chkSkipLetterN";
      this.chkSkipLetterN.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterN.TabIndex = 18;
      this.chkSkipLetterN.Text = "N";
      this.chkSkipLetterN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterN.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterD
      // 
      this.chkSkipLetterD.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterD.IsLightweight = false;
      this.chkSkipLetterD.Location = new System.Drawing.Point(237, 70);
      this.chkSkipLetterD.Name = "chkSkipLetterD";
      this.chkSkipLetterD.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterD.TabIndex = 8;
      this.chkSkipLetterD.Text = "D";
      this.chkSkipLetterD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterD.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterC
      // 
      this.chkSkipLetterC.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterC.IsLightweight = false;
      this.chkSkipLetterC.Location = new System.Drawing.Point(208, 70);
      this.chkSkipLetterC.Name = "chkSkipLetterC";
      this.chkSkipLetterC.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterC.TabIndex = 7;
      this.chkSkipLetterC.Text = "C";
      this.chkSkipLetterC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterC.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterB
      // 
      this.chkSkipLetterB.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterB.IsLightweight = false;
      this.chkSkipLetterB.Location = new System.Drawing.Point(179, 70);
      this.chkSkipLetterB.Name = "chkSkipLetterB";
      this.chkSkipLetterB.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterB.TabIndex = 6;
      this.chkSkipLetterB.Text = "B";
      this.chkSkipLetterB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterB.UseVisualStyleBackColor = true;
      // 
      // chkSkipLetterA
      // 
      this.chkSkipLetterA.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSkipLetterA.IsLightweight = false;
      this.chkSkipLetterA.Location = new System.Drawing.Point(150, 70);
      this.chkSkipLetterA.Name = "chkSkipLetterA";
      this.chkSkipLetterA.Size = new System.Drawing.Size(23, 23);
      this.chkSkipLetterA.TabIndex = 5;
      this.chkSkipLetterA.Text = "A";
      this.chkSkipLetterA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSkipLetterA.UseVisualStyleBackColor = true;
      // 
      // lblSkipLetters
      // 
      this.lblSkipLetters.AutoSize = true;
      this.lblSkipLetters.Location = new System.Drawing.Point(3, 74);
      this.lblSkipLetters.Name = "lblSkipLetters";
      this.lblSkipLetters.Size = new System.Drawing.Size(67, 15);
      this.lblSkipLetters.TabIndex = 4;
      this.lblSkipLetters.Text = "Skip letters:";
      // 
      // lblLetterCase
      // 
      this.lblLetterCase.AutoSize = true;
      this.lblLetterCase.Location = new System.Drawing.Point(3, 3);
      this.lblLetterCase.Name = "lblLetterCase";
      this.lblLetterCase.Size = new System.Drawing.Size(66, 15);
      this.lblLetterCase.TabIndex = 0;
      this.lblLetterCase.Text = "Letter case:";
      // 
      // ctlUseLowerCaseLetters
      // 
      this.ctlUseLowerCaseLetters.AutoSize = true;
      this.ctlUseLowerCaseLetters.Location = new System.Drawing.Point(6, 21);
      this.ctlUseLowerCaseLetters.Name = "ctlUseLowerCaseLetters";
      this.ctlUseLowerCaseLetters.Size = new System.Drawing.Size(80, 19);
      this.ctlUseLowerCaseLetters.TabIndex = 2;
      this.ctlUseLowerCaseLetters.Text = "lower case";
      this.ctlUseLowerCaseLetters.CheckedChanged += new System.EventHandler(this.OnLetterCaseCheckedChanged);
      // 
      // ctlUseUpperCaseLetters
      // 
      this.ctlUseUpperCaseLetters.AutoSize = true;
      this.ctlUseUpperCaseLetters.Location = new System.Drawing.Point(6, 46);
      this.ctlUseUpperCaseLetters.Name = "ctlUseUpperCaseLetters";
      this.ctlUseUpperCaseLetters.Size = new System.Drawing.Size(86, 19);
      this.ctlUseUpperCaseLetters.TabIndex = 3;
      this.ctlUseUpperCaseLetters.Text = "UPPER case";
      this.ctlUseUpperCaseLetters.UseVisualStyleBackColor = true;
      this.ctlUseUpperCaseLetters.CheckedChanged += new System.EventHandler(this.OnLetterCaseCheckedChanged);
      // 
      // errorProvider
      // 
      this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.errorProvider.ContainerControl = this;
      this.errorProvider.DataSource = this.bindObject;
      // 
      // pnlMajorStartAt
      // 
      this.pnlMajorStartAt.Controls.Add(this.btnCopyMajorStartAt);
      this.pnlMajorStartAt.Controls.Add(this.ctlIsMajorStartAt0);
      this.pnlMajorStartAt.Controls.Add(this.lblMajorNumberStartAt);
      this.pnlMajorStartAt.Controls.Add(this.ctlIsMajorStartAt1);
      this.pnlMajorStartAt.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlMajorStartAt.Location = new System.Drawing.Point(0, 359);
      this.pnlMajorStartAt.Name = "pnlMajorStartAt";
      this.pnlMajorStartAt.Size = new System.Drawing.Size(480, 77);
      this.pnlMajorStartAt.TabIndex = 4;
      // 
      // btnCopyMajorStartAt
      // 
      this.btnCopyMajorStartAt.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
      this.btnCopyMajorStartAt.IsLightweight = true;
      this.btnCopyMajorStartAt.Location = new System.Drawing.Point(403, 0);
      this.btnCopyMajorStartAt.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
      this.btnCopyMajorStartAt.Name = "btnCopyMajorStartAt";
      this.btnCopyMajorStartAt.Size = new System.Drawing.Size(23, 23);
      this.btnCopyMajorStartAt.TabIndex = 1;
      this.btnCopyMajorStartAt.Visible = false;
      // 
      // ctlIsMajorStartAt0
      // 
      this.ctlIsMajorStartAt0.AutoSize = true;
      this.ctlIsMajorStartAt0.Location = new System.Drawing.Point(6, 21);
      this.ctlIsMajorStartAt0.Name = "ctlIsMajorStartAt0";
      this.ctlIsMajorStartAt0.Size = new System.Drawing.Size(31, 19);
      this.ctlIsMajorStartAt0.TabIndex = 2;
      this.ctlIsMajorStartAt0.Text = "0";
      this.ctlIsMajorStartAt0.UseVisualStyleBackColor = true;
      // 
      // pnlMinorStartAt
      // 
      this.pnlMinorStartAt.Controls.Add(this.btnCopyMinorStartAt);
      this.pnlMinorStartAt.Controls.Add(this.ctlIsMinorStartAt0);
      this.pnlMinorStartAt.Controls.Add(this.lblMinorNumberStartAt);
      this.pnlMinorStartAt.Controls.Add(this.ctlIsMinorStartAt1);
      this.pnlMinorStartAt.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlMinorStartAt.Location = new System.Drawing.Point(0, 563);
      this.pnlMinorStartAt.Name = "pnlMinorStartAt";
      this.pnlMinorStartAt.Size = new System.Drawing.Size(480, 77);
      this.pnlMinorStartAt.TabIndex = 6;
      // 
      // btnCopyMinorStartAt
      // 
      this.btnCopyMinorStartAt.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
      this.btnCopyMinorStartAt.IsLightweight = true;
      this.btnCopyMinorStartAt.Location = new System.Drawing.Point(403, 0);
      this.btnCopyMinorStartAt.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
      this.btnCopyMinorStartAt.Name = "btnCopyMinorStartAt";
      this.btnCopyMinorStartAt.Size = new System.Drawing.Size(23, 23);
      this.btnCopyMinorStartAt.TabIndex = 1;
      this.btnCopyMinorStartAt.Visible = false;
      // 
      // ctlIsMinorStartAt0
      // 
      this.ctlIsMinorStartAt0.AutoSize = true;
      this.ctlIsMinorStartAt0.Location = new System.Drawing.Point(6, 21);
      this.ctlIsMinorStartAt0.Name = "ctlIsMinorStartAt0";
      this.ctlIsMinorStartAt0.Size = new System.Drawing.Size(31, 19);
      this.ctlIsMinorStartAt0.TabIndex = 2;
      this.ctlIsMinorStartAt0.Text = "0";
      this.ctlIsMinorStartAt0.UseVisualStyleBackColor = true;
      // 
      // lblMinorNumberStartAt
      // 
      this.lblMinorNumberStartAt.AutoSize = true;
      this.lblMinorNumberStartAt.Location = new System.Drawing.Point(3, 3);
      this.lblMinorNumberStartAt.Name = "lblMinorNumberStartAt";
      this.lblMinorNumberStartAt.Size = new System.Drawing.Size(131, 15);
      this.lblMinorNumberStartAt.TabIndex = 0;
      this.lblMinorNumberStartAt.Text = "Minor number starts at:";
      // 
      // ctlIsMinorStartAt1
      // 
      this.ctlIsMinorStartAt1.AutoSize = true;
      this.ctlIsMinorStartAt1.Location = new System.Drawing.Point(6, 46);
      this.ctlIsMinorStartAt1.Name = "ctlIsMinorStartAt1";
      this.ctlIsMinorStartAt1.Size = new System.Drawing.Size(31, 19);
      this.ctlIsMinorStartAt1.TabIndex = 3;
      this.ctlIsMinorStartAt1.Text = "1";
      this.ctlIsMinorStartAt1.UseVisualStyleBackColor = true;
      // 
      // pnlTitleSpace
      // 
      this.pnlTitleSpace.Controls.Add(this.btnCopyTitleSpace);
      this.pnlTitleSpace.Controls.Add(this.ctlIsTitleSpaceReplaceWithUnderscore);
      this.pnlTitleSpace.Controls.Add(this.lblTitleSpace);
      this.pnlTitleSpace.Controls.Add(this.ctlIsTitleSpaceDontReplace);
      this.pnlTitleSpace.Controls.Add(this.ctlIsTitleSpaceReplaceWithHyphen);
      this.pnlTitleSpace.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTitleSpace.Location = new System.Drawing.Point(0, 58);
      this.pnlTitleSpace.Name = "pnlTitleSpace";
      this.pnlTitleSpace.Size = new System.Drawing.Size(480, 99);
      this.pnlTitleSpace.TabIndex = 1;
      // 
      // btnCopyTitleSpace
      // 
      this.btnCopyTitleSpace.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
      this.btnCopyTitleSpace.IsLightweight = true;
      this.btnCopyTitleSpace.Location = new System.Drawing.Point(403, 3);
      this.btnCopyTitleSpace.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
      this.btnCopyTitleSpace.Name = "btnCopyTitleSpace";
      this.btnCopyTitleSpace.Size = new System.Drawing.Size(23, 23);
      this.btnCopyTitleSpace.TabIndex = 1;
      this.btnCopyTitleSpace.Visible = false;
      // 
      // ctlIsTitleSpaceReplaceWithUnderscore
      // 
      this.ctlIsTitleSpaceReplaceWithUnderscore.AutoSize = true;
      this.ctlIsTitleSpaceReplaceWithUnderscore.Location = new System.Drawing.Point(6, 74);
      this.ctlIsTitleSpaceReplaceWithUnderscore.Name = "ctlIsTitleSpaceReplaceWithUnderscore";
      this.ctlIsTitleSpaceReplaceWithUnderscore.Size = new System.Drawing.Size(154, 19);
      this.ctlIsTitleSpaceReplaceWithUnderscore.TabIndex = 4;
      this.ctlIsTitleSpaceReplaceWithUnderscore.Text = "Replace with underscore";
      this.ctlIsTitleSpaceReplaceWithUnderscore.UseVisualStyleBackColor = true;
      // 
      // lblTitleSpace
      // 
      this.lblTitleSpace.AutoSize = true;
      this.lblTitleSpace.Location = new System.Drawing.Point(3, 6);
      this.lblTitleSpace.Name = "lblTitleSpace";
      this.lblTitleSpace.Size = new System.Drawing.Size(150, 15);
      this.lblTitleSpace.TabIndex = 0;
      this.lblTitleSpace.Text = "Title 1 spaces in file names:";
      // 
      // ctlIsTitleSpaceDontReplace
      // 
      this.ctlIsTitleSpaceDontReplace.AutoSize = true;
      this.ctlIsTitleSpaceDontReplace.Location = new System.Drawing.Point(6, 24);
      this.ctlIsTitleSpaceDontReplace.Name = "ctlIsTitleSpaceDontReplace";
      this.ctlIsTitleSpaceDontReplace.Size = new System.Drawing.Size(103, 19);
      this.ctlIsTitleSpaceDontReplace.TabIndex = 2;
      this.ctlIsTitleSpaceDontReplace.Text = "(Don’t replace)";
      // 
      // ctlIsTitleSpaceReplaceWithHyphen
      // 
      this.ctlIsTitleSpaceReplaceWithHyphen.AutoSize = true;
      this.ctlIsTitleSpaceReplaceWithHyphen.Location = new System.Drawing.Point(6, 49);
      this.ctlIsTitleSpaceReplaceWithHyphen.Name = "ctlIsTitleSpaceReplaceWithHyphen";
      this.ctlIsTitleSpaceReplaceWithHyphen.Size = new System.Drawing.Size(135, 19);
      this.ctlIsTitleSpaceReplaceWithHyphen.TabIndex = 3;
      this.ctlIsTitleSpaceReplaceWithHyphen.Text = "Replace with hyphen";
      this.ctlIsTitleSpaceReplaceWithHyphen.UseVisualStyleBackColor = true;
      // 
      // ctlPdfNameFormat
      // 
      this.ctlPdfNameFormat.Location = new System.Drawing.Point(0, 0);
      this.ctlPdfNameFormat.Name = "ctlPdfNameFormat";
      this.ctlPdfNameFormat.Size = new System.Drawing.Size(480, 29);
      this.ctlPdfNameFormat.TabIndex = 0;
      // 
      // ctlFileNameFormat
      // 
      this.ctlFileNameFormat.Location = new System.Drawing.Point(0, 0);
      this.ctlFileNameFormat.Name = "ctlFileNameFormat";
      this.ctlFileNameFormat.Size = new System.Drawing.Size(480, 29);
      this.ctlFileNameFormat.TabIndex = 0;
      // 
      // bindObject
      // 
      this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentRevisionCodeScheme);
      // 
      // CtlDocumentRevisionCodeSchemeEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlLetterCase);
      this.Controls.Add(this.pnlUseDotSeparator);
      this.Controls.Add(this.pnlMinorMinDigits);
      this.Controls.Add(this.pnlMinorStartAt);
      this.Controls.Add(this.pnlMajorMinDigits);
      this.Controls.Add(this.pnlMajorStartAt);
      this.Controls.Add(this.pnlRevisionScheme);
      this.Controls.Add(this.pnlRevisionCode);
      this.Controls.Add(this.pnlTitleSpace);
      this.Controls.Add(this.pnlPdfNameFormat);
      this.Controls.Add(this.pnlFileNameFormat);
      this.Name = "CtlDocumentRevisionCodeSchemeEdit";
      this.Size = new System.Drawing.Size(480, 1016);
      this.pnlFileNameFormat.ResumeLayout(false);
      this.pnlPdfNameFormat.ResumeLayout(false);
      this.pnlRevisionCode.ResumeLayout(false);
      this.pnlRevisionCode.PerformLayout();
      this.pnlRevisionScheme.ResumeLayout(false);
      this.pnlRevisionScheme.PerformLayout();
      this.pnlMajorMinDigits.ResumeLayout(false);
      this.pnlMajorMinDigits.PerformLayout();
      this.pnlMinorMinDigits.ResumeLayout(false);
      this.pnlMinorMinDigits.PerformLayout();
      this.pnlUseDotSeparator.ResumeLayout(false);
      this.pnlUseDotSeparator.PerformLayout();
      this.pnlLetterCase.ResumeLayout(false);
      this.pnlLetterCase.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.pnlMajorStartAt.ResumeLayout(false);
      this.pnlMajorStartAt.PerformLayout();
      this.pnlMinorStartAt.ResumeLayout(false);
      this.pnlMinorStartAt.PerformLayout();
      this.pnlTitleSpace.ResumeLayout(false);
      this.pnlTitleSpace.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel pnlFileNameFormat;
    private System.Windows.Forms.Panel pnlPdfNameFormat;
    private System.Windows.Forms.Panel pnlRevisionCode;
    private System.Windows.Forms.LblLabel lblRevisionCode;
    private System.Windows.Forms.LblLabel lblRevisionCodePrefix;
    private System.Windows.Forms.LblLabel lblRevisionCodeSuffix;
    private System.Windows.Forms.Panel pnlRevisionScheme;
    private System.Windows.Forms.Panel pnlMajorMinDigits;
    private System.Windows.Forms.Panel pnlMinorMinDigits;
    private System.Windows.Forms.Panel pnlUseDotSeparator;
    private System.Windows.Forms.Panel pnlLetterCase;
    private System.Windows.Forms.ErrorProvider errorProvider;
    public System.Windows.Forms.BindingSource bindObject;
    private System.Windows.Forms.Panel pnlMajorStartAt;
    private System.Windows.Forms.Panel pnlMinorStartAt;
    private System.Windows.Forms.Panel pnlTitleSpace;
    public System.Windows.Forms.BtnLightweight btnCopyTitleSpace;
    public System.Windows.Forms.BtnLightweight btnCopyPrefixSuffix;
    public System.Windows.Forms.BtnLightweight btnCopyRevisionScheme;
    public System.Windows.Forms.BtnLightweight btnCopyMajorStartAt;
    public System.Windows.Forms.BtnLightweight btnCopyMajorMinDigits;
    public System.Windows.Forms.BtnLightweight btnCopyMinorStartAt;
    public System.Windows.Forms.BtnLightweight btnCopyMinorMinDigits;
    public System.Windows.Forms.BtnLightweight btnCopyUseDotSeparator;
    public System.Windows.Forms.BtnLightweight btnCopyLetterCase;
    public System.Windows.Forms.BtnLightweight btnCopySkipLetters;
    public CtlDocumentNameFormat ctlFileNameFormat;
    public CtlDocumentNameFormat ctlPdfNameFormat;
    public System.Windows.Forms.CboComboBox cboRevisionCodeSuffix;
    public System.Windows.Forms.CboComboBox cboRevisionCodePrefix;
    public System.Windows.Forms.CtlRadioButton ctlIsMajorDotMinorNumber;
    public System.Windows.Forms.CtlRadioButton ctlIsInteger;
    public System.Windows.Forms.CtlRadioButton ctlIsLetterNumber;
    public System.Windows.Forms.CtlRadioButton ctlIsNumberLetter;
    public System.Windows.Forms.CtlRadioButton ctlIsLetter;
    public System.Windows.Forms.CtlRadioButton ctlIsMajorMinDigits4;
    public System.Windows.Forms.CtlRadioButton ctlIsMajorMinDigits3;
    public System.Windows.Forms.CtlRadioButton ctlIsMajorMinDigits1;
    public System.Windows.Forms.CtlRadioButton ctlIsMajorMinDigits2;
    public System.Windows.Forms.CtlRadioButton ctlIsMinorMinDigits4;
    public System.Windows.Forms.CtlRadioButton ctlIsMinorMinDigits3;
    public System.Windows.Forms.CtlRadioButton ctlIsMinorMinDigits1;
    public System.Windows.Forms.CtlRadioButton ctlIsMinorMinDigits2;
    public System.Windows.Forms.CtlRadioButton ctlUseLowerCaseLetters;
    public System.Windows.Forms.CtlRadioButton ctlUseUpperCaseLetters;
    public System.Windows.Forms.ChkCheckBox chkUseDotSeparator;
    public System.Windows.Forms.ChkLightweight chkSkipLetterZ;
    public System.Windows.Forms.ChkLightweight chkSkipLetterY;
    public System.Windows.Forms.ChkLightweight chkSkipLetterX;
    public System.Windows.Forms.ChkLightweight chkSkipLetterW;
    public System.Windows.Forms.ChkLightweight chkSkipLetterV;
    public System.Windows.Forms.ChkLightweight chkSkipLetterU;
    public System.Windows.Forms.ChkLightweight chkSkipLetterS;
    public System.Windows.Forms.ChkLightweight chkSkipLetterR;
    public System.Windows.Forms.ChkLightweight chkSkipLetterQ;
    public System.Windows.Forms.ChkLightweight chkSkipLetterP;
    public System.Windows.Forms.ChkLightweight chkSkipLetterO;
    public System.Windows.Forms.ChkLightweight chkSkipLetterM;
    public System.Windows.Forms.ChkLightweight chkSkipLetterL;
    public System.Windows.Forms.ChkLightweight chkSkipLetterK;
    public System.Windows.Forms.ChkLightweight chkSkipLetterJ;
    public System.Windows.Forms.ChkLightweight chkSkipLetterI;
    public System.Windows.Forms.ChkLightweight chkSkipLetterT;
    public System.Windows.Forms.ChkLightweight chkSkipLetterH;
    public System.Windows.Forms.ChkLightweight chkSkipLetterG;
    public System.Windows.Forms.ChkLightweight chkSkipLetterF;
    public System.Windows.Forms.ChkLightweight chkSkipLetterE;
    public System.Windows.Forms.ChkLightweight chkSkipLetterN;
    public System.Windows.Forms.ChkLightweight chkSkipLetterD;
    public System.Windows.Forms.ChkLightweight chkSkipLetterC;
    public System.Windows.Forms.ChkLightweight chkSkipLetterB;
    public System.Windows.Forms.ChkLightweight chkSkipLetterA;
    public System.Windows.Forms.CtlRadioButton ctlIsMajorStartAt1;
    public System.Windows.Forms.CtlRadioButton ctlIsMajorStartAt0;
    public System.Windows.Forms.CtlRadioButton ctlIsMinorStartAt0;
    public System.Windows.Forms.CtlRadioButton ctlIsMinorStartAt1;
    public System.Windows.Forms.CtlRadioButton ctlIsTitleSpaceReplaceWithUnderscore;
    public System.Windows.Forms.CtlRadioButton ctlIsTitleSpaceDontReplace;
    public System.Windows.Forms.CtlRadioButton ctlIsTitleSpaceReplaceWithHyphen;
    public System.Windows.Forms.LblLabel lblRevisionScheme;
    public System.Windows.Forms.LblLabel lblMajorMinDigits;
    public System.Windows.Forms.LblLabel lblMinorMinDigits;
    public System.Windows.Forms.LblLabel lblLetterCase;
    public System.Windows.Forms.LblLabel lblSkipLetters;
    public System.Windows.Forms.LblLabel lblMajorNumberStartAt;
    public System.Windows.Forms.LblLabel lblMinorNumberStartAt;
    public System.Windows.Forms.LblLabel lblTitleSpace;
  }
}
