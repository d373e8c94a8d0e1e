/*
 * Edits a job's number, name and internal name through the bindJob binding source, and its folder
 * through an embedded folder editor, with spell checking on the two name boxes. A caller
 * constructs it with a Job and then calls BindUI with the owning project before showing it. BindUI
 * loads the project's folder paths into the job, starts an edit on it and attaches it to the
 * bindings. SaveJobAsync later replaces Job with the saved instance. Two links either create the
 * job folder or copy the job template folder into it, each raising an optional callback on success
 * and showing any exception as an error message.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI.ProjectWizard
{
    public partial class CtlJobEdit : Dravidor.Windows.Base.UserControlBase
    {
        protected CtlJobEdit()
        {
            InitializeComponent();
            rapidSpellAsYouType.AddTextComponents(txtName, txtInternalName);
            // Bindings are set up against the BindingSource before any Job is assigned; BindUI
            // supplies the actual data source later.
            SetUpBindings();
        }

        public CtlJobEdit(Job job) : this()
        {
            this.Job = job;
        }

        void SetUpBindings()
        {
            this.txtNumber.Bind(this.bindJob, Job.NumberProperty);
            this.txtName.Bind(this.bindJob, Job.NameProperty);
            this.txtInternalName.Bind(this.bindJob, Job.InternalNameProperty);
        }

        public BindingSource bindFolder
        {
            get { return ctlFolderEditor.bindObject; }
        }

        public Job Job { get; private set; }

        public void BindUI(Project project)
        {
            this.Job.LoadProjectAndJobsFolderPaths(project.FolderType, project.Folder.SiteFolderNameSLASHFolder, project.JobsFolder);

            // BeginEdit is called before the job becomes the data source, so edits made through
            // the bound text boxes happen inside that edit.
            Job.BeginEdit();
            this.bindJob.DataSource = this.Job;
            ctlFolderEditor.BindUI(this.Job.Folder);
        }

        public async Task SaveJobAsync()
        {
            // Job is replaced by the object SaveAsync returns, so callers should read Job again
            // after awaiting instead of keeping the earlier reference.
            this.Job = await Job.SaveAsync();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnJobFolderCreated OnJobFolderCreated { get; set; }

        private void CreateJobFolder(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no project folder path, the link does nothing and shows no message.
            if (string.IsNullOrEmpty(Job.ProjectFolderPath))
                return;

            try
            {
                System.IO.Directory.CreateDirectory(Job.ProjectFolderPath);
                System.IO.Directory.CreateDirectory(Job.FolderPath);
                if (this.OnJobFolderCreated != null)
                    this.OnJobFolderCreated();
            }
            catch (Exception ex)
            {
                // Any failure, including one after the project folder was already created, is
                // shown to the user instead of being thrown.
                FormMessage.ShowError(ex);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnJobStandardFolderCopied OnJobTemplateFolderCopied { get; set; }

        private void CopyJobTemplateFolder(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (string.IsNullOrEmpty(Job.ProjectFolderPath))
                return;

            try
            {
                string jobFolder = Job.FolderPath;
                string jobTemplateFolder = Configuration.Instance.JobTemplateFolderPath;
                // The project folder and the job folder are created before copying, so the copy
                // target exists.
                System.IO.Directory.CreateDirectory(Job.ProjectFolderPath);
                System.IO.Directory.CreateDirectory(jobFolder);
                Dravidor.Business.PathHelper.CopyAll(new System.IO.DirectoryInfo(jobTemplateFolder), new System.IO.DirectoryInfo(jobFolder));
                if (OnJobTemplateFolderCopied != null)
                    OnJobTemplateFolderCopied();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        public void FocusNumber()
        {
            txtNumber.Focus();
        }
    }
}
