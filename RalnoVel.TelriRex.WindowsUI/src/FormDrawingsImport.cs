/*
 * Lets the user build a list of files and import each one as a drawing of the given job. Add
 * merges the files chosen in an open dialog into the list, with no duplicates, sorted. Remove
 * drops the highlighted entries. OKAsync imports every listed file separately and collects
 * failures for one errors dialog. It then exposes the drawings that did import through Drawings,
 * whether or not some failed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using BtnButton = System.Windows.Forms.BtnButton;
using LblLabel = System.Windows.Forms.LblLabel;
using TxtTextBox = System.Windows.Forms.TxtTextBox;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDrawingsImport : FormBaseDialog
    {
        protected FormDrawingsImport()
        {
            InitializeComponent();
        }

        public FormDrawingsImport(Project project, Job job) : this()
        {
            this.m_job = job;

            txtProjectName.Text = project.Name;
            txtJobName.Text = job.Name;
        }

        private void Add(object sender, EventArgs e)
        {
            // The folder is set only while it is still empty, i.e. the first time. It defaults to
            // the same Exported data folder the export dialog proposes.
            if (dlgOpen.InitialDirectory == string.Empty)
                dlgOpen.InitialDirectory = Path.Combine(m_job.FolderPath, "Exported data");

            if (dlgOpen.ShowDialog() != DialogResult.OK)
                return;

            // Existing entries come first, then new picks not already present; the check is an
            // exact string match. Example: a list holding b.dat plus picks a.dat and b.dat gives
            // a.dat, b.dat.
            List<string> fileNames = new List<string>();
            foreach (object o in listBox.Items)
                fileNames.Add(o.ToString());

            foreach (string s in dlgOpen.FileNames)
                if (!fileNames.Contains(s))
                    fileNames.Add(s);

            // The list box is rebuilt from the sorted list, so entries always show in the default
            // string order.
            fileNames.Sort();

            listBox.Items.Clear();
            listBox.Items.AddRange(fileNames.ToArray());
        }

        private void Remove(object sender, EventArgs e)
        {
            // Copy array or else assigned in foreach below will be changed as items removed.
            object[] selItems = new object[listBox.SelectedItems.Count];
            // Removing from Items changes SelectedItems, so the selection is copied first to keep
            // the loop below stable.
            listBox.SelectedItems.CopyTo(selItems, 0);

            foreach (object o in selItems) 
                listBox.Items.Remove(o);
        }

        /// <summary>
        /// Stays null until OK runs. After that it holds only the drawings whose import did not
        /// throw.
        /// </summary>
        public List<Drawing> Drawings { get; private set; }

        #region OK
        protected override Task OKAsync()
        {
            //Errors
            FormErrorsResult frmErrors = new FormErrorsResult();
            Errors errors = frmErrors.Errors;

            // List of drawings to create / show to users
            List<Drawing> drawings = new List<Drawing>();

            // Add files.
            foreach (object o in listBox.Items)
            {
                // Add to database
                try
                {
                    // Each file is imported in its own try, so one failed file does not stop the
                    // rest.
                    drawings.Add(Drawing.ImportFromFile(m_job, o.ToString()));
                }
                catch (Exception ex)
                {
                    // The error's label is an empty string, not the file name.
                    errors.Add(new Error(ex, string.Empty));
                }
            }

            // Show errors dialog if have had errors.
            if (errors.Count > 0)
            {
                frmErrors.Text = "Import Drawing Data Result";
                frmErrors.ShowDialog();
            }

            // Save drawings to show in main form
            Drawings = drawings;

            // NOTE: This dialog has no checkboxes etc., and are using the drawings list
            // provided by this property so we want to close the dialog whether there were
            // errors or not, so can view updated drawings list.

            return base.OKAsync();
        }
        #endregion

        #region Fields

        /// <summary>
        /// Provides the import target for ImportFromFile and the folder path that seeds the open
        /// dialog in Add.
        /// </summary>
        private Job m_job;

        #endregion
        #region Variables

        #endregion
        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtProjectName = new System.Windows.Forms.TxtTextBox();
            this.txtJobName = new System.Windows.Forms.TxtTextBox();
            this.btnAdd = new System.Windows.Forms.BtnButton();
            this.btnRemoveAttachments = new System.Windows.Forms.BtnButton();
            this.listBox = new System.Windows.Forms.ListBox();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            System.Windows.Forms.LblLabel lblProject = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblJobName = new System.Windows.Forms.LblLabel();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.listBox);
            this.pnlMain.Controls.Add(this.btnAdd);
            this.pnlMain.Controls.Add(this.btnRemoveAttachments);
            this.pnlMain.Controls.Add(this.txtProjectName);
            this.pnlMain.Controls.Add(this.txtJobName);
            this.pnlMain.Controls.Add(lblProject);
            this.pnlMain.Controls.Add(lblJobName);
            this.pnlMain.Size = new System.Drawing.Size(792, 535);
            // 
            // lblProject
            // 
            lblProject.AutoSize = true;
            lblProject.Location = new System.Drawing.Point(12, 15);
            lblProject.Name = "lblProject";
            lblProject.Size = new System.Drawing.Size(47, 15);
            lblProject.TabIndex = 4;
            lblProject.Text = "Project:";
            // 
            // lblJobName
            // 
            lblJobName.AutoSize = true;
            lblJobName.Location = new System.Drawing.Point(12, 44);
            lblJobName.Name = "lblJobName";
            lblJobName.Size = new System.Drawing.Size(28, 15);
            lblJobName.TabIndex = 6;
            lblJobName.Text = "Job:";
            // 
            // txtProjectName
            // 
            this.txtProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtProjectName.Editable = false;
            this.txtProjectName.Location = new System.Drawing.Point(130, 12);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.ReadOnly = true;
            this.txtProjectName.Size = new System.Drawing.Size(627, 23);
            this.txtProjectName.TabIndex = 5;
            // 
            // txtJobName
            // 
            this.txtJobName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtJobName.Editable = false;
            this.txtJobName.Location = new System.Drawing.Point(130, 41);
            this.txtJobName.Name = "txtJobName";
            this.txtJobName.ReadOnly = true;
            this.txtJobName.Size = new System.Drawing.Size(627, 23);
            this.txtJobName.TabIndex = 7;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 73);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(12, 6, 3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 8;
            this.btnAdd.Text = "&Add...";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.Add);
            // 
            // btnRemoveAttachments
            // 
            this.btnRemoveAttachments.Location = new System.Drawing.Point(93, 73);
            this.btnRemoveAttachments.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.btnRemoveAttachments.Name = "btnRemoveAttachments";
            this.btnRemoveAttachments.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveAttachments.TabIndex = 9;
            this.btnRemoveAttachments.Text = "&Remove";
            this.btnRemoveAttachments.UseVisualStyleBackColor = true;
            this.btnRemoveAttachments.Click += new System.EventHandler(this.Remove);
            // 
            // listBox
            // 
            this.listBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox.FormattingEnabled = true;
            this.listBox.IntegralHeight = false;
            this.listBox.ItemHeight = 15;
            this.listBox.Location = new System.Drawing.Point(12, 102);
            this.listBox.Name = "listBox";
            this.listBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox.Size = new System.Drawing.Size(768, 427);
            this.listBox.TabIndex = 10;
            // 
            // dlgOpen
            // 
            this.dlgOpen.Filter = "All files (*.*)|*.*";
            this.dlgOpen.Multiselect = true;
            // 
            // FormDrawingsImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 570);
            this.Name = "FormDrawingsImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Drawing Data";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
        #region Components

        private System.ComponentModel.IContainer components = null;
        private TxtTextBox txtProjectName;
        private TxtTextBox txtJobName;
        private ListBox listBox;
        private BtnButton btnAdd;
        private BtnButton btnRemoveAttachments;
        private OpenFileDialog dlgOpen;
        #endregion
    }
}
