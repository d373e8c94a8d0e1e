/*
 * Loads every project and every job once, after the dialog is shown, then fills the job grid with
 * the jobs of whichever project is current. The job grid is filled again each time the project
 * binding's current item changes. After loading, the ids given to the constructor pick the
 * starting project and job. OK is refused while no project is current.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Chooses a project and one of its jobs (the given ones current at first). A double-click on
	/// a job, or on a project with at most one job, confirms.
	/// </summary>
	public class FormProjectAndJobSelect : FormBaseDialog
	{
		private readonly Guid m_projectIdToSelect;
		private readonly Guid m_jobIdToSelect;
		/// <summary>
		/// All jobs of all projects, loaded once. BindJobs filters this list and does nothing while
		/// it is null, which is the case before loading and after a failed load.
		/// </summary>
		private JobList m_jobList;

		private BindingSource bindProjects;
		private BindingSource bindJobs;
		private SplitContainer splitContainer;
		private Grid gridProjects;
		private Grid gridJobs;
		private System.ComponentModel.IContainer components = null;

		public FormProjectAndJobSelect()
		{
			InitializeComponent();
			SetGrid(gridProjects);
			SetUpGridColumns();
		}

		public FormProjectAndJobSelect(Guid projectIdToSelect, Guid jobIdToSelect)
			: this()
		{
			m_projectIdToSelect = projectIdToSelect;
			m_jobIdToSelect = jobIdToSelect;
		}

		public override bool UseFormTextSuffix => false;

		public CoProjectInfo ProjectInfo => bindProjects.Current as CoProjectInfo;

		public JobInfo JobInfo => bindJobs.Current as JobInfo;

		protected override void SetIcon()
		{
			SetIcon(Properties.Resources.Job16);
		}

		private void SetUpGridColumns()
		{
			gridProjects.BeginInit();
			gridProjects.AddTextBoxColumn(CoProjectInfo.NumberProperty);
			gridProjects.AddTextBoxColumn(CoProjectInfo.NameProperty);
			gridProjects.AddBlankFillColumn();
			gridProjects.AutoGenerateColumns = false;
			gridProjects.DataSource = bindProjects;
			gridProjects.EndInit();

			gridJobs.BeginInit();
			gridJobs.AddTextBoxColumn(JobInfo.NumberProperty);
			gridJobs.AddTextBoxColumn(JobInfo.NameProperty);
			gridJobs.AddBlankFillColumn();
			gridJobs.AutoGenerateColumns = false;
			gridJobs.DataSource = bindJobs;
			gridJobs.EndInit();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			// Loading is started but not awaited, so the dialog stays responsive. TryLoadAsync
			// shows its own errors.
			_ = TryLoadAsync();
		}

		private async Task TryLoadAsync()
		{
			try
			{
				var projects = await CoProjectList.GetListAsync();
				// m_jobList must be set before the projects are bound, because binding them raises
				// CurrentChanged and that calls BindJobs.
				m_jobList = await JobList.GetListAsync();
				bindProjects.DataSource = projects;
				var project = projects.FirstOrDefault(p => p.Id == m_projectIdToSelect);
				if (project != null) bindProjects.Position = bindProjects.IndexOf(project);
				// Called here too, so the job search below runs against the jobs of the project
				// that is current now.
				BindJobs();
				// Only the jobs shown are searched, so a job id that belongs to another project
				// selects nothing.
				var job = bindJobs.List.OfType<JobInfo>().FirstOrDefault(j => j.Id == m_jobIdToSelect);
				if (job != null) bindJobs.Position = bindJobs.IndexOf(job);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// The jobs of the current project, in number order.
		/// </summary>
		private void BindJobs()
		{
			if (m_jobList == null) return;
			var project = ProjectInfo;
			// If the current project has jobs numbered 3, 1 and 2, they show as 1, 2, 3. With no
			// current project, the job grid is emptied.
			var jobs = project == null
				? new JobInfo[0]
				: m_jobList.Where(j => j.ProjectId == project.Id).OrderBy(j => j.Number).ToArray();
			bindJobs.DataSource = new SortableBindingList<JobInfo>(jobs);
		}

		private void OnBindProjectsCurrentChanged(object sender, EventArgs e)
		{
			BindJobs();
		}

		private void OnGridProjectsCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Header cells have a row index of -1. These, and double-clicks with other mouse
			// buttons, are ignored.
			if (e.RowIndex < 0 || e.Button != MouseButtons.Left) return;
			// A project with more than one job waits for the job to be chosen.
			if (bindJobs.Count > 1) return;
			_ = OKAsync();
		}

		private void OnGridJobsCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0 || e.Button != MouseButtons.Left) return;
			_ = OKAsync();
		}

		protected override Task OKAsync()
		{
			// While no project is current, a completed task is returned and the dialog stays open.
			if (ProjectInfo == null) return Task.FromResult(false);
			return base.OKAsync();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindProjects = new System.Windows.Forms.BindingSource(this.components);
			this.bindJobs = new System.Windows.Forms.BindingSource(this.components);
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.gridProjects = new Dravidor.Windows.Grid();
			this.gridJobs = new Dravidor.Windows.Grid();
			((System.ComponentModel.ISupportInitialize)(this.bindProjects)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindJobs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridProjects)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridJobs)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindProjects
			// 
			this.bindProjects.DataSource = typeof(Dravidor.Cooperative.Business.CoProjectList);
			this.bindProjects.CurrentChanged += new System.EventHandler(this.OnBindProjectsCurrentChanged);
			// 
			// bindJobs
			// 
			this.bindJobs.DataSource = typeof(Dravidor.Cooperative.Business.JobList);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.splitContainer);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(12);
			this.pnlMain.Size = new System.Drawing.Size(684, 426);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 426);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(684, 35);
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer.Panel1.Controls.Add(this.gridProjects);
			this.splitContainer.Panel2.Controls.Add(this.gridJobs);
			this.splitContainer.Size = new System.Drawing.Size(660, 402);
			this.splitContainer.SplitterDistance = 250;
			this.splitContainer.TabIndex = 0;
			// 
			// gridProjects
			// 
			this.gridProjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridProjects.MultiSelect = false;
			this.gridProjects.Name = "gridProjects";
			this.gridProjects.TabIndex = 0;
			this.gridProjects.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridProjectsCellMouseDoubleClick);
			// 
			// gridJobs
			// 
			this.gridJobs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridJobs.MultiSelect = false;
			this.gridJobs.Name = "gridJobs";
			this.gridJobs.TabIndex = 1;
			this.gridJobs.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridJobsCellMouseDoubleClick);
			// 
			// FormProjectAndJobSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(684, 461);
			this.Name = "FormProjectAndJobSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Project and Job";
			((System.ComponentModel.ISupportInitialize)(this.bindProjects)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindJobs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridProjects)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridJobs)).EndInit();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
