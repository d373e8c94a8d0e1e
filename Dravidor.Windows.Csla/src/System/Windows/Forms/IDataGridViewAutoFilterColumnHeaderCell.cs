/*
 * A header cell contract for filtering. It binds a list on one property and returns a
 * FilterableBindingList, loads and exposes selectable values, reports whether a filter is active,
 * holds the filter-saving flags, and applies or removes a filter.
 */
using System.Collections;
using System.Collections.Generic;
using Csla.Core;
using Dravidor.Business;

namespace System.Windows.Forms
{
    public interface IDataGridViewAutoFilterColumnHeaderCell
    {
        FilterableBindingList<C> BindUI<C>(IList<C> list, IPropertyInfo property);

        IEnumerable SelectableValues { get; }

        void LoadSelectableValues();
        bool IsFiltered { get; }
        bool CanSaveFilter { get; set; }
        bool SaveFilter { get; set; }
        void ApplyFilter(IEnumerable selectableValues);
        void RemoveFilter();
    }
}
