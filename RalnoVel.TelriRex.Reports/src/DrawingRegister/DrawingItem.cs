/*
 * Holds one drawing's register fields, each with a private setter filled by the constructor,
 * except Revisions, which SetRevisionItems attaches afterwards from a dictionary keyed by the
 * drawing's Id. The constructor normalises most optional strings through ToStringEmpty, builds the
 * first two titles with Drawing.GetTitle and wraps the number in a SortValueItem. Revision reads
 * the last attached entry, so SetRevisionItems must run first.
 */
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using System;
using System.Linq;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Reports.DrawingRegister
{
    [Serializable]
    public class DrawingItem
    {
        public string JobNumber { get; private set; }
        public string JobName { get; private set; }

        public Guid Id { get; private set; }
        public string Category { get; private set; }
        public SortValueItem Number { get; private set; }
        public string AlternativeNumber { get; private set; }
        public string Title1 { get; private set; }
        public string Title2 { get; private set; }
        public string Title3 { get; private set; }
        public string Title4 { get; private set; }
        public string Notes { get; private set; }
        public string DrawingType { get; private set; }
        public string DrawnBy { get; private set; }
        public string CheckedBy { get; private set; }
        public string Classification { get; private set; }
        public string Client { get; private set; }
        public string Comment { get; private set; }
        public string Description { get; private set; }
        public string Identifier { get; private set; }
        public string Label { get; private set; }
        public string MultilineText { get; private set; }
        public string Remark { get; private set; }
        public string Subject { get; private set; }
        public string WorkflowStatus { get; private set; }

        public RevisionItems Revisions { get; private set; }

        internal void SetRevisionItems(RevisionItemDictionary dictionary)
        {
            // Looks up this drawing's revisions by Id. A drawing missing from the dictionary gets
            // a new, empty RevisionItems rather than null, so Revisions is non-null once this has
            // run.
            if (!dictionary.TryGetValue(Id, out RevisionItems items)) items = new RevisionItems();
            Revisions = items;
        }

        public RevisionItem Revision
        {
            // Enumerable.Last throws on an empty collection, and Revisions is null until
            // SetRevisionItems runs. Callers therefore read this only after revisions are
            // attached, and only for drawings that have at least one.
            get { return Revisions.Last(); }
        }

        public DrawingItem(
            IProjectConfig project,
            string jobNumber,
            string jobName,
            Guid id,
            string category,
            string number,
            string alternativeNumber,
            bool isCustomTitle1,
            string title1,
            bool isCustomTitle2,
            string title2,
            string title3,
            string title4,
            string drawingType,
            string drawnBy,
            string checkedBy,
            string classification,
            string client,
            string comment,
            string description,
            string identifier,
            string label,
            string multilineText,
            string remark,
            string subject,
            string workflowStatus,
            string notes
            )
        {

            // Optional strings are normalised in place through their ref parameters before any
            // assignment. Category, number, title3, title4, drawingType, drawnBy, checkedBy and
            // the job fields skip this step.
            PrimitiveExtensions.ToStringEmpty(ref alternativeNumber);
            PrimitiveExtensions.ToStringEmpty(ref title1);
            PrimitiveExtensions.ToStringEmpty(ref title2);
            PrimitiveExtensions.ToStringEmpty(ref classification);
            PrimitiveExtensions.ToStringEmpty(ref client);
            PrimitiveExtensions.ToStringEmpty(ref comment);
            PrimitiveExtensions.ToStringEmpty(ref description);
            PrimitiveExtensions.ToStringEmpty(ref identifier);
            PrimitiveExtensions.ToStringEmpty(ref label);
            PrimitiveExtensions.ToStringEmpty(ref multilineText);
            PrimitiveExtensions.ToStringEmpty(ref remark);
            PrimitiveExtensions.ToStringEmpty(ref subject);
            PrimitiveExtensions.ToStringEmpty(ref workflowStatus);
            PrimitiveExtensions.ToStringEmpty(ref notes);

            JobNumber = jobNumber;
            JobName = jobName;

            Id = id;
            Category = category;
            // Number stores the raw string wrapped in a SortValueItem instead of as plain text.
            Number = new SortValueItem(number);
            AlternativeNumber = alternativeNumber;
            // Title1 and Title2 come from Drawing.GetTitle, which gets the project's name or the
            // job name respectively, together with that title's custom flag and given text. The
            // project is cast to IProjectInfo to reach Name.
            Title1 = Drawing.GetTitle(((IProjectInfo)project).Name, isCustomTitle1, title1);
            Title2 = Drawing.GetTitle(jobName, isCustomTitle2, title2);
            // Title3 is the only title passed through CtUtility's AutoCAD newline conversion.
            Title3 = CtUtility.ReplaceAutoCADNewLinesWithSpaceBarSpace(title3);
            Title4 = title4;
            DrawingType = drawingType;
            DrawnBy = drawnBy;
            CheckedBy = checkedBy;
            Classification = classification;
            Client = client;
            Comment = comment;
            Description = description;
            Identifier = identifier;
            Label = label;
            MultilineText = multilineText;
            Remark = remark;
            Subject = subject;
            WorkflowStatus = workflowStatus;
            Notes = notes;
        }
    }
}
