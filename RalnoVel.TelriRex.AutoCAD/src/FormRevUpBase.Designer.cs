using System;

namespace RalnoVel.TelriRex.AutoCAD
{
	public partial class FormRevUpBase: Dravidor.Windows.Base.FormBaseDialog {
		// ReSharper disable InconsistentNaming
		protected Dravidor.Windows.Csla.ErrorWarningInformationProvider ewiProvider;
		private System.Windows.Forms.BindingSource bindIssueApprovedBy;
		private System.Windows.Forms.BindingSource bindIssueCheckedBy;
		private System.Windows.Forms.BindingSource bindIssueDrawnBy;
		private System.Windows.Forms.BindingSource bindCheckedBy;
		private System.Windows.Forms.BindingSource bindPlotSettings;
		private System.Windows.Forms.BindingSource bindRevUpType;

		private System.Windows.Forms.TabPage tabOptions;

		private Dravidor.Windows.Base.SpltContainer splitContainer;
		private System.Windows.Forms.Panel pnlSteelDetailer;
		private Dravidor.Windows.Base.LblHeadingSml lblSteelDetailer;
		private Dravidor.Windows.Base.ChkCheckBox chkScanForMaterialLists;
		private Dravidor.Windows.Base.ChkCheckBox chkDeleteExistingMaterialLists;
		private System.Windows.Forms.Panel pnlPlotBottom;
		private Dravidor.Windows.Base.ChkCheckBox chkCustom;
		private Dravidor.Windows.Base.ChkCheckBox chkPurgeItems;
		private Dravidor.Windows.Base.TxtTextBox txtCustomPlotSettings;
		private Dravidor.Windows.Base.BtnLightweight btnEditCustomPlotSettings;
		private System.Windows.Forms.Panel pnlPlotDwf;
		private Dravidor.Windows.Base.ChkCheckBox chkDwf;
		private System.Windows.Forms.Panel pnlPlotTop;
		private Dravidor.Windows.Base.LblHeadingSml lblPlot;
		private Dravidor.Windows.Base.ChkCheckBox chkDefault;
		private Dravidor.Windows.Base.ChkCheckBox chkPdf;
		private System.Windows.Forms.Panel pnlPublicIssue;
		private Dravidor.Windows.Base.CboComboBox cboDescription;
		private Dravidor.Windows.Base.LblHeadingSml lblPublicIssue;
		private Dravidor.Windows.Base.CboComboBox cboIssueCheckedBy;
		private Dravidor.Windows.Base.BtnLightweight btnUseDefaultDescription;
		private Dravidor.Windows.Base.CboComboBox cboIssueDrawnBy;
		private Dravidor.Windows.Base.CboComboBox cboIssueApprovedBy;
		private Dravidor.Windows.Base.TxtTextBox txtIssueDrawnBy;
		private Dravidor.Windows.Base.TxtTextBox txtIssueApprovedBy;
		private Dravidor.Windows.Base.LblLabel lblIssueApprovedBy;
		private Dravidor.Windows.Base.LblLabel lblDescription;
		private Dravidor.Windows.Base.LblLabel lblIssueDrawnBy;
		private Dravidor.Windows.Base.LblLabel lblIssueCheckedBy;
		private Dravidor.Windows.Base.TxtTextBox txtIssueCheckedBy;
		private System.Windows.Forms.Panel pnlRevUpTo;
		private Dravidor.Windows.Base.CboComboBox cboRevUpType;
		private System.Windows.Forms.Panel pnlPurgeItems;
		protected System.Windows.Forms.TabControl tabs;
		// ReSharper restore InconsistentNaming
		protected System.Windows.Forms.Panel pnlBelowPlot;
		protected System.Windows.Forms.Panel pnlBelowRevUpTo;
		protected System.Windows.Forms.Panel pnlAboveRevUpTo;
		protected System.Windows.Forms.Panel pnlBelowPublicIssue;
		protected System.Windows.Forms.BindingSource bindRevUpManager;
		protected System.Windows.Forms.ToolTip toolTip;
		private Dravidor.Windows.Base.ChkCheckBox chkReprocessAll;
		private System.Windows.Forms.TabPage tabOperators;
		private RalnoVel.TelriRex.WindowsUI.CtlDrawingOperatorsEdit ctlDrawingOperatorsEdit;
		private Dravidor.Windows.Base.CboComboBox cboStatus;
		private Dravidor.Windows.Base.BtnLightweight btnUseDefaultStatus;
		private Dravidor.Windows.Base.LblLabel lblStatus;
		private Dravidor.Windows.Base.CboComboBox cboVerifiedBy;
		private System.Windows.Forms.BindingSource bindIssueVerifiedBy;
		private Dravidor.Windows.Base.TxtTextBox txtVerifiedBy;
		private Dravidor.Windows.Base.LblLabel lblIssueVerifiedBy;
		private Dravidor.Windows.Base.TxtTextBox txtNotes;
		protected System.Windows.Forms.TabPage tabNotes;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
			this.ewiProvider = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
			this.bindRevUpManager = new System.Windows.Forms.BindingSource(this.components);
			Dravidor.Windows.Base.LblLabel lblRevUpTo = new Dravidor.Windows.Base.LblLabel();
			this.cboVerifiedBy = new Dravidor.Windows.Base.CboComboBox();
			this.bindIssueVerifiedBy = new System.Windows.Forms.BindingSource(this.components);
			this.cboDescription = new Dravidor.Windows.Base.CboComboBox();
			this.cboIssueCheckedBy = new Dravidor.Windows.Base.CboComboBox();
			this.bindIssueCheckedBy = new System.Windows.Forms.BindingSource(this.components);
			this.cboIssueDrawnBy = new Dravidor.Windows.Base.CboComboBox();
			this.bindIssueDrawnBy = new System.Windows.Forms.BindingSource(this.components);
			this.cboIssueApprovedBy = new Dravidor.Windows.Base.CboComboBox();
			this.bindIssueApprovedBy = new System.Windows.Forms.BindingSource(this.components);
			this.cboStatus = new Dravidor.Windows.Base.CboComboBox();
			this.bindCheckedBy = new System.Windows.Forms.BindingSource(this.components);
			this.bindPlotSettings = new System.Windows.Forms.BindingSource(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnEditCustomPlotSettings = new Dravidor.Windows.Base.BtnLightweight();
			this.btnUseDefaultDescription = new Dravidor.Windows.Base.BtnLightweight();
			this.btnUseDefaultStatus = new Dravidor.Windows.Base.BtnLightweight();
			this.bindRevUpType = new System.Windows.Forms.BindingSource(this.components);
			this.tabs = new System.Windows.Forms.TabControl();
			this.tabOptions = new System.Windows.Forms.TabPage();
			this.splitContainer = new Dravidor.Windows.Base.SpltContainer();
			this.pnlSteelDetailer = new System.Windows.Forms.Panel();
			this.chkReprocessAll = new Dravidor.Windows.Base.ChkCheckBox();
			this.lblSteelDetailer = new Dravidor.Windows.Base.LblHeadingSml();
			this.chkScanForMaterialLists = new Dravidor.Windows.Base.ChkCheckBox();
			this.chkDeleteExistingMaterialLists = new Dravidor.Windows.Base.ChkCheckBox();
			this.pnlPurgeItems = new System.Windows.Forms.Panel();
			this.chkPurgeItems = new Dravidor.Windows.Base.ChkCheckBox();
			this.pnlBelowPlot = new System.Windows.Forms.Panel();
			this.pnlPlotBottom = new System.Windows.Forms.Panel();
			this.chkCustom = new Dravidor.Windows.Base.ChkCheckBox();
			this.txtCustomPlotSettings = new Dravidor.Windows.Base.TxtTextBox();
			this.pnlPlotDwf = new System.Windows.Forms.Panel();
			this.chkDwf = new Dravidor.Windows.Base.ChkCheckBox();
			this.pnlPlotTop = new System.Windows.Forms.Panel();
			this.lblPlot = new Dravidor.Windows.Base.LblHeadingSml();
			this.chkDefault = new Dravidor.Windows.Base.ChkCheckBox();
			this.chkPdf = new Dravidor.Windows.Base.ChkCheckBox();
			this.pnlBelowPublicIssue = new System.Windows.Forms.Panel();
			this.pnlPublicIssue = new System.Windows.Forms.Panel();
			this.txtVerifiedBy = new Dravidor.Windows.Base.TxtTextBox();
			this.lblIssueVerifiedBy = new Dravidor.Windows.Base.LblLabel();
			this.lblPublicIssue = new Dravidor.Windows.Base.LblHeadingSml();
			this.txtIssueDrawnBy = new Dravidor.Windows.Base.TxtTextBox();
			this.txtIssueApprovedBy = new Dravidor.Windows.Base.TxtTextBox();
			this.lblIssueApprovedBy = new Dravidor.Windows.Base.LblLabel();
			this.lblDescription = new Dravidor.Windows.Base.LblLabel();
			this.lblIssueDrawnBy = new Dravidor.Windows.Base.LblLabel();
			this.lblIssueCheckedBy = new Dravidor.Windows.Base.LblLabel();
			this.txtIssueCheckedBy = new Dravidor.Windows.Base.TxtTextBox();
			this.pnlBelowRevUpTo = new System.Windows.Forms.Panel();
			this.pnlRevUpTo = new System.Windows.Forms.Panel();
			this.lblStatus = new Dravidor.Windows.Base.LblLabel();
			this.cboRevUpType = new Dravidor.Windows.Base.CboComboBox();
			this.pnlAboveRevUpTo = new System.Windows.Forms.Panel();
			this.tabOperators = new System.Windows.Forms.TabPage();
			this.ctlDrawingOperatorsEdit = new RalnoVel.TelriRex.WindowsUI.CtlDrawingOperatorsEdit();
			this.tabNotes = new System.Windows.Forms.TabPage();
			this.txtNotes = new Dravidor.Windows.Base.TxtTextBox();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRevUpManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueVerifiedBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueCheckedBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueDrawnBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueApprovedBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindCheckedBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindPlotSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRevUpType)).BeginInit();
			this.tabs.SuspendLayout();
			this.tabOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.pnlSteelDetailer.SuspendLayout();
			this.pnlPurgeItems.SuspendLayout();
			this.pnlPlotBottom.SuspendLayout();
			this.pnlPlotDwf.SuspendLayout();
			this.pnlPlotTop.SuspendLayout();
			this.pnlPublicIssue.SuspendLayout();
			this.pnlRevUpTo.SuspendLayout();
			this.tabOperators.SuspendLayout();
			this.tabNotes.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.tabs);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 10, 5);
			this.pnlMain.Size = new System.Drawing.Size(964, 675);
			// 
			// pnlBottom
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 675);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
			// 
			// lblRevUpTo
			// 
			lblRevUpTo.AutoSize = true;
			lblRevUpTo.Location = new System.Drawing.Point(3, 6);
			lblRevUpTo.Name = "lblRevUpTo";
			lblRevUpTo.Size = new System.Drawing.Size(60, 15);
			lblRevUpTo.TabIndex = 0;
			lblRevUpTo.Text = "Rev up to:";
			// 
			// ewiProvider
			// 
			this.ewiProvider.ContainerControl = this;
			this.ewiProvider.DataSource = this.bindRevUpManager;
			// 
			// bindRevUpManager
			// 
			this.bindRevUpManager.DataSource = typeof(RalnoVel.TelriRex.Business.IRevUpManager);
			// 
			// cboVerifiedBy
			// 
			this.cboVerifiedBy.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindRevUpManager, "IssueVerifiedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboVerifiedBy.DataSource = this.bindIssueVerifiedBy;
			this.cboVerifiedBy.DisplayMember = "SurnameFirstName";
			this.cboVerifiedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboVerifiedBy.FormattingEnabled = true;
			this.ewiProvider.SetIconPadding(this.cboVerifiedBy, 170);
			this.cboVerifiedBy.Location = new System.Drawing.Point(150, 145);
			this.cboVerifiedBy.Name = "cboVerifiedBy";
			this.cboVerifiedBy.Size = new System.Drawing.Size(230, 23);
			this.cboVerifiedBy.TabIndex = 14;
			this.cboVerifiedBy.ValueMember = "Initials";
			// 
			// bindIssueVerifiedBy
			// 
			this.bindIssueVerifiedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorList);
			// 
			// cboDescription
			// 
			this.cboDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "IssueDescription", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboDescription.FormattingEnabled = true;
			this.ewiProvider.SetIconPadding(this.cboDescription, 23);
			this.cboDescription.Location = new System.Drawing.Point(150, 29);
			this.cboDescription.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.cboDescription.Name = "cboDescription";
			this.cboDescription.Size = new System.Drawing.Size(400, 23);
			this.cboDescription.TabIndex = 2;
			// 
			// cboIssueCheckedBy
			// 
			this.cboIssueCheckedBy.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindRevUpManager, "IssueCheckedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboIssueCheckedBy.DataSource = this.bindIssueCheckedBy;
			this.cboIssueCheckedBy.DisplayMember = "SurnameFirstName";
			this.cboIssueCheckedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIssueCheckedBy.FormattingEnabled = true;
			this.ewiProvider.SetIconPadding(this.cboIssueCheckedBy, 170);
			this.cboIssueCheckedBy.Location = new System.Drawing.Point(150, 87);
			this.cboIssueCheckedBy.Name = "cboIssueCheckedBy";
			this.cboIssueCheckedBy.Size = new System.Drawing.Size(230, 23);
			this.cboIssueCheckedBy.TabIndex = 8;
			this.cboIssueCheckedBy.ValueMember = "Initials";
			// 
			// bindIssueCheckedBy
			// 
			this.bindIssueCheckedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorList);
			// 
			// cboIssueDrawnBy
			// 
			this.cboIssueDrawnBy.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindRevUpManager, "IssueDrawnBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboIssueDrawnBy.DataSource = this.bindIssueDrawnBy;
			this.cboIssueDrawnBy.DisplayMember = "SurnameFirstName";
			this.cboIssueDrawnBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIssueDrawnBy.FormattingEnabled = true;
			this.ewiProvider.SetIconPadding(this.cboIssueDrawnBy, 170);
			this.cboIssueDrawnBy.Location = new System.Drawing.Point(150, 58);
			this.cboIssueDrawnBy.Name = "cboIssueDrawnBy";
			this.cboIssueDrawnBy.Size = new System.Drawing.Size(230, 23);
			this.cboIssueDrawnBy.TabIndex = 5;
			this.cboIssueDrawnBy.ValueMember = "Initials";
			// 
			// bindIssueDrawnBy
			// 
			this.bindIssueDrawnBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorList);
			// 
			// cboIssueApprovedBy
			// 
			this.cboIssueApprovedBy.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindRevUpManager, "IssueApprovedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboIssueApprovedBy.DataSource = this.bindIssueApprovedBy;
			this.cboIssueApprovedBy.DisplayMember = "SurnameFirstName";
			this.cboIssueApprovedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIssueApprovedBy.FormattingEnabled = true;
			this.ewiProvider.SetIconPadding(this.cboIssueApprovedBy, 170);
			this.cboIssueApprovedBy.Location = new System.Drawing.Point(150, 116);
			this.cboIssueApprovedBy.Name = "cboIssueApprovedBy";
			this.cboIssueApprovedBy.Size = new System.Drawing.Size(230, 23);
			this.cboIssueApprovedBy.TabIndex = 11;
			this.cboIssueApprovedBy.ValueMember = "Initials";
			// 
			// bindIssueApprovedBy
			// 
			this.bindIssueApprovedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorList);
			// 
			// cboStatus
			// 
			this.cboStatus.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "Status", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboStatus.FormattingEnabled = true;
			this.ewiProvider.SetIconPadding(this.cboStatus, 23);
			this.cboStatus.Location = new System.Drawing.Point(150, 32);
			this.cboStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.cboStatus.Name = "cboStatus";
			this.cboStatus.Size = new System.Drawing.Size(400, 23);
			this.cboStatus.TabIndex = 5;
			// 
			// bindCheckedBy
			// 
			this.bindCheckedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorList);
			// 
			// bindPlotSettings
			// 
			this.bindPlotSettings.DataSource = typeof(RalnoVel.TelriRex.Business.PlotSettingInfo);
			// 
			// btnEditCustomPlotSettings
			// 
			this.btnEditCustomPlotSettings.Enabled = false;
			this.btnEditCustomPlotSettings.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Edit16;
			this.btnEditCustomPlotSettings.IsLightweight = true;
			this.btnEditCustomPlotSettings.Location = new System.Drawing.Point(550, 1);
			this.btnEditCustomPlotSettings.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnEditCustomPlotSettings.Name = "btnEditCustomPlotSettings";
			this.btnEditCustomPlotSettings.Size = new System.Drawing.Size(23, 23);
			this.btnEditCustomPlotSettings.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnEditCustomPlotSettings, "Edit custom plot settings");
			this.btnEditCustomPlotSettings.UseVisualStyleBackColor = true;
			this.btnEditCustomPlotSettings.Click += new System.EventHandler(this.EditCustomPlotSettings);
			// 
			// btnUseDefaultDescription
			// 
			this.btnUseDefaultDescription.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Reset16;
			this.btnUseDefaultDescription.IsLightweight = true;
			this.btnUseDefaultDescription.Location = new System.Drawing.Point(550, 29);
			this.btnUseDefaultDescription.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultDescription.Name = "btnUseDefaultDescription";
			this.btnUseDefaultDescription.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultDescription.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnUseDefaultDescription, "Use default description");
			this.btnUseDefaultDescription.UseVisualStyleBackColor = true;
			this.btnUseDefaultDescription.Click += new System.EventHandler(this.UseDefaultDescription);
			// 
			// btnUseDefaultStatus
			// 
			this.btnUseDefaultStatus.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindRevUpManager, "IsCustomStatus", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.btnUseDefaultStatus.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Reset16;
			this.btnUseDefaultStatus.IsLightweight = true;
			this.btnUseDefaultStatus.Location = new System.Drawing.Point(550, 32);
			this.btnUseDefaultStatus.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnUseDefaultStatus.Name = "btnUseDefaultStatus";
			this.btnUseDefaultStatus.Size = new System.Drawing.Size(23, 23);
			this.btnUseDefaultStatus.TabIndex = 6;
			this.toolTip.SetToolTip(this.btnUseDefaultStatus, "Use default status");
			this.btnUseDefaultStatus.UseVisualStyleBackColor = true;
			this.btnUseDefaultStatus.Click += new System.EventHandler(this.UseDefaultStatus);
			// 
			// bindRevUpType
			// 
			this.bindRevUpType.DataSource = typeof(Dravidor.Business.DisplayValueItems);
			// 
			// tabs
			// 
			this.tabs.Controls.Add(this.tabOptions);
			this.tabs.Controls.Add(this.tabOperators);
			this.tabs.Controls.Add(this.tabNotes);
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.Location = new System.Drawing.Point(12, 12);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(942, 658);
			this.tabs.TabIndex = 2;
			// 
			// tabOptions
			// 
			this.tabOptions.Controls.Add(this.splitContainer);
			this.tabOptions.Location = new System.Drawing.Point(4, 24);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.Padding = new System.Windows.Forms.Padding(3);
			this.tabOptions.Size = new System.Drawing.Size(934, 630);
			this.tabOptions.TabIndex = 0;
			this.tabOptions.Text = "Options";
			this.tabOptions.UseVisualStyleBackColor = true;
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.IsSplitterFixed = true;
			this.splitContainer.Location = new System.Drawing.Point(3, 3);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.pnlSteelDetailer);
			this.splitContainer.Panel1.Controls.Add(this.pnlPurgeItems);
			this.splitContainer.Panel1.Controls.Add(this.pnlBelowPlot);
			this.splitContainer.Panel1.Controls.Add(this.pnlPlotBottom);
			this.splitContainer.Panel1.Controls.Add(this.pnlPlotDwf);
			this.splitContainer.Panel1.Controls.Add(this.pnlPlotTop);
			this.splitContainer.Panel1.Controls.Add(this.pnlBelowPublicIssue);
			this.splitContainer.Panel1.Controls.Add(this.pnlPublicIssue);
			this.splitContainer.Panel1.Controls.Add(this.pnlBelowRevUpTo);
			this.splitContainer.Panel1.Controls.Add(this.pnlRevUpTo);
			this.splitContainer.Panel1.Controls.Add(this.pnlAboveRevUpTo);
			this.splitContainer.Panel1MinSize = 450;
			this.splitContainer.Panel2.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindRevUpManager, "IsNewRevisionTypeNotNone", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.splitContainer.Panel2.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.splitContainer.Panel2Collapsed = true;
			this.splitContainer.Size = new System.Drawing.Size(928, 624);
			this.splitContainer.SplitterDistance = 589;
			this.splitContainer.TabIndex = 0;
			// 
			// pnlSteelDetailer
			// 
			this.pnlSteelDetailer.Controls.Add(this.chkReprocessAll);
			this.pnlSteelDetailer.Controls.Add(this.lblSteelDetailer);
			this.pnlSteelDetailer.Controls.Add(this.chkScanForMaterialLists);
			this.pnlSteelDetailer.Controls.Add(this.chkDeleteExistingMaterialLists);
			this.pnlSteelDetailer.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSteelDetailer.Location = new System.Drawing.Point(0, 532);
			this.pnlSteelDetailer.Name = "pnlSteelDetailer";
			this.pnlSteelDetailer.Size = new System.Drawing.Size(928, 100);
			this.pnlSteelDetailer.TabIndex = 11;
			// 
			// chkReprocessAll
			// 
			this.chkReprocessAll.AutoSize = true;
			this.chkReprocessAll.Location = new System.Drawing.Point(6, 77);
			this.chkReprocessAll.Name = "chkReprocessAll";
			this.chkReprocessAll.Size = new System.Drawing.Size(94, 19);
			this.chkReprocessAll.TabIndex = 3;
			this.chkReprocessAll.Text = "&Reprocess all";
			this.chkReprocessAll.UseVisualStyleBackColor = true;
			// 
			// lblSteelDetailer
			// 
			this.lblSteelDetailer.AutoSize = true;
			this.lblSteelDetailer.Location = new System.Drawing.Point(3, 9);
			this.lblSteelDetailer.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
			this.lblSteelDetailer.Name = "lblSteelDetailer";
			this.lblSteelDetailer.Size = new System.Drawing.Size(118, 15);
			this.lblSteelDetailer.TabIndex = 0;
			this.lblSteelDetailer.Text = "Steel Detailer options";
			// 
			// chkScanForMaterialLists
			// 
			this.chkScanForMaterialLists.AutoSize = true;
			this.chkScanForMaterialLists.Location = new System.Drawing.Point(6, 52);
			this.chkScanForMaterialLists.Name = "chkScanForMaterialLists";
			this.chkScanForMaterialLists.Size = new System.Drawing.Size(232, 19);
			this.chkScanForMaterialLists.TabIndex = 2;
			this.chkScanForMaterialLists.Text = "&Scan for manually created material lists";
			this.chkScanForMaterialLists.UseVisualStyleBackColor = true;
			// 
			// chkDeleteExistingMaterialLists
			// 
			this.chkDeleteExistingMaterialLists.AutoSize = true;
			this.chkDeleteExistingMaterialLists.Location = new System.Drawing.Point(6, 27);
			this.chkDeleteExistingMaterialLists.Name = "chkDeleteExistingMaterialLists";
			this.chkDeleteExistingMaterialLists.Size = new System.Drawing.Size(171, 19);
			this.chkDeleteExistingMaterialLists.TabIndex = 1;
			this.chkDeleteExistingMaterialLists.Text = "&Delete existing material lists";
			this.chkDeleteExistingMaterialLists.UseVisualStyleBackColor = true;
			// 
			// pnlPurgeItems
			// 
			this.pnlPurgeItems.Controls.Add(this.chkPurgeItems);
			this.pnlPurgeItems.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPurgeItems.Location = new System.Drawing.Point(0, 495);
			this.pnlPurgeItems.Name = "pnlPurgeItems";
			this.pnlPurgeItems.Size = new System.Drawing.Size(928, 37);
			this.pnlPurgeItems.TabIndex = 10;
			// 
			// chkPurgeItems
			// 
			this.chkPurgeItems.AutoSize = true;
			this.chkPurgeItems.Location = new System.Drawing.Point(6, 9);
			this.chkPurgeItems.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
			this.chkPurgeItems.Name = "chkPurgeItems";
			this.chkPurgeItems.Size = new System.Drawing.Size(217, 19);
			this.chkPurgeItems.TabIndex = 0;
			this.chkPurgeItems.Text = "Purge &items not used in the drawing";
			this.chkPurgeItems.UseVisualStyleBackColor = true;
			// 
			// pnlBelowPlot
			// 
			this.pnlBelowPlot.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBelowPlot.Location = new System.Drawing.Point(0, 454);
			this.pnlBelowPlot.Name = "pnlBelowPlot";
			this.pnlBelowPlot.Size = new System.Drawing.Size(928, 41);
			this.pnlBelowPlot.TabIndex = 9;
			// 
			// pnlPlotBottom
			// 
			this.pnlPlotBottom.Controls.Add(this.chkCustom);
			this.pnlPlotBottom.Controls.Add(this.txtCustomPlotSettings);
			this.pnlPlotBottom.Controls.Add(this.btnEditCustomPlotSettings);
			this.pnlPlotBottom.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPlotBottom.Location = new System.Drawing.Point(0, 425);
			this.pnlPlotBottom.Name = "pnlPlotBottom";
			this.pnlPlotBottom.Size = new System.Drawing.Size(928, 29);
			this.pnlPlotBottom.TabIndex = 8;
			// 
			// chkCustom
			// 
			this.chkCustom.AutoSize = true;
			this.chkCustom.Location = new System.Drawing.Point(6, 3);
			this.chkCustom.Name = "chkCustom";
			this.chkCustom.Size = new System.Drawing.Size(71, 19);
			this.chkCustom.TabIndex = 0;
			this.chkCustom.Text = "C&ustom:";
			this.chkCustom.UseVisualStyleBackColor = true;
			this.chkCustom.CheckedChanged += new System.EventHandler(this.OnCustomCheckedChanged);
			// 
			// txtCustomPlotSettings
			// 
			this.txtCustomPlotSettings.Editable = false;
			this.txtCustomPlotSettings.Location = new System.Drawing.Point(150, 1);
			this.txtCustomPlotSettings.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtCustomPlotSettings.Name = "txtCustomPlotSettings";
			this.txtCustomPlotSettings.ReadOnly = true;
			this.txtCustomPlotSettings.Size = new System.Drawing.Size(400, 23);
			this.txtCustomPlotSettings.TabIndex = 1;
			this.txtCustomPlotSettings.Text = "(None)";
			// 
			// pnlPlotDwf
			// 
			this.pnlPlotDwf.Controls.Add(this.chkDwf);
			this.pnlPlotDwf.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPlotDwf.Location = new System.Drawing.Point(0, 400);
			this.pnlPlotDwf.Name = "pnlPlotDwf";
			this.pnlPlotDwf.Size = new System.Drawing.Size(928, 25);
			this.pnlPlotDwf.TabIndex = 7;
			// 
			// chkDwf
			// 
			this.chkDwf.AutoSize = true;
			this.chkDwf.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.bindRevUpManager, "PlotDwf", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkDwf.Location = new System.Drawing.Point(6, 3);
			this.chkDwf.Name = "chkDwf";
			this.chkDwf.Size = new System.Drawing.Size(51, 19);
			this.chkDwf.TabIndex = 0;
			this.chkDwf.Text = "&DWF";
			this.chkDwf.UseVisualStyleBackColor = true;
			// 
			// pnlPlotTop
			// 
			this.pnlPlotTop.Controls.Add(this.lblPlot);
			this.pnlPlotTop.Controls.Add(this.chkDefault);
			this.pnlPlotTop.Controls.Add(this.chkPdf);
			this.pnlPlotTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPlotTop.Location = new System.Drawing.Point(0, 322);
			this.pnlPlotTop.Name = "pnlPlotTop";
			this.pnlPlotTop.Size = new System.Drawing.Size(928, 78);
			this.pnlPlotTop.TabIndex = 6;
			// 
			// lblPlot
			// 
			this.lblPlot.AutoSize = true;
			this.lblPlot.Location = new System.Drawing.Point(3, 9);
			this.lblPlot.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblPlot.Name = "lblPlot";
			this.lblPlot.Size = new System.Drawing.Size(28, 15);
			this.lblPlot.TabIndex = 0;
			this.lblPlot.Text = "Plot";
			// 
			// chkDefault
			// 
			this.chkDefault.AutoSize = true;
			this.chkDefault.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.bindRevUpManager, "PlotDefault", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkDefault.Location = new System.Drawing.Point(6, 29);
			this.chkDefault.Name = "chkDefault";
			this.chkDefault.Size = new System.Drawing.Size(129, 19);
			this.chkDefault.TabIndex = 1;
			this.chkDefault.Text = "&Site physical plotter";
			this.chkDefault.UseVisualStyleBackColor = true;
			// 
			// chkPdf
			// 
			this.chkPdf.AutoSize = true;
			this.chkPdf.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.bindRevUpManager, "PlotPdf", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkPdf.Location = new System.Drawing.Point(6, 54);
			this.chkPdf.Name = "chkPdf";
			this.chkPdf.Size = new System.Drawing.Size(47, 19);
			this.chkPdf.TabIndex = 2;
			this.chkPdf.Text = "&PDF";
			this.chkPdf.UseVisualStyleBackColor = true;
			// 
			// pnlBelowPublicIssue
			// 
			this.pnlBelowPublicIssue.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBelowPublicIssue.Location = new System.Drawing.Point(0, 293);
			this.pnlBelowPublicIssue.Name = "pnlBelowPublicIssue";
			this.pnlBelowPublicIssue.Size = new System.Drawing.Size(928, 29);
			this.pnlBelowPublicIssue.TabIndex = 5;
			// 
			// pnlPublicIssue
			// 
			this.pnlPublicIssue.Controls.Add(this.cboVerifiedBy);
			this.pnlPublicIssue.Controls.Add(this.txtVerifiedBy);
			this.pnlPublicIssue.Controls.Add(this.lblIssueVerifiedBy);
			this.pnlPublicIssue.Controls.Add(this.cboDescription);
			this.pnlPublicIssue.Controls.Add(this.lblPublicIssue);
			this.pnlPublicIssue.Controls.Add(this.cboIssueCheckedBy);
			this.pnlPublicIssue.Controls.Add(this.btnUseDefaultDescription);
			this.pnlPublicIssue.Controls.Add(this.cboIssueDrawnBy);
			this.pnlPublicIssue.Controls.Add(this.cboIssueApprovedBy);
			this.pnlPublicIssue.Controls.Add(this.txtIssueDrawnBy);
			this.pnlPublicIssue.Controls.Add(this.txtIssueApprovedBy);
			this.pnlPublicIssue.Controls.Add(this.lblIssueApprovedBy);
			this.pnlPublicIssue.Controls.Add(this.lblDescription);
			this.pnlPublicIssue.Controls.Add(this.lblIssueDrawnBy);
			this.pnlPublicIssue.Controls.Add(this.lblIssueCheckedBy);
			this.pnlPublicIssue.Controls.Add(this.txtIssueCheckedBy);
			this.pnlPublicIssue.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindRevUpManager, "IsNewRevisionTypePublicIssue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.pnlPublicIssue.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPublicIssue.Location = new System.Drawing.Point(0, 119);
			this.pnlPublicIssue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.pnlPublicIssue.Name = "pnlPublicIssue";
			this.pnlPublicIssue.Size = new System.Drawing.Size(928, 174);
			this.pnlPublicIssue.TabIndex = 4;
			// 
			// txtVerifiedBy
			// 
			this.txtVerifiedBy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "IssueVerifiedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtVerifiedBy.Editable = true;
			this.txtVerifiedBy.Location = new System.Drawing.Point(386, 145);
			this.txtVerifiedBy.MaxLength = 20;
			this.txtVerifiedBy.Name = "txtVerifiedBy";
			this.txtVerifiedBy.Size = new System.Drawing.Size(164, 23);
			this.txtVerifiedBy.TabIndex = 15;
			this.txtVerifiedBy.TabStop = false;
			// 
			// lblIssueVerifiedBy
			// 
			this.lblIssueVerifiedBy.AutoSize = true;
			this.lblIssueVerifiedBy.Location = new System.Drawing.Point(3, 148);
			this.lblIssueVerifiedBy.Name = "lblIssueVerifiedBy";
			this.lblIssueVerifiedBy.Size = new System.Drawing.Size(66, 15);
			this.lblIssueVerifiedBy.TabIndex = 13;
			this.lblIssueVerifiedBy.Text = "Verified by:";
			// 
			// lblPublicIssue
			// 
			this.lblPublicIssue.AutoSize = true;
			this.lblPublicIssue.Location = new System.Drawing.Point(3, 9);
			this.lblPublicIssue.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
			this.lblPublicIssue.Name = "lblPublicIssue";
			this.lblPublicIssue.Size = new System.Drawing.Size(69, 15);
			this.lblPublicIssue.TabIndex = 0;
			this.lblPublicIssue.Text = "Public issue";
			// 
			// txtIssueDrawnBy
			// 
			this.txtIssueDrawnBy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "IssueDrawnBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtIssueDrawnBy.Editable = true;
			this.txtIssueDrawnBy.Location = new System.Drawing.Point(386, 58);
			this.txtIssueDrawnBy.MaxLength = 20;
			this.txtIssueDrawnBy.Name = "txtIssueDrawnBy";
			this.txtIssueDrawnBy.Size = new System.Drawing.Size(164, 23);
			this.txtIssueDrawnBy.TabIndex = 6;
			this.txtIssueDrawnBy.TabStop = false;
			// 
			// txtIssueApprovedBy
			// 
			this.txtIssueApprovedBy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "IssueApprovedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtIssueApprovedBy.Editable = true;
			this.txtIssueApprovedBy.Location = new System.Drawing.Point(386, 116);
			this.txtIssueApprovedBy.MaxLength = 20;
			this.txtIssueApprovedBy.Name = "txtIssueApprovedBy";
			this.txtIssueApprovedBy.Size = new System.Drawing.Size(164, 23);
			this.txtIssueApprovedBy.TabIndex = 12;
			this.txtIssueApprovedBy.TabStop = false;
			// 
			// lblIssueApprovedBy
			// 
			this.lblIssueApprovedBy.AutoSize = true;
			this.lblIssueApprovedBy.Location = new System.Drawing.Point(3, 119);
			this.lblIssueApprovedBy.Name = "lblIssueApprovedBy";
			this.lblIssueApprovedBy.Size = new System.Drawing.Size(78, 15);
			this.lblIssueApprovedBy.TabIndex = 10;
			this.lblIssueApprovedBy.Text = "Approved by:";
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new System.Drawing.Point(3, 32);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(70, 15);
			this.lblDescription.TabIndex = 1;
			this.lblDescription.Text = "Description:";
			// 
			// lblIssueDrawnBy
			// 
			this.lblIssueDrawnBy.AutoSize = true;
			this.lblIssueDrawnBy.Location = new System.Drawing.Point(3, 61);
			this.lblIssueDrawnBy.Name = "lblIssueDrawnBy";
			this.lblIssueDrawnBy.Size = new System.Drawing.Size(60, 15);
			this.lblIssueDrawnBy.TabIndex = 4;
			this.lblIssueDrawnBy.Text = "Drawn by:";
			// 
			// lblIssueCheckedBy
			// 
			this.lblIssueCheckedBy.AutoSize = true;
			this.lblIssueCheckedBy.Location = new System.Drawing.Point(3, 90);
			this.lblIssueCheckedBy.Name = "lblIssueCheckedBy";
			this.lblIssueCheckedBy.Size = new System.Drawing.Size(72, 15);
			this.lblIssueCheckedBy.TabIndex = 7;
			this.lblIssueCheckedBy.Text = "Checked by:";
			// 
			// txtIssueCheckedBy
			// 
			this.txtIssueCheckedBy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "IssueCheckedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtIssueCheckedBy.Editable = true;
			this.txtIssueCheckedBy.Location = new System.Drawing.Point(386, 87);
			this.txtIssueCheckedBy.MaxLength = 20;
			this.txtIssueCheckedBy.Name = "txtIssueCheckedBy";
			this.txtIssueCheckedBy.Size = new System.Drawing.Size(164, 23);
			this.txtIssueCheckedBy.TabIndex = 9;
			this.txtIssueCheckedBy.TabStop = false;
			// 
			// pnlBelowRevUpTo
			// 
			this.pnlBelowRevUpTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBelowRevUpTo.Location = new System.Drawing.Point(0, 90);
			this.pnlBelowRevUpTo.Name = "pnlBelowRevUpTo";
			this.pnlBelowRevUpTo.Size = new System.Drawing.Size(928, 29);
			this.pnlBelowRevUpTo.TabIndex = 2;
			// 
			// pnlRevUpTo
			// 
			this.pnlRevUpTo.Controls.Add(this.cboStatus);
			this.pnlRevUpTo.Controls.Add(this.btnUseDefaultStatus);
			this.pnlRevUpTo.Controls.Add(this.lblStatus);
			this.pnlRevUpTo.Controls.Add(this.cboRevUpType);
			this.pnlRevUpTo.Controls.Add(lblRevUpTo);
			this.pnlRevUpTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlRevUpTo.Location = new System.Drawing.Point(0, 29);
			this.pnlRevUpTo.Name = "pnlRevUpTo";
			this.pnlRevUpTo.Size = new System.Drawing.Size(928, 61);
			this.pnlRevUpTo.TabIndex = 1;
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(3, 35);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(42, 15);
			this.lblStatus.TabIndex = 4;
			this.lblStatus.Text = "Status:";
			// 
			// cboRevUpType
			// 
			this.cboRevUpType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindRevUpManager, "NewRevisionType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboRevUpType.DataSource = this.bindRevUpType;
			this.cboRevUpType.DisplayMember = "Display";
			this.cboRevUpType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRevUpType.FormattingEnabled = true;
			this.cboRevUpType.Location = new System.Drawing.Point(150, 3);
			this.cboRevUpType.MaxLength = 20;
			this.cboRevUpType.Name = "cboRevUpType";
			this.cboRevUpType.Size = new System.Drawing.Size(230, 23);
			this.cboRevUpType.TabIndex = 1;
			this.cboRevUpType.ValueMember = "Value";
			// 
			// pnlAboveRevUpTo
			// 
			this.pnlAboveRevUpTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlAboveRevUpTo.Location = new System.Drawing.Point(0, 0);
			this.pnlAboveRevUpTo.Name = "pnlAboveRevUpTo";
			this.pnlAboveRevUpTo.Size = new System.Drawing.Size(928, 29);
			this.pnlAboveRevUpTo.TabIndex = 0;
			// 
			// tabOperators
			// 
			this.tabOperators.AutoScroll = true;
			this.tabOperators.Controls.Add(this.ctlDrawingOperatorsEdit);
			this.tabOperators.Location = new System.Drawing.Point(4, 24);
			this.tabOperators.Name = "tabOperators";
			this.tabOperators.Size = new System.Drawing.Size(934, 630);
			this.tabOperators.TabIndex = 1;
			this.tabOperators.Text = "Operators";
			this.tabOperators.UseVisualStyleBackColor = true;
			// 
			// ctlDrawingOperatorsEdit
			// 
			this.ctlDrawingOperatorsEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctlDrawingOperatorsEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlDrawingOperatorsEdit.Location = new System.Drawing.Point(0, 0);
			this.ctlDrawingOperatorsEdit.MinimumSize = new System.Drawing.Size(592, 873);
			this.ctlDrawingOperatorsEdit.Name = "ctlDrawingOperatorsEdit";
			this.ctlDrawingOperatorsEdit.Size = new System.Drawing.Size(917, 873);
			this.ctlDrawingOperatorsEdit.TabIndex = 0;
			// 
			// tabNotes
			// 
			this.tabNotes.Controls.Add(this.txtNotes);
			this.tabNotes.Location = new System.Drawing.Point(4, 24);
			this.tabNotes.Name = "tabNotes";
			this.tabNotes.Padding = new System.Windows.Forms.Padding(6);
			this.tabNotes.Size = new System.Drawing.Size(934, 630);
			this.tabNotes.TabIndex = 2;
			this.tabNotes.Text = "Revision notes";
			this.tabNotes.UseVisualStyleBackColor = true;
			// 
			// txtNotes
			// 
			this.txtNotes.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindRevUpManager, "Notes", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtNotes.Editable = true;
			this.txtNotes.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
			this.txtNotes.ForeColor = System.Drawing.SystemColors.GrayText;
			this.txtNotes.Location = new System.Drawing.Point(6, 6);
			this.txtNotes.Multiline = true;
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.Size = new System.Drawing.Size(922, 618);
			this.txtNotes.TabIndex = 1;
			// 
			// FormRevUpBase
			// 
			this.AcceptButton = null;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = null;
			this.ClientSize = new System.Drawing.Size(964, 710);
			this.MinimumSize = new System.Drawing.Size(980, 700);
			this.Name = "FormRevUpBase";
			this.Text = "FormRevUpBase";
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRevUpManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueVerifiedBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueCheckedBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueDrawnBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindIssueApprovedBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindCheckedBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindPlotSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRevUpType)).EndInit();
			this.tabs.ResumeLayout(false);
			this.tabOptions.ResumeLayout(false);
			this.splitContainer.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.pnlSteelDetailer.ResumeLayout(false);
			this.pnlSteelDetailer.PerformLayout();
			this.pnlPurgeItems.ResumeLayout(false);
			this.pnlPurgeItems.PerformLayout();
			this.pnlPlotBottom.ResumeLayout(false);
			this.pnlPlotBottom.PerformLayout();
			this.pnlPlotDwf.ResumeLayout(false);
			this.pnlPlotDwf.PerformLayout();
			this.pnlPlotTop.ResumeLayout(false);
			this.pnlPlotTop.PerformLayout();
			this.pnlPublicIssue.ResumeLayout(false);
			this.pnlPublicIssue.PerformLayout();
			this.pnlRevUpTo.ResumeLayout(false);
			this.pnlRevUpTo.PerformLayout();
			this.tabOperators.ResumeLayout(false);
			this.tabNotes.ResumeLayout(false);
			this.tabNotes.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
