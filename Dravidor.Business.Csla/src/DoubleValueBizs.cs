/*
 * Holds an editable list of DoubleValueBiz children and offers lookup by value, sorted views and
 * copying. AddNew goes through AddNewCore, which makes each child with
 * DoubleValueBiz.NewDoubleValueBiz, and a fetch builds one child per number in the given list.
 * Every sorted view orders ascending by value, whatever the order of the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;

namespace Dravidor.Business.Csla
{
  [Serializable]
  public class DoubleValueBizs : CoreBusinessListBase<DoubleValueBizs, DoubleValueBiz>
  {
    protected override object AddNewCore()
    {
      DoubleValueBiz doubleValueBiz = DoubleValueBiz.NewDoubleValueBiz();
            Add(doubleValueBiz);
      return doubleValueBiz;
    }

    /// <summary>
    /// Uses GeometryHelper.IsEqualTo instead of ==, and returns the first item it accepts or null.
    /// </summary>
    public DoubleValueBiz GetDoubleValueBiz(double value)
    {
      foreach (DoubleValueBiz i in this)
        if (Dravidor.Business.GeometryHelper.IsEqualTo(i.Value, value))
          return i;

      return null;
    }

    public DoubleValueBiz[] GetSortedDoubleValueBizs()
    {
      return this.OrderBy(v => v.Value).ToArray();
    }

    public double[] GetSortedDoubleValueNumbers()
    {
      return this.OrderBy(v => v.Value).Select(v => v.Value).ToArray();     
    }

    /// <summary>
    /// Example: items holding 3, 1 and 2 give "1, 2, 3".
    /// </summary>
    public override string ToString()
    {
      double[] doubleValues = GetSortedDoubleValueNumbers();
      string allValues = string.Join(", ", doubleValues);
      return allValues;
    }

    /// <summary>
    /// Clears the list first, then adds a new child through AddNew for each source item, so the
    /// result has the source's order and count.
    /// </summary>
    public void CopyFrom(DoubleValueBizs copyFrom)
    {
      this.Clear();
      foreach (DoubleValueBiz copyI in copyFrom)
      {
        DoubleValueBiz copyToI = this.AddNew();
        copyToI.CopyFrom(copyI);
      }
    }

    #region Data Access

    public static DoubleValueBizs NewDoubleValueBizs()
    {
      return DataPortal.CreateChild<DoubleValueBizs>();
    }

    public static DoubleValueBizs GetDoubleValueBizs(List<double> values)
    {
      return DataPortal.FetchChild<DoubleValueBizs>(values);
    }

    private void Child_Fetch(List<double> values)
    {
      // A null list leaves the collection empty.
      if (values == null)
        return;

      // List change events stay off while loading so bound controls are not told of each Add, and
      // they are turned back on afterwards.
      this.RaiseListChangedEvents = false;
      foreach (double value in values)
      {
        DoubleValueBiz i = DoubleValueBiz.GetDoubleValueBiz(value);
                Add(i);
      }
      this.RaiseListChangedEvents = true;
    }

    public List<double> ToValueList()
    {
      return this.OrderBy(v => v.Value).Select(v => v.Value).ToList();
    }
    #endregion
  }
}
