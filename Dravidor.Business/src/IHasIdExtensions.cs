using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravidor.Business {
    public static class IHasIdExtensions {
        /// <summary>
        /// The ids of the items, in their order.
        /// </summary>
        public static Guid[] GetIds(this IEnumerable<IHasId> items) {
            return items.Select(i => i.Id).ToArray();
        }
    }
}
