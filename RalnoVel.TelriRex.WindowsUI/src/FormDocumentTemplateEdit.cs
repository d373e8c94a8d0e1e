/*
 * Shows a Windows Forms editor for one document template: it loads the template, binds its fields
 * to the controls, and saves or discards the edits. A constructor supplies either a ready
 * template, a new one for an application type, or only an id, which OnShown then fetches. OnShown
 * loads the template if needed, fills the tag and category choices, and calls BindUI. BindUI
 * starts an edit on the template before binding it. RebindUIAsync ends that edit by saving
 * (ApplyEdit then SaveAsync) or cancelling (CancelEdit), then rebinds if asked to or if the save
 * failed. Two binding sources are kept in step throughout: bindObject for most fields and the
 * file-name editor's own bindObject.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
  /// <summary>
  /// Document template edit form.
  /// </summary>
  public class FormDocumentTemplateEdit : FormDockBaseEdit
  {
    #region Fields

    /// <summary>
    /// Id to fetch in OnShown. It is used only when no template was passed to a constructor, so it
    /// stays empty for the other two public constructors.
    /// </summary>
    System.Guid m_id;
    private TxtTextBox txtId;
    private LblLabel lblId;
    private TabControl tabs;
    private TabPage tabMain;
    private TabPage tabTagsNotes;
    private Panel pnlDocumentTemplate;
    private LblLabel lblApplicationType;
    private CboComboBox cboApplicationType;
    private Dravidor.Windows.CtlVirtualFolderEdit ctlCategory;
    private LblLabel lblCategory;
    private TxtTextBox txtName;
    private LblLabel lblName;
    private Dravidor.Cooperative.WindowsUI.CtlFileNameEditor ctlFileName;
    private LblLabel lblFileName;
    private LblLabel lblType;
    private TxtTextBox txtType;
    private SpltContainer splitTagsNotes;
    private Panel pnlTags;
    private Panel pnlTagsFill;
    private Dravidor.Windows.CtlTagsEdit ctlTagsEdit;
    private Panel pnlTagsTop;
    private LblHeadingMed lblTags;
    private Panel pnlNotes;
    private Panel pnlNotesFill;
    private TxtTextBox txtNotes;
    private Panel pnlNotesTop;
    private LblHeadingMed lblNotes;
    private System.ComponentModel.IContainer components = null;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="FormDocumentTemplateEdit"/> class.
    /// </summary>
    protected FormDocumentTemplateEdit()
    {
      // Controls must exist before SetUpBindings attaches to them, so this call has to come first.
      InitializeComponent();
      SetUpBindings();

      // Set up Application type drop down
      cboApplicationType.DataSource = ApplicationType.None.GetList();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FormDocumentTemplateEdit"/> class.
    /// </summary>
    /// <param name="documentTemplateId">Document template id for this template.</param>
    public FormDocumentTemplateEdit(System.Guid documentTemplateId)
      : this()
    {
      // BusinessObject stays unset here, so OnShown sees a null DocumentTemplate and loads the
      // template by this id.
      m_id = documentTemplateId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FormDocumentTemplateEdit"/> class.
    /// </summary>
    /// <param name="documentTemplate">Document template.</param>
    public FormDocumentTemplateEdit(Business.DocumentTemplate documentTemplate)
      : this()
    {
      BusinessObject = documentTemplate;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FormDocumentTemplateEdit"/> class.
    /// </summary>
    /// <param name="applicationType">Format type.</param>
    public FormDocumentTemplateEdit(ApplicationType applicationType)
      : this()
    {
      Business.DocumentTemplate documentTemplate = Business.DocumentTemplate.NewDocumentTemplate();
      documentTemplate.ApplicationType = (int)applicationType;
      BusinessObject = documentTemplate;

      // A new template needs a file to be created, so the file-name editor shows a save dialog
      // instead of an open dialog.
      ctlFileName.Type = Dravidor.Cooperative.WindowsUI.CtlFileNameEditor.FileBrowserType.SaveFileDialog;
      // For example, a type filter "X (*.x)|*.x" becomes "X (*.x)|*.x|All files (*.*)|*.*".
      // FilterIndex is 1-based, so 1 selects the type's own entry.
      string filter = applicationType.GetTemplateFileFilter() + "|All files (*.*)|*.*";
      ctlFileName.dlgFileSave.Filter = filter;
      ctlFileName.dlgFileSave.FilterIndex = 1;
      // The same filter is also set on the save dialog of the editor's inner control, so both
      // dialogs offer the same choices.
      ctlFileName.ctlFileName.dlgFileSave.Filter = filter;
      ctlFileName.ctlFileName.dlgFileSave.FilterIndex = 1;
    }

    #endregion Constructors

    #region Event Handling

    private void SetUpBindings()
    {
      this.txtId.Bind(bindObject, Business.DocumentTemplate.IdProperty);
      this.cboApplicationType.Bind(bindObject, Business.DocumentTemplate.ApplicationTypeEnumProperty);
      this.ctlCategory.Bind(bindObject, Business.DocumentTemplate.CategoryProperty);
      this.txtName.Bind(bindObject, Business.DocumentTemplate.NameProperty);
      this.txtType.Bind(bindObject, Business.DocumentTemplate.TypeProperty);
      this.txtNotes.Bind(bindObject, Business.DocumentTemplate.NotesProperty);
      // The file-name editor binds through its own BindingSource instead of bindObject, so its
      // current-item changes are routed to the same handler here.
      this.bindFileName.CurrentItemChanged += OnCurrentItemChanged;
    }

    /// <summary>
    /// This is async void, so an exception that escapes it is not caught by the caller. Both
    /// loaders below catch their own errors, so WhenAll completes normally and AfterLoading runs
    /// after every load attempt.
    /// </summary>
    protected override async void OnShown(EventArgs e)
    {
      base.OnShown(e);

      // If control is in design mode don't do any  processing.
      if (DesignMode)
        return;

      BeforeLoading();

      if (DocumentTemplate == null)
        await TryLoadDocumentTemplateAsync();

      // The tag list is filled before BindUI passes the template to the tag editor.
      await TryLoadTagsAsync();
      BindUI();

      // Fetch other objects that can be fetched parallelly
      Task loadCategories = TryLoadCategoriesAsync();
      Task loadTags = TryLoadTagsAsync();
      await Task.WhenAll(loadCategories, loadTags);

      AfterLoading();
      // The focus goes to the application type field only for an unsaved template; a loaded
      // template keeps the default focus.
      if (DocumentTemplate != null && DocumentTemplate.IsNew)
        cboApplicationType.Focus();
    }

    #endregion Event Handling

    /// <summary>
    /// Set the form icon and title.
    /// </summary>
    protected override void SetIcon()
    {
      SetIcon(global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.DocumentTemplate16);
    }

    /// <summary>
    /// Method to get help associated with this form.
    /// </summary>
    public override string HelpKeyword
    {
      get { return "document-template"; }
    }

    private async Task TryLoadDocumentTemplateAsync()
    {
      try
      {
        Business.DocumentTemplate documentTemplate =
          await Business.DocumentTemplate.GetDocumentTemplateAsync(m_id);
        BusinessObject = documentTemplate;
      }
      catch (Exception ex)
      {
        // On failure BusinessObject stays unset, and BindUI then binds the controls to the type
        // only.
        Dravidor.Windows.UIHelper.ShowLoadFailedMessage(
          Business.StringsCtb.DocumentTemplate, ex);
      }
    }

    private async Task TryLoadCategoriesAsync()
    {
      try
      {
        // Only the Categories array of the result is used here.
        var arrays = await Business.DocumentTemplateUsedStringValues.GetArraysAsync();
        ctlCategory.SetVirtualFolders(arrays.Categories);
      }
      catch (Exception ex)
      {
        Dravidor.Windows.FormMessage.ShowError(ex);
      }
    }

    private async Task TryLoadTagsAsync()
    {
      try
      {
        var tags = await Business.DocumentTemplate.GetTagsAsync();
        ctlTagsEdit.cboTags.SuspendBindingsAndSetDataSource(tags);
      }
      catch (Exception ex)
      {
        Dravidor.Windows.FormMessage.ShowError(ex);
      }
    }

    /// <summary>
    /// Get the document template being edited.
    /// </summary>
    public Business.DocumentTemplate DocumentTemplate
    {
      // Returns null while nothing is loaded, or if BusinessObject is not a DocumentTemplate.
      get { return BusinessObject as Business.DocumentTemplate; }
    }

    /// <summary>
    /// Get the UI binding object for filename control.
    /// </summary>
    private BindingSource bindFileName
    {
      get { return ctlFileName.bindObject; }
    }

    private void BindUI()
    {
      // If control is in design mode don't do any  processing.
      if (DesignMode)
        return;

      var documentTemplate = DocumentTemplate;
      if (documentTemplate == null)
      {
        // A BindingSource given a Type exposes an empty list of that type, so the bound controls
        // show blank fields and no stale item.
        bindObject.DataSource = typeof(Business.DocumentTemplate);
        return;
      }

      // Start editing the object so that very first edit to an 
      // multi-tag object gets recorded. Otherwise the data can be lost if
      // no other changes are made and it gets saved.
      documentTemplate.BeginEdit();

      bindObject.DataSource = documentTemplate;
      ctlTagsEdit.BindUI(documentTemplate);
      // The file-name editor receives only the FileName value, not the whole template, and binds
      // it through bindFileName.
      ctlFileName.BindUI(documentTemplate.FileName);
    }

    protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
    {
      this.BeforeRebindUI(saveObject);

      bool operationCompleted = false;

      // List-changed events are turned off on both sources while controls are unbound and the
      // object is saved. This stops controls from refreshing against a half-updated object. They
      // are turned back on in finally.
      bindObject.RaiseListChangedEvents = false;
      bindFileName.RaiseListChangedEvents = false;
      try
      {
        // Unbind controls - specify to assign values to objects as needed
        bindFileName.Unbind(saveObject);
        bindObject.Unbind(saveObject);

        var documentTemplate = DocumentTemplate;
        if (saveObject)
        {
          // This commits the edit that BindUI began, so SaveAsync sees the changes as applied.
          documentTemplate.ApplyEdit();
          try
          {
            documentTemplate = await documentTemplate.SaveAsync();
            // SaveAsync returns the saved instance, which replaces the old one. Later binding and
            // edits then target the saved object.
            BusinessObject = documentTemplate;

            // Notify all other UI object that document template has been saved
            Dravidor.Windows.ObjectEventHelper.Instance.OnObjectSaved(this, documentTemplate);

            // Notify FormMain that document template has been saved so that FormMain can
            // update itself and group if present.
            if (FormMain.InstanceExists)
              FormMain.Instance.OnDocumentTemplateSaved(documentTemplate);

            operationCompleted = true;
          }
          catch (Exception ex)
          {
            // operationCompleted stays false, so finally rebinds the unsaved template and the
            // user's changes stay on screen. BindUI begins a new edit on it.
            Dravidor.Windows.FormMessage.ShowError(ex);
          }
        }
        else
        {
          // Reverts the template to its state when BindUI called BeginEdit.
          documentTemplate.CancelEdit();
          operationCompleted = true;
        }

      }
      finally
      {
        // The UI is rebound when the caller asks for it or when a save failed. A successful save
        // or cancel with rebind false leaves the controls unbound.
        if (rebind || !operationCompleted)
          BindUI();

        bindObject.RaiseListChangedEvents = true;
        bindFileName.RaiseListChangedEvents = true;

        if (rebind || !operationCompleted)
        {
          // Passing false refreshes the bound values without reloading the property list.
          bindObject.ResetBindings(false);
          bindFileName.ResetBindings(false);
        }

        // The base form is told the outcome whether the operation succeeded, failed or was
        // cancelled.
        this.AfterRebindUI(saveObject, operationCompleted);
      }

      // True after a successful save or any cancel. False only when SaveAsync threw.
      return operationCompleted;
    }

    #region IDispose

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      // components is null unless designer code creates it, so the check prevents a null
      // dereference.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion IDispose

    #region Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.txtId = new System.Windows.Forms.TxtTextBox();
      this.lblId = new System.Windows.Forms.LblLabel();
      this.tabs = new System.Windows.Forms.TabControl();
      this.tabMain = new System.Windows.Forms.TabPage();
      this.pnlDocumentTemplate = new System.Windows.Forms.Panel();
      this.lblType = new System.Windows.Forms.LblLabel();
      this.txtType = new System.Windows.Forms.TxtTextBox();
      this.ctlFileName = new Dravidor.Cooperative.WindowsUI.CtlFileNameEditor();
      this.lblFileName = new System.Windows.Forms.LblLabel();
      this.txtName = new System.Windows.Forms.TxtTextBox();
      this.lblName = new System.Windows.Forms.LblLabel();
      this.ctlCategory = new Dravidor.Windows.CtlVirtualFolderEdit();
      this.lblCategory = new System.Windows.Forms.LblLabel();
      this.cboApplicationType = new System.Windows.Forms.CboComboBox();
      this.lblApplicationType = new System.Windows.Forms.LblLabel();
      this.tabTagsNotes = new System.Windows.Forms.TabPage();
      this.splitTagsNotes = new System.Windows.Forms.SpltContainer();
      this.pnlTags = new System.Windows.Forms.Panel();
      this.pnlTagsFill = new System.Windows.Forms.Panel();
      this.ctlTagsEdit = new Dravidor.Windows.CtlTagsEdit();
      this.pnlTagsTop = new System.Windows.Forms.Panel();
      this.lblTags = new System.Windows.Forms.LblHeadingMed();
      this.pnlNotes = new System.Windows.Forms.Panel();
      this.pnlNotesFill = new System.Windows.Forms.Panel();
      this.txtNotes = new System.Windows.Forms.TxtTextBox();
      this.pnlNotesTop = new System.Windows.Forms.Panel();
      this.lblNotes = new System.Windows.Forms.LblHeadingMed();
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
      this.pnlMain.SuspendLayout();
      this.tabs.SuspendLayout();
      this.tabMain.SuspendLayout();
      this.pnlDocumentTemplate.SuspendLayout();
      this.tabTagsNotes.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitTagsNotes)).BeginInit();
      this.splitTagsNotes.Panel1.SuspendLayout();
      this.splitTagsNotes.Panel2.SuspendLayout();
      this.splitTagsNotes.SuspendLayout();
      this.pnlTags.SuspendLayout();
      this.pnlTagsFill.SuspendLayout();
      this.pnlTagsTop.SuspendLayout();
      this.pnlNotes.SuspendLayout();
      this.pnlNotesFill.SuspendLayout();
      this.pnlNotesTop.SuspendLayout();
      this.SuspendLayout();
      // 
      // bindObject
      // 
      this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentTemplate);
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.tabs);
      this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 10, 5);
      this.pnlMain.Size = new System.Drawing.Size(784, 526);
      // 
      // pnlBottomBaseDialog
      // 
      this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
      this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
      // 
      // txtId
      // 
      this.txtId.Editable = false;
      this.txtId.Location = new System.Drawing.Point(150, 6);
      this.txtId.Name = "txtId";
      this.txtId.ReadOnly = true;
      this.txtId.Size = new System.Drawing.Size(230, 23);
      this.txtId.TabIndex = 1;
      // 
      // lblId
      // 
      this.lblId.AutoSize = true;
      this.lblId.Location = new System.Drawing.Point(3, 9);
      this.lblId.Name = "lblId";
      this.lblId.Size = new System.Drawing.Size(20, 15);
      this.lblId.TabIndex = 0;
      this.lblId.Text = "Id:";
      // 
      // tabs
      // 
      this.tabs.Controls.Add(this.tabMain);
      this.tabs.Controls.Add(this.tabTagsNotes);
      this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabs.Location = new System.Drawing.Point(12, 12);
      this.tabs.Name = "tabs";
      this.tabs.SelectedIndex = 0;
      this.tabs.Size = new System.Drawing.Size(762, 509);
      this.tabs.TabIndex = 0;
      // 
      // tabMain
      // 
      this.tabMain.Controls.Add(this.pnlDocumentTemplate);
      this.tabMain.Location = new System.Drawing.Point(4, 24);
      this.tabMain.Name = "tabMain";
      this.tabMain.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
      this.tabMain.Size = new System.Drawing.Size(754, 481);
      this.tabMain.TabIndex = 0;
      this.tabMain.Text = "Document template";
      this.tabMain.UseVisualStyleBackColor = true;
      // 
      // pnlDocumentTemplate
      // 
      this.pnlDocumentTemplate.Controls.Add(this.lblType);
      this.pnlDocumentTemplate.Controls.Add(this.txtType);
      this.pnlDocumentTemplate.Controls.Add(this.ctlFileName);
      this.pnlDocumentTemplate.Controls.Add(this.lblFileName);
      this.pnlDocumentTemplate.Controls.Add(this.txtName);
      this.pnlDocumentTemplate.Controls.Add(this.lblName);
      this.pnlDocumentTemplate.Controls.Add(this.ctlCategory);
      this.pnlDocumentTemplate.Controls.Add(this.lblCategory);
      this.pnlDocumentTemplate.Controls.Add(this.cboApplicationType);
      this.pnlDocumentTemplate.Controls.Add(this.lblApplicationType);
      this.pnlDocumentTemplate.Controls.Add(this.txtId);
      this.pnlDocumentTemplate.Controls.Add(this.lblId);
      this.pnlDocumentTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlDocumentTemplate.Location = new System.Drawing.Point(0, 2);
      this.pnlDocumentTemplate.Name = "pnlDocumentTemplate";
      this.pnlDocumentTemplate.Size = new System.Drawing.Size(752, 478);
      this.pnlDocumentTemplate.TabIndex = 0;
      // 
      // lblType
      // 
      this.lblType.AutoSize = true;
      this.lblType.Location = new System.Drawing.Point(3, 252);
      this.lblType.Name = "lblType";
      this.lblType.Size = new System.Drawing.Size(36, 15);
      this.lblType.TabIndex = 10;
      this.lblType.Text = "Type:";
      // 
      // txtType
      // 
      this.txtType.Editable = true;
      this.txtType.Location = new System.Drawing.Point(150, 249);
      this.txtType.Name = "txtType";
      this.txtType.Size = new System.Drawing.Size(400, 23);
      this.txtType.TabIndex = 11;
      // 
      // ctlFileName
      // 
      this.ctlFileName.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ctlFileName.Location = new System.Drawing.Point(150, 176);
      this.ctlFileName.Name = "ctlFileName";
      this.ctlFileName.Size = new System.Drawing.Size(520, 67);
      this.ctlFileName.TabIndex = 9;
      // 
      // lblFileName
      // 
      this.lblFileName.AutoSize = true;
      this.lblFileName.Location = new System.Drawing.Point(3, 179);
      this.lblFileName.Name = "lblFileName";
      this.lblFileName.Size = new System.Drawing.Size(116, 15);
      this.lblFileName.TabIndex = 8;
      this.lblFileName.Text = "File name (required):";
      // 
      // txtName
      // 
      this.txtName.Editable = true;
      this.txtName.Location = new System.Drawing.Point(150, 147);
      this.txtName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtName.MaxLength = 50;
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(400, 23);
      this.txtName.TabIndex = 7;
      // 
      // lblName
      // 
      this.lblName.AutoSize = true;
      this.lblName.Location = new System.Drawing.Point(3, 150);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(97, 15);
      this.lblName.TabIndex = 6;
      this.lblName.Text = "Name (required):";
      // 
      // ctlCategory
      // 
      this.ctlCategory.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ctlCategory.Location = new System.Drawing.Point(150, 64);
      this.ctlCategory.Name = "ctlCategory";
      this.ctlCategory.Size = new System.Drawing.Size(439, 77);
      this.ctlCategory.TabIndex = 5;
      this.ctlCategory.Value = "";
      // 
      // lblCategory
      // 
      this.lblCategory.AutoSize = true;
      this.lblCategory.Location = new System.Drawing.Point(3, 67);
      this.lblCategory.Name = "lblCategory";
      this.lblCategory.Size = new System.Drawing.Size(58, 15);
      this.lblCategory.TabIndex = 4;
      this.lblCategory.Text = "Category:";
      // 
      // cboApplicationType
      // 
      this.cboApplicationType.DisplayMember = "Display";
      this.cboApplicationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboApplicationType.FormattingEnabled = true;
      this.cboApplicationType.Location = new System.Drawing.Point(150, 35);
      this.cboApplicationType.Name = "cboApplicationType";
      this.cboApplicationType.Size = new System.Drawing.Size(230, 23);
      this.cboApplicationType.TabIndex = 3;
      this.cboApplicationType.ValueMember = "Value";
      // 
      // lblApplicationType
      // 
      this.lblApplicationType.AutoSize = true;
      this.lblApplicationType.Location = new System.Drawing.Point(3, 38);
      this.lblApplicationType.Name = "lblApplicationType";
      this.lblApplicationType.Size = new System.Drawing.Size(97, 15);
      this.lblApplicationType.TabIndex = 2;
      this.lblApplicationType.Text = "Application type:";
      // 
      // tabTagsNotes
      // 
      this.tabTagsNotes.Controls.Add(this.splitTagsNotes);
      this.tabTagsNotes.Location = new System.Drawing.Point(4, 24);
      this.tabTagsNotes.Name = "tabTagsNotes";
      this.tabTagsNotes.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
      this.tabTagsNotes.Size = new System.Drawing.Size(594, 361);
      this.tabTagsNotes.TabIndex = 1;
      this.tabTagsNotes.Text = "Tags + notes";
      this.tabTagsNotes.UseVisualStyleBackColor = true;
      // 
      // splitTagsNotes
      // 
      this.splitTagsNotes.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitTagsNotes.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.splitTagsNotes.Location = new System.Drawing.Point(0, 2);
      this.splitTagsNotes.Name = "splitTagsNotes";
      // 
      // splitTagsNotes.Panel1
      // 
      this.splitTagsNotes.Panel1.Controls.Add(this.pnlTags);
      this.splitTagsNotes.Panel1.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
      // 
      // splitTagsNotes.Panel2
      // 
      this.splitTagsNotes.Panel2.Controls.Add(this.pnlNotes);
      this.splitTagsNotes.Panel2.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
      this.splitTagsNotes.Size = new System.Drawing.Size(592, 358);
      this.splitTagsNotes.SplitterDistance = 237;
      this.splitTagsNotes.TabIndex = 0;
      // 
      // pnlTags
      // 
      this.pnlTags.Controls.Add(this.pnlTagsFill);
      this.pnlTags.Controls.Add(this.pnlTagsTop);
      this.pnlTags.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTags.Location = new System.Drawing.Point(0, 0);
      this.pnlTags.Name = "pnlTags";
      this.pnlTags.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
      this.pnlTags.Size = new System.Drawing.Size(236, 358);
      this.pnlTags.TabIndex = 0;
      // 
      // pnlTagsFill
      // 
      this.pnlTagsFill.Controls.Add(this.ctlTagsEdit);
      this.pnlTagsFill.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTagsFill.Location = new System.Drawing.Point(0, 29);
      this.pnlTagsFill.Name = "pnlTagsFill";
      this.pnlTagsFill.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
      this.pnlTagsFill.Size = new System.Drawing.Size(236, 323);
      this.pnlTagsFill.TabIndex = 39;
      // 
      // ctlTagsEdit
      // 
      this.ctlTagsEdit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ctlTagsEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ctlTagsEdit.Location = new System.Drawing.Point(6, 0);
      this.ctlTagsEdit.Name = "ctlTagsEdit";
      this.ctlTagsEdit.Size = new System.Drawing.Size(230, 323);
      this.ctlTagsEdit.TabIndex = 38;
      // 
      // pnlTagsTop
      // 
      this.pnlTagsTop.Controls.Add(this.lblTags);
      this.pnlTagsTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTagsTop.Location = new System.Drawing.Point(0, 0);
      this.pnlTagsTop.Name = "pnlTagsTop";
      this.pnlTagsTop.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.pnlTagsTop.Size = new System.Drawing.Size(236, 29);
      this.pnlTagsTop.TabIndex = 0;
      // 
      // lblTags
      // 
      this.lblTags.AutoSize = true;
      this.lblTags.Location = new System.Drawing.Point(3, 4);
      this.lblTags.Name = "lblTags";
      this.lblTags.Size = new System.Drawing.Size(42, 21);
      this.lblTags.TabIndex = 0;
      this.lblTags.Text = "Tags";
      // 
      // pnlNotes
      // 
      this.pnlNotes.Controls.Add(this.pnlNotesFill);
      this.pnlNotes.Controls.Add(this.pnlNotesTop);
      this.pnlNotes.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlNotes.Location = new System.Drawing.Point(1, 0);
      this.pnlNotes.Name = "pnlNotes";
      this.pnlNotes.Padding = new System.Windows.Forms.Padding(0, 0, 6, 6);
      this.pnlNotes.Size = new System.Drawing.Size(350, 358);
      this.pnlNotes.TabIndex = 0;
      // 
      // pnlNotesFill
      // 
      this.pnlNotesFill.Controls.Add(this.txtNotes);
      this.pnlNotesFill.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlNotesFill.Location = new System.Drawing.Point(0, 29);
      this.pnlNotesFill.Name = "pnlNotesFill";
      this.pnlNotesFill.Size = new System.Drawing.Size(344, 323);
      this.pnlNotesFill.TabIndex = 1;
      // 
      // txtNotes
      // 
      this.txtNotes.AcceptsReturn = true;
      this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtNotes.Editable = true;
      this.txtNotes.Font = new System.Drawing.Font("Consolas", 9F);
      this.txtNotes.Location = new System.Drawing.Point(0, 0);
      this.txtNotes.Multiline = true;
      this.txtNotes.Name = "txtNotes";
      this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtNotes.Size = new System.Drawing.Size(344, 323);
      this.txtNotes.TabIndex = 36;
      // 
      // pnlNotesTop
      // 
      this.pnlNotesTop.Controls.Add(this.lblNotes);
      this.pnlNotesTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlNotesTop.Location = new System.Drawing.Point(0, 0);
      this.pnlNotesTop.Name = "pnlNotesTop";
      this.pnlNotesTop.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.pnlNotesTop.Size = new System.Drawing.Size(344, 29);
      this.pnlNotesTop.TabIndex = 1;
      // 
      // lblNotes
      // 
      this.lblNotes.AutoSize = true;
      this.lblNotes.Location = new System.Drawing.Point(-3, 4);
      this.lblNotes.Name = "lblNotes";
      this.lblNotes.Size = new System.Drawing.Size(51, 21);
      this.lblNotes.TabIndex = 0;
      this.lblNotes.Text = "Notes";
      // 
      // FormDocumentTemplateEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(784, 561);
      this.MinimumSize = new System.Drawing.Size(640, 480);
      this.Name = "FormDocumentTemplateEdit";
      this.Text = "Edit Document Template";
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
      this.pnlMain.ResumeLayout(false);
      this.tabs.ResumeLayout(false);
      this.tabMain.ResumeLayout(false);
      this.pnlDocumentTemplate.ResumeLayout(false);
      this.pnlDocumentTemplate.PerformLayout();
      this.tabTagsNotes.ResumeLayout(false);
      this.splitTagsNotes.Panel1.ResumeLayout(false);
      this.splitTagsNotes.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitTagsNotes)).EndInit();
      this.splitTagsNotes.ResumeLayout(false);
      this.pnlTags.ResumeLayout(false);
      this.pnlTagsFill.ResumeLayout(false);
      this.pnlTagsTop.ResumeLayout(false);
      this.pnlTagsTop.PerformLayout();
      this.pnlNotes.ResumeLayout(false);
      this.pnlNotesFill.ResumeLayout(false);
      this.pnlNotesFill.PerformLayout();
      this.pnlNotesTop.ResumeLayout(false);
      this.pnlNotesTop.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion // Designer generated code
  }
}
