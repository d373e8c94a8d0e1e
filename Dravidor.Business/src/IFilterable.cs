/*
 * A list that is also sortable and exposes a FilterMethod, filtering by property name and value,
 * removal of the filter, and events around filter changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dravidor.Business
{
    public interface IFilterable : IList, ISortable
    {
        IEnumerable SourceList { get; }
        FilterMethod FilterMethod { get; set; }

        void ApplyFilter(string propertyName, object filter);
        void RemoveFilter();
        bool IsFiltered { get; }
        event EventHandler FilterChanging;
        event EventHandler FilterChanged;
    }
}
