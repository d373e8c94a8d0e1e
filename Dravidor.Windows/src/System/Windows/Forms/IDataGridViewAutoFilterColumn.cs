using System.Collections;

namespace System.Windows.Forms
{
    /// <summary>
    /// A grid column with an Excel-like filter in its header: the values to choose from, the
    /// filter applied, and whether the filter is saved with the grid's settings.
    /// </summary>
    public interface IDataGridViewAutoFilterColumn
    {
        IEnumerable SelectableValues { get; }
        bool IsFiltered { get; }
        bool CanSaveFilter { get; set; }
        bool SaveFilter { get; set; }
        void LoadSelectableValues();
        void ApplyFilter(IEnumerable selectableValues);
        void RemoveFilter();
    }
}
