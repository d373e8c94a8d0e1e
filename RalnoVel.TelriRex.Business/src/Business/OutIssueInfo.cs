/*
 * Provides a read-only summary of one out-issue for list display, filled by Child_Fetch from an
 * OutIssueInfoDto that OutIssueList builds and completes. The raw number and alternative number
 * are kept privately beside the formatted display Number. This lets the advice file names be
 * rebuilt from them, the project config and the category. OnObjectSaved refreshes the category,
 * cancellation, receipts and file names from a saved OutIssue.
 */
using System;
using Csla;
using System.ComponentModel.DataAnnotations;
using Dravidor.Business;
using Dravidor.Business.Csla;


namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class OutIssueInfo : CategoryReadOnlyBase<OutIssueInfo>
    {
        public static readonly PropertyInfo<SortValueItem> NumberProperty = RP<SortValueItem>(p => p.Number, StringsBiz.Number);
        public Guid ProjectId { get; private set; }
        public ProjectConfig ProjectConfig { get; private set; }
        /// <summary>
        /// These raw values are kept only for building advice file names; Number holds the
        /// formatted value shown and sorted on.
        /// </summary>
        private int m_number;
        private string m_alternativeNumber;
        public SortValueItem Number { get; private set; }

        public static readonly PropertyInfo<DateTime> DateProperty = RP<DateTime>(p => p.Date, StringsBiz.Date);
        public DateTime Date { get; private set; }

        public static readonly PropertyInfo<string> SubjectProperty = RP<string>(p => p.Subject, StringsBiz.Subject);
        public string Subject { get; private set; }

        public static readonly PropertyInfo<string> AdviceMemoProperty = RP<string>(p => p.AdviceMemo, StringsCtb.AdviceMemo);
        public string AdviceMemo { get; private set; }

        /// <summary>
        /// Reads ProjectConfig, the raw numbers and Category, so it must run after all three are
        /// set. Both callers therefore call SetCategoryProperties first.
        /// </summary>
        private void SetAdviceFileNames()
        {
            this.AdviceFileNameDocx = OutIssue.GetAdviceFileNameDocx(ProjectConfig, m_number, m_alternativeNumber, this.Category.ToString());
            this.AdviceFileNamePdf = OutIssue.GetAdviceFileNamePdf(ProjectConfig, m_number, m_alternativeNumber, this.Category.ToString());
        }

        public string AdviceFileNameDocx { get; private set; }
        public string AdviceFileNamePdf { get; private set; }
        public bool UseDrawingAlternativeNumbers { get; private set; }

        public static readonly PropertyInfo<bool> IsCancelledProperty = RP<bool>(p => p.IsCancelled, StringsBiz.Cancelled);
        public bool IsCancelled { get; private set; }

        public static readonly PropertyInfo<string> ReceiptsConfirmedProperty = RP<string>(p => p.ReceiptsConfirmed, StringsCtb.ReceiptsConfirmed);
        public string ReceiptsConfirmed { get; private set; }


        /// <summary>
        /// Only the category, cancellation flag, receipts text and advice file names follow the
        /// saved issue. Number, Date, Subject, AdviceMemo and the stored raw numbers keep their
        /// fetched values.
        /// </summary>
        public void OnObjectSaved(OutIssue issue)
        {
            this.SetCategoryProperties(issue.Category, Number);
            this.IsCancelled = issue.IsCancelled;
            this.ReceiptsConfirmed = issue.ReceiptsConfirmed;
            this.SetAdviceFileNames();
        }

        /// <summary>
        /// The display number doubles as the text form of the item.
        /// </summary>
        public override string ToString()
        {
            return this.Number.Value;
        }

        private void Child_Fetch(OutIssueInfoDto dto)
        {
            this.m_number = dto.Number;
            this.m_alternativeNumber = dto.AlternativeNumber;
            this.ProjectId = dto.Project.Id;
            // ProjectConfig has to be set before SetAdviceFileNames runs at the end of this
            // method.
            this.ProjectConfig = dto.Project;
            this.Id = dto.Id;
            // Picks the issue number or alternative number, together with the project number, and
            // converts the result to a SortValueItem.
            this.Number = (SortValueItem)OutIssue.GetNumberOrAlternativeNumber(dto.Project.Number, dto.Number, dto.AlternativeNumber);
            this.Date = dto.DateUtc.ToLocalTime();
            this.Subject = dto.Subject;
            this.AdviceMemo = dto.AdviceMemo;
            this.UseDrawingAlternativeNumbers = dto.UseDrawingAlternativeNumbers;
            this.IsCancelled = dto.IsCancelled;
            // This is the same rule as the history rows: for example, 2 recipients able to confirm
            // and 3 transmittals give 6 possible receipts.
            int maximumPossibleReceipts = dto.NumberOfRecipientsCanHaveReceipts * dto.NumberOfTransmittals;
            this.ReceiptsConfirmed = OutIssue.FormatReceiptsConfirmed(dto.ActualReceipts, maximumPossibleReceipts);
            // Category is applied before the advice file names are built, because those names
            // include it.
            this.SetCategoryProperties(dto.Category, Number);
            this.SetAdviceFileNames();
        }

        #region Overrides of ReadOnlyBase<OutIssueInfo>

        protected override string FriendlyNameSingular { get { return StringsCtb.OutIssue; } }
        protected override string FriendlyNamePlural { get { return StringsCtb.OutIssues; } }

        #endregion
    }

    /// <summary>
    /// Carries one out-issue's data into OutIssueInfo. OutIssueList's query fills most fields, then
    /// sets Project, ActualReceipts and NumberOfRecipientsCanHaveReceipts itself before the child
    /// fetch.
    /// </summary>
    [Serializable]
    public class OutIssueInfoDto
    {
        public Guid Id { get; set; }
        public ProjectConfig Project { get; set; }
        public string Category { get; set; }
        public int Number { get; set; }
        public string AlternativeNumber { get; set; }
        public DateTime DateUtc { get; set; }
        public string Subject { get; set; }
        public string AdviceMemo { get; set; }
        public bool UseDrawingAlternativeNumbers { get; set; }
        public bool IsCancelled { get; set; }
        public int ActualReceipts { get; set; }
        public int NumberOfRecipientsCanHaveReceipts { get; set; }
        public int NumberOfTransmittals { get; set; }
    }
}
