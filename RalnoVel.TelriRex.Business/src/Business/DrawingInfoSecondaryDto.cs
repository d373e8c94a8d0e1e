/*
 * DrawingInfoSecondaryDto holds a drawing's titles, sheet numbering, drawing type, border path and
 * descriptive text fields, keyed by the drawing's Id. It is internal to the assembly and marked
 * Serializable. SetNullStringsToEmpty is its only behaviour and is meant to run once all
 * properties are filled.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    class DrawingInfoSecondaryDto
    {
        public Guid Id { get; set; }
        public string Title1 { get; set; }
        public string Title2 { get; set; }
        public string Title3 { get; set; }
        public string Title4 { get; set; }
        public int SheetNumber { get; set; }
        public int SheetTotal { get; set; }
        public Guid DrawingTypeId { get; set; }
        public string DrawingTypeName { get; set; }
        public string BorderPath { get; set; }
        public string Classification { get; set; }
        public string Client { get; set; }
        public string Comment { get; set; }
        public string Description { get; set; }
        public string Identifier { get; set; }
        public string Label { get; set; }
        public string MultilineText { get; set; }
        public string Remark { get; set; }
        public string Subject { get; set; }
        public string WorkflowStatus { get; set; }
        public string Tags { get; set; }
        public string Notes { get; set; }

        /// <summary>
        /// Title1, Title2 and the text properties from Classification through Notes go through
        /// ToStringEmpty. Title3, Title4, DrawingTypeName and BorderPath are not touched, so
        /// callers reading them get whatever value was set.
        /// </summary>
        public void SetNullStringsToEmpty()
        {
            Title1 = Title1.ToStringEmpty();
            Title2 = Title2.ToStringEmpty();
            Classification = Classification.ToStringEmpty();
            Client = Client.ToStringEmpty();
            Comment = Comment.ToStringEmpty();
            Description = Description.ToStringEmpty();
            Identifier = Identifier.ToStringEmpty();
            Label = Label.ToStringEmpty();
            MultilineText = MultilineText.ToStringEmpty();
            Remark = Remark.ToStringEmpty();
            Subject = Subject.ToStringEmpty();
            WorkflowStatus = WorkflowStatus.ToStringEmpty();
            Tags = Tags.ToStringEmpty();
            Notes = Notes.ToStringEmpty();
        }
    }
}
