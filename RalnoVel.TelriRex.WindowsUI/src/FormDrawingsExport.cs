/*
 * Shows a job's drawings in a filterable grid where the user ticks rows, then exports the ticked
 * drawings into a destination folder. The protected constructor sets up the grid columns and
 * binding. The public constructor stores the project and job, fills the read-only fields and
 * proposes a default folder. OnLoad fetches the drawing list that both the grid and OKAsync use,
 * so OKAsync depends on that load having worked. On OK, each ticked drawing is loaded and exported
 * on its own, and failures are collected and shown in one errors dialog at the end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using Dravidor.Business;
using Path = System.IO.Path;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDrawingsExport : FormBaseDialogSelect
    {
        protected FormDrawingsExport()
        {
            InitializeComponent();

            // Columns and data source are set here, before the public constructor runs, so the
            // grid is ready by the time OnLoad binds the filtered list.
            GridDrawing.AddColumnsAndSetDataSource(grid, bindList);
            this.SetGrid(grid);
        }

        public FormDrawingsExport(Project project, Job job)
            : this()
        {
            this.m_project = project;
            this.m_job = job;

            txtProjectName.Text = project.ToString();
            txtJobName.Text = job.ToString();

            // Example: a job FolderPath of C:\Jobs\J1 gives C:\Jobs\J1\Exported data. There is no
            // trailing backslash, unlike a path picked through BrowsePath.
            txtPath.Text = System.IO.Path.Combine(job.FolderPath, "Exported data");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Read all the drawings for this job.
            try
            {
                // If loading fails, the error is shown and the form closes. The return skips the
                // binding below, which would otherwise get a null list.
                m_drawingLiteList = DrawingLiteList.GetList(m_job);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                this.Close();
                return;
            }

            // Binding list with filter
            FilterableBindingList<DrawingLite> drawingLiteListFilter = grid.CreateFilter(m_drawingLiteList);

            // DataGridView and bindingsource
            CtUIHelper.BindDrawings(drawingLiteListFilter, bindList, grid, searchBox);
        }

        /// <summary>
        /// Every path ends in base.OKAsync. If the folder cannot be created, the error is shown and
        /// no drawing is exported.
        /// </summary>
        protected override Task OKAsync()
        {
            string destinationPath = txtPath.Text;

            // Create destination path if needed.
            try
            {
                // CreateDirectory also creates any missing parent folders and does nothing if the
                // folder already exists.
                Directory.CreateDirectory(destinationPath);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                return base.OKAsync();
            }

            //Errors
            FormErrorsResult frmErrors = new FormErrorsResult();
            Errors errors = frmErrors.Errors;

            // Export drawings.
            foreach (DrawingLite drawingLite in m_drawingLiteList)
            {
                // Selected is the property the grid binds through its DataPropertyName. If no row
                // is ticked, nothing is exported and no errors dialog appears.
                if (!drawingLite.Selected)
                    continue;

                Drawing dr;
                try
                {
                    // Only the lite entry is in memory, so the full drawing is fetched by id. A
                    // fetch failure is recorded under the lite's text, and the loop moves to the
                    // next drawing.
                    dr = Drawing.GetDrawing(drawingLite.Id);
                }
                catch (Exception ex)
                {
                    errors.Add(new Error(ex, drawingLite.ToString()));
                    continue;
                }

                // Export files (done in a separate try / catch block so can continue operating
                // on other drawings.
                Error er = null;
                try
                {
                    // Export failures are labelled with NumberAndPath so the user can tell which
                    // drawing failed.
                    dr.ExportToFile(destinationPath);
                }
                catch (Exception ex)
                {
                    er = new Error(ex, dr.NumberAndPath);
                }

                // Grab error if any
                if (er != null)
                    errors.Add(er);
            }

            // Show errors dialog if have had errors.
            if (errors.Count > 0)
            {
                // The dialog is shown only once, after every drawing has been tried.
                frmErrors.Text = "Export Drawing Data Result";
                frmErrors.ShowDialog();
            }

            return base.OKAsync();
        }

        public string DestinationFolder
        {
            get
            {
                // Returns the text as it is now, which ends in a backslash if it was picked
                // through BrowsePath.
                return txtPath.Text;
            }
        }

        /// <summary>
        /// The dialog starts at the current path only if that folder exists. A picked path always
        /// ends up with a trailing backslash, e.g. D:\Out becomes D:\Out\.
        /// </summary>
        private void BrowsePath(object sender, EventArgs e)
        {
            if (Directory.Exists(txtPath.Text))
                dlgBrowse.SelectedPath = txtPath.Text;

            if (dlgBrowse.ShowDialog(this) == DialogResult.OK)
            {
                txtPath.Text = dlgBrowse.SelectedPath;

                if (!txtPath.Text.EndsWith("\\"))
                    txtPath.Text += "\\";
            }
        }

        #region Fields

        private Project m_project;

        private Job m_job;

        /// <summary>
        /// Filled by OnLoad and walked by OKAsync. It is the same list the grid's filter wraps, so
        /// ticks made in the grid show up here.
        /// </summary>
        private DrawingLiteList m_drawingLiteList;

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
            this.components = new System.ComponentModel.Container();
            this.dlgBrowse = new System.Windows.Forms.FolderBrowserDialog();
            this.txtProjectName = new System.Windows.Forms.TxtTextBox();
            this.txtJobName = new System.Windows.Forms.TxtTextBox();
            this.grid = new Dravidor.Windows.GridSelectable();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.txtPath = new System.Windows.Forms.TxtTextBox();
            this.btnBrowsePath = new System.Windows.Forms.BtnLightweight();
            System.Windows.Forms.LblLabel lblProject = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblJobName = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblDestination = new System.Windows.Forms.LblLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingInfo);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grid);
            this.pnlMain.Controls.Add(this.searchBox);
            this.pnlMain.Controls.Add(this.btnBrowsePath);
            this.pnlMain.Controls.Add(this.txtProjectName);
            this.pnlMain.Controls.Add(this.txtPath);
            this.pnlMain.Controls.Add(this.txtJobName);
            this.pnlMain.Controls.Add(lblProject);
            this.pnlMain.Controls.Add(lblDestination);
            this.pnlMain.Controls.Add(lblJobName);
            this.pnlMain.Size = new System.Drawing.Size(792, 535);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 535);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(792, 35);
            // 
            // lblProject
            // 
            lblProject.AutoSize = true;
            lblProject.Location = new System.Drawing.Point(12, 15);
            lblProject.Name = "lblProject";
            lblProject.Size = new System.Drawing.Size(47, 15);
            lblProject.TabIndex = 0;
            lblProject.Text = "Project:";
            // 
            // lblJobName
            // 
            lblJobName.AutoSize = true;
            lblJobName.Location = new System.Drawing.Point(12, 44);
            lblJobName.Name = "lblJobName";
            lblJobName.Size = new System.Drawing.Size(28, 15);
            lblJobName.TabIndex = 2;
            lblJobName.Text = "Job:";
            // 
            // lblDestination
            // 
            lblDestination.AutoSize = true;
            lblDestination.Location = new System.Drawing.Point(12, 73);
            lblDestination.Name = "lblDestination";
            lblDestination.Size = new System.Drawing.Size(104, 15);
            lblDestination.TabIndex = 4;
            lblDestination.Text = "Destination folder:";
            // 
            // dlgBrowse
            // 
            this.dlgBrowse.Description = "Select the destination folder";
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
            this.txtProjectName.TabIndex = 1;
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
            this.txtJobName.TabIndex = 3;
            // 
            // grid
            // 
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.DataPropertyName = "Selected";
            this.grid.Location = new System.Drawing.Point(12, 131);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.ReadOnly = false;
            this.grid.Size = new System.Drawing.Size(768, 398);
            this.grid.TabIndex = 9;
            this.grid.VirtualMode = true;
            // 
            // searchBox
            // 
            this.searchBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(550, 105);
            this.searchBox.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 8;
            // 
            // txtPath
            // 
            this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPath.Editable = false;
            this.txtPath.Location = new System.Drawing.Point(130, 70);
            this.txtPath.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(627, 23);
            this.txtPath.TabIndex = 5;
            // 
            // btnBrowsePath
            // 
            this.btnBrowsePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowsePath.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Browse16;
            this.btnBrowsePath.IsLightweight = true;
            this.btnBrowsePath.Location = new System.Drawing.Point(757, 70);
            this.btnBrowsePath.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnBrowsePath.Name = "btnBrowsePath";
            this.btnBrowsePath.Size = new System.Drawing.Size(23, 23);
            this.btnBrowsePath.TabIndex = 6;
            this.btnBrowsePath.UseVisualStyleBackColor = true;
            this.btnBrowsePath.Click += new System.EventHandler(this.BrowsePath);
            // 
            // FormDrawingsExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 570);
            this.Name = "FormDrawingsExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Drawing Data";
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region Components

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FolderBrowserDialog dlgBrowse;
        private TxtTextBox txtProjectName;
        private TxtTextBox txtJobName;
        private GridSelectable grid;
        private SearchBox searchBox;
        private BtnLightweight btnBrowsePath;
        private TxtTextBox txtPath;

        #endregion
    }
}
