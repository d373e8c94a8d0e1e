/*
 * Mutable carrier for a drawing's secondary fields: four title lines, sheet number and total,
 * drawing type, border path, and a set of free-text descriptive fields. ToStringEmpty passes most
 * text fields through DalHelper.ToStringEmpty and leaves Title3, Title4, DrawingTypeName and
 * BorderPath untouched.
 */
using System;
using Dravidor.Business.Dal;

namespace RalnoVel.TelriRex.Business
{
    internal class DrawingSecondaryData
    {
        public Guid Id { get; set; }
        /// <summary>A stored Title1 (not null) is a custom title; null shows the project name.</summary>
        public bool IsCustomTitle1 { get; set; }
        /// <summary>A stored Title2 (not null) is a custom title; null shows the job name.</summary>
        public bool IsCustomTitle2 { get; set; }
        public String Title1 { get; set; }
        public String Title2 { get; set; }
        public String Title3 { get; set; }
        public String Title4 { get; set; }
        public Int32 SheetNumber { get; set; }
        public Int32 SheetTotal { get; set; }
        public Guid DrawingTypeId { get; set; }
        public String DrawingTypeName { get; set; }
        public String BorderPath { get; set; }
        public String Classification { get; set; }
        public String Client { get; set; }
        public String Comment { get; set; }
        public String Description { get; set; }
        public String Identifier { get; set; }
        public String Label { get; set; }
        public String MultilineText { get; set; }
        public String Remark { get; set; }
        public String Subject { get; set; }
        public String WorkflowStatus { get; set; }
        public String Tags { get; set; }
        public String Notes { get; set; }

        /// <summary>
        /// Title1 and Title2 are included. Their IsCustomTitle flags depend on whether the stored
        /// title was null, so if DalHelper.ToStringEmpty replaces nulls, those flags must be set
        /// from the stored values before this runs. Sheet numbers, ids and the four untouched text
        /// fields are not affected.
        /// </summary>
        public void ToStringEmpty()
        {
            Title1 = DalHelper.ToStringEmpty(Title1);
            Title2 = DalHelper.ToStringEmpty(Title2);
            Classification = DalHelper.ToStringEmpty(Classification);
            Client = DalHelper.ToStringEmpty(Client);
            Comment = DalHelper.ToStringEmpty(Comment);
            Description = DalHelper.ToStringEmpty(Description);
            Identifier = DalHelper.ToStringEmpty(Identifier);
            Label = DalHelper.ToStringEmpty(Label);
            MultilineText = DalHelper.ToStringEmpty(MultilineText);
            Remark = DalHelper.ToStringEmpty(Remark);
            Subject = DalHelper.ToStringEmpty(Subject);
            WorkflowStatus = DalHelper.ToStringEmpty(WorkflowStatus);
            Tags = DalHelper.ToStringEmpty(Tags);
            Notes = DalHelper.ToStringEmpty(Notes);
        }
    }
}
