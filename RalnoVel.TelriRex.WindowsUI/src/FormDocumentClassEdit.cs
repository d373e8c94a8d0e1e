/*
 * Edits one document class: the object is either passed in or loaded by id when the form is first
 * shown, then bound to bindObject and to child editors for tags, number format, document and
 * operator properties and revision scheme. Changes in the child binding sources and in the number
 * format parts all go to OnCurrentItemChanged. BindUI opens an edit level with BeginEdit, and
 * RebindUIAsync closes it with ApplyEdit and a save, or with CancelEdit, then binds again when
 * asked to or when the save failed.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Csla;
using Dravidor.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormDocumentClassEdit : FormDockBaseEdit
    {
        /// <summary>
        /// Read only by TryLoadDocumentClassAsync; it stays Guid.Empty when the form is built from
        /// a DocumentClass.
        /// </summary>
        private Guid m_id;

        /// <summary>
        /// Both public constructors chain here, so controls and bindings exist before the id or
        /// object is set.
        /// </summary>
        protected FormDocumentClassEdit()
        {
            InitializeComponent();
            NextControls.Add(txtName);
            NextControlsAddOKButton();
            // Reads the child controls' binding sources, so it must run after InitializeComponent
            // has created them.
            SetUpBindings();
        }

        public FormDocumentClassEdit(Guid documentClassId) : this()
        {
            m_id = documentClassId;
        }

        public FormDocumentClassEdit(DocumentClass documentClass)  : this()
        {
            BusinessObject = documentClass;
        }

        /// <summary>
        /// Sets up all main bindings (primary object and objects child and lookup properties).
        /// </summary>
        private void SetUpBindings()
        {
            // bind to main object

            txtName.Bind(bindObject, DocumentClass.NameProperty);
            txtName.BindEditable(bindObject, DocumentClass.CanEditNameProperty);
            
            txtDescription.Bind(bindObject, DocumentClass.DescriptionProperty);

            txtRevisionStatuses.Bind(bindObject, DocumentClass.RevisionStatusesProperty);

            chkAutoFollowLastNumber.Bind(bindObject, DocumentClass.AutoFollowLastNumberProperty);
            chkAutoFollowLastAlternativeNumber.Bind(bindObject, DocumentClass.AutoFollowLastAlternativeNumberProperty);

            txtId.Bind(bindObject, DocumentClass.IdProperty);

            // events

            BindDocumentProperties.ListChanged += OnCurrentItemChanged;
            BindOperatorProperties.ListChanged += OnCurrentItemChanged;

            BindNumberFormat.CurrentItemChanged += OnCurrentItemChanged;
            BindRevisionCodeScheme.CurrentItemChanged += OnCurrentItemChanged;
        }

        /// <summary>
        /// The id-based constructor sets no object, so loading waits until the form is shown; load
        /// errors are caught inside TryLoadDocumentClassAsync, so this async void method carries
        /// on.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (DesignMode) return;

            ThemeHelper.DarkenBackColor(pnlLeft, 3d);

            BeforeLoading();

            // bind object
            if (DocumentClass == null) await TryLoadDocumentClassAsync();

            // Runs even when loading failed; BindUI then gives bindObject only the type as its
            // data source.
            BindUI();
            AfterLoading();

            // Focus goes to the name box only for new objects.
            if (DocumentClass != null && DocumentClass.IsNew) txtName.Focus();
        }

        protected override void SetIcon()
        {
            SetIcon(Resources.DocumentCollection16);
        }

        /// <summary>
        /// The Numbers, Operator properties and Info tabs have no keyword and give null.
        /// </summary>
        public override string HelpKeyword
        {
            get
            {
                var selectedTab = tabs.SelectedTab;

                if (selectedTab == tabDocumentClass) return "document-class";

                if (selectedTab == tabDocumentProperties) return "document-class-properties";

                if (selectedTab == tabRevisionScheme) return "document-class-revision-scheme";

                return null;
            }
        }

        /// <summary>
        /// On failure BusinessObject stays null and a load-failed message is shown instead of
        /// throwing.
        /// </summary>
        private async Task TryLoadDocumentClassAsync()
        {
            try
            {
                var instance = await DocumentClass.GetDocumentClassAsync(m_id);
                BusinessObject = instance;
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.DocumentClass, ex);
            }
        }

        /// <summary>
        /// Null until an object is set or loaded, or when BusinessObject is not a DocumentClass.
        /// </summary>
        public DocumentClass DocumentClass
        {
            get { return BusinessObject as DocumentClass; }
        }

        /// <summary>
        /// Set up all bindings
        /// </summary>
        private void BindUI()
        {
            if (DesignMode) return;

            var documentClass = DocumentClass;

            // new: set empty data source, so no ewi errors are added
            if (documentClass == null)
            {
                bindObject.DataSource = typeof(DocumentClass);
                return;
            }

            // Opens the edit level that RebindUIAsync later applies or cancels.
            documentClass.BeginEdit();
            bindObject.DataSource = documentClass;

            ctlTagsEdit.BindUI(documentClass, null);
            ctlNumberFormat.BindUI(documentClass.NumberFormat);
            ctlDocumentProperties.BindUI(documentClass.DocumentProperties);
            ctlOperatorProperties.BindUI(documentClass.OperatorProperties);
            ctlRevisionCodeScheme.BindUI(documentClass.RevisionCodeScheme);

            // Subscribed on each bind; RebindUIAsync removes it before binding again, so one
            // object holds one subscription.
            documentClass.NumberFormat.Parts.ListChanged += OnCurrentItemChanged;
        }

        private BindingSource BindNumberFormat
        {
            get { return ctlNumberFormat.bindObject; }
        }

        private BindingSource BindDocumentProperties
        {
            get { return ctlDocumentProperties.bindProperties; }
        }
        
        private BindingSource BindOperatorProperties
        {
            get { return ctlOperatorProperties.bindProperties; }
        }

        private BindingSource BindRevisionCodeScheme
        {
            get { return ctlRevisionCodeScheme.bindObject; }
        }

        /// <summary>
        /// With saveObject false the edits are cancelled and ok is true; with true they are applied
        /// and saved, and ok is true only if the save succeeds.
        /// </summary>
        protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            BeforeRebindUI(saveObject);

            bool ok = false;
            // List-change events are silenced so unbinding does not fire OnCurrentItemChanged or
            // refresh controls midway.
            bindObject.RaiseListChangedEvents = false;
            BindNumberFormat.RaiseListChangedEvents = false;
            BindDocumentProperties.RaiseListChangedEvents = false;
            BindOperatorProperties.RaiseListChangedEvents = false;
            BindRevisionCodeScheme.RaiseListChangedEvents = false;

            try
            {
                // Child sources are unbound before bindObject, which holds the parent object.
                BindRevisionCodeScheme.Unbind(saveObject);
                BindOperatorProperties.Unbind(saveObject);
                BindDocumentProperties.Unbind(saveObject);
                BindNumberFormat.Unbind(saveObject);
                bindObject.Unbind(saveObject);

                var documentClass = DocumentClass;
                documentClass.NumberFormat.Parts.ListChanged -= OnCurrentItemChanged;

                if (saveObject)
                {
                    documentClass.ApplyEdit();

                    try
                    {
                        // The instance returned by SaveAsync replaces BusinessObject, so later
                        // binds and the saved notice use it.
                        documentClass = await documentClass.SaveAsync();
                        BusinessObject = documentClass;

                        ObjectEventHelper.Instance.OnObjectSaved(this, documentClass);

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        // ok stays false, so the finally block binds the still-unsaved object
                        // again and the user can retry.
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    documentClass.CancelEdit();
                    ok = true;
                }
            }
            finally
            {
                // For example saveObject true and rebind false with a successful save skips this;
                // a failed save or rebind true runs BindUI, which opens a new edit level.
                if (rebind || !ok) BindUI();

                bindObject.RaiseListChangedEvents = true;

                BindNumberFormat.RaiseListChangedEvents = true;
                BindDocumentProperties.RaiseListChangedEvents = true;
                BindOperatorProperties.RaiseListChangedEvents = true;
                BindRevisionCodeScheme.RaiseListChangedEvents = true;

                if (rebind || !ok)
                {
                    // Called after events are back on, so the controls reload from the newly bound
                    // objects.
                    bindObject.ResetBindings(false);
                    BindNumberFormat.ResetBindings(false);
                    BindDocumentProperties.ResetBindings(false);
                    BindOperatorProperties.ResetBindings(false);
                    BindRevisionCodeScheme.ResetBindings(false);
                }

                AfterRebindUI(saveObject, ok);
            }

            return ok;
        }
    }
}
