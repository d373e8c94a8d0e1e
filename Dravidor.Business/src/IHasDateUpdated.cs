/*
 * Nullable update date, read-only here; ISetDateUpdated redeclares it with a setter.
 */
using System;

namespace Dravidor.Business {
    public interface IHasDateUpdated {
        DateTime? DateUpdated { get; }
    }
}
