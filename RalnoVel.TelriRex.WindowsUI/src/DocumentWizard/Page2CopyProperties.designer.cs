using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI.DocumentWizard {

    /// <summary>
    /// 3rd of page in the document change wizard. Select properties to copy to the new or changed document.
    /// </summary>
    public class Page2CopyProperties : PageBase {

        /// <summary>
        /// The existing document that properties will be copied from.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Document ExistingDocument { get; set; }

        #region Member Attributes

        private bool m_hasBeenShown = false;
        private bool m_hasBeenLoaded = false;

        #endregion

        #region Constructor and Destructor

        public Page2CopyProperties() {
            InitializeComponent();
            this.Prompt = RalnoVel.TelriRex.WindowsUI.StringsCtw.CopyPropertiesFromExistingDocument;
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
            OnShownAndLoaded();
        }

        private void OnShownAndLoaded() {
            if (!m_hasBeenShown) return;
            if (!m_hasBeenLoaded) return;
            this.ctlDocumentPropertyValueMultiSelect.OnShown();
        }

        #endregion

        #region TryLoadAsync

        /// <summary>
        /// Asynchronously load the list of document property values.
        /// </summary>
        /// <returns></returns>
        public async System.Threading.Tasks.Task TryLoadAsync() {
            if (m_hasBeenLoaded) return;
            await this.ctlDocumentPropertyValueMultiSelect.TryLoadAsync(this.ExistingDocument, new[] { DocumentPropertyTypeEnum.Number }); // the new document keeps its own number
            m_hasBeenLoaded = true;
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
            this.ctlDocumentPropertyValueMultiSelect.SetGridDataSource();
            // No await on TryLoadAsync. Allow to run this function before it's done, so we can show
            // a standard wait cursor. Then, whenever the load is done, it will show the loaded grid.
            TryLoadAsync();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the property type display names business object.
        /// </summary>
        public DocumentPropertyTypeDisplayNames PropertyTypeDisplayNames {
            get { return this.ctlDocumentPropertyValueMultiSelect.PropertyTypeDisplayNames; }
        }

        /// <summary>
        /// Get the selected properties to copy.
        /// </summary>
        public DocumentFieldTypeValueList CopyPropertyValueList {
            get { return this.ctlDocumentPropertyValueMultiSelect.ValueList; }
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
            this.components = new System.ComponentModel.Container();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.ctlDocumentPropertyValueMultiSelect = new CtlDocumentPropertyValueMultiSelect();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlDocumentPropertyValueMultiSelect
            // 
            this.ctlDocumentPropertyValueMultiSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDocumentPropertyValueMultiSelect.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDocumentPropertyValueMultiSelect.Location = new System.Drawing.Point(12, 0);
            this.ctlDocumentPropertyValueMultiSelect.Name = "ctlDocumentPropertyValueMultiSelect";
            this.ctlDocumentPropertyValueMultiSelect.Size = new System.Drawing.Size(616, 394);
            this.ctlDocumentPropertyValueMultiSelect.TabIndex = 0;
            // 
            // Page2CopyProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctlDocumentPropertyValueMultiSelect);
            this.Name = "Page2CopyProperties";
            this.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.BindingSource bindList;
        private CtlDocumentPropertyValueMultiSelect ctlDocumentPropertyValueMultiSelect;
        #endregion
    }
}
