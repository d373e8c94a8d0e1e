/*
 * Redeclares DateCreated with new so it gains a setter over IHasDateCreated.
 */
using System;

namespace Dravidor.Business {
    public interface ISetDateCreated : IHasDateCreated {
        new DateTime? DateCreated { get; set; }
    }
}
