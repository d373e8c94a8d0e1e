using System;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// Makes a product's models for a drawing program: a new model of a job, and the checks and
    /// folders that come before it.
    /// </summary>
    public interface IModelFactory<M> where M : ModelBase<M>
    {
        M NewModel(Guid projectId, Guid jobId);

        /// <summary>
        /// Whether the project exists (or has now been made).
        /// </summary>
        bool ValidateProject(Guid projectId);

        bool ValidateJob(Guid projectId, Guid jobId);

        string GetProjectFolder(Guid projectId);

        string GetJobFolder(Guid jobId);
    }

    public abstract class ModelFactory<M> : IModelFactory<M> where M : ModelBase<M>
    {
        public abstract M NewModel(Guid projectId, Guid jobId);

        public abstract bool ValidateProject(Guid projectId);

        public abstract bool ValidateJob(Guid projectId, Guid jobId);

        public abstract string GetProjectFolder(Guid projectId);

        public abstract string GetJobFolder(Guid jobId);
    }
}
