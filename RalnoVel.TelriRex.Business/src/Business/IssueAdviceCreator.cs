/*
 * Builds the issue advice document: a title, the project table, the recipients table and one table
 * per transmittal in Issue.Transmittals order, then hands off to the base Create. The output path
 * is the issue's AdviceFileNameDocx.
 */
using DocumentFormat.OpenXml.Wordprocessing;
using Dravidor.Business;
using System;

namespace RalnoVel.TelriRex.Business
{
    internal class IssueAdviceCreator : AdviceCreatorBase
    {
        public IssueAdviceCreator(OutIssue issue, OutIssueAdviceTemplate template)
            : base(issue, issue.AdviceFileNameDocx, template)
        {
        }

        public override void Create()
        {
            Body.AppendTitle(Title);

            AddProjectTable();

            AddRecipientsTable();

            AddTransmittalTables();

            // Called last, after all body content has been appended.
            base.Create();
        }


        /// <summary>
        /// The uppercased advice label, a space, then the issue's ToString text.
        /// </summary>
        protected override string Title => StringsCtb.IssueAdvice.ToUpper() + " " + Issue.ToString();

        private void AddTransmittalTables()
        {
            foreach (OutTransmittal transmittal in Issue.Transmittals)
                AddTransmittalTable(transmittal);
        }
    }
}
