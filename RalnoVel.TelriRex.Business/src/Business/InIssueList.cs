/*
 * Loads the incoming issues of one project, ordered by date received, as a read-only list of
 * InIssueInfo children, and offers lookup by id.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class InIssueList : ReadOnlyListBaseHasId<InIssueList, InIssueInfo>, IHasProjectId
    {
        //-------------

        public Guid ProjectId { get; private set; }

        //-------------

        public InIssueInfo GetInIssueInfo(Guid id)
        {
            // Linear scan that returns the first item with a matching id, or null when none
            // matches.
            foreach (InIssueInfo itemInfo in this)
            {
                if (itemInfo.Id == id)
                    return itemInfo;
            }
            return null;
        }

//-------------

public string ToString(string projectNumber)
{
    return projectNumber + " " + StringsCtb.InIssues.ToLower();
}

//-------------

public static InIssueList GetList(Guid projectId)
{
    return DataPortal.Fetch<InIssueList>(projectId);
}

public static async Task<InIssueList> GetListAsync(Guid projectId)
{
    return await DataPortal.FetchAsync<InIssueList>(projectId);
}

private void DataPortal_Fetch(Guid projectId)
{
    // Change events are suppressed while the list is filled and turned back on at the end.
    RaiseListChangedEvents = false;
    ProjectId = projectId;

    using (var ctx = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
    {
        // The list is opened for Add only during the fill and closed again once all children are
        // in.
        IsReadOnly = false;

        var items = from i in ctx.InIssues
                    where i.ProjectId == projectId
                    orderby i.DateReceived
                    select new InIssueInfoDto
                    {
                        Id = i.Id,
                        From = i.From,
                        Number = i.Number,
                        DateCreatedUtc = i.DateCreated,
                        DateReceivedUtc = i.DateReceived,
                        Subject = i.Subject,
                        AdviceMemo = i.AdviceMemo,
                        AdviceFileName = i.AdviceFileName
                    };

        // to be used for AdviceFilePath
        var pathData = PathDataProject.GetPathDataProject(ProjectId);

        // One PathDataProject is fetched before the loop and shared by every item, so
        // AdviceFilePath works without a lookup per issue.
        foreach (var item in items)
        {
            item.PathData = pathData;

            // FetchChild hands the DTO to InIssueInfo.Child_Fetch.
            var itemCslaChild = DataPortal.FetchChild<InIssueInfo>(item);
            Add(itemCslaChild);
        }

        IsReadOnly = true;

    }

    RaiseListChangedEvents = true;
}
}
}
