using RalnoVel.TelriRex.Business;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI.DocumentWizard {

    /// <summary>
    /// 2nd page of the document wizard, to select the document class.
    /// </summary>
    public class Page1DocumentClass : PageBase {

        #region Member Attributes

        private bool m_hasBeenShown = false;
        private Guid? m_documentCollectionTypeId = null;

        #endregion

        #region Constructor and Destructor

        public Page1DocumentClass() {
            InitializeComponent();
            this.Prompt = RalnoVel.TelriRex.WindowsUI.StringsCtw.SelectDocumentClass;
            this.ctlDocumentClassList.btnNew.Visible = false;
            this.ctlDocumentClassList.btnEdit.Visible = false;
            this.ctlDocumentClassList.btnDelete.Visible = false;
            this.ctlDocumentClassList.btnReload.Visible = false;
            this.ctlDocumentClassList.UnsubscribeGridCellMouseDoubleClick();
            // Single selection keeps SelectedDocumentClassInfo to one class.
            this.ctlDocumentClassList.grid.DisableMultiSelect();
            this.ctlDocumentClassList.bindList.CurrentChanged += this.OnBindListCurrentChanged;
        }

        #endregion

        #region Events

        /// <summary>
        /// This function runs when the dialog is shown in the Wizard. Use it to set focus
        /// to the first text box.
        /// </summary>
        public override void OnShown() {
            base.OnShown();
            m_hasBeenShown = true;
            this.ctlDocumentClassList.OnShown();
            OnShownAndLoaded();
        }

        private void OnShownAndLoaded() {
            if (!m_hasBeenShown) return;
            // The collection type id doubles as the loaded flag. It is null until the class list
            // has been loaded for the wizard's current collection type, so grid sizing and focus
            // wait for both the show and the load, whichever comes last.
            if (!m_documentCollectionTypeId.HasValue) return;
            this.ctlDocumentClassList.grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCells(System.Windows.Forms.DataGridViewAutoSizeOption.Header);
            this.ctlDocumentClassList.FocusSearchBox();
        }

        #endregion

        #region TryLoadAsync

        public async System.Threading.Tasks.Task TryLoadAsync() {
            // If the wizard's collection type has changed since the last load, clearing the id
            // forces the class list to be reloaded for the new type.
            if (m_documentCollectionTypeId.HasValue) {
                // Recheck the value.
                if (m_documentCollectionTypeId.Value != this.FormDocumentWizard.DocumentCollectionTypeId) {
                    m_documentCollectionTypeId = null;
                }
            }
            if (!m_documentCollectionTypeId.HasValue) {
                await this.ctlDocumentClassList.BindUIAsync(null, this.FormDocumentWizard.DocumentCollectionTypeId);
                // Set only after the await, so the id never claims a list that is still loading.
                m_documentCollectionTypeId = this.FormDocumentWizard.DocumentCollectionTypeId;
            }
            OnShownAndLoaded();
        }

        #endregion

        #region BindUI

        /// <summary>
        /// Run when the page is displayed by the Wizard. Get the data
        /// and bind it to controls.
        /// </summary>
        public override void BindUI() {
            base.BindUI();
            this.ctlDocumentClassList.SetGridDataSource();
            // No await on TryLoadAsync. Allow to run this function before it's done, so we can show
            // a standard wait cursor. Then, whenever the load is done, it will show the loaded grid.
            TryLoadAsync();
            this.ctlDocumentClassList.FocusSearchBox();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the document class list business object.
        /// </summary>
        public DocumentClassList DocumentClassList {
            get { return this.ctlDocumentClassList.DocumentClassList; }
        }

        /// <summary>
        /// Get the document class business object.
        /// </summary>
        public DocumentClassInfo SelectedDocumentClassInfo {
            get { return this.ctlDocumentClassList.SelectedDocumentClassInfo; }
        }

        /// <summary>
        /// Awaits the load first so SkipPage judges the class list of the current collection type.
        /// </summary>
        public override async Task<bool> CheckSkipPageAsync() {
            await TryLoadAsync();
            return this.SkipPage;
        }

        public override bool SkipPage {
            get {
                // The page is skipped only when exactly one class exists. A list not yet loaded,
                // or an empty one, keeps the page shown.
                if (this.DocumentClassList != null) return this.DocumentClassList.Count == 1;
                return false;
            }
        }

        #endregion

        #region Validation

        private void OnBindListCurrentChanged(object sender, EventArgs e) {
            // Next stays disabled until a class is selected.
            this.Wizard.NextEnabled = this.SelectedDocumentClassInfo != null;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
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
        private void InitializeComponent() {
            this.ctlDocumentClassList = new CtlDocumentClassList();
            this.SuspendLayout();
            // 
            // ctlDocumentClassList
            // 
            this.ctlDocumentClassList.Dock = DockStyle.Fill;
            this.ctlDocumentClassList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDocumentClassList.Location = new System.Drawing.Point(0, 0);
            this.ctlDocumentClassList.Name = "ctlDocumentClassList";
            this.ctlDocumentClassList.Padding = new Padding(6, 0, 6, 0);
            this.ctlDocumentClassList.Size = new System.Drawing.Size(640, 400);
            this.ctlDocumentClassList.TabIndex = 0;
            // 
            // Page2DocumentClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctlDocumentClassList);
            this.Name = "Page2DocumentClass";
            this.ResumeLayout(false);

        }

        #endregion
        private CtlDocumentClassList ctlDocumentClassList;
        #endregion
    }
}
