/*
 * Nullable creation date, read-only here; ISetDateCreated redeclares it with a setter.
 */
using System;

namespace Dravidor.Business {
    public interface IHasDateCreated {
        DateTime? DateCreated { get; }
    }
}
