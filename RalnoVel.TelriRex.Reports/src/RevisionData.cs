/*
 * Builds the display form of one drawing revision from its raw issue-status fields and the
 * project. The revision code and the fallback description both come from DrawingRevision helpers,
 * which are given the same status values. The stored date is turned from UTC into local time.
 */
using System;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Reports
{
    internal class RevisionData
    {
        public Guid Id { get; private set; }
        public Guid DrawingId { get; private set; }
        public string RevisionCode { get; private set; }
        public string Description { get; private set; }
        public DateTime Date { get; private set; }
        public string TransmittalNumber { get; private set; }

        public RevisionData(Guid id, Guid drawingId,
            short construction, short tender, short approval, short preliminary, short workInProgress,
            CheckPrint checkPrint, bool asBuilt, bool isPublicIssue, bool isRedundant, string description, DateTime dateUtc,
            IssueNumberData issueNumberData, Project project)
        {
            Id = id;
            DrawingId = drawingId;
            // ToLocalTime uses the machine's time zone. A value of unspecified kind is treated as
            // UTC and one already local is left unchanged.
            Date = dateUtc.ToLocalTime();
            RevisionCode = DrawingRevision.FormatCode(project, construction, tender, approval, preliminary,
                workInProgress, checkPrint, asBuilt, isRedundant);
            // Only an exactly empty description falls back to the generated default. A null or
            // whitespace description is kept as given.
            Description = description != string.Empty
                ? description
                : DrawingRevision.GetDefaultDescription(construction, tender, approval, preliminary, workInProgress,
                    checkPrint, asBuilt, isPublicIssue, isRedundant, project);
            // With no issue data there is no transmittal, so the number shows as an empty string.
            TransmittalNumber = issueNumberData != null ? issueNumberData.TransmittalNumber : string.Empty;
        }
    }
}
