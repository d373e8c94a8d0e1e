/*
 * Caches job lists per parent id; the base ListCache Get calls Load only when that id isn't cached
 * yet.
 */
using System;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Business
{
    public class JobListCache : ListCache<Dravidor.Cooperative.Business.JobList>
    {
        protected override Dravidor.Cooperative.Business.JobList Load(Guid parentId)
        {
            // If this throws, the base Get caches nothing for the id.
            return Dravidor.Cooperative.Business.JobList.GetList(parentId);
        }
    }
}
