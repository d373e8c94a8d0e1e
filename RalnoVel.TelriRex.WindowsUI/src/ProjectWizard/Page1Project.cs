/*
 * Wizard page for a project's first details: number, name, internal name, folder, client company
 * and project template. The constructor binds the controls to bindObject. It also binds the folder
 * editor's own binding source, so the Next button follows Project.IsValid whenever either source
 * changes. BindUI opens an edit level on the wizard's Project and binds it with its Folder;
 * UnbindUI unbinds both and commits, so the two calls must come in pairs. The company and template
 * lists load in the background on first load. Link and button handlers create or copy the folder,
 * add a company, or derive a number that follows an existing project.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Reports;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Csla.Core;
using Keyoti.RapidSpell;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

#pragma warning disable CA1416

namespace RalnoVel.TelriRex.WindowsUI.ProjectWizard
{
  public class Page1Project : PageBase
  {
    private TxtTextBox txtNumber;
    private LblLabel lblNumber;
    private LblLabel lblName;
    private TxtTextBox txtName;
    private LblLabel lblFolder;
    private LblLabel lblClient;
    private CboComboBox cboCompany;
    private LblLabel lblInternalName;
    private TxtTextBox txtInternalName;
    private BtnLightweight btnNewCompany;
    private CtlFolderEditor ctlFolderEditor;
    private LnkLabel lnkCopyProjectTemplateFolder;
    private LnkLabel lnkCreateProjectFolder;
    private RapidSpellAsYouType rapidSpellAsYouType;
    private CboComboBox cboProjectTemplate;
    private LblLabel lblProjectTemplate;
    private BtnLightweight btnSelectNumberToFollow;
    /// <summary>
    /// Holds the label's designer tooltip text. It stays null until the first EnabledChanged event
    /// and is then set only once.
    /// </summary>
    private string m_projectTemplateToolTip = null;
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ToolTip toolTip;

    /// <summary>
    /// InitializeComponent must run first, because every later step uses the controls it creates.
    /// Spell checking is attached only to the two name boxes.
    /// </summary>
    public Page1Project()
    {
      InitializeComponent();
      rapidSpellAsYouType.AddTextComponents(txtName, txtInternalName);
      SetUpControls();
      SetUpBindings();
      Prompt = StringsCtw.SetUpProject;
    }

    public override string HelpKeyword => "project-project";

    void SetUpControls()
    {
      // These are inner controls of the folder editor, reached through its public fields.
      BtnLightweight btnBrowse = ctlFolderEditor.ctlFolder.btnBrowse;
      Panel pnlButton = ctlFolderEditor.ctlFolder.pnlButton;
      // The browse button matches the new-company button, and its panel is narrowed to fit.
      btnBrowse.Size = btnNewCompany.Size;
      pnlButton.Width = btnBrowse.Width;
    }

    void SetUpBindings()
    {
      // Each control is bound to one Project property through bindObject. The DataSource is set
      // later by BindUI, so these bindings take effect only once a project is bound.
      txtNumber.Bind(bindObject, Project.NumberProperty);
      txtName.Bind(bindObject, Project.NameProperty);
      txtInternalName.Bind(bindObject, Project.InternalNameProperty);
      lnkCreateProjectFolder.BindEnabled(bindObject, Project.CanCreateFolderProperty);
      lnkCopyProjectTemplateFolder.BindEnabled(bindObject, Project.CanCopyProjectTemplateFolderProperty);
      cboCompany.Bind(bindObject, Project.CompanyIdProperty);
      // The template can be chosen only while a folder can be created.
      cboProjectTemplate.BindEnabled(bindObject, Project.CanCreateFolderProperty);
      bindObject.CurrentItemChanged += OnCurrentItemChanged;
      // Folder editor changes are raised only on bindFolder, so both sources must refresh the Next
      // button.
      bindFolder.CurrentItemChanged += OnCurrentItemChanged;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // In the designer the page returns before loading, so no business list is fetched there.
      if (IsDesignMode) return;
      // Both lists load concurrently and are not awaited. Each Try method reports its own failure,
      // so no exception is lost with the discarded tasks.
      Task companiesTask = TryLoadCompaniesAsync(false);
      Task projectTemplateTask = TryLoadProjectTemplatesAsync(false);
    }

    /// <summary>
    /// The folder editor's own binding source, used for the folder's event wiring and unbinding.
    /// </summary>
    BindingSource bindFolder => ctlFolderEditor.bindObject;

    public override void BindUI()
    {
      var project = Project;
      // BeginEdit opens the edit level that UnbindUI later commits with ApplyEdit.
      project.BeginEdit();
      bindObject.DataSource = project;
      ctlFolderEditor.BindUI(project.Folder);
    }

    public override void UnbindUI()
    {
      // The folder child is unbound before the parent. ApplyEdit comes only after both are
      // unbound, so the bindings' own edit levels are closed first.
      bindFolder.Unbind(true);
      bindObject.Unbind(true);
      Project.ApplyEdit();
      base.UnbindUI();
    }

    /// <summary>
    /// Errors are caught and shown here and never rethrown, so a caller that awaits this method,
    /// such as NewCompany, always continues. The list gets a company-none entry inserted before it
    /// becomes the combo's data source.
    /// </summary>
    async Task TryLoadCompaniesAsync(bool reload)
    {
      try
      {
        CompanyList list = await CompanyList.GetListAsync(false);
        list.InsertCompanyNone();
        cboCompany.SuspendBindingsAndSetDataSource(list);
      }
      catch (Exception ex)
      {
        UIHelper.ShowLoadFailedMessage(Dravidor.Business.StringsBiz.Companies, ex);
      }
    }

    /// <summary>
    /// Same pattern as the company load: fetch, set the data source, then select the first item.
    /// The handler is added only when the load succeeds.
    /// </summary>
    async Task TryLoadProjectTemplatesAsync(bool reload)
    {
      try
      {
        ProjectTemplateList list = await ProjectTemplateList.GetListAsync(true);
        cboProjectTemplate.SuspendBindingsAndSetDataSource(list);
        // Throws on an empty list. The catch below reports that as a load failure.
        cboProjectTemplate.SelectedItem = list[0];
        // Subscribed after the first item is selected, so the initial selection does not trigger a
        // template load.
        cboProjectTemplate.SelectedIndexChanged += OnProjectTemplateSelectedIndexChanged;
      }
      catch (Exception ex)
      {
        UIHelper.ShowLoadFailedMessage(StringsCtb.ProjectTemplates, ex);
      }
    }

    /// <summary>
    /// This is an async void click handler, so every exception is caught inside. An escaping one
    /// would go to the UI synchronization context. The number is derived only when the dialog
    /// returns OK with a ProjectInfo selected. The chosen project's number and all existing numbers
    /// go to NumberGenerator.GetNextNumber.
    /// </summary>
    private async void SelectNumberToFollow(object sender, EventArgs e)
    {
      try
      {
        using (var form = new FormProjectSelect(false))
        {
          form.DisableLoadSettings();
          form.SetAsCentredFormManualStartPosition(Wizard, false);
          if (form.ShowDialog() == DialogResult.OK && form.SelectedProject is ProjectInfo lastProject)
          {
            var numbers = await ProjectBase.GetNumbersAsync();
            string nextNumber = NumberGenerator.GetNextNumber(lastProject.Number.Value, numbers);
            // An empty result means no next number could be derived. It is reported like a
            // failure.
            if (!string.IsNullOrEmpty(nextNumber))
              Project.Number = nextNumber;
            else
              CtUIHelper.ShowNext0Error(Project.NumberProperty.FriendlyName);
          }
        }
      }
      catch (Exception ex)
      {
        CtUIHelper.ShowNext0Error(Project.NumberProperty.FriendlyName);
        ex.Dump();
      }
    } // SelectNumberToFollow

    /// <summary>
    /// The returned task is not awaited. The wizard's static loader handles the result of the load.
    /// </summary>
    void OnProjectTemplateSelectedIndexChanged(object sender, EventArgs e)
    {
      var pt = cboProjectTemplate.SelectedItem as ProjectTemplateInfo;
      // No selection loads the template for Guid.Empty.
      Guid id = pt == null ? Guid.Empty : pt.Id;
      Task task = FormProjectWizard.TryLoadProjectTemplateAsync(id);
    }

    /// <summary>
    /// The status message follows CreateFolder, so it appears only when the folder was created.
    /// Failures are shown in an error box.
    /// </summary>
    void CreateProjectFolder(object sender, LinkLabelLinkClickedEventArgs e)
    {
      try
      {
        Project.CreateFolder();
        Wizard.SetStatusAndTimeOut(StringsCtw.FolderCreatedSuccessfully);
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(ex);
      }
    } // CreateProjectFolder

    void CopyProjectTemplateFolder(object sender, LinkLabelLinkClickedEventArgs e)
    {
      try
      {
        // The folder is created first so the copy has a target.
        Project.CreateFolder();
        Project.CopyProjectTemplateFolder();
        Wizard.SetStatusAndTimeOut(StringsCtw.FolderCopiedSuccessfully);
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(ex);
      }
    } // CopyProjectTemplateFolder

    /// <summary>
    /// The dialog is modal. The new company is looked at only after the dialog closes.
    /// </summary>
    private async void NewCompany(object sender, EventArgs e)
    {
      Company company = Company.NewCompany();
      FormCompanyEdit form = new(company);
      form.ShowDialog();
      // The saved object may be a new instance, so it is read back from the form.
      company = form.Company;
      // IsNew still true means the company was not saved.
      if (company.IsNew) return;
      // Reload before setting the id, so the combo already holds the new company when the binding
      // selects it.
      await TryLoadCompaniesAsync(true);
      Project.CompanyId = company.Id;
    }

    /// <summary>
    /// Wired to both bindObject and bindFolder, so Next is checked again after any edit to the
    /// project or its folder.
    /// </summary>
    void OnCurrentItemChanged(object sender, EventArgs e)
    {
      Wizard.NextEnabled = Project.IsValid;
    }

    /// <summary>
    /// The label's tooltip appears only while the template combo is disabled and is cleared while
    /// it is enabled.
    /// </summary>
    void OnCboProjectTemplateEnabledChanged(object sender, EventArgs e)
    {
      // The designer tooltip is captured once, before it is first cleared, so it can be restored
      // whenever the combo is disabled.
      if (m_projectTemplateToolTip == null) m_projectTemplateToolTip = toolTip.GetToolTip(lblProjectTemplate);
      if (cboProjectTemplate.Enabled)
        toolTip.SetToolTip(lblProjectTemplate, string.Empty);
      else
        toolTip.SetToolTip(lblProjectTemplate, m_projectTemplateToolTip);
    }

    #region Component Designer generated code
    /// <summary>
    /// The components container owns toolTip and rapidSpellAsYouType, since both were built with
    /// it, so they are disposed here with it.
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
    /// Designer layout. Besides sizes and positions, it wires the click, link and EnabledChanged
    /// handlers and sets the tooltip text that m_projectTemplateToolTip later captures. It also
    /// gives bindObject the Project type as its design-time data source. BeginInit and EndInit
    /// bracket the setup of bindObject and ewiObject.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.txtNumber = new System.Windows.Forms.TxtTextBox();
      this.lblNumber = new System.Windows.Forms.LblLabel();
      this.lblName = new System.Windows.Forms.LblLabel();
      this.txtName = new System.Windows.Forms.TxtTextBox();
      this.lblFolder = new System.Windows.Forms.LblLabel();
      this.lblClient = new System.Windows.Forms.LblLabel();
      this.cboCompany = new System.Windows.Forms.CboComboBox();
      this.lblInternalName = new System.Windows.Forms.LblLabel();
      this.txtInternalName = new System.Windows.Forms.TxtTextBox();
      this.btnNewCompany = new System.Windows.Forms.BtnLightweight();
      this.ctlFolderEditor = new Dravidor.Cooperative.WindowsUI.CtlFolderEditor();
      this.lnkCopyProjectTemplateFolder = new System.Windows.Forms.LnkLabel();
      this.lnkCreateProjectFolder = new System.Windows.Forms.LnkLabel();
      this.rapidSpellAsYouType = new Keyoti.RapidSpell.RapidSpellAsYouType(this.components);
      this.cboProjectTemplate = new System.Windows.Forms.CboComboBox();
      this.lblProjectTemplate = new System.Windows.Forms.LblLabel();
      this.btnSelectNumberToFollow = new System.Windows.Forms.BtnLightweight();
      this.pnlContent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlContent
      // 
      this.pnlContent.Controls.Add(this.btnSelectNumberToFollow);
      this.pnlContent.Controls.Add(this.cboProjectTemplate);
      this.pnlContent.Controls.Add(this.lblProjectTemplate);
      this.pnlContent.Controls.Add(this.lnkCopyProjectTemplateFolder);
      this.pnlContent.Controls.Add(this.lnkCreateProjectFolder);
      this.pnlContent.Controls.Add(this.ctlFolderEditor);
      this.pnlContent.Controls.Add(this.btnNewCompany);
      this.pnlContent.Controls.Add(this.cboCompany);
      this.pnlContent.Controls.Add(this.lblClient);
      this.pnlContent.Controls.Add(this.lblInternalName);
      this.pnlContent.Controls.Add(this.txtInternalName);
      this.pnlContent.Controls.Add(this.txtNumber);
      this.pnlContent.Controls.Add(this.lblNumber);
      this.pnlContent.Controls.Add(this.lblName);
      this.pnlContent.Controls.Add(this.txtName);
      this.pnlContent.Controls.Add(this.lblFolder);
      this.pnlContent.Size = new System.Drawing.Size(730, 319);
      // 
      // pnlBlurb
      // 
      this.pnlBlurb.Size = new System.Drawing.Size(730, 81);
      // 
      // bindObject
      // 
      this.bindObject.DataSource = typeof(global::RalnoVel.TelriRex.Business.Project);
      // 
      // txtNumber
      // 
      this.txtNumber.Editable = true;
      this.txtNumber.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.ewiObject.SetIconPadding(this.txtNumber, 29);
      this.txtNumber.Location = new System.Drawing.Point(228, 6);
      this.txtNumber.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtNumber.MaxLength = 20;
      this.txtNumber.Name = "txtNumber";
      this.txtNumber.Size = new System.Drawing.Size(230, 29);
      this.txtNumber.TabIndex = 1;
      // 
      // lblNumber
      // 
      this.lblNumber.AutoSize = true;
      this.lblNumber.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.lblNumber.Location = new System.Drawing.Point(8, 9);
      this.lblNumber.Name = "lblNumber";
      this.lblNumber.Size = new System.Drawing.Size(71, 21);
      this.lblNumber.TabIndex = 0;
      this.lblNumber.Text = "Number:";
      // 
      // lblName
      // 
      this.lblName.AutoSize = true;
      this.lblName.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.lblName.Location = new System.Drawing.Point(8, 44);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(55, 21);
      this.lblName.TabIndex = 3;
      this.lblName.Text = "Name:";
      // 
      // txtName
      // 
      this.txtName.Editable = true;
      this.txtName.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.txtName.Location = new System.Drawing.Point(228, 41);
      this.txtName.MaxLength = 255;
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(400, 29);
      this.txtName.TabIndex = 4;
      // 
      // lblFolder
      // 
      this.lblFolder.AutoSize = true;
      this.lblFolder.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.lblFolder.Location = new System.Drawing.Point(8, 114);
      this.lblFolder.Name = "lblFolder";
      this.lblFolder.Size = new System.Drawing.Size(172, 21);
      this.lblFolder.TabIndex = 7;
      this.lblFolder.Text = "Folder (recommended):";
      // 
      // lblClient
      // 
      this.lblClient.AutoSize = true;
      this.lblClient.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.lblClient.Location = new System.Drawing.Point(8, 241);
      this.lblClient.Name = "lblClient";
      this.lblClient.Size = new System.Drawing.Size(168, 21);
      this.lblClient.TabIndex = 11;
      this.lblClient.Text = "Client (recommended):";
      // 
      // cboCompany
      // 
      this.cboCompany.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.cboCompany.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cboCompany.DisplayMember = "Name";
      this.cboCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboCompany.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.ewiObject.SetIconPadding(this.cboCompany, 29);
      this.cboCompany.Location = new System.Drawing.Point(228, 238);
      this.cboCompany.Margin = new System.Windows.Forms.Padding(3, 15, 0, 3);
      this.cboCompany.Name = "cboCompany";
      this.cboCompany.Size = new System.Drawing.Size(400, 29);
      this.cboCompany.TabIndex = 12;
      this.cboCompany.ValueMember = "Id";
      // 
      // lblInternalName
      // 
      this.lblInternalName.AutoSize = true;
      this.lblInternalName.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.lblInternalName.Location = new System.Drawing.Point(8, 79);
      this.lblInternalName.Name = "lblInternalName";
      this.lblInternalName.Size = new System.Drawing.Size(180, 21);
      this.lblInternalName.TabIndex = 5;
      this.lblInternalName.Text = "Internal name (optional):";
      // 
      // txtInternalName
      // 
      this.txtInternalName.Editable = true;
      this.txtInternalName.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.txtInternalName.Location = new System.Drawing.Point(228, 76);
      this.txtInternalName.MaxLength = 255;
      this.txtInternalName.Name = "txtInternalName";
      this.txtInternalName.Size = new System.Drawing.Size(400, 29);
      this.txtInternalName.TabIndex = 6;
      // 
      // btnNewCompany
      // 
      this.btnNewCompany.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
      this.btnNewCompany.IsLightweight = true;
      this.btnNewCompany.Location = new System.Drawing.Point(628, 238);
      this.btnNewCompany.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.btnNewCompany.Name = "btnNewCompany";
      this.btnNewCompany.Size = new System.Drawing.Size(29, 29);
      this.btnNewCompany.TabIndex = 13;
      this.toolTip.SetToolTip(this.btnNewCompany, "New company...");
      this.btnNewCompany.Click += new System.EventHandler(this.NewCompany);
      // 
      // ctlFolderEditor
      // 
      this.ctlFolderEditor.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ctlFolderEditor.Location = new System.Drawing.Point(228, 111);
      this.ctlFolderEditor.Name = "ctlFolderEditor";
      this.ctlFolderEditor.Size = new System.Drawing.Size(520, 67);
      this.ctlFolderEditor.TabIndex = 8;
      // 
      // lnkCopyProjectTemplateFolder
      // 
      this.lnkCopyProjectTemplateFolder.AutoSize = true;
      this.lnkCopyProjectTemplateFolder.Location = new System.Drawing.Point(225, 205);
      this.lnkCopyProjectTemplateFolder.Margin = new System.Windows.Forms.Padding(3);
      this.lnkCopyProjectTemplateFolder.Name = "lnkCopyProjectTemplateFolder";
      this.lnkCopyProjectTemplateFolder.Size = new System.Drawing.Size(294, 15);
      this.lnkCopyProjectTemplateFolder.TabIndex = 10;
      this.lnkCopyProjectTemplateFolder.TabStop = true;
      this.lnkCopyProjectTemplateFolder.Text = "Copy files and folders from the project template folder";
      this.lnkCopyProjectTemplateFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CopyProjectTemplateFolder);
      // 
      // lnkCreateProjectFolder
      // 
      this.lnkCreateProjectFolder.AutoSize = true;
      this.lnkCreateProjectFolder.Location = new System.Drawing.Point(225, 184);
      this.lnkCreateProjectFolder.Margin = new System.Windows.Forms.Padding(3);
      this.lnkCreateProjectFolder.Name = "lnkCreateProjectFolder";
      this.lnkCreateProjectFolder.Size = new System.Drawing.Size(115, 15);
      this.lnkCreateProjectFolder.TabIndex = 9;
      this.lnkCreateProjectFolder.TabStop = true;
      this.lnkCreateProjectFolder.Text = "Create project folder";
      this.lnkCreateProjectFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CreateProjectFolder);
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
      this.rapidSpellAsYouType.OptionsStorageLocation = Keyoti.RapidSpell.Options.UserOptions.StorageType.ApplicationDataFolder;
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
      // cboProjectTemplate
      // 
      this.cboProjectTemplate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.cboProjectTemplate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cboProjectTemplate.DisplayMember = "Name";
      this.cboProjectTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboProjectTemplate.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.cboProjectTemplate.Location = new System.Drawing.Point(228, 273);
      this.cboProjectTemplate.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.cboProjectTemplate.Name = "cboProjectTemplate";
      this.cboProjectTemplate.Size = new System.Drawing.Size(400, 29);
      this.cboProjectTemplate.TabIndex = 15;
      this.cboProjectTemplate.ValueMember = "Id";
      this.cboProjectTemplate.EnabledChanged += new System.EventHandler(this.OnCboProjectTemplateEnabledChanged);
      // 
      // lblProjectTemplate
      // 
      this.lblProjectTemplate.AutoSize = true;
      this.lblProjectTemplate.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.lblProjectTemplate.Location = new System.Drawing.Point(8, 276);
      this.lblProjectTemplate.Name = "lblProjectTemplate";
      this.lblProjectTemplate.Size = new System.Drawing.Size(126, 21);
      this.lblProjectTemplate.TabIndex = 14;
      this.lblProjectTemplate.Text = "Project template:";
      this.toolTip.SetToolTip(this.lblProjectTemplate, "Set up a folder to enable project templates");
      // 
      // btnSelectNumberToFollow
      // 
      this.btnSelectNumberToFollow.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Number16;
      this.btnSelectNumberToFollow.IsLightweight = true;
      this.btnSelectNumberToFollow.Location = new System.Drawing.Point(458, 6);
      this.btnSelectNumberToFollow.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.btnSelectNumberToFollow.Name = "btnSelectNumberToFollow";
      this.btnSelectNumberToFollow.Size = new System.Drawing.Size(29, 29);
      this.btnSelectNumberToFollow.TabIndex = 2;
      this.toolTip.SetToolTip(this.btnSelectNumberToFollow, "Select an existing project number to follow...");
      this.btnSelectNumberToFollow.Click += new System.EventHandler(this.SelectNumberToFollow);
      // 
      // Page1Project
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "Page1Project";
      this.Size = new System.Drawing.Size(730, 400);
      this.pnlContent.ResumeLayout(false);
      this.pnlContent.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  } // Page1Project
}
