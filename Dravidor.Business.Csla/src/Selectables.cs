/*
 * Keeps a bindable list of selectable items and builds filtered views over it: one that shows only
 * the selected items, and one sorted by the first configured property. The property array is set
 * once in the constructor and read again each time a sorted view is built, so both sorted paths
 * use the same setting.
 */
namespace Dravidor.Business.Csla
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using global::Csla.Core;

  /// <summary>
  ///   A bindable list of selectable items with helpers to get the selected items and filtered views.
  /// </summary>
  /// <typeparam name="T">The type of the items in the list.</typeparam>
  [Serializable]
  public class Selectables<T> : BindingList<T>, ISelectables
    where T : ISelectable
  {
    /// <summary>
    ///   Gets the properties used to sort the list.
    /// </summary>
    public IPropertyInfo[] PropertyInfos { get; private set; }

    public void AddRange(IEnumerable<T> items)
    {
      foreach (T item in items)
        Add(item);
    }

    /// <summary>
    /// Evaluated on each call, and the returned array is a snapshot that does not follow later
    /// selection changes.
    /// </summary>
    public T[] GetSelectedItems()
    {
      return this.Where(item => item.Selected).ToArray();
    }

    ISelectable[] ISelectables.GetSelectedItems()
    {
      return GetSelectedItems().Cast<ISelectable>().ToArray();
    }

    public object[] GetSelectedObjects()
    {
      return GetSelectedItems().Cast<object>().ToArray();
    }

    public FilterableBindingList<T> GetSelectableFilter()
    {
      var filter = new FilterableBindingList<T>(this);
      ((FilterableBindingListBase<T>) filter).FilterMethod = new FilterMethod(SelectableFilter.FilterSelected);
      return filter;
    }

    IFilterable ISelectables.GetSelectableFilter()
    {
      return GetSelectableFilter();
    }

    public FilterableBindingList<T> GetSortedFilter()
    {
      return GetSortedFilter(this, PropertyInfos);
    }

    private static FilterableBindingList<T> GetSortedFilter(IList<T> list, IPropertyInfo[] propertyInfos)
    {
      // Only the first property name is used, so with two properties the second is ignored; a null
      // or empty array falls back to the factory's default sort.
      if (propertyInfos != null && propertyInfos.Length != 0)
        return FilterFactory.GetSortedFilter<T>(list, propertyInfos[0].Name);

      return FilterFactory.GetSortedFilter<T>(list);
    }

    IFilterable ISelectables.GetSortedFilter()
    {
      return GetSortedFilter();
    }

    void ISelectables.GetFilters(out IFilterable selectableFilter, out IFilterable sortedFilter)
    {
      var filter = GetSelectableFilter();
      selectableFilter = filter;
      // The sorted view is built over the selection filter, not over this list.
      sortedFilter = GetSortedFilter(filter, PropertyInfos);
    }

    public Selectables(IPropertyInfo[] propertyInfos)
    {
      PropertyInfos = propertyInfos;
    }

    public Selectables(IPropertyInfo[] propertyInfos, IEnumerable<T> items)
      : this(propertyInfos)
    {
      AddRange(items);
    }
  }
}
