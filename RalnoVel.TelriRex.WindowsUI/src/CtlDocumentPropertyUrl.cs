/*
 * Edits a document property that holds a URL, file or folder path, in a text box bound to the
 * document in BindUI. The value can be typed, picked from an open-file dialog, or set through a
 * FileDragDropper attached to the box. The Open button hands the trimmed text to ProcessHelper.
 * Typing reports a change through OnPropertyValueChanged(false), and a pick from the dialog
 * through OnPropertyValueChanged(true).
 */
using System;
using System.Windows.Forms;
using Dravidor.Windows;
using System.IO;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// User control for a document URL property or a document file name property.
    /// </summary>
    public class CtlDocumentPropertyUrl : CtlDocumentPropertyBase
    {
        #region Constructor

        public CtlDocumentPropertyUrl()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods

        public override void BindUI(ICtlDocumentEdit ctlDocumentEdit, RalnoVel.TelriRex.Business.DocumentClassProperty property)
        {
            base.BindUI(ctlDocumentEdit, property);

            txtValue.Bind(ctlDocumentEdit.BindDocument, 
                property.Type.GetPropertyInfo());
        }

        internal override void SetCopyButtonIconPadding(ErrorProvider errorProvider)
        {
            errorProvider.SetIconPadding(txtValue, btnCopy.Width);
        }

        #endregion

        #region Control Properties

        public string Value
        {
            get
            {
                return txtValue.Text;
            }
        }
        #endregion

        #region Event Handlers

        private void Browse(object sender, EventArgs e)
        {
            try
            {
                string fileName;
                string path;

                // Pre-fills the dialog from the current text. If C:\Docs\a.dwg exists, the dialog
                // opens in C:\Docs with a.dwg filled in. If only the folder exists, just the
                // folder is set. An empty box leaves the dialog's earlier settings in place.
                fileName = txtValue.Text;
                if (fileName != String.Empty)
                {
                    path = Path.GetDirectoryName(fileName);
                    if (File.Exists(fileName))
                    {
                        dlgOpen.InitialDirectory = path;
                        dlgOpen.FileName = Path.GetFileName(fileName);
                    }
                    else if (Directory.Exists(path))
                        dlgOpen.InitialDirectory = path;
                }
            }
            catch (Exception ex)
            {
                // An error while reading the path is shown, and the dialog still opens below.
                FormMessage.ShowError(ex);
            }

            dlgOpen.Filter = "Drawings (*.dwg)|*.dwg|Excel workbooks (*.xlsx)|*.xlsx|PDF (*.pdf)|*.pdf|Word documents (*.docx)|*.docx|All files (*.*)|*.*";
            dlgOpen.FilterIndex = Int32.MaxValue;

            // On cancel the text is kept and no change is reported.
            if (dlgOpen.ShowDialog() != DialogResult.OK)
                return;

            txtValue.Text = dlgOpen.FileName;
            // Unlike typing, a dialog pick passes true.
            this.OnPropertyValueChanged(true);
        }

        private void Open(object sender, EventArgs e)
        {
            // Trimming makes a box that holds only spaces count as empty.
            string fileName = txtValue.Text.Trim();
            if (fileName == String.Empty)
                return;

            try
            {
                // An existing folder opens its location. Anything else, including URLs and missing
                // files, goes to TryOpen.
                if (Directory.Exists(fileName))
                    ProcessHelper.TryOpenFileLocation(fileName);
                else
                    ProcessHelper.TryOpen(fileName);
            }
            catch (Exception ex)
            {
                // Failures are shown to the user, not rethrown.
                FormMessage.ShowError(ex);
            }
        }

        private void OnValueKeyUp(object sender, KeyEventArgs e)
        {
            OnPropertyValueChanged(false);
        }

        #endregion
        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        
        #endregion

        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtValue = new System.Windows.Forms.TxtTextBox();
            this.btnOpen = new System.Windows.Forms.BtnLightweight();
            this.btnBrowse = new System.Windows.Forms.BtnLightweight();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dragDropper = new System.Windows.Forms.FileDragDropper();
            this.SuspendLayout();
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(596, 3);
            this.toolTip.SetToolTip(this.btnCopy, "Copy {0} to selected documents");
            //
            // txtValue
            //
            this.txtValue.Editable = true;
            this.txtValue.Location = new System.Drawing.Point(150, 3);
            this.txtValue.Multiline = true;
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(400, 39);
            this.txtValue.TabIndex = 1;
            this.txtValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnValueKeyUp);
            // 
            // btnOpen
            // 
            this.btnOpen.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
            this.btnOpen.IsLightweight = true;
            this.btnOpen.Location = new System.Drawing.Point(573, 3);
            this.btnOpen.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(23, 23);
            this.btnOpen.TabIndex = 3;
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.Open);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Browse16;
            this.btnBrowse.IsLightweight = true;
            this.btnBrowse.Location = new System.Drawing.Point(550, 3);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(23, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.Browse);
            // 
            // dragDropper
            // 
            this.dragDropper.AllowedFileTypes = new string[] {
        "\\",
        "*"};
            this.dragDropper.Control = this.txtValue;
            this.dragDropper.DropOnText = true;
            // 
            // CtlDocumentPropertyUrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtValue);
            this.Name = "CtlDocumentPropertyUrl";
            this.Size = new System.Drawing.Size(640, 45);
            this.Controls.SetChildIndex(this.lblProperty, 0);
            this.Controls.SetChildIndex(this.btnCopy, 0);
            this.Controls.SetChildIndex(this.txtValue, 0);
            this.Controls.SetChildIndex(this.btnBrowse, 0);
            this.Controls.SetChildIndex(this.btnOpen, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Controls
        /// <summary>
        /// Protected, so derived controls can reach the value box.
        /// </summary>
        protected TxtTextBox txtValue;
        private BtnLightweight btnOpen;
        private BtnLightweight btnBrowse;
        private OpenFileDialog dlgOpen;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its Control is set to the value box in InitializeComponent.
        /// </summary>
        public FileDragDropper dragDropper;
        #endregion
    }
}
