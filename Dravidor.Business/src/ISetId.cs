/*
 * Redeclares Id with new so it gains a setter over IHasId.
 */
using System;

namespace Dravidor.Business {
    public interface ISetId : IHasId {
        new Guid Id { get; set; }
    }
}
