using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Dravidor.Windows;
using Dravidor.Windows.Csla;
using Csla;
using Csla.Core;


namespace System.Windows.Forms
{
    /// <summary>
    /// Grid column helpers keyed by CSLA IPropertyInfo. Column names follow the pattern "col" plus
    /// the property name, which GetColumn lookups rely on.
    /// </summary>
    public static class DravidorWindowsCslaDataGridViewExtensions
    {
        /// <summary>
        /// Shorthand to bind Multiple Auto Filter Columns
        /// Identical to BindAutoFilterColumn but modify output argument
        /// UIFilter object wrapped inside filter.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="list"></param>
        /// <param name="properties"></param>
        /// <returns></returns>
        public static IList<T> BindAutoFilterColumns<T>(
            this DataGridView grid,
            IList<T> list,
            params IPropertyInfo[] properties)
        {
            // Discards the per-column filter lists and keeps only the final filtered list.
            Dravidor.Business.FilterableBindingList<T>[] filters;
            // Delegates to the overload that also returns the filter lists.
            return grid.BindAutoFilterColumns<T>(list, out filters, properties);
        }

        /// <summary>
        /// Shorthand to bind Multiple Auto Filter Columns
        /// Identical to BindAutoFilterColumn but modify output argument
        /// UIFilter object wrapped inside filter.
        /// Filters is an array of FilterableBindingList for each filter columns.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="list"></param>
        /// <param name="filters"></param>
        /// <param name="properties"></param>
        /// <returns></returns>
        public static IList<T> BindAutoFilterColumns<T>(
            this DataGridView grid,
            IList<T> list,
            out Dravidor.Business.FilterableBindingList<T>[] filters,
            params IPropertyInfo[] properties)
        {
            // Holds one FilterableBindingList for each property whose column was found.
            List<Dravidor.Business.FilterableBindingList<T>> filterList = new List<Dravidor.Business.FilterableBindingList<T>>();
            // Starts the chain at the source list.
            IList<T> list2 = list;
            // Each property's filter wraps the previous filter's output, so filters combine in the
            // order the properties are given. For example, properties A then B give list → filterA
            // → filterB.
            foreach (IPropertyInfo property in properties)
            {
                // Looks the column up by property name.
                var col = grid.GetColumn(property);

                // Properties with no matching column are skipped, so the filters array can be
                // shorter than properties. With no matches, the input list is returned unchanged.
                if (col == null)
                    continue;

                // Hard cast: a found column whose header cell does not implement
                // IDataGridViewAutoFilterColumnHeaderCell throws InvalidCastException.
                IDataGridViewAutoFilterColumnHeaderCell autoFilterCell = (IDataGridViewAutoFilterColumnHeaderCell)col.HeaderCell;
                Dravidor.Business.FilterableBindingList<T> filteredList = autoFilterCell.BindUI(list2, property);
                filterList.Add(filteredList);
                // The next filter wraps this one, which builds the chain.
                list2 = filteredList;
            }
            // Array order matches the order of the found properties.
            filters = filterList.ToArray();
            // Saved settings are loaded only for Grid instances, and only after all filters are
            // bound, so there is a filter for them to apply to.
            if (grid is Grid)
                SettingsAutoFilterColumn.TryLoadSettings((Grid)grid);
            // Returns the outermost list, which the caller should bind so that every filter
            // applies.
            return list2;
        }

        /// <summary>
        /// Returns the appropriate datagridview column for the CSLA IPropertyInfo metadata.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public static DataGridViewColumn GetColumn(this DataGridView grid, IPropertyInfo property)
        {
            // Finds the column through the property-name overload.
            return grid.GetColumn(property.Name);
        }


        /// <summary>
        /// Add ImageFileType column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="property">The corresponding PropertyInfo for the column.</param>
        /// <param name="setHeaderText">Sets the header text to the friendly name of the property.</param>
        /// <returns>The DataGridViewImageFileTypeColumn instance added.</returns>
        public static DataGridViewImageFileTypeColumn AddImageFileTypeColumn(
            this DataGridView grid,
            IPropertyInfo property,
            bool setHeaderText = false)
        {
            // Header text stays at the default unless setHeaderText is true.
            var col = grid.AddImageFileTypeColumn(property.Name);
            if (setHeaderText)
                col.HeaderText = property.FriendlyName;
            return col;
        }

        /// <summary>
        /// Add a text column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="property">The corresponding PropertyInfo for the column.</param>
        /// <param name="cellStyleFormat"></param>
        /// <returns>The DataGridViewTextBoxColumn instance added.</returns>
        public static DataGridViewTextBoxColumn AddTextBoxColumn(this DataGridView grid, IPropertyInfo property,
                                                        string cellStyleFormat)
        {
            // Always read-only, with a null null-display.
            return grid.AddTextBoxColumn(property, true, cellStyleFormat, null);
        }

        /// <summary>
        /// Add a text column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="property">The corresponding PropertyInfo for the column.</param>
        /// <param name="cellStyleNullValue">Object that is a surrogate for the null value. 
        /// A typical setting is to assign an instance of the System.DBNull class to this property to indicate that a database column value is null. 
        /// The default value is null.</param>
        /// <param name="readOnly">Read only or not.</param>
        /// <param name="cellStyleFormat"></param>
        /// <returns>The DataGridViewTextBoxColumn instance added.</returns>
        public static DataGridViewTextBoxColumn AddTextBoxColumn(this DataGridView grid, IPropertyInfo property,
                                                        bool readOnly = true,
                                                        string cellStyleFormat = null,
                                                        object cellStyleNullValue = null)
        {
            // AddColumn already sets the header to the property's friendly name.
            var col = grid.AddColumn<DataGridViewTextBoxColumn>(property, readOnly);
            // Replaces the column's DefaultCellStyle wholesale, so any style already set on it is
            // lost.
            col.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Format = cellStyleFormat,
                NullValue = cellStyleNullValue
            };
            return col;
        }

        /// <summary>
        /// Add a text column to present DateTime property to the selected DataGridView with formating as "d"
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="property">The corresponding PropertyInfo for the column.</param>
        /// <param name="cellStyleNullValue">Object that is a surrogate for the null value. 
        /// A typical setting is to assign an instance of the System.DBNull class to this property to indicate that a database column value is null. 
        /// The default value is null.</param>
        /// <param name="readOnly">Read only or not.</param>
        /// <param name="cellStyleFormat"></param>
        /// <returns>The DataGridViewTextBoxColumn instance added.</returns>
        public static DataGridViewTextBoxColumn AddDateTimeColumn(this DataGridView grid, IPropertyInfo property,
                                                          bool readOnly = true,
                                                          string cellStyleFormat = "d", 
                                                          object cellStyleNullValue = null)
        {
            // The default format "d" shows the short date pattern of the current culture.
            var col = grid.AddColumn<DataGridViewTextBoxColumn>(property, readOnly);
            // Replaces the column's DefaultCellStyle wholesale.
            col.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Format = cellStyleFormat,
                NullValue = cellStyleNullValue
            };
            return col;
        }

        /// <summary>
        /// Add an autofilter datetime column to present DateTime property to the selected DataGridView with formating as "d"
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="property">The corresponding PropertyInfo for the column.</param>
        /// <param name="cellStyleNullValue">Object that is a surrogate for the null value. 
        /// A typical setting is to assign an instance of the System.DBNull class to this property to indicate that a database column value is null. 
        /// The default value is null.</param>
        /// <param name="readOnly">Read only or not.</param>
        /// <param name="visible">visibility of the column</param>
        /// <param name="cellStyleFormat"></param>
        /// <returns>The DataGridViewTextBoxColumn instance added.</returns>
        public static DataGridViewAutoFilterDateTimeColumn AddAutoFilterDateTimeColumn(this DataGridView grid,
                                                                              IPropertyInfo property,
                                                                              bool readOnly = true,
                                                                              bool visible = true,
                                                                              string cellStyleFormat = "d",
                                                                              object cellStyleNullValue = null)
        {
            // Passes visible through to AddColumn.
            var col = grid.AddColumn<DataGridViewAutoFilterDateTimeColumn>(property, readOnly, visible);
            // Replaces the column's DefaultCellStyle wholesale.
            col.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Format = cellStyleFormat,
                NullValue = cellStyleNullValue
            };
            return col;
        }

        /// <summary>
        /// Add an autofilter datetime column to present DateTime property to the selected DataGridView with formating as "d"
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="property">The corresponding PropertyInfo for the column.</param>
        /// <param name="cellStyleNullValue">Object that is a surrogate for the null value. 
        /// A typical setting is to assign an instance of the System.DBNull class to this property to indicate that a database column value is null. 
        /// The default value is null.</param>
        /// <param name="readOnly">Read only or not.</param>
        /// <param name="visible">visibility of the column</param>
        /// <param name="cellStyleFormat"></param>
        /// <returns>The DataGridViewTextBoxColumn instance added.</returns>
        public static DataGridViewAutoFilterNullableDateTimeColumn AddAutoFilterNullableDateTimeColumn(this DataGridView grid,
                                                                              IPropertyInfo property,
                                                                              bool readOnly = true,
                                                                              bool visible = true,
                                                                              string cellStyleFormat = "d",
                                                                              object cellStyleNullValue = null)
        {
            // Intended for nullable dates. NullValue controls what a null cell displays.
            var col = grid.AddColumn<DataGridViewAutoFilterNullableDateTimeColumn>(property, readOnly, visible);
            // Replaces the column's DefaultCellStyle wholesale.
            col.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Format = cellStyleFormat,
                NullValue = cellStyleNullValue
            };
            return col;
        }

        /// <summary>
        /// Add a checkbox column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="property">The corresponding PropertyInfo for the column.</param>
        /// <returns>The DataGridViewCheckBoxColumn instance added.</returns>
        public static DataGridViewCheckBoxColumn AddCheckBoxColumn(this DataGridView grid, IPropertyInfo property, bool readOnly = true, bool visible = true)
        {
            // Declared as the base type so that either column subtype can be assigned.
            DataGridViewCheckBoxColumn col;
            // Read-only columns use DataGridViewCheckBoxDisabledColumn. Editable columns use the
            // plain DataGridViewCheckBoxColumn.
            if (readOnly)
                col = grid.AddColumn<DataGridViewCheckBoxDisabledColumn>(property, readOnly, visible);
            else
                col = grid.AddColumn<DataGridViewCheckBoxColumn>(property, readOnly, visible);
            // Set explicitly on both branches because a plain checkbox column does not sort on a
            // header click by default.
            col.SortMode = DataGridViewColumnSortMode.Automatic;
            return col;
        }
        
        /// <summary>
        /// Add an autofilter checkbox column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="property">The corresponding PropertyInfo for the column.</param>
        /// <returns>The DataGridViewAutoFilterCheckBox instance added.</returns>
        public static DataGridViewAutoFilterCheckBoxColumn AddAutoFilterCheckBoxColumn(this DataGridView grid, IPropertyInfo property, bool readOnly = true, bool visible = true)
        {
            // Forwards to AddColumn with readOnly and visible unchanged.
            return grid.AddColumn<DataGridViewAutoFilterCheckBoxColumn>(property, readOnly, visible);
        }

        /// <summary>
        /// Adds a selected checkbox column to the grid.
        /// </summary>
        public static DataGridViewCheckBoxColumn AddSelectedColumn(this GridSelectable grid, IPropertyInfo property)
        {
            // Delegates to GridSelectable's name-based AddSelectedColumn.
            return grid.AddSelectedColumn(property.Name);
        }

        /// <summary>
        /// Add a combobox column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The CSLA IMemberInfo class</param>
        /// <param name="dataSource"></param>
        /// <param name="displayStyle">Optional.</param>
        /// <param name="sortMode">Optional.</param>
        /// <param name="valueProperty"></param>
        /// <param name="displayProperty"></param>
        /// <param name="displayStyleForCurrentCellOnly"></param>
        /// <param name="readOnly"></param>
        /// <returns>The DataGridViewComboBoxColumn instance added.</returns>
        public static DataGridViewComboBoxColumn AddComboBoxColumn(this DataGridView grid, IPropertyInfo dataProperty,
                                                          object dataSource, IPropertyInfo valueProperty,
                                                          IPropertyInfo displayProperty, bool readOnly = true,
                                                          DataGridViewComboBoxDisplayStyle displayStyle = DataGridViewComboBoxDisplayStyle.Nothing,
                                                          bool displayStyleForCurrentCellOnly = true,
                                                          DataGridViewColumnSortMode sortMode = DataGridViewColumnSortMode.Automatic)
        {
            // Only the Name of the value and display properties is used.
            return grid.AddComboBoxColumn(dataProperty, dataSource, valueProperty.Name, displayProperty.Name, readOnly, 
                                            displayStyle, displayStyleForCurrentCellOnly, sortMode);
        }

        /// <summary>
        /// Add a combobox column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The CSLA IMemberInfo class</param>
        /// <param name="dataSource"></param>
        /// <param name="displayStyle">Optional.</param>
        /// <param name="sortMode">Optional.</param>
        /// <param name="valueMember"></param>
        /// <param name="displayMember"> </param>
        /// <param name="displayStyleForCurrentCellOnly"></param>
        /// <param name="readOnly"></param>
        /// <returns>The DataGridViewComboBoxColumn instance added.</returns>
        public static DataGridViewComboBoxColumn AddComboBoxColumn(this DataGridView grid, IPropertyInfo dataProperty,
                                                object dataSource, string valueMember = "Value", string displayMember = "Display",
                                                bool readOnly = true,
                                                DataGridViewComboBoxDisplayStyle displayStyle = DataGridViewComboBoxDisplayStyle.Nothing,
                                                bool displayStyleForCurrentCellOnly = true,
                                                DataGridViewColumnSortMode sortMode = DataGridViewColumnSortMode.Automatic)
        {
            // The header comes from dataProperty's friendly name.
            var col = grid.AddColumn<DataGridViewComboBoxColumn>(dataProperty, readOnly);
            col.CellTemplate = new DataGridViewComboBoxLookupCell();
            // DataSource is set before ValueMember and DisplayMember so those members can be
            // resolved against it.
            col.DataSource = dataSource;
            // Must name a property of the items in dataSource.
            col.ValueMember = valueMember;
            // Must name a property of the items in dataSource.
            col.DisplayMember = displayMember;
            // The default of Nothing hides the drop-down button.
            col.DisplayStyle = displayStyle;
            // When true, displayStyle applies only to the current cell.
            col.DisplayStyleForCurrentCellOnly = displayStyleForCurrentCellOnly;
            col.SortMode = sortMode;
            // Resizing is forced on, overriding any grid-level setting.
            col.Resizable = DataGridViewTriState.True;
            return col;
        }

        /// <summary>
        /// Add a autofilter link column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The corresponding PropertyInfo for the column.</param>
        /// <returns>The AutoFilterLinkColumn instance added.</returns>
        public static DataGridViewAutoFilterLinkColumn AddAutoFilterLinkColumn(this DataGridView grid, IPropertyInfo dataProperty)
        {
            // AddColumn is called with its defaults, so the column is read-only and visible.
            var col = grid.AddColumn<DataGridViewAutoFilterLinkColumn>(dataProperty);
            // Programmatic sort mode means the grid does not sort on a header click, so sorting
            // must be started in code.
            SetDataGridViewLinkColumnProperties(col, DataGridViewColumnSortMode.Programmatic);
            return col;
        }

        /// <summary>
        /// Add image column that doesnt associate with any datasource
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="headerText">The text to display on the caption for the column.</param>
        /// <param name="toolTipText">The text to display when the mouse cursor hovers over the column.</param>
        /// <param name="columnName">The name of the column.</param>
        /// <returns>The DataGridViewImageColumn instance added.</returns>
        public static DataGridViewImageColumn AddImageColumn(this DataGridView grid, 
            string headerText,
            string toolTipText = "",
            string columnName = null)
        {
            // Not bound to data. The caller must supply every cell's value.
            DataGridViewImageColumn imgColumn = new DataGridViewImageColumn();
            // Builds the name from headerText, or from toolTipText when headerText is null or
            // empty, then trims whitespace. For example, headerText "Has File" with no columnName
            // gives a name of "col" plus "Has File" trimmed by TrimAnyWhiteSpace.
            imgColumn.Name = columnName ?? ("col" + (string.IsNullOrEmpty(headerText) ? toolTipText : headerText).TrimAnyWhiteSpace());
            imgColumn.HeaderText = headerText;
            imgColumn.ToolTipText = toolTipText;
            // Always read-only.
            imgColumn.ReadOnly = true;
            grid.Columns.Add(imgColumn);
            return imgColumn;
        }

        /// <summary>
        /// Add an image column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The corresponding PropertyInfo for the column.</param>
        /// <param name="headerText">(Optional) The text to display on the caption for the column.  
        /// If not set, the text will be derived from the CSLA friendly name of the property.</param>
        /// <param name="toolTipText">(Optional) The text to display when the mouse cursor hovers over the column.</param>
        /// <returns>The DataGridViewImageColumn instance added.</returns>
        public static DataGridViewImageColumn AddImageColumn(this DataGridView grid,
            IPropertyInfo dataProperty,
            string headerText = null,
            string toolTipText = null)
        {
            // The header defaults to the property's friendly name.
            var imgColumn = grid.AddColumn<DataGridViewImageColumn>(dataProperty);

            // A null argument keeps the friendly name, but an empty string replaces it.
            if (headerText != null)
                imgColumn.HeaderText = headerText;
            // Null leaves the tooltip unchanged.
            if (toolTipText != null)
                imgColumn.ToolTipText = toolTipText;
            return imgColumn;
        }

        /// <summary>
        /// Add a link column to the selected DataGridView.
        ///</summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The corresponding PropertyInfo for the column.</param>
        /// <returns>The DataGridViewLinkColumn instance added.</returns>
        public static DataGridViewLinkColumn AddLinkColumn(this DataGridView grid, IPropertyInfo dataProperty)
        {
            // AddColumn defaults apply, so the column is read-only and visible.
            var col = grid.AddColumn<DataGridViewLinkColumn>(dataProperty);
            // Automatic lets a header click sort this column.
            SetDataGridViewLinkColumnProperties(col, DataGridViewColumnSortMode.Automatic);
            return col;
        }

        /// <summary>
        /// Gives link columns a shared look with plain text colors and no visited state.
        /// </summary>
        private static void SetDataGridViewLinkColumnProperties(DataGridViewLinkColumn column, DataGridViewColumnSortMode sortMode)
        {
            // Link colors follow the system text colors, so links look like ordinary cell text.
            column.ActiveLinkColor = SystemColors.HighlightText;
            column.LinkColor = SystemColors.WindowText;
            // Resizing is forced on, overriding any grid-level setting.
            column.Resizable = DataGridViewTriState.True;
            // The sort mode is set by the caller.
            column.SortMode = sortMode;
            // Without visited tracking, a clicked link keeps LinkColor.
            column.TrackVisitedState = false;
        }

        /// <summary>
        /// Add a numeric text column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The CSLA IMemberInfo class.</param>
        /// <param name="cellStyleFormat"></param>
        /// <param name="readOnly"></param>
        /// <returns>The DataGridViewNumericTextBoxColumn instance added.</returns>
        public static DataGridViewNumericTextBoxColumn AddNumericTextBoxColumn(this DataGridView grid, IPropertyInfo dataProperty,
                                                                  bool readOnly = true,
            string cellStyleFormat = "0.##")
        {
            // Read-only unless the caller asks otherwise.
            var col = grid.AddColumn<DataGridViewNumericTextBoxColumn>(dataProperty, readOnly);
            col.Resizable = DataGridViewTriState.True;
            col.SortMode = DataGridViewColumnSortMode.Automatic;
            // "0.##" shows at most two decimals and drops trailing zeros. For example, 3.10 shows
            // as 3.1, and 2.456 rounds to 2.46.
            col.DefaultCellStyle = new DataGridViewCellStyle() { Format = cellStyleFormat };
            return col;
        }

        /// <summary>
        /// Add an auto filter category sort column to the selected DataGridView.  This column is designed for usage with sort key values.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The CSLA IMemberInfo class.</param>
        /// <param name="visible">Determines if the column should be visible or not when it is added.</param>
        /// <returns>The DataGridViewAutoFilterCategorySortColumn instance added.</returns>
        public static DataGridViewAutoFilterCategorySortColumn AddAutoFilterCategorySortColumn(this DataGridView grid, IPropertyInfo dataProperty, bool visible = true)
        {
            // Always read-only, because AddColumn's readOnly default is true.
            var col = grid.AddColumn<DataGridViewAutoFilterCategorySortColumn>(dataProperty);
            // Visibility is set after the column is added to the grid.
            col.Visible = visible;
            return col;
        }

        /// <summary>
        /// Add an auto filter double value column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The CSLA IMemberInfo class.</param>
        /// <param name="readOnly">Determines if the column readonly property should be set when it is added.</param>
        /// <param name="visible">Determines if the column should be visible or not when it is added.</param>
        /// <returns>The DataGridViewAutoFilterDoubleColumn instance added.</returns>
        public static DataGridViewAutoFilterDoubleColumn AddAutoFilterDoubleColumn(this DataGridView grid, IPropertyInfo dataProperty, bool readOnly = true, bool visible = true)
        {
            //same as AddColumn as there are existing column builder code
            return grid.AddColumn<DataGridViewAutoFilterDoubleColumn>(dataProperty, readOnly, visible);
        }

        /// <summary>
        /// Add an auto filter double column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The corresponding PropertyInfo for the column.</param>
        /// <param name="cellStyleFormat"></param>
        /// <returns>The DataGridViewAutoFilterDoubleColumn instance added.</returns>
        public static DataGridViewAutoFilterDoubleColumn AddAutoFilterDoubleColumn(this DataGridView grid, IPropertyInfo dataProperty, string cellStyleFormat)
        {
            // Uses AddColumn defaults: read-only and visible.
            var col = grid.AddColumn<DataGridViewAutoFilterDoubleColumn>(dataProperty);
            // A null cellStyleFormat means no format string is applied.
            col.DefaultCellStyle = new DataGridViewCellStyle() { Format = cellStyleFormat };
            return col;
        }

        /// <summary>
        /// Add an auto filter nullable double value column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The CSLA IMemberInfo class.</param>
        /// <param name="readOnly">Determines if the column readonly property should be set when it is added.</param>
        /// <param name="visible">Determines if the column should be visible or not when it is added.</param>
        /// <returns>The DataGridViewAutoFilterNullableDoubleColumn instance added.</returns>
        public static DataGridViewAutoFilterNullableDoubleColumn AddAutoFilterNullableDoubleColumn(this DataGridView grid, IPropertyInfo dataProperty, bool readOnly = true, bool visible = true)
        {
            //same as AddColumn as there are existing column builder code
            return grid.AddColumn<DataGridViewAutoFilterNullableDoubleColumn>(dataProperty, readOnly, visible);
        }

        /// <summary>
        /// Add an auto filter nullable double column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The corresponding PropertyInfo for the column.</param>
        /// <param name="cellStyleFormat"></param>
        /// <returns>The DataGridViewAutoFilterNullableDoubleColumn instance added.</returns>
        public static DataGridViewAutoFilterNullableDoubleColumn AddAutoFilterNullableDoubleColumn(this DataGridView grid, IPropertyInfo dataProperty, string cellStyleFormat)
        {
            // Uses AddColumn defaults: read-only and visible.
            var col = grid.AddColumn<DataGridViewAutoFilterNullableDoubleColumn>(dataProperty);
            // Replaces the column's DefaultCellStyle wholesale.
            col.DefaultCellStyle = new DataGridViewCellStyle() { Format = cellStyleFormat };
            return col;
        }

        /// <summary>
        /// Add an auto filter integer value column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The CSLA IMemberInfo class.</param>
        /// <param name="readOnly">Determines if the column readonly property should be set when it is added.</param>
        /// <param name="visible">Determines if the column should be visible or not when it is added.</param>
        /// <returns>The DataGridViewAutoFilterIntegerColumn instance added.</returns>
        public static DataGridViewAutoFilterIntegerColumn AddAutoFilterIntegerColumn(this DataGridView grid, IPropertyInfo dataProperty, bool readOnly = true, bool visible = true)
        {
            //same as AddColumn as there are existing column builder code
            return grid.AddColumn<DataGridViewAutoFilterIntegerColumn>(dataProperty, readOnly, visible);
        }

        /// <summary>
        /// Add an auto filter nullable integer value column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The CSLA IMemberInfo class.</param>
        /// <param name="readOnly">Determines if the column readonly property should be set when it is added.</param>
        /// <param name="visible">Determines if the column should be visible or not when it is added.</param>
        /// <returns>The DataGridViewAutoFilterNullableIntegerColumn instance added.</returns>
        public static DataGridViewAutoFilterNullableIntegerColumn AddAutoFilterNullableIntegerColumn(this DataGridView grid, IPropertyInfo dataProperty, bool readOnly = true, bool visible = true)
        {
            //same as AddColumn as there are existing column builder code
            return grid.AddColumn<DataGridViewAutoFilterNullableIntegerColumn>(dataProperty, readOnly, visible);
        }
        
        /// <summary>
        /// Add an auto filter nullable integer column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The corresponding PropertyInfo for the column.</param>
        /// <param name="cellStyleFormat"></param>
        /// <returns>The DataGridViewAutoFilterNullableIntegerColumn instance added.</returns>
        public static DataGridViewAutoFilterNullableIntegerColumn AddAutoFilterNullableIntegerColumn(this DataGridView grid, IPropertyInfo dataProperty, string cellStyleFormat)
        {
            // Uses AddColumn defaults: read-only and visible.
            var col = grid.AddColumn<DataGridViewAutoFilterNullableIntegerColumn>(dataProperty);
            // Replaces the column's DefaultCellStyle wholesale.
            col.DefaultCellStyle = new DataGridViewCellStyle() { Format = cellStyleFormat };
            return col;
        }

        /// <summary>
        /// Add an auto filter multi value with sorting item column to the selected DataGridView.  This column is designed for usage with sort key values.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The CSLA IMemberInfo class.</param>
        /// <param name="visible">Determines if the column should be visible or not when it is added.</param>
        /// <returns>The DataGridViewAutoFilterMultiValueSortItemColumn instance added.</returns>
        public static DataGridViewAutoFilterMultiValueSortItemColumn AddAutoFilterMultiValueSortItemColumn(this DataGridView grid, IPropertyInfo dataProperty, bool visible = true)
        {
            // Always read-only.
            return grid.AddColumn<DataGridViewAutoFilterMultiValueSortItemColumn>(dataProperty, true, visible);
        }

        /// <summary>
        /// Add an auto filter sort value item column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The CSLA IMemberInfo class.</param>
        /// <param name="visible">Determines if the column should be visible or not when it is added </param>
        /// <returns>The DataGridViewAutoFilterSortValueItemColumn instance added.</returns>
        public static DataGridViewAutoFilterSortValueItemColumn AddAutoFilterSortValueItemColumn(this DataGridView grid, IPropertyInfo dataProperty, bool visible = true)
        {
            // Always read-only.
            return grid.AddColumn<DataGridViewAutoFilterSortValueItemColumn>(dataProperty, true, visible);
        }

        /// <summary>
        /// Add an auto filter string column to the selected DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The CSLA IMemberInfo class</param>
        /// <param name="readOnly">Determines if the column readonly property should be set when it is added.</param>
        /// <param name="visible">Determines if the column should be visible or not when it is added.</param>
        /// <returns>The DataGridViewAutoFilterStringColumn instance added</returns>
        public static DataGridViewAutoFilterStringColumn AddAutoFilterStringColumn(this DataGridView grid, IPropertyInfo dataProperty, bool readOnly = true, bool visible = true)
        {
            // Forwards readOnly and visible unchanged.
            return grid.AddColumn<DataGridViewAutoFilterStringColumn>(dataProperty, readOnly, visible);
        }

        /// <summary>
        /// Add an auto filter tags column to the current DataGridView.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dataProperty">The CSLA IMemberInfo class</param>
        /// <param name="visible">Determines if the column should be visible or not when it is added </param>
        /// <returns>Returns DataGridViewAutoFilterTagsValueItemColumn instance added.</returns>
        public static DataGridViewAutoFilterTagsValueItemColumn AddAutoFilterTagsValueItemColumn(this DataGridView grid, IPropertyInfo dataProperty, bool visible = true)
        {
            // Always read-only.
            return grid.AddColumn<DataGridViewAutoFilterTagsValueItemColumn>(dataProperty, true, visible);
        }

        /// <summary>
        /// Adds a column based on the specified data source information.
        /// </summary>
        /// <typeparam name="T">Type of the column to create.</typeparam>
        /// <param name="grid">The GridBase reference.</param>
        /// <param name="property">CSLA IPropertyInfo class.</param>
        /// <param name="readOnly">Determines if the column readonly property should be set when it is added.</param>
        /// <param name="visible">Determines if the column should be visible or not when it is added.</param>
        /// <returns>The column instance of type T.</returns>
        public static T AddColumn<T>(this DataGridView grid, IPropertyInfo property, bool readOnly = true, bool visible = true) where T : DataGridViewColumn, new()
        {
            // The new() constraint lets any column subtype be created here with the same setup.
            T t = new T();
            // A null property throws NullReferenceException here.
            var dataPropertyName = property.Name;
            // The name is "col" plus the property name, for example "colAmount". GetColumn lookups
            // depend on this pattern, and adding the same property twice repeats the name.
            t.Name = "col" + dataPropertyName;
            // DataPropertyName links the column to the bound item's property of the same name.
            t.DataPropertyName = dataPropertyName;
            // The header defaults to the CSLA friendly name.
            t.HeaderText = property.FriendlyName;
            t.ReadOnly = readOnly; 
            t.Visible = visible;
            // The column is added last, after all properties are set.
            grid.Columns.Add(t);
            return t;
        }
    }
}
