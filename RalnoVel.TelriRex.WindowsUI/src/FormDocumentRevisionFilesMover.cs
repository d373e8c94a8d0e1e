/*
 * Shows a window where the user picks document revisions from a list and a destination folder,
 * then moves the selected files with a background worker run inside a modal progress dialog. The
 * public constructor sets the title from the collection and hands the collection to the list
 * control. It also wires the folder text so the move button is enabled only while the text names
 * an existing directory. The list loads when the form is first shown and again after each move
 * finishes, each time between BeforeLoading and AfterLoading calls.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDocumentRevisionFilesMover : FormBase, IHasCtlStatus
    {
        private CtlDocumentRevisionList ctlDocumentRevisionList;
        private BtnButton btnMoveSelectedFiles;
        private CtlFileFolderBrowser ctlFolder;
        private LblHeadingMed lblSelectDocumentRevisionFiles;
        private Panel pnlTop;
        private Panel pnlBottom;
        private LblHeadingMed lblSelectDestinationFolder;
        private CtlStatus ctlStatus;
        private Panel panel1;
        public IDocumentCollection DocumentCollection { get; private set; }

        #region Constructors, Dispose

        /// <summary>
        /// Protected, so outside code must use the public constructor, which chains here to build
        /// the designer layout and apply the theme colour first.
        /// </summary>
        protected FormDocumentRevisionFilesMover()
        {
            InitializeComponent();
            BackColor = UISettings.TryGetThemeColour();
        }

        public FormDocumentRevisionFilesMover(IDocumentCollection documentCollection) : this()
        {
            // The designer title holds a {0} placeholder, so a collection whose ToString gives X
            // yields Move “X” Document Revision Files.
            Text = string.Format(Text, documentCollection.ToString());
            DocumentCollection = documentCollection;

            // For the folder, raise its TextChanged event so that the move button is enabled / disabled appropriately.
            ctlFolder.linkValue.TextChanged += OnFolderTextChanged;
            // Subscribing before this assignment means a change of text here runs the same folder
            // check that sets the button state.
            ctlFolder.linkValue.Text = documentCollection.FolderPath;

            // Pass documentCollection on to the control that wants to know about it
            ctlDocumentRevisionList.SetDocumentCollection(documentCollection);

        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Awaiting here lets the form appear before the list finishes loading.
            await TryLoadAsync();
        }

        protected override void SetIcon()
        {
            // Uses the generic document icon when no collection has been set, as when only the
            // protected constructor has run.
            if (DocumentCollection != null)
                base.SetIcon(DocumentCollection.Icon.GetImage());
            else
                base.SetIcon(Resources.Document16);
        }

        /// <summary>
        /// Loads the original list.
        /// </summary>
        private async Task TryLoadAsync()
        {
            this.BeforeLoading(true);
            await ctlDocumentRevisionList.TryLoadAsync();
            this.AfterLoading(true);
        }

        #endregion

        #region Event handlers

        private void OnFolderTextChanged(object sender, EventArgs e)
        {
            var folder = ctlFolder.linkValue.Text;

            // Empty text disables the button, and non-empty text must name an existing directory;
            // any exception from the check also counts as no folder.
            bool folderSelected = !string.IsNullOrEmpty(folder);

            if (folderSelected)
            {
                try
                {
                    if (!System.IO.Directory.Exists(folder))
                        folderSelected = false;
                }
                catch
                {
                    folderSelected = false;
                }
            }

            btnMoveSelectedFiles.Enabled = folderSelected;
        }

        // Called upon clicking the button: calls TryMoveSelectedFiles
        private void MoveSelectedFiles(object sender, EventArgs e)
        {
            var folder = ctlFolder.linkValue.Text;
            // Returns only after the modal progress dialog closes.
            TryMoveSelectedFilesAsync(folder);
        }

        private void TryMoveSelectedFilesAsync(string destinationFolder)
        {
            // Before the list has loaded, the click does nothing and shows no status.
            if (ctlDocumentRevisionList.DocumentRevisionList == null)
                return;

            ctlStatus.SetStatusAndShowProgressSpinner(StringsCtw.MovingDocumentRevisionFiles, true);

            var selectedItems = ctlDocumentRevisionList.GetSelectedItems();
            // The worker gets the selection as it stands at the moment of the click.
            var bg = new DocumentRevisionFilesMover(selectedItems, destinationFolder);
            // When the move completes, the handler reloads the list so it shows the revisions' new
            // state.
            bg.RunWorkerCompleted += OnMoverRunWorkerCompleted;
            var dialog = new FormBackgroundWorker(bg, StringsCtw.MovingDocumentRevisionFiles);
            dialog.BackColor = UISettings.TryGetThemeColour();
            dialog.StartPosition = FormStartPosition.CenterScreen;
            // Owned by this form and modal, so the selection and folder cannot change while files
            // move.
            dialog.ShowDialog(this);
        }

        private void OnMoverRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The handler is synchronous, so the reload runs without being awaited here.
            _ = TryLoadAsync();
        }

        #endregion

        #region IHasCtlStatus

        /// <summary>
        /// Explicit implementation, so the status control is reachable only through IHasCtlStatus.
        /// </summary>
        CtlStatus IHasCtlStatus.CtlStatus { get { return ctlStatus; } }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Docking runs from the last control added to the first, so panel1 takes the very bottom,
        /// pnlTop the top, and pnlBottom sits above panel1. The list fills the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlDocumentRevisionList = new CtlDocumentRevisionList();
            this.btnMoveSelectedFiles = new System.Windows.Forms.BtnButton();
            this.ctlFolder = new Dravidor.Windows.CtlFileFolderBrowser();
            this.lblSelectDocumentRevisionFiles = new System.Windows.Forms.LblHeadingMed();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lblSelectDestinationFolder = new System.Windows.Forms.LblHeadingMed();
            this.ctlStatus = new Dravidor.Windows.CtlStatus();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlDocumentRevisionList
            // 
            this.ctlDocumentRevisionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDocumentRevisionList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDocumentRevisionList.Location = new System.Drawing.Point(0, 33);
            this.ctlDocumentRevisionList.Name = "ctlDocumentRevisionList";
            this.ctlDocumentRevisionList.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.ctlDocumentRevisionList.Size = new System.Drawing.Size(964, 513);
            this.ctlDocumentRevisionList.TabIndex = 1;
            // 
            // btnMoveSelectedFiles
            // 
            this.btnMoveSelectedFiles.AutoSize = true;
            this.btnMoveSelectedFiles.BackColor = System.Drawing.SystemColors.HotTrack;
            this.btnMoveSelectedFiles.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMoveSelectedFiles.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnMoveSelectedFiles.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.btnMoveSelectedFiles.Location = new System.Drawing.Point(752, 6);
            this.btnMoveSelectedFiles.Name = "btnMoveSelectedFiles";
            this.btnMoveSelectedFiles.Size = new System.Drawing.Size(200, 31);
            this.btnMoveSelectedFiles.TabIndex = 1;
            this.btnMoveSelectedFiles.Text = "&Move selected files";
            this.btnMoveSelectedFiles.UseVisualStyleBackColor = false;
            this.btnMoveSelectedFiles.Click += this.MoveSelectedFiles;
            // 
            // ctlFolder
            // 
            this.ctlFolder.ErrorProvider = null;
            this.ctlFolder.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlFolder.Location = new System.Drawing.Point(12, 33);
            this.ctlFolder.Name = "ctlFolder";
            this.ctlFolder.Size = new System.Drawing.Size(469, 53);
            this.ctlFolder.TabIndex = 1;
            this.ctlFolder.Type = Dravidor.Windows.CtlFileFolderBrowser.FileFolderBrowserType.Folder;
            // 
            // lblSelectDocumentRevisionFiles
            // 
            this.lblSelectDocumentRevisionFiles.AutoSize = true;
            this.lblSelectDocumentRevisionFiles.Location = new System.Drawing.Point(8, 9);
            this.lblSelectDocumentRevisionFiles.Name = "lblSelectDocumentRevisionFiles";
            this.lblSelectDocumentRevisionFiles.Size = new System.Drawing.Size(216, 21);
            this.lblSelectDocumentRevisionFiles.TabIndex = 0;
            this.lblSelectDocumentRevisionFiles.Text = "Select document revision files";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblSelectDocumentRevisionFiles);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(964, 33);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblSelectDestinationFolder);
            this.pnlBottom.Controls.Add(this.ctlFolder);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 546);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(964, 86);
            this.pnlBottom.TabIndex = 2;
            // 
            // lblSelectDestinationFolder
            // 
            this.lblSelectDestinationFolder.AutoSize = true;
            this.lblSelectDestinationFolder.Location = new System.Drawing.Point(8, 6);
            this.lblSelectDestinationFolder.Name = "lblSelectDestinationFolder";
            this.lblSelectDestinationFolder.Size = new System.Drawing.Size(177, 21);
            this.lblSelectDestinationFolder.TabIndex = 0;
            this.lblSelectDestinationFolder.Text = "Select destination folder";
            // 
            // ctlStatus
            // 
            this.ctlStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlStatus.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlStatus.Location = new System.Drawing.Point(12, 6);
            this.ctlStatus.Name = "ctlStatus";
            this.ctlStatus.Size = new System.Drawing.Size(740, 31);
            this.ctlStatus.Status = "";
            this.ctlStatus.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ctlStatus);
            this.panel1.Controls.Add(this.btnMoveSelectedFiles);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 632);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(12, 6, 12, 12);
            this.panel1.Size = new System.Drawing.Size(964, 49);
            this.panel1.TabIndex = 3;
            // 
            // FormDocumentRevisionFilesMover
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.Controls.Add(this.ctlDocumentRevisionList);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormDocumentRevisionFilesMover";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Move “{0}” Document Revision Files";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
