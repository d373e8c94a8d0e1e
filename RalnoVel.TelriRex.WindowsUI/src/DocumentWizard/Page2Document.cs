/*
 * Collects the properties, revision and revision scheme of one document as a step of the document
 * wizard. The constructor wires each control to one of three binding sources, which stay empty
 * until BindUI runs. BindUI then creates or reuses Document, loads its class, builds the
 * class-driven property controls, opens a CSLA edit level and attaches the sources. UnbindUI
 * detaches them and applies that edit. While the page is bound, every change in the document,
 * revision or scheme recomputes the file path and the Next button. The number buttons fill Number
 * or AlternativeNumber by following the last value, following a chosen document or generating from
 * the class format, and may then offer to copy properties from the source document.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Keyoti.RapidSpell;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI.DocumentWizard
{
    /// <summary>
    /// Passes itself to CtlDocumentEdit.SetUpControlsAsync as the ICtlDocumentEdit host, so the
    /// shared builder reaches bindDocument and the collection id through the interface members at
    /// the end of the class.
    /// </summary>
    public class Page2Document : PageBase, ICtlDocumentEdit
    {
        #region Fields

        /// <summary>
        /// False until the first BindUI finishes. It tells a re-entry from the first binding.
        /// </summary>
        private bool m_hasBeenBound;
        /// <summary>
        /// One instance is kept for the page's lifetime and handed to every SetUpControlsAsync
        /// call, together with the flag that says whether to clear it first.
        /// </summary>
        readonly CtlDocumentProperties m_ctlDocumentProperties = new();

        /// <summary>
        /// These three hold format strings with a "{0}" slot. The same strings serve both the
        /// designer's Number buttons and the alternative-number buttons added at run time.
        /// </summary>
        private string m_selectAnExisting0ToFollow;
        private string m_followLast0;
        private string m_generate0;
        /// <summary>
        /// Shows validation errors for document fields. The designer sets its DataSource to
        /// bindDocument, and SetUpControlsAsync also receives it for the controls it builds.
        /// </summary>
        private ErrorProvider epDocument;
        /// <summary>
        /// The designer gives it typeof(Document) so the bindings know the schema. BindUI replaces
        /// that with the live Document instance.
        /// </summary>
        private BindingSource bindDocument;
        /// <summary>
        /// Bound to Document.Revision in BindUI. It feeds the file name and the revision tab's
        /// code, description, date, status and notes.
        /// </summary>
        private BindingSource bindRevision;
        /// <summary>
        /// Reports validation errors for the revision fields through bindRevision, which the
        /// designer sets as its DataSource.
        /// </summary>
        private ErrorProvider epRevision;
        /// <summary>
        /// Checks spelling as the user types. Text controls are registered with it in BindUI, and
        /// it is also passed to the property-control builder.
        /// </summary>
        private RapidSpellAsYouType rapidSpellAsYouType;
        private ToolTip toolTip;
        private TabControl tabs;
        private TabPage tabDocument;
        private Panel pnlDocument;
        private Panel pnlTitles;
        private Panel pnlTitle4;
        private CboRapidSpell cboTitle4;
        private LblLabel lblTitle4;
        private Panel pnlTitle3;
        private CboRapidSpell cboTitle3;
        private LblLabel lblTitle3;
        private Panel pnlTitle2;
        private CboRapidSpell cboTitle2;
        private LblLabel lblTitle2;
        private Panel pnlTitle1;
        private CboRapidSpell cboTitle1;
        private LblLabel lblTitle1;
        private Panel pnlNumber;
        private BtnButton btnFollowLastNumber;
        private BtnButton btnSelectDocumentToFollow;
        /// <summary>
        /// Bound to Document.Number. It sits at X 150 with width 400, and the three number buttons
        /// start at X 550 right after it.
        /// </summary>
        private TxtTextBox txtNumber;
        private LblLabel lblNumber;
        private Panel pnlCategory;
        private Dravidor.Windows.CtlVirtualFolderEdit ctlCategory;
        private LblLabel lblCategory;
        private Panel pnlFolderFileName;
        private CtlDocumentNameFormat ctlFileNameFormat;
        /// <summary>
        /// Read-only. It shows the revision's FileName as recomputed by SetFilePath, so the user
        /// cannot type a name here.
        /// </summary>
        private TxtTextBox txtFileName;
        private LblLabel lblFileName;
        /// <summary>
        /// Its linkValue text is the folder used for the file path. Every change to that text runs
        /// UpdateFilePath.
        /// </summary>
        private Dravidor.Windows.CtlFileFolderBrowser ctlFolder;
        private LblLabel lblFolder;
        private Panel pnlHeader;
        private BtnLightweight btnSelectDocumentClass;
        private TxtTextBox txtDocumentClassName;
        private LblLabel lblClass;
        private LblLabel txtCollection;
        private LblLabel txtOwner;
        private LblLabel txtOwnerType;
        private LblLabel lblCollection;
        private LblLabel lblOwner;
        private LblLabel lblOwnerType;
        /// <summary>
        /// This binding is added in InitializeComponent, unlike the others, and shows the
        /// document's Id read-only.
        /// </summary>
        private TxtTextBox txtId;
        private LblLabel lblId;
        private TabPage tabTagsNotes;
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
        private TabPage tabOperators;
        private Panel pnlOperators;
        private TabPage tabRevision;
        private Panel pnlRevisionNotes;
        private Panel pnlRevisionNotesFill;
        private TxtTextBox txtRevisionNotes;
        private Panel pnlRevisionNotesLeft;
        private LblLabel lblRevisionNotes;
        private Panel pnlRevision;
        private LblLabel lblRevisionCode;
        private CboRapidSpell cboRevisionStatus;
        private TxtTextBox txtRevisionCode;
        private DateTimePicker ctlRevisionDate;
        private LblLabel lblDate;
        private LblLabel lblRevisionStatus;
        private TxtTextBox txtRevisionDescription;
        private LblLabel lblRevDescription;
        private TabPage tabRevisionScheme;
        /// <summary>
        /// Edits Document.RevisionCodeScheme. Its internal bindObject serves as the page's third
        /// binding source.
        /// </summary>
        private CtlDocumentRevisionCodeSchemeEdit ctlRevisionCodeScheme;
        private BtnButton btnGenerateNumber;
        private Panel pnlFolder;
        private Panel pnlFolderLeft;
        private Panel pnlFileName;
        private Panel pnlFileNameLeft;

        #endregion Fields


        /// <summary>
        /// The order here matters. InitializeComponent must create the controls and tooltips before
        /// they are read, and before bindRevisionCodeScheme can reach ctlRevisionCodeScheme.
        /// </summary>
        public Page2Document()
        {
            InitializeComponent();
            // Instruction text that the wizard shows for this page.
            Prompt = StringsCtw.EnterPropertyValues;
            // Read once here, before SetNumberToolTips replaces them. The designer texts keep the
            // "{0}" placeholder, such as "Follow last {0}", so every later string.Format still has
            // a slot for the property's display name.
            m_selectAnExisting0ToFollow = toolTip.GetToolTip(btnSelectDocumentToFollow);
            m_followLast0 = toolTip.GetToolTip(btnFollowLastNumber);
            m_generate0 = toolTip.GetToolTip(btnGenerateNumber);
            // Only bindings and event handlers are set up here. No data source is assigned until
            // BindUI, so the controls hold no document yet.
            SetUpBindings();
        }


        #region Databinding

        /// <summary>
        /// Runs once, from the constructor, so re-entering the page never adds a second copy of any
        /// handler.
        /// </summary>
        private void SetUpBindings()
        {
            // Category is declared on the generic base CategoryBusinessBase<Document>, so its
            // property info is taken from there.
            ctlCategory.Bind(bindDocument, CategoryBusinessBase<DocumentManagement.Document>.CategoryProperty);
            txtDocumentClassName.Bind(bindDocument, DocumentManagement.Document.DocumentClassNameProperty);
            // The file name format belongs to the revision code scheme, not to the document, so it
            // goes through the scheme's binding source.
            ctlFileNameFormat.txtValue.Bind(bindRevisionCodeScheme, DocumentRevisionCodeScheme.FileNameFormatProperty);
            txtNumber.Bind(bindDocument, DocumentManagement.Document.NumberProperty);
            cboTitle1.Bind(bindDocument, DocumentManagement.Document.Title1Property);
            cboTitle2.Bind(bindDocument, DocumentManagement.Document.Title2Property);
            cboTitle3.Bind(bindDocument, DocumentManagement.Document.Title3Property);
            cboTitle4.Bind(bindDocument, DocumentManagement.Document.Title4Property);
            txtNotes.Bind(bindDocument, DocumentManagement.Document.NotesProperty);
            // File name and every revision field go through bindRevision, which BindUI points at
            // Document.Revision.
            txtFileName.Bind(bindRevision, DocumentRevision.FileNameProperty);
            txtRevisionCode.Bind(bindRevision, DocumentRevision.CodeProperty);
            txtRevisionDescription.Bind(bindRevision, DocumentRevision.DescriptionProperty);
            ctlRevisionDate.Bind(bindRevision, DocumentRevision.DateProperty);
            cboRevisionStatus.Bind(bindRevision, DocumentRevision.StatusProperty);
            txtRevisionNotes.Bind(bindRevision, DocumentRevision.NotesProperty);
            // Editing the folder recomputes the document's file path.
            ctlFolder.linkValue.TextChanged += OnFolderTextChanged;
            // All three sources share one handler, so a change in any of them recomputes the file
            // path and refreshes the Next button.
            bindDocument.CurrentItemChanged += OnCurrentItemChanged;
            bindRevision.CurrentItemChanged += OnCurrentItemChanged;
            bindRevisionCodeScheme.CurrentItemChanged += OnCurrentItemChanged;
        }

        #endregion Databinding


        #region Properties

        /// <summary>
        /// Always true for this page.
        /// </summary>
        public override bool IsCommitPage
        {
            get { return true; }
        }

        /// <summary>
        /// Comes from the wizard form. It feeds the header labels, the default folder, the
        /// selection form and every number lookup.
        /// </summary>
        public DocumentCollectionInfo DocumentCollection
        {
            get { return FormDocumentWizard.DocumentCollectionInfo; }
        }

        /// <summary>
        /// Passed with Folder to SetFilePath each time the path is recomputed.
        /// </summary>
        public string FileExtension
        {
            get { return FormDocumentWizard.FileExtension; }
        }

        /// <summary>
        /// If this is null when SetUpDocumentAsync runs, a new document is created. If it is
        /// non-null, as on re-entry, that document is reused and only adjusted to the wizard's
        /// current collection and class.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DocumentManagement.Document Document { get; set; }

        /// <summary>
        /// Runs from BindUI before any control is built. When it returns, Document exists, belongs
        /// to the wizard's collection and class, and DocumentClass is loaded or null.
        /// </summary>
        private async Task SetUpDocumentAsync()
        {
            // loads DocumentClass, blocking subsequent stuff
            Wizard.SetLoadingStatusAndShowProgressSpinner();
            try
            {
                // For a new document, the number starts as the existing document's number. Failing
                // that, it is the file name without its extension, so "A-100.dwg" gives "A-100".
                var newDocument = Document == null;
                if (newDocument)
                {
                    // A new document is created for the wizard's collection, class and application
                    // type. Its number then starts from the existing document or the original
                    // file.
                    Document = DocumentManagement.Document.NewDocument(DocumentCollection,
                        FormDocumentWizard.DocumentClassId, FormDocumentWizard.Application.ApplicationType);
                    if (FormDocumentWizard.ExistingDocument != null)
                        Document.Number = FormDocumentWizard.ExistingDocument.Number;
                    else
                        Document.Number = System.IO.Path.GetFileNameWithoutExtension(FormDocumentWizard.OriginalFilePath);
                }

                // The collection is switched before the class id is set.
                if (Document.DocumentCollectionId != FormDocumentWizard.DocumentCollectionId) Document.ChangeDocumentCollection(FormDocumentWizard.DocumentCollectionInfo);
                // This must be read before the next line overwrites DocumentClassId, or a class
                // change would never be seen.
                var isDifferentClass = Document.DocumentClassId != FormDocumentWizard.DocumentClassId;
                Document.DocumentClassId = FormDocumentWizard.DocumentClassId;
                // Both later steps use this one flag: recopying the scheme and offering to copy
                // properties while auto-following.
                var newDocumentOrIsDifferentClass = newDocument || isDifferentClass;
                // The revision scheme and initial revision code come from the class only for a new
                // document or a changed class. Coming back to this page keeps any scheme edits the
                // user made.
                await TryLoadDocumentClass(newDocumentOrIsDifferentClass);
                // This runs after the class load, so the selected copied values are written last.
                if (FormDocumentWizard.CopyPropertyValueList is { } valueList)
                    valueList.AssignSelectedValues(Document);

                // This call is not awaited. The lookup of the last number and the copy prompt keep
                // running after this method returns, so BindUI goes on to set up the controls
                // while they are in flight.
                var ignored = AutoFollowNumbersAsync(newDocumentOrIsDifferentClass);
            }
            finally
            {
                // Runs even when a step above throws, so the spinner is never left showing by this
                // method.
                Wizard.ClearStatusAndHideProgressSpinner();
            }
        }

        /// <summary>
        /// This is async void, so the caller gets control back at the first await. The rest, from
        /// SetUpDocumentAsync onward, finishes later on the UI thread.
        /// </summary>
        public override async void BindUI()
        {
            base.BindUI();
            // At design time there is no wizard or collection to read, so only the base binding
            // runs.
            if (DesignMode) return;

            // Hidden while the property controls are rebuilt and shown again once they are filled.
            pnlDocument.Visible = false;
            pnlOperators.Visible = false;

            // The header labels are filled from the collection, not bound, so they are set again
            // on each entry.
            txtOwnerType.Text = DocumentCollection.OwnerType.GetFriendlyName();
            txtOwner.Text = DocumentCollection.Owner;
            txtCollection.Text = DocumentCollection.Name.Value;

            // The order matters. SetUpControlsAsync needs the Document, and the tooltips and
            // alternative-number buttons need DocumentClass, and this call sets up both. Passing
            // true clears the earlier property controls before they are rebuilt.
            await SetUpDocumentAsync();
            await SetUpControlsAsync(true);

            pnlDocument.Visible = true;
            pnlOperators.Visible = true;
            // Spell checking is attached only after the controls have been set up.
            rapidSpellAsYouType.AddTextComponents(cboTitle1, cboTitle2, cboTitle3, cboTitle4, txtNotes,
                txtRevisionDescription, cboRevisionStatus, txtRevisionNotes);
            // Uses the folder of the revision's file path, or the collection folder when there is
            // none. Setting linkValue.Text raises OnFolderTextChanged, which recomputes the
            // document's file path.
            var filePath = string.Empty;
            if (Document != null)
                filePath = Document.RevisionFilePath;
            // Example: a revision path "C:\Proj\A-100.dwg" gives the folder "C:\Proj". A path
            // without a folder part gives an empty string, which falls back to the collection
            // folder.
            var folder = string.Empty;
            if (!string.IsNullOrEmpty(filePath))
                folder = System.IO.Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(folder))
                ctlFolder.linkValue.Text = DocumentCollection.FolderPath;
            else
                ctlFolder.linkValue.Text = folder;
            // Opens a CSLA edit level before binding. UnbindUI closes it with ApplyEdit, so each
            // BindUI must be matched by one UnbindUI.
            Document.BeginEdit();
            // The data sources are set only after BeginEdit, so every edit the user makes through
            // the bindings falls inside that edit level.
            bindDocument.DataSource = Document;
            bindRevision.DataSource = Document.Revision;
            // Tags and the revision scheme have their own editors, and each is bound here to the
            // same Document.
            ctlTagsEdit.BindUI(Document);
            ctlRevisionCodeScheme.BindUI(Document.RevisionCodeScheme);
            // Only on re-entry. UnbindUI switched list change events off, so they are turned back
            // on and the bindings reset to show the document's current values.
            if (m_hasBeenBound)
            {
                bindDocument.RaiseListChangedEvents = true;
                bindRevision.RaiseListChangedEvents = true;
                bindRevisionCodeScheme.RaiseListChangedEvents = true;
                bindDocument.ResetBindings(false);
                bindRevision.ResetBindings(false);
                bindRevisionCodeScheme.ResetBindings(false);
            }

            // Set at the end, so the first BindUI never runs the re-entry branch above.
            m_hasBeenBound = true;
        }

        /// <summary>
        /// The wizard must call this before leaving the page. The only ApplyEdit for the BeginEdit
        /// in BindUI is here.
        /// </summary>
        public override void UnbindUI()
        {
            // Events go off before unbinding so the controls do not push values while being
            // detached. The scheme and revision are unbound before the document that owns them.
            // ApplyEdit comes only after all three are unbound.
            bindDocument.RaiseListChangedEvents = false;
            bindRevision.RaiseListChangedEvents = false;
            bindRevisionCodeScheme.RaiseListChangedEvents = false;
            bindRevisionCodeScheme.Unbind(true);
            bindRevision.Unbind(true);
            bindDocument.Unbind(true);
            // Keeps the user's edits in Document. If this ran before the sources were unbound, the
            // bound controls could still write into it afterwards.
            Document.ApplyEdit();
            base.UnbindUI();
        }

        /// <summary>
        /// Null until the first TryLoadDocumentClass call and whenever that lookup finds nothing.
        /// GenerateNumber, the follow features and the tooltips all read it.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DocumentClass DocumentClass { get; private set; }

        /// <summary>
        /// Called with true for a new document, a changed class or a class picked in the dialog.
        /// Otherwise it is called with false, which only reloads DocumentClass.
        /// </summary>
        private async Task TryLoadDocumentClass(bool copyRevisionCodeScheme)
        {
            Wizard.SetLoadingStatusAndShowProgressSpinner();
            try
            {
                // A null class leaves DocumentClass null. The number tools, tooltips and follow
                // features then return early.
                DocumentClass = await CtUIHelper.TryGetCachedDocumentClassAsync(Document.DocumentClassId);
                if (DocumentClass == null) return;
                if (copyRevisionCodeScheme)
                {
                    // This overwrites any scheme edits already made in the Revision scheme tab.
                    Document.RevisionCodeScheme.CopyFrom(DocumentClass.RevisionCodeScheme);
                    // After the scheme is copied, the revision code restarts at the scheme's
                    // initial value.
                    Document.RevisionCode = Document.RevisionCodeScheme.InitialValue;
                }
            }
            finally
            {
                Wizard.ClearStatusAndHideProgressSpinner();
            }
        }

        /// <summary>
        /// Hands the designer's fixed panels, labels and combos to the shared builder, which fills
        /// pnlDocument and pnlOperators from the document's class. The null arguments leave those
        /// optional slots empty.
        /// </summary>
        private async Task SetUpControlsAsync(bool clearCtlDocumentProperties)
        {
            // writes document properties to UI
            Wizard.SetLoadingStatusAndShowProgressSpinner();
            try
            {
                await CtlDocumentEdit.SetUpControlsAsync(this, m_ctlDocumentProperties, clearCtlDocumentProperties, Document,
                    tabDocument, pnlDocument, tabOperators, pnlOperators, 0,
                    pnlHeader, pnlCategory, ctlCategory, null,
                    pnlNumber, lblNumber, null,
                    pnlTitles, pnlTitle1, lblTitle1, cboTitle1, null,
                    pnlTitle2, lblTitle2, cboTitle2, null,
                    pnlTitle3, lblTitle3, cboTitle3, null,
                    pnlTitle4, lblTitle4, cboTitle4, null,
                    ctlTagsEdit, epDocument, toolTip, rapidSpellAsYouType, false, null);
                // Both run after the property controls are built, because the alternative number
                // control is created by the call above.
                SetNumberToolTips();
                SetUpAlternativeNumberButtons();
            }
            finally
            {
                Wizard.ClearStatusAndHideProgressSpinner();
            }
        }


        /// <summary>
        /// With no class or no Number property, the tooltips keep the designer text with its "{0}"
        /// placeholder.
        /// </summary>
        private void SetNumberToolTips()
        {
            // Example: with the Number property's display name "Drawing No.", the follow-last
            // tooltip becomes "Follow last Drawing No.".
            if (DocumentClass == null) return;
            var property = DocumentClass.DocumentProperties.GetProperty(DocumentPropertyTypeEnum.Number);
            if (property == null) return;
            toolTip.SetToolTip(btnSelectDocumentToFollow,
                string.Format(m_selectAnExisting0ToFollow, property.DisplayName));
            toolTip.SetToolTip(btnFollowLastNumber, string.Format(m_followLast0, property.DisplayName));
            toolTip.SetToolTip(btnGenerateNumber, string.Format(m_generate0, property.DisplayName));
        }


        /// <summary>
        /// The added buttons sit right of the combo box, like the designer's number buttons. With a
        /// combo at X 150 and width 400, select-to-follow goes at 550 and follow-last at 550 + 23 =
        /// 573.
        /// </summary>
        private void SetUpAlternativeNumberButtons()
        {
            // Only a dropdown-style control for AlternativeNumber gets the extra buttons. Any
            // other kind of control, or none at all, leaves the row unchanged.
            var ctlProperty = GetCtlDocumentProperty(DocumentPropertyTypeEnum.AlternativeNumber);
            if (ctlProperty == null) return;
            if (ctlProperty is not CtlDocumentPropertyDropDown ctl) return;
            var property = ctl.Property;
            if (property.Type == DocumentPropertyTypeEnum.AlternativeNumber)
            {
                // The new buttons take their position from this combo box, their look and size
                // from the designer's Number buttons, and their tooltips from the same format
                // strings.
                var btnCboCopy = ctl.cboValue;
                var btnAltSelectDocumentToFollow = new BtnButton();
                btnAltSelectDocumentToFollow.IsLightweight = btnSelectDocumentToFollow.IsLightweight;
                btnAltSelectDocumentToFollow.Image = btnSelectDocumentToFollow.Image;
                btnAltSelectDocumentToFollow.Location = new System.Drawing.Point(
                    btnCboCopy.Location.X + btnCboCopy.Width, btnCboCopy.Location.Y);
                btnAltSelectDocumentToFollow.Size = btnSelectDocumentToFollow.Size;
                // Both handlers call the same follow routines as the Number buttons, passing
                // AlternativeNumber.
                btnAltSelectDocumentToFollow.Click += SelectAlternativeNumberToFollow;
                ctl.Controls.Add(btnAltSelectDocumentToFollow);
                toolTip.SetToolTip(btnAltSelectDocumentToFollow,
                    string.Format(m_selectAnExisting0ToFollow, property.DisplayName));

                var btnAltFollowLast = new BtnButton();
                btnAltFollowLast.IsLightweight = btnFollowLastNumber.IsLightweight;
                btnAltFollowLast.Image = btnFollowLastNumber.Image;
                btnAltFollowLast.Location = new System.Drawing.Point(
                    btnCboCopy.Location.X
                    + btnCboCopy.Width
                    + btnAltSelectDocumentToFollow.Width,
                    btnCboCopy.Location.Y);
                btnAltFollowLast.Size = btnFollowLastNumber.Size;
                btnAltFollowLast.Click += FollowLastAlternativeNumber;
                ctl.Controls.Add(btnAltFollowLast);
                toolTip.SetToolTip(btnAltFollowLast,
                    string.Format(m_followLast0, property.DisplayName));
            }
        }

        /// <summary>
        /// Searches only the direct children of pnlDocument and returns the first match. Returns
        /// null when no control has that property type.
        /// </summary>
        private CtlDocumentPropertyBase GetCtlDocumentProperty(DocumentPropertyTypeEnum propertyType)
        {
            // Property controls nested deeper than pnlDocument's direct children are not found.
            // SetUpAlternativeNumberButtons then adds no buttons.
            foreach (Control ctlControl in pnlDocument.Controls)
                if (ctlControl is not CtlDocumentPropertyBase cpCValue)
                    continue;
                else if (cpCValue.Property.Type == propertyType)
                    return cpCValue;
            return null;
        }

        /// <summary>
        /// This lives inside the scheme editor control, so it is only usable after
        /// InitializeComponent has created ctlRevisionCodeScheme.
        /// </summary>
        private BindingSource bindRevisionCodeScheme
        {
            // Resolved on every access, so it always refers to the scheme editor's current binding
            // source.
            get { return ctlRevisionCodeScheme.bindObject; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Folder
        {
            // The folder is read straight from the browser control's text, not from the document.
            get { return ctlFolder.linkValue.Text; }
        }

        private void OnFolderTextChanged(object sender, EventArgs e)
        {
            UpdateFilePath();
        }

        /// <summary>
        /// The null check covers folder or binding changes that arrive before SetUpDocumentAsync
        /// has created Document.
        /// </summary>
        private void UpdateFilePath()
        {
            if (Document != null)
                Document.SetFilePath(Folder, FileExtension);
        }

        /// <summary>
        /// Every change in the document, revision or scheme recomputes the file path. Next is
        /// enabled only while the document is savable.
        /// </summary>
        private void OnCurrentItemChanged(object sender, EventArgs e)
        {
            UpdateFilePath();
            // Next follows IsSavable after every item change, so invalid or unchanged data keeps
            // the wizard from moving on.
            Wizard.NextEnabled = Document.IsSavable;
        }

        #endregion Properties


        #region Event handling

        /// <summary>
        /// Makes the Document tab the visible one.
        /// </summary>
        public void SelectTabDocument()
        {
            tabs.SelectedTab = tabDocument;
        }

        /// <summary>
        /// Wired to the class button next to the class name. It changes only DocumentClassId, and
        /// the class name shown is refreshed through bindDocument.
        /// </summary>
        private async void SelectDocumentClass(object sender, EventArgs e)
        {
            var document = Document;
            if (document == null) return;
            // Nothing changes if the dialog returns nothing or the same class. A different class
            // always recopies its revision scheme.
            var selected = CtUIHelper.SelectDocumentClass(document.DocumentCollectionTypeId, document.DocumentClassId);
            if (selected == null) return;
            if (document.DocumentClassId == selected.Id) return;
            document.DocumentClassId = selected.Id;
            await TryLoadDocumentClass(true);
            // This call is not awaited. The controls are rebuilt after this handler returns.
            var ignored = SetUpControlsAsync(true);
        }

        private void SelectNumberToFollow(object sender, EventArgs e)
        {
            SelectValueToFollow(DocumentPropertyTypeEnum.Number);
        }

        private void SelectAlternativeNumberToFollow(object sender, EventArgs e)
        {
            SelectValueToFollow(DocumentPropertyTypeEnum.AlternativeNumber);
        }

        /// <summary>
        /// The next value comes from the selection form, but the copy prompt names the selected
        /// document's current value.
        /// </summary>
        private void SelectValueToFollow(DocumentPropertyTypeEnum propertyType, bool copyDocumentProperties = true)
        {
            // Cancel, or OK with no document chosen, returns before anything in Document changes.
            var form = new FormDocumentSelect(DocumentCollection);
            if (form.ShowDialog() != DialogResult.OK) return;
            var document = form.Selected;
            if (document == null) return;
            var existingValue = document.GetValueString(propertyType);
            var value = form.GetNextValue(propertyType);
            // The copy prompt below is offered even when SetNextValue rejects an empty value.
            // FollowLastValueAsync does not offer it in that case.
            SetNextValue(propertyType, value);
            if (copyDocumentProperties)
                CopyDocumentProperties(document.Id, existingValue);
        }

        /// <summary>
        /// Only the first follow may offer to copy properties, so the user is asked at most once.
        /// Errors are suppressed here because this runs without a user action.
        /// </summary>
        private async Task AutoFollowNumbersAsync(bool copyDocumentProperties)
        {
            if (DocumentClass == null) return;
            // Each feature is switched on separately by the class. Either one, both or neither may
            // run.
            if (DocumentClass.AutoFollowLastNumber)
            {
                await FollowLastValueAsync(DocumentPropertyTypeEnum.Number, false, copyDocumentProperties);
                copyDocumentProperties = false;
            }

            if (DocumentClass.AutoFollowLastAlternativeNumber)
                await FollowLastValueAsync(DocumentPropertyTypeEnum.AlternativeNumber, false, copyDocumentProperties);
        }

        /// <summary>
        /// Wired to the Number row's follow-last button. The defaults show errors and offer to copy
        /// properties.
        /// </summary>
        private async void FollowLastNumber(object sender, EventArgs e)
        {
            await FollowLastValueAsync(DocumentPropertyTypeEnum.Number);
        }

        private async void FollowLastAlternativeNumber(object sender, EventArgs e)
        {
            await FollowLastValueAsync(DocumentPropertyTypeEnum.AlternativeNumber);
        }

        /// <summary>
        /// A null last value shows an error only when showNextNumberError is set. A last value that
        /// is empty changes nothing and shows nothing.
        /// </summary>
        private async Task FollowLastValueAsync(DocumentPropertyTypeEnum propertyType,
            bool showNextNumberError = true, bool copyDocumentProperties = true)
        {
            // A class that lacks the requested property type makes this a silent no-op, with no
            // spinner and no dialog.
            if (DocumentClass == null) return;
            var property = DocumentClass.DocumentProperties.GetProperty(propertyType);
            if (property == null) return;
            Wizard.SetStatusAndShowProgressSpinner(StringsWin.Loading + " " + property.DisplayName);
            try
            {
                // The last value is looked up for the same collection, class and application type
                // as this document.
                var lastValue = await DocumentManagement.Document.GetLastStringValueAsync(DocumentCollection.Id,
                    Document.DocumentClassId, Document.ApplicationType, propertyType);
                if (lastValue != null)
                {
                    if (!string.IsNullOrEmpty(lastValue.Value))
                    {
                        // Every value of the property in the collection is fetched, whatever the
                        // class, and passed to NumberGenerator with the last value.
                        var values =
                            await DocumentManagement.Document.GetStringValuesAsync(DocumentCollection.Id, propertyType);
                        FormDocumentWizard.Status = string.Empty;
                        // Uses the last value together with all values of this property in the
                        // collection.
                        string nextValue = NumberGenerator.GetNextNumber(lastValue.Value, values);
                        // Properties are offered for copying only when a next value was actually
                        // set.
                        if (SetNextValue(propertyType, nextValue))
                        {
                            if (copyDocumentProperties)
                                CopyDocumentProperties(lastValue.Id, lastValue.Value);
                        }
                    }
                }
                else
                {
                    if (showNextNumberError)
                        ShowNextNumberError(propertyType);
                }
            }
            catch (Exception ex)
            {
                // Failures in the lookups or the copy prompt appear as an error message and do not
                // reach the awaiting caller.
                FormMessage.ShowError(ex);
            }
            finally
            {
                FormDocumentWizard.ClearStatusAndHideProgressSpinner();
            }
        }

        /// <summary>
        /// An empty next value leaves the document unchanged and shows an error. The return value
        /// tells whether the value was set.
        /// </summary>
        private bool SetNextValue(DocumentPropertyTypeEnum propertyType, string nextValue)
        {
            // Only the exact empty string is rejected. A null value is not equal to string.Empty,
            // so it goes on to SetValue.
            if (nextValue != string.Empty)
            {
                Document.SetValue(propertyType, nextValue);
                return true;
            }
            else
            {
                ShowNextNumberError(propertyType);
                return false;
            }
        }

        /// <summary>
        /// Shows an information dialog with the property's display name in both the instruction and
        /// the message.
        /// </summary>
        private void ShowNextNumberError(DocumentPropertyTypeEnum propertyType)
        {
            if (DocumentClass == null) return;
            DocumentClassProperty p = DocumentClass.DocumentProperties.GetProperty(propertyType);
            var name = p.DisplayName;
            var form = new FormMessage();
            form.InstructionText = string.Format(StringsCtw.Next0ErrorInstruction, name);
            form.MessageText = string.Format(StringsCtw.Next0ErrorMessage, name);
            form.IsOKVisible = true;
            form.SetIconInformation();
            form.ShowDialog();
        }

        /// <summary>
        /// Copies only after a Yes answer and an OK in the selection form. Any failure is shown as
        /// a message, not thrown.
        /// </summary>
        private void CopyDocumentProperties(Guid id, string number)
        {
            try
            {
                var response = AskCopyDocumentProperties(number);
                if (response != DialogResult.Yes) return;
                // The full document is loaded again by id so that the selection form can show its
                // property values.
                var document = RalnoVel.TelriRex.DocumentManagement.Document.GetDocument(id);
                if (document == null) return;
                var propertyTypes = new[] { DocumentPropertyTypeEnum.Number };
                var form = new FormDocumentPropertyValueMultiSelect(document, propertyTypes);
                if (form.ShowDialog() == DialogResult.OK)
                    form.ValueList.AssignSelectedValues(Document);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Returns the dialog result as it is. CopyDocumentProperties goes on only for Yes.
        /// </summary>
        private DialogResult AskCopyDocumentProperties(string number)
        {
            var form = new FormMessage();
            form.Caption = StringsCtw.CopyDocumentPropertiesCaption;
            form.InstructionText = string.Format(StringsCtw.CopyDocumentPropertiesInstruction0, number);
            form.IsYesVisible = true;
            form.IsNoVisible = true;
            return form.ShowDialog();
        }

        /// <summary>
        /// Wired to the generate button in the Number row. The number format comes from
        /// DocumentClass, and any exception, including a failed lookup, appears as an error
        /// message.
        /// </summary>
        private async void GenerateNumber(object sender, EventArgs e)
        {
            Wizard.SetStatusAndShowProgressSpinner(StringsCtb.GeneratingNumber);
            try
            {
                // Held in a local so that the value written after the await goes to the document
                // that was current when the click happened.
                var document = Document;
                var existingNumbers =
                    await DocumentManagement.Document.GetStringValuesAsync(DocumentCollection.Id,
                        DocumentPropertyTypeEnum.Number);
                // The number is built from the class number format, the project number, the
                // category and the numbers already in the collection.
                var nextNumber = DocumentClass.NumberFormat.Generate(
                    document.ProjectNumber.Value, document.Category, existingNumbers);
                // Only Number is written. AlternativeNumber and the other properties are left as
                // they are.
                document.Number = nextNumber;
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            finally
            {
                FormDocumentWizard.ClearStatusAndHideProgressSpinner();
            }
        }

        #endregion Event handling

        #region ICtlDocumentEdit interface

        /// <summary>
        /// Gives the property-control builder the wizard's collection id, not the one stored on the
        /// document.
        /// </summary>
        Guid ICtlDocumentEdit.DocumentCollectionId
        {
            get { return FormDocumentWizard.DocumentCollectionId; }
        }

        /// <summary>
        /// Lets the shared builder bind the controls it creates to the same source as the designer
        /// controls.
        /// </summary>
        BindingSource ICtlDocumentEdit.BindDocument
        {
            get { return bindDocument; }
        }

        /// <summary>
        /// The interface member has no effect on this page.
        /// </summary>
        void ICtlDocumentEdit.OnPropertyValueChanged(DocumentPropertyTypeEnum type, bool handleImmediately)
        {
            // does not apply to this control
        }

        #endregion ICtlDocumentEdit interface


        // Required designer variable.
        private System.ComponentModel.IContainer components =null;

        // Clean up any resources being used.

        protected override void Dispose(bool disposing)
        {
            // components holds the error providers, binding sources, tooltip and spell checker
            // created in InitializeComponent. Disposing it releases all of them together.
            if(disposing && components !=null)
            {
                components.Dispose();
            }
            // The base call runs in both cases so that the controls and the page itself are
            // released as well.
            base.Dispose(disposing);
        }

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.epDocument = new System.Windows.Forms.ErrorProvider(this.components);
            this.bindDocument = new System.Windows.Forms.BindingSource(this.components);
            this.txtNumber = new System.Windows.Forms.TxtTextBox();
            this.bindRevision = new System.Windows.Forms.BindingSource(this.components);
            this.epRevision = new System.Windows.Forms.ErrorProvider(this.components);
            this.rapidSpellAsYouType = new Keyoti.RapidSpell.RapidSpellAsYouType(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnFollowLastNumber = new System.Windows.Forms.BtnButton();
            this.btnSelectDocumentToFollow = new System.Windows.Forms.BtnButton();
            this.btnSelectDocumentClass = new System.Windows.Forms.BtnLightweight();
            this.btnGenerateNumber = new System.Windows.Forms.BtnButton();
            this.tabs = new System.Windows.Forms.TabControl();
            this.tabDocument = new System.Windows.Forms.TabPage();
            this.pnlDocument = new System.Windows.Forms.Panel();
            this.pnlTitles = new System.Windows.Forms.Panel();
            this.pnlTitle4 = new System.Windows.Forms.Panel();
            this.cboTitle4 = new CboRapidSpell();
            this.lblTitle4 = new System.Windows.Forms.LblLabel();
            this.pnlTitle3 = new System.Windows.Forms.Panel();
            this.cboTitle3 = new CboRapidSpell();
            this.lblTitle3 = new System.Windows.Forms.LblLabel();
            this.pnlTitle2 = new System.Windows.Forms.Panel();
            this.cboTitle2 = new CboRapidSpell();
            this.lblTitle2 = new System.Windows.Forms.LblLabel();
            this.pnlTitle1 = new System.Windows.Forms.Panel();
            this.cboTitle1 = new CboRapidSpell();
            this.lblTitle1 = new System.Windows.Forms.LblLabel();
            this.pnlNumber = new System.Windows.Forms.Panel();
            this.lblNumber = new System.Windows.Forms.LblLabel();
            this.pnlCategory = new System.Windows.Forms.Panel();
            this.ctlCategory = new Dravidor.Windows.CtlVirtualFolderEdit();
            this.lblCategory = new System.Windows.Forms.LblLabel();
            this.pnlFolderFileName = new System.Windows.Forms.Panel();
            this.ctlFileNameFormat = new CtlDocumentNameFormat();
            this.pnlFileName = new System.Windows.Forms.Panel();
            this.txtFileName = new System.Windows.Forms.TxtTextBox();
            this.pnlFileNameLeft = new System.Windows.Forms.Panel();
            this.lblFileName = new System.Windows.Forms.LblLabel();
            this.pnlFolder = new System.Windows.Forms.Panel();
            this.ctlFolder = new Dravidor.Windows.CtlFileFolderBrowser();
            this.pnlFolderLeft = new System.Windows.Forms.Panel();
            this.lblFolder = new System.Windows.Forms.LblLabel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblClass = new System.Windows.Forms.LblLabel();
            this.txtDocumentClassName = new System.Windows.Forms.TxtTextBox();
            this.txtCollection = new System.Windows.Forms.LblLabel();
            this.txtOwner = new System.Windows.Forms.LblLabel();
            this.txtOwnerType = new System.Windows.Forms.LblLabel();
            this.lblCollection = new System.Windows.Forms.LblLabel();
            this.lblOwner = new System.Windows.Forms.LblLabel();
            this.lblOwnerType = new System.Windows.Forms.LblLabel();
            this.txtId = new System.Windows.Forms.TxtTextBox();
            this.lblId = new System.Windows.Forms.LblLabel();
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
            this.tabOperators = new System.Windows.Forms.TabPage();
            this.pnlOperators = new System.Windows.Forms.Panel();
            this.tabRevision = new System.Windows.Forms.TabPage();
            this.pnlRevisionNotes = new System.Windows.Forms.Panel();
            this.pnlRevisionNotesFill = new System.Windows.Forms.Panel();
            this.txtRevisionNotes = new System.Windows.Forms.TxtTextBox();
            this.pnlRevisionNotesLeft = new System.Windows.Forms.Panel();
            this.lblRevisionNotes = new System.Windows.Forms.LblLabel();
            this.pnlRevision = new System.Windows.Forms.Panel();
            this.lblRevisionCode = new System.Windows.Forms.LblLabel();
            this.cboRevisionStatus = new CboRapidSpell();
            this.txtRevisionCode = new System.Windows.Forms.TxtTextBox();
            this.ctlRevisionDate = new System.Windows.Forms.DateTimePicker();
            this.lblDate = new System.Windows.Forms.LblLabel();
            this.lblRevisionStatus = new System.Windows.Forms.LblLabel();
            this.txtRevisionDescription = new System.Windows.Forms.TxtTextBox();
            this.lblRevDescription = new System.Windows.Forms.LblLabel();
            this.tabRevisionScheme = new System.Windows.Forms.TabPage();
            this.ctlRevisionCodeScheme = new CtlDocumentRevisionCodeSchemeEdit();
            ((System.ComponentModel.ISupportInitialize)(this.epDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindRevision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epRevision)).BeginInit();
            this.tabs.SuspendLayout();
            this.tabDocument.SuspendLayout();
            this.pnlDocument.SuspendLayout();
            this.pnlTitles.SuspendLayout();
            this.pnlTitle4.SuspendLayout();
            this.pnlTitle3.SuspendLayout();
            this.pnlTitle2.SuspendLayout();
            this.pnlTitle1.SuspendLayout();
            this.pnlNumber.SuspendLayout();
            this.pnlCategory.SuspendLayout();
            this.pnlFolderFileName.SuspendLayout();
            this.pnlFileName.SuspendLayout();
            this.pnlFileNameLeft.SuspendLayout();
            this.pnlFolder.SuspendLayout();
            this.pnlFolderLeft.SuspendLayout();
            this.pnlHeader.SuspendLayout();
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
            this.tabOperators.SuspendLayout();
            this.tabRevision.SuspendLayout();
            this.pnlRevisionNotes.SuspendLayout();
            this.pnlRevisionNotesFill.SuspendLayout();
            this.pnlRevisionNotesLeft.SuspendLayout();
            this.pnlRevision.SuspendLayout();
            this.tabRevisionScheme.SuspendLayout();
            this.SuspendLayout();
            // 
            // epDocument
            // 
            this.epDocument.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.epDocument.ContainerControl = this;
            this.epDocument.DataSource = this.bindDocument;
            this.bindDocument.DataSource = typeof(RalnoVel.TelriRex.DocumentManagement.Document);
            // 
            // txtNumber
            // 
            this.txtNumber.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.epDocument.SetIconPadding(this.txtNumber, 69);
            this.txtNumber.Location = new System.Drawing.Point(150, 3);
            this.txtNumber.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtNumber.MaxLength = 100;
            this.txtNumber.Multiline = true;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(400, 38);
            this.txtNumber.SuppressNewLine = true;
            this.txtNumber.TabIndex = 1;
            // 
            // bindRevision
            // 
            this.bindRevision.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentRevision);
            // 
            // epRevision
            // 
            this.epRevision.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.epRevision.ContainerControl = this;
            this.epRevision.DataSource = this.bindRevision;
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
            this.rapidSpellAsYouType.OptionsStorageLocation = Keyoti.RapidSpell.Options.UserOptions.StorageType.IsolatedStorage;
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
            // btnFollowLastNumber
            // 
            this.btnFollowLastNumber.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
            this.btnFollowLastNumber.IsLightweight = true;
            this.btnFollowLastNumber.Location = new System.Drawing.Point(573, 3);
            this.btnFollowLastNumber.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnFollowLastNumber.Name = "btnFollowLastNumber";
            this.btnFollowLastNumber.Size = new System.Drawing.Size(23, 23);
            this.btnFollowLastNumber.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnFollowLastNumber, "Follow last {0}");
            this.btnFollowLastNumber.Click += new System.EventHandler(this.FollowLastNumber);
            // 
            // btnSelectDocumentToFollow
            // 
            this.btnSelectDocumentToFollow.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Number16;
            this.btnSelectDocumentToFollow.IsLightweight = true;
            this.btnSelectDocumentToFollow.Location = new System.Drawing.Point(550, 3);
            this.btnSelectDocumentToFollow.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnSelectDocumentToFollow.Name = "btnSelectDocumentToFollow";
            this.btnSelectDocumentToFollow.Size = new System.Drawing.Size(23, 23);
            this.btnSelectDocumentToFollow.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnSelectDocumentToFollow, "Select an existing {0} to follow...");
            this.btnSelectDocumentToFollow.Click += new System.EventHandler(this.SelectNumberToFollow);
            // 
            // btnSelectDocumentClass
            // 
            this.btnSelectDocumentClass.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
            this.btnSelectDocumentClass.IsLightweight = true;
            this.btnSelectDocumentClass.Location = new System.Drawing.Point(550, 94);
            this.btnSelectDocumentClass.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnSelectDocumentClass.Name = "btnSelectDocumentClass";
            this.btnSelectDocumentClass.Size = new System.Drawing.Size(23, 23);
            this.btnSelectDocumentClass.TabIndex = 10;
            this.toolTip.SetToolTip(this.btnSelectDocumentClass, "Select document class...");
            this.btnSelectDocumentClass.Click += new System.EventHandler(this.SelectDocumentClass);
            // 
            // btnGenerateNumber
            // 
            this.btnGenerateNumber.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Code16;
            this.btnGenerateNumber.IsLightweight = true;
            this.btnGenerateNumber.Location = new System.Drawing.Point(596, 3);
            this.btnGenerateNumber.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnGenerateNumber.Name = "btnGenerateNumber";
            this.btnGenerateNumber.Size = new System.Drawing.Size(23, 23);
            this.btnGenerateNumber.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnGenerateNumber, "Generate {0} using document class number format");
            this.btnGenerateNumber.Click += new System.EventHandler(this.GenerateNumber);
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabDocument);
            this.tabs.Controls.Add(this.tabTagsNotes);
            this.tabs.Controls.Add(this.tabOperators);
            this.tabs.Controls.Add(this.tabRevision);
            this.tabs.Controls.Add(this.tabRevisionScheme);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(0, 0);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(800, 520);
            this.tabs.TabIndex = 1;
            // 
            // tabDocument
            // 
            this.tabDocument.Controls.Add(this.pnlDocument);
            this.tabDocument.Location = new System.Drawing.Point(4, 24);
            this.tabDocument.Name = "tabDocument";
            this.tabDocument.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabDocument.Size = new System.Drawing.Size(792, 492);
            this.tabDocument.TabIndex = 0;
            this.tabDocument.Text = "Document";
            this.tabDocument.UseVisualStyleBackColor = true;
            // 
            // pnlDocument
            // 
            this.pnlDocument.AutoScroll = true;
            this.pnlDocument.Controls.Add(this.pnlTitles);
            this.pnlDocument.Controls.Add(this.pnlNumber);
            this.pnlDocument.Controls.Add(this.pnlCategory);
            this.pnlDocument.Controls.Add(this.pnlFolderFileName);
            this.pnlDocument.Controls.Add(this.pnlHeader);
            this.pnlDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocument.Location = new System.Drawing.Point(0, 2);
            this.pnlDocument.Name = "pnlDocument";
            this.pnlDocument.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlDocument.Size = new System.Drawing.Size(790, 489);
            this.pnlDocument.TabIndex = 0;
            // 
            // pnlTitles
            // 
            this.pnlTitles.Controls.Add(this.pnlTitle4);
            this.pnlTitles.Controls.Add(this.pnlTitle3);
            this.pnlTitles.Controls.Add(this.pnlTitle2);
            this.pnlTitles.Controls.Add(this.pnlTitle1);
            this.pnlTitles.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitles.Location = new System.Drawing.Point(0, 367);
            this.pnlTitles.Name = "pnlTitles";
            this.pnlTitles.Size = new System.Drawing.Size(790, 116);
            this.pnlTitles.TabIndex = 4;
            // 
            // pnlTitle4
            // 
            this.pnlTitle4.Controls.Add(this.cboTitle4);
            this.pnlTitle4.Controls.Add(this.lblTitle4);
            this.pnlTitle4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle4.Location = new System.Drawing.Point(0, 87);
            this.pnlTitle4.Name = "pnlTitle4";
            this.pnlTitle4.Size = new System.Drawing.Size(790, 29);
            this.pnlTitle4.TabIndex = 3;
            // 
            // cboTitle4
            // 
            this.cboTitle4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboTitle4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboTitle4.FormattingEnabled = true;
            this.cboTitle4.Location = new System.Drawing.Point(150, 3);
            this.cboTitle4.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboTitle4.MaxLength = 255;
            this.cboTitle4.Name = "cboTitle4";
            this.cboTitle4.Size = new System.Drawing.Size(400, 23);
            this.cboTitle4.TabIndex = 1;
            // 
            // lblTitle4
            // 
            this.lblTitle4.AutoSize = true;
            this.lblTitle4.Location = new System.Drawing.Point(3, 6);
            this.lblTitle4.Name = "lblTitle4";
            this.lblTitle4.Size = new System.Drawing.Size(42, 15);
            this.lblTitle4.TabIndex = 0;
            this.lblTitle4.Text = "Title 4:";
            // 
            // pnlTitle3
            // 
            this.pnlTitle3.Controls.Add(this.cboTitle3);
            this.pnlTitle3.Controls.Add(this.lblTitle3);
            this.pnlTitle3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle3.Location = new System.Drawing.Point(0, 58);
            this.pnlTitle3.Name = "pnlTitle3";
            this.pnlTitle3.Size = new System.Drawing.Size(790, 29);
            this.pnlTitle3.TabIndex = 2;
            // 
            // cboTitle3
            // 
            this.cboTitle3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboTitle3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboTitle3.FormattingEnabled = true;
            this.cboTitle3.Location = new System.Drawing.Point(150, 3);
            this.cboTitle3.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboTitle3.MaxLength = 255;
            this.cboTitle3.Name = "cboTitle3";
            this.cboTitle3.Size = new System.Drawing.Size(400, 23);
            this.cboTitle3.TabIndex = 1;
            // 
            // lblTitle3
            // 
            this.lblTitle3.AutoSize = true;
            this.lblTitle3.Location = new System.Drawing.Point(3, 6);
            this.lblTitle3.Name = "lblTitle3";
            this.lblTitle3.Size = new System.Drawing.Size(42, 15);
            this.lblTitle3.TabIndex = 0;
            this.lblTitle3.Text = "Title 3:";
            // 
            // pnlTitle2
            // 
            this.pnlTitle2.Controls.Add(this.cboTitle2);
            this.pnlTitle2.Controls.Add(this.lblTitle2);
            this.pnlTitle2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle2.Location = new System.Drawing.Point(0, 29);
            this.pnlTitle2.Name = "pnlTitle2";
            this.pnlTitle2.Size = new System.Drawing.Size(790, 29);
            this.pnlTitle2.TabIndex = 1;
            // 
            // cboTitle2
            // 
            this.cboTitle2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboTitle2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboTitle2.FormattingEnabled = true;
            this.cboTitle2.Location = new System.Drawing.Point(150, 3);
            this.cboTitle2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboTitle2.MaxLength = 255;
            this.cboTitle2.Name = "cboTitle2";
            this.cboTitle2.Size = new System.Drawing.Size(400, 23);
            this.cboTitle2.TabIndex = 1;
            // 
            // lblTitle2
            // 
            this.lblTitle2.AutoSize = true;
            this.lblTitle2.Location = new System.Drawing.Point(3, 6);
            this.lblTitle2.Name = "lblTitle2";
            this.lblTitle2.Size = new System.Drawing.Size(42, 15);
            this.lblTitle2.TabIndex = 0;
            this.lblTitle2.Text = "Title 2:";
            // 
            // pnlTitle1
            // 
            this.pnlTitle1.Controls.Add(this.cboTitle1);
            this.pnlTitle1.Controls.Add(this.lblTitle1);
            this.pnlTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle1.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle1.Name = "pnlTitle1";
            this.pnlTitle1.Size = new System.Drawing.Size(790, 29);
            this.pnlTitle1.TabIndex = 0;
            // 
            // cboTitle1
            // 
            this.cboTitle1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboTitle1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboTitle1.FormattingEnabled = true;
            this.cboTitle1.Location = new System.Drawing.Point(150, 3);
            this.cboTitle1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboTitle1.MaxLength = 255;
            this.cboTitle1.Name = "cboTitle1";
            this.cboTitle1.Size = new System.Drawing.Size(400, 23);
            this.cboTitle1.TabIndex = 1;
            // 
            // lblTitle1
            // 
            this.lblTitle1.AutoSize = true;
            this.lblTitle1.Location = new System.Drawing.Point(3, 6);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Size = new System.Drawing.Size(42, 15);
            this.lblTitle1.TabIndex = 0;
            this.lblTitle1.Text = "Title 1:";
            // 
            // pnlNumber
            // 
            this.pnlNumber.Controls.Add(this.btnGenerateNumber);
            this.pnlNumber.Controls.Add(this.btnFollowLastNumber);
            this.pnlNumber.Controls.Add(this.btnSelectDocumentToFollow);
            this.pnlNumber.Controls.Add(this.txtNumber);
            this.pnlNumber.Controls.Add(this.lblNumber);
            this.pnlNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNumber.Location = new System.Drawing.Point(0, 323);
            this.pnlNumber.Name = "pnlNumber";
            this.pnlNumber.Size = new System.Drawing.Size(790, 44);
            this.pnlNumber.TabIndex = 3;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblNumber.Location = new System.Drawing.Point(3, 4);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(115, 15);
            this.lblNumber.TabIndex = 0;
            this.lblNumber.Text = "Number (required):";
            // 
            // pnlCategory
            // 
            this.pnlCategory.Controls.Add(this.ctlCategory);
            this.pnlCategory.Controls.Add(this.lblCategory);
            this.pnlCategory.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCategory.Location = new System.Drawing.Point(0, 240);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Size = new System.Drawing.Size(790, 83);
            this.pnlCategory.TabIndex = 2;
            // 
            // ctlCategory
            // 
            this.ctlCategory.Location = new System.Drawing.Point(150, 3);
            this.ctlCategory.Name = "ctlCategory";
            this.ctlCategory.Size = new System.Drawing.Size(439, 77);
            this.ctlCategory.TabIndex = 1;
            this.ctlCategory.Value = "";
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(3, 6);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(58, 15);
            this.lblCategory.TabIndex = 0;
            this.lblCategory.Text = "Category:";
            // 
            // pnlFolderFileName
            // 
            this.pnlFolderFileName.Controls.Add(this.ctlFileNameFormat);
            this.pnlFolderFileName.Controls.Add(this.pnlFileName);
            this.pnlFolderFileName.Controls.Add(this.pnlFolder);
            this.pnlFolderFileName.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFolderFileName.Location = new System.Drawing.Point(0, 123);
            this.pnlFolderFileName.Name = "pnlFolderFileName";
            this.pnlFolderFileName.Size = new System.Drawing.Size(790, 117);
            this.pnlFolderFileName.TabIndex = 1;
            // 
            // ctlFileNameFormat
            // 
            this.ctlFileNameFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlFileNameFormat.DocumentNameFormatWidth = RalnoVel.TelriRex.WindowsUI.DocumentNameFormatWidth.Width400;
            this.ctlFileNameFormat.Location = new System.Drawing.Point(0, 88);
            this.ctlFileNameFormat.Name = "ctlFileNameFormat";
            this.ctlFileNameFormat.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ctlFileNameFormat.Size = new System.Drawing.Size(790, 29);
            this.ctlFileNameFormat.TabIndex = 4;
            // 
            // pnlFileName
            // 
            this.pnlFileName.Controls.Add(this.txtFileName);
            this.pnlFileName.Controls.Add(this.pnlFileNameLeft);
            this.pnlFileName.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFileName.Location = new System.Drawing.Point(0, 44);
            this.pnlFileName.Name = "pnlFileName";
            this.pnlFileName.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pnlFileName.Size = new System.Drawing.Size(790, 44);
            this.pnlFileName.TabIndex = 2;
            // 
            // txtFileName
            // 
            this.txtFileName.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtFileName.Location = new System.Drawing.Point(150, 3);
            this.txtFileName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtFileName.MaxLength = 100;
            this.txtFileName.Multiline = true;
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new System.Drawing.Size(400, 38);
            this.txtFileName.TabIndex = 1;
            // 
            // pnlFileNameLeft
            // 
            this.pnlFileNameLeft.Controls.Add(this.lblFileName);
            this.pnlFileNameLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFileNameLeft.Location = new System.Drawing.Point(0, 3);
            this.pnlFileNameLeft.Name = "pnlFileNameLeft";
            this.pnlFileNameLeft.Size = new System.Drawing.Size(150, 38);
            this.pnlFileNameLeft.TabIndex = 0;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(3, 3);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(86, 15);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "New file name:";
            // 
            // pnlFolder
            // 
            this.pnlFolder.Controls.Add(this.ctlFolder);
            this.pnlFolder.Controls.Add(this.pnlFolderLeft);
            this.pnlFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFolder.Location = new System.Drawing.Point(0, 0);
            this.pnlFolder.Name = "pnlFolder";
            this.pnlFolder.Size = new System.Drawing.Size(790, 44);
            this.pnlFolder.TabIndex = 5;
            // 
            // ctlFolder
            // 
            this.ctlFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlFolder.ErrorProvider = null;
            this.ctlFolder.Location = new System.Drawing.Point(150, 0);
            this.ctlFolder.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.ctlFolder.Name = "ctlFolder";
            this.ctlFolder.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ctlFolder.Size = new System.Drawing.Size(640, 44);
            this.ctlFolder.TabIndex = 1;
            this.ctlFolder.Type = Dravidor.Windows.CtlFileFolderBrowser.FileFolderBrowserType.Folder;
            // 
            // pnlFolderLeft
            // 
            this.pnlFolderLeft.Controls.Add(this.lblFolder);
            this.pnlFolderLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFolderLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlFolderLeft.Name = "pnlFolderLeft";
            this.pnlFolderLeft.Size = new System.Drawing.Size(150, 44);
            this.pnlFolderLeft.TabIndex = 0;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(3, 6);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(43, 15);
            this.lblFolder.TabIndex = 0;
            this.lblFolder.Text = "Folder:";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblClass);
            this.pnlHeader.Controls.Add(this.txtDocumentClassName);
            this.pnlHeader.Controls.Add(this.btnSelectDocumentClass);
            this.pnlHeader.Controls.Add(this.txtCollection);
            this.pnlHeader.Controls.Add(this.txtOwner);
            this.pnlHeader.Controls.Add(this.txtOwnerType);
            this.pnlHeader.Controls.Add(this.lblCollection);
            this.pnlHeader.Controls.Add(this.lblOwner);
            this.pnlHeader.Controls.Add(this.lblOwnerType);
            this.pnlHeader.Controls.Add(this.txtId);
            this.pnlHeader.Controls.Add(this.lblId);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 3);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(790, 120);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblClass
            // 
            this.lblClass.AutoSize = true;
            this.lblClass.Location = new System.Drawing.Point(3, 97);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(37, 15);
            this.lblClass.TabIndex = 8;
            this.lblClass.Text = "Class:";
            // 
            // txtDocumentClassName
            // 
            this.txtDocumentClassName.Location = new System.Drawing.Point(150, 94);
            this.txtDocumentClassName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtDocumentClassName.Name = "txtDocumentClassName";
            this.txtDocumentClassName.ReadOnly = true;
            this.txtDocumentClassName.Size = new System.Drawing.Size(400, 23);
            this.txtDocumentClassName.TabIndex = 9;
            this.txtDocumentClassName.TabStop = false;
            // 
            // txtCollection
            // 
            this.txtCollection.AutoSize = true;
            this.txtCollection.Location = new System.Drawing.Point(147, 73);
            this.txtCollection.Margin = new System.Windows.Forms.Padding(3);
            this.txtCollection.Name = "txtCollection";
            this.txtCollection.Size = new System.Drawing.Size(69, 15);
            this.txtCollection.TabIndex = 7;
            this.txtCollection.Text = "(Collection)";
            // 
            // txtOwner
            // 
            this.txtOwner.AutoSize = true;
            this.txtOwner.Location = new System.Drawing.Point(147, 52);
            this.txtOwner.Margin = new System.Windows.Forms.Padding(3);
            this.txtOwner.Name = "txtOwner";
            this.txtOwner.Size = new System.Drawing.Size(50, 15);
            this.txtOwner.TabIndex = 5;
            this.txtOwner.Text = "(Owner)";
            // 
            // txtOwnerType
            // 
            this.txtOwnerType.AutoSize = true;
            this.txtOwnerType.Location = new System.Drawing.Point(147, 31);
            this.txtOwnerType.Margin = new System.Windows.Forms.Padding(3);
            this.txtOwnerType.Name = "txtOwnerType";
            this.txtOwnerType.Size = new System.Drawing.Size(76, 15);
            this.txtOwnerType.TabIndex = 3;
            this.txtOwnerType.Text = "(Owner type)";
            // 
            // lblCollection
            // 
            this.lblCollection.AutoSize = true;
            this.lblCollection.Location = new System.Drawing.Point(3, 73);
            this.lblCollection.Margin = new System.Windows.Forms.Padding(3);
            this.lblCollection.Name = "lblCollection";
            this.lblCollection.Size = new System.Drawing.Size(64, 15);
            this.lblCollection.TabIndex = 6;
            this.lblCollection.Text = "Collection:";
            // 
            // lblOwner
            // 
            this.lblOwner.AutoSize = true;
            this.lblOwner.Location = new System.Drawing.Point(3, 52);
            this.lblOwner.Margin = new System.Windows.Forms.Padding(3);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(45, 15);
            this.lblOwner.TabIndex = 4;
            this.lblOwner.Text = "Owner:";
            // 
            // lblOwnerType
            // 
            this.lblOwnerType.AutoSize = true;
            this.lblOwnerType.Location = new System.Drawing.Point(3, 31);
            this.lblOwnerType.Margin = new System.Windows.Forms.Padding(3);
            this.lblOwnerType.Name = "lblOwnerType";
            this.lblOwnerType.Size = new System.Drawing.Size(71, 15);
            this.lblOwnerType.TabIndex = 2;
            this.lblOwnerType.Text = "Owner type:";
            // 
            // txtId
            // 
            this.txtId.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindDocument, "Id", true));
            this.txtId.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtId.Location = new System.Drawing.Point(150, 3);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(400, 22);
            this.txtId.TabIndex = 1;
            this.txtId.TabStop = false;
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(3, 5);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(20, 15);
            this.lblId.TabIndex = 0;
            this.lblId.Text = "Id:";
            // 
            // tabTagsNotes
            // 
            this.tabTagsNotes.Controls.Add(this.splitTagsNotes);
            this.tabTagsNotes.Location = new System.Drawing.Point(4, 24);
            this.tabTagsNotes.Name = "tabTagsNotes";
            this.tabTagsNotes.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabTagsNotes.Size = new System.Drawing.Size(792, 492);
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
            this.splitTagsNotes.Size = new System.Drawing.Size(790, 489);
            this.splitTagsNotes.SplitterDistance = 237;
            this.splitTagsNotes.TabIndex = 1;
            // 
            // pnlTags
            // 
            this.pnlTags.Controls.Add(this.pnlTagsFill);
            this.pnlTags.Controls.Add(this.pnlTagsTop);
            this.pnlTags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTags.Location = new System.Drawing.Point(0, 0);
            this.pnlTags.Name = "pnlTags";
            this.pnlTags.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.pnlTags.Size = new System.Drawing.Size(236, 489);
            this.pnlTags.TabIndex = 0;
            // 
            // pnlTagsFill
            // 
            this.pnlTagsFill.Controls.Add(this.ctlTagsEdit);
            this.pnlTagsFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTagsFill.Location = new System.Drawing.Point(0, 29);
            this.pnlTagsFill.Name = "pnlTagsFill";
            this.pnlTagsFill.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.pnlTagsFill.Size = new System.Drawing.Size(236, 454);
            this.pnlTagsFill.TabIndex = 1;
            // 
            // ctlTagsEdit
            // 
            this.ctlTagsEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlTagsEdit.Location = new System.Drawing.Point(6, 0);
            this.ctlTagsEdit.Name = "ctlTagsEdit";
            this.ctlTagsEdit.Size = new System.Drawing.Size(230, 454);
            this.ctlTagsEdit.TabIndex = 1;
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
            this.lblTags.Size = new System.Drawing.Size(40, 21);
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
            this.pnlNotes.Size = new System.Drawing.Size(548, 489);
            this.pnlNotes.TabIndex = 0;
            // 
            // pnlNotesFill
            // 
            this.pnlNotesFill.Controls.Add(this.txtNotes);
            this.pnlNotesFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotesFill.Location = new System.Drawing.Point(0, 29);
            this.pnlNotesFill.Name = "pnlNotesFill";
            this.pnlNotesFill.Size = new System.Drawing.Size(542, 454);
            this.pnlNotesFill.TabIndex = 1;
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtNotes.Location = new System.Drawing.Point(0, 0);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(542, 454);
            this.txtNotes.TabIndex = 1;
            // 
            // pnlNotesTop
            // 
            this.pnlNotesTop.Controls.Add(this.lblNotes);
            this.pnlNotesTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNotesTop.Location = new System.Drawing.Point(0, 0);
            this.pnlNotesTop.Name = "pnlNotesTop";
            this.pnlNotesTop.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pnlNotesTop.Size = new System.Drawing.Size(542, 29);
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
            // tabOperators
            // 
            this.tabOperators.AutoScroll = true;
            this.tabOperators.Controls.Add(this.pnlOperators);
            this.tabOperators.Location = new System.Drawing.Point(4, 24);
            this.tabOperators.Name = "tabOperators";
            this.tabOperators.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabOperators.Size = new System.Drawing.Size(792, 492);
            this.tabOperators.TabIndex = 2;
            this.tabOperators.Text = "Operators";
            this.tabOperators.UseVisualStyleBackColor = true;
            // 
            // pnlOperators
            // 
            this.pnlOperators.AutoScroll = true;
            this.pnlOperators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOperators.Location = new System.Drawing.Point(0, 2);
            this.pnlOperators.Name = "pnlOperators";
            this.pnlOperators.Size = new System.Drawing.Size(790, 489);
            this.pnlOperators.TabIndex = 0;
            // 
            // tabRevision
            // 
            this.tabRevision.Controls.Add(this.pnlRevisionNotes);
            this.tabRevision.Controls.Add(this.pnlRevision);
            this.tabRevision.Location = new System.Drawing.Point(4, 24);
            this.tabRevision.Name = "tabRevision";
            this.tabRevision.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabRevision.Size = new System.Drawing.Size(792, 492);
            this.tabRevision.TabIndex = 4;
            this.tabRevision.Text = "Revision";
            this.tabRevision.UseVisualStyleBackColor = true;
            // 
            // pnlRevisionNotes
            // 
            this.pnlRevisionNotes.Controls.Add(this.pnlRevisionNotesFill);
            this.pnlRevisionNotes.Controls.Add(this.pnlRevisionNotesLeft);
            this.pnlRevisionNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRevisionNotes.Location = new System.Drawing.Point(0, 121);
            this.pnlRevisionNotes.Name = "pnlRevisionNotes";
            this.pnlRevisionNotes.Size = new System.Drawing.Size(790, 370);
            this.pnlRevisionNotes.TabIndex = 1;
            // 
            // pnlRevisionNotesFill
            // 
            this.pnlRevisionNotesFill.Controls.Add(this.txtRevisionNotes);
            this.pnlRevisionNotesFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRevisionNotesFill.Location = new System.Drawing.Point(150, 0);
            this.pnlRevisionNotesFill.Name = "pnlRevisionNotesFill";
            this.pnlRevisionNotesFill.Padding = new System.Windows.Forms.Padding(0, 3, 0, 6);
            this.pnlRevisionNotesFill.Size = new System.Drawing.Size(640, 370);
            this.pnlRevisionNotesFill.TabIndex = 1;
            // 
            // txtRevisionNotes
            // 
            this.txtRevisionNotes.AcceptsReturn = true;
            this.txtRevisionNotes.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtRevisionNotes.Location = new System.Drawing.Point(0, 3);
            this.txtRevisionNotes.Multiline = true;
            this.txtRevisionNotes.Name = "txtRevisionNotes";
            this.txtRevisionNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRevisionNotes.Size = new System.Drawing.Size(400, 361);
            this.txtRevisionNotes.TabIndex = 0;
            // 
            // pnlRevisionNotesLeft
            // 
            this.pnlRevisionNotesLeft.Controls.Add(this.lblRevisionNotes);
            this.pnlRevisionNotesLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlRevisionNotesLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlRevisionNotesLeft.Name = "pnlRevisionNotesLeft";
            this.pnlRevisionNotesLeft.Size = new System.Drawing.Size(150, 370);
            this.pnlRevisionNotesLeft.TabIndex = 0;
            // 
            // lblRevisionNotes
            // 
            this.lblRevisionNotes.AutoSize = true;
            this.lblRevisionNotes.Location = new System.Drawing.Point(3, 6);
            this.lblRevisionNotes.Name = "lblRevisionNotes";
            this.lblRevisionNotes.Size = new System.Drawing.Size(41, 15);
            this.lblRevisionNotes.TabIndex = 0;
            this.lblRevisionNotes.Text = "Notes:";
            // 
            // pnlRevision
            // 
            this.pnlRevision.Controls.Add(this.lblRevisionCode);
            this.pnlRevision.Controls.Add(this.cboRevisionStatus);
            this.pnlRevision.Controls.Add(this.txtRevisionCode);
            this.pnlRevision.Controls.Add(this.ctlRevisionDate);
            this.pnlRevision.Controls.Add(this.lblDate);
            this.pnlRevision.Controls.Add(this.lblRevisionStatus);
            this.pnlRevision.Controls.Add(this.txtRevisionDescription);
            this.pnlRevision.Controls.Add(this.lblRevDescription);
            this.pnlRevision.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRevision.Location = new System.Drawing.Point(0, 2);
            this.pnlRevision.Name = "pnlRevision";
            this.pnlRevision.Size = new System.Drawing.Size(790, 119);
            this.pnlRevision.TabIndex = 0;
            // 
            // lblRevisionCode
            // 
            this.lblRevisionCode.AutoSize = true;
            this.lblRevisionCode.Location = new System.Drawing.Point(3, 9);
            this.lblRevisionCode.Name = "lblRevisionCode";
            this.lblRevisionCode.Size = new System.Drawing.Size(83, 15);
            this.lblRevisionCode.TabIndex = 0;
            this.lblRevisionCode.Text = "Revision code:";
            // 
            // cboRevisionStatus
            // 
            this.cboRevisionStatus.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboRevisionStatus.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboRevisionStatus.FormattingEnabled = true;
            this.cboRevisionStatus.Location = new System.Drawing.Point(150, 93);
            this.cboRevisionStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboRevisionStatus.MaxLength = 255;
            this.cboRevisionStatus.Name = "cboRevisionStatus";
            this.cboRevisionStatus.Size = new System.Drawing.Size(230, 23);
            this.cboRevisionStatus.TabIndex = 7;
            // 
            // txtRevisionCode
            // 
            this.txtRevisionCode.Location = new System.Drawing.Point(150, 6);
            this.txtRevisionCode.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtRevisionCode.MaxLength = 50;
            this.txtRevisionCode.Name = "txtRevisionCode";
            this.txtRevisionCode.Size = new System.Drawing.Size(230, 23);
            this.txtRevisionCode.TabIndex = 1;
            // 
            // ctlRevisionDate
            // 
            this.ctlRevisionDate.Location = new System.Drawing.Point(150, 64);
            this.ctlRevisionDate.Name = "ctlRevisionDate";
            this.ctlRevisionDate.Size = new System.Drawing.Size(230, 23);
            this.ctlRevisionDate.TabIndex = 5;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(3, 70);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(34, 15);
            this.lblDate.TabIndex = 4;
            this.lblDate.Text = "Date:";
            // 
            // lblRevisionStatus
            // 
            this.lblRevisionStatus.AutoSize = true;
            this.lblRevisionStatus.Location = new System.Drawing.Point(3, 96);
            this.lblRevisionStatus.Name = "lblRevisionStatus";
            this.lblRevisionStatus.Size = new System.Drawing.Size(42, 15);
            this.lblRevisionStatus.TabIndex = 6;
            this.lblRevisionStatus.Text = "Status:";
            // 
            // txtRevisionDescription
            // 
            this.txtRevisionDescription.Location = new System.Drawing.Point(150, 35);
            this.txtRevisionDescription.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtRevisionDescription.MaxLength = 255;
            this.txtRevisionDescription.Name = "txtRevisionDescription";
            this.txtRevisionDescription.Size = new System.Drawing.Size(400, 23);
            this.txtRevisionDescription.TabIndex = 3;
            // 
            // lblRevDescription
            // 
            this.lblRevDescription.AutoSize = true;
            this.lblRevDescription.Location = new System.Drawing.Point(3, 38);
            this.lblRevDescription.Name = "lblRevDescription";
            this.lblRevDescription.Size = new System.Drawing.Size(70, 15);
            this.lblRevDescription.TabIndex = 2;
            this.lblRevDescription.Text = "Description:";
            // 
            // tabRevisionScheme
            // 
            this.tabRevisionScheme.AutoScroll = true;
            this.tabRevisionScheme.Controls.Add(this.ctlRevisionCodeScheme);
            this.tabRevisionScheme.Location = new System.Drawing.Point(4, 24);
            this.tabRevisionScheme.Name = "tabRevisionScheme";
            this.tabRevisionScheme.Padding = new System.Windows.Forms.Padding(0, 5, 2, 1);
            this.tabRevisionScheme.Size = new System.Drawing.Size(792, 492);
            this.tabRevisionScheme.TabIndex = 3;
            this.tabRevisionScheme.Text = "Revision scheme";
            this.tabRevisionScheme.UseVisualStyleBackColor = true;
            // 
            // ctlRevisionCodeScheme
            // 
            this.ctlRevisionCodeScheme.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlRevisionCodeScheme.Location = new System.Drawing.Point(0, 5);
            this.ctlRevisionCodeScheme.Name = "ctlRevisionCodeScheme";
            this.ctlRevisionCodeScheme.Size = new System.Drawing.Size(773, 1016);
            this.ctlRevisionCodeScheme.TabIndex = 0;
            // 
            // Page2Document
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabs);
            this.Name = "Page2Document";
            this.Size = new System.Drawing.Size(800, 520);
            ((System.ComponentModel.ISupportInitialize)(this.epDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindRevision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epRevision)).EndInit();
            this.tabs.ResumeLayout(false);
            this.tabDocument.ResumeLayout(false);
            this.pnlDocument.ResumeLayout(false);
            this.pnlTitles.ResumeLayout(false);
            this.pnlTitle4.ResumeLayout(false);
            this.pnlTitle4.PerformLayout();
            this.pnlTitle3.ResumeLayout(false);
            this.pnlTitle3.PerformLayout();
            this.pnlTitle2.ResumeLayout(false);
            this.pnlTitle2.PerformLayout();
            this.pnlTitle1.ResumeLayout(false);
            this.pnlTitle1.PerformLayout();
            this.pnlNumber.ResumeLayout(false);
            this.pnlNumber.PerformLayout();
            this.pnlCategory.ResumeLayout(false);
            this.pnlCategory.PerformLayout();
            this.pnlFolderFileName.ResumeLayout(false);
            this.pnlFileName.ResumeLayout(false);
            this.pnlFileName.PerformLayout();
            this.pnlFileNameLeft.ResumeLayout(false);
            this.pnlFileNameLeft.PerformLayout();
            this.pnlFolder.ResumeLayout(false);
            this.pnlFolderLeft.ResumeLayout(false);
            this.pnlFolderLeft.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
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
            this.tabOperators.ResumeLayout(false);
            this.tabRevision.ResumeLayout(false);
            this.pnlRevisionNotes.ResumeLayout(false);
            this.pnlRevisionNotesFill.ResumeLayout(false);
            this.pnlRevisionNotesFill.PerformLayout();
            this.pnlRevisionNotesLeft.ResumeLayout(false);
            this.pnlRevisionNotesLeft.PerformLayout();
            this.pnlRevision.ResumeLayout(false);
            this.pnlRevision.PerformLayout();
            this.tabRevisionScheme.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
