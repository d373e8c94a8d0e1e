/*
 * Turns a DataGridView column header into a filter-and-sort header. It draws a drop-down button
 * inside the header, and a left click on that button opens a resizable drop-down with sort
 * buttons, a clear-filter button, date-range shortcuts for date properties and a hosted
 * CtlAutoFilter list of selectable values. BindUI must run before the drop-down is used: it wraps
 * the caller's list in a FilterableBindingList, picks a filter method from the property type, and
 * stores the list, property and wrapper that GetSelectableValues, ApplyFilter, Paint and the menu
 * code read later. Each time the drop-down opens, the selectable values are rebuilt from the bound
 * list, merged per type (by date, category, tag and so on), and given the selection kept in
 * m_selectableValues. The button rectangle is cached and cleared by grid layout events, then
 * recomputed lazily, which also widens the header's right padding so the text stays clear of the
 * button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Dravidor.Windows;
using Dravidor.Business;
using Dravidor.Windows.Csla.Properties;
using Csla.Core;
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Forms
{
    /// <summary>
    /// T is the value type of the bound property. The merging helpers and ApplyFilter cast through
    /// object to T or to SelectableValues&lt;T&gt;, so T has to match the property's type for those
    /// casts to succeed.
    /// </summary>
    public class DataGridViewAutoFilterColumnHeaderCell<T> : DataGridViewColumnHeaderCell, IDataGridViewAutoFilterColumnHeaderCell, IAutoFilterOwner
    {
        //----------------------------------------------------------------------
        public DataGridViewAutoFilterColumnHeaderCell() : base()
        {
            // When the cell has no owning column yet, the setter only stores the flag. The
            // column's SortMode is adjusted later, in OnDataGridViewChanged.
            this.AutomaticSortingEnabled = true;
        }
        /// <summary>
        /// Used by Clone and to wrap an existing plain header cell. Only the header's own settings
        /// are copied; the bound list, property and filter are not, so the new cell starts unbound
        /// and draws no button until BindUI runs.
        /// </summary>
        public DataGridViewAutoFilterColumnHeaderCell(DataGridViewColumnHeaderCell headerCell) : this()
        {
            this.ContextMenuStrip = headerCell.ContextMenuStrip;
            this.ErrorText = headerCell.ErrorText;
            this.Tag = headerCell.Tag;
            this.ToolTipText = headerCell.ToolTipText;
            this.Value = headerCell.Value;
            this.ValueType = headerCell.ValueType;
            // Copying Style only when HasStyle is true leaves the new cell inheriting its style
            // when the source had no style of its own.
            if (headerCell.HasStyle) this.Style = headerCell.Style;

            // The padding offset must travel with the copied Style, because that Style already
            // includes the padding added by AdjustPadding. With a zero offset, the next
            // AdjustPadding would add the full button width a second time.
            DataGridViewAutoFilterColumnHeaderCell<T> cell = headerCell as DataGridViewAutoFilterColumnHeaderCell<T>;
            if (cell != null)
            {
                this.AutomaticSortingEnabled = cell.AutomaticSortingEnabled;         
                this.m_dropDownButtonPaddingOffset = cell.m_dropDownButtonPaddingOffset;
            }
        }
		//......................................................................
        public override object Clone()
        {
            // Goes through the copy constructor, so a clone shares no binding, menu or filter
            // state with this cell.
            return new DataGridViewAutoFilterColumnHeaderCell<T>(this);
        }
        //......................................................................
        protected override void OnDataGridViewChanged()
        {
            // The cell is being removed from a grid, so there is nothing to configure or subscribe
            // to.
            if (this.DataGridView == null) return;
            if (this.OwningColumn != null)
            {
                // Image columns, and button or link columns that show the column text instead of
                // cell values, have sorting switched off through the AutomaticSortingEnabled
                // setter, which sets SortMode to NotSortable.
                if (this.OwningColumn is DataGridViewImageColumn ||
                    (this.OwningColumn is DataGridViewButtonColumn && ((DataGridViewButtonColumn)this.OwningColumn).UseColumnTextForButtonValue) ||
                    (this.OwningColumn is DataGridViewLinkColumn && ((DataGridViewLinkColumn)this.OwningColumn).UseColumnTextForLinkValue))
                    this.AutomaticSortingEnabled = false;
                // Automatic mode is replaced because this cell handles header clicks itself and
                // sorts through DataGridView.Sort. OnDataGridViewColumnSortModeChanged rejects
                // Automatic after this point.
                if (this.OwningColumn.SortMode == DataGridViewColumnSortMode.Automatic)
                    this.OwningColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
            }
            // Every later grid layout change clears the cached button rectangle through these
            // handlers.
            this.SubscribeDataGridViewEvents();
            // Computing the rectangle here also applies the header padding, so the header text
            // leaves room for the button from the first paint.
            this.SetDropDownButtonBounds();
            base.OnDataGridViewChanged();
        }
        /// <summary>
        /// Returns a new filterable wrapper around list for the caller to bind to the grid. If this
        /// cell was already filtered, the previous selection is applied to the new wrapper, so a
        /// rebind keeps the user's filter.
        /// </summary>
        public FilterableBindingList<C> BindUI<C>(IList<C> list, IPropertyInfo property)
        {
            // Both values are read before the fields are replaced, because IsFiltered reads the
            // old wrapper held in m_filtered.
            IEnumerable selectableValues = m_selectableValues;
            bool preBindingIsFiltered = IsFiltered;
            m_enumerable = list;
            m_property = property;
            m_selectableValues = null;
            FilterableBindingList<C> bindingList = new FilterableBindingList<C>(list);
            // The filter method is chosen from the property's type. CategorySort shares the
            // MultiValueSortItem filter, and any type not listed falls back to the string filter.
            if (property.Type == typeof(bool)) bindingList.FilterMethod = BoolFilter.FilterBool;
            else if (property.Type == typeof(CategorySort)) bindingList.FilterMethod = MultiValueSortItemFilter.FilterMultiValueSortItem;
            else if (property.Type == typeof(Double)) bindingList.FilterMethod = DoubleFilter.FilterDouble;
            else if (property.Type == typeof(Double?)) bindingList.FilterMethod = NullableDoubleFilter.FilterNullableDouble;
            else if (property.Type == typeof(DateTime)) bindingList.FilterMethod = DateTimeFilter.FilterDate;
            else if (property.Type == typeof(DateTime?)) bindingList.FilterMethod = NullableDateTimeFilter.FilterNullableDate;
            else if (property.Type == typeof(Int32)) bindingList.FilterMethod = IntegerFilter.FilterInteger;
            else if (property.Type == typeof(Int32?)) bindingList.FilterMethod = NullableIntegerFilter.FilterNullableInteger;
            else if (property.Type == typeof(MultiValueSortItem)) bindingList.FilterMethod = MultiValueSortItemFilter.FilterMultiValueSortItem;
            else if (property.Type == typeof(SortValueItem)) bindingList.FilterMethod = SortValueItemFilter.FilterSortValueItem;
            else if (property.Type == typeof(TagsValueItem)) bindingList.FilterMethod = TagsValueItemFilter.FilterTagsValueItem;
            else bindingList.FilterMethod = StringFilter.FilterString;
          
            // From here IsBound is true, so DropDownButtonBounds returns a real rectangle and the
            // button is painted.
            m_filtered = bindingList;
            // The earlier selection is cast back to SelectableValues<T> and re-applied to the new
            // wrapper by property name. When nothing was filtered, the wrapper is returned
            // unfiltered and m_selectableValues stays null.
            if (preBindingIsFiltered)
            {
                m_selectableValues = (SelectableValues<T>)selectableValues;
                ApplyFilter(m_selectableValues);
            }
            return bindingList;
        }
        /// <summary>
        /// The raw bound list; selectable values are counted from it rather than from the filtered
        /// wrapper.
        /// </summary>
        IEnumerable m_enumerable = null;
        IPropertyInfo m_property = null;
        /// <summary>
        /// The filterable wrapper created by BindUI; being non-null is what IsBound tests.
        /// </summary>
        IFilterable m_filtered = null;
        /// <summary>
        /// The selection last applied or loaded. Null means there is no stored selection, so the
        /// drop-down opens with the freshly built values as they are.
        /// </summary>
        SelectableValues<T> m_selectableValues = null;
        /// <summary>
        /// Created once, together with the menu that hosts it, and reused on every later opening.
        /// </summary>
        CtlAutoFilter ctlAutoFilter = null;
        //......................................................................
        bool IsBound { get { return m_filtered != null; } }
        //......................................................................
        public bool IsFiltered { get { if (!IsBound) return false; return m_filtered.IsFiltered; } }
        public bool CanSaveFilter { get; set; }
        /// <summary>
        /// In this file it only changes how a filtered button is painted: a two-tone dashed border
        /// instead of a solid one.
        /// </summary>
        public bool SaveFilter { get; set; }
        /// <summary>
        /// Builds a new set from the whole bound list on every call, using the property name and
        /// the column's format string. It needs BindUI and an owning column. Types with no merge
        /// step (bool, double, int, string, SortValueItem) are returned as built.
        /// </summary>
        SelectableValues<T> GetSelectableValues()
        {
            SelectableValues<T> selectableValues = SelectableValues<T>.NewSelectableValues(m_enumerable, m_property.Name, this.OwningColumn.DefaultCellStyle.Format);
            if (typeof(T) == typeof(CategorySort)) selectableValues = GetSelectableCategorySorts(selectableValues);
            else if (typeof(T) == typeof(DateTime)) selectableValues = GetSelectableDates(selectableValues);
            else if (typeof(T) == typeof(DateTime?)) selectableValues = GetSelectableNullableDates(selectableValues);
            else if (typeof(T) == typeof(Double?)) selectableValues = GetSelectableNullableDoubles(selectableValues);
            else if (typeof(T) == typeof(Int32?)) selectableValues = GetSelectableNullableIntegers(selectableValues);
            else if (typeof(T) == typeof(MultiValueSortItem)) selectableValues = GetSelectableMultiValueSortItems(selectableValues);
            else if (typeof(T) == typeof(TagsValueItem)) selectableValues = GetSelectableTagsValueItems(selectableValues);
            return selectableValues;
        }
        /// <summary>
        /// Groups the values by their Category text and sums the counts. Each group becomes a new
        /// CategorySort built from the category alone, added as selected. Example: categories A, A,
        /// B with counts 2, 3 and 1 give A with 5 and B with 1.
        /// </summary>
        static SelectableValues<T> GetSelectableCategorySorts(SelectableValues<T> selectableValues)
        {
            Dictionary<string, CategorySort> selectableValuesByCategory = new Dictionary<string, CategorySort>();
            Dictionary<string, Int32> countbyCategory = new Dictionary<string, Int32>();
            foreach (SelectableValue<T> selectableValue in selectableValues)
            {
                CategorySort categorySort = (CategorySort)(object)(selectableValue.Value);
                String value = categorySort.Category;
                String key = value.ToString();
                // The first value seen for a key creates the entry; later ones only add to its
                // count.
                if (selectableValuesByCategory.ContainsKey(key)) countbyCategory[key] += selectableValue.Count;
                else
                {
                    CategorySort newValue = new CategorySort(value);
                    selectableValuesByCategory.Add(key, newValue);
                    countbyCategory.Add(key, selectableValue.Count);
                }
            }
            selectableValues = new SelectableValues<T>();
            foreach (var item in selectableValuesByCategory)
            {
                var selectableValue = selectableValues.Add((T)(object)item.Value, true);
                selectableValue.Count = countbyCategory[item.Key];
            }
            return selectableValues;
        }
        //......................................................................
        static SelectableValues<T> GetSelectableMultiValueSortItems(SelectableValues<T> selectableValues)
        {
            Dictionary<string, MultiValueSortItem> selectableValuesbyComparable = new Dictionary<string, MultiValueSortItem>();
            Dictionary<string, Int32> countbyComparable = new Dictionary<string, Int32>();
            foreach (SelectableValue<T> selectableValue in selectableValues)
            {
                MultiValueSortItem multiValueSortItem = (MultiValueSortItem)(object)(selectableValue.Value);
                IComparable value = multiValueSortItem.Value;
                String key = value.ToString();
                if (selectableValuesbyComparable.ContainsKey(key)) countbyComparable[key] += selectableValue.Count;
                else
                {
                    MultiValueSortItem newValue = new MultiValueSortItem(value);
                    selectableValuesbyComparable.Add(key, newValue);
                    countbyComparable.Add(key, selectableValue.Count);
                }
            }
            selectableValues = new SelectableValues<T>();
            foreach (var item in selectableValuesbyComparable)
            {
                var selectableValue = selectableValues.Add((T)(object)item.Value, true);
                selectableValue.Count = countbyComparable[item.Key];
            }
            return selectableValues;
        }
        //......................................................................
        static SelectableValues<T> GetSelectableDates(SelectableValues<T> selectableValues)
        {
            Dictionary<DateTime, Int32> countbyDateTime = new Dictionary<DateTime, Int32>();
            foreach (SelectableValue<T> selectableValue in selectableValues)
            {
                DateTime dateTime = (DateTime)(object)(selectableValue.Value);
                DateTime date = dateTime.Date;
                if (countbyDateTime.ContainsKey(date)) countbyDateTime[date] += selectableValue.Count;
                else countbyDateTime[date] = selectableValue.Count;
            }
            selectableValues = new SelectableValues<T>();
            foreach (var item in countbyDateTime)
            {
                var selectableValue = selectableValues.Add((T)(object)item.Key, true);
                selectableValue.Count = item.Value;
            }
            return selectableValues;
        }
        //......................................................................
        static SelectableValues<T> GetSelectableNullableDates(SelectableValues<T> selectableValues)
        {
            Dictionary<NullObject<DateTime?>, Int32> countbyDateTime = new Dictionary<NullObject<DateTime?>, Int32>();
            foreach (SelectableValue<T> selectableValue in selectableValues)
            {
                DateTime? dateTime = (DateTime?)(object)(selectableValue.Value);
                // Only non-null values are truncated to their date; null passes through unchanged
                // and groups all empty cells together.
                if (dateTime != null) dateTime = dateTime.Value.Date;
                if (countbyDateTime.ContainsKey(dateTime)) countbyDateTime[dateTime] += selectableValue.Count;
                else countbyDateTime[dateTime] = selectableValue.Count;
            }
            selectableValues = new SelectableValues<T>();
            foreach (var item in countbyDateTime)
            {
                NullObject<DateTime?> key = item.Key;
                DateTime? dateTime = default(DateTime?);
                // The key is unwrapped back to a DateTime?, with a null key giving a null value.
                if (!key.IsNull) dateTime = key.Value;
                var selectableValue = selectableValues.Add((T)(object)dateTime, true);
                selectableValue.Count = item.Value;
            }
            return selectableValues;
        }
        //......................................................................
        static SelectableValues<T> GetSelectableNullableDoubles(SelectableValues<T> selectableValues)
        {
            Dictionary<NullObject<Double?>, Int32> countbyValue = new Dictionary<NullObject<Double?>, Int32>();
            foreach (SelectableValue<T> selectableValue in selectableValues)
            {
                Double? value = (Double?)(object)(selectableValue.Value);
                if (countbyValue.ContainsKey(value)) countbyValue[value] += selectableValue.Count;
                else countbyValue[value] = selectableValue.Count;
            }
            selectableValues = new SelectableValues<T>();
            foreach (var item in countbyValue)
            {
                NullObject<Double?> key = item.Key;
                Double? value = default(Double?);
                if (!key.IsNull) value = key.Value;
                var selectableValue = selectableValues.Add((T)(object)value, true);
                selectableValue.Count = item.Value;
            }
            return selectableValues;
        }
        //......................................................................
        static SelectableValues<T> GetSelectableNullableIntegers(SelectableValues<T> selectableValues)
        {
            Dictionary<NullObject<Int32?>, Int32> countbyValue = new Dictionary<NullObject<Int32?>, Int32>();
            foreach (SelectableValue<T> selectableValue in selectableValues)
            {
                Int32? value = (Int32?)(object)(selectableValue.Value);
                if (countbyValue.ContainsKey(value)) countbyValue[value] += selectableValue.Count;
                else countbyValue[value] = selectableValue.Count;
            }
            selectableValues = new SelectableValues<T>();
            foreach (var item in countbyValue)
            {
                NullObject<Int32?> key = item.Key;
                Int32? value = default(Int32?);
                if (!key.IsNull) value = key.Value;
                var selectableValue = selectableValues.Add((T)(object)value, true);
                selectableValue.Count = item.Value;
            }
            return selectableValues;
        }
        //......................................................................
        static SelectableValues<T> GetSelectableTagsValueItems(SelectableValues<T> selectableValues)
        {
            // SortedDictionary makes the resulting list come out ordered by tag text.
            SortedDictionary<string, TagsValueItem> sortedTagItems = new SortedDictionary<string, TagsValueItem>();
            Dictionary<string, Int32> countbyTag = new Dictionary<string, Int32>();
            foreach (SelectableValue<T> selectableValue in selectableValues)
            {
                TagsValueItem tagsValueItem = (TagsValueItem)(object)(selectableValue.Value);
                string[] tags = tagsValueItem.SplitTags(true);
                // A value with no tags is counted under the empty-string tag, so untagged rows can
                // still be picked.
                if (tags.Length == 0) tags = new string[] { string.Empty };
                foreach (string tag in tags)
                {
                    if (sortedTagItems.ContainsKey(tag)) countbyTag[tag] += selectableValue.Count;
                    else
                    {
                        TagsValueItem newTagItem = new TagsValueItem(tag);
                        sortedTagItems.Add(tag, newTagItem);
                        countbyTag.Add(tag, selectableValue.Count);
                    }
                }
            }
            // Each tag becomes a new single-tag TagsValueItem, added as selected.
            selectableValues = new SelectableValues<T>();
            foreach (KeyValuePair<string, TagsValueItem> item in sortedTagItems)
            {
                var selectableValue = selectableValues.Add((T)(object)item.Value, true);
                selectableValue.Count = countbyTag[item.Key];
            }
            return selectableValues;
        }
        //......................................................................
        public void LoadSelectableValues() { m_selectableValues = GetSelectableValues(); }
        //......................................................................
        public IEnumerable SelectableValues { get { return m_selectableValues; } }
        //......................................................................
        public void ApplyFilter(IEnumerable selectableValues)
        {
            // Stores the given set as the current selection, then passes only its selected values
            // to the wrapper, keyed by property name. BindUI must have run, and the argument must
            // be a SelectableValues<T>, or the cast throws.
            m_selectableValues = (SelectableValues<T>)selectableValues;
            T[] selectedValues = m_selectableValues.GetSelectedValues();
            m_filtered.ApplyFilter(m_property.Name, selectedValues);
        }
        //......................................................................
        public void RemoveFilter()
        {
            // When unbound, the list is left untouched. Clearing the stored selection means the
            // next opening shows the values as freshly built.
            if (m_filtered != null) m_filtered.RemoveFilter();
            m_selectableValues = null;
        }
        //......................................................................
        private void RemoveFilter(object sender, EventArgs e)
        {
            // Click handler for the clear-filter menu button.
            this.RemoveFilter();
        }
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // Stamps the press time so WasHiddenOnMouseDown can compare it with the moment the
            // drop-down last closed.
            m_onMouseDownTicks = DateTime.Now.Ticks;
            base.OnMouseDown(e);
        }
        long m_onHideTicks = 0;
        long m_onMouseDownTicks = 0;
        /// <summary>
        /// True when the last mouse-down came less than 500000 ticks (50 ms, at 100 ns per tick)
        /// after the drop-down closed. OnMouseClick then treats the click as the one that closed
        /// the menu and does not reopen it. Either stamp being zero, before any close or press,
        /// gives false.
        /// </summary>
        bool WasHiddenOnMouseDown
        {
            get
            {
                if (m_onMouseDownTicks == 0) return false;
                if (m_onHideTicks == 0) return false;
                return m_onMouseDownTicks - m_onHideTicks < 500000;//50 ms
            }
        }
        //......................................................................
        public void SortAscending()
        {
            // Does nothing when the column or grid does not support sorting, so the menu button
            // cannot force a sort.
            if (!SupportsSorting) return;
            this.DataGridView.Sort(this.OwningColumn, ListSortDirection.Ascending);
        }
        /// <summary>
        /// Menu click handler that forwards to SortAscending.
        /// </summary>
        void SortAscending(object sender, EventArgs e) { SortAscending(); }
        //......................................................................
        public void SortDescending()
        {
            if (!SupportsSorting) return;
            this.DataGridView.Sort(this.OwningColumn, ListSortDirection.Descending);
        }
        /// <summary>
        /// Menu click handler that forwards to SortDescending.
        /// </summary>
        void SortDescending(object sender, EventArgs e){SortDescending();}
        //......................................................................
        private void SubscribeDataGridViewEvents()
        {
            // Each layout-related event ends in ResetDropDown, because the header rectangle the
            // button is drawn in may have moved or changed size.
            this.DataGridView.Scroll += OnDataGridViewScroll;
            this.DataGridView.ColumnDisplayIndexChanged += OnDataGridViewColumnDisplayIndexChanged;
            this.DataGridView.ColumnStateChanged += OnDataGridViewColumnStateChanged;
            this.DataGridView.ColumnWidthChanged += OnDataGridViewColumnWidthChanged;
            this.DataGridView.ColumnHeadersHeightChanged += OnDataGridViewColumnHeadersHeightChanged;
            this.DataGridView.SizeChanged += OnDataGridViewSizeChanged;
            this.DataGridView.DataSourceChanged += OnDataGridViewDataSourceChanged;
            this.DataGridView.DataBindingComplete += OnDataGridViewDataBindingComplete;
            this.DataGridView.ColumnSortModeChanged += OnDataGridViewColumnSortModeChanged;
        }
        private void OnDataGridViewScroll(object sender, ScrollEventArgs e)
        {
            // Only horizontal scrolling moves column headers; vertical scrolling leaves the header
            // row in place.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll) this.ResetDropDown();
        }
        private void OnDataGridViewColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            this.ResetDropDown();
        }
        private void OnDataGridViewColumnStateChanged(object sender, DataGridViewColumnStateChangedEventArgs e)
        {
            // Of all column state changes, only visibility can move this header.
            if (e.StateChanged == DataGridViewElementStates.Visible)
            {
                this.ResetDropDown();
            }
        }
        private void OnDataGridViewColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            this.ResetDropDown();
        }
        private void OnDataGridViewColumnHeadersHeightChanged(object sender, EventArgs e)
        {
            this.ResetDropDown();
        }
        private void OnDataGridViewSizeChanged(object sender, EventArgs e)
        {
            this.ResetDropDown();
        }
        private void OnDataGridViewDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Only a full reset of the bound list triggers a reset; item-level changes keep the
            // cached rectangle.
            if (e.ListChangedType == ListChangedType.Reset)
            {
                this.ResetDropDown();
            }
        }
        private void OnDataGridViewDataSourceChanged(object sender, EventArgs e)
        {
            this.ResetDropDown();
        }
        /// <summary>
        /// Clears the cached rectangle so the next read of DropDownButtonBounds recomputes it. An
        /// open drop-down is closed because it was positioned against the old header location.
        /// </summary>
        private void ResetDropDown()
        {
            this.InvalidateDropDownButtonBounds();
            // Closing raises Closed, so OnMenuClosed stamps the hide time and repaints the cell.
            if (IsShowingAutoFilter) menu.Close();
        }
        private void OnDataGridViewColumnSortModeChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DataGridViewColumn column = e.Column;
            if (column != this.OwningColumn) return;
            // Changes to other columns are ignored. Setting Automatic on this column throws,
            // because this cell handles its own header clicks.
            if (column.SortMode == DataGridViewColumnSortMode.Automatic) throw new InvalidOperationException(StringsWin.SortModeAutomaticExceptionText);
        }
        //------------------------------------------------------------------
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
            int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue,
            string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value,
                formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            // The button is drawn only when the content background is part of this paint, after
            // the base header is drawn.
            if (!paintParts.HasFlag(DataGridViewPaintParts.ContentBackground)) return;
            Rectangle dropDownButtonBounds = this.DropDownButtonBounds;
            // An empty rectangle, from an unbound cell or a column too narrow for the button,
            // means nothing is drawn.
            if (dropDownButtonBounds.Width < 1) return;
            if (dropDownButtonBounds.Height < 1) return;
            if (ComboBoxRenderer.IsSupported)
            {
                // With visual styles, the button looks pressed while the drop-down is open and hot
                // while a filter is active.
                ComboBoxState comboBoxState = ComboBoxState.Normal;
                if (IsShowingAutoFilter) comboBoxState = ComboBoxState.Pressed;
                else if (IsFiltered) comboBoxState = ComboBoxState.Hot;
                ComboBoxRenderer.DrawDropDownButton(graphics, dropDownButtonBounds, comboBoxState);
                if (IsFiltered)
                {
                    // An alpha of 60 out of 255 lays a faint highlight over the button to mark a
                    // filtered column.
                    var transparentHighlight = Color.FromArgb(60, SystemColors.Highlight);
                    
                    using (SolidBrush transparentHighlightBrush = new SolidBrush(transparentHighlight))
                    {
                        graphics.FillRectangle(transparentHighlightBrush, dropDownButtonBounds);
                    }
                    if (SaveFilter)
                    {
                        // A solid border drawn first with a dashed border over it gives the
                        // two-tone edge used for a saved filter.
                        ControlPaint.DrawBorder(graphics, dropDownButtonBounds, SystemColors.GradientInactiveCaption, ButtonBorderStyle.Solid);
                        ControlPaint.DrawBorder(graphics, dropDownButtonBounds, SystemColors.HotTrack, ButtonBorderStyle.Dashed);
                    }
                    else ControlPaint.DrawBorder(graphics, dropDownButtonBounds, SystemColors.Highlight, ButtonBorderStyle.Solid);
                }
            }
            else
            {
                // Without visual styles, a push button with a drawn arrow is used; while the
                // drop-down is open, the button is pressed and the arrow shifts 1 px right and
                // down.
                PushButtonState state = PushButtonState.Normal;
                int offset = 0;
                if (IsShowingAutoFilter)
                {
                    state = PushButtonState.Pressed;
                    offset = 1;
                }
                ButtonRenderer.DrawButton(graphics, dropDownButtonBounds, state);
                // A down-pointing triangle inside the button. Example: bounds at left 100, top 0,
                // width 12, height 20 give an apex at (105, 14) and top corners at (103, 9) and
                // (108, 9).
                Point[] dropDownArrow = new Point[]{
                    new Point((dropDownButtonBounds.Width) / 2 + dropDownButtonBounds.Left - 1 + offset, dropDownButtonBounds.Height * 3 / 4 + dropDownButtonBounds.Top - 1 + offset),
                    new Point(dropDownButtonBounds.Width / 4 + dropDownButtonBounds.Left + offset, dropDownButtonBounds.Height / 2 + dropDownButtonBounds.Top - 1 + offset),
                    new Point(dropDownButtonBounds.Width * 3 / 4 + dropDownButtonBounds.Left - 1 + offset, dropDownButtonBounds.Height / 2 + dropDownButtonBounds.Top - 1 + offset)};
                graphics.FillPolygon(SystemBrushes.ControlText, dropDownArrow);
            }
        }
        //------------------------------------------------------------------
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Only the left button opens the filter or sorts.
            if (e.Button != MouseButtons.Left) return;
            // This click closed the drop-down a moment ago, so it must not open it again.
            if (this.WasHiddenOnMouseDown)
            {
                return;
            }
            int width = this.DataGridView.Columns[this.ColumnIndex].Width;
            // For a resizable column, a click within 6 px of the header edge is taken as a resize
            // and ignored; this also skips the base handler.
            if (this.OwningColumn.Resizable == DataGridViewTriState.True && (width - e.X < 6 && this.DataGridView.RightToLeft == RightToLeft.No || e.X < 6))
            {
                return;
            }
            // e.X is measured from the cell's full bounds, but the display rectangle is clipped
            // when the first column is partly scrolled out. Example: a 20 px hidden part and e.X
            // of 50 give a point 30 px into the visible rectangle. The correction is applied only
            // for left-to-right layout.
            int hiddenWidth = 0;
            if (this.DataGridView.RightToLeft == RightToLeft.No && this.DataGridView.FirstDisplayedScrollingColumnIndex == this.ColumnIndex)
            {
                hiddenWidth = this.DataGridView.FirstDisplayedScrollingColumnHiddenWidth;
            }
            Rectangle displayRectangle = this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, -1,false);
            // The button rectangle is in grid client coordinates, so the click point is converted
            // to them before the hit test.
            if (this.DropDownButtonBounds.Contains(e.X + displayRectangle.Left - hiddenWidth, e.Y + displayRectangle.Top))
            {
                // Any pending edit is committed, on the grid and its BindingSource, so the edited
                // value is in the list the selectable values are built from.
                if (this.DataGridView.IsCurrentCellInEditMode)
                {
                    this.DataGridView.EndEdit();
                    BindingSource bindingSource = this.DataGridView.DataSource as BindingSource;
                    if (bindingSource != null)
                    {
                        bindingSource.EndEdit();
                    }
                }
                this.ShowAutoFilter();
            }
            else if (AutomaticSortingEnabled && !(this.DataGridView.SelectionMode == DataGridViewSelectionMode.ColumnHeaderSelect)) this.SortByColumn();
            base.OnMouseClick(e);
        }
        private void SortByColumn()
        {
            // Toggles the direction. Example: the first click sorts ascending, the next click on
            // the same column sorts descending, and the third sorts ascending again. A click on a
            // different column always starts ascending.
            if (!SupportsSorting) return;
            var direction = ListSortDirection.Ascending;
            if (this.DataGridView.SortedColumn == this.OwningColumn && this.DataGridView.SortOrder == SortOrder.Ascending)
                direction = ListSortDirection.Descending;
            DataGridView.Sort(this.OwningColumn, direction);
        }
        //------------------------------------------------------------------
        ResizableToolStripDropDown menu;
        /// <summary>
        /// These stay null when sorting was unsupported at the time the menu was built;
        /// ShowAutoFilter checks for that.
        /// </summary>
        ToolStripButton menuSortAscending = null;
        ToolStripButton menuSortDescending = null;
        ToolStripButton menuClearFilter = null;
        /// <summary>
        /// Built once on first use and then reused. SupportsSorting, IsDateTimeProperty and the
        /// property's friendly name are read only at that time, so the menu keeps the items and
        /// labels it was built with.
        /// </summary>
        private ToolStripDropDown Menu
        {
            get
            {
                if (menu == null)
                {
                    menu = new ResizableToolStripDropDown();
                    menu.Padding = new Padding(7);
                    ToolStripItemCollection menuItems = menu.Items;
                    bool supportsSorting = SupportsSorting;
                    if (supportsSorting)
                    {
                        menuSortAscending = (ToolStripButton)(menuItems.Add(SortAscendingText, Dravidor.Windows.Csla.Properties.Resources.SortAscending16, SortAscending));
                        menuSortDescending = (ToolStripButton)(menuItems.Add(SortDescendingText, Dravidor.Windows.Csla.Properties.Resources.SortDescending16, SortDescending));
                        menuSortAscending.Margin = new Padding(0, 0, 0, 3);
                        menuSortDescending.Margin = new Padding(0, 0, 0, 3);
                    }
                    menuClearFilter = (ToolStripButton)(menuItems.Add(ClearFilterText, Dravidor.Windows.Csla.Properties.Resources.FilterRemove16, RemoveFilter));
                    menuClearFilter.Margin = new Padding(0, 0, 0, 0);

                    if (IsDateTimeProperty)
                    {
                        // For date properties, the clear-filter button gets a bottom margin to
                        // space it from the date-filter submenu added below it.
                        menuClearFilter.Margin = new Padding(0, 0, 0, 3);
                        AddDateFilterMenuItems();
                    }
                    if (ctlAutoFilter == null)
                    {
                        ctlAutoFilter = new CtlAutoFilter(menu,m_property.FriendlyName, this.OwningColumn.DefaultCellStyle);
                        ctlAutoFilter.Padding = Padding.Empty;
                    }
                    // The filter control is hosted as a fixed-size item with no margin and a
                    // transparent background.
                    var hostedControl = new ToolStripControlHost(ctlAutoFilter);
                    hostedControl.AutoSize = false;
                    hostedControl.BackColor = Color.Transparent;
                    hostedControl.Margin = Padding.Empty;
                    menu.Items.Add(hostedControl);

                    if (supportsSorting)
                    {
                        // The fixed buttons are passed to SetPropertiesForResizing, and the hosted
                        // filter control is set as ItemToDockFill.
                        menu.SetPropertiesForResizing(menuSortAscending);
                        menu.SetPropertiesForResizing(menuSortDescending);
                    }
                    menu.SetPropertiesForResizing(menuClearFilter);
                    if (IsDateTimeProperty) menu.SetPropertiesForResizing(menuDateFilters);
                    menu.ItemToDockFill = hostedControl;

                    // The size laid out with auto sizing becomes the minimum before auto sizing is
                    // switched off, so the drop-down cannot be made smaller than its first layout.
                    menu.MinimumSize = menu.Size;
                    menu.AutoSize = false;
                    // Closed stamps the hide time used to tell a closing click from an opening
                    // one.
                    menu.Closed += OnMenuClosed;
                    menu.MouseEnter += OnMenuMouseEnter;
                }

                return menu;
            }
        }

        /// <summary>
        /// False before the menu is first built.
        /// </summary>
        bool IsShowingAutoFilter { get { return menu != null && menu.Visible; } }
        //------------------------------------------------------------------
        public void ShowAutoFilter()
        {
            // When the current row is the grid's new row, the current cell is cleared before the
            // filter is shown.
            if (this.DataGridView.CurrentRow != null && this.DataGridView.CurrentRow.IsNewRow)
                this.DataGridView.CurrentCell = null;
            // Fresh values arrive all selected. When a selection is stored, every value is cleared
            // first, so only what SetSelectedFrom marks from that selection ends up selected.
            SelectableValues<T> selectableValues = GetSelectableValues();
            if (m_selectableValues != null)
            {
                foreach (SelectableValue<T> cellSelectableValue in selectableValues) cellSelectableValue.Selected = false;
                selectableValues.SetSelectedFrom(m_selectableValues);
            }
            // The first call builds the menu here, which reads the bound property, so BindUI must
            // come first.
            ToolStripDropDown autoFilterMenu = this.Menu;
            if (menuSortAscending != null)
            {
                // The check marks follow the header's current sort glyph.
                menuSortAscending.Checked = this.SortGlyphDirection == SortOrder.Ascending;
                menuSortDescending.Checked = this.SortGlyphDirection == SortOrder.Descending;
            }
            // The clear-filter button is only enabled while a filter is active.
            menuClearFilter.Enabled = IsFiltered;
            // The hosted control gets this cell as its owner, so its choices can come back through
            // ApplyFilter or RemoveFilter.
            ctlAutoFilter.BindUI(this, selectableValues, IsFiltered);
            Rectangle displayRectangle = this.DataGridView.GetCellDisplayRectangle(this.ColumnIndex, -1,false);
            // Shown at the header's bottom-left corner, with a 1 px overlap, in grid coordinates.
            autoFilterMenu.Show(this.DataGridView, displayRectangle.Left - 1, displayRectangle.Bottom - 1);
            // Repaints the header so the button shows its pressed state.
            this.DataGridView.InvalidateCell(this);
        }
        //------------------------------------------------------------------
        bool IsDateTimeProperty
        {
            get
            {
                // Used to pick sort labels and to decide whether date-range shortcuts are added to
                // the menu.
                Type type = m_property.Type;
                if (type == typeof(DateTime)) return true;
                if (type == typeof(DateTime?)) return true;
                return false;
            }
        }
        //------------------------------------------------------------------
        bool IsNumberProperty
        {
            get
            {
                // Only double and Int32, plain or nullable, count as numbers; any other type gets
                // the A to Z sort labels.
                Type type = m_property.Type;
                if (type == typeof(double)) return true;
                if (type == typeof(double?)) return true;
                if (type == typeof(Int32)) return true;
                if (type == typeof(Int32?)) return true;
                return false;
            }
        }
        //------------------------------------------------------------------
        string SortAscendingText
        {
            get
            {
                if (IsDateTimeProperty) return StringsWin.SortOldestToNewest;
                if (IsNumberProperty) return StringsWin.SortSmallestToLargest;
                return StringsWin.SortAtoZ;
            }
        }
        //------------------------------------------------------------------
        string SortDescendingText
        {
            get
            {
                if (IsDateTimeProperty) return StringsWin.SortNewestToOldest;
                if (IsNumberProperty) return StringsWin.SortLargestToSmallest;
                return StringsWin.SortZtoA;
            }
        }
        //------------------------------------------------------------------
        string ClearFilterText
        {
            get
            {
                // The property's friendly name is formatted into the label when the menu is built.
                return string.Format(StringsWin.ClearFilterFrom, m_property.FriendlyName);
            }
        }
        //------------------------------------------------------------------
        private void OnMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // The time of closing lets the next mouse-down be recognised as the click that closed
            // the menu. The grid may be null if the cell was removed from it while the drop-down
            // was open.
            m_onHideTicks = DateTime.Now.Ticks;
            if (this.DataGridView != null) this.DataGridView.InvalidateCell(this);
        }
        private void OnMenuMouseEnter(object sender, EventArgs e)
        {
            menu.Focus();
        }
        /// <summary>
        /// Empty means not yet computed or cleared by ResetDropDown.
        /// </summary>
        Rectangle m_dropDownButtonBounds = Rectangle.Empty;
        /// <summary>
        /// The right padding this cell has already added to its Style for the button.
        /// </summary>
        int m_dropDownButtonPaddingOffset;
        /// <summary>
        /// Empty while unbound, so Paint draws no button and clicks never hit one.
        /// </summary>
        protected Rectangle DropDownButtonBounds
        {
            get
            {
                if (!IsBound) return Rectangle.Empty;
                else
                {
                    if (m_dropDownButtonBounds.IsEmpty) this.SetDropDownButtonBounds();
                    return m_dropDownButtonBounds;
                }
            }
        }
        private void InvalidateDropDownButtonBounds()
        {
            if (!m_dropDownButtonBounds.IsEmpty) m_dropDownButtonBounds = Rectangle.Empty;
        }
        /// <summary>
        /// Computes the button rectangle in grid client coordinates and reserves room for it in the
        /// padding. Example: a font height of 13 gives a width of (13 + 5) * 3 / 4 = 13; a column
        /// only 10 px wide caps it at 7.
        /// </summary>
        private void SetDropDownButtonBounds()
        {
            DataGridView dataGridView = this.DataGridView;
            Rectangle cellBounds = dataGridView.GetCellDisplayRectangle(this.ColumnIndex, -1,false);
            int buttonWidth = (this.InheritedStyle.Font.Height + 5) * 3 / 4;
            // The height starts at the full header height and, when borders or vertical padding
            // exist, is reduced by them. Example: a 23 px header with a 1 px bottom border and no
            // padding gives 22.
            int buttonHeight = dataGridView.ColumnHeadersHeight;
            DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStyle1 = new DataGridViewAdvancedBorderStyle();
            DataGridViewAdvancedBorderStyle advancedBorderStyle = dataGridView.AdjustColumnHeaderBorderStyle(dataGridView.AdvancedColumnHeadersBorderStyle, dataGridViewAdvancedBorderStyle1, false, false);
            Rectangle borderWidths = this.BorderWidths(advancedBorderStyle);
            int borderAndPaddingHeight = borderWidths.Top + borderWidths.Height + this.InheritedStyle.Padding.Vertical;
            if (buttonHeight > this.DataGridView.ColumnHeadersHeight - borderAndPaddingHeight)
            {
                buttonHeight = dataGridView.ColumnHeadersHeight - borderAndPaddingHeight;
            }
            if (buttonWidth > cellBounds.Width - 3)
            {
                buttonWidth = cellBounds.Width - 3;
            }
            int bottomGap = 1;
            // The button is bottom-aligned with a 1 px gap and sits 3 px from the trailing edge.
            // Example: a right edge of 200 and a width of 13 give x = 184 in left-to-right layout.
            int y = cellBounds.Bottom - buttonHeight - bottomGap;
            int edgeGap = 3;
            int x = 0;
            if (dataGridView.RightToLeft == RightToLeft.No)
            {
                x = cellBounds.Right - buttonWidth - edgeGap;
            }
            else
            {
                x = cellBounds.Left + edgeGap;
            }
            m_dropDownButtonBounds = new Rectangle(x, y, buttonWidth, buttonHeight);
            // The button width plus the edge gap is reserved as right padding so the header text
            // does not run under the button.
            this.AdjustPadding(buttonWidth + edgeGap);
        }
        private void AdjustPadding(int newDropDownButtonPaddingOffset)
        {
            // Only the change is added, because InheritedStyle already includes the earlier
            // additions. Example: the first call with 16 adds 16; a later call with 14 adds -2,
            // leaving 14.
            int num = newDropDownButtonPaddingOffset - m_dropDownButtonPaddingOffset;
            if (num != 0)
            {
                m_dropDownButtonPaddingOffset = newDropDownButtonPaddingOffset;
                Padding padding1 = new Padding(0, 0, num, 0);
                this.Style.Padding = Padding.Add(this.InheritedStyle.Padding, padding1);
            }
        }
        //------------------------------------------------------------------
        bool m_isSortModeAutomatic = true;
        [DefaultValue(true)]
        public bool AutomaticSortingEnabled
        {
            get { return m_isSortModeAutomatic; }
            set
            {
                // The flag is always stored. With an owning column, true sets Programmatic (never
                // Automatic, which is rejected) and false sets NotSortable.
                m_isSortModeAutomatic = value;
                if (this.OwningColumn == null) return;
                if (value) this.OwningColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                else this.OwningColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }
        /// <summary>
        /// Sorting needs a column that is not NotSortable, a grid whose GetSupportsSorting check
        /// passes, and automatic sorting enabled.
        /// </summary>
        private bool SupportsSorting
        {
            get 
            {
                if (this.OwningColumn != null)
                {
                    if (this.OwningColumn.SortMode == DataGridViewColumnSortMode.NotSortable) return false;
                }
                if (!DataGridView.GetSupportsSorting()) return false;
                return this.AutomaticSortingEnabled;
            }
        }
        //------------------------------------------------------------------
        ToolStripDropDownButton menuDateFilters;
        ToolStripItem menuTomorrow;
        ToolStripItem menuToday;
        ToolStripItem menuYesterday;

        ToolStripItem menuNextWeek;
        ToolStripItem menuThisWeek;
        ToolStripItem menuLastWeek;

        ToolStripItem menuNextMonth;
        ToolStripItem menuThisMonth;
        ToolStripItem menuLastMonth;

        ToolStripItem menuNextQuarter;
        ToolStripItem menuThisQuarter;
        ToolStripItem menuLastQuarter;

        ToolStripItem menuNextYear;
        ToolStripItem menuThisYear;
        ToolStripItem menuLastYear;
        ToolStripItem menuYearToDate;

        ToolStripItem menuNextFinancialYear;
        ToolStripItem menuThisFinancialYear;
        ToolStripItem menuLastFinancialYear;
        ToolStripItem menuFinancialYearToDate;
        //------------------------------------------------------------------
        private void AddDateFilterMenuItems()
        {
            // Called only from the Menu getter, after the menu exists; each dash entry separates
            // one group of ranges from the next.
            ToolStripItemCollection items = menu.Items;
            // The shortcuts go in a submenu of their own so the date presets do not crowd the main
            // drop-down.
            menuDateFilters = new ToolStripDropDownButton();
            menuDateFilters.Margin = Padding.Empty;
            menuDateFilters.Text = StringsWin.DateFilters;
            menuDateFilters.Image = Dravidor.Windows.Csla.Properties.Resources.Calendar16;
            items.Add(menuDateFilters);

            items = menuDateFilters.DropDownItems;
            menuTomorrow = items.Add(StringsBiz.Tomorrow, FilterDateTomorrow);
            menuToday = items.Add(StringsBiz.Today, FilterDateToday);
            menuYesterday = items.Add(StringsBiz.Yesterday, FilterDateYesterday);
            items.Add("-");
            menuNextWeek = items.Add(StringsBiz.NextWeek, FilterDateNextWeek);
            menuThisWeek = items.Add(StringsBiz.ThisWeek, FilterDateThisWeek);
            menuLastWeek = items.Add(StringsBiz.LastWeek, FilterDateLastWeek);
            items.Add("-");
            menuNextMonth = items.Add(StringsBiz.NextMonth, FilterDateNextMonth);
            menuThisMonth = items.Add(StringsBiz.ThisMonth, FilterDateThisMonth);
            menuLastMonth = items.Add(StringsBiz.LastMonth, FilterDateLastMonth);
            items.Add("-");
            menuNextQuarter = items.Add(StringsBiz.NextQuarter, FilterDateNextQuarter);
            menuThisQuarter = items.Add(StringsBiz.ThisQuarter, FilterDateThisQuarter);
            menuLastQuarter = items.Add(StringsBiz.LastQuarter, FilterDateLastQuarter);
            items.Add("-");
            menuNextYear = items.Add(StringsBiz.NextYear, FilterDateNextYear);
            menuThisYear = items.Add(StringsBiz.ThisYear, FilterDateThisYear);
            menuLastYear = items.Add(StringsBiz.LastYear, FilterDateLastYear);
            items.Add("-");
            menuYearToDate = items.Add(StringsBiz.YearToDate, FilterDateYearToDate);
            items.Add("-");
            menuNextFinancialYear = items.Add(StringsBiz.NextFinancialYear, FilterDateNextFinancialYear);
            menuThisFinancialYear = items.Add(StringsBiz.ThisFinancialYear, FilterDateThisFinancialYear);
            menuLastFinancialYear = items.Add(StringsBiz.LastFinancialYear, FilterDateLastFinancialYear);
            items.Add("-");
            menuFinancialYearToDate = items.Add(StringsBiz.FinancialYearToDate, FilterDateFinancialYearToDate);
        }
        /// <summary>
        /// Reads a date only when the value's runtime type is SelectableValue of DateTime? or
        /// DateTime; for any other T the result is null.
        /// </summary>
        private DateTime? GetDate(SelectableValue<T> selectableValue)
        {
            SelectableValue<DateTime?> selectableDateValue = selectableValue as SelectableValue<DateTime?>;
            if (selectableDateValue != null) return selectableDateValue.Value;
            else
            {
                SelectableValue<DateTime> selectableDateTimeValue = selectableValue as SelectableValue<DateTime>;
                if (selectableDateTimeValue != null) return selectableDateTimeValue.Value;
                else return null;
            }
        }
        /// <summary>
        /// Starts from a fresh set and ignores the current selection. Only values whose date falls
        /// inside the range are selected, null dates never are, and ApplyFilter then replaces the
        /// stored selection.
        /// </summary>
        private void FilterDateRange(DateRange range)
        {
            SelectableValues<T> selectableValues = GetSelectableValues();
            foreach (SelectableValue<T> selectableValue in selectableValues)
            {
                DateTime? date = GetDate(selectableValue);
                if (date == null || !date.HasValue)
                {
                    selectableValue.Selected = false;
                    continue;
                }
                // Dates were already truncated to midnight by the merge step, so the range test
                // sees whole days.
                selectableValue.Selected = range.Includes(date.Value);
            }
            ApplyFilter(selectableValues);
        }
        /// <summary>
        /// Each handler maps one submenu entry to its DateRange preset and filters the column by
        /// it.
        /// </summary>
        private void FilterDateTomorrow(object sender, EventArgs e) { FilterDateRange(DateRange.Tomorrow); }
        private void FilterDateToday(object sender, EventArgs e) { FilterDateRange(DateRange.Today); }
        private void FilterDateYesterday(object sender, EventArgs e) { FilterDateRange(DateRange.Yesterday); }
        private void FilterDateNextWeek(object sender, EventArgs e) { FilterDateRange(DateRange.NextWeek); }
        private void FilterDateThisWeek(object sender, EventArgs e) { FilterDateRange(DateRange.ThisWeek); }
        private void FilterDateLastWeek(object sender, EventArgs e) { FilterDateRange(DateRange.LastWeek); }
        private void FilterDateNextMonth(object sender, EventArgs e) { FilterDateRange(DateRange.NextMonth); }
        private void FilterDateThisMonth(object sender, EventArgs e) { FilterDateRange(DateRange.ThisMonth); }
        private void FilterDateLastMonth(object sender, EventArgs e) { FilterDateRange(DateRange.LastMonth); }
        private void FilterDateNextQuarter(object sender, EventArgs e) { FilterDateRange(DateRange.NextQuarter); }
        private void FilterDateThisQuarter(object sender, EventArgs e) { FilterDateRange(DateRange.ThisQuarter); }
        private void FilterDateLastQuarter(object sender, EventArgs e) { FilterDateRange(DateRange.LastQuarter); }
        private void FilterDateNextYear(object sender, EventArgs e) { FilterDateRange(DateRange.NextYear); }
        private void FilterDateThisYear(object sender, EventArgs e) { FilterDateRange(DateRange.ThisYear); }
        private void FilterDateLastYear(object sender, EventArgs e) { FilterDateRange(DateRange.LastYear); }
        private void FilterDateYearToDate(object sender, EventArgs e) { FilterDateRange(DateRange.YearToDate); }
        private void FilterDateNextFinancialYear(object sender, EventArgs e) { FilterDateRange(DateRange.NextFinancialYear); }
        private void FilterDateThisFinancialYear(object sender, EventArgs e) { FilterDateRange(DateRange.ThisFinancialYear); }
        private void FilterDateLastFinancialYear(object sender, EventArgs e) { FilterDateRange(DateRange.LastFinancialYear); }
        private void FilterDateFinancialYearToDate(object sender, EventArgs e) { FilterDateRange(DateRange.FinancialYearToDate); }
        //------------------------------------------------------------------
    }
}
