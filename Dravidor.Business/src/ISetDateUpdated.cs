/*
 * Redeclares DateUpdated with new so it gains a setter over IHasDateUpdated.
 */
using System;

namespace Dravidor.Business {
    public interface ISetDateUpdated : IHasDateUpdated {
        new DateTime? DateUpdated { get; set; }
    }
}
