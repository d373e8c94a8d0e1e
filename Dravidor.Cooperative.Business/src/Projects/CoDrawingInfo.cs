/*
 * Holds a read-only summary of one drawing, giving its id, the project and job it belongs to, an
 * optional model and its number. CoDrawingInfoList builds each one through GetCoDrawingInfo, which
 * runs Child_Fetch to copy in the values the list has already read.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// A drawing of a job (its ids and number), in a list of drawings.
    /// </summary>
    [Serializable]
    public class CoDrawingInfo : SelectableReadOnlyBase<CoDrawingInfo>, IDrawingBase, IHasJobId, IHasProjectId
    {
        public static readonly PropertyInfo<Guid> ProjectIdProperty = RP<Guid>(p => p.ProjectId, StringsScb.ProjectId);
        public Guid ProjectId { get; private set; }

        public static readonly PropertyInfo<Guid> JobIdProperty = RP<Guid>(p => p.JobId, StringsScb.JobId);
        public Guid JobId { get; private set; }

        public static readonly PropertyInfo<Guid?> ModelIdProperty = RP<Guid?>(p => p.ModelId, StringsScb.ModelId);
        /// <summary>
        /// Nullable: a drawing need not have a model.
        /// </summary>
        public Guid? ModelId { get; private set; }

        public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsBiz.Number);
        public string Number { get; private set; }

        public override string ToString()
        {
            return Number;
        }

        internal static CoDrawingInfo GetCoDrawingInfo(Guid id, Guid projectId, Guid jobId, Guid? modelId, string number)
        {
            return DataPortal.FetchChild<CoDrawingInfo>(id, projectId, jobId, modelId, number);
        }

        public CoDrawingInfo()
        {
            // New instances start with an empty number; Child_Fetch then sets whatever number it
            // is given.
            Number = string.Empty;
        }

        private void Child_Fetch(Guid id, Guid projectId, Guid jobId, Guid? modelId, string number)
        {
            // Id is set here together with the other values, so the info comes out complete from
            // one child fetch.
            Id = id;
            ProjectId = projectId;
            JobId = jobId;
            ModelId = modelId;
            Number = number;
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.Drawing; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.Drawings; }
        }
    }
}
