/*
 * Wizard page that edits the drawing-revision part of a Business.Configuration through data
 * binding. The constructor builds the controls, then SetUpBindings fills the list combos and binds
 * each control to a configuration property through bindObject. Until BindUI attaches the loaded
 * object, bindObject's DataSource is only a type. BindUI and UnbindUI work as a pair: the first
 * opens an edit level on the configuration, and the second commits it with ApplyEdit after
 * unbinding. While the page is bound, every change to the current item rechecks IsValid to enable
 * or disable Next, and the common-settings dialog writes a whole preset into the same object.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
namespace RalnoVel.TelriRex.WindowsUI.Welcome
{
	/// <summary>
	/// Wizard page for revision code brackets and per-stage code types.
	/// </summary>
	public class Page8DrawingsAndRevisions : PageBase
	{
		private ToolTip toolTip;
		private System.Windows.Forms.LblLabel lblRevisionCodeEg;
		private System.Windows.Forms.LblLabel lblRevisionCode;
		private System.Windows.Forms.CboComboBox cboRevisionCodeSuffix;
		private System.Windows.Forms.CboComboBox cboRevisionCodePrefix;
		private System.Windows.Forms.LblLabel lblRevisionCodeSuffix;
		private System.Windows.Forms.LblLabel lblRevisionCodePrefix;
		private BtnButton btnSelectCommonSettings;
		private LblLabel lblBlurb;
		private LblLabel lblConstructionRevPrefixEg;
		private Panel pnlConstructionNumeric;
		private CtlRadioButtonLightweight ctlConstructionRevStartAtOne;
		private CtlRadioButtonLightweight ctlConstructionRevStartAtZero;
		private LblLabel lblConstructionRevStartAt;
		private LblHeadingSml lblConstructionNumericRevisions;
		private CboComboBox cboConstructionRevMinDigits;
		private LblLabel lblConstructionRevMinDigits;
		private LblLabel lblConstructionRevPrefix;
		private TxtTextBox txtConstructionRevPrefix;
		private LblHeadingMed lblForConstruction;
		private CboComboBox cboConstructionRevisionCodeType;
		private LblLabel lblConstructionRevisionCodeType;
		private LblLabel lblApprovalRevPrefixEg;
		private Panel pnlApprovalNumeric;
		private CtlRadioButtonLightweight ctlApprovalRevStartAtOne;
		private CtlRadioButtonLightweight ctlApprovalRevStartAtZero;
		private LblLabel lblApprovalRevStartAt;
		private LblHeadingSml lblApprovalNumericRevisions;
		private CboComboBox cboApprovalRevMinDigits;
		private LblLabel lblApprovalRevMinDigits;
		private LblLabel lblApprovalRevPrefix;
		private TxtTextBox txtApprovalRevPrefix;
		private LblHeadingMed lblForApproval;
		private CboComboBox cboApprovalRevisionCodeType;
		private LblLabel lblApprovalRevisionCodeType;
		private LblHeadingMed lblForTender;
		private LblHeadingMed lblPreliminary;
		private CboComboBox cboPreliminaryRevisionCodeType;
		private LblLabel lblPreliminaryRevisionCodeType;
		private CboComboBox cboForTenderRevisionCodeType;
		private LblLabel lblForTenderRevisionCodeType;
		/// <summary>
		/// Owns the tool tip created in InitializeComponent and is disposed along with the page.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Created by its field initializer, which runs before the constructor body, because
		/// InitializeComponent sets help keywords on it.
		/// </summary>
		private System.Windows.Forms.HelpProvider helpProvider = new System.Windows.Forms.HelpProvider();

		public Page8DrawingsAndRevisions()
		{
			// Must run first: it creates every control that SetUpBindings touches and sets
			// bindObject.DataSource to the Configuration type.
			InitializeComponent();

			base.Prompt = StringsCtw.DrawingsPlusRevisions;
			this.SetUpBindings();
		}

		public override string HelpKeyword => "configuration-drawings-and-revisions";

		private void SetUpBindings()
		{
			// The four code-type combos take their items here. The designer set their
			// DisplayMember to Display and ValueMember to Value, and their DropDownList style
			// allows only listed values.
			cboPreliminaryRevisionCodeType.DataSource = Business.PreliminaryRevisionCodeTypeExtensions.GetList();
			cboForTenderRevisionCodeType.DataSource = Business.ForTenderRevisionCodeTypeExtensions.GetList();
			cboApprovalRevisionCodeType.DataSource = Business.ApprovalRevisionCodeTypeExtensions.GetList();
			cboConstructionRevisionCodeType.DataSource = Business.ConstructionRevisionCodeTypeExtensions.GetList();

			// Item lists are set before Bind, so each bound value can be matched against the list
			// items.
			cboApprovalRevMinDigits.DataSource = Business.Configuration.GetNumericRevsMinDigitsDisplayValueItems();
			cboConstructionRevMinDigits.DataSource = Business.Configuration.GetNumericRevsMinDigitsDisplayValueItems();


			// The prefix and suffix combos stay editable, so the bound value is free text of up to
			// five characters. The items the designer added are only suggestions.
			this.cboRevisionCodePrefix.Bind(this.bindObject, Business.Configuration.RevisionCodePrefixProperty);
			this.cboRevisionCodeSuffix.Bind(this.bindObject, Business.Configuration.RevisionCodeSuffixProperty);

			// A read-only example label, bound like the inputs so that it refreshes whenever the
			// configuration changes the value.
			this.lblRevisionCodeEg.Bind(this.bindObject, Business.Configuration.RevisionCodeEgProperty);


			this.cboPreliminaryRevisionCodeType.Bind(this.bindObject, Business.Configuration.PreliminaryRevisionCodeTypeProperty);

			this.cboForTenderRevisionCodeType.Bind(this.bindObject, Business.Configuration.ForTenderRevisionCodeTypeProperty);

			this.cboApprovalRevisionCodeType.Bind(this.bindObject, Business.Configuration.ApprovalRevisionCodeTypeProperty);

			// The text box accepts at most four characters, and the construction prefix has the
			// same limit.
			this.txtApprovalRevPrefix.Bind(this.bindObject, Business.Configuration.ApprovalRevPrefixProperty);
			this.lblApprovalRevPrefixEg.Bind(this.bindObject, Business.Configuration.ApprovalRevPrefixEgProperty);

			// The numeric panel follows whether the code type is numeric.
			this.pnlApprovalNumeric.Bind(this.bindObject, Business.Configuration.IsApprovalRevisionCodeTypeNumbersProperty);
			// Only the "start at one" button is bound. The zero button is its unbound partner in
			// the same panel.
			this.ctlApprovalRevStartAtOne.Bind(this.bindObject, Business.Configuration.ApprovalRevStartAtOneProperty);
			this.cboApprovalRevMinDigits.Bind(this.bindObject, Business.Configuration.ApprovalRevMinDigitsProperty);

			this.cboConstructionRevisionCodeType.Bind(this.bindObject, Business.Configuration.ConstructionRevisionCodeTypeProperty);

			this.txtConstructionRevPrefix.Bind(this.bindObject, Business.Configuration.ConstructionRevPrefixProperty);
			this.lblConstructionRevPrefixEg.Bind(this.bindObject, Business.Configuration.ConstructionRevPrefixEgProperty);

			// Same pattern as the approval section: the panel, the start-at-one button and the
			// minimum digits, here for construction.
			this.pnlConstructionNumeric.Bind(this.bindObject, Business.Configuration.IsConstructionRevisionCodeTypeNumbersProperty);
			this.ctlConstructionRevStartAtOne.Bind(this.bindObject, Business.Configuration.ConstructionRevStartAtOneProperty);
			this.cboConstructionRevMinDigits.Bind(this.bindObject, Business.Configuration.ConstructionRevMinDigitsProperty);

			// Hooked only after every binding is in place.
			this.bindObject.CurrentItemChanged += this.OnCurrentItemChanged;
		}

		/// <summary>
		/// Runs in two stages: the base binding happens at once, and the data source is attached
		/// only after the configuration loads. BeginEdit opens an edit level before the object is
		/// bound, so every change made on this page is committed together by ApplyEdit in UnbindUI.
		/// </summary>
		public override async void BindUI()
		{
			base.BindUI();
			// The await resumes on the UI thread, and by then the page may already have been left.
			// Because the method is async void, callers cannot wait for the binding to finish.
			var cfg = await this.FormWelcomeWizard.TryLoadConfigurationAsync();
			// A page left while loading was unbound without an edit level; it binds when shown again.
			if (!base.IsCurrentPage) return;
			cfg.BeginEdit();
			// Assigning the instance makes every bound control read its value. From here on,
			// Configuration is no longer null and OnCurrentItemChanged can act.
			this.bindObject.DataSource = cfg;
		}

		/// <summary>
		/// Reads the configuration before unbinding, so ApplyEdit does not depend on what Unbind
		/// leaves in DataSource. ApplyEdit closes the edit level that BindUI opened.
		/// </summary>
		public override void UnbindUI()
		{
			Business.Configuration c = this.Configuration;
			this.bindObject.Unbind(true);
			// Null when the page was left before the load finished. In that case BindUI never
			// opened an edit level, so there is nothing to apply.
			if (c != null)
			{
				c.ApplyEdit();
			}
			// The base unbinding runs last, after the edit is committed.
			base.UnbindUI();
		}

		/// <summary>
		/// Null until BindUI assigns the loaded object, because the designer sets DataSource to a
		/// type, not an instance.
		/// </summary>
		private Business.Configuration Configuration
		{
			get
			{
				// The as cast turns the designer's Type value into null instead of throwing.
				return this.bindObject.DataSource as Business.Configuration;
			}
		}

		private void SelectCommonSettings(object sender, EventArgs e)
		{
			var frm = new FormDrawingRevisionConfigurationSelect();
			// Passing the wizard form as the owner keeps the dialog modal to that form.
			if (frm.ShowDialog(this.FormWelcomeWizard) != DialogResult.OK) return;
			// A cancelled dialog leaves the configuration untouched. Otherwise the preset is
			// written to the bound object, and the controls pick it up through binding.
			this.Configuration.SetDrawingRevisionConfiguration(frm.Selected);
		}

		/// <summary>
		/// Allows Next only while the configuration passes its rules. The null check covers events
		/// raised before the loaded configuration is attached.
		/// </summary>
		private void OnCurrentItemChanged(object sender, EventArgs e)
		{
			Business.Configuration c = this.Configuration;
			if (c != null)
				this.Wizard.NextEnabled = c.IsValid;
		}

		protected override void Dispose(bool disposing)
		{
			// Disposing components also disposes the tool tip it owns.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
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
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnSelectCommonSettings = new System.Windows.Forms.BtnButton();
			this.lblRevisionCodeEg = new System.Windows.Forms.LblLabel();
			this.lblRevisionCode = new System.Windows.Forms.LblLabel();
			this.cboRevisionCodeSuffix = new System.Windows.Forms.CboComboBox();
			this.cboRevisionCodePrefix = new System.Windows.Forms.CboComboBox();
			this.lblRevisionCodeSuffix = new System.Windows.Forms.LblLabel();
			this.lblRevisionCodePrefix = new System.Windows.Forms.LblLabel();
			this.lblBlurb = new System.Windows.Forms.LblLabel();
			this.lblConstructionRevPrefixEg = new System.Windows.Forms.LblLabel();
			this.pnlConstructionNumeric = new System.Windows.Forms.Panel();
			this.ctlConstructionRevStartAtOne = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.ctlConstructionRevStartAtZero = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.lblConstructionRevStartAt = new System.Windows.Forms.LblLabel();
			this.lblConstructionNumericRevisions = new System.Windows.Forms.LblHeadingSml();
			this.cboConstructionRevMinDigits = new System.Windows.Forms.CboComboBox();
			this.lblConstructionRevMinDigits = new System.Windows.Forms.LblLabel();
			this.lblConstructionRevPrefix = new System.Windows.Forms.LblLabel();
			this.txtConstructionRevPrefix = new System.Windows.Forms.TxtTextBox();
			this.lblForConstruction = new System.Windows.Forms.LblHeadingMed();
			this.cboConstructionRevisionCodeType = new System.Windows.Forms.CboComboBox();
			this.lblConstructionRevisionCodeType = new System.Windows.Forms.LblLabel();
			this.lblApprovalRevPrefixEg = new System.Windows.Forms.LblLabel();
			this.pnlApprovalNumeric = new System.Windows.Forms.Panel();
			this.ctlApprovalRevStartAtOne = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.ctlApprovalRevStartAtZero = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.lblApprovalRevStartAt = new System.Windows.Forms.LblLabel();
			this.lblApprovalNumericRevisions = new System.Windows.Forms.LblHeadingSml();
			this.cboApprovalRevMinDigits = new System.Windows.Forms.CboComboBox();
			this.lblApprovalRevMinDigits = new System.Windows.Forms.LblLabel();
			this.lblApprovalRevPrefix = new System.Windows.Forms.LblLabel();
			this.txtApprovalRevPrefix = new System.Windows.Forms.TxtTextBox();
			this.lblForApproval = new System.Windows.Forms.LblHeadingMed();
			this.cboApprovalRevisionCodeType = new System.Windows.Forms.CboComboBox();
			this.lblApprovalRevisionCodeType = new System.Windows.Forms.LblLabel();
			this.lblForTender = new System.Windows.Forms.LblHeadingMed();
			this.lblPreliminary = new System.Windows.Forms.LblHeadingMed();
			this.cboPreliminaryRevisionCodeType = new System.Windows.Forms.CboComboBox();
			this.lblPreliminaryRevisionCodeType = new System.Windows.Forms.LblLabel();
			this.cboForTenderRevisionCodeType = new System.Windows.Forms.CboComboBox();
			this.lblForTenderRevisionCodeType = new System.Windows.Forms.LblLabel();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			this.pnlContent.SuspendLayout();
			this.pnlBlurb.SuspendLayout();
			this.pnlConstructionNumeric.SuspendLayout();
			this.pnlApprovalNumeric.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(Business.Configuration);
			// 
			// pnlContent
			// 
			this.pnlContent.AutoScroll = true;
			this.pnlContent.Controls.Add(this.lblConstructionRevPrefixEg);
			this.pnlContent.Controls.Add(this.pnlConstructionNumeric);
			this.pnlContent.Controls.Add(this.lblConstructionRevPrefix);
			this.pnlContent.Controls.Add(this.txtConstructionRevPrefix);
			this.pnlContent.Controls.Add(this.lblForConstruction);
			this.pnlContent.Controls.Add(this.cboConstructionRevisionCodeType);
			this.pnlContent.Controls.Add(this.lblConstructionRevisionCodeType);
			this.pnlContent.Controls.Add(this.lblApprovalRevPrefixEg);
			this.pnlContent.Controls.Add(this.pnlApprovalNumeric);
			this.pnlContent.Controls.Add(this.lblApprovalRevPrefix);
			this.pnlContent.Controls.Add(this.txtApprovalRevPrefix);
			this.pnlContent.Controls.Add(this.lblForApproval);
			this.pnlContent.Controls.Add(this.cboApprovalRevisionCodeType);
			this.pnlContent.Controls.Add(this.lblApprovalRevisionCodeType);
			this.pnlContent.Controls.Add(this.lblForTender);
			this.pnlContent.Controls.Add(this.lblPreliminary);
			this.pnlContent.Controls.Add(this.cboPreliminaryRevisionCodeType);
			this.pnlContent.Controls.Add(this.lblPreliminaryRevisionCodeType);
			this.pnlContent.Controls.Add(this.cboForTenderRevisionCodeType);
			this.pnlContent.Controls.Add(this.lblForTenderRevisionCodeType);
			this.pnlContent.Controls.Add(this.btnSelectCommonSettings);
			this.pnlContent.Controls.Add(this.lblRevisionCodeEg);
			this.pnlContent.Controls.Add(this.lblRevisionCode);
			this.pnlContent.Controls.Add(this.cboRevisionCodeSuffix);
			this.pnlContent.Controls.Add(this.cboRevisionCodePrefix);
			this.pnlContent.Controls.Add(this.lblRevisionCodeSuffix);
			this.pnlContent.Controls.Add(this.lblRevisionCodePrefix);
			this.pnlContent.Size = new System.Drawing.Size(640, 555);
			// 
			// pnlBlurb
			// 
			this.pnlBlurb.Controls.Add(this.lblBlurb);
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 7000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.ReshowDelay = 100;
			// 
			// btnSelectCommonSettings
			// 
			this.btnSelectCommonSettings.BackColor = System.Drawing.SystemColors.Control;
			this.btnSelectCommonSettings.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btnSelectCommonSettings.Location = new System.Drawing.Point(12, 12);
			this.btnSelectCommonSettings.Name = "btnSelectCommonSettings";
			this.btnSelectCommonSettings.Size = new System.Drawing.Size(200, 29);
			this.btnSelectCommonSettings.TabIndex = 0;
			this.btnSelectCommonSettings.Text = "Help me choose...";
			this.toolTip.SetToolTip(this.btnSelectCommonSettings, "Select from a list of common\r\ndrawing revision configurations");
			this.btnSelectCommonSettings.UseVisualStyleBackColor = false;
			this.btnSelectCommonSettings.Click += new System.EventHandler(this.SelectCommonSettings);
			// 
			// lblRevisionCodeEg
			// 
			this.lblRevisionCodeEg.AutoSize = true;
			this.lblRevisionCodeEg.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblRevisionCodeEg.ForeColor = System.Drawing.SystemColors.GrayText;
			this.helpProvider.SetHelpKeyword(this.lblRevisionCodeEg, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblRevisionCodeEg, System.Windows.Forms.HelpNavigator.Topic);
			this.lblRevisionCodeEg.Location = new System.Drawing.Point(360, 71);
			this.lblRevisionCodeEg.Name = "lblRevisionCodeEg";
			this.helpProvider.SetShowHelp(this.lblRevisionCodeEg, true);
			this.lblRevisionCodeEg.Size = new System.Drawing.Size(57, 21);
			this.lblRevisionCodeEg.TabIndex = 6;
			this.lblRevisionCodeEg.Text = "e.g. [A]";
			// 
			// lblRevisionCode
			// 
			this.lblRevisionCode.AutoSize = true;
			this.lblRevisionCode.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.helpProvider.SetHelpKeyword(this.lblRevisionCode, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblRevisionCode, System.Windows.Forms.HelpNavigator.Topic);
			this.lblRevisionCode.Location = new System.Drawing.Point(8, 71);
			this.lblRevisionCode.Name = "lblRevisionCode";
			this.helpProvider.SetShowHelp(this.lblRevisionCode, true);
			this.lblRevisionCode.Size = new System.Drawing.Size(109, 21);
			this.lblRevisionCode.TabIndex = 1;
			this.lblRevisionCode.Text = "Revision code:";
			// 
			// cboRevisionCodeSuffix
			// 
			this.cboRevisionCodeSuffix.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.cboRevisionCodeSuffix.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.cboRevisionCodeSuffix, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.cboRevisionCodeSuffix, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider.SetHelpString(this.cboRevisionCodeSuffix, "");
			this.cboRevisionCodeSuffix.Items.AddRange(new object[] {
            "]",
            ")"});
			this.cboRevisionCodeSuffix.Location = new System.Drawing.Point(294, 68);
			this.cboRevisionCodeSuffix.MaxLength = 5;
			this.cboRevisionCodeSuffix.Name = "cboRevisionCodeSuffix";
			this.helpProvider.SetShowHelp(this.cboRevisionCodeSuffix, true);
			this.cboRevisionCodeSuffix.Size = new System.Drawing.Size(50, 29);
			this.cboRevisionCodeSuffix.TabIndex = 5;
			// 
			// cboRevisionCodePrefix
			// 
			this.cboRevisionCodePrefix.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.cboRevisionCodePrefix.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.cboRevisionCodePrefix, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.cboRevisionCodePrefix, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider.SetHelpString(this.cboRevisionCodePrefix, "");
			this.cboRevisionCodePrefix.Items.AddRange(new object[] {
            "[",
            "(",
            "_"});
			this.cboRevisionCodePrefix.Location = new System.Drawing.Point(228, 68);
			this.cboRevisionCodePrefix.MaxLength = 5;
			this.cboRevisionCodePrefix.Name = "cboRevisionCodePrefix";
			this.helpProvider.SetShowHelp(this.cboRevisionCodePrefix, true);
			this.cboRevisionCodePrefix.Size = new System.Drawing.Size(50, 29);
			this.cboRevisionCodePrefix.TabIndex = 3;
			// 
			// lblRevisionCodeSuffix
			// 
			this.lblRevisionCodeSuffix.AutoSize = true;
			this.lblRevisionCodeSuffix.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.helpProvider.SetHelpKeyword(this.lblRevisionCodeSuffix, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblRevisionCodeSuffix, System.Windows.Forms.HelpNavigator.Topic);
			this.lblRevisionCodeSuffix.Location = new System.Drawing.Point(291, 50);
			this.lblRevisionCodeSuffix.Name = "lblRevisionCodeSuffix";
			this.helpProvider.SetShowHelp(this.lblRevisionCodeSuffix, true);
			this.lblRevisionCodeSuffix.Size = new System.Drawing.Size(39, 15);
			this.lblRevisionCodeSuffix.TabIndex = 4;
			this.lblRevisionCodeSuffix.Text = "Suffix:";
			// 
			// lblRevisionCodePrefix
			// 
			this.lblRevisionCodePrefix.AutoSize = true;
			this.lblRevisionCodePrefix.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.helpProvider.SetHelpKeyword(this.lblRevisionCodePrefix, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblRevisionCodePrefix, System.Windows.Forms.HelpNavigator.Topic);
			this.lblRevisionCodePrefix.Location = new System.Drawing.Point(225, 50);
			this.lblRevisionCodePrefix.Name = "lblRevisionCodePrefix";
			this.helpProvider.SetShowHelp(this.lblRevisionCodePrefix, true);
			this.lblRevisionCodePrefix.Size = new System.Drawing.Size(39, 15);
			this.lblRevisionCodePrefix.TabIndex = 2;
			this.lblRevisionCodePrefix.Text = "Prefix:";
			// 
			// lblBlurb
			// 
			this.lblBlurb.AutoSize = true;
			this.lblBlurb.Location = new System.Drawing.Point(9, 15);
			this.lblBlurb.Name = "lblBlurb";
			this.lblBlurb.Size = new System.Drawing.Size(488, 45);
			this.lblBlurb.TabIndex = 1;
			this.lblBlurb.Text = "Set up your preferred drawing revision configuration. Each project may use differ" +
    "ent values.\r\n\r\nThere are more options available in Tools > Configuration.";
			// 
			// lblConstructionRevPrefixEg
			// 
			this.lblConstructionRevPrefixEg.AutoSize = true;
			this.lblConstructionRevPrefixEg.ForeColor = System.Drawing.SystemColors.GrayText;
			this.helpProvider.SetHelpKeyword(this.lblConstructionRevPrefixEg, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblConstructionRevPrefixEg, System.Windows.Forms.HelpNavigator.Topic);
			this.lblConstructionRevPrefixEg.Location = new System.Drawing.Point(294, 459);
			this.lblConstructionRevPrefixEg.Name = "lblConstructionRevPrefixEg";
			this.helpProvider.SetShowHelp(this.lblConstructionRevPrefixEg, true);
			this.lblConstructionRevPrefixEg.Size = new System.Drawing.Size(26, 15);
			this.lblConstructionRevPrefixEg.TabIndex = 25;
			this.lblConstructionRevPrefixEg.Text = "e.g.";
			// 
			// pnlConstructionNumeric
			// 
			this.pnlConstructionNumeric.Controls.Add(this.ctlConstructionRevStartAtOne);
			this.pnlConstructionNumeric.Controls.Add(this.ctlConstructionRevStartAtZero);
			this.pnlConstructionNumeric.Controls.Add(this.lblConstructionRevStartAt);
			this.pnlConstructionNumeric.Controls.Add(this.lblConstructionNumericRevisions);
			this.pnlConstructionNumeric.Controls.Add(this.cboConstructionRevMinDigits);
			this.pnlConstructionNumeric.Controls.Add(this.lblConstructionRevMinDigits);
			this.pnlConstructionNumeric.Location = new System.Drawing.Point(6, 485);
			this.pnlConstructionNumeric.Name = "pnlConstructionNumeric";
			this.pnlConstructionNumeric.Size = new System.Drawing.Size(500, 70);
			this.pnlConstructionNumeric.TabIndex = 26;
			// 
			// ctlConstructionRevStartAtOne
			// 
			this.ctlConstructionRevStartAtOne.Appearance = System.Windows.Forms.Appearance.Button;
			this.ctlConstructionRevStartAtOne.BackColor = System.Drawing.SystemColors.Control;
			this.ctlConstructionRevStartAtOne.IsLightweight = false;
			this.ctlConstructionRevStartAtOne.Location = new System.Drawing.Point(247, 18);
			this.ctlConstructionRevStartAtOne.Name = "ctlConstructionRevStartAtOne";
			this.ctlConstructionRevStartAtOne.Size = new System.Drawing.Size(25, 23);
			this.ctlConstructionRevStartAtOne.TabIndex = 3;
			this.ctlConstructionRevStartAtOne.Text = "1";
			this.ctlConstructionRevStartAtOne.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ctlConstructionRevStartAtOne.UseVisualStyleBackColor = false;
			// 
			// ctlConstructionRevStartAtZero
			// 
			this.ctlConstructionRevStartAtZero.Appearance = System.Windows.Forms.Appearance.Button;
			this.ctlConstructionRevStartAtZero.BackColor = System.Drawing.SystemColors.Control;
			this.ctlConstructionRevStartAtZero.Checked = true;
			this.ctlConstructionRevStartAtZero.IsLightweight = false;
			this.ctlConstructionRevStartAtZero.Location = new System.Drawing.Point(222, 18);
			this.ctlConstructionRevStartAtZero.Name = "ctlConstructionRevStartAtZero";
			this.ctlConstructionRevStartAtZero.Size = new System.Drawing.Size(25, 23);
			this.ctlConstructionRevStartAtZero.TabIndex = 2;
			this.ctlConstructionRevStartAtZero.TabStop = true;
			this.ctlConstructionRevStartAtZero.Text = "0";
			this.ctlConstructionRevStartAtZero.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ctlConstructionRevStartAtZero.UseVisualStyleBackColor = false;
			// 
			// lblConstructionRevStartAt
			// 
			this.lblConstructionRevStartAt.AutoSize = true;
			this.helpProvider.SetHelpKeyword(this.lblConstructionRevStartAt, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblConstructionRevStartAt, System.Windows.Forms.HelpNavigator.Topic);
			this.lblConstructionRevStartAt.Location = new System.Drawing.Point(3, 21);
			this.lblConstructionRevStartAt.Name = "lblConstructionRevStartAt";
			this.helpProvider.SetShowHelp(this.lblConstructionRevStartAt, true);
			this.lblConstructionRevStartAt.Size = new System.Drawing.Size(47, 15);
			this.lblConstructionRevStartAt.TabIndex = 1;
			this.lblConstructionRevStartAt.Text = "Start at:";
			this.toolTip.SetToolTip(this.lblConstructionRevStartAt, "Numeric revisions minimum digits");
			// 
			// lblConstructionNumericRevisions
			// 
			this.lblConstructionNumericRevisions.AutoSize = true;
			this.lblConstructionNumericRevisions.Location = new System.Drawing.Point(3, 0);
			this.lblConstructionNumericRevisions.Name = "lblConstructionNumericRevisions";
			this.lblConstructionNumericRevisions.Size = new System.Drawing.Size(102, 15);
			this.lblConstructionNumericRevisions.TabIndex = 0;
			this.lblConstructionNumericRevisions.Text = "Numeric revisions";
			// 
			// cboConstructionRevMinDigits
			// 
			this.cboConstructionRevMinDigits.DisplayMember = "Display";
			this.cboConstructionRevMinDigits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboConstructionRevMinDigits.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.cboConstructionRevMinDigits, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.cboConstructionRevMinDigits, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider.SetHelpString(this.cboConstructionRevMinDigits, "");
			this.cboConstructionRevMinDigits.Location = new System.Drawing.Point(222, 47);
			this.cboConstructionRevMinDigits.Name = "cboConstructionRevMinDigits";
			this.helpProvider.SetShowHelp(this.cboConstructionRevMinDigits, true);
			this.cboConstructionRevMinDigits.Size = new System.Drawing.Size(50, 23);
			this.cboConstructionRevMinDigits.TabIndex = 5;
			this.toolTip.SetToolTip(this.cboConstructionRevMinDigits, "For construction numeric revisions minimum digits");
			this.cboConstructionRevMinDigits.ValueMember = "Value";
			// 
			// lblConstructionRevMinDigits
			// 
			this.lblConstructionRevMinDigits.AutoSize = true;
			this.helpProvider.SetHelpKeyword(this.lblConstructionRevMinDigits, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblConstructionRevMinDigits, System.Windows.Forms.HelpNavigator.Topic);
			this.lblConstructionRevMinDigits.Location = new System.Drawing.Point(3, 50);
			this.lblConstructionRevMinDigits.Name = "lblConstructionRevMinDigits";
			this.helpProvider.SetShowHelp(this.lblConstructionRevMinDigits, true);
			this.lblConstructionRevMinDigits.Size = new System.Drawing.Size(95, 15);
			this.lblConstructionRevMinDigits.TabIndex = 4;
			this.lblConstructionRevMinDigits.Text = "Minimum digits:";
			this.toolTip.SetToolTip(this.lblConstructionRevMinDigits, "For construction numeric revisions minimum digits");
			// 
			// lblConstructionRevPrefix
			// 
			this.lblConstructionRevPrefix.AutoSize = true;
			this.lblConstructionRevPrefix.Location = new System.Drawing.Point(9, 459);
			this.lblConstructionRevPrefix.Name = "lblConstructionRevPrefix";
			this.lblConstructionRevPrefix.Size = new System.Drawing.Size(39, 15);
			this.lblConstructionRevPrefix.TabIndex = 23;
			this.lblConstructionRevPrefix.Text = "Prefix:";
			// 
			// txtConstructionRevPrefix
			// 
			this.txtConstructionRevPrefix.Editable = true;
			this.helpProvider.SetHelpKeyword(this.txtConstructionRevPrefix, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.txtConstructionRevPrefix, System.Windows.Forms.HelpNavigator.Topic);
			this.txtConstructionRevPrefix.Location = new System.Drawing.Point(228, 456);
			this.txtConstructionRevPrefix.MaxLength = 4;
			this.txtConstructionRevPrefix.Name = "txtConstructionRevPrefix";
			this.helpProvider.SetShowHelp(this.txtConstructionRevPrefix, true);
			this.txtConstructionRevPrefix.Size = new System.Drawing.Size(50, 23);
			this.txtConstructionRevPrefix.TabIndex = 24;
			// 
			// lblForConstruction
			// 
			this.lblForConstruction.AutoSize = true;
			this.lblForConstruction.Location = new System.Drawing.Point(8, 403);
			this.lblForConstruction.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblForConstruction.Name = "lblForConstruction";
			this.lblForConstruction.Size = new System.Drawing.Size(123, 21);
			this.lblForConstruction.TabIndex = 20;
			this.lblForConstruction.Text = "For construction";
			// 
			// cboConstructionRevisionCodeType
			// 
			this.cboConstructionRevisionCodeType.DisplayMember = "Display";
			this.cboConstructionRevisionCodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboConstructionRevisionCodeType.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.cboConstructionRevisionCodeType, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.cboConstructionRevisionCodeType, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider.SetHelpString(this.cboConstructionRevisionCodeType, "");
			this.cboConstructionRevisionCodeType.Location = new System.Drawing.Point(228, 427);
			this.cboConstructionRevisionCodeType.Name = "cboConstructionRevisionCodeType";
			this.helpProvider.SetShowHelp(this.cboConstructionRevisionCodeType, true);
			this.cboConstructionRevisionCodeType.Size = new System.Drawing.Size(230, 23);
			this.cboConstructionRevisionCodeType.TabIndex = 22;
			this.cboConstructionRevisionCodeType.ValueMember = "Value";
			// 
			// lblConstructionRevisionCodeType
			// 
			this.lblConstructionRevisionCodeType.AutoSize = true;
			this.helpProvider.SetHelpKeyword(this.lblConstructionRevisionCodeType, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblConstructionRevisionCodeType, System.Windows.Forms.HelpNavigator.Topic);
			this.lblConstructionRevisionCodeType.Location = new System.Drawing.Point(9, 430);
			this.lblConstructionRevisionCodeType.Name = "lblConstructionRevisionCodeType";
			this.helpProvider.SetShowHelp(this.lblConstructionRevisionCodeType, true);
			this.lblConstructionRevisionCodeType.Size = new System.Drawing.Size(109, 15);
			this.lblConstructionRevisionCodeType.TabIndex = 21;
			this.lblConstructionRevisionCodeType.Text = "Revision code type:";
			this.toolTip.SetToolTip(this.lblConstructionRevisionCodeType, "For tender revision code type");
			// 
			// lblApprovalRevPrefixEg
			// 
			this.lblApprovalRevPrefixEg.AutoSize = true;
			this.lblApprovalRevPrefixEg.ForeColor = System.Drawing.SystemColors.GrayText;
			this.helpProvider.SetHelpKeyword(this.lblApprovalRevPrefixEg, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblApprovalRevPrefixEg, System.Windows.Forms.HelpNavigator.Topic);
			this.lblApprovalRevPrefixEg.Location = new System.Drawing.Point(294, 292);
			this.lblApprovalRevPrefixEg.Name = "lblApprovalRevPrefixEg";
			this.helpProvider.SetShowHelp(this.lblApprovalRevPrefixEg, true);
			this.lblApprovalRevPrefixEg.Size = new System.Drawing.Size(26, 15);
			this.lblApprovalRevPrefixEg.TabIndex = 18;
			this.lblApprovalRevPrefixEg.Text = "e.g.";
			// 
			// pnlApprovalNumeric
			// 
			this.pnlApprovalNumeric.Controls.Add(this.ctlApprovalRevStartAtOne);
			this.pnlApprovalNumeric.Controls.Add(this.ctlApprovalRevStartAtZero);
			this.pnlApprovalNumeric.Controls.Add(this.lblApprovalRevStartAt);
			this.pnlApprovalNumeric.Controls.Add(this.lblApprovalNumericRevisions);
			this.pnlApprovalNumeric.Controls.Add(this.cboApprovalRevMinDigits);
			this.pnlApprovalNumeric.Controls.Add(this.lblApprovalRevMinDigits);
			this.pnlApprovalNumeric.Location = new System.Drawing.Point(6, 318);
			this.pnlApprovalNumeric.Name = "pnlApprovalNumeric";
			this.pnlApprovalNumeric.Size = new System.Drawing.Size(500, 70);
			this.pnlApprovalNumeric.TabIndex = 19;
			// 
			// ctlApprovalRevStartAtOne
			// 
			this.ctlApprovalRevStartAtOne.Appearance = System.Windows.Forms.Appearance.Button;
			this.ctlApprovalRevStartAtOne.BackColor = System.Drawing.SystemColors.Control;
			this.ctlApprovalRevStartAtOne.IsLightweight = false;
			this.ctlApprovalRevStartAtOne.Location = new System.Drawing.Point(247, 18);
			this.ctlApprovalRevStartAtOne.Name = "ctlApprovalRevStartAtOne";
			this.ctlApprovalRevStartAtOne.Size = new System.Drawing.Size(25, 23);
			this.ctlApprovalRevStartAtOne.TabIndex = 3;
			this.ctlApprovalRevStartAtOne.Text = "1";
			this.ctlApprovalRevStartAtOne.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ctlApprovalRevStartAtOne.UseVisualStyleBackColor = false;
			// 
			// ctlApprovalRevStartAtZero
			// 
			this.ctlApprovalRevStartAtZero.Appearance = System.Windows.Forms.Appearance.Button;
			this.ctlApprovalRevStartAtZero.BackColor = System.Drawing.SystemColors.Control;
			this.ctlApprovalRevStartAtZero.Checked = true;
			this.ctlApprovalRevStartAtZero.IsLightweight = false;
			this.ctlApprovalRevStartAtZero.Location = new System.Drawing.Point(222, 18);
			this.ctlApprovalRevStartAtZero.Name = "ctlApprovalRevStartAtZero";
			this.ctlApprovalRevStartAtZero.Size = new System.Drawing.Size(25, 23);
			this.ctlApprovalRevStartAtZero.TabIndex = 2;
			this.ctlApprovalRevStartAtZero.TabStop = true;
			this.ctlApprovalRevStartAtZero.Text = "0";
			this.ctlApprovalRevStartAtZero.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ctlApprovalRevStartAtZero.UseVisualStyleBackColor = false;
			// 
			// lblApprovalRevStartAt
			// 
			this.lblApprovalRevStartAt.AutoSize = true;
			this.helpProvider.SetHelpKeyword(this.lblApprovalRevStartAt, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblApprovalRevStartAt, System.Windows.Forms.HelpNavigator.Topic);
			this.lblApprovalRevStartAt.Location = new System.Drawing.Point(3, 21);
			this.lblApprovalRevStartAt.Name = "lblApprovalRevStartAt";
			this.helpProvider.SetShowHelp(this.lblApprovalRevStartAt, true);
			this.lblApprovalRevStartAt.Size = new System.Drawing.Size(47, 15);
			this.lblApprovalRevStartAt.TabIndex = 1;
			this.lblApprovalRevStartAt.Text = "Start at:";
			// 
			// lblApprovalNumericRevisions
			// 
			this.lblApprovalNumericRevisions.AutoSize = true;
			this.lblApprovalNumericRevisions.Location = new System.Drawing.Point(3, 0);
			this.lblApprovalNumericRevisions.Name = "lblApprovalNumericRevisions";
			this.lblApprovalNumericRevisions.Size = new System.Drawing.Size(102, 15);
			this.lblApprovalNumericRevisions.TabIndex = 0;
			this.lblApprovalNumericRevisions.Text = "Numeric revisions";
			// 
			// cboApprovalRevMinDigits
			// 
			this.cboApprovalRevMinDigits.DisplayMember = "Display";
			this.cboApprovalRevMinDigits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboApprovalRevMinDigits.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.cboApprovalRevMinDigits, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.cboApprovalRevMinDigits, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider.SetHelpString(this.cboApprovalRevMinDigits, "");
			this.cboApprovalRevMinDigits.Location = new System.Drawing.Point(222, 47);
			this.cboApprovalRevMinDigits.Name = "cboApprovalRevMinDigits";
			this.helpProvider.SetShowHelp(this.cboApprovalRevMinDigits, true);
			this.cboApprovalRevMinDigits.Size = new System.Drawing.Size(50, 23);
			this.cboApprovalRevMinDigits.TabIndex = 5;
			this.toolTip.SetToolTip(this.cboApprovalRevMinDigits, "For approval numeric revisions minimum digits");
			this.cboApprovalRevMinDigits.ValueMember = "Value";
			// 
			// lblApprovalRevMinDigits
			// 
			this.lblApprovalRevMinDigits.AutoSize = true;
			this.helpProvider.SetHelpKeyword(this.lblApprovalRevMinDigits, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblApprovalRevMinDigits, System.Windows.Forms.HelpNavigator.Topic);
			this.lblApprovalRevMinDigits.Location = new System.Drawing.Point(3, 50);
			this.lblApprovalRevMinDigits.Name = "lblApprovalRevMinDigits";
			this.helpProvider.SetShowHelp(this.lblApprovalRevMinDigits, true);
			this.lblApprovalRevMinDigits.Size = new System.Drawing.Size(95, 15);
			this.lblApprovalRevMinDigits.TabIndex = 4;
			this.lblApprovalRevMinDigits.Text = "Minimum digits:";
			this.toolTip.SetToolTip(this.lblApprovalRevMinDigits, "For approval numeric revisions minimum digits");
			// 
			// lblApprovalRevPrefix
			// 
			this.lblApprovalRevPrefix.AutoSize = true;
			this.lblApprovalRevPrefix.Location = new System.Drawing.Point(9, 292);
			this.lblApprovalRevPrefix.Name = "lblApprovalRevPrefix";
			this.lblApprovalRevPrefix.Size = new System.Drawing.Size(39, 15);
			this.lblApprovalRevPrefix.TabIndex = 16;
			this.lblApprovalRevPrefix.Text = "Prefix:";
			// 
			// txtApprovalRevPrefix
			// 
			this.txtApprovalRevPrefix.Editable = true;
			this.helpProvider.SetHelpKeyword(this.txtApprovalRevPrefix, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.txtApprovalRevPrefix, System.Windows.Forms.HelpNavigator.Topic);
			this.txtApprovalRevPrefix.Location = new System.Drawing.Point(228, 289);
			this.txtApprovalRevPrefix.MaxLength = 4;
			this.txtApprovalRevPrefix.Name = "txtApprovalRevPrefix";
			this.helpProvider.SetShowHelp(this.txtApprovalRevPrefix, true);
			this.txtApprovalRevPrefix.Size = new System.Drawing.Size(50, 23);
			this.txtApprovalRevPrefix.TabIndex = 17;
			// 
			// lblForApproval
			// 
			this.lblForApproval.AutoSize = true;
			this.lblForApproval.Location = new System.Drawing.Point(8, 236);
			this.lblForApproval.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblForApproval.Name = "lblForApproval";
			this.lblForApproval.Size = new System.Drawing.Size(98, 21);
			this.lblForApproval.TabIndex = 13;
			this.lblForApproval.Text = "For approval";
			// 
			// cboApprovalRevisionCodeType
			// 
			this.cboApprovalRevisionCodeType.DisplayMember = "Display";
			this.cboApprovalRevisionCodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboApprovalRevisionCodeType.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.cboApprovalRevisionCodeType, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.cboApprovalRevisionCodeType, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider.SetHelpString(this.cboApprovalRevisionCodeType, "");
			this.cboApprovalRevisionCodeType.Location = new System.Drawing.Point(228, 260);
			this.cboApprovalRevisionCodeType.Name = "cboApprovalRevisionCodeType";
			this.helpProvider.SetShowHelp(this.cboApprovalRevisionCodeType, true);
			this.cboApprovalRevisionCodeType.Size = new System.Drawing.Size(230, 23);
			this.cboApprovalRevisionCodeType.TabIndex = 15;
			this.cboApprovalRevisionCodeType.ValueMember = "Value";
			// 
			// lblApprovalRevisionCodeType
			// 
			this.lblApprovalRevisionCodeType.AutoSize = true;
			this.helpProvider.SetHelpKeyword(this.lblApprovalRevisionCodeType, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblApprovalRevisionCodeType, System.Windows.Forms.HelpNavigator.Topic);
			this.lblApprovalRevisionCodeType.Location = new System.Drawing.Point(9, 263);
			this.lblApprovalRevisionCodeType.Name = "lblApprovalRevisionCodeType";
			this.helpProvider.SetShowHelp(this.lblApprovalRevisionCodeType, true);
			this.lblApprovalRevisionCodeType.Size = new System.Drawing.Size(109, 15);
			this.lblApprovalRevisionCodeType.TabIndex = 14;
			this.lblApprovalRevisionCodeType.Text = "Revision code type:";
			this.toolTip.SetToolTip(this.lblApprovalRevisionCodeType, "For tender revision code type");
			// 
			// lblForTender
			// 
			this.lblForTender.AutoSize = true;
			this.lblForTender.Location = new System.Drawing.Point(8, 174);
			this.lblForTender.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblForTender.Name = "lblForTender";
			this.lblForTender.Size = new System.Drawing.Size(82, 21);
			this.lblForTender.TabIndex = 10;
			this.lblForTender.Text = "For tender";
			// 
			// lblPreliminary
			// 
			this.lblPreliminary.AutoSize = true;
			this.lblPreliminary.Location = new System.Drawing.Point(8, 112);
			this.lblPreliminary.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblPreliminary.Name = "lblPreliminary";
			this.lblPreliminary.Size = new System.Drawing.Size(90, 21);
			this.lblPreliminary.TabIndex = 7;
			this.lblPreliminary.Text = "Preliminary";
			// 
			// cboPreliminaryRevisionCodeType
			// 
			this.cboPreliminaryRevisionCodeType.DisplayMember = "Display";
			this.cboPreliminaryRevisionCodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPreliminaryRevisionCodeType.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.cboPreliminaryRevisionCodeType, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.cboPreliminaryRevisionCodeType, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider.SetHelpString(this.cboPreliminaryRevisionCodeType, "");
			this.cboPreliminaryRevisionCodeType.Location = new System.Drawing.Point(228, 136);
			this.cboPreliminaryRevisionCodeType.Name = "cboPreliminaryRevisionCodeType";
			this.helpProvider.SetShowHelp(this.cboPreliminaryRevisionCodeType, true);
			this.cboPreliminaryRevisionCodeType.Size = new System.Drawing.Size(230, 23);
			this.cboPreliminaryRevisionCodeType.TabIndex = 9;
			this.cboPreliminaryRevisionCodeType.ValueMember = "Value";
			// 
			// lblPreliminaryRevisionCodeType
			// 
			this.lblPreliminaryRevisionCodeType.AutoSize = true;
			this.helpProvider.SetHelpKeyword(this.lblPreliminaryRevisionCodeType, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblPreliminaryRevisionCodeType, System.Windows.Forms.HelpNavigator.Topic);
			this.lblPreliminaryRevisionCodeType.Location = new System.Drawing.Point(9, 139);
			this.lblPreliminaryRevisionCodeType.Name = "lblPreliminaryRevisionCodeType";
			this.helpProvider.SetShowHelp(this.lblPreliminaryRevisionCodeType, true);
			this.lblPreliminaryRevisionCodeType.Size = new System.Drawing.Size(109, 15);
			this.lblPreliminaryRevisionCodeType.TabIndex = 8;
			this.lblPreliminaryRevisionCodeType.Text = "Revision code type:";
			this.toolTip.SetToolTip(this.lblPreliminaryRevisionCodeType, "Preliminary revision code type");
			// 
			// cboForTenderRevisionCodeType
			// 
			this.cboForTenderRevisionCodeType.DisplayMember = "Display";
			this.cboForTenderRevisionCodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboForTenderRevisionCodeType.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.cboForTenderRevisionCodeType, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.cboForTenderRevisionCodeType, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider.SetHelpString(this.cboForTenderRevisionCodeType, "");
			this.cboForTenderRevisionCodeType.Location = new System.Drawing.Point(228, 198);
			this.cboForTenderRevisionCodeType.Name = "cboForTenderRevisionCodeType";
			this.helpProvider.SetShowHelp(this.cboForTenderRevisionCodeType, true);
			this.cboForTenderRevisionCodeType.Size = new System.Drawing.Size(230, 23);
			this.cboForTenderRevisionCodeType.TabIndex = 12;
			this.cboForTenderRevisionCodeType.ValueMember = "Value";
			// 
			// lblForTenderRevisionCodeType
			// 
			this.lblForTenderRevisionCodeType.AutoSize = true;
			this.helpProvider.SetHelpKeyword(this.lblForTenderRevisionCodeType, "revision-options.htm");
			this.helpProvider.SetHelpNavigator(this.lblForTenderRevisionCodeType, System.Windows.Forms.HelpNavigator.Topic);
			this.lblForTenderRevisionCodeType.Location = new System.Drawing.Point(9, 201);
			this.lblForTenderRevisionCodeType.Name = "lblForTenderRevisionCodeType";
			this.helpProvider.SetShowHelp(this.lblForTenderRevisionCodeType, true);
			this.lblForTenderRevisionCodeType.Size = new System.Drawing.Size(109, 15);
			this.lblForTenderRevisionCodeType.TabIndex = 11;
			this.lblForTenderRevisionCodeType.Text = "Revision code type:";
			this.toolTip.SetToolTip(this.lblForTenderRevisionCodeType, "For tender revision code type");
			// 
			// Page9DrawingsAndRevisions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "Page9DrawingsAndRevisions";
			this.Size = new System.Drawing.Size(640, 636);
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			this.pnlContent.ResumeLayout(false);
			this.pnlContent.PerformLayout();
			this.pnlBlurb.ResumeLayout(false);
			this.pnlBlurb.PerformLayout();
			this.pnlConstructionNumeric.ResumeLayout(false);
			this.pnlConstructionNumeric.PerformLayout();
			this.pnlApprovalNumeric.ResumeLayout(false);
			this.pnlApprovalNumeric.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
