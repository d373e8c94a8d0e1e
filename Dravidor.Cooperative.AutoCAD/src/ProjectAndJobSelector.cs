/*
 * Shows the project and job selection form, pre-set to the given ids, through the AutoCAD dialog
 * helper. When the user confirms, it records the chosen ids for the caller to read.
 */
using System;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.AutoCAD;
using Dravidor.Windows.Csla;

namespace Dravidor.Cooperative.AutoCAD
{
    public class ProjectAndJobSelector : IProjectAndJobSelector
    {
        public Guid SelectedProjectId { get; protected set; }
        public Guid SelectedJobId { get; protected set; }

        public virtual DialogResult SelectProjectAndJob(Guid projectId, Guid jobId)
        {
            FormProjectAndJobSelect f = new FormProjectAndJobSelect(projectId, jobId);
            DialogResult result = AutoCADUtilities.ShowDialog(f);
            // On any result other than OK, both selected ids keep their previous values.
            if (result == DialogResult.OK)
            {
                CoProjectInfo projectInfo = f.ProjectInfo;
                JobInfo jobInfo = f.JobInfo;

                // If the form has no project or job chosen, the matching id is left unchanged. On
                // a new instance it stays Guid.Empty.
                if (projectInfo != null) SelectedProjectId = projectInfo.Id;

                if (jobInfo != null) SelectedJobId = jobInfo.Id;
            }
            return result;
        }
    }
}
