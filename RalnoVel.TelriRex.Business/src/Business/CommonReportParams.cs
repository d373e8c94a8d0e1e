/*
 * Holds the project, job and drawing identifiers a report is built for. Every shorter constructor
 * chains to the four-argument one and fills an omitted job or drawing list with an empty array, so
 * those properties are empty rather than null unless a caller passes null.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    public class CommonReportParams
    {
        public Guid ProjectId { get; private set; }
        public Guid[] JobIds
        {
            get;
            private set;
        }
        public Guid[] DrawingIds
        {
            get;
            private set;
        }

        public CommonReportParams(
            Guid projectId) :
            
            this(projectId, new Guid[0], new Guid[0])
        {
        }

        public CommonReportParams(
            Guid projectId,
            Guid[] jobIds) :

            this(projectId, jobIds, new Guid[0])
        {
        }

        /// <summary>
        /// The single job id becomes a one-element array, so JobIds.Length is 1 for this overload.
        /// </summary>
        public CommonReportParams(
            Guid projectId, 
            Guid jobId,
            Guid[] drawingIds) :

            this(projectId, new[] { jobId }, drawingIds)
        {
        }

        public CommonReportParams(
            Guid projectId, 
            Guid[] jobIds, 
            Guid[] drawingIds) : 
            
            base()
        {
            ProjectId = projectId;
            // The arrays are stored by reference, so changes the caller later makes to them show
            // through these properties.
            JobIds = jobIds;
            DrawingIds = drawingIds;
        }
    }
}
