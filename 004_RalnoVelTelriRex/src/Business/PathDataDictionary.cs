using System;
using System.Collections.Generic;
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
            [Execute]
            private void DataPortal_Execute()
            {
                using (var appCtx = Context.Create())
                {
                    var lst = appCtx.CtbLogic.GetPathDataList(this.ProjectId);

                    var dict = new PathDataDictionary();
                    foreach (var r in lst)
                    {
                        var v = new PathData(r.ProjectId, r.MapProjectDrive
                            , r.ProjectDriveLetter, (FolderTypeAF)(r.ProjectFolderType ?? 0), r.ProjectFolder
                            , r.JobId, r.MapJobDrive, r.JobDriveLetter, r.JobsFolder
                            , (FolderTypeARF)(r.JobFolderType ?? 0), r.JobFolder);

                        // Add throws if two rows share a job id, so the rows must hold each job
                        // once.
                        dict.Add(v.JobId, v);
                    }

                    this.Result = dict;
                }
            }

            #endregion
        }

    }
}
