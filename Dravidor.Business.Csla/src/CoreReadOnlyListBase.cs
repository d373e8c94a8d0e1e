/*
 * Read-only binding-list base with lookup and removal by Guid for items that implement IHasId.
 * Lookups scan the list in order, and removal temporarily lifts the read-only state.
 */
#region UsingDirectives

using global::Csla.Core;

#endregion UsingDirectives

namespace Dravidor.Business.Csla
{
    [System.Serializable]
    public abstract class CoreReadOnlyListBase<T, C> : global::Csla.ReadOnlyBindingListBase<T, C> where T : CoreReadOnlyListBase<T, C>
    {
        #region Public Methods

        /// <summary>
        /// Linear scan that returns the first item whose Id matches and skips items without IHasId;
        /// when nothing matches it returns default(C), which is null for reference types.
        /// </summary>
        public C GetItem(System.Guid id)
        {
            foreach (C child in this)
            {
                IHasId hasId = child as IHasId;
                if (hasId == null) continue;
                if (hasId.Id == id) return child;
            }
            return default(C);
        }

        public bool Contains(System.Guid id)
        {
            // True when GetItem finds a match, so duplicates and the first-match rule are the same
            // as there.
            return GetItem(id) != null;
        }

        public void ForceRemove(System.Guid id)
        {
            C child = GetItem(id);
            if (child == null) return;
            // The read-only list rejects Remove while IsReadOnly is true, so the flag is cleared
            // around the call and set again afterwards.
            IsReadOnly = false;
            Remove(child);
            IsReadOnly = true;
        }

        #endregion Public Methods
    }
}
