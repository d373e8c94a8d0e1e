/*
 * Provides the edit dialog for one PropertyFormatPart: its prefix, value and suffix, plus how a
 * regular expression for the value is chosen (none, manual or automatic) and, for automatic, which
 * characters and lengths it allows. The protected constructor builds the controls, fills the value
 * list and declares every binding against the inherited bindObject. The public constructor then
 * stores the object in BusinessObject, and OnLoad attaches it as the data source. RebindUIAsync
 * later detaches the object, optionally saving it, and can attach it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows.Csla;
using CslaDataBindingExtensions = System.Windows.Forms.CslaDataBindingExtensions;
using DataBindingExtensions = System.Windows.Forms.DataBindingExtensions;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Binds the controls both ways to a single PropertyFormatPart through bindObject; the form's
    /// own code holds no other copy of the data.
    /// </summary>
    public class FormPropertyFormatPartEdit : FormBaseEdit
    {
        private LblLabel lblPrefix;
        private LblLabel lblSuffix;
        private TxtTextBox txtManualRegexPattern;
        private LblLabel lblValue;
        /// <summary>
        /// The designer offers ")" and "]" but leaves the default drop-down style, so other suffix
        /// text can also be typed.
        /// </summary>
        private CboComboBox cboSuffix;
        /// <summary>
        /// Offers "-" and "_" in the designer, and like the suffix box it also accepts typed text.
        /// </summary>
        private CboComboBox cboPrefix;
        private LblHeadingMed lblRegularExpressionForValue;
        /// <summary>
        /// Starts checked in the designer. Once the data source is set, the bound object's values
        /// decide which of the three type buttons is checked.
        /// </summary>
        private CtlRadioButton ctlIsRegexTypeNone;
        private CtlRadioButton ctlIsRegexTypeAutomatic;
        private CtlRadioButton ctlIsRegexTypeManual;
        private ChkCheckBox chkAllowLowerCaseLetters;
        private ChkCheckBox chkAllowUpperCaseLetters;
        private ChkCheckBox chkAllowNumbers;
        private LblLabel lblSquareBrackets;
        private ChkCheckBox chkAllowSquareBrackets;
        private LblLabel lblRoundBrackets;
        private ChkCheckBox chkAllowRoundBrackets;
        private ChkCheckBox chkAllowSpace;
        private LblLabel lblUnderscore;
        private ChkCheckBox chkAllowUnderscore;
        private LblLabel lblHyphen;
        private LblLabel lblNumbers;
        private LblLabel lblUpperCaseLetters;
        private LblLabel lblLowerCaseLetters;
        private ChkCheckBox chkAllowHyphen;
        private ChkCheckBox chkHasMaximumLength;
        private CtlNumericUpDown ctlMaximumLength;
        private ChkCheckBox chkHasMinimumLength;
        private CtlNumericUpDown ctlMinimumLength;
        private LblHeadingSml lblRestrictTextLength;
        private LblHeadingSml lblCharactersAllowed;
        private Panel pnlAutomaticRegex;
        private Panel pnlRegexType;
        private Panel pnlTop;
        private LblLabel lblPartFormat;
        /// <summary>
        /// Uses DropDownList style, so only entries from the value list can be chosen.
        /// </summary>
        private CboComboBox cboValue;
        private Panel pnlRegex;
        private CtlRadioButton ctlAllowAnyCharacter;
        private CtlRadioButton ctlRestrictCharacters;
        private LblHeadingMed lblAutomaticRegularExpression;
        private Panel pnlRestrictCharacters;
        /// <summary>
        /// Read-only in the designer, so it only shows the pattern the bound object supplies.
        /// </summary>
        private TxtTextBox txtAutomaticRegexPattern;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormPropertyFormatPartEdit"/> class.
        /// </summary>
        protected FormPropertyFormatPartEdit()
        {
            // Must run first, because it creates every control used below. It also sets
            // bindObject.DataSource to the PropertyFormatPart type, so the property list is known
            // before any object is attached.
            InitializeComponent();

            //Ensure binding is setup correctly
            cboValue.DisplayMember = nameof(Dravidor.Business.DisplayValueItem.Display);
            // Display and value members are set before the list is assigned, so the items show
            // their Display text at once.
            cboValue.ValueMember = nameof(Dravidor.Business.DisplayValueItem.Value);
            cboValue.DataSource = Business.ProjectManagementPropertyEnumExtensions.GetList();

            // SetUpBindings needs cboValue's DataSource already set, so that binding ValueProperty
            // matches against Value and not the item objects.
            SetUpBindings();

        }

        /// <summary>
        /// Initializes a new instance of the FormPropertyFormatPartEdit class
        /// for the supplied business object
        /// </summary>
        /// <param name="part">A new or existing PropertyFormatPart obect</param>
        public FormPropertyFormatPartEdit(Business.PropertyFormatPart part) : this()
        {
            // this() has already run, so the bindings exist here. The object is only stored now
            // and is not shown until OnLoad.
            BusinessObject = part;
        }

        /// <summary>
        /// Only wires each control to a property of the bound object; no data flows until BindUI
        /// assigns the data source.
        /// </summary>
        private void SetUpBindings()
        {
            CslaDataBindingExtensions.Bind(cboPrefix, bindObject, Business.PropertyFormatPart.PrefixProperty);

            // Binds the selected Value of the chosen list item, not the item itself, because
            // ValueMember was set earlier.
            CslaDataBindingExtensions.Bind(cboValue, bindObject, Business.PropertyFormatPart.ValueProperty);

            CslaDataBindingExtensions.Bind(cboSuffix, bindObject, Business.PropertyFormatPart.SuffixProperty);

            // The panel's binding follows CanHaveRegexProperty, so the whole regex section is
            // controlled by that one property.
            CslaDataBindingExtensions.Bind(pnlRegex, bindObject, Business.PropertyFormatPart.CanHaveRegexProperty);

            // None, Manual and Automatic each bind to their own bool property, so the business
            // object decides which one is set.
            CslaDataBindingExtensions.Bind(ctlIsRegexTypeNone, bindObject, Business.PropertyFormatPart.IsRegexTypeNoneProperty);
            CslaDataBindingExtensions.Bind(ctlIsRegexTypeManual, bindObject, Business.PropertyFormatPart.IsRegexTypeManualProperty);
            CslaDataBindingExtensions.Bind(txtManualRegexPattern, bindObject, Business.PropertyFormatPart.ManualRegexPatternProperty);
            // The manual pattern box is editable only while the manual type is chosen. It shares
            // IsRegexTypeManualProperty with the radio button above.
            CslaDataBindingExtensions.BindEnabled(txtManualRegexPattern, bindObject, Business.PropertyFormatPart.IsRegexTypeManualProperty);           

            CslaDataBindingExtensions.Bind(ctlIsRegexTypeAutomatic, bindObject, Business.PropertyFormatPart.IsRegexTypeAutomaticProperty);
            // Shows AutomaticRegexPatternProperty; the box cannot be edited, so the binding only
            // carries the value to the screen.
            CslaDataBindingExtensions.Bind(txtAutomaticRegexPattern, bindObject, Business.PropertyFormatPart.AutomaticRegexPatternProperty);
            // The automatic options panel follows the same property as the automatic radio button,
            // so the two cannot disagree.
            CslaDataBindingExtensions.Bind(pnlAutomaticRegex, bindObject, Business.PropertyFormatPart.IsRegexTypeAutomaticProperty);


            // These two buttons sit in pnlAutomaticRegex, which is nested in pnlRegex. The
            // character options therefore depend on three stacked panel bindings.
            CslaDataBindingExtensions.Bind(ctlAllowAnyCharacter, bindObject, Business.PropertyFormatPart.AllowAnyCharacterProperty);
            CslaDataBindingExtensions.Bind(ctlRestrictCharacters, bindObject, Business.PropertyFormatPart.RestrictCharactersProperty);
            // The character check boxes sit in this panel, which follows
            // RestrictCharactersProperty, so they only matter when characters are restricted.
            CslaDataBindingExtensions.Bind(pnlRestrictCharacters, bindObject, Business.PropertyFormatPart.RestrictCharactersProperty);
            
            // Each check box maps to one Allow property. The gray labels beside them show the
            // characters; the space box has no such label.
            CslaDataBindingExtensions.Bind(chkAllowLowerCaseLetters, bindObject, Business.PropertyFormatPart.AllowLowerCaseLettersProperty);
            CslaDataBindingExtensions.Bind(chkAllowUpperCaseLetters, bindObject, Business.PropertyFormatPart.AllowUpperCaseLettersProperty);
            CslaDataBindingExtensions.Bind(chkAllowNumbers, bindObject, Business.PropertyFormatPart.AllowNumbersProperty);
            CslaDataBindingExtensions.Bind(chkAllowHyphen, bindObject, Business.PropertyFormatPart.AllowHyphenProperty);
            CslaDataBindingExtensions.Bind(chkAllowUnderscore, bindObject, Business.PropertyFormatPart.AllowUnderscoreProperty);
            CslaDataBindingExtensions.Bind(chkAllowRoundBrackets, bindObject, Business.PropertyFormatPart.AllowRoundBracketsProperty);
            CslaDataBindingExtensions.Bind(chkAllowSquareBrackets, bindObject, Business.PropertyFormatPart.AllowSquareBracketsProperty);
            CslaDataBindingExtensions.Bind(chkAllowSpace, bindObject, Business.PropertyFormatPart.AllowSpaceProperty);
            
            CslaDataBindingExtensions.Bind(chkHasMinimumLength, bindObject, Business.PropertyFormatPart.HasMinimumLengthProperty);
            // The designer's starting value of 1 is replaced by the bound object's value once the
            // data source is set.
            CslaDataBindingExtensions.Bind(ctlMinimumLength, bindObject, Business.PropertyFormatPart.MinimumLengthProperty);
            // Each length box is enabled only while its matching check box is ticked; the box
            // itself has a minimum of 1, so a length of zero cannot be entered.
            CslaDataBindingExtensions.BindEnabled(ctlMinimumLength, bindObject, Business.PropertyFormatPart.HasMinimumLengthProperty);

            // Works the same way as the minimum pair above, with its own Has flag and its own
            // minimum of 1.
            CslaDataBindingExtensions.Bind(chkHasMaximumLength, bindObject, Business.PropertyFormatPart.HasMaximumLengthProperty);
            CslaDataBindingExtensions.Bind(ctlMaximumLength, bindObject, Business.PropertyFormatPart.MaximumLengthProperty);
            CslaDataBindingExtensions.BindEnabled(ctlMaximumLength, bindObject, Business.PropertyFormatPart.HasMaximumLengthProperty);
        }



        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, so any setup it does is finished before the data source is
            // attached.
            base.OnLoad(e);
            BindUI();
        }

        private void BindUI()
        {
            // The data source is assigned in OnLoad rather than the constructor, so BusinessObject
            // set by the public constructor is in place before any control reads from it.
            bindObject.DataSource = BusinessObject;
        }

        /// <summary>
        /// Returns null if BusinessObject holds some other type.
        /// </summary>
        public Business.PropertyFormatPart PropertyFormatPart => BusinessObject as Business.PropertyFormatPart;

        /// <summary>
        /// Asynchronously rebind UI, optionally save editable business object (default true)
        /// </summary>
        /// <param name="saveObject">Whether to save editable business object</param>
        /// <param name="rebind">Whether to bind the UI again afterwards</param>
        protected override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            // Stays false unless Unbind returns normally. For example, RebindUIAsync(true, false)
            // with a successful Unbind returns true and leaves the form detached.
            // RebindUIAsync(false, true) unbinds without a save request, binds again and resets.
            bool result = false;
            // Suspending list-changed events while unbinding stops the bound controls from
            // refreshing against a half-detached object, so ResetBindings below is what repaints
            // them once events are back on.
            bindObject.RaiseListChangedEvents = false;
            try
            {
                // The saveObject flag is passed straight to Unbind; whether anything is saved is
                // left to that method.
                bindObject.Unbind(saveObject);
                result = true;
            }
            finally
            {
                // If Unbind threw, result is still false and the form is bound again even when
                // rebind was false, so the controls are never left detached from the business
                // object. The exception still propagates after this block.
                if (rebind || !result) BindUI();
                // This runs in every case, so list-changed events are always turned back on, even
                // when Unbind throws.
                bindObject.RaiseListChangedEvents = true;
                // Bindings are reset only after events are re-enabled; resetting them while
                // RaiseListChangedEvents is false would not reach the controls.
                if (rebind || !result) bindObject.ResetBindings(false);
            }
            // Nothing here awaits, so the result is wrapped in a completed task to satisfy the
            // async override.
            return Task.FromResult(result);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is checked for null because it is only set when the form actually holds
            // designer components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class is always asked to dispose as well, whether or not components
            // existed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPrefix = new System.Windows.Forms.LblLabel();
            this.txtManualRegexPattern = new System.Windows.Forms.TxtTextBox();
            this.lblValue = new System.Windows.Forms.LblLabel();
            this.lblSuffix = new System.Windows.Forms.LblLabel();
            this.cboSuffix = new System.Windows.Forms.CboComboBox();
            this.cboPrefix = new System.Windows.Forms.CboComboBox();
            this.lblRegularExpressionForValue = new System.Windows.Forms.LblHeadingMed();
            this.ctlIsRegexTypeNone = new System.Windows.Forms.CtlRadioButton();
            this.ctlIsRegexTypeAutomatic = new System.Windows.Forms.CtlRadioButton();
            this.ctlIsRegexTypeManual = new System.Windows.Forms.CtlRadioButton();
            this.chkAllowLowerCaseLetters = new System.Windows.Forms.ChkCheckBox();
            this.chkAllowUpperCaseLetters = new System.Windows.Forms.ChkCheckBox();
            this.chkAllowNumbers = new System.Windows.Forms.ChkCheckBox();
            this.chkAllowHyphen = new System.Windows.Forms.ChkCheckBox();
            this.lblLowerCaseLetters = new System.Windows.Forms.LblLabel();
            this.lblUpperCaseLetters = new System.Windows.Forms.LblLabel();
            this.lblNumbers = new System.Windows.Forms.LblLabel();
            this.lblHyphen = new System.Windows.Forms.LblLabel();
            this.lblUnderscore = new System.Windows.Forms.LblLabel();
            this.chkAllowUnderscore = new System.Windows.Forms.ChkCheckBox();
            this.chkAllowSpace = new System.Windows.Forms.ChkCheckBox();
            this.lblRoundBrackets = new System.Windows.Forms.LblLabel();
            this.chkAllowRoundBrackets = new System.Windows.Forms.ChkCheckBox();
            this.lblSquareBrackets = new System.Windows.Forms.LblLabel();
            this.chkAllowSquareBrackets = new System.Windows.Forms.ChkCheckBox();
            this.ctlMinimumLength = new System.Windows.Forms.CtlNumericUpDown();
            this.chkHasMinimumLength = new System.Windows.Forms.ChkCheckBox();
            this.chkHasMaximumLength = new System.Windows.Forms.ChkCheckBox();
            this.ctlMaximumLength = new System.Windows.Forms.CtlNumericUpDown();
            this.lblRestrictTextLength = new System.Windows.Forms.LblHeadingSml();
            this.lblCharactersAllowed = new System.Windows.Forms.LblHeadingSml();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblPartFormat = new System.Windows.Forms.LblLabel();
            this.cboValue = new System.Windows.Forms.CboComboBox();
            this.pnlRegexType = new System.Windows.Forms.Panel();
            this.txtAutomaticRegexPattern = new System.Windows.Forms.TxtTextBox();
            this.pnlAutomaticRegex = new System.Windows.Forms.Panel();
            this.pnlRestrictCharacters = new System.Windows.Forms.Panel();
            this.lblAutomaticRegularExpression = new System.Windows.Forms.LblHeadingMed();
            this.ctlAllowAnyCharacter = new System.Windows.Forms.CtlRadioButton();
            this.ctlRestrictCharacters = new System.Windows.Forms.CtlRadioButton();
            this.pnlRegex = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMinimumLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMaximumLength)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlRegexType.SuspendLayout();
            this.pnlAutomaticRegex.SuspendLayout();
            this.pnlRestrictCharacters.SuspendLayout();
            this.pnlRegex.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof (RalnoVel.TelriRex.Business.PropertyFormatPart);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlRegex);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new System.Drawing.Size(648, 563);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 563);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(648, 35);
            // 
            // lblPrefix
            // 
            this.lblPrefix.AutoSize = true;
            this.lblPrefix.Location = new System.Drawing.Point(167, 9);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(39, 15);
            this.lblPrefix.TabIndex = 1;
            this.lblPrefix.Text = "Prefix:";
            // 
            // txtManualRegexPattern
            // 
            this.txtManualRegexPattern.Editable = true;
            this.txtManualRegexPattern.Location = new System.Drawing.Point(170, 65);
            this.txtManualRegexPattern.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtManualRegexPattern.Name = "txtManualRegexPattern";
            this.txtManualRegexPattern.Size = new System.Drawing.Size(462, 23);
            this.txtManualRegexPattern.TabIndex = 3;
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(283, 9);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(38, 15);
            this.lblValue.TabIndex = 3;
            this.lblValue.Text = "Value:";
            // 
            // lblSuffix
            // 
            this.lblSuffix.AutoSize = true;
            this.lblSuffix.Location = new System.Drawing.Point(528, 9);
            this.lblSuffix.Name = "lblSuffix";
            this.lblSuffix.Size = new System.Drawing.Size(39, 15);
            this.lblSuffix.TabIndex = 5;
            this.lblSuffix.Text = "Suffix:";
            // 
            // cboSuffix
            // 
            this.cboSuffix.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboSuffix.FormattingEnabled = true;
            this.cboSuffix.Items.AddRange(new object[] {
            ")",
            "]"});
            this.cboSuffix.Location = new System.Drawing.Point(532, 27);
            this.cboSuffix.Name = "cboSuffix";
            this.cboSuffix.Size = new System.Drawing.Size(100, 23);
            this.cboSuffix.TabIndex = 6;
            // 
            // cboPrefix
            // 
            this.cboPrefix.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboPrefix.FormattingEnabled = true;
            this.cboPrefix.Items.AddRange(new object[] {
            "-",
            "_"});
            this.cboPrefix.Location = new System.Drawing.Point(170, 27);
            this.cboPrefix.Name = "cboPrefix";
            this.cboPrefix.Size = new System.Drawing.Size(100, 23);
            this.cboPrefix.TabIndex = 2;
            // 
            // lblRegularExpressionForValue
            // 
            this.lblRegularExpressionForValue.AutoSize = true;
            this.lblRegularExpressionForValue.Location = new System.Drawing.Point(8, 12);
            this.lblRegularExpressionForValue.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblRegularExpressionForValue.Name = "lblRegularExpressionForValue";
            this.lblRegularExpressionForValue.Size = new System.Drawing.Size(207, 21);
            this.lblRegularExpressionForValue.TabIndex = 0;
            this.lblRegularExpressionForValue.Text = "Regular expression for value";
            // 
            // ctlIsRegexTypeNone
            // 
            this.ctlIsRegexTypeNone.AutoSize = true;
            this.ctlIsRegexTypeNone.Checked = true;
            this.ctlIsRegexTypeNone.Location = new System.Drawing.Point(12, 36);
            this.ctlIsRegexTypeNone.Name = "ctlIsRegexTypeNone";
            this.ctlIsRegexTypeNone.Size = new System.Drawing.Size(54, 19);
            this.ctlIsRegexTypeNone.TabIndex = 1;
            this.ctlIsRegexTypeNone.TabStop = true;
            this.ctlIsRegexTypeNone.Text = "None";
            this.ctlIsRegexTypeNone.UseVisualStyleBackColor = true;
            // 
            // ctlIsRegexTypeAutomatic
            // 
            this.ctlIsRegexTypeAutomatic.AutoSize = true;
            this.ctlIsRegexTypeAutomatic.Location = new System.Drawing.Point(12, 95);
            this.ctlIsRegexTypeAutomatic.Name = "ctlIsRegexTypeAutomatic";
            this.ctlIsRegexTypeAutomatic.Size = new System.Drawing.Size(81, 19);
            this.ctlIsRegexTypeAutomatic.TabIndex = 4;
            this.ctlIsRegexTypeAutomatic.Text = "Automatic";
            this.ctlIsRegexTypeAutomatic.UseVisualStyleBackColor = true;
            // 
            // ctlIsRegexTypeManual
            // 
            this.ctlIsRegexTypeManual.AutoSize = true;
            this.ctlIsRegexTypeManual.Location = new System.Drawing.Point(12, 66);
            this.ctlIsRegexTypeManual.Name = "ctlIsRegexTypeManual";
            this.ctlIsRegexTypeManual.Size = new System.Drawing.Size(68, 19);
            this.ctlIsRegexTypeManual.TabIndex = 2;
            this.ctlIsRegexTypeManual.Text = "Manual:";
            this.ctlIsRegexTypeManual.UseVisualStyleBackColor = true;
            // 
            // chkAllowLowerCaseLetters
            // 
            this.chkAllowLowerCaseLetters.AutoSize = true;
            this.chkAllowLowerCaseLetters.Location = new System.Drawing.Point(30, 3);
            this.chkAllowLowerCaseLetters.Name = "chkAllowLowerCaseLetters";
            this.chkAllowLowerCaseLetters.Size = new System.Drawing.Size(119, 19);
            this.chkAllowLowerCaseLetters.TabIndex = 0;
            this.chkAllowLowerCaseLetters.Text = "Lower case letters";
            this.chkAllowLowerCaseLetters.UseVisualStyleBackColor = true;
            // 
            // chkAllowUpperCaseLetters
            // 
            this.chkAllowUpperCaseLetters.AutoSize = true;
            this.chkAllowUpperCaseLetters.Location = new System.Drawing.Point(30, 28);
            this.chkAllowUpperCaseLetters.Name = "chkAllowUpperCaseLetters";
            this.chkAllowUpperCaseLetters.Size = new System.Drawing.Size(119, 19);
            this.chkAllowUpperCaseLetters.TabIndex = 2;
            this.chkAllowUpperCaseLetters.Text = "Upper case letters";
            this.chkAllowUpperCaseLetters.UseVisualStyleBackColor = true;
            // 
            // chkAllowNumbers
            // 
            this.chkAllowNumbers.AutoSize = true;
            this.chkAllowNumbers.Location = new System.Drawing.Point(30, 53);
            this.chkAllowNumbers.Name = "chkAllowNumbers";
            this.chkAllowNumbers.Size = new System.Drawing.Size(75, 19);
            this.chkAllowNumbers.TabIndex = 4;
            this.chkAllowNumbers.Text = "Numbers";
            this.chkAllowNumbers.UseVisualStyleBackColor = true;
            // 
            // chkAllowHyphen
            // 
            this.chkAllowHyphen.AutoSize = true;
            this.chkAllowHyphen.Location = new System.Drawing.Point(30, 78);
            this.chkAllowHyphen.Name = "chkAllowHyphen";
            this.chkAllowHyphen.Size = new System.Drawing.Size(68, 19);
            this.chkAllowHyphen.TabIndex = 6;
            this.chkAllowHyphen.Text = "Hyphen";
            this.chkAllowHyphen.UseVisualStyleBackColor = true;
            // 
            // lblLowerCaseLetters
            // 
            this.lblLowerCaseLetters.AutoSize = true;
            this.lblLowerCaseLetters.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblLowerCaseLetters.Location = new System.Drawing.Point(167, 4);
            this.lblLowerCaseLetters.Name = "lblLowerCaseLetters";
            this.lblLowerCaseLetters.Size = new System.Drawing.Size(23, 15);
            this.lblLowerCaseLetters.TabIndex = 1;
            this.lblLowerCaseLetters.Text = "a-z";
            // 
            // lblUpperCaseLetters
            // 
            this.lblUpperCaseLetters.AutoSize = true;
            this.lblUpperCaseLetters.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblUpperCaseLetters.Location = new System.Drawing.Point(167, 29);
            this.lblUpperCaseLetters.Name = "lblUpperCaseLetters";
            this.lblUpperCaseLetters.Size = new System.Drawing.Size(27, 15);
            this.lblUpperCaseLetters.TabIndex = 3;
            this.lblUpperCaseLetters.Text = "A-Z";
            // 
            // lblNumbers
            // 
            this.lblNumbers.AutoSize = true;
            this.lblNumbers.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblNumbers.Location = new System.Drawing.Point(167, 54);
            this.lblNumbers.Name = "lblNumbers";
            this.lblNumbers.Size = new System.Drawing.Size(24, 15);
            this.lblNumbers.TabIndex = 5;
            this.lblNumbers.Text = "0-9";
            // 
            // lblHyphen
            // 
            this.lblHyphen.AutoSize = true;
            this.lblHyphen.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblHyphen.Location = new System.Drawing.Point(167, 79);
            this.lblHyphen.Name = "lblHyphen";
            this.lblHyphen.Size = new System.Drawing.Size(12, 15);
            this.lblHyphen.TabIndex = 7;
            this.lblHyphen.Text = "-";
            // 
            // lblUnderscore
            // 
            this.lblUnderscore.AutoSize = true;
            this.lblUnderscore.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblUnderscore.Location = new System.Drawing.Point(167, 104);
            this.lblUnderscore.Name = "lblUnderscore";
            this.lblUnderscore.Size = new System.Drawing.Size(12, 15);
            this.lblUnderscore.TabIndex = 9;
            this.lblUnderscore.Text = "_";
            // 
            // chkAllowUnderscore
            // 
            this.chkAllowUnderscore.AutoSize = true;
            this.chkAllowUnderscore.Location = new System.Drawing.Point(30, 103);
            this.chkAllowUnderscore.Name = "chkAllowUnderscore";
            this.chkAllowUnderscore.Size = new System.Drawing.Size(86, 19);
            this.chkAllowUnderscore.TabIndex = 8;
            this.chkAllowUnderscore.Text = "Underscore";
            this.chkAllowUnderscore.UseVisualStyleBackColor = true;
            // 
            // chkAllowSpace
            // 
            this.chkAllowSpace.AutoSize = true;
            this.chkAllowSpace.Location = new System.Drawing.Point(30, 178);
            this.chkAllowSpace.Name = "chkAllowSpace";
            this.chkAllowSpace.Size = new System.Drawing.Size(57, 19);
            this.chkAllowSpace.TabIndex = 14;
            this.chkAllowSpace.Text = "Space";
            this.chkAllowSpace.UseVisualStyleBackColor = true;
            // 
            // lblRoundBrackets
            // 
            this.lblRoundBrackets.AutoSize = true;
            this.lblRoundBrackets.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblRoundBrackets.Location = new System.Drawing.Point(167, 129);
            this.lblRoundBrackets.Name = "lblRoundBrackets";
            this.lblRoundBrackets.Size = new System.Drawing.Size(18, 15);
            this.lblRoundBrackets.TabIndex = 11;
            this.lblRoundBrackets.Text = "( )";
            // 
            // chkAllowRoundBrackets
            // 
            this.chkAllowRoundBrackets.AutoSize = true;
            this.chkAllowRoundBrackets.Location = new System.Drawing.Point(30, 128);
            this.chkAllowRoundBrackets.Name = "chkAllowRoundBrackets";
            this.chkAllowRoundBrackets.Size = new System.Drawing.Size(108, 19);
            this.chkAllowRoundBrackets.TabIndex = 10;
            this.chkAllowRoundBrackets.Text = "Round brackets";
            this.chkAllowRoundBrackets.UseVisualStyleBackColor = true;
            // 
            // lblSquareBrackets
            // 
            this.lblSquareBrackets.AutoSize = true;
            this.lblSquareBrackets.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblSquareBrackets.Location = new System.Drawing.Point(167, 154);
            this.lblSquareBrackets.Name = "lblSquareBrackets";
            this.lblSquareBrackets.Size = new System.Drawing.Size(18, 15);
            this.lblSquareBrackets.TabIndex = 13;
            this.lblSquareBrackets.Text = "[ ]";
            // 
            // chkAllowSquareBrackets
            // 
            this.chkAllowSquareBrackets.AutoSize = true;
            this.chkAllowSquareBrackets.Location = new System.Drawing.Point(30, 153);
            this.chkAllowSquareBrackets.Name = "chkAllowSquareBrackets";
            this.chkAllowSquareBrackets.Size = new System.Drawing.Size(109, 19);
            this.chkAllowSquareBrackets.TabIndex = 12;
            this.chkAllowSquareBrackets.Text = "Square brackets";
            this.chkAllowSquareBrackets.UseVisualStyleBackColor = true;
            // 
            // ctlMinimumLength
            // 
            this.ctlMinimumLength.Location = new System.Drawing.Point(170, 328);
            this.ctlMinimumLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ctlMinimumLength.Name = "ctlMinimumLength";
            this.ctlMinimumLength.Size = new System.Drawing.Size(100, 23);
            this.ctlMinimumLength.TabIndex = 7;
            this.ctlMinimumLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkHasMinimumLength
            // 
            this.chkHasMinimumLength.AutoSize = true;
            this.chkHasMinimumLength.Location = new System.Drawing.Point(12, 329);
            this.chkHasMinimumLength.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.chkHasMinimumLength.Name = "chkHasMinimumLength";
            this.chkHasMinimumLength.Size = new System.Drawing.Size(119, 19);
            this.chkHasMinimumLength.TabIndex = 6;
            this.chkHasMinimumLength.Text = "Minimum length:";
            this.chkHasMinimumLength.UseVisualStyleBackColor = true;
            // 
            // chkHasMaximumLength
            // 
            this.chkHasMaximumLength.AutoSize = true;
            this.chkHasMaximumLength.Location = new System.Drawing.Point(12, 358);
            this.chkHasMaximumLength.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.chkHasMaximumLength.Name = "chkHasMaximumLength";
            this.chkHasMaximumLength.Size = new System.Drawing.Size(120, 19);
            this.chkHasMaximumLength.TabIndex = 8;
            this.chkHasMaximumLength.Text = "Maximum length:";
            this.chkHasMaximumLength.UseVisualStyleBackColor = true;
            // 
            // ctlMaximumLength
            // 
            this.ctlMaximumLength.Location = new System.Drawing.Point(170, 357);
            this.ctlMaximumLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ctlMaximumLength.Name = "ctlMaximumLength";
            this.ctlMaximumLength.Size = new System.Drawing.Size(100, 23);
            this.ctlMaximumLength.TabIndex = 9;
            this.ctlMaximumLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblRestrictTextLength
            // 
            this.lblRestrictTextLength.AutoSize = true;
            this.lblRestrictTextLength.Location = new System.Drawing.Point(9, 310);
            this.lblRestrictTextLength.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblRestrictTextLength.Name = "lblRestrictTextLength";
            this.lblRestrictTextLength.Size = new System.Drawing.Size(105, 15);
            this.lblRestrictTextLength.TabIndex = 5;
            this.lblRestrictTextLength.Text = "Restrict text length";
            // 
            // lblCharactersAllowed
            // 
            this.lblCharactersAllowed.AutoSize = true;
            this.lblCharactersAllowed.Location = new System.Drawing.Point(9, 39);
            this.lblCharactersAllowed.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblCharactersAllowed.Name = "lblCharactersAllowed";
            this.lblCharactersAllowed.Size = new System.Drawing.Size(107, 15);
            this.lblCharactersAllowed.TabIndex = 1;
            this.lblCharactersAllowed.Text = "Characters allowed";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblPartFormat);
            this.pnlTop.Controls.Add(this.cboValue);
            this.pnlTop.Controls.Add(this.cboPrefix);
            this.pnlTop.Controls.Add(this.lblPrefix);
            this.pnlTop.Controls.Add(this.lblValue);
            this.pnlTop.Controls.Add(this.lblSuffix);
            this.pnlTop.Controls.Add(this.cboSuffix);
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(648, 53);
            this.pnlTop.TabIndex = 0;
            // 
            // lblPartFormat
            // 
            this.lblPartFormat.AutoSize = true;
            this.lblPartFormat.Location = new System.Drawing.Point(9, 30);
            this.lblPartFormat.Name = "lblPartFormat";
            this.lblPartFormat.Size = new System.Drawing.Size(70, 15);
            this.lblPartFormat.TabIndex = 0;
            this.lblPartFormat.Text = "Part format:";
            // 
            // cboValue
            // 
            this.cboValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboValue.FormattingEnabled = true;
            this.cboValue.Location = new System.Drawing.Point(286, 27);
            this.cboValue.Name = "cboValue";
            this.cboValue.Size = new System.Drawing.Size(230, 23);
            this.cboValue.TabIndex = 4;
            // 
            // pnlRegexType
            // 
            this.pnlRegexType.Controls.Add(this.txtAutomaticRegexPattern);
            this.pnlRegexType.Controls.Add(this.lblRegularExpressionForValue);
            this.pnlRegexType.Controls.Add(this.ctlIsRegexTypeNone);
            this.pnlRegexType.Controls.Add(this.ctlIsRegexTypeAutomatic);
            this.pnlRegexType.Controls.Add(this.txtManualRegexPattern);
            this.pnlRegexType.Controls.Add(this.ctlIsRegexTypeManual);
            this.pnlRegexType.Location = new System.Drawing.Point(0, 0);
            this.pnlRegexType.Name = "pnlRegexType";
            this.pnlRegexType.Size = new System.Drawing.Size(648, 120);
            this.pnlRegexType.TabIndex = 0;
            // 
            // txtAutomaticRegexPattern
            // 
            this.txtAutomaticRegexPattern.Editable = false;
            this.txtAutomaticRegexPattern.Location = new System.Drawing.Point(170, 94);
            this.txtAutomaticRegexPattern.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtAutomaticRegexPattern.Name = "txtAutomaticRegexPattern";
            this.txtAutomaticRegexPattern.ReadOnly = true;
            this.txtAutomaticRegexPattern.Size = new System.Drawing.Size(462, 23);
            this.txtAutomaticRegexPattern.TabIndex = 5;
            // 
            // pnlAutomaticRegex
            // 
            this.pnlAutomaticRegex.Controls.Add(this.pnlRestrictCharacters);
            this.pnlAutomaticRegex.Controls.Add(this.lblAutomaticRegularExpression);
            this.pnlAutomaticRegex.Controls.Add(this.ctlAllowAnyCharacter);
            this.pnlAutomaticRegex.Controls.Add(this.ctlRestrictCharacters);
            this.pnlAutomaticRegex.Controls.Add(this.lblRestrictTextLength);
            this.pnlAutomaticRegex.Controls.Add(this.lblCharactersAllowed);
            this.pnlAutomaticRegex.Controls.Add(this.chkHasMaximumLength);
            this.pnlAutomaticRegex.Controls.Add(this.ctlMaximumLength);
            this.pnlAutomaticRegex.Controls.Add(this.chkHasMinimumLength);
            this.pnlAutomaticRegex.Controls.Add(this.ctlMinimumLength);
            this.pnlAutomaticRegex.Location = new System.Drawing.Point(0, 120);
            this.pnlAutomaticRegex.Name = "pnlAutomaticRegex";
            this.pnlAutomaticRegex.Size = new System.Drawing.Size(648, 389);
            this.pnlAutomaticRegex.TabIndex = 1;
            // 
            // pnlRestrictCharacters
            // 
            this.pnlRestrictCharacters.Controls.Add(this.chkAllowLowerCaseLetters);
            this.pnlRestrictCharacters.Controls.Add(this.chkAllowRoundBrackets);
            this.pnlRestrictCharacters.Controls.Add(this.chkAllowSpace);
            this.pnlRestrictCharacters.Controls.Add(this.lblRoundBrackets);
            this.pnlRestrictCharacters.Controls.Add(this.lblUnderscore);
            this.pnlRestrictCharacters.Controls.Add(this.chkAllowUpperCaseLetters);
            this.pnlRestrictCharacters.Controls.Add(this.chkAllowSquareBrackets);
            this.pnlRestrictCharacters.Controls.Add(this.chkAllowUnderscore);
            this.pnlRestrictCharacters.Controls.Add(this.chkAllowNumbers);
            this.pnlRestrictCharacters.Controls.Add(this.lblSquareBrackets);
            this.pnlRestrictCharacters.Controls.Add(this.lblHyphen);
            this.pnlRestrictCharacters.Controls.Add(this.chkAllowHyphen);
            this.pnlRestrictCharacters.Controls.Add(this.lblNumbers);
            this.pnlRestrictCharacters.Controls.Add(this.lblUpperCaseLetters);
            this.pnlRestrictCharacters.Controls.Add(this.lblLowerCaseLetters);
            this.pnlRestrictCharacters.Location = new System.Drawing.Point(0, 104);
            this.pnlRestrictCharacters.Name = "pnlRestrictCharacters";
            this.pnlRestrictCharacters.Size = new System.Drawing.Size(648, 200);
            this.pnlRestrictCharacters.TabIndex = 4;
            // 
            // lblAutomaticRegularExpression
            // 
            this.lblAutomaticRegularExpression.AutoSize = true;
            this.lblAutomaticRegularExpression.Location = new System.Drawing.Point(8, 12);
            this.lblAutomaticRegularExpression.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblAutomaticRegularExpression.Name = "lblAutomaticRegularExpression";
            this.lblAutomaticRegularExpression.Size = new System.Drawing.Size(213, 21);
            this.lblAutomaticRegularExpression.TabIndex = 0;
            this.lblAutomaticRegularExpression.Text = "Automatic regular expression";
            // 
            // ctlAllowAnyCharacter
            // 
            this.ctlAllowAnyCharacter.AutoSize = true;
            this.ctlAllowAnyCharacter.Checked = true;
            this.ctlAllowAnyCharacter.Location = new System.Drawing.Point(12, 57);
            this.ctlAllowAnyCharacter.Name = "ctlAllowAnyCharacter";
            this.ctlAllowAnyCharacter.Size = new System.Drawing.Size(98, 19);
            this.ctlAllowAnyCharacter.TabIndex = 2;
            this.ctlAllowAnyCharacter.TabStop = true;
            this.ctlAllowAnyCharacter.Text = "Any character";
            this.ctlAllowAnyCharacter.UseVisualStyleBackColor = true;
            // 
            // ctlRestrictCharacters
            // 
            this.ctlRestrictCharacters.AutoSize = true;
            this.ctlRestrictCharacters.Location = new System.Drawing.Point(12, 82);
            this.ctlRestrictCharacters.Name = "ctlRestrictCharacters";
            this.ctlRestrictCharacters.Size = new System.Drawing.Size(124, 19);
            this.ctlRestrictCharacters.TabIndex = 3;
            this.ctlRestrictCharacters.Text = "Restrict characters:";
            this.ctlRestrictCharacters.UseVisualStyleBackColor = true;
            // 
            // pnlRegex
            // 
            this.pnlRegex.Controls.Add(this.pnlRegexType);
            this.pnlRegex.Controls.Add(this.pnlAutomaticRegex);
            this.pnlRegex.Location = new System.Drawing.Point(0, 53);
            this.pnlRegex.Name = "pnlRegex";
            this.pnlRegex.Size = new System.Drawing.Size(648, 509);
            this.pnlRegex.TabIndex = 1;
            // 
            // FormPropertyFormatPartEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 598);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(664, 637);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(664, 637);
            this.Name = "FormPropertyFormatPartEdit";
            this.ShowIcon = false;
            this.Text = "Edit Part";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctlMinimumLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMaximumLength)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlRegexType.ResumeLayout(false);
            this.pnlRegexType.PerformLayout();
            this.pnlAutomaticRegex.ResumeLayout(false);
            this.pnlAutomaticRegex.PerformLayout();
            this.pnlRestrictCharacters.ResumeLayout(false);
            this.pnlRestrictCharacters.PerformLayout();
            this.pnlRegex.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
