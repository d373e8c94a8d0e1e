using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// Filter of a list view on an id property: an item passes when its id is one of the ids.
    /// </summary>
    public static class GuidFilter
    {
        public static bool Filter(Guid value, IEnumerable<Guid> ids)
        {
            if (ids == null) return false;
            return ids.Contains(value);
        }
    }
}
