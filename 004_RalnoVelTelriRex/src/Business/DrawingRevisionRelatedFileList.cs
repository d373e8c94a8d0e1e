using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Csla;
using Csla.Data;

using Dravidor.Business.Csla;
using Dravidor.Poco;
using Dravidor.Geometry;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Read-only list of every revision-related file row, fetched per project through the data
    /// portal.
    /// </summary>
    [Serializable]
    public class DrawingRevisionRelatedFileList : SelectableReadOnlyListBase<DrawingRevisionRelatedFileList, DrawingRevisionRelatedFileInfo>, IHasProjectId
    {
        #region Business Methods

        public Guid ProjectId { get; private set; }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Runs a synchronous data portal fetch. The Criteria carries the project config, and the
        /// fetch code uses it to select rows.
        /// </summary>
        public static DrawingRevisionRelatedFileList GetList(IProjectConfig project)
        {
            return DataPortal.Fetch<DrawingRevisionRelatedFileList>(new Criteria(project));
        }

        public static async Task<DrawingRevisionRelatedFileList> GetListAsync(IProjectConfig project)
        {
            return await DataPortal.FetchAsync<DrawingRevisionRelatedFileList>(new Criteria(project));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Marked Serializable so it can cross the data portal boundary.
        /// </summary>
        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public Criteria(IProjectConfig project)
            {
                Project = project;
            }

            public IProjectConfig Project { get; private set; }
        }

        #endregion
    }
}
