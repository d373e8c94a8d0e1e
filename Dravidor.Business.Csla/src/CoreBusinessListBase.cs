/*
 * Editable binding-list base that can re-run item rules after each insert, remove or replace, and
 * that forwards the debug and dirty-tracking walks to its items. Rule re-checking is off unless a
 * derived class overrides the flag, and even then happens only while list change events are
 * raised.
 */
#region UsingDirectives

using System;
using System.Collections.Generic;

#endregion UsingDirectives

namespace Dravidor.Business.Csla
{
    [System.Serializable]
    public abstract class CoreBusinessListBase<T, C> : global::Csla.BusinessBindingListBase<T, C>, ICslaExtensions where T : CoreBusinessListBase<T, C> where C : global::Csla.Core.IEditableBusinessObject
    {
        #region Overrides

        /// <summary>
        /// Override to return true to re-check every item's rules after each list change.
        /// </summary>
        protected virtual bool CheckRulesOnInsertRemoveOrSetItemIfRaiseListChangedEvents { get { return false; } }

        protected override void InsertItem(int index, C item)
        {
            base.InsertItem(index, item);
            DoCheckRulesOnInsertRemoveOrSetItemIfRaiseListChangedEvents();
        }

        /// <summary>
        /// Runs after the base removal, so only the items still in the list are checked.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            DoCheckRulesOnInsertRemoveOrSetItemIfRaiseListChangedEvents();
        }

        protected override void SetItem(int index, C item)
        {
            base.SetItem(index, item);
            DoCheckRulesOnInsertRemoveOrSetItemIfRaiseListChangedEvents();
        }

        private void DoCheckRulesOnInsertRemoveOrSetItemIfRaiseListChangedEvents()
        {
            // With RaiseListChangedEvents off, as during bulk loading, no re-check happens even
            // when the flag is true.
            if (!RaiseListChangedEvents) return;
            if (CheckRulesOnInsertRemoveOrSetItemIfRaiseListChangedEvents) CheckRules();
        }

        #endregion Overrides

        #region ICheckRulesList

        public void CheckRules()
        {
            // Items that do not implement ICheckRulesPlus are skipped.
            foreach (C item in this)
            {
                ICheckRulesPlus checkRules = item as ICheckRulesPlus;
                if (checkRules != null) checkRules.CheckRules();
            }
        }

        #endregion ICheckRulesList

        #region ICslaExtensions

        public void DumpEditLevel() { EditLevel.Dump(ToString()); }

        public void DumpAllEditLevels()
        {
            DumpEditLevel();
            foreach (C item in this)
            {
                ICslaExtensions cslaExtensions = item as ICslaExtensions;
                if (cslaExtensions != null) cslaExtensions.DumpAllEditLevels();
            }
        }

        public void DumpAllIsDirty()
        {
            List<object> list = GetIsDirty(null);
            if (list.Count > 0)
            {
                "DIRTY:".Dump();
                foreach (var item in list) item.Dump();
            }
        }

        /// <summary>
        /// The list itself is never added; only items implementing ICslaExtensions report
        /// themselves and their children into the shared list, so a list whose items are all clean
        /// yields an empty result.
        /// </summary>
        public List<object> GetIsDirty(List<object> list)
        {
            if (list == null)
                list = new List<object>();

            foreach (C item in this)
            {
                ICslaExtensions cslaExtensions = item as ICslaExtensions;
                if (cslaExtensions != null)
                    cslaExtensions.GetIsDirty(list);
            }

            return list;
        }

        #endregion ICslaExtensions
    }
}
