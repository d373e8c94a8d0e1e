using System.IO.Compression;
using Csla;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Poco;
using System;
using System.Collections.Generic;
namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// DrawingRevisionRelatedFileOutIssueHistoryList (Read Only List object).
    /// </summary>
    [Serializable]
    public class DrawingRevisionRelatedFileOutIssueHistoryList : CoreReadOnlyListBase<DrawingRevisionRelatedFileOutIssueHistoryList, DrawingRevisionRelatedFileOutIssueHistoryItem>
    {
        #region Properties

        #endregion

        #region Methods
        public static DrawingRevisionRelatedFileOutIssueHistoryList GetHistory(Project project, Guid drawingRevisionRelatedFileId)
        {
            // Loads through the data portal, which receives the project and the attached file's id
            // together in the criteria, so the history is scoped to both.
            return DataPortal.Fetch<DrawingRevisionRelatedFileOutIssueHistoryList>(new Criteria(project, drawingRevisionRelatedFileId));
        }
        #endregion

        #region Factory Methods

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DrawingRevisionRelatedFileOutIssueHistoryList"/> class.
        /// </summary>
        public DrawingRevisionRelatedFileOutIssueHistoryList()
        {
            // Use factory methods and do not use direct creation.
        }

        #endregion

        #region Internal Factory Methods
        /// <summary>
        /// Serializable because the data portal may send the criteria to a remote server; the
        /// project it holds must then serialize too.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public Project Project { get; private set; }
            /// <summary>
            /// Holds the attached file's id passed to GetHistory, not an id of this list.
            /// </summary>
            public System.Guid Id { get; private set; }
            public Criteria(Project project, Guid id)
            {
                Project = project;
                Id = id;
            }
        }
        #endregion
    }
}
