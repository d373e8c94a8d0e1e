/*
 * Read-only Guid identity; IHasIdDalBase requires it of its items.
 */
using System;

namespace Dravidor.Business {
    public interface IHasId {
        Guid Id { get; }
    }
}
