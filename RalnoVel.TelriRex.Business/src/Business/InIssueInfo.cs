/*
 * Holds a read-only snapshot of one incoming issue. It is filled by Child_Fetch from an
 * InIssueInfoDto when InIssueList loads from the database, or by OnObjectSaved, which copies the
 * fields of an InIssue. In both paths SetFrom runs last because it uses Number.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class InIssueInfo : ReadOnlyBaseHasId<InIssueInfo>
    {
        //-------- FromProperty

        public static readonly PropertyInfo<MultiValueSortItem> FromProperty = RP<MultiValueSortItem>(p => p.From, StringsBiz.From);

        public MultiValueSortItem From { get; private set; }

        //-------- NumberProperty

        public static readonly PropertyInfo<SortValueItem> NumberProperty = RP<SortValueItem>(p => p.Number, StringsBiz.Number);

        public SortValueItem Number { get; private set; }

        //-------- DateCreatedProperty

        public static readonly PropertyInfo<DateTime> DateCreatedProperty = RP<DateTime>(p => p.DateCreated, StringsCtb.DateCreated);

        public DateTime DateCreated { get; private set; }

        //-------- DateReceivedProperty

        public static readonly PropertyInfo<DateTime> DateReceivedProperty = RP<DateTime>(p => p.DateReceived, StringsCtb.DateReceived);

        public DateTime DateReceived { get; private set; }

        //-------- SubjectProperty

        public static readonly PropertyInfo<string> SubjectProperty = RP<string>(p => p.Subject, StringsBiz.Subject);

        public string Subject { get; private set; }

        //-------- AdviceMemoProperty

        public static readonly PropertyInfo<string> AdviceMemoProperty = RP<string>(p => p.AdviceMemo, StringsCtb.AdviceMemo);

        public string AdviceMemo { get; private set; }

        //-------- AdviceFileName

        public string AdviceFileName { get; private set; }

        //-------- projectPathData
        
        public PathDataProject PathData { get; private set; }



        //--------  AdviceFilePath

        public string AdviceFilePath
        {
            // Depends on PathData, which both fill paths set, to turn the stored file name into a
            // path.
            get { return PathData.GetFilePath(AdviceFileName); }
        }

        void SetFrom(string from)
        {
            // Number must already be set, because the sort item pairs the sender with it. The
            // sender text first goes through InIssue.GetFromOrNone.
            From = new MultiValueSortItem(InIssue.GetFromOrNone(from), Number);
        }



        public void OnObjectSaved(InIssue inIssue)
        {
            Id = inIssue.Id;
            Number = inIssue.Number;
            // Dates are copied here as they are, while Child_Fetch converts them from UTC.
            DateCreated = inIssue.DateCreated;
            DateReceived = inIssue.DateReceived;
            Subject = inIssue.Subject;
            AdviceMemo = inIssue.AdviceMemo;
            AdviceFileName = inIssue.AdviceFileName;
            PathData = inIssue.PathData;
            // Kept after Number is assigned so that From pairs with the new number rather than the
            // old one.
            SetFrom(inIssue.From);
        }

        public override string ToString()
        {
            return Number.ToString();
        }

        //-------------------- Child Data Access

        void Child_Fetch(InIssueInfoDto dto)
        {
            Id = dto.Id;
            Number = dto.Number;
            // ToLocalTime treats a value whose Kind is Utc or Unspecified as UTC. For example,
            // 10:00 in a UTC+2 zone becomes 12:00.
            DateCreated = dto.DateCreatedUtc.ToLocalTime();
            DateReceived = dto.DateReceivedUtc.ToLocalTime();
            Subject = dto.Subject;
            AdviceMemo = dto.AdviceMemo;
            AdviceFileName = dto.AdviceFileName;
            PathData = dto.PathData;
            // Must stay after Number, for the same reason as in OnObjectSaved.
            SetFrom(dto.From);
        }

        protected override string FriendlyNameSingular { get { return StringsCtb.InIssue; } }

        protected override string FriendlyNamePlural { get { return StringsCtb.InIssues; } }
    }

    /// <summary>
    /// Carries the columns of one issue from the query to Child_Fetch. The query leaves PathData
    /// unset, and InIssueList assigns it afterwards.
    /// </summary>
    [Serializable]
    public class InIssueInfoDto
    {
        public Guid Id { get; set; }
        public string From { get; set; }
        public string Number { get; set; }
        public DateTime DateCreatedUtc { get; set; }
        public DateTime DateReceivedUtc { get; set; }
        public string Subject { get; set; }
        public string AdviceMemo { get; set; }
        public string AdviceFileName { get; set; }
        public PathDataProject PathData { get; set; }
    }
}
