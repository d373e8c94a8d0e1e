using System;
using System.Windows.Forms;

namespace Dravidor.Cooperative.AutoCAD
{
    /// <summary>
    /// Asks the user for the project and job a new model belongs to (CoManager.AddNewModel).
    /// </summary>
    public interface IProjectAndJobSelector
    {
        Guid SelectedProjectId { get; }
        Guid SelectedJobId { get; }
        DialogResult SelectProjectAndJob(Guid projectId, Guid jobId);
    }
}
