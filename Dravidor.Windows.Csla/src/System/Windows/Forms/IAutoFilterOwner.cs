/*
 * Requests an owner serves: apply or remove a filter, sort either way, and expose whether filter
 * saving is available and enabled.
 */
using System.Collections;

namespace System.Windows.Forms
{
    public interface IAutoFilterOwner
    {
        void ApplyFilter(IEnumerable selectableValues);
        void RemoveFilter();
        void SortAscending();
        void SortDescending();
        bool CanSaveFilter { get; }
        bool SaveFilter { get; set; }
    }
}
