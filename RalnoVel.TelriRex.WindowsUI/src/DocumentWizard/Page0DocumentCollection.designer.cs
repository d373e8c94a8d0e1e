using RalnoVel.TelriRex.Business;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI.DocumentWizard {

    /// <summary>
    /// 1st page of the document wizard, to select the document collection.
    /// </summary>
    public class Page0DocumentCollection : PageBase {

        #region Member Attributes

        private bool m_hasBeenShown = false;
        private bool m_hasBeenLoaded = false;

        #endregion

        #region Constructor and Destructor

        public Page0DocumentCollection() {
            InitializeComponent();
            this.Prompt = RalnoVel.TelriRex.WindowsUI.StringsCtw.SelectDocumentCollection;
            this.ctlDocumentCollectionList.btnNew.Visible = false;
            this.ctlDocumentCollectionList.btnEdit.Visible = false;
            this.ctlDocumentCollectionList.btnDelete.Visible = false;
            this.ctlDocumentCollectionList.lblSpacer1.Visible = false;
            this.ctlDocumentCollectionList.btnReload.Visible = false;
            this.ctlDocumentCollectionList.lblSpacer2.Visible = false;
            this.ctlDocumentCollectionList.btnShowDocumentList.Visible = false;
            this.ctlDocumentCollectionList.btnMenuMore.Visible = false;
            this.ctlDocumentCollectionList.UnsubscribeGridCellMouseDoubleClick();
            this.ctlDocumentCollectionList.bindList.CurrentChanged += this.OnBindListCurrentChanged;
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
            this.ctlDocumentCollectionList.OnShown();
            OnShownAndLoaded();
        }

        private void OnShownAndLoaded() {
            if (!m_hasBeenShown) return;
            if (!m_hasBeenLoaded) return;
            this.ctlDocumentCollectionList.grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCells(System.Windows.Forms.DataGridViewAutoSizeOption.Header);
            this.ctlDocumentCollectionList.FocusSearchBox();
        }

        #endregion

        #region TryLoadAsync

        /// <summary>
        /// Asynchronously load the document collection business class, and if it's loaded, bind it.
        /// </summary>
        /// <returns></returns>
        public async System.Threading.Tasks.Task TryLoadAsync() {
            await this.ctlDocumentCollectionList.BindUIAsync(true);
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
            this.ctlDocumentCollectionList.SetGridDataSource();
            this.ctlDocumentCollectionList.FocusSearchBox();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the document collection list business object.
        /// </summary>
        public DocumentCollectionList DocumentCollectionList {
            get { return this.ctlDocumentCollectionList.DocumentCollectionList; }
        }

        /// <summary>
        /// Get the document collection business object.
        /// </summary>
        public DocumentCollectionInfo SelectedDocumentCollectionInfo {
            get { return this.ctlDocumentCollectionList.SelectedDocumentCollectionInfo; }
        }

        #endregion

        #region Validation

        private void OnBindListCurrentChanged(object sender, System.EventArgs e) {
            this.Wizard.NextEnabled = this.SelectedDocumentCollectionInfo != null;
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
            this.ctlDocumentCollectionList = new CtlDocumentCollectionList();
            this.SuspendLayout();
            // 
            // ctlDocumentCollectionList
            // 
            this.ctlDocumentCollectionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDocumentCollectionList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDocumentCollectionList.IsGridFooterVisible = false;
            this.ctlDocumentCollectionList.Location = new System.Drawing.Point(0, 0);
            this.ctlDocumentCollectionList.Name = "ctlDocumentCollectionList";
            this.ctlDocumentCollectionList.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.ctlDocumentCollectionList.Size = new System.Drawing.Size(640, 400);
            this.ctlDocumentCollectionList.TabIndex = 0;
            // 
            // Page1DocumentCollection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctlDocumentCollectionList);
            this.Name = "Page1DocumentCollection";
            this.ResumeLayout(false);

        }

        #endregion
        private CtlDocumentCollectionList ctlDocumentCollectionList;
        #endregion

    }
}
