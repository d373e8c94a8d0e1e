/*
 * Builds TelriRex models for the cooperative framework and returns project and job folder paths.
 * When a project or job does not exist yet, it asks the user to create or edit it. Project and job
 * configurations are loaded on first request and cached by id in this instance. NewModel and the
 * folder lookups therefore share the same loaded objects.
 */
using System;
using System.Collections.Generic;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.AutoCAD
{
    public class ModelFactory : Dravidor.Cooperative.Business.ModelFactory<RalnoVel.TelriRex.Business.Model>
    {
        /// <summary>
        /// This class adds entries on first lookup and never removes them, so each later lookup for
        /// an id returns the config loaded first.
        /// </summary>
        private Dictionary<Guid, ProjectConfig> m_projects = new Dictionary<Guid, ProjectConfig>();
        private Dictionary<Guid, JobConfig> m_jobs = new Dictionary<Guid, JobConfig>();

        public override RalnoVel.TelriRex.Business.Model NewModel(System.Guid projectId, System.Guid jobId)
        {
            ProjectConfig project = GetProject(projectId);
            JobConfig job = GetJob(jobId);

            RalnoVel.TelriRex.Business.Model model = RalnoVel.TelriRex.Business.Model.NewModel(project, job);
            return model;
        }

        public override bool ValidateProject(Guid projectId)
        {
            try
            {
                // See if the project exists.
                if (Project.Exists(projectId))
                    return true;
                else
                {
                    // When the project is missing, the edit dialog opens for that id, and the
                    // result is true only if the user closes it with OK. Any exception is shown to
                    // the user, and the method then returns false.
                    FormProjectEdit form = new FormProjectEdit(projectId);
                    return form.ShowDialog() == DialogResult.OK;
                }
            }
            catch (Exception x)
            {
                FormMessage.ShowError(x);
            }

            return false;
        }

        /// <summary>
        /// Follows the same pattern as ValidateProject but checks the job id; projectId is not
        /// used.
        /// </summary>
        public override bool ValidateJob(Guid projectId, Guid jobId)
        {
            try
            {
                // See if the job exists.
                if (Job.Exists(jobId))
                    return true;
                else
                {
                    FormJobEdit form = new FormJobEdit(jobId);
                    return form.ShowDialog() == DialogResult.OK;
                }
            }
            catch (Exception x)
            {
                FormMessage.ShowError(x);
            }

            return false;
        }

        public override string GetProjectFolder(Guid projectId)
        {
            ProjectConfig project = GetProject(projectId);
            return project.FolderPath;
        }

        public override string GetJobFolder(Guid jobId)
        {
            JobConfig job = GetJob(jobId);
            return job.FolderPath;
        }

        private ProjectConfig GetProject(Guid id)
        {
            ProjectConfig project;
            // On a cache miss the config is loaded and stored. If GetProjectConfig throws, nothing
            // is cached and the exception reaches the caller.
            if (!m_projects.TryGetValue(id, out project))
            {
                project = ProjectConfig.GetProjectConfig(id);
                m_projects.Add(id, project);
            }
            return project;
        }

        private JobConfig GetJob(Guid id)
        {
            JobConfig job;
            if (!m_jobs.TryGetValue(id, out job))
            {
                job = Dravidor.Cooperative.Business.JobConfig.GetJobConfig(id);
                m_jobs.Add(id, job);
            }
            return job;
        }
    }
}
