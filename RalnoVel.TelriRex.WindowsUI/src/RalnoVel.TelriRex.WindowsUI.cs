/*
 * Holds a first-run license prompt, the static start-up registration helpers, and a small options
 * dialog for material listing reports. The prompt form hides its title, message and two action
 * buttons at design time and reveals them with staggered animations once shown, returning its
 * choice as a dialog result. LoadHelper is a set of static calls a host makes at start-up:
 * Initialise wires core services, and each Register method builds and registers one settings store
 * or service under the same key. RegisterRapidSpell sets the flag that LoadRapidSpell reads, so it
 * has to run first. The options dialog takes a flag in its constructor and hands the checkbox
 * state back through a property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Csla.Windows;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using Dravidor.Cooperative.WindowsUI;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Modal first-run prompt. The caller tells the choice apart by DialogResult: OK from the try
    /// button, Yes from the license-code button, and Cancel from the close button or the Escape
    /// key, because btnClose is also the form's CancelButton.
    /// </summary>
    public class FormLicenseFirstTime : Dravidor.Windows.Base.FormBaseLightweight
    {
        /// <summary>
        /// Small "x" button anchored top-right and left out of the tab order (TabStop false), so
        /// keyboard focus starts on the other controls.
        /// </summary>
        private System.Windows.Forms.BtnButton btnClose;
        private System.Windows.Forms.BtnButton btnTryTelriRex;
        private System.Windows.Forms.BtnButton btnLicenseCode;
        private System.Windows.Forms.LblLabel lblBanner;
        private System.Windows.Forms.LblLabel lblTitle;
        private System.Windows.Forms.LblLabel lblMessage;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The colour and background lines must come after InitializeComponent: they replace the
        /// designer colours, and above that call the label fields would still be null.
        /// </summary>
        public FormLicenseFirstTime()
        {
            InitializeComponent();
            // Title and message blend the system text and highlight colours with different weights
            // (0.67 versus 0.5), so both follow the current system colours but stay distinct from
            // each other.
            lblTitle.ForeColor = SystemColors.ControlText.Mix(SystemColors.Highlight, 0.67f);
            lblMessage.ForeColor = SystemColors.ControlText.Mix(SystemColors.Highlight, 0.5f);

            BackColor = Properties.UISettings.TryGetThemeColour();
            // Mouse events are hooked up for the form and its three labels only; none of the
            // buttons are subscribed.
            SubscribeMouseEvents(this);
            SubscribeMouseEvents(lblBanner);
            SubscribeMouseEvents(lblTitle);
            SubscribeMouseEvents(lblMessage);
        }

        /// <summary>
        /// Runs after the form is first displayed, so the animations play on a visible window. The
        /// four controls start hidden in InitializeComponent. Start delays of 0, 300, 600 and 900
        /// bring in the title, the message and then the two buttons one after another. The labels
        /// also slide in from the left, while the buttons only fade in.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // The base call comes first so Shown handlers run before the animations start.
            base.OnShown(e);
            ControlAnimator.LeftWithFadeIn(lblTitle, 0, 7, true);
            ControlAnimator.LeftWithFadeIn(lblMessage, 300, 7, true);
            ControlAnimator.FadeIn(btnTryTelriRex, 600, 7);
            ControlAnimator.FadeIn(btnLicenseCode, 900, 7);
        }

        /// <summary>
        /// The designer components are released only when disposing is true, not on the finalizer
        /// path; the base class is always called afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Layout is suspended for the whole block, so the controls are positioned
        /// once at ResumeLayout and PerformLayout. The Visible=false settings on the labels and the
        /// two action buttons are what OnShown depends on to reveal them.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.BtnButton();
            this.btnTryTelriRex = new System.Windows.Forms.BtnButton();
            this.btnLicenseCode = new System.Windows.Forms.BtnButton();
            this.lblBanner = new System.Windows.Forms.LblLabel();
            this.lblTitle = new System.Windows.Forms.LblLabel();
            this.lblMessage = new System.Windows.Forms.LblLabel();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.SystemColors.GrayText;
            this.btnClose.IsLightweight = true;
            this.btnClose.Location = new System.Drawing.Point(568, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(30, 23);
            this.btnClose.TabIndex = 100;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "x";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // btnTryTelriRex
            // 
            this.btnTryTelriRex.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnTryTelriRex.AutoSize = true;
            this.btnTryTelriRex.BackColor = System.Drawing.SystemColors.HotTrack;
            this.btnTryTelriRex.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnTryTelriRex.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btnTryTelriRex.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.btnTryTelriRex.Location = new System.Drawing.Point(30, 344);
            this.btnTryTelriRex.Name = "btnTryTelriRex";
            this.btnTryTelriRex.Size = new System.Drawing.Size(266, 42);
            this.btnTryTelriRex.TabIndex = 4;
            this.btnTryTelriRex.Text = "&Try TelriRex";
            this.btnTryTelriRex.UseVisualStyleBackColor = false;
            this.btnTryTelriRex.Visible = false;
            // 
            // btnLicenseCode
            // 
            this.btnLicenseCode.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnLicenseCode.AutoSize = true;
            this.btnLicenseCode.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnLicenseCode.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btnLicenseCode.Location = new System.Drawing.Point(302, 344);
            this.btnLicenseCode.Name = "btnLicenseCode";
            this.btnLicenseCode.Size = new System.Drawing.Size(266, 42);
            this.btnLicenseCode.TabIndex = 5;
            this.btnLicenseCode.Text = "I have a &license code";
            this.btnLicenseCode.UseVisualStyleBackColor = false;
            this.btnLicenseCode.Visible = false;
            // 
            // lblBanner
            // 
            this.lblBanner.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TelriRexLogoWithText150x47;
            this.lblBanner.Location = new System.Drawing.Point(12, 12);
            this.lblBanner.Name = "lblBanner";
            this.lblBanner.Size = new System.Drawing.Size(150, 47);
            this.lblBanner.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI Light", 36F);
            this.lblTitle.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblTitle.Location = new System.Drawing.Point(12, 80);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(574, 65);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Hello!";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblTitle.Visible = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMessage.Font = new System.Drawing.Font("Segoe UI Semilight", 18F);
            this.lblMessage.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblMessage.Location = new System.Drawing.Point(12, 181);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(3, 36, 3, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(574, 64);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.Text = "Thanks for installing TelriRex.\r\nBefore we get started, let\'s set up a license.";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblMessage.Visible = false;
            // 
            // FormLicenseFirstTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(598, 398);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblBanner);
            this.Controls.Add(this.btnLicenseCode);
            this.Controls.Add(this.btnTryTelriRex);
            this.Controls.Add(this.btnClose);
            this.Name = "FormLicenseFirstTime";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Static start-up hooks. The only state kept here is the spell-check synchronous loading flag.
    /// </summary>
    public static class LoadHelper
    {
        /// <summary>
        /// Runs the serialization workaround, then the application context mode and context manager
        /// setup, then the exception handler, help file and icon registration, in that order.
        /// RegisterChm catches its own errors, so a help problem cannot stop this method.
        /// </summary>
        public static void Initialise()
        {
            SerializationWorkaround.Init();

            CslaHelper.SetApplicationContextPropertyChangedModeWindows();
            Csla.ApplicationContext.ContextManager = new ApplicationContextManager();

            UIHelper.RegisterExceptionHandler();
            RegisterChm();

            IconHelper.RegisterIcon("TelriRex", Properties.Resources.TelriRex);
        }

        /// <summary>
        /// Stores the flag first, so a later LoadRapidSpell call acts on it. With the default of
        /// false, LoadRapidSpell does nothing. The method then creates the interop support object
        /// and assigns its key.
        /// </summary>
        public static void RegisterRapidSpell(bool enableSyncLoading = false)
        {
            IsRapidSpellSyncLoadingEnabled = enableSyncLoading;
#pragma warning disable 618
            Keyoti.RapidSpell.ComClientInteropSupport c = new Keyoti.RapidSpell.ComClientInteropSupport();
#pragma warning restore 618
            c.Key = "YOUR-RAPIDSPELL-LICENSE-KEY";
        }

        /// <summary>
        /// Shared between RegisterRapidSpell and LoadRapidSpell. It is also publicly settable, so
        /// any caller can change it between those calls.
        /// </summary>
        public static bool IsRapidSpellSyncLoadingEnabled { get; set; }
        /// <summary>
        /// When the flag is on, runs one check of a fixed word on the given control's checker at
        /// the moment of the call. When the flag is off, the argument is never touched, so even a
        /// null control is ignored.
        /// </summary>
        public static void LoadRapidSpell(Keyoti.RapidSpell.RapidSpellAsYouType rapidSpellAsYouType) {
            if (IsRapidSpellSyncLoadingEnabled)
                rapidSpellAsYouType.RapidSpellChecker.Check("load");
        }  
        /// <summary>
        /// Resolves the install path and registers the help file only if it exists. When the file
        /// is absent, the method returns without registering anything. Any exception from path
        /// resolution or registration is swallowed, leaving help unregistered instead of stopping
        /// start-up.
        /// </summary>
        public static void RegisterChm()
        {
            try
            {
                // register the help manager
                string installPathAbsolutePath = PathHelper.ReplacePercentNetPercent(DataBase.InstallPath);
                string telriRexChmFileName = System.IO.Path.Combine(installPathAbsolutePath, "RalnoVel.TelriRex.chm");
                if (!System.IO.File.Exists(telriRexChmFileName)) return;
                HelpManager.RegisterChm("TelriRex", telriRexChmFileName);
            }
            catch { } // fail silently - not critical
        }

        /// <summary>
        /// Registers two owner types, plain forms and wizard pages, under the same key.
        /// </summary>
        public static void RegisterControlOwnerTypes()
        {
            ControlOwnerHelper.RegisterControlOwnerType("TelriRex", typeof(Form));
            ControlOwnerHelper.RegisterControlOwnerType("TelriRex", typeof(Dravidor.Windows.Base.WizardPage));
        }

        /// <summary>
        /// All six grid variants assign the one static Grid.Manager, so only the most recent call
        /// takes effect. The variants differ only in the third name argument.
        /// </summary>
        public static void RegisterGridManagerWindowsUI()
        {
            Grid.Manager = new SettingsGrid("CadTech Software", "TelriRex", "WindowsUI.Grid", ".config");
        }

        public static void RegisterGridManagerAutoCAD()
        {
            Grid.Manager = new SettingsGrid("CadTech Software", "TelriRex", "AutoCAD.Grid", ".config");
        }

        public static void RegisterGridManagerExcelAddIn()
        {
            Grid.Manager = new SettingsGrid("CadTech Software", "TelriRex", "ExcelAddIn.Grid", ".config");
        }

        public static void RegisterGridManagerOutlookAddIn()
        {
            Grid.Manager = new SettingsGrid("CadTech Software", "TelriRex", "OutlookAddIn.Grid", ".config");
        }

        public static void RegisterGridManagerPowerPointAddIn()
        {
            Grid.Manager = new SettingsGrid("CadTech Software", "TelriRex", "PowerPointAddIn.Grid", ".config");
        }

        public static void RegisterGridManagerWordAddIn()
        {
            Grid.Manager = new SettingsGrid("CadTech Software", "TelriRex", "WordAddIn.Grid", ".config");
        }

        public static void RegisterReportTemplateHelper()
        {
            ReportTemplateHelper helper = new ReportTemplateHelper();
            FormReportTemplateEdit.RegisterReportTemplateHelper(helper);
        }

        /// <summary>
        /// Each settings-form variant creates a new store and registers it under the same key. The
        /// third argument is the only part that differs between the six variants.
        /// </summary>
        public static void RegisterSettingsForm()
        {
            SettingsForm settingsForm = new SettingsForm("CadTech Software", "TelriRex", "Form", ".config");
            SettingsForm.RegisterInstance("TelriRex", settingsForm);
        }
        public static void RegisterSettingsFormAutoCAD()
        {
            SettingsForm settingsForm = new SettingsForm("CadTech Software", "TelriRex", "AutoCAD.Form", ".config");
            SettingsForm.RegisterInstance("TelriRex", settingsForm);
        }
        public static void RegisterSettingsFormExcelAddIn()
        {
            SettingsForm settingsForm = new SettingsForm("CadTech Software", "TelriRex", "ExcelAddIn.Form", ".config");
            SettingsForm.RegisterInstance("TelriRex", settingsForm);
        }
        public static void RegisterSettingsFormOutlookAddIn()
        {
            SettingsForm settingsForm = new SettingsForm("CadTech Software", "TelriRex", "OutlookAddIn.Form", ".config");
            SettingsForm.RegisterInstance("TelriRex", settingsForm);
        }
        public static void RegisterSettingsFormPowerPointAddIn()
        {
            SettingsForm settingsForm = new SettingsForm("CadTech Software", "TelriRex", "PowerPointAddIn.Form", ".config");
            SettingsForm.RegisterInstance("TelriRex", settingsForm);
        }
        public static void RegisterSettingsFormWordAddIn()
        {
            SettingsForm settingsForm = new SettingsForm("CadTech Software", "TelriRex", "WordAddIn.Form", ".config");
            SettingsForm.RegisterInstance("TelriRex", settingsForm);
        }

        /// <summary>
        /// Same pattern for auto-filter column settings. There is a default variant plus four
        /// add-in variants, and no AutoCAD one.
        /// </summary>
        public static void RegisterSettingsAutoFilterColumn()
        {
            Dravidor.Windows.Csla.SettingsAutoFilterColumn settingsAutoFilterColumn = new Dravidor.Windows.Csla.SettingsAutoFilterColumn("CadTech Software", "TelriRex", "AutoFilterColumn", ".config");
            Dravidor.Windows.Csla.SettingsAutoFilterColumn.RegisterInstance("TelriRex", settingsAutoFilterColumn);
        }
        public static void RegisterSettingsAutoFilterColumnExcelAddIn()
        {
            Dravidor.Windows.Csla.SettingsAutoFilterColumn settingsAutoFilterColumn = new Dravidor.Windows.Csla.SettingsAutoFilterColumn("CadTech Software", "TelriRex", "ExcelAddIn.AutoFilterColumn", ".config");
            Dravidor.Windows.Csla.SettingsAutoFilterColumn.RegisterInstance("TelriRex", settingsAutoFilterColumn);
        }
        public static void RegisterSettingsAutoFilterColumnOutlookAddIn()
        {
            Dravidor.Windows.Csla.SettingsAutoFilterColumn settingsAutoFilterColumn = new Dravidor.Windows.Csla.SettingsAutoFilterColumn("CadTech Software", "TelriRex", "OutlookAddIn.AutoFilterColumn", ".config");
            Dravidor.Windows.Csla.SettingsAutoFilterColumn.RegisterInstance("TelriRex", settingsAutoFilterColumn);
        }
        public static void RegisterSettingsAutoFilterColumnPowerPointAddIn()
        {
            Dravidor.Windows.Csla.SettingsAutoFilterColumn settingsAutoFilterColumn = new Dravidor.Windows.Csla.SettingsAutoFilterColumn("CadTech Software", "TelriRex", "PowerPointAddIn.AutoFilterColumn", ".config");
            Dravidor.Windows.Csla.SettingsAutoFilterColumn.RegisterInstance("TelriRex", settingsAutoFilterColumn);
        }
        public static void RegisterSettingsAutoFilterColumnWordAddIn()
        {
            Dravidor.Windows.Csla.SettingsAutoFilterColumn settingsAutoFilterColumn = new Dravidor.Windows.Csla.SettingsAutoFilterColumn("CadTech Software", "TelriRex", "WordAddIn.AutoFilterColumn", ".config");
            Dravidor.Windows.Csla.SettingsAutoFilterColumn.RegisterInstance("TelriRex", settingsAutoFilterColumn);
        }

        /// <summary>
        /// Check box settings have a default variant, an AutoCAD variant and four add-in variants,
        /// each differing only in the third argument.
        /// </summary>
        public static void RegisterSettingsCheckBox()
        {
            Dravidor.Windows.SettingsCheckBox settingsCheckBox = new Dravidor.Windows.SettingsCheckBox("CadTech Software", "TelriRex", "CheckBox", ".config");
            Dravidor.Windows.SettingsCheckBox.RegisterInstance("TelriRex", settingsCheckBox);
        }
        public static void RegisterSettingsCheckBoxAutoCAD()
        {
            Dravidor.Windows.SettingsCheckBox settingsCheckBox = new Dravidor.Windows.SettingsCheckBox("CadTech Software", "TelriRex", "AutoCAD.CheckBox", ".config");
            Dravidor.Windows.SettingsCheckBox.RegisterInstance("TelriRex", settingsCheckBox);
        }
        public static void RegisterSettingsCheckBoxExcelAddIn()
        {
            Dravidor.Windows.SettingsCheckBox settingsCheckBox = new Dravidor.Windows.SettingsCheckBox("CadTech Software", "TelriRex", "ExcelAddIn.CheckBox", ".config");
            Dravidor.Windows.SettingsCheckBox.RegisterInstance("TelriRex", settingsCheckBox);
        }
        public static void RegisterSettingsCheckBoxOutlookAddIn()
        {
            Dravidor.Windows.SettingsCheckBox settingsCheckBox = new Dravidor.Windows.SettingsCheckBox("CadTech Software", "TelriRex", "OutlookAddIn.CheckBox", ".config");
            Dravidor.Windows.SettingsCheckBox.RegisterInstance("TelriRex", settingsCheckBox);
        }
        public static void RegisterSettingsCheckBoxPowerPointAddIn()
        {
            Dravidor.Windows.SettingsCheckBox settingsCheckBox = new Dravidor.Windows.SettingsCheckBox("CadTech Software", "TelriRex", "PowerPointAddIn.CheckBox", ".config");
            Dravidor.Windows.SettingsCheckBox.RegisterInstance("TelriRex", settingsCheckBox);
        }
        public static void RegisterSettingsCheckBoxWordAddIn()
        {
            Dravidor.Windows.SettingsCheckBox settingsCheckBox = new Dravidor.Windows.SettingsCheckBox("CadTech Software", "TelriRex", "WordAddIn.CheckBox", ".config");
            Dravidor.Windows.SettingsCheckBox.RegisterInstance("TelriRex", settingsCheckBox);
        }

        /// <summary>
        /// Details pane, preview handler and split container settings each have only a default and
        /// an AutoCAD variant.
        /// </summary>
        public static void RegisterSettingsDetailsPane()
        {
            Dravidor.Windows.SettingsDetailsPane settingsDetailsPane = new Dravidor.Windows.SettingsDetailsPane("CadTech Software", "TelriRex", "DetailsPane", ".config");
            Dravidor.Windows.SettingsDetailsPane.RegisterInstance("TelriRex", settingsDetailsPane);
        }
        public static void RegisterSettingsDetailsPaneAutoCAD()
        {
            Dravidor.Windows.SettingsDetailsPane settingsDetailsPane = new Dravidor.Windows.SettingsDetailsPane("CadTech Software", "TelriRex", "AutoCAD.DetailsPane", ".config");
            Dravidor.Windows.SettingsDetailsPane.RegisterInstance("TelriRex", settingsDetailsPane);
        }

        public static void RegisterSettingsPreviewHandler()
        {
            Dravidor.Windows.SettingsPreviewHandler settingsPreviewHandler = new Dravidor.Windows.SettingsPreviewHandler("CadTech Software", "TelriRex", "PreviewHandler", ".config");
            Dravidor.Windows.SettingsPreviewHandler.RegisterInstance("TelriRex", settingsPreviewHandler);
        }
        public static void RegisterSettingsPreviewHandlerAutoCAD()
        {
            Dravidor.Windows.SettingsPreviewHandler settingsPreviewHandler = new Dravidor.Windows.SettingsPreviewHandler("CadTech Software", "TelriRex", "AutoCAD.PreviewHandler", ".config");
            Dravidor.Windows.SettingsPreviewHandler.RegisterInstance("TelriRex", settingsPreviewHandler);
        }

        public static void RegisterSettingsSplitContainer()
        {
            Dravidor.Windows.SettingsSplitContainer settingsSplitContainer = new Dravidor.Windows.SettingsSplitContainer("CadTech Software", "TelriRex", "SplitContainer", ".config");
            Dravidor.Windows.SettingsSplitContainer.RegisterInstance("TelriRex", settingsSplitContainer);
        }
        public static void RegisterSettingsSplitContainerAutoCAD()
        {
            Dravidor.Windows.SettingsSplitContainer settingsSplitContainer = new Dravidor.Windows.SettingsSplitContainer("CadTech Software", "TelriRex", "AutoCAD.SplitContainer", ".config");
            Dravidor.Windows.SettingsSplitContainer.RegisterInstance("TelriRex", settingsSplitContainer);
        }
    }

    /// <summary>
    /// Fixed-size dialog centred on its parent. It is built with the current setting, and the
    /// caller reads ExpandQuantities after showing it.
    /// </summary>
    public class FormMaterialListingDetailOptions : Dravidor.Windows.Base.FormBaseDialog
    {
        private System.Windows.Forms.ChkCheckBox chkExpandQuantities;
        private System.Windows.Forms.LblLabel lblDescription;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Private, so callers have to supply a starting value. The public overload chains here
        /// first, so the checkbox exists before its Checked state is set.
        /// </summary>
        private FormMaterialListingDetailOptions()
        {
            InitializeComponent();
        }

        public FormMaterialListingDetailOptions(bool expandQuantities) : this()
        {
            chkExpandQuantities.Checked = expandQuantities;
        }

        /// <summary>
        /// Reads the live checkbox state, including edits made before a cancel. The caller has to
        /// check the dialog result itself before using the value.
        /// </summary>
        public bool ExpandQuantities { get { return chkExpandQuantities.Checked; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The controls go into pnlMain, which the base dialog class provides, and
        /// both that panel and the form have layout suspended while controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkExpandQuantities = new System.Windows.Forms.ChkCheckBox();
            this.lblDescription = new System.Windows.Forms.LblLabel();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblDescription);
            this.pnlMain.Controls.Add(this.chkExpandQuantities);
            this.pnlMain.Size = new System.Drawing.Size(312, 95);
            // 
            // chkExpandQuantities
            // 
            this.chkExpandQuantities.AutoSize = true;
            this.chkExpandQuantities.Location = new System.Drawing.Point(12, 12);
            this.chkExpandQuantities.Name = "chkExpandQuantities";
            this.chkExpandQuantities.Size = new System.Drawing.Size(119, 19);
            this.chkExpandQuantities.TabIndex = 0;
            this.chkExpandQuantities.Text = "Expand quantities";
            this.chkExpandQuantities.UseVisualStyleBackColor = true;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblDescription.Location = new System.Drawing.Point(9, 34);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(244, 30);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "For CSV reports, items with quantities greater\r\nthan one will be reported individ" +
    "ually.";
            // 
            // FormMaterialListingDetailOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 130);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMaterialListingDetailOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Grouped By Member Options";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
