/*
 * Windows Forms wizard that creates a new project, along with its jobs, document collections and
 * email boxes, across four pages. On load it creates a fresh Project. Callers may then apply a
 * project template, which the three later pages read, or clear those pages with an empty id.
 * Commit saves the project first, then each page's items, imports files from existing folders and
 * closes with OK. On any failure it re-enables the current page so the user can try again.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.ProjectWizard;
using Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormProjectWizard : FormBaseWizard
    {
        #region Constructor

        public FormProjectWizard()
        {
            InitializeComponent();

            AddPage(page1Project);
            AddPage(page2Jobs);
            AddPage(page3DocumentCollections);
            AddPage(page4EmailBoxes);
        }

        #endregion
        #region Properties

        public Project Project { get; private set; }

        #endregion
        #region Control Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            // In the designer no Project is created and base.OnLoad is also skipped.
            if (IsDesignMode)
                return;

            try
            {
                // If creation fails, the form shows the error and closes before base.OnLoad runs.
                Project = Project.NewProject();
            }
            catch(Exception ex)
            {
                FormMessage.ShowError(ex);
                Close();
                return;
            }

            base.OnLoad(e);
        }

        #endregion
        #region Public Methods

        public async Task TryLoadProjectTemplateAsync(Guid id)
        {
            // An empty id fetches nothing and passes null to all three pages, clearing any
            // template data applied earlier.
            if (id.IsEmpty())
            {
                page2Jobs.LoadFromProjectTemplate(null);
                await page3DocumentCollections.LoadFromProjectTemplateAsync(null);
                page4EmailBoxes.LoadFromProjectTemplate(null);
                return;
            }

            try
            {
                // If the fetch fails, no page is changed. If a page's load throws partway, the
                // pages before it keep the new template.
                var projectTemplate = await ProjectTemplate.GetProjectTemplateAsync(id);
                
                page2Jobs.LoadFromProjectTemplate(projectTemplate);
                await page3DocumentCollections.LoadFromProjectTemplateAsync(projectTemplate);
                page4EmailBoxes.LoadFromProjectTemplate(projectTemplate);
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.ProjectTemplate, ex);
            }
        }

        /// <summary>
        /// This is async void, so every exception must be caught inside. The page is unbound and
        /// disabled so it can't be edited while saving runs.
        /// </summary>
        protected override async void Commit()
        {
            base.Commit();
            CurrentPage.UnbindUI();
            CurrentPage.Enabled = false;

            SetAsBusy();

            try
            {
                // The instance returned by SaveAsync replaces Project, so later steps such as the
                // start page and template copy use the saved object.
                Project = await Project.SaveAsync();
                ObjectEventHelper.Instance.OnObjectSaved(this, Project);

                await page2Jobs.SaveJobsAsync();

                // The import lists are requested only after the collections have been saved.
                if (page3DocumentCollections.HasDocumentCollections)
                {
                    await page3DocumentCollections.SaveDocumentCollectionsAsync();
                
                    var list = page3DocumentCollections.GetDocumentCollectionsToImportExistingFiles();

                    foreach (var collection in list)
                        DocumentHelper.ImportDocumentFilesFromFolder(collection, false);
                }

                if (page4EmailBoxes.HasEmailBoxes)
                {
                    await page4EmailBoxes.SaveEmailBoxesAsync();

                    var list = page4EmailBoxes.GetEmailBoxesToImportExistingFiles();

                    foreach (var emailBox in list)
                        EmailImporter.AddEmailFilesFromFolder(emailBox);
                }

                if (FormMain.InstanceExists)
                    FormMain.Instance.ShowProjectStartPage(Project.Id);

                // Template copy errors are handled inside TryCopyDrawingTemplates, so a failed
                // copy still closes the wizard with OK.
                if (Configuration.Instance.EnableSteelDetailerOptions)
                    TryCopyDrawingTemplates();

                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            // Reached only after an error. Steps that were already saved, such as the project, are
            // not rolled back.
            SetAsNormal();
            
            CurrentPage.BindUI();
            CurrentPage.Enabled = true;
            // This undoes the base commit state, letting the user press finish again.
            Uncommit(true);
        }
        
        private void TryCopyDrawingTemplates()
        {
            try
            {
                DrawingTemplate.CopyGlobalTemplates(Project);
            }
            catch(Exception ex)
            {
                FormMessage.ShowError(StringsCtw.DrawingTemplatesCopyFailed, ex);
            }
        }

        #endregion

        #region Windows Forms Designer generated code

        private IContainer components = null;

        private Page2Jobs page2Jobs;
        private Page1Project page1Project;
        private Page3DocumentCollections page3DocumentCollections;
        private Page4EmailBoxes page4EmailBoxes;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            page2Jobs = new Page2Jobs();
            page1Project = new Page1Project();
            page3DocumentCollections = new Page3DocumentCollections();
            page4EmailBoxes = new Page4EmailBoxes();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // pnlButtons
            // 
            pnlButtons.Location = new System.Drawing.Point(0, 479);
            pnlButtons.Size = new System.Drawing.Size(884, 42);
            pnlButtons.TabIndex = 100;
            pnlButtons.Controls.SetChildIndex(this.lblStatus, 0);
            // 
            // page2Jobs
            // 
            page2Jobs.BackColor = System.Drawing.SystemColors.Window;
            page2Jobs.Font = new System.Drawing.Font("Segoe UI", 9F);
            page2Jobs.Location = new System.Drawing.Point(120, 66);
            page2Jobs.Name = "page2Jobs";
            page2Jobs.Padding = new System.Windows.Forms.Padding(81, 0, 81, 0);
            page2Jobs.Size = new System.Drawing.Size(100, 100);
            page2Jobs.TabIndex = 2;
            page2Jobs.Wizard = null;
            // 
            // page1Project
            // 
            page1Project.BackColor = System.Drawing.SystemColors.Window;
            page1Project.Font = new System.Drawing.Font("Segoe UI", 9F);
            page1Project.Location = new System.Drawing.Point(14, 66);
            page1Project.Name = "page1Project";
            page1Project.Padding = new System.Windows.Forms.Padding(81, 0, 81, 0);
            page1Project.Size = new System.Drawing.Size(100, 100);
            page1Project.TabIndex = 1;
            page1Project.Wizard = null;
            // 
            // page3DocumentCollections
            // 
            page3DocumentCollections.BackColor = System.Drawing.SystemColors.Window;
            page3DocumentCollections.Font = new System.Drawing.Font("Segoe UI", 9F);
            page3DocumentCollections.Location = new System.Drawing.Point(226, 66);
            page3DocumentCollections.Name = "page3DocumentCollections";
            page3DocumentCollections.Padding = new System.Windows.Forms.Padding(81, 0, 81, 0);
            page3DocumentCollections.Size = new System.Drawing.Size(100, 100);
            page3DocumentCollections.TabIndex = 3;
            page3DocumentCollections.Wizard = null;
            // 
            // page4EmailBoxes
            // 
            page4EmailBoxes.BackColor = System.Drawing.SystemColors.Window;
            page4EmailBoxes.Font = new System.Drawing.Font("Segoe UI", 9F);
            page4EmailBoxes.Location = new System.Drawing.Point(332, 66);
            page4EmailBoxes.Name = "page4EmailBoxes";
            page4EmailBoxes.Padding = new System.Windows.Forms.Padding(81, 0, 81, 0);
            page4EmailBoxes.Size = new System.Drawing.Size(100, 100);
            page4EmailBoxes.TabIndex = 4;
            page4EmailBoxes.Wizard = null;
            // 
            // FormProjectWizard
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackVisible = true;
            ClientSize = new System.Drawing.Size(884, 521);
            Controls.Add(page4EmailBoxes);
            Controls.Add(page3DocumentCollections);
            Controls.Add(page2Jobs);
            Controls.Add(page1Project);
            MinimumSize = new System.Drawing.Size(900, 560);
            Name = "FormProjectWizard";
            NextVisible = true;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Quick Project Wizard";
            Controls.SetChildIndex(pnlButtons, 0);
            Controls.SetChildIndex(page1Project, 0);
            Controls.SetChildIndex(page2Jobs, 0);
            Controls.SetChildIndex(page3DocumentCollections, 0);
            Controls.SetChildIndex(page4EmailBoxes, 0);
            pnlButtons.ResumeLayout(false);
            pnlButtons.PerformLayout();
            ResumeLayout(false);

        }
        #endregion
    }
}
