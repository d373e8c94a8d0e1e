/*
 * An edit form for one email box record: the first tab shows id, owner type, owner, name and
 * folder, and the other tabs hold taxonomy and authorisations. The id constructor leaves the
 * record to be loaded asynchronously in OnShown, while the object constructor supplies it
 * directly; in both cases SetUpBindings wires the text boxes to bindObject once. BindUI attaches
 * bindObject, the authorisation list and the folder and taxonomy controls to the current object
 * and opens an edit level. RebindUIAsync unbinds, then either saves, replacing BusinessObject with
 * the returned instance and notifying the rest of the UI, or cancels, and rebinds when asked or
 * when the operation did not complete. Save and delete events raised elsewhere refresh the owner
 * text or close the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Keyoti.RapidSpell;
using Dravidor.Windows;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;

namespace RalnoVel.TelriRex.WindowsUI
{
  public class FormEmailBoxEdit : FormDockBaseEdit
  {

    #region Designer Variables

    /// <summary>
    /// The id to load in OnShown, set only by the Guid constructor; with the other constructors it
    /// keeps its default value.
    /// </summary>
    System.Guid m_id;

    LblLabel lblName;
    TxtTextBox txtName;

    TxtTextBox txtId;
    LblLabel lblId;
    TxtTextBox txtOwner;
    LblLabel lblOwner;
    TxtTextBox txtOwnerType;
    LblLabel lblOwnerType;
    TabControl tabs;
    TabPage tabMain;
    TabPage tabTaxonomy;
    Panel pnlTaxonomy;
    CtlTaxonomyEdit ctlTaxonomyEdit;
    TabPage tabAuthorisation;
    CtlAuthorisationsEdit ctlAuthorisationsEdit;
    Panel pnlEmailBox;
    CtlFolderEditor ctlFolder;
    LblLabel lblFolder;
    RapidSpellAsYouType rapidSpellAsYouType;

    System.ComponentModel.IContainer components = null;

    #endregion

    /// <summary>
    /// InitializeComponent must run first because it creates the text boxes, spell checker and
    /// child controls that the following calls use. Spell checking is attached to txtName only.
    /// </summary>
    public FormEmailBoxEdit()
    {
      InitializeComponent();

      rapidSpellAsYouType.AddTextComponents(txtName);
      
      SetUpBindings();

      ctlAuthorisationsEdit.SetUpGridColumns<EmailBoxAuthorisation>(true);
    }

    /// <summary>
    /// The id is read only when OnShown loads the record.
    /// </summary>
    public FormEmailBoxEdit(System.Guid id) : this() { m_id = id; }

    /// <summary>
    /// this() runs first, so bindings exist before the object is set, and a non-null BusinessObject
    /// makes OnShown skip the load.
    /// </summary>
    public FormEmailBoxEdit(EmailBox emailBox) : this() { this.BusinessObject = emailBox; }

    #region Data Access

    void SetUpBindings()
    {
      txtId.Bind(bindObject, EmailBox.IdProperty);
      txtOwnerType.Bind(bindObject, EmailBox.OwnerTypeDisplayProperty);
      txtOwner.Bind(bindObject, EmailBox.OwnerProperty);
      // The owner is editable only while the owner type is general.
      txtOwner.BindEditable(bindObject, EmailBox.IsOwnerTypeGeneralProperty);
      txtName.Bind(bindObject, EmailBox.NameProperty);

      bindFolder.CurrentItemChanged += OnCurrentItemChanged;
      bindAuthorisations.CurrentItemChanged += OnCurrentItemChanged;
    }

    protected override async void OnShown(EventArgs e)
    {
      base.OnShown(e);

      // In the designer nothing is loaded or bound.
      if (DesignMode) return;

      BeforeLoading();

      // Only the id constructor leaves the object null. If the load fails it stays null and BindUI
      // binds types only.
      if (EmailBox == null) await TryLoadEmailBoxAsync();
      BindUI();

      AfterLoading();

      // Focus moves to the name only for a new record.
      if (EmailBox != null && EmailBox.IsNew) txtName.Focus();
    }

    protected override void SetIcon()
    {
      SetIcon(Properties.Resources.EmailBox16);
    }

    public override string HelpKeyword => "email-box";

    #endregion

    #region Load

    /// <summary>
    /// Any exception is shown as a load-failed message and swallowed, so BusinessObject stays
    /// unchanged and OnShown carries on to BindUI.
    /// </summary>
    async Task TryLoadEmailBoxAsync()
    {
      try
      {
        EmailBox emailBox = await EmailBox.GetEmailBoxAsync(m_id);

        BusinessObject = emailBox;
      }
      catch (Exception ex)
      {
        UIHelper.ShowLoadFailedMessage(StringsCtb.EmailBox, ex);
      }
    }

    #endregion

    #region Binding

    /// <summary>
    /// Null when BusinessObject is null or is not an EmailBox, because of the as cast.
    /// </summary>
    public EmailBox EmailBox
    {
      get { return BusinessObject as EmailBox; }
    }

    /// <summary>
    /// These are the child controls' own sources, so the unbind and reset steps in RebindUIAsync
    /// act directly on those controls' bindings.
    /// </summary>
    BindingSource bindFolder => ctlFolder.bindObject;
    BindingSource bindAuthorisations => ctlAuthorisationsEdit.bindAuthorisations;

    void BindUI()
    {
      if (DesignMode) return;
      var emailBox = EmailBox;
      if (emailBox == null)
      {
        // With no object, the sources bind to the types, so the controls still get property
        // metadata.
        bindObject.DataSource = typeof(EmailBox);
        bindAuthorisations.DataSource = typeof(RalnoVel.TelriRex.Business.EmailBoxAuthorisation);

        return;
      }

      // Opens the edit level that RebindUIAsync closes with ApplyEdit or CancelEdit, so cancel can
      // restore the loaded values.
      emailBox.BeginEdit();
      bindObject.DataSource = emailBox;
      bindAuthorisations.DataSource = emailBox.Authorisations;

      ctlTaxonomyEdit.BindUI(emailBox);
      ctlFolder.BindUI(emailBox.Folder);

      // Runs after the data sources are set, so edit rights are applied again on every rebind,
      // including the one after a failed save.
      AuthorisationHelperUI.ApplyCanEdit(emailBox, pnlEmailBox, pnlTaxonomy, ctlAuthorisationsEdit);
    }

    protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
    {
      // BeforeRebindUI and AfterRebindUI bracket the whole operation, and AfterRebindUI receives
      // whether it completed.
      BeforeRebindUI(saveObject);

      bool operationCompleted = false;

      // List change events stay off until the sources are rebound in the finally block, so
      // controls do not react to the half-unbound state.
      bindObject.RaiseListChangedEvents = false;
      bindFolder.RaiseListChangedEvents = false;
      bindAuthorisations.RaiseListChangedEvents = false;
      try
      {
        // Children are unbound before the root object, the reverse of the order in which BindUI
        // attaches them.
        bindAuthorisations.Unbind(saveObject);
        bindFolder.Unbind(saveObject);
        bindObject.Unbind(saveObject);

        var emailBox = EmailBox;

        if (saveObject)
        {
          // A CSLA root must leave edit mode before it can be saved, so the BeginEdit from BindUI
          // is closed here first.
          emailBox.ApplyEdit();

          try
          {
            // SaveAsync returns a new instance, so BusinessObject is replaced and the old
            // reference must not be used afterwards.
            emailBox = await emailBox.SaveAsync();

            BusinessObject = emailBox;

            Dravidor.Windows.ObjectEventHelper.Instance.OnObjectSaved(this, emailBox);

            // When the main form exists, the saved id goes to its recent list; otherwise a
            // changed-object message is sent instead.
            if (FormMain.InstanceExists)
              FormMain.Instance.AddRecentEmailBox(emailBox.Id);
            else
              MessageObjectChanged.TrySendObjectChangedMessage(emailBox);

            // Stays false if SaveAsync or the notifications throw, which makes the finally block
            // rebind.
            operationCompleted = true;
          }
          catch (Exception ex)
          {
            FormMessage.ShowError(ex);
          }
        }
        else
        {
          // Rolls the object back to the values captured by BeginEdit in BindUI.
          emailBox.CancelEdit();
          operationCompleted = true;
        }
      }
      finally
      {
        // A failed save still rebinds, so the form keeps editing the same object and BeginEdit is
        // called again.
        if (rebind || !operationCompleted) BindUI();

        bindObject.RaiseListChangedEvents = true;
        bindFolder.RaiseListChangedEvents = true;
        bindAuthorisations.RaiseListChangedEvents = true;
        // BindUI runs while events are still off, and each source is reset once afterwards.
        // Example: rebind false with a successful save runs neither step, while a save that throws
        // leaves operationCompleted false and runs both.
        if (rebind || !operationCompleted)
        {
          bindObject.ResetBindings(false);
          bindFolder.ResetBindings(false);
          bindAuthorisations.ResetBindings(false);
        }

        AfterRebindUI(saveObject, operationCompleted);
      }

      // True only when the save or cancel finished without an exception.
      return operationCompleted;
    }

    #endregion

    #region Event Handling

    // Company or project saved from elsewhere in the UI.
    public override void OnObjectSaved(object obj)
    {
      var emailBox = EmailBox;
      if (emailBox == null) return;

      // Only a saved company or project updates this record; other types are ignored.
      if (obj is Company c)
      {
        emailBox.OnCompanySaved(c);
        // The owner text is updated only when this record's owner is the saved object; a company
        // shows its Name and a project shows its ToString.
        if (emailBox.OwnerId == c.Id) txtOwner.Text = c.Name;
      }
      else if (obj is Project p)
      {
        emailBox.OnProjectSaved(p);
        if (emailBox.OwnerId == p.Id) txtOwner.Text = p.ToString();
      }
    }
 
    /// <summary>
    /// A contact deletion also closes the form, although OnObjectSaved handles only companies and
    /// projects.
    /// </summary>
    public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
    {
      // If the event was fired by this form, ignore it. It's already dealt with by this object when it knows the object was saved
      // and ceases editing.
      if (sender == this) return;

      var emailBox = EmailBox;
      if (emailBox == null) return;

      // If the owning project, company or contact is deleted by another form, close the edit form.
      if ((type == typeof(Project) || type == typeof(Company) || type == typeof(Contact)) && emailBox.OwnerId == id)
        Close();
    }

    #endregion

    #region Designer Code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components holds the spell checker, which is created with that container, so it is
      // disposed here.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended on each container before setup and resumed at the end, and bindObject
    /// starts bound to the EmailBox type until BindUI gives it an object.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      lblName = new LblLabel();
      txtName = new TxtTextBox();
      txtId = new TxtTextBox();
      lblId = new LblLabel();
      txtOwnerType = new TxtTextBox();
      lblOwnerType = new LblLabel();
      txtOwner = new TxtTextBox();
      lblOwner = new LblLabel();
      ctlFolder = new CtlFolderEditor();
      lblFolder = new LblLabel();
      tabs = new TabControl();
      tabMain = new TabPage();
      pnlEmailBox = new Panel();
      tabTaxonomy = new TabPage();
      pnlTaxonomy = new Panel();
      ctlTaxonomyEdit = new CtlTaxonomyEdit();
      tabAuthorisation = new TabPage();
      ctlAuthorisationsEdit = new CtlAuthorisationsEdit();
      rapidSpellAsYouType = new RapidSpellAsYouType(components);
      ((System.ComponentModel.ISupportInitialize)bindObject).BeginInit();
      ((System.ComponentModel.ISupportInitialize)ewiProvider).BeginInit();
      pnlMain.SuspendLayout();
      tabs.SuspendLayout();
      tabMain.SuspendLayout();
      pnlEmailBox.SuspendLayout();
      tabTaxonomy.SuspendLayout();
      pnlTaxonomy.SuspendLayout();
      tabAuthorisation.SuspendLayout();
      SuspendLayout();
      //
      // bindObject
      //
      bindObject.DataSource = typeof(EmailBox);
      //
      // pnlMain
      //
      pnlMain.Controls.Add(tabs);
      pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 10, 5);
      //
      // lblName
      //
      lblName.AutoSize = true;
      lblName.Location = new System.Drawing.Point(3, 96);
      lblName.Name = "lblName";
      lblName.Size = new System.Drawing.Size(42, 15);
      lblName.TabIndex = 6;
      lblName.Text = "Name:";
      //
      // txtName
      //
      txtName.Editable = true;
      txtName.Location = new System.Drawing.Point(150, 93);
      txtName.MaxLength = 50;
      txtName.Name = "txtName";
      txtName.Size = new System.Drawing.Size(230, 23);
      txtName.TabIndex = 7;
      //
      // txtId
      //
      txtId.Editable = false;
      txtId.Location = new System.Drawing.Point(150, 6);
      txtId.Name = "txtId";
      txtId.ReadOnly = true;
      txtId.Size = new System.Drawing.Size(230, 23);
      txtId.TabIndex = 1;
      //
      // lblId
      //
      lblId.AutoSize = true;
      lblId.Location = new System.Drawing.Point(3, 9);
      lblId.Name = "lblId";
      lblId.Size = new System.Drawing.Size(20, 15);
      lblId.TabIndex = 0;
      lblId.Text = "Id:";
      //
      // txtOwnerType
      //
      txtOwnerType.Editable = false;
      txtOwnerType.Location = new System.Drawing.Point(150, 35);
      txtOwnerType.Name = "txtOwnerType";
      txtOwnerType.ReadOnly = true;
      txtOwnerType.Size = new System.Drawing.Size(230, 23);
      txtOwnerType.TabIndex = 3;
      //
      // lblOwnerType
      //
      lblOwnerType.AutoSize = true;
      lblOwnerType.Location = new System.Drawing.Point(3, 38);
      lblOwnerType.Name = "lblOwnerType";
      lblOwnerType.Size = new System.Drawing.Size(71, 15);
      lblOwnerType.TabIndex = 2;
      lblOwnerType.Text = "Owner type:";
      //
      // txtOwner
      //
      txtOwner.Editable = false;
      txtOwner.Location = new System.Drawing.Point(150, 64);
      txtOwner.Name = "txtOwner";
      txtOwner.ReadOnly = true;
      txtOwner.Size = new System.Drawing.Size(230, 23);
      txtOwner.TabIndex = 5;
      //
      // lblOwner
      //
      lblOwner.AutoSize = true;
      lblOwner.Location = new System.Drawing.Point(3, 67);
      lblOwner.Name = "lblOwner";
      lblOwner.Size = new System.Drawing.Size(45, 15);
      lblOwner.TabIndex = 4;
      lblOwner.Text = "Owner:";
      //
      // ctlFolder
      //
      ctlFolder.Font = new Font("Segoe UI", 9F);
      ctlFolder.Location = new System.Drawing.Point(150, 122);
      ctlFolder.Name = "ctlFolder";
      ctlFolder.Size = new System.Drawing.Size(439, 67);
      ctlFolder.TabIndex = 9;
      //
      // lblFolder
      //
      lblFolder.AutoSize = true;
      lblFolder.Location = new System.Drawing.Point(3, 125);
      lblFolder.Name = "lblFolder";
      lblFolder.Size = new System.Drawing.Size(43, 15);
      lblFolder.TabIndex = 8;
      lblFolder.Text = "Folder:";
      //
      // tabs
      //
      tabs.Controls.Add(tabMain);
      tabs.Controls.Add(tabTaxonomy);
      tabs.Controls.Add(tabAuthorisation);
      tabs.Dock = DockStyle.Fill;
      tabs.Location = new System.Drawing.Point(12, 12);
      tabs.Name = "tabs";
      tabs.SelectedIndex = 0;
      tabs.Size = new System.Drawing.Size(602, 389);
      tabs.TabIndex = 0;
      //
      // tabMain
      //
      tabMain.Controls.Add(pnlEmailBox);
      tabMain.Location = new System.Drawing.Point(4, 24);
      tabMain.Name = "tabMain";
      tabMain.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
      tabMain.Size = new System.Drawing.Size(594, 361);
      tabMain.TabIndex = 1;
      tabMain.Text = "Email box";
      tabMain.UseVisualStyleBackColor = true;
      //
      // pnlEmailBox
      //
      pnlEmailBox.Controls.Add(txtId);
      pnlEmailBox.Controls.Add(txtOwner);
      pnlEmailBox.Controls.Add(lblId);
      pnlEmailBox.Controls.Add(lblOwner);
      pnlEmailBox.Controls.Add(lblOwnerType);
      pnlEmailBox.Controls.Add(ctlFolder);
      pnlEmailBox.Controls.Add(txtOwnerType);
      pnlEmailBox.Controls.Add(lblFolder);
      pnlEmailBox.Controls.Add(txtName);
      pnlEmailBox.Controls.Add(lblName);
      pnlEmailBox.Dock = DockStyle.Fill;
      pnlEmailBox.Location = new System.Drawing.Point(0, 2);
      pnlEmailBox.Name = "pnlEmailBox";
      pnlEmailBox.Size = new System.Drawing.Size(592, 358);
      pnlEmailBox.TabIndex = 0;
      //
      // tabTaxonomy
      //
      tabTaxonomy.Controls.Add(pnlTaxonomy);
      tabTaxonomy.Location = new System.Drawing.Point(4, 24);
      tabTaxonomy.Name = "tabTaxonomy";
      tabTaxonomy.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
      tabTaxonomy.Size = new System.Drawing.Size(594, 361);
      tabTaxonomy.TabIndex = 0;
      tabTaxonomy.Text = "Taxonomy";
      tabTaxonomy.UseVisualStyleBackColor = true;
      //
      // pnlTaxonomy
      //
      pnlTaxonomy.Controls.Add(ctlTaxonomyEdit);
      pnlTaxonomy.Dock = DockStyle.Fill;
      pnlTaxonomy.Location = new System.Drawing.Point(0, 2);
      pnlTaxonomy.Name = "pnlTaxonomy";
      pnlTaxonomy.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
      pnlTaxonomy.Size = new System.Drawing.Size(592, 358);
      pnlTaxonomy.TabIndex = 1;
      //
      // ctlTaxonomyEdit
      //
      ctlTaxonomyEdit.DefaultLoadFolder = null;
      ctlTaxonomyEdit.Dock = DockStyle.Fill;
      ctlTaxonomyEdit.Font = new Font("Segoe UI", 9F);
      ctlTaxonomyEdit.Location = new System.Drawing.Point(6, 6);
      ctlTaxonomyEdit.Name = "ctlTaxonomyEdit";
      ctlTaxonomyEdit.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
      ctlTaxonomyEdit.Size = new System.Drawing.Size(580, 352);
      ctlTaxonomyEdit.TabIndex = 0;
      //
      // tabAuthorisation
      //
      tabAuthorisation.Controls.Add(ctlAuthorisationsEdit);
      tabAuthorisation.Location = new System.Drawing.Point(4, 24);
      tabAuthorisation.Name = "tabAuthorisation";
      tabAuthorisation.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
      tabAuthorisation.Size = new System.Drawing.Size(594, 361);
      tabAuthorisation.TabIndex = 2;
      tabAuthorisation.Text = "Authorisation";
      tabAuthorisation.UseVisualStyleBackColor = true;
      //
      // ctlAuthorisationsEdit
      //
      ctlAuthorisationsEdit.Dock = DockStyle.Fill;
      ctlAuthorisationsEdit.Font = new Font("Segoe UI", 9F);
      ctlAuthorisationsEdit.Location = new System.Drawing.Point(0, 2);
      ctlAuthorisationsEdit.Name = "ctlAuthorisationsEdit";
      ctlAuthorisationsEdit.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
      ctlAuthorisationsEdit.Size = new System.Drawing.Size(592, 358);
      ctlAuthorisationsEdit.TabIndex = 1;
      //
      // rapidSpellAsYouType
      //
      rapidSpellAsYouType.AddMenuText = "Add";
      rapidSpellAsYouType.AllowAnyCase = false;
      rapidSpellAsYouType.AllowMixedCase = false;
      rapidSpellAsYouType.AutoCorrectEnabled = false;
      rapidSpellAsYouType.CheckAsYouType = true;
      rapidSpellAsYouType.CheckCompoundWords = false;
      rapidSpellAsYouType.CheckDisabledTextBoxes = false;
      rapidSpellAsYouType.CheckReadOnlyTextBoxes = false;
      rapidSpellAsYouType.ConsiderationRange = 500;
      rapidSpellAsYouType.ContextMenuStripEnabled = true;
      rapidSpellAsYouType.DictFilePath = null;
      rapidSpellAsYouType.FindCapitalizedSuggestions = true;
      rapidSpellAsYouType.GUILanguage = LanguageType.ENGLISH;
      rapidSpellAsYouType.IgnoreAllMenuText = "Ignore All";
      rapidSpellAsYouType.IgnoreCapitalizedWords = false;
      rapidSpellAsYouType.IgnoreIncorrectSentenceCapitalization = false;
      rapidSpellAsYouType.IgnoreInEnglishLowerCaseI = false;
      rapidSpellAsYouType.IgnoreMenuText = "Ignore";
      rapidSpellAsYouType.IgnoreURLsAndEmailAddresses = true;
      rapidSpellAsYouType.IgnoreWordsWithDigits = true;
      rapidSpellAsYouType.IgnoreXML = false;
      rapidSpellAsYouType.IncludeUserDictionaryInSuggestions = false;
      rapidSpellAsYouType.LanguageParser = LanguageType.ENGLISH;
      rapidSpellAsYouType.LookIntoHyphenatedText = true;
      rapidSpellAsYouType.OptionsEnabled = true;
      rapidSpellAsYouType.OptionsFileName = "RapidSpell_UserSettings.xml";
      rapidSpellAsYouType.OptionsStorageLocation = Keyoti.RapidSpell.Options.UserOptions.StorageType.IsolatedStorage;
      rapidSpellAsYouType.RemoveDuplicateWordText = "Remove duplicate word";
      rapidSpellAsYouType.SeparateHyphenWords = false;
      rapidSpellAsYouType.ShowAddMenuOption = true;
      rapidSpellAsYouType.ShowCutCopyPasteMenuOnTextBoxBase = true;
      rapidSpellAsYouType.ShowSuggestionsContextMenu = true;
      rapidSpellAsYouType.ShowSuggestionsWhenTextIsSelected = false;
      rapidSpellAsYouType.SuggestionsMethod = SuggestionsMethodType.HashingSuggestions;
      rapidSpellAsYouType.SuggestSplitWords = true;
      rapidSpellAsYouType.TextBoxBase = null;
      rapidSpellAsYouType.TextComponent = null;
      rapidSpellAsYouType.UnderlineColor = Color.Red;
      rapidSpellAsYouType.UnderlineStyle = UnderlineStyle.Wavy;
      rapidSpellAsYouType.UpdateAllTextBoxes = true;
      rapidSpellAsYouType.UserDictionaryFile = null;
      rapidSpellAsYouType.V2Parser = true;
      rapidSpellAsYouType.WarnDuplicates = true;
      //
      // FormEmailBoxEdit
      //
      AutoScaleDimensions = new SizeF(7F, 15F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(624, 441);
      MinimumSize = new Size(640, 360);
      Name = "FormEmailBoxEdit";
      Text = "Edit Email Box";
      ((System.ComponentModel.ISupportInitialize)bindObject).EndInit();
      ((System.ComponentModel.ISupportInitialize)ewiProvider).EndInit();
      pnlMain.ResumeLayout(false);
      tabs.ResumeLayout(false);
      tabMain.ResumeLayout(false);
      pnlEmailBox.ResumeLayout(false);
      pnlEmailBox.PerformLayout();
      tabTaxonomy.ResumeLayout(false);
      pnlTaxonomy.ResumeLayout(false);
      tabAuthorisation.ResumeLayout(false);
      ResumeLayout(false);
    }

    #endregion

  }
}
