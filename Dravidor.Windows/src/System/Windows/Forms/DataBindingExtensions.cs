using Dravidor.Business;
using Dravidor.Windows;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace System.Windows.Forms;

/// <summary>
/// Extension methods that bind controls to a BindingSource and manage binding sources, grids and
/// search boxes as a group.
/// </summary>
public static class DataBindingExtensions
{
    public static Binding Bind(this CheckBox chk, BindingSource bindingSource, string objPropertyName)
    {
        return chk.BindCheckState(bindingSource, objPropertyName);
    }

    public static Binding Bind(this ComboBox cbo, BindingSource bindingSource, string objPropertyName)
    {
        // A DropDownList combo box cannot hold free text, so it binds to SelectedValue; editable
        // styles bind Text so typed values reach the data source.
        if (cbo.DropDownStyle == ComboBoxStyle.DropDownList) return cbo.BindSelectedValue(bindingSource, objPropertyName);
        return cbo.BindText(bindingSource, objPropertyName);
    }

    public static Binding Bind(this TextBoxBase txt, BindingSource bindingSource, string objPropertyName, string? formatString = null)
    {
        return txt.BindText(bindingSource, objPropertyName, formatString);
    }

    public static Binding BindChecked(this RadioButton ctl, BindingSource bindingSource, string objPropertyName)
    {
        return ctl.BindProperty(nameof(RadioButton.Checked), bindingSource, objPropertyName);
    }

    public static Binding BindCheckState(this CheckBox chk, BindingSource bindingSource, string objPropertyName)
    {
        // A bool (null: indeterminate) is formatted to a CheckState and parsed back here, as Windows'
        // binding does itself; Mono's binding cannot convert a bool to a CheckState.
        var binding = new Binding(nameof(CheckBox.CheckState), bindingSource, objPropertyName, true, DataSourceUpdateMode.OnPropertyChanged);
        binding.Format += (sender, e) =>
        {
            if (e.Value is bool value) e.Value = value ? CheckState.Checked : CheckState.Unchecked;
            else if (e.Value == null || e.Value == DBNull.Value) e.Value = CheckState.Indeterminate;
        };
        binding.Parse += (sender, e) =>
        {
            if (e.Value is CheckState state && (e.DesiredType == typeof(bool) || e.DesiredType == typeof(bool?)))
                e.Value = state == CheckState.Indeterminate ? null : (object)(state == CheckState.Checked);
        };
        chk.DataBindings.Add(binding);
        bindingSource.FollowCurrentItemChanges();
        return binding;
    }

    public static Binding BindEditable(this TxtTextBox txt, BindingSource bindingSource, string objPropertyName)
    {
        return txt.BindPropertyDataSourceUpdateModeNever(nameof(TxtTextBox.Editable), bindingSource, objPropertyName);
    }

    public static Binding BindEnabled(this Control ctl, BindingSource bindingSource, string objPropertyName)
    {
        return ctl.BindPropertyDataSourceUpdateModeNever(nameof(Control.Enabled), bindingSource, objPropertyName);
    }

    public static Binding BindMultiline(this TextBox txt, BindingSource bindingSource, string objPropertyName)
    {
        return txt.BindPropertyDataSourceUpdateModeNever(nameof(TextBox.Multiline), bindingSource, objPropertyName);
    }

    public static Binding BindReadOnly(this TextBox txt, BindingSource bindingSource, string objPropertyName)
    {
        return txt.BindPropertyDataSourceUpdateModeNever(nameof(TextBox.ReadOnly), bindingSource, objPropertyName);
    }

    public static Binding BindSelectedValue(this ComboBox cbo, BindingSource bindingSource, string objPropertyName)
    {
        return cbo.BindProperty(nameof(ListControl.SelectedValue), bindingSource, objPropertyName);
    }

    public static Binding BindText(this Control ctl, BindingSource bindingSource, string objPropertyName, string? formatString = null)
    {
        var ret = ctl.BindProperty(nameof(Control.Text), bindingSource, objPropertyName);
        // A format string is applied only when one is given, so the default formatting of the
        // bound value is left alone otherwise.
        if (formatString != null) ret.FormatString = formatString!;            
        return ret;
    }

    public static Binding BindValue(this Control ctl, BindingSource bindingSource, string objPropertyName)
    {
        // Bound by name rather than nameof because Control has no Value property; the control must
        // expose one or the binding fails when it is added.
        return ctl.BindProperty("Value", bindingSource, objPropertyName);
    }

    public static Binding BindVisible(this Control ctl, BindingSource bindingSource, string objPropertyName)
    {
        return ctl.BindPropertyDataSourceUpdateModeNever(nameof(Control.Visible), bindingSource, objPropertyName);
    }

    /// <summary>
    /// Used for display-only properties such as Enabled, Visible and ReadOnly, whose changes must
    /// never be written back to the data object.
    /// </summary>
    public static Binding BindPropertyDataSourceUpdateModeNever(this Control ctl, string ctlPropertyName, BindingSource bindingSource, string objPropertyName)
    {
        return ctl.BindProperty(ctlPropertyName, bindingSource, objPropertyName, DataSourceUpdateMode.Never);
    }

    public static Binding BindProperty(this Control ctl, string ctlPropertyName, BindingSource bindingSource, string objPropertyName, DataSourceUpdateMode dataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged)
    {
        // Formatting is always enabled, which lets FormatString and type conversion apply between
        // control and data.
        bindingSource.FollowCurrentItemChanges();
        return ctl.DataBindings.Add(ctlPropertyName, bindingSource, objPropertyName, true, dataSourceUpdateMode);        
    }

    private static readonly FieldInfo? s_currencyManagerEditing = typeof(CurrencyManager).GetField("editing", BindingFlags.Instance | BindingFlags.NonPublic);
    private static readonly FieldInfo? s_currencyManagerListPosition = typeof(CurrencyManager).GetField("listposition", BindingFlags.Instance | BindingFlags.NonPublic);
    private static readonly FieldInfo? s_currencyManagerMetaDataChanged = typeof(CurrencyManager).GetField("MetaDataChanged", BindingFlags.Instance | BindingFlags.NonPublic);

    /// <summary>
    /// Mono's CurrencyManager passes a change of its current row's values on (to the bound controls
    /// and CurrentItemChanged) only while its private flag "editing" is set, which it sets when a
    /// list first gets a current row and clears at each move or ended edit (EndCurrentEdit), so
    /// bound fields stopped following their row once it had moved; Windows' passes every change
    /// on. The flag is set again after each move and list change of the sources the Bind helpers
    /// bind and the Grid shows (Windows' CurrencyManager has no such field: nothing is done there).
    /// Mono's Binding also leaves its control alone while its list has no current row, so the
    /// detail fields of an empty list kept the last row's values (or, while a chained source waits
    /// for its DataMember, its parent's); Windows' sets each bound property to null then, which
    /// is done here, with binding suspended so the emptied controls write nothing back.
    /// A source given a new list (a new DataSource, or a chained source's parent moved) tells
    /// first that its item properties changed: Windows' CurrencyManager brings its position within
    /// the new list then, Mono's only at the Reset that follows, so a shorter list's grid moved to
    /// the old row (DataGridView.MoveCurrentCell: ArgumentOutOfRangeException, y) and a source
    /// chained to it read its Current (IndexOutOfRangeException, "list position"). The position is
    /// brought within the list first, before those hear of the change.
    /// </summary>
    public static void FollowCurrentItemChanges(this BindingSource bindingSource)
    {
        if (s_currencyManagerEditing == null || bindingSource == null) return;
        bindingSource.CurrentChanged -= OnFollowedBindingSourceChanged;
        bindingSource.CurrentChanged += OnFollowedBindingSourceChanged;
        bindingSource.PositionChanged -= OnFollowedBindingSourceChanged;
        bindingSource.PositionChanged += OnFollowedBindingSourceChanged;
        bindingSource.ListChanged -= OnFollowedBindingSourceChanged;
        bindingSource.ListChanged += OnFollowedBindingSourceChanged;
        // Its first handler: a source chained to this one listens from when it was chained.
        var metaDataChanged = (EventHandler?)s_currencyManagerMetaDataChanged?.GetValue(bindingSource.CurrencyManager);
        s_currencyManagerMetaDataChanged?.SetValue(bindingSource.CurrencyManager, (EventHandler)OnFollowedMetaDataChanged + (metaDataChanged - OnFollowedMetaDataChanged));
    }

    private static void OnFollowedMetaDataChanged(object sender, EventArgs e)
    {
        CurrencyManager manager = (CurrencyManager)sender;
        if (manager.Position >= manager.Count) s_currencyManagerListPosition?.SetValue(manager, manager.Count - 1);
    }

    private static void OnFollowedBindingSourceChanged(object sender, EventArgs e)
    {
        CurrencyManager manager = ((BindingSource)sender).CurrencyManager;
        if (manager.Count != 0)
        {
            s_currencyManagerEditing!.SetValue(manager, true);
            return;
        }
        manager.SuspendBinding();
        try
        {
            foreach (Binding binding in manager.Bindings)
            {
                // As Windows' (with formatting on), a property that takes no null is left as it is.
                try { TypeDescriptor.GetProperties(binding.BindableComponent)[binding.PropertyName]?.SetValue(binding.BindableComponent, null); }
                catch (Exception) { }
            }
        }
        finally { manager.ResumeBinding(); }
    }

    public static void SetDataSource<T>(this BindingSource bindingSource, T dataSource) where T : class
    {
        // Skipping the same instance avoids resetting the bindings and losing the current
        // position.
        if (bindingSource.DataSource == dataSource) return;

        // A null source is replaced by the type, so bound controls keep their property metadata
        // and show empty values instead of failing.
        if (dataSource == null) bindingSource.DataSource = typeof(T);
        else bindingSource.DataSource = dataSource;
    }

    public static bool SetPosition(this BindingSource bindingSource, Guid id)
    {
        for (int i=0; i < bindingSource.Count; i++)
        {
            // Items that do not implement IHasId are skipped; the first match wins, and the
            // position stays unchanged when none matches.
            if (!(bindingSource[i] is IHasId item)) continue;
            if (item.Id != id) continue;
            bindingSource.Position = i;
            return true;
        }

        return false;
    }

    public static bool SetPosition(this BindingSource bindingSource, object? value)
    {
        // Returns false and leaves the position unchanged when the value is not in the list.
        int i = bindingSource.IndexOf(value);
        if (i < 0) return false;

        bindingSource.Position = i;
        return true;
    }

    public static void RemoveSelectedRows(this BindingSource bindingSource, DataGridView grid, bool useISelectable = true)
    {
        System.Collections.IEnumerable? selectedDataBoundItems = grid.GetSelectedDataBoundItems(useISelectable);
        bindingSource.RemoveRange(selectedDataBoundItems!);
        // Resetting after removal refreshes the grid once for the whole batch.
        bindingSource.ResetBindings(false);
    }

    public static void RemoveRange(this BindingSource bindingSource, System.Collections.IEnumerable collection)
    {
        if (collection == null) return;
        foreach (var item in collection) bindingSource.Remove(item);
    }

    /// <summary>
    /// Unbinds the source and ends (apply, the default) or cancels the edit of its current item.
    /// </summary>
    public static void Unbind(this BindingSource bindingSource, bool apply = true)
    {

        //We need to unbind so that a possible modified but not saved object does not show up.

        IEditableObject? currentEditable = null;
        // The current item is captured before the data source is swapped, since replacing it
        // changes Current.
        if (bindingSource.DataSource != null && bindingSource.Position >= 0) currentEditable = bindingSource.Current as IEditableObject;

        // A source chained to another BindingSource is left attached so the parent keeps driving
        // it; only the edit on its current item is ended or cancelled.
        if (bindingSource.DataSource is not BindingSource) //To handle hierarchy
        {
            // Replacing the source with the item's type keeps the column schema while dropping the
            // data, so unsaved changes are no longer shown.
            if (currentEditable != null) bindingSource.DataSource = currentEditable.GetType();
            else if (!bindingSource.IsDataSourceSystemType())
            {
                if (bindingSource.DataSource != null) bindingSource.DataSource = bindingSource.DataSource.GetType();
                else bindingSource.DataSource = null;
            }
        }

        if (currentEditable == null) return;

        // The edit is ended or cancelled after unbinding, so the controls do not write values back
        // into the item meanwhile.
        if (apply) currentEditable.EndEdit();
        else currentEditable.CancelEdit();
    }

    /// <summary>
    /// Ends edits from last to first, so child sources chained to parents listed earlier are
    /// committed before their parents.
    /// </summary>
    public static void EndEditReverse(this BindingSource[] bindingSources)
    {
        for (int i = bindingSources.Length - 1; i >= 0; i--)
        {
            var item = bindingSources[i];
            item.EndEdit();
        }
    }

    public static void SetRaiseListChangedEvents(this BindingSource[] bindingSources, bool value)
    {
        foreach (var item in bindingSources) item.RaiseListChangedEvents = value;
    }

    public static void Unbind(this BindingSource[] bindingSources, bool apply)
    {
        foreach (var item in bindingSources)
        {
            item.Unbind(apply);
        }
    }

    /// <summary>
    /// Unbinds children before their parents, for arrays listed parent first.
    /// </summary>
    public static void UnbindReverse(this BindingSource[] bindingSources, bool apply)
    {
        for (int i = bindingSources.Length - 1; i >= 0; i--)
        {
            var item = bindingSources[i];
            item.Unbind(apply);
        }
    }

    public static void ResetBindings(this BindingSource[] bindingSources, bool metadataChanged)
    {
        foreach (var item in bindingSources) item.ResetBindings(metadataChanged);
    }

    public static void SubscribeOnCurrentItemChanged(this BindingSource[] bindingSources, EventHandler onCurrentItemChanged)
    {
        foreach (var item in bindingSources)
        {
            // Removing before adding keeps the handler attached only once even if this is called
            // repeatedly.
            item.CurrentItemChanged -= onCurrentItemChanged;
            item.CurrentItemChanged += onCurrentItemChanged;
        }
    }

    public static void UnsubscribeOnCurrentItemChanged(this BindingSource[] bindingSources, EventHandler onCurrentItemChanged)
    {
        foreach (var item in bindingSources)
        {
            item.CurrentItemChanged -= onCurrentItemChanged;
        }
    }

    /// <summary>
    /// Wraps the list in a new sortable, filterable list and carries over the sort and the search
    /// text of the previous one, taken from oldFilter or else from the current data source.
    /// </summary>
    public static FilterableBindingList<T> BindUI<T>(this BindingSource bindList, IList<T> list, string sortPropertyName, DataGridView? grid, SearchBox? searchBox, IFilterable? oldFilter = null, EventHandler? filterChanging = null, EventHandler? sortChanging = null)
    {
        FilterableBindingList<T>? oldFilterAsBindingList = oldFilter as FilterableBindingList<T>;
        if (oldFilterAsBindingList == null) oldFilterAsBindingList = bindList.DataSource as FilterableBindingList<T>;
        if (oldFilterAsBindingList != null)
        {
            // Handlers are detached from the old list so it no longer raises events into the form.
            if (filterChanging != null) oldFilterAsBindingList.FilterChanging -= filterChanging;
            if (sortChanging != null) oldFilterAsBindingList.SortChanging -= sortChanging;
        }

        var filter = FilterFactory.GetSortedFilter(list);
        if (searchBox != null)
        {
            searchBox.AddSearchOptions(grid);
            searchBox.Filter = filter;
        }

        if (oldFilterAsBindingList != null)
        {
            // The previous sort takes precedence over sortPropertyName; the default sort is used
            // only when there was no previous list.
            if (oldFilterAsBindingList.IsSorted) filter.ApplySort(oldFilterAsBindingList.SortProperty!, oldFilterAsBindingList.SortDirection);
            if (oldFilterAsBindingList.IsFiltered && searchBox != null)
            {
                string filterText = searchBox.Text.Trim();
                // The old filter is reapplied only with the search box's current trimmed text; an
                // empty box leaves the new list unfiltered.
                if (filterText != string.Empty) filter.ApplyFilter(oldFilterAsBindingList.FilterProperties, filterText);
            }
        }
        else if (!string.IsNullOrEmpty(sortPropertyName)) filter.ApplySort(sortPropertyName, ListSortDirection.Ascending);

        // The data source is set after sorting and filtering, so the grid binds once to the final
        // view.
        bindList.DataSource = filter;

        // Handlers are attached last, so the setup above raises none of these events.
        if (filterChanging != null) filter.FilterChanging += filterChanging;
        if (sortChanging != null) filter.SortChanging += sortChanging;

        return filter;

    }

    public static FilterableBindingList<T> BindUI<T>(this BindingSource bindList, IList<T> list, string sortAndFilterProperty)
    {
        return bindList.BindUI(list, sortAndFilterProperty, null, null);
    }

    public static FilterableBindingList<T> BindUI<T>(this BindingSource bindList, IList<T> list, DataGridView grid, SearchBox? searchBox = null, IFilterable? oldFilter = null, EventHandler? filterChanging = null, EventHandler? sortChanging = null)
    {
        return bindList.BindUI(list, string.Empty, grid, searchBox, oldFilter, filterChanging, sortChanging);
    }

}
