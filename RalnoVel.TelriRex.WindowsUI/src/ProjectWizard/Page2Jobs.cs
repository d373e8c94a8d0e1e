/*
 * Runs a wizard page where the user builds the project's list of jobs, each shown in its own
 * CtlJobEdit docked inside pnlJobs. m_controls holds those editors, and every add, delete and
 * template load goes through SetUpJob or DeleteJob, which keep the list and the panel in step.
 * Editors can be created unbound and bound later in BindUI. UnbindUI detaches bindings and commits
 * edits, and the jobs are then read with GetJobs or saved with SaveJobsAsync. After each change,
 * OnCurrentItemChanged enables Next only while every job is valid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Windows.Base;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI.ProjectWizard
{
	public class Page2Jobs : PageBase
	{
		#region Private
		/// <summary>
		/// Editors in display order. Index 0 is the topmost editor and the one BindUI focuses.
		/// </summary>
		private List<CtlJobEdit> m_controls = new List<CtlJobEdit>();
		#endregion
		#region Designer
		private System.Windows.Forms.Panel pnlTop;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.BtnButton btnAdd;
		private System.Windows.Forms.LblLabel lblBlurb;
		private System.Windows.Forms.Panel pnlJobs;
		#endregion

		#region Constructors
		public Page2Jobs() : base()
		{
			//This call is required by the designer.
			InitializeComponent();
			this.Prompt = StringsCtw.AddJobs;
		}
		#endregion

		#region Public
		public override string HelpKeyword
		{
			get { return "job-job"; }
		}

		public override bool IsCommitPage
		{
			get { return false; }
		}

		public override void BindUI()
		{
			base.BindUI();
			// Binds editors created with bindUI false. Adding each editor and calling BringToFront
			// in list order rebuilds the docking order, so each editor docks below the earlier
			// ones.
			foreach(CtlJobEdit ctl in m_controls) 
			{
				ctl.BindUI(Project);
				pnlJobs.Controls.Add(ctl);
				ctl.BringToFront();
			}
			if(m_controls.Count > 0) m_controls[0].FocusNumber();
		}

		public override void UnbindUI()
		{
			// Both bindings are detached before ApplyEdit, so the job's pending edits are
			// committed after binding has let go of the object.
			foreach(CtlJobEdit ctl in m_controls)
			{
				ctl.bindFolder.Unbind();
				ctl.bindJob.Unbind();
				ctl.Job.ApplyEdit();
			}
			base.UnbindUI();
		}

		public void LoadFromProjectTemplate(ProjectTemplate projectTemplate)
		{
			// Walks backwards because DeleteJob removes from m_controls, and a forward loop would
			// skip entries.
			for(int index = m_controls.Count - 1; index >= 0; index--) 
			{
				CtlJobEdit ctl = m_controls[index];
				DeleteJob(ctl);
			}

			// A null template only clears the page.
			if (projectTemplate == null) return;

			foreach (ProjectTemplateJob template in projectTemplate.Jobs)
			{
				// Added unbound; BindUI binds it when the page is shown.
				Job job = AddJob(false);
				job.LoadFromProjectTemplateJob(template);
			}
		}

		public Job[] GetJobs()
		{
			List<Job> jobs = new List<Job>();
			foreach(CtlJobEdit ctl in m_controls) jobs.Add(ctl.Job);
			return jobs.ToArray();
		}

		public async Task SaveJobsAsync()
		{
			foreach(CtlJobEdit ctl in m_controls) await ctl.SaveJobAsync();
		}
		#endregion

		#region Private

		private void AddJob(object sender, EventArgs e)
		{
			AddJob(true);
		}

		private Job AddJob(bool bindUI)
		{
			// create job
			Job value = Job.NewJob(Project);

			// The first job gets "1". Later jobs take the helper's increment of the last job's
			// number. If the last number is empty, the count plus one is used, e.g. three existing
			// editors give "4".
			if(m_controls.Count == 0) value.Number = "1";
			else
			{
				// copy number from last control and increment by one
				CtlJobEdit last = m_controls[m_controls.Count-1];
				Job job = last.Job;
				if(job.Number != string.Empty) value.Number = NumberHelper.IncrementNumberOrBase26FromEnd(job.Number);
				else value.Number = (m_controls.Count+1).ToString();
			}

			// display user control for job
			SetUpJob(value, bindUI);

			return value;
		}

		private CtlJobEdit SetUpJob(Job job, bool bindUI)
		{
			// display user control for job
			CtlJobEdit ctl = new CtlJobEdit(job);
			ctl.Height += 18;
			// The tag lets the shared DeleteJob handler find the editor that owns the clicked
			// button.
			ctl.btnDelete.Tag = ctl;
			ctl.btnDelete.Click += new EventHandler(DeleteJob);
			ctl.OnJobFolderCreated = new OnJobFolderCreated(OnJobFolderCreated);
			ctl.OnJobTemplateFolderCopied = new OnJobStandardFolderCopied(OnJobStandardFolderCopied);
			if(bindUI) ctl.BindUI(Project);
			// Edits through either the job or the folder binding re-run the validity check that
			// drives Next.
			ctl.bindJob.CurrentItemChanged += new EventHandler(OnCurrentItemChanged);
			ctl.bindFolder.CurrentItemChanged += new EventHandler(OnCurrentItemChanged);
			ctl.Dock = DockStyle.Top;
			pnlJobs.Controls.Add(ctl);

			// record in list of controls
			m_controls.Add(ctl);
			ctl.BringToFront();
			if(bindUI) ctl.FocusNumber();

			// Runs the validity check again so a new invalid job disables Next at once.
			OnCurrentItemChanged();

			return ctl;
		}

		private void DeleteJob(object sender, EventArgs e)
		{
			System.Windows.Forms.Button button = (Button)sender;
			CtlJobEdit ctl = (CtlJobEdit)button.Tag;
			DeleteJob(ctl);
		}

		private void DeleteJob(CtlJobEdit ctl)
		{
			// remove from UI
			if(ctl.bindJob.Current != null) ctl.bindJob.Unbind(false);
			// Removing a freshly created delegate works because delegates compare equal by target
			// and method.
			ctl.bindJob.CurrentItemChanged -= new EventHandler(OnCurrentItemChanged);
			ctl.btnDelete.Click -= new EventHandler(DeleteJob);
			pnlJobs.Controls.Remove(ctl);

			// remove from list
			m_controls.Remove(ctl);

			OnCurrentItemChanged();
		}

		private void OnJobFolderCreated()
		{
			Wizard.SetStatusAndTimeOut(StringsCtw.FolderCreatedSuccessfully);
		}

		private void OnJobStandardFolderCopied()
		{
			Wizard.SetStatusAndTimeOut(StringsCtw.FolderCopiedSuccessfully);
		}

		private void OnCurrentItemChanged(object sender, EventArgs e)
		{
			OnCurrentItemChanged();
		}

		private void OnCurrentItemChanged()
		{
			// With no jobs the loop does not run, so Next stays enabled. Otherwise it stops at the
			// first invalid job.
			bool canEnableNext = true;
			foreach(CtlJobEdit ctl in m_controls) 
			{
				if(! ctl.Job.IsValid)
				{
					canEnableNext = false;
					break;
				}
			}
			Wizard.NextEnabled = canEnableNext;
		}
		#endregion
		#region Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This function contains the layout information for the control.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page2Jobs));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.BtnButton();
            this.lblBlurb = new System.Windows.Forms.LblLabel();
            this.pnlJobs = new System.Windows.Forms.Panel();
            this.pnlContent.SuspendLayout();
            this.pnlBlurb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.pnlJobs);
            this.pnlContent.Controls.Add(this.pnlTop);
            // 
            // pnlBlurb
            // 
            this.pnlBlurb.Controls.Add(this.lblBlurb);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnAdd);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(640, 68);
            this.pnlTop.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnAdd.Location = new System.Drawing.Point(12, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(200, 29);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add a job";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.AddJob);
            // 
            // lblBlurb
            // 
            this.lblBlurb.AutoSize = true;
            this.lblBlurb.Location = new System.Drawing.Point(9, 15);
            this.lblBlurb.Name = "lblBlurb";
            this.lblBlurb.Size = new System.Drawing.Size(461, 60);
            this.lblBlurb.TabIndex = 0;
            this.lblBlurb.Text = resources.GetString("lblBlurb.Text");
            // 
            // pnlJobs
            // 
            this.pnlJobs.AutoScroll = true;
            this.pnlJobs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlJobs.Location = new System.Drawing.Point(0, 68);
            this.pnlJobs.Name = "pnlJobs";
            this.pnlJobs.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.pnlJobs.Size = new System.Drawing.Size(640, 251);
            this.pnlJobs.TabIndex = 2;
            // 
            // Page2Jobs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Page2Jobs";
            this.pnlContent.ResumeLayout(false);
            this.pnlBlurb.ResumeLayout(false);
            this.pnlBlurb.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
