/*
 * Filter predicate: an item passes when it implements IHasJobId and GuidFilter.Filter accepts its
 * JobId against the given Guid sequence. Any other item or filter value fails.
 */
using System;
using System.Collections.Generic;
using Dravidor.Business;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    public class JobIdFilter
    {
        public static bool FilterJobId(object item, object guids)
        {
            var propertyValue = item as IHasJobId;
            if (propertyValue == null)
                return false;

            var guidsList = guids as IEnumerable<Guid>;
            if (guidsList == null)
                return false;

            return GuidFilter.Filter(propertyValue.JobId, guidsList);
        }
    }
}
