/*
 * Provides the Windows Forms editor for one DocumentCollectionType, with tabs for its main fields,
 * taxonomy, allowed classes, default grid columns and id. The constructors build the controls and
 * bindings, then either take an object or keep an id to load later. OnShown loads by id only when
 * no object was given, then BindUI opens an edit level and hands the object and its Classes and
 * GridColumns lists to the child controls. RebindUIAsync unbinds the children before the parent,
 * then saves or cancels, and rebinds when asked to or when the step did not complete. OnLoad reads
 * an install path from the registry to set the taxonomy control's default load folder.
 */
using Csla.Core;
using Dravidor.Windows;
using System.Threading.Tasks;
using System;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Business;
using Microsoft.Win32;
using System.IO;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
  /// <summary>
  /// Edit form for a DocumentCollectionType
  /// </summary>
  public class FormDocumentCollectionTypeEdit : FormDockBaseEdit
  {
    /// <summary>
    /// Stays Guid.Empty when the form is built from an existing object.
    /// </summary>
    Guid m_id;
    System.Windows.Forms.TabControl tabs;
    System.Windows.Forms.TabPage tabDocumentCollectionType;
    System.Windows.Forms.TabPage tabTaxonomy;
    System.Windows.Forms.TxtTextBox txtDescription;
    System.Windows.Forms.LblLabel lbDescription;
    System.Windows.Forms.TxtTextBox txtName;
    System.Windows.Forms.LblLabel lblName;
    System.Windows.Forms.Panel pnlDocumentCollection;
    System.Windows.Forms.LblLabel lblFolder;
    System.Windows.Forms.TxtTextBox txtFolder;
    System.Windows.Forms.ToolTip toolTip;
    System.Windows.Forms.Panel pnlTaxonomy;
    private TabPage tabInfo;
    private Panel pnlInfo;
    private LblLabel lblId;
    private TxtTextBox txtId;
    private TabPage tabGridColumns;
    private CboImagePicker cboIcon;
    private LblLabel lblIcon;
    /// <summary>
    /// These three editor controls receive the whole object, its Classes list and its GridColumns
    /// list in BindUI. The classes and grid-column controls also supply the BindingSources that
    /// RebindUIAsync unbinds and resets.
    /// </summary>
    CtlTaxonomyEdit ctlTaxonomyEdit;
    CtlDocumentCollectionTypePropertiesEdit ctlDocumentProperties;
    private TabPage tabClasses;
    CtlDocumentCollectionTypeClassesEdit ctlDocumentClasses;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Protected constructor
    /// Do not use the default constructor to new up an instance of this form
    /// Use one of the other constructors e.g. FormDocumentCollectionTypeEdit(Guid id) or 
    /// FormDocumentCollectionTypeEdit(DocumentCollectionType documentCollectionType).
    /// </summary>
    protected FormDocumentCollectionTypeEdit()
        : base()
    {
      InitializeComponent();
      // The icon list is filled before SetUpBindings binds cboIcon to the Icon property.
      cboIcon.DataSource = CtUIHelper.GetList(CommonIcon16.None);

      // The order is name, then folder, then the OK button.
      this.NextControls.Add(this.txtName);
      this.NextControls.Add(this.txtFolder);
      NextControlsAddOKButton();
      // The bindings are made here in the protected constructor, so both public constructors have
      // them in place before they set BusinessObject or m_id.
      SetUpBindings();
    }
    /// <summary>
    /// FormDocumentCollectionTypeEdit creator with the id identifying the document collection type.
    /// </summary>
    /// <param name="documentCollectionTypeId"></param>
    public FormDocumentCollectionTypeEdit(Guid documentCollectionTypeId)
      : this()
    {
      // The id is only stored here. OnShown uses it, and only when BusinessObject is still null at
      // that point.
      m_id = documentCollectionTypeId;
    }

    /// <summary>
    /// FormDocumentCollectionTypeEdit constructor with the document collection type passed in.
    /// </summary>
    /// <param name="documentCollectionType"></param>
    public FormDocumentCollectionTypeEdit(DocumentCollectionType documentCollectionType)
      : this()
    {
      // With BusinessObject set, OnShown finds a non-null DocumentCollectionType and binds this
      // object without loading.
      BusinessObject = documentCollectionType;
    }

    /// <summary>
    /// Each control is bound to one property through bindObject, and the name box's editability
    /// follows CanEditNameProperty. At this point bindObject's DataSource is only the type, so the
    /// controls show values once BindUI sets the object.
    /// </summary>
    void SetUpBindings()
    {
      txtName.Bind(bindObject, DocumentCollectionType.NameProperty);
      txtName.BindEditable(bindObject, DocumentCollectionType.CanEditNameProperty);
      txtDescription.Bind(bindObject, DocumentCollectionType.DescriptionProperty);
      cboIcon.Bind(bindObject, DocumentCollectionType.IconProperty);
      txtFolder.Bind(bindObject, DocumentCollectionType.FolderProperty);
      txtId.Bind(bindObject, DocumentCollectionType.IdProperty);

      // Edits inside the classes and grid-column lists reach the same change handler as edits to
      // the main object.
      BindClasses.ListChanged += OnCurrentItemChanged;
      BindGridColumns.ListChanged += OnCurrentItemChanged;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // OnLoad runs before OnShown, so the taxonomy control has its default folder before any
      // object is bound to it.
      TryLoadInstallPath();
    }

    /// <summary>
    /// The steps run in a fixed order: BeforeLoading, an optional load, BindUI, then AfterLoading.
    /// </summary>
    protected override async void OnShown(EventArgs e)
    {
      base.OnShown(e);

      // In the designer nothing is loaded or bound.
      if (DesignMode) return;
      BeforeLoading();
      // A form built with an object skips loading; m_id is only used when nothing was passed in.
      if (DocumentCollectionType == null)
      {
        await TryLoadDocumentCollectionTypeAsync();
      }
      BindUI();
      AfterLoading();
      // Focus goes to the name only for new records.
      if (DocumentCollectionType != null && DocumentCollectionType.IsNew)
        txtName.Focus();

    }

    protected override void SetIcon()
    {
      SetIcon(Properties.Resources.DocumentCollection16);
    }

    public override string HelpKeyword
    {
      get
      {
        TabPage selected = this.tabs.SelectedTab;
        // The classes and info tabs have no keyword and return null.
        if (selected == tabDocumentCollectionType)
          return "document-collection-type-document-collection";
        else if (selected == tabTaxonomy)
          return "document-collection-type-taxonomy";
        else if (selected == tabGridColumns)
          return "document-collection-type-properties";
        else
          return null;
      }
    }

    /// <summary>
    /// Exceptions are caught here, so OnShown always goes on to BindUI.
    /// </summary>
    async Task TryLoadDocumentCollectionTypeAsync()
    {
      try
      {
        DocumentCollectionType instance = await DocumentCollectionType.GetDocumentCollectionTypeAsync(m_id);
        BusinessObject = instance;
      }
      catch (Exception ex)
      {
        // On failure BusinessObject stays null and BindUI falls back to binding the type.
        UIHelper.ShowLoadFailedMessage(StringsCtb.DocumentCollectionType, ex);
      }
    }

    private void TryLoadInstallPath()
    {
      try
      {
        // A missing key or value leaves DefaultLoadFolder at null as set in InitializeComponent.
        RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\CadTech Software\TelriRex");
        if (regKey != null)
        {
          object installPathObj = regKey.GetValue("InstallPath");
          if (installPathObj != null)
          {
            // An InstallPath of C:\Apps\Tracker gives C:\Apps\Tracker\Taxonomy.
            string taxonomyFolder = Path.Combine(installPathObj.ToString(), @"Taxonomy");
            ctlTaxonomyEdit.DefaultLoadFolder = taxonomyFolder;
          }
        }
      }
      catch (Exception ex)
      {
        // Registry errors are only dumped, so the form still opens.
        ex.Dump();
      }
    }
    /// <summary>
    /// The documentCollectionType for this UI object
    /// </summary>
    public DocumentCollectionType DocumentCollectionType
    {
      // This is null until an object is supplied or loaded, and also null if BusinessObject holds
      // some other type.
      get { return BusinessObject as DocumentCollectionType; }
    }

    ///<summary>
    /// This is where the BindingSources are attached to the UserControls or Controls for data binding.
    ///</summary>
    private void BindUI()
    {
      if (DesignMode) return;
      DocumentCollectionType documentCollectionType = DocumentCollectionType;
      // Reached when loading failed or nothing was supplied; binding to the type keeps the
      // bindings valid with no data.
      if (documentCollectionType == null)
        bindObject.DataSource = typeof(DocumentCollectionType);
      else
      {
        // Opens the edit level that RebindUIAsync later closes with ApplyEdit or CancelEdit.
        documentCollectionType.BeginEdit();
        bindObject.DataSource = documentCollectionType;
        // The taxonomy control takes the whole object, while the classes and grid-column controls
        // take only the child lists.
        ctlTaxonomyEdit.BindUI(documentCollectionType);
        ctlDocumentClasses.BindUI(documentCollectionType.Classes);
        ctlDocumentProperties.BindUI(documentCollectionType.GridColumns);
      }
    }

    /// <summary>
    /// This and BindGridColumns expose the child controls' BindingSources, so SetUpBindings and
    /// RebindUIAsync can treat them like bindObject.
    /// </summary>
    BindingSource BindClasses
    {
      get
      {
        return ctlDocumentClasses.bindClasses;
      }
    }

    BindingSource BindGridColumns
    {
      get
      {
        return (ctlDocumentProperties.bindProperties);
      }
    }

    /// <summary>
    /// The method returns true when the save or cancel finished. saveObject chooses save over
    /// cancel, and rebind asks for the form to be bound again even on success. For example, a
    /// successful save with rebind false leaves the form unbound, while a failed save rebinds
    /// anyway.
    /// </summary>
    protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
    {
      this.BeforeRebindUI(saveObject);
      // The flag starts false, so any path that misses a success branch counts as not completed.
      bool operationCompleted = false;
      // Stop list-change events while unbinding and saving, so controls and change handlers don't
      // react to half-finished states.
      bindObject.RaiseListChangedEvents = false;
      BindClasses.RaiseListChangedEvents = false;
      BindGridColumns.RaiseListChangedEvents = false;
      try
      {
        // Unbind the child collections before the parent, as CSLA expects child edit levels to be
        // closed before the parent's ApplyEdit or CancelEdit.
        BindGridColumns.Unbind(saveObject);
        BindClasses.Unbind(saveObject);
        bindObject.Unbind(saveObject);
        DocumentCollectionType documentCollectionType = DocumentCollectionType;
        // With no object loaded there is nothing to commit or cancel; cancelling still completes.
        if (documentCollectionType == null)
          operationCompleted = !saveObject;
        else if (saveObject)
        {
          // Commits the BeginEdit started in BindUI; the edit level must be back at zero before
          // SaveAsync.
          documentCollectionType.ApplyEdit();
          try
          {
            // SaveAsync returns a new instance, so the form must hold the returned object from
            // here on.
            documentCollectionType = await documentCollectionType.SaveAsync();
            this.BusinessObject = documentCollectionType;
            // The saved object is announced only after BusinessObject holds the new instance.
            ObjectEventHelper.Instance.OnObjectSaved(this, documentCollectionType);
            operationCompleted = true;
          }
          catch (Exception ex)
          {
            // On a failed save operationCompleted stays false, and the finally block rebinds so
            // the user can keep editing.
            FormMessage.ShowError(ex);
           }
        }
        else
        {
          // CancelEdit reverts the changes made since BindUI called BeginEdit.
          documentCollectionType.CancelEdit();
          operationCompleted = true;
        }
      }
      finally
      {
        // Rebinding calls BeginEdit again, opening a new edit level for further changes.
        if (rebind || !operationCompleted)
          BindUI();
        // Events are switched back on before ResetBindings so the refresh reaches the controls.
        bindObject.RaiseListChangedEvents = true;
        BindClasses.RaiseListChangedEvents = true;
        BindGridColumns.RaiseListChangedEvents = true;
        if (rebind || !operationCompleted)
        {
          // ResetBindings(false) refreshes the values only, since the list schema has not changed.
          bindObject.ResetBindings(false);
          BindClasses.ResetBindings(false);
          BindGridColumns.ResetBindings(false);
        }
        // AfterRebindUI runs on every path. This includes an exception from Unbind or ApplyEdit,
        // which still passes on to the caller afterwards.
        this.AfterRebindUI(saveObject, operationCompleted);
      }
      return operationCompleted;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // components holds the ToolTip that InitializeComponent created with it.
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Builds the five tabs with layout suspended until every control has been added. bindObject
    /// starts with the type as its DataSource, and BindUI replaces that with the object.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tabs = new System.Windows.Forms.TabControl();
      this.tabDocumentCollectionType = new System.Windows.Forms.TabPage();
      this.pnlDocumentCollection = new System.Windows.Forms.Panel();
      this.lblIcon = new System.Windows.Forms.LblLabel();
      this.cboIcon = new Dravidor.Windows.CboImagePicker();
      this.txtName = new System.Windows.Forms.TxtTextBox();
      this.lbDescription = new System.Windows.Forms.LblLabel();
      this.lblName = new System.Windows.Forms.LblLabel();
      this.txtFolder = new System.Windows.Forms.TxtTextBox();
      this.lblFolder = new System.Windows.Forms.LblLabel();
      this.txtDescription = new System.Windows.Forms.TxtTextBox();
      this.tabTaxonomy = new System.Windows.Forms.TabPage();
      this.pnlTaxonomy = new System.Windows.Forms.Panel();
      this.ctlTaxonomyEdit = new Dravidor.Windows.CtlTaxonomyEdit();
      this.tabGridColumns = new System.Windows.Forms.TabPage();
      this.ctlDocumentProperties = new RalnoVel.TelriRex.WindowsUI.CtlDocumentCollectionTypePropertiesEdit();
      this.tabInfo = new System.Windows.Forms.TabPage();
      this.pnlInfo = new System.Windows.Forms.Panel();
      this.lblId = new System.Windows.Forms.LblLabel();
      this.txtId = new System.Windows.Forms.TxtTextBox();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.tabClasses = new System.Windows.Forms.TabPage();
      this.ctlDocumentClasses = new RalnoVel.TelriRex.WindowsUI.CtlDocumentCollectionTypeClassesEdit();
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
      this.pnlMain.SuspendLayout();
      this.tabs.SuspendLayout();
      this.tabDocumentCollectionType.SuspendLayout();
      this.pnlDocumentCollection.SuspendLayout();
      this.tabTaxonomy.SuspendLayout();
      this.pnlTaxonomy.SuspendLayout();
      this.tabGridColumns.SuspendLayout();
      this.tabInfo.SuspendLayout();
      this.pnlInfo.SuspendLayout();
      this.tabClasses.SuspendLayout();
      this.SuspendLayout();
      // 
      // bindObject
      // 
      this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentCollectionType);
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.tabs);
      this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 10, 5);
      this.pnlMain.Size = new System.Drawing.Size(664, 406);
      // 
      // pnlBottomBaseDialog
      // 
      this.pnlBottomBaseDialog.Size = new System.Drawing.Size(664, 35);
      // 
      // tabs
      // 
      this.tabs.Controls.Add(this.tabDocumentCollectionType);
      this.tabs.Controls.Add(this.tabTaxonomy);
      this.tabs.Controls.Add(this.tabClasses);
      this.tabs.Controls.Add(this.tabGridColumns);
      this.tabs.Controls.Add(this.tabInfo);
      this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabs.Location = new System.Drawing.Point(12, 12);
      this.tabs.Multiline = true;
      this.tabs.Name = "tabs";
      this.tabs.SelectedIndex = 0;
      this.tabs.Size = new System.Drawing.Size(642, 389);
      this.tabs.TabIndex = 0;
      // 
      // tabDocumentCollectionType
      // 
      this.tabDocumentCollectionType.Controls.Add(this.pnlDocumentCollection);
      this.tabDocumentCollectionType.Location = new System.Drawing.Point(4, 24);
      this.tabDocumentCollectionType.Name = "tabDocumentCollectionType";
      this.tabDocumentCollectionType.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
      this.tabDocumentCollectionType.Size = new System.Drawing.Size(634, 361);
      this.tabDocumentCollectionType.TabIndex = 0;
      this.tabDocumentCollectionType.Text = "Document collection";
      this.tabDocumentCollectionType.UseVisualStyleBackColor = true;
      // 
      // pnlDocumentCollection
      // 
      this.pnlDocumentCollection.Controls.Add(this.lblIcon);
      this.pnlDocumentCollection.Controls.Add(this.cboIcon);
      this.pnlDocumentCollection.Controls.Add(this.txtName);
      this.pnlDocumentCollection.Controls.Add(this.lbDescription);
      this.pnlDocumentCollection.Controls.Add(this.lblName);
      this.pnlDocumentCollection.Controls.Add(this.txtFolder);
      this.pnlDocumentCollection.Controls.Add(this.lblFolder);
      this.pnlDocumentCollection.Controls.Add(this.txtDescription);
      this.pnlDocumentCollection.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlDocumentCollection.Location = new System.Drawing.Point(0, 2);
      this.pnlDocumentCollection.Name = "pnlDocumentCollection";
      this.pnlDocumentCollection.Size = new System.Drawing.Size(632, 358);
      this.pnlDocumentCollection.TabIndex = 0;
      // 
      // lblIcon
      // 
      this.lblIcon.AutoSize = true;
      this.lblIcon.Location = new System.Drawing.Point(3, 67);
      this.lblIcon.Name = "lblIcon";
      this.lblIcon.Size = new System.Drawing.Size(33, 15);
      this.lblIcon.TabIndex = 4;
      this.lblIcon.Text = "Icon:";
      // 
      // cboIcon
      // 
      this.cboIcon.FormattingEnabled = true;
      this.cboIcon.ItemHeight = 20;
      this.cboIcon.Location = new System.Drawing.Point(150, 64);
      this.cboIcon.Name = "cboIcon";
      this.cboIcon.Size = new System.Drawing.Size(230, 26);
      this.cboIcon.TabIndex = 5;
      // 
      // txtName
      // 
      this.txtName.Editable = true;
      this.txtName.Location = new System.Drawing.Point(150, 6);
      this.txtName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtName.MaxLength = 50;
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(400, 23);
      this.txtName.TabIndex = 1;
      // 
      // lbDescription
      // 
      this.lbDescription.AutoSize = true;
      this.lbDescription.Location = new System.Drawing.Point(3, 38);
      this.lbDescription.Name = "lbDescription";
      this.lbDescription.Size = new System.Drawing.Size(70, 15);
      this.lbDescription.TabIndex = 2;
      this.lbDescription.Text = "Description:";
      // 
      // lblName
      // 
      this.lblName.AutoSize = true;
      this.lblName.Location = new System.Drawing.Point(3, 9);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(97, 15);
      this.lblName.TabIndex = 0;
      this.lblName.Text = "Name (required):";
      // 
      // txtFolder
      // 
      this.txtFolder.Editable = true;
      this.txtFolder.Location = new System.Drawing.Point(150, 96);
      this.txtFolder.MaxLength = 255;
      this.txtFolder.Name = "txtFolder";
      this.txtFolder.Size = new System.Drawing.Size(400, 23);
      this.txtFolder.TabIndex = 7;
      // 
      // lblFolder
      // 
      this.lblFolder.AutoSize = true;
      this.lblFolder.Location = new System.Drawing.Point(3, 99);
      this.lblFolder.Name = "lblFolder";
      this.lblFolder.Size = new System.Drawing.Size(132, 15);
      this.lblFolder.TabIndex = 6;
      this.lblFolder.Text = "Folder (recommended):";
      // 
      // txtDescription
      // 
      this.txtDescription.Editable = true;
      this.txtDescription.Location = new System.Drawing.Point(150, 35);
      this.txtDescription.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.txtDescription.MaxLength = 255;
      this.txtDescription.Name = "txtDescription";
      this.txtDescription.Size = new System.Drawing.Size(400, 23);
      this.txtDescription.TabIndex = 3;
      // 
      // tabTaxonomy
      // 
      this.tabTaxonomy.Controls.Add(this.pnlTaxonomy);
      this.tabTaxonomy.Location = new System.Drawing.Point(4, 24);
      this.tabTaxonomy.Name = "tabTaxonomy";
      this.tabTaxonomy.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
      this.tabTaxonomy.Size = new System.Drawing.Size(634, 361);
      this.tabTaxonomy.TabIndex = 1;
      this.tabTaxonomy.Text = "Taxonomy";
      this.tabTaxonomy.UseVisualStyleBackColor = true;
      // 
      // pnlTaxonomy
      // 
      this.pnlTaxonomy.Controls.Add(this.ctlTaxonomyEdit);
      this.pnlTaxonomy.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTaxonomy.Location = new System.Drawing.Point(0, 2);
      this.pnlTaxonomy.Name = "pnlTaxonomy";
      this.pnlTaxonomy.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
      this.pnlTaxonomy.Size = new System.Drawing.Size(632, 358);
      this.pnlTaxonomy.TabIndex = 0;
      // 
      // ctlTaxonomyEdit
      // 
      this.ctlTaxonomyEdit.DefaultLoadFolder = null;
      this.ctlTaxonomyEdit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ctlTaxonomyEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ctlTaxonomyEdit.Location = new System.Drawing.Point(6, 6);
      this.ctlTaxonomyEdit.Name = "ctlTaxonomyEdit";
      this.ctlTaxonomyEdit.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
      this.ctlTaxonomyEdit.Size = new System.Drawing.Size(620, 352);
      this.ctlTaxonomyEdit.TabIndex = 0;
      // 
      // tabGridColumns
      // 
      this.tabGridColumns.Controls.Add(this.ctlDocumentProperties);
      this.tabGridColumns.Location = new System.Drawing.Point(4, 24);
      this.tabGridColumns.Name = "tabGridColumns";
      this.tabGridColumns.Padding = new System.Windows.Forms.Padding(0, 8, 2, 1);
      this.tabGridColumns.Size = new System.Drawing.Size(634, 361);
      this.tabGridColumns.TabIndex = 4;
      this.tabGridColumns.Text = "Default grid columns";
      this.tabGridColumns.UseVisualStyleBackColor = true;
      // 
      // ctlDocumentProperties
      // 
      this.ctlDocumentProperties.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ctlDocumentProperties.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ctlDocumentProperties.Location = new System.Drawing.Point(0, 8);
      this.ctlDocumentProperties.Name = "ctlDocumentProperties";
      this.ctlDocumentProperties.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
      this.ctlDocumentProperties.Size = new System.Drawing.Size(632, 352);
      this.ctlDocumentProperties.TabIndex = 0;
      // 
      // tabInfo
      // 
      this.tabInfo.Controls.Add(this.pnlInfo);
      this.tabInfo.Location = new System.Drawing.Point(4, 24);
      this.tabInfo.Name = "tabInfo";
      this.tabInfo.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
      this.tabInfo.Size = new System.Drawing.Size(634, 361);
      this.tabInfo.TabIndex = 2;
      this.tabInfo.Text = "Info";
      this.tabInfo.UseVisualStyleBackColor = true;
      // 
      // pnlInfo
      // 
      this.pnlInfo.Controls.Add(this.lblId);
      this.pnlInfo.Controls.Add(this.txtId);
      this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlInfo.Location = new System.Drawing.Point(0, 2);
      this.pnlInfo.Name = "pnlInfo";
      this.pnlInfo.Size = new System.Drawing.Size(632, 358);
      this.pnlInfo.TabIndex = 0;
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
      // txtId
      // 
      this.txtId.BackColor = System.Drawing.SystemColors.Window;
      this.txtId.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtId.Editable = false;
      this.txtId.Font = new System.Drawing.Font("Consolas", 9F);
      this.txtId.Location = new System.Drawing.Point(150, 10);
      this.txtId.Name = "txtId";
      this.txtId.ReadOnly = true;
      this.txtId.Size = new System.Drawing.Size(400, 15);
      this.txtId.TabIndex = 1;
      this.txtId.Text = "(Id)";
      // 
      // tabClasses
      // 
      this.tabClasses.Controls.Add(this.ctlDocumentClasses);
      this.tabClasses.Location = new System.Drawing.Point(4, 24);
      this.tabClasses.Name = "tabClasses";
      this.tabClasses.Padding = new System.Windows.Forms.Padding(0, 8, 2, 1);
      this.tabClasses.Size = new System.Drawing.Size(634, 361);
      this.tabClasses.TabIndex = 5;
      this.tabClasses.Text = "Allowable document classes";
      this.tabClasses.UseVisualStyleBackColor = true;
      // 
      // ctlDocumentClasses
      // 
      this.ctlDocumentClasses.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ctlDocumentClasses.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ctlDocumentClasses.Location = new System.Drawing.Point(0, 8);
      this.ctlDocumentClasses.Name = "ctlDocumentClasses";
      this.ctlDocumentClasses.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
      this.ctlDocumentClasses.Size = new System.Drawing.Size(632, 352);
      this.ctlDocumentClasses.TabIndex = 0;
      // 
      // FormDocumentCollectionTypeEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(664, 441);
      this.MinimumSize = new System.Drawing.Size(640, 400);
      this.Name = "FormDocumentCollectionTypeEdit";
      this.Text = "Edit document collection type";
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
      this.pnlMain.ResumeLayout(false);
      this.tabs.ResumeLayout(false);
      this.tabDocumentCollectionType.ResumeLayout(false);
      this.pnlDocumentCollection.ResumeLayout(false);
      this.pnlDocumentCollection.PerformLayout();
      this.tabTaxonomy.ResumeLayout(false);
      this.pnlTaxonomy.ResumeLayout(false);
      this.tabGridColumns.ResumeLayout(false);
      this.tabInfo.ResumeLayout(false);
      this.pnlInfo.ResumeLayout(false);
      this.pnlInfo.PerformLayout();
      this.tabClasses.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
