using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla.Core;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormDocumentRevUp : FormBaseDialog, ICtlDocumentEdit
    {
        public Document Document { get; private set; }
        public DocumentRevUpManager RevUpManager { get; private set; }

        /// <summary>
        /// A reference to the control being hosted by the tab
        /// </summary>
        private CtlDocumentProperties m_ctlOperatorProperties = null;

        /// <summary>
        /// Only for the designer and the public constructor, which must then set Document and
        /// RevUpManager before OnLoad uses them.
        /// </summary>
        protected FormDocumentRevUp()
        {
            InitializeComponent();

            RapidSpellExtensions.AddTextComponents(rapidSpellAsYouType, new Control[] { txtDescription, cboStatus, txtNotes });

            // The revision types are bound through the Display and Value members set in the
            // designer.
            cboRevUpType.DataSource = default(DocumentRevUpType).GetList();
            SetUpBindings();
        }

        public FormDocumentRevUp(Document document)
            : this()
        {
            this.Document = document;
            this.RevUpManager = DocumentRevUpManager.NewRevUpManager(document);
        }

        /// <summary>
        /// Sets up the data bindings for the form controls
        /// </summary>
        private void SetUpBindings()
        {
            cboRevUpType.Bind(bindObject, DocumentRevUpManager.NewRevisionTypeProperty);
            txtDescription.Bind(bindObject, DocumentRevUpManager.DescriptionProperty);
            cboStatus.Bind(bindObject, DocumentRevUpManager.StatusProperty);

            chkSaveAsPdf.Bind(bindObject, DocumentRevUpManager.SaveAsPdfProperty);
            chkSupersede.Bind(bindObject, DocumentRevUpManager.SupersedeProperty);
            
            txtNotes.Bind(bindObject, DocumentRevUpManager.NotesProperty);

            txtNewRevisionCode.Bind(bindObject, DocumentRevUpManager.NewRevisionCodeProperty);
            txtFilePath.Bind(bindObject, DocumentRevUpManager.NewFilePathProperty);

            bindObject.CurrentItemChanged += OnCurrentItemChanged;
        }

        protected async override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Set up the operator tab tooltips, error providers, etc.
            await SetUpControlsAsync();

            // However slow the following may be, we can't start binding until we have those set-up
            _ = TryLoadRevisionStringsAsync();
            // Binding does not wait for the statuses to load; cboStatus gets its list later and
            // suspends its bindings while the data source is swapped.
            BindUI();
        }

        /// <summary>
        /// Sets up the form icon
        /// </summary>
        protected override void SetIcon()
        {
            SetIcon(Properties.Resources.RevUp16);
        }

        /// <summary>
        /// Sets up the controls in this form. 
        /// </summary>
        /// <returns></returns>
        private async Task SetUpControlsAsync()
        {
            // Guards against building the operator controls twice if the form is loaded again.
            if (m_ctlOperatorProperties != null) { return; }

            m_ctlOperatorProperties = new CtlDocumentProperties();

            // Every sign-off role a revision carries: all of them but Created.
            var documentOperators = DocumentOperatorEnum.All & ~DocumentOperatorEnum.Created;

            await CtlDocumentEdit.SetUpControlsForOperatorsAsync(
                this,
                m_ctlOperatorProperties,
                Document,
                tabOperators,
                pnlOperators,
                errorProvider,
                toolTip,
                rapidSpellAsYouType,
                false,
                copyPropertyTypeToSelectedItemsNow: null,
                documentOperators: documentOperators);

            // Hide the operators tab completely if there are no operators to show
            if (m_ctlOperatorProperties.Count == 0) { tabs.TabPages.Remove(tabOperators); }
        }

        /// <summary>
        /// Load the revision statuses
        /// </summary>
        /// <returns></returns>
        private async Task TryLoadRevisionStringsAsync()
        {
            try
            {
                var arrays = await DocumentRevisionCommonStringValues.GetArraysAsync(Document.DocumentClassId);
                // Any failure here is reported to the user and the status list keeps its earlier
                // data source, so the dialog stays usable.
                cboStatus.SuspendBindingsAndSetDataSource(arrays.RevisionStatuses);
            }
            catch (Exception ex) { FormMessage.ShowError(ex); }
        }

        private void BindUI()
        {
            // BeginEdit must come before the object is given to bindObject, so every change made
            // through the controls can be committed by ApplyEdit in OKAsync.
            RevUpManager.BeginEdit();
            bindObject.DataSource = RevUpManager;
        }

        protected override Task OKAsync()
        {
            // Suppress list-change events and unbind before ApplyEdit, so the bound controls do
            // not write back into RevUpManager or refresh while the edit is committed. ApplyEdit
            // on an object that is still bound can leave the edit level out of step with the
            // binding.
            bindObject.RaiseListChangedEvents = false;
            bindObject.Unbind(true);

            RevUpManager.ApplyEdit();

            bindObject.RaiseListChangedEvents = true;

            DialogResult = DialogResult.OK;
            return Task.FromResult(true);
        }

        private void OnCurrentItemChanged(object sender, EventArgs e)
        {
            // Enable OK button based on whether all validations have been passed
            OKEnabled = RevUpManager.IsValid;
        }

        #region ICtlDocumentEdit Implementation

        /// <summary>
        /// Support for ICtlDocumentEdit
        /// </summary>
        BindingSource ICtlDocumentEdit.BindDocument
        {
            get { return bindObject; }
        }

        /// <summary>
        /// Support for ICtlDocumentEdit
        /// </summary>
        Guid ICtlDocumentEdit.DocumentCollectionId
        {
            get { return Document.DocumentCollectionId; }
        }

        /// <summary>
        /// Called when a property value is changed
        /// </summary>
        /// <param name="type"></param>
        void ICtlDocumentEdit.OnPropertyValueChanged(DocumentPropertyTypeEnum type, bool handleImmediately)
        { }

        #endregion
    }
}
