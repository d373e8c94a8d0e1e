/*
 * Builds a dictionary of job path data for one project, keyed by job id. The public factory wraps
 * the project id in a command object and sends it through the CSLA data portal. On the data portal
 * side the command opens an EF context, loads path data for the project's jobs and fills a new
 * dictionary, which the caller reads back from the command's Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Path data for every job of a project, keyed by job id.
    /// </summary>
    [Serializable]
    public class PathDataDictionary : Dictionary<Guid, PathData>
    {
        #region Constructors

        public PathDataDictionary()
        {
        }

        #endregion

        #region Factory method

        public static PathDataDictionary GetPathDataDictionary(Guid projectId)
        {
            return CommandGetPathDataDictionary.Execute(projectId);
        }

        #endregion

        [Serializable]
        class CommandGetPathDataDictionary : CslaCommandBase<CommandGetPathDataDictionary>
        {
            public static PathDataDictionary Execute(Guid projectId)
            {
                var p = new CommandGetPathDataDictionary(projectId);
                // The data portal returns the executed command, which may be a different instance
                // from the one passed in, so p is reassigned before Result is read.
                p = DataPortal.Execute(p);
                return p.Result;
            }

            public Guid ProjectId { get; private set; }
            public PathDataDictionary Result { get; private set; }

            #region Constructors

            public CommandGetPathDataDictionary()
            {
            }

            private CommandGetPathDataDictionary(Guid projectId) { Create(projectId); }

            private void Create(Guid projectId)
            {
                this.ProjectId = projectId;
            }

            #endregion

            #region DataPortal

            /// <summary>
            /// Builds the whole dictionary on the data portal side in one command.
            /// </summary>
            /// <summary>One entry per job of the project.</summary>
            protected override void DataPortal_Execute()
            {
                // The context lives only for this call, so the loaded path data must be complete
                // before it is disposed.
                using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
                {
                    var dict = new PathDataDictionary();
                    // Add throws on a key already present, so each job id must appear only once in
                    // what Load returns; a project with no jobs gives an empty dictionary, not
                    // null.
                    foreach (var v in PathData.Load(ctx, ctx.JobBases.Where(j => j.ProjectId == this.ProjectId)))
                        dict.Add(v.JobId, v);
                    this.Result = dict;
                }
            }

            #endregion
        }

    }
}
