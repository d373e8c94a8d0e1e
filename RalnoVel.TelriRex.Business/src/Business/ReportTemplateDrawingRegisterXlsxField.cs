/*
 * Drawing register columns. JobNumber is 0, and the next members count up implicitly, so
 * RevisionAlternativeCode ends at 18.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum ReportTemplateDrawingRegisterXlsxField
    {
        JobNumber = 0,
        JobName,
        Number,
        AlternativeNumber,
        RevisionCode,

        Title1,
        Title2,

        DrawnBy,
        CheckedBy,

        Notes,
        RevisionDescription,
        RevisionDate,
        RevisionStatus,
        RevisionNotes,
        Transmittals,

        /// <summary>
        /// Category, Title3 and Title4 take 15 to 17 implicitly, so inserting a member above them
        /// would shift their values.
        /// </summary>
        Category,
        Title3,
        Title4,
        RevisionAlternativeCode,

        /// <summary>
        /// Members from here on are pinned at 30 to 39, so 19 to 29 name nothing.
        /// </summary>
        Classification = 30,
        Client = 31,
        Comment = 32,
        Description = 33,
        Identifier = 34,
        Label = 35,
        MultilineText = 36,
        Remark = 37,
        Subject = 38,
        WorkflowStatus = 39,
    }
}
