/*
 * Exposes GetEnumerator so foreach can walk a sequence of IHasCategory items.
 */
using System.Collections.Generic;

namespace Dravidor.Business {
    public interface ICategoryList {
        IEnumerator<IHasCategory> GetEnumerator();
    }
}
