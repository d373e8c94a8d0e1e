/*
 * A list of selectable items that returns its selections and hands out selectable and sorted
 * filters, singly or together.
 */
using System.Collections;
using Csla.Core;

namespace Dravidor.Business.Csla
{
  public interface ISelectables : IList
  {
    IPropertyInfo[] PropertyInfos { get; }

    ISelectable[] GetSelectedItems();

    object[] GetSelectedObjects();

    IFilterable GetSelectableFilter();

    IFilterable GetSortedFilter();

    void GetFilters(out IFilterable selectableFilter, out IFilterable sortedFilter);
  }
}
