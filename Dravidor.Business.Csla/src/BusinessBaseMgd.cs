/*
 * Extends the CSLA editable business base with friendly names, a save that can force an update,
 * string property helpers, copying single properties from another instance, and debug walks over
 * the object graph. The dirty-tracking and dump methods reach children through
 * FieldManager.GetChildren and recurse into any child that implements the same interface, so a
 * whole tree of these objects and CoreBusinessListBase lists can be handled from its root. The
 * rule helpers wrap BusinessRules so callers can re-check rules and refresh bound properties in
 * one call, or await the end of a full rule run.
 */
#region UsingDirectives

using System;
using System.Collections;
using System.Collections.Generic;
using global::Csla;
using global::Csla.Core;
using global::Csla.Rules;
using System.Threading.Tasks;

#endregion UsingDirectives

namespace Dravidor.Business.Csla
{
    /// <summary>
    /// The self-referencing constraint lets typed members such as CopyFrom take the concrete
    /// derived type; each derived class must supply both friendly names.
    /// </summary>
    [System.Serializable]
    public abstract class BusinessBaseMgd<T> : global::Csla.BusinessBase<T>, ICheckRulesPlus, IFriendlyName, ICslaExtensions, ICopyFrom where T : BusinessBaseMgd<T>
    {
        #region Abstract Methods

        /// <summary>
        /// Reaches callers only through the explicit IFriendlyName implementation at the end of the
        /// class.
        /// </summary>
        protected abstract string FriendlyNameSingular { get; }

        protected abstract string FriendlyNamePlural { get; }

        #endregion Abstract Methods

        #region Virtual Methods

        /// <summary>
        /// When forceUpdate is set the object is marked dirty before the base save runs, so the
        /// base save sees it as changed even when no property was edited.
        /// </summary>
        protected override Task<T> SaveAsync(bool forceUpdate, object userState, bool isSync)
        {
            if (forceUpdate) MarkDirty();

            return base.SaveAsync(forceUpdate, userState, isSync);
        }

        #endregion Virtual Methods

        #region Methods

        /// <summary>
        /// Writes the trimmed text back only when trimming changed it, e.g. " abc " becomes "abc"
        /// while "abc" is left alone; LoadProperty stores the value without the rule checking that
        /// SetProperty does. The current value must be non-null because Trim is called on it;
        /// properties registered through RegisterPropertyString start as an empty string.
        /// </summary>
        protected void TrimAndLoadProperty(PropertyInfo<string> property)
        {
            string original = GetProperty<string>(property);
            string trimmed = original.Trim();
            if (original != trimmed) LoadProperty<string>(property, trimmed);
        }

        /// <summary>
        /// The default value is string.Empty rather than null, so new objects start with an empty
        /// string.
        /// </summary>
        protected static PropertyInfo<string> RegisterPropertyString(System.Linq.Expressions.Expression<Func<T, object>> propertyLambdaExpression, string friendlyName)
        {
            return RegisterProperty<string>(propertyLambdaExpression, friendlyName, string.Empty);
        }

        #endregion Methods

        #region Overrides

        protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
        {
            base.OnPropertyChanged(propertyInfo);
        }

        /// <summary>
        /// Takes the property that just changed: a change to the flag or to the date also raises a
        /// change notice for the nullable date property, so bindings to that combined value
        /// refresh. Any other property is ignored.
        /// </summary>
        protected void OnDatePropertyChanged(IPropertyInfo propertyInfo, PropertyInfo<bool> hasDateProperty, PropertyInfo<DateTime> dateProperty, PropertyInfo<DateTime?> dateOrNullProperty)
        {
            if (propertyInfo == hasDateProperty || propertyInfo == dateProperty) OnPropertyChanged(dateOrNullProperty);
        }

        #endregion Overrides

        #region ICslaExtensions

        public void DumpEditLevel()
        {
            EditLevel.Dump(ToString());
            BindingEdit.Dump("Binding edit");
        }

        /// <summary>
        /// Dumps this object first, then recurses into each FieldManager child that implements
        /// ICslaExtensions; a CoreBusinessListBase child goes on to its items.
        /// </summary>
        public void DumpAllEditLevels()
        {
            DumpEditLevel();
            var list = FieldManager.GetChildren();
            foreach (var item in list)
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
        /// Collects every object in the graph whose own fields changed, sharing one list through
        /// the recursion; pass null at the root. Only IsSelfDirty is tested, so a parent whose only
        /// changes lie in its children is not listed. Example: a clean parent holding a list with
        /// one edited item yields a list containing just that item.
        /// </summary>
        public List<object> GetIsDirty(List<object> list)
        {
            if (list == null)
                list = new List<object>();
            if (IsSelfDirty) list.Add(this);
            var values = FieldManager.GetChildren();
            foreach (var value in values)
            {
                // Children implementing ICslaExtensions, lists from this library included, recurse
                // on their own; other IList children are scanned one level deep only.
                ICslaExtensions cslaExtensions = value as ICslaExtensions;
                if (cslaExtensions != null)
                    cslaExtensions.GetIsDirty(list);
                else
                {
                    System.Collections.IList list2 = value as System.Collections.IList;
                    if (list2 != null)
                    {
                        foreach (var item in list2)
                        {
                            cslaExtensions = item as ICslaExtensions;
                            if (cslaExtensions != null) cslaExtensions.GetIsDirty(list);
                        }
                    }
                }
            }
            return list;
        }

        #endregion ICslaExtensions

        #region ICopyFrom

        /// <summary>
        /// object.Equals copes with null on either side. Reference types without value equality,
        /// such as byte arrays, count as different when they are distinct instances even with equal
        /// content, and are copied.
        /// </summary>
        public virtual void CopyFrom(T copyFrom, IPropertyInfo property)
        {
            object value = GetProperty(property);
            object copyFromValue = copyFrom.GetProperty(property);
            if (Equals(value, copyFromValue)) return;
            SetProperty(property, copyFromValue);
        }

        /// <summary>
        /// A null or wrongly typed source is ignored without error.
        /// </summary>
        void ICopyFrom.CopyFrom(object copyFrom, IPropertyInfo property)
        {
            T copyFromTyped = copyFrom as T;
            if (copyFromTyped == null) return;
            CopyFrom(copyFromTyped, property);
        }

        /// <summary>
        /// Copies one property of a child object from the matching child of copyFrom. Nothing
        /// happens if the child field was never loaded here, if either child is null, or if the
        /// child does not implement ICopyFrom; existence is checked on this object only, not on
        /// copyFrom.
        /// </summary>
        public void CopyChild(IPropertyInfo childProperty, T copyFrom, IPropertyInfo property)
        {
            // child might not exist
            if (!FieldManager.FieldExists(childProperty)) return;
            object child = GetProperty(childProperty);
            if (child == null) return;
            object copyFromChild = copyFrom.GetProperty(childProperty);
            if (copyFromChild == null) return;
            if (!(child is ICopyFrom)) return;
            ICopyFrom childCopyFrom = (ICopyFrom)child;
            childCopyFrom.CopyFrom(copyFromChild, property);
        }

        #endregion ICopyFrom

        #region ICheckRulesPlus

        bool ICheckRulesPlus.IsSuppressRuleChecking { get { return BusinessRules.SuppressRuleChecking; } }

        /// <summary>
        /// CoreBusinessListBase calls this on each of its items.
        /// </summary>
        public virtual void CheckRules()
        {
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// Re-checks one property's rules, then raises its change notice so bound controls pick up
        /// the new value and broken-rule state.
        /// </summary>
        void ICheckRulesPlus.CheckRulesAndRaiseOnPropertyChanged(IPropertyInfo property)
        {
            BusinessRules.CheckRules(property);
            OnPropertyChanged(property);
        }

        /// <summary>
        /// The unknown-property notice after a full rule run tells bindings to refresh every
        /// property.
        /// </summary>
        void ICheckRulesPlus.CheckAllRulesAndRaiseOnPropertyChanged()
        {
            BusinessRules.CheckRules();
            OnUnknownPropertyChanged();
        }

        /// <summary>
        /// The handler is attached before CheckRules starts so that a RunRulesCompleted raised
        /// during the call is not missed; the task ends on the first such event, and then the
        /// handler is detached.
        /// </summary>
        public async Task CheckAllRulesAndWaitForAllRulesToComplete()
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            EventHandler handler = (sender, e) => taskCompletionSource.SetResult(true);
            BusinessRules.RunRulesCompleted += handler;
            BusinessRules.CheckRules();
            await taskCompletionSource.Task;
            BusinessRules.RunRulesCompleted -= handler;
        }

        #endregion ICheckRulesPlus

        #region IFriendlyName

        string IFriendlyName.FriendlyNameSingular { get { return FriendlyNameSingular; } }

        string IFriendlyName.FriendlyNamePlural { get { return FriendlyNamePlural; } }

        #endregion IFriendlyName
    }
}
