/*
 * Edits one DocumentCollection in a dockable form with tabs for the main fields, tags and notes,
 * and authorisations. A form built from an id loads the object when first shown, while one built
 * from an object uses it directly. BindUI starts an edit session with BeginEdit and attaches the
 * object to bindObject and to two binding sources owned by child controls (folder and
 * authorisations). RebindUIAsync ends that session by saving or cancelling, and binds again when
 * asked or when a save fails. Saves and deletions of related objects reach the form through
 * OnObjectSaved and OnObjectDeleted.
 */
using Csla.Core;
using Csla.Windows;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormDocumentCollectionEdit : FormDockBaseEdit
    {
        /// <summary>
        /// Id to load, set only by the Guid constructor and read only by
        /// TryLoadDocumentCollectionAsync; stays Guid.Empty otherwise.
        /// </summary>
        private Guid m_id;

        public FormDocumentCollectionEdit()
        {
            InitializeComponent();
            // The list is in place before SetUpBindings binds the combo to
            // SupersededFolderTypeProperty.
            cboSupersededFolderType.DataSource = FolderTypeARExtensions.GetList(FolderTypeAR.Absolute);
            // Moves the error icon on the folder link out by the browse button's width, so it is
            // not drawn over the button.
            ewiProvider.SetIconPadding(ctlSupersededFolder.linkValue, ctlSupersededFolder.btnBrowse.Width);
            SetUpBindings();
            ctlAuthorisationsEdit.SetUpGridColumns<DocumentCollectionAuthorisation>(true);
        }

        /// <summary>
        /// this() runs first, so controls and bindings exist before the id is stored; loading waits
        /// until OnShown.
        /// </summary>
        public FormDocumentCollectionEdit(Guid id) : this()
        {
            m_id = id;
        }

        /// <summary>
        /// With the object already set, OnShown skips the load.
        /// </summary>
        public FormDocumentCollectionEdit(DocumentCollection documentCollection) : this()
        {
            BusinessObject = documentCollection;
        }

        private void SetUpBindings()
        {
            // [Edit]
            txtId.Bind(bindObject, DocumentCollection.IdProperty);
            txtOwnerType.Bind(bindObject, DocumentCollection.OwnerTypeDisplayProperty);
            txtOwner.Bind(bindObject, DocumentCollection.OwnerProperty);
            // The owner box is editable only while IsOwnerTypeGeneral is true.
            txtOwner.BindEditable(bindObject, DocumentCollection.IsOwnerTypeGeneralProperty);
            lnkCollectionType.Bind(bindObject, DocumentCollection.DocumentCollectionTypeNameProperty);
            txtName.Bind(bindObject, DocumentCollection.NameProperty);
            cboSupersededFolderType.Bind(bindObject, DocumentCollection.SupersededFolderTypeProperty);
            txtSupersededFolder.Bind(bindObject, DocumentCollection.SupersededFolderProperty);
            // The text box and the folder browser sit at the same spot and share
            // SupersededFolderProperty. Their visibility follows the NotAbsolute and Absolute
            // flags.
            txtSupersededFolder.BindVisible(bindObject, DocumentCollection.IsSupersededFolderNotAbsoluteProperty);
            ctlSupersededFolder.Bind(bindObject, DocumentCollection.SupersededFolderProperty);
            ctlSupersededFolder.BindVisible(bindObject, DocumentCollection.IsSupersededFolderAbsoluteProperty);
            chkSupersedeOnRevUp.Bind(bindObject, DocumentCollection.SupersedeOnRevUpProperty);
            txtNotes.Bind(bindObject, DocumentCollection.NotesProperty);

            // [Folder]
            bindFolder.CurrentItemChanged += OnCurrentItemChanged;

            // [Authorisation]
            bindAuthorisations.CurrentItemChanged += OnCurrentItemChanged;
        }

        /// <summary>
        /// If the load fails, DocumentCollection stays null and BindUI binds types only, so the
        /// form opens empty rather than failing.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (DesignMode) return;

            BeforeLoading();
            if (DocumentCollection == null)
            {
                await TryLoadDocumentCollectionAsync();
            }

            BindUI();
            AfterLoading();

            // Name gets focus only for a new collection.
            if (DocumentCollection != null && DocumentCollection.IsNew) txtName.Focus();
        }

        protected override void SetIcon()
        {
            SetIcon(Resources.DocumentCollection16);
        }

        public override string HelpKeyword => "document-collection";

        /// <summary>
        /// Errors are shown and swallowed, so callers must check DocumentCollection for null
        /// afterwards.
        /// </summary>
        private async Task TryLoadDocumentCollectionAsync()
        {
            try
            {
                var documentCollection = await DocumentCollection.GetDocumentCollectionAsync(m_id);
                BusinessObject = documentCollection;
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.DocumentCollection, ex);
            }
        }

        /// <summary>
        /// Null whenever BusinessObject is unset or is not a DocumentCollection.
        /// </summary>
        public DocumentCollection DocumentCollection => BusinessObject as DocumentCollection;

        /// <summary>
        /// These binding sources belong to the child controls; the form only reads them.
        /// </summary>
        private System.Windows.Forms.BindingSource bindFolder => ctlFolder.bindObject;
        private System.Windows.Forms.BindingSource bindAuthorisations => ctlAuthorisationsEdit.bindAuthorisations;

        /// <summary>
        /// With no object, the sources get types so the bound controls have columns but no data.
        /// Otherwise BeginEdit opens the edit level that RebindUIAsync later closes with ApplyEdit
        /// or CancelEdit. ApplyCanEdit runs last, after the controls are bound.
        /// </summary>
        private void BindUI()
        {
            if (DesignMode) return;

            var documentCollection = DocumentCollection;
            if (documentCollection == null)
            {
                bindObject.DataSource = typeof(DocumentCollection);
                bindAuthorisations.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentCollectionAuthorisation);
            }
            else
            {
                documentCollection.BeginEdit();
                bindObject.DataSource = documentCollection;

                // [Authorisation]
                bindAuthorisations.DataSource = documentCollection.Authorisations;

                // [Tags]
                ctlTagsEdit.BindUI(documentCollection, null);

                // [Folder]
                ctlFolder.BindUI(documentCollection.Folder);

                // [Other]
                AuthorisationHelperUI.ApplyCanEdit(documentCollection, pnlDocumentCollection, splitTagsNotes, ctlAuthorisationsEdit);
            }
        }

        /// <summary>
        /// Worked cases: saveObject true with a successful save returns true and binds again only
        /// if rebind is set. A failed save returns false and always binds again. Cancelling returns
        /// true.
        /// </summary>
        protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            this.BeforeRebindUI(saveObject);
            bool operationCompleted = false;

            // List-change events stay off while unbinding and saving, so controls do not react to
            // half-finished state.
            bindObject.RaiseListChangedEvents = false;
            bindFolder.RaiseListChangedEvents = false;
            bindAuthorisations.RaiseListChangedEvents = false;

            try
            {
                // Child sources are unbound before the parent, the order CSLA binding expects when
                // edits end.
                bindAuthorisations.Unbind(saveObject);
                bindFolder.Unbind(saveObject);
                bindObject.Unbind(saveObject);

                var documentCollection = DocumentCollection;

                if (saveObject)
                {
                    // Commits the BeginEdit level before saving.
                    documentCollection.ApplyEdit();
                    try
                    {
                        // SaveAsync returns a new instance, so BusinessObject is replaced and
                        // later code uses the returned object.
                        documentCollection = await documentCollection.SaveAsync();
                        BusinessObject = documentCollection;
                        ObjectEventHelper.Instance.OnObjectSaved(this, documentCollection);
                        // Without a main form, other listeners are told through a message instead.
                        if (FormMain.InstanceExists) FormMain.Instance.AddRecentDocumentCollection(documentCollection.Id); else MessageObjectChanged.TrySendObjectChangedMessage(documentCollection);
                        operationCompleted = true;
                    }
                    catch (Exception ex)
                    {
                        // operationCompleted stays false, so finally binds the unsaved object
                        // again and the user can retry.
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    documentCollection.CancelEdit();
                    operationCompleted = true;
                }
            }
            finally
            {
                // BindUI calls BeginEdit again, reopening an edit session on the current object.
                // Events are turned back on only afterwards, and ResetBindings then refreshes the
                // controls once.
                if (rebind || !operationCompleted) BindUI();

                bindObject.RaiseListChangedEvents = true;
                bindFolder.RaiseListChangedEvents = true;
                bindAuthorisations.RaiseListChangedEvents = true;

                if (rebind || !operationCompleted)
                {
                    bindObject.ResetBindings(false);
                    bindFolder.ResetBindings(false);
                    bindAuthorisations.ResetBindings(false);
                }

                this.AfterRebindUI(saveObject, operationCompleted);
            }

            return operationCompleted;
        }

        private void EditDocumentCollectionType(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var documentCollection = DocumentCollection;
            if (documentCollection == null) return;

            // Does nothing when no main form exists.
            if (FormMain.InstanceExists) FormMain.Instance.EditDocumentCollectionType(documentCollection.DocumentCollectionTypeId);
        }

        private void SelectDocumentCollectionType(object sender, EventArgs e)
        {
            var documentCollection = DocumentCollection;
            if (documentCollection == null) return;

            var selectForm = new FormDocumentCollectionTypeSelect(false, null);
            // Cancelling, or OK with no selection, leaves the collection type unchanged.
            if (selectForm.ShowDialog() != DialogResult.OK) return;

            var selected = selectForm.Selected;
            if (selected == null) return;

            documentCollection.SetDocumentCollectionType(selected);
        }

        /// <summary>
        /// Passes a saved related object to the matching handler on the collection. For owner kinds
        /// it also writes display text into txtOwner: ToString for a project, Name for a company,
        /// SurnameFirstName for a contact. A saved collection type changes no text.
        /// </summary>
        public override void OnObjectSaved(object obj)
        {
            var documentCollection = DocumentCollection;
            if (documentCollection == null) return;

            if (obj is Project project)
            {
                documentCollection.OnProjectSaved(project);
                txtOwner.Text = project.ToString();
            }
            else if (obj is Company company)
            {
                documentCollection.OnCompanySaved(company);
                txtOwner.Text = company.Name;
            }
            else if (obj is Contact contact)
            {
                documentCollection.OnContactSaved(contact);
                txtOwner.Text = contact.SurnameFirstName;
            }
            else if (obj is DocumentCollectionType documentCollectionType)
            {
                documentCollection.OnDocumentCollectionTypeSaved(documentCollectionType);
            }
        }

        /// <summary>
        /// Deletions raised by this form are ignored. Any other deleted object whose id equals
        /// OwnerId closes the form, whatever its type.
        /// </summary>
        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            if (sender == this) return;
            var documentCollection = DocumentCollection;
            if (documentCollection == null) return;
            if (documentCollection.OwnerId == id)
            {
                Close();
            }
        }
    }
}
