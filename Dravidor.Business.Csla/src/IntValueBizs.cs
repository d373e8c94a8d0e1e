/*
 * Holds an editable list of IntValueBiz children with lookup by value, ascending views and two
 * ways to overwrite the contents. AddNew goes through AddNewCore, which makes each child with
 * IntValueBiz.NewIntValueBiz, and a fetch builds one child per number in the list. Both CopyFrom
 * overloads reuse the existing children in place, and they add or remove items only to match the
 * source count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;

namespace Dravidor.Business.Csla
{
  [Serializable]
  public class IntValueBizs : CoreBusinessListBase<IntValueBizs, IntValueBiz>
  {
    protected override object AddNewCore()
    {
      IntValueBiz intValueBiz = IntValueBiz.NewIntValueBiz();
            Add(intValueBiz);
      return intValueBiz;
    }

    /// <summary>
    /// Exact match, returning the first item with that value or null.
    /// </summary>
    public IntValueBiz GetIntValueBiz(int value)
    {
      foreach (IntValueBiz i in this)
        if (i.Value == value)
          return i;

      return null;
    }

    public IntValueBiz[] GetSortedIntValueBizs()
    {
      return this.OrderBy(v => v.Value).ToArray();
    }

    public int[] GetSortedIntValueNumbers()
    {
      return this.OrderBy(v => v.Value).Select(v => v.Value).ToArray();
    }

    public override string ToString()
    {
      int[] intValues = GetSortedIntValueNumbers();
      string allValues = string.Join(", ", intValues);
      return allValues;
    }

    /// <summary>
    /// Overwrites items by position and adds new ones only as needed. Example: if this list holds 5
    /// items and copyFrom holds 3, items 0 to 2 take the new values and items 3 and 4 are removed.
    /// A null source empties the list.
    /// </summary>
    public void CopyFrom(IntValueBizs copyFrom)
    {
      int i = 0;
      if (copyFrom != null)
      {
        foreach (IntValueBiz copyI in copyFrom)
        {
          IntValueBiz copyToI = (i < this.Count) ? this[i] : this.AddNew();
          copyToI.CopyFrom(copyI);
          i++;
        }
      }

      // remove left over
      while (this.Count > i)
        this.RemoveAt(i);
    }

    /// <summary>
    /// Uses the same positional reuse as the other overload, but writes the raw ints straight into
    /// Value.
    /// </summary>
    public void CopyFrom(IEnumerable<int> copyFrom)
    {
      int i = 0;
      if (copyFrom != null)
        foreach (int copyI in copyFrom)
        {
          IntValueBiz copyToI = (i < this.Count) ? this[i] : this.AddNew();
          copyToI.Value = copyI;
          i++;
        }

      // remove left over
      while (this.Count > i)
        this.RemoveAt(i);
    }

    #region Data Access

    public static IntValueBizs NewIntValueBizs()
    {
      return DataPortal.CreateChild<IntValueBizs>();
    }

    public static IntValueBizs GetIntValueBizs(List<int> values)
    {
      return DataPortal.FetchChild<IntValueBizs>(values);
    }

    private void Child_Fetch(List<int> values)
    {
      // A null list leaves the collection empty.
      if (values == null)
        return;

      // Events stay off while loading so bindings are not notified of each Add.
      this.RaiseListChangedEvents = false;
      foreach (int value in values)
      {
        IntValueBiz i = IntValueBiz.GetIntValueBiz(value);
                Add(i);
      }
      this.RaiseListChangedEvents = true;
    }

    /// <summary>
    /// Always returns the values ascending, not in list order.
    /// </summary>
    public List<int> ToValueList()
    {
      return this.OrderBy(v => v.Value).Select(v => v.Value).ToList();
    }
    #endregion
  }
}
