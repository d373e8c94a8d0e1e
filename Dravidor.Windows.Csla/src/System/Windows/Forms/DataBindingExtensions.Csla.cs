using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using StringExtensions = System.StringExtensions;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

using Csla;
using Csla.Core;
using Binding = System.Windows.Forms.Binding;

namespace System.Windows.Forms
{
    /// <summary>
    /// Extension methods that take CSLA IPropertyInfo metadata and pass on only its Name to the
    /// string-based binding overloads. The property name therefore has to match a public property
    /// on the BindingSource's current item, or the binding fails when it is first read.
    /// </summary>
    public static class CslaDataBindingExtensions
    {
        #region Control Extension

        /// <summary>
        /// A Button is bound through Enabled, not Text, so the business property should be boolean.
        /// A non-boolean property fails to convert when the binding is pushed.
        /// </summary>
        public static Binding Bind(this Button btn, BindingSource bindingSource, IPropertyInfo property)
        {
            return btn.BindEnabled(bindingSource, property);
        }

        /// <summary>
        /// Binds CheckState rather than Checked, which lets a three-state value reach the CheckBox.
        /// </summary>
        public static Binding Bind(this CheckBox chk, BindingSource bindingSource, IPropertyInfo property)
        {
            return chk.BindCheckState(bindingSource, property);
        }

        /// <summary>
        /// The target property depends on the DropDownStyle at the time of the call. A DropDownList
        /// can only choose from its items, so SelectedValue is bound. An editable style can hold
        /// free text, so Text is bound. If DropDownStyle changes after this call, the existing
        /// binding is not switched.
        /// </summary>
        public static Binding Bind(this ComboBox cbo, BindingSource bindingSource, IPropertyInfo property)
        {
            if (cbo.DropDownStyle == ComboBoxStyle.DropDownList)
                return cbo.BindSelectedValue(bindingSource, property);
            else
                return cbo.BindText(bindingSource, property);
        }

        /// <summary>
        /// Binds the Text of the control's inner linkValue member, not a property of the browser
        /// control itself.
        /// </summary>
        public static Binding Bind(this CtlFileFolderBrowser ctl, BindingSource bindingSource, IPropertyInfo property)
        {
            return ctl.linkValue.BindText(bindingSource, property);
        }

        /// <summary>
        /// Bind extension method for business DateTime type property
        /// to Value of UI DateTimePicker control
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="bindingSource"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public static Binding Bind(this DateTimePicker ctl, BindingSource bindingSource, IPropertyInfo property)
        {
            // Calls the Control-typed BindValue overload with the property name.
            return ctl.BindValue(bindingSource, property);
        }

        /// <summary>
        /// Binds the business UI nullable DateTime type property 
        /// to CtlDateTimePicker control Value & HasValue properties
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="bindingSource"></param>
        /// <param name="hasValue"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Binding[] Bind(this CtlDateTimePicker ctl,
                                     BindingSource bindingSource,
                                     IPropertyInfo hasValue,
                                     IPropertyInfo value)
        {
            //For nullable dates, call BindHasValue and BindValue separately 
            //instead of BindValue call with UINullableDateTime business property.

            Binding b1 = ctl.BindHasValue(bindingSource, hasValue);
            // Binds HasValue before Value. Callers get both bindings back, in that order, and must
            // keep both if they later remove them.
            Binding b2 = ctl.BindValue(bindingSource, value);
            // Index 0 is the HasValue binding and index 1 is the Value binding.
            return new Binding[] { b1, b2 };
        }

        /// <summary>
        /// Binds the control's "Value" property by name. A rename of that property on the control
        /// shows up only at run time.
        /// </summary>
        public static Binding Bind(this CtlVirtualFolderEdit ctl, BindingSource bindingSource, IPropertyInfo property)
        {
            // Uses BindProperty's default, so the source is written on every property change.
            return ctl.BindProperty("Value", bindingSource, property);
        }

        /// <summary>
        /// A null formatString is passed on unchanged to the string-based BindText.
        /// </summary>
        public static Binding Bind(this Label lbl, BindingSource bindingSource, IPropertyInfo property, string formatString = null)
        {
            return lbl.BindText(bindingSource, property, formatString);
        }

        /// <summary>
        /// LblToggle exposes its state as "Checked". The mode is OnPropertyChanged, so each toggle
        /// writes straight back to the business object.
        /// </summary>
        public static Binding Bind(this LblToggle lbl, BindingSource bindingSource, IPropertyInfo property)
        {
            return lbl.BindProperty("Checked", bindingSource, property);
        }

        /// <summary>
        /// Bind extension method for business numeric type property
        /// to Value of UI NumericUpDown control
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="bindingSource"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public static Binding Bind(this NumericUpDown ctl, BindingSource bindingSource, IPropertyInfo property)
        {
            // Binds NumericUpDown.Value. The business value must convert to decimal and lie
            // between Minimum and Maximum, or setting the value throws.
            return ctl.BindValue(bindingSource, property);
        }

        /// <summary>
        /// Enabling or disabling a Panel cascades to its child controls, so one boolean property
        /// gates the whole group.
        /// </summary>
        public static Binding Bind(this Panel pnl, BindingSource bindingSource, IPropertyInfo property)
        {
            return pnl.BindEnabled(bindingSource, property);
        }

        public static Binding Bind(this RadioButton ctl, BindingSource bindingSource, IPropertyInfo property)
        {
            // Uses OnPropertyChanged so the source updates on each click rather than only on
            // validation.
            return ctl.BindChecked(bindingSource, property);
        }

        /// <summary>
        /// Bind extension method for business UI class DravidorTextBox property to UI control TxtNumeric control.
        /// This will allow filtering of numeric inputs in TxtNUmeric.
        /// No need for seperate BindText method for UINumeric
        /// as TxtNumeric is inherited from TextBox control
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="bindingSource"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public static Binding Bind(this TxtNumeric txt, BindingSource bindingSource, IPropertyInfo property)
        {
            // This overload and the one taking a format string are both more specific than the
            // TextBoxBase overload, so a TxtNumeric argument resolves here.
            return txt.BindText(bindingSource, property);
        }

        /// <summary>
        /// Bind extension method for business UI class DravidorTextBox property to UI control TxtNumeric control.
        /// This will allow filtering of numeric inputs in TxtNUmeric.
        /// No need for seperate BindText method for UINumeric
        /// as TxtNumeric is inherited from TextBox control
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="bindingSource"></param>
        /// <param name="property"></param>
        /// <param name="formatString"></param>
        /// <returns></returns>
        public static Binding Bind(this TxtNumeric txt, BindingSource bindingSource, IPropertyInfo property, string formatString)
        {
            // The control's own CustomFormatString is set before binding so that both use the same
            // format once the first value is pushed.
            txt.CustomFormatString = formatString;
            // The same formatString is also handed to the binding for formatting.
            return txt.BindText(bindingSource, property, formatString);
        }

        /// <summary>
        /// Bind extension method for business UI class DravidorTextBox property to UI control TxtLength control.
        /// Care should be taken to check if TxtLength NewLineIndicator has to be set to environment property
        /// default is Environment.NewLine
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="bindingSource"></param>
        /// <param name="property"></param>
        /// <param name="formatString"></param>
        /// <returns></returns>
        public static Binding Bind(this TextBoxBase txt, BindingSource bindingSource, IPropertyInfo property, string formatString = null)
        {
            // The fallback for any TextBoxBase-derived control not matched by a more specific
            // overload.
            return txt.BindText(bindingSource, property, formatString);
        }

        ///<summary>
        /// Bind only Checked RadioButton Extension Method
        /// </summary>
        ///<param name="ctl"></param>
        ///<param name="bindingSource"></param>
        ///<param name="property"></param>
        ///<returns>Returns the binding object created.</returns>
        public static Binding BindChecked(this RadioButton ctl, BindingSource bindingSource, IPropertyInfo property)
        {
            // OnPropertyChanged makes the checked state reach the source as soon as it changes,
            // without waiting for focus to leave.
            return ctl.BindProperty("Checked", bindingSource, property, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Binds the CheckBox.CheckState property.
        /// </summary>
        /// <param name="chk">The CheckBox to bind.</param>
        /// <param name="bindingSource">The BindingSource reference providing the data.</param>
        /// <param name="property">Value property of the Tag property of the Control.</param>
        /// <returns>Returns the binding object created.</returns>
        public static Binding BindCheckState(this CheckBox chk, BindingSource bindingSource, IPropertyInfo property)
        {
            // Passes property.Name, so a null property throws NullReferenceException here.
            return chk.BindCheckState(bindingSource, property.Name);
        }

        /// <summary>
        /// Binds the Control.Enabled property.
        /// </summary>
        /// <param name="ctl">The Control to bind.</param>
        /// <param name="bindingSource">The BindingSource reference providing the data.</param>
        /// <param name="property">BooleanPropertyInfo of the property.</param>
        /// <returns>Returns the binding object created.</returns>
        public static Binding BindEnabled(this Control ctl, BindingSource bindingSource, IPropertyInfo property)
        {
            // The same property-name delegation applies to every IPropertyInfo overload below.
            // Each needs a non-null property.
            return ctl.BindEnabled(bindingSource, property.Name);
        }

        /// <summary>
        /// Bind only HasValue to CtlDateTimePicker control
        /// </summary>
        public static Binding BindHasValue(this CtlDateTimePicker ctl, BindingSource bindingSource, IPropertyInfo property)
        {
            // HasValue is written to the source on each change, so clearing the date is recorded
            // immediately.
            return ctl.BindProperty("HasValue", bindingSource, property, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Binds the TxtTextBox.editable property.
        /// </summary>
        /// <param name="txt">The TextBox to bind.</param>
        /// <param name="bindingSource">The BindingSource reference providing the data.</param>
        /// <param name="property">StringPropertyInfo of the property.</param>
        /// <returns>Returns the binding object created.</returns>
        public static Binding BindEditable(this TxtTextBox txt, BindingSource bindingSource, IPropertyInfo property)
        {
            // Delegates to the string-based BindEditable overload.
            return txt.BindEditable(bindingSource, property.Name);
        }

        /// <summary>
        /// Binds the TextBox.Multiline property.
        /// </summary>
        /// <param name="txt">The TextBox to bind.</param>
        /// <param name="bindingSource">The BindingSource reference providing the data.</param>
        /// <param name="property">Value property of the Tag property of the Control.</param>
        /// <returns>Returns the binding object created.</returns>
        public static Binding BindMultiline(this TextBox txt, BindingSource bindingSource, IPropertyInfo property)
        {
            // Delegates to the string-based BindMultiline overload.
            return txt.BindMultiline(bindingSource, property.Name);
        }

        /// <summary>
        /// Binds the TextBox.ReadOnly property.
        /// </summary>
        /// <param name="txt">The TextBox to bind.</param>
        /// <param name="bindingSource">The BindingSource reference providing the data.</param>
        /// <param name="property">Value property of the Tag property of the Control.</param>
        /// <returns>Returns the binding object created.</returns>
        public static Binding BindReadOnly(this TextBox txt, BindingSource bindingSource, IPropertyInfo property)
        {
            // Delegates to the string-based BindReadOnly overload.
            return txt.BindReadOnly(bindingSource, property.Name);
        }
            
        /// <summary>
        /// Binds the ComboBox.SelectedValue property.
        /// </summary>
        /// <param name="cbo">The ComboBox to bind.</param>
        /// <param name="bindingSource">The BindingSource reference providing the data.</param>
        /// <param name="property">Value property of the Tag property of the Control.</param>
        /// <returns>Returns the binding object created.</returns>
        public static Binding BindSelectedValue(this ComboBox cbo, BindingSource bindingSource, IPropertyInfo property)
        {
            // Delegates to the string-based BindSelectedValue overload. SelectedValue resolves
            // only after ValueMember and a DataSource are set on the combo.
            return cbo.BindSelectedValue(bindingSource, property.Name);
        }

        /// <summary>
        /// Binds the Control.Text property.
        /// </summary>
        /// <param name="ctl">The Control to bind.</param>
        /// <param name="bindingSource">The BindingSource reference providing the data.</param>
        /// <param name="property">Value property of the Tag property of the Control.</param>
        /// <param name="formatString">Optional formatString to format the Text Property.</param>
        /// <returns>Returns the binding object created.</returns>
        public static Binding BindText(this Control ctl, BindingSource bindingSource, IPropertyInfo property, string formatString = null)
        {
            // Delegates to the string-based BindText overload, passing formatString through.
            return ctl.BindText(bindingSource, property.Name, formatString);
        }

        /// <summary>
        /// Binds the NumericUpDown.Value property.
        /// </summary>
        /// <param name="ctl">The NumericUpDown control to bind.</param>
        /// <param name="bindingSource">The BindingSource reference providing the data.</param>
        /// <param name="property">Value property of the Tag property of the Control.</param>
        /// <returns>Returns the binding object created.</returns>
        public static Binding BindValue(this Control ctl, BindingSource bindingSource, IPropertyInfo property)
        {
            // Typed as Control, not NumericUpDown, so it also serves DateTimePicker and
            // CtlDateTimePicker. Which property gets bound is decided by the string-based
            // BindValue overload.
            return ctl.BindValue(bindingSource, property.Name);
        }

        /// <summary>
        /// Binds the Control.Visible property.
        /// </summary>
        /// <param name="ctl">The Control to bind.</param>
        /// <param name="bindingSource">The BindingSource reference providing the data.</param>
        /// <param name="property">BooleanPropertyInfo of the property.</param>
        /// <returns>Returns the binding object created.</returns>
        public static Binding BindVisible(this Control ctl, BindingSource bindingSource, IPropertyInfo property)
        {
            // Delegates to the string-based BindVisible overload.
            return ctl.BindVisible(bindingSource, property.Name);
        }

        /// <summary>
        /// Binds a control property to the business object property
        /// without updating the data source from the control.
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="ctlPropertyName">The property of control to which the binding to be attached</param>
        /// <param name="bindingSource"></param>
        /// <param name="property">The business object property metadata</param>
        /// <returns></returns>
        public static Binding BindPropertyDataSourceUpdateModeNever(this Control ctl, string ctlPropertyName, BindingSource bindingSource, IPropertyInfo property)
        {
            // Never makes the binding read-only: control edits are not written back, while source
            // changes still refresh the control.
            return ctl.BindProperty(ctlPropertyName, bindingSource, property, DataSourceUpdateMode.Never);      
        }

        public static Binding BindProperty(this Control ctl, string ctlPropertyName, BindingSource bindingSource, IPropertyInfo property, DataSourceUpdateMode dataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged)
        {
            // formattingEnabled is true, so type conversion and formatting apply in both
            // directions. The default mode writes the source on every property change.
            return ctl.BindProperty(ctlPropertyName, bindingSource, property.Name, dataSourceUpdateMode);
        }
        #endregion

        #region BindingSource Extension

        /// <summary>
        /// A null sortProperty becomes an empty sort name rather than an error.
        /// </summary>
        public static FilterableBindingList<T> BindUI<T>(this BindingSource bindList,
            IList<T> list,
            IPropertyInfo sortProperty,
            DataGridView grid,
            SearchBox searchBox,
            IFilterable oldFilter = null,
            EventHandler filterChanging = null,
            EventHandler sortChanging = null)
        {
            // Forwards every argument to the string-based BindUI overload.
            return bindList.BindUI<T>(list, sortProperty == null ? string.Empty : sortProperty.Name, grid, searchBox, oldFilter, filterChanging, sortChanging);
        }

        /// <summary>
        /// Binds without a grid, search box, previous filter or change handlers. All of these are
        /// passed as null.
        /// </summary>
        public static FilterableBindingList<T> BindUI<T>(this BindingSource bindList, IList<T> list, IPropertyInfo sortProperty)
        {
            return bindList.BindUI<T>(list, sortProperty, null, null, null, null, null);
        }

        ///<summary>
        /// Binds a SortableBindingList to a BindingSource (instead of BindUI) which
        /// handles single property display in datagridview and hence no need for searchbox and page information.
        /// This binding method also sorts on the SortOrder property of the business SortOrderBusinessBase type
        ///</summary>
        ///<param name="bindList">BindingSource to bind the list to</param>
        ///<param name="sortOrderList">SortOrderListBase object or its derived</param>
        ///<returns>single display SortableBindingList</returns>
        public static SortableBindingList<C> BindUISortOrderList<T, C>(this BindingSource bindList, SortOrderListBase<T, C> sortOrderList)
            where T : SortOrderListBase<T, C>
            where C : SortOrderBusinessBase<C>
        {
            // Wraps the list, then sorts ascending by SortOrder before it is assigned as
            // DataSource. The grid therefore never shows the unsorted order.
            SortableBindingList<C> list = new SortableBindingList<C>(sortOrderList);
            // Ascending means the item with the lowest SortOrder is shown first.
            list.ApplySort(SortOrderBusinessBase<C>.SortOrderProperty.Name, ListSortDirection.Ascending);
            // Replaces whatever DataSource the BindingSource had before.
            bindList.DataSource = list;
            return list;
        }

        ///<summary>
        /// Binds a SortableBindingList to a BindingSource (instead of BindUI) which
        /// handles single property display in datagridview and hence no need for searchbox and page information.
        /// This binding method also sorts on the SortOrder property of the business SortOrderBusinessBaseMgd type
        ///</summary>
        ///<param name="bindList">BindingSource to bind the list to</param>
        ///<param name="sortOrderList">SortOrderListBase object or its derived</param>
        ///<returns>single display SortableBindingList</returns>
        public static SortableBindingList<C> BindUISortOrderListMgd<T, C>(this BindingSource bindList, SortOrderListBase<T, C> sortOrderList)
            where T : SortOrderListBase<T, C>
            where C : SortOrderBusinessBaseMgd<C>
        {
            // Same as BindUISortOrderList, for items derived from SortOrderBusinessBaseMgd.
            SortableBindingList<C> list = new SortableBindingList<C>(sortOrderList);
            // Reads SortOrderProperty from the Mgd base type. Its Name must be a property the
            // sortable list can find.
            list.ApplySort(SortOrderBusinessBaseMgd<C>.SortOrderProperty.Name, ListSortDirection.Ascending);
            // Replaces whatever DataSource the BindingSource had before.
            bindList.DataSource = list;
            return list;
        }

        /// <summary>
        /// Adds a binding to a ControlBindingsCollection with formatting enabled and
        /// OnPropertyChanged, by the CSLA property name.
        /// </summary>
        public static Binding Add(this ControlBindingsCollection value,
                                   string propertyName,
                                   object dataSource,
                                   IPropertyInfo property)
        {
            // Names the collection parameter "value". A null property throws here.
            return value.Add(propertyName, dataSource, property.Name, true, DataSourceUpdateMode.OnPropertyChanged);
        }

        #endregion
    }
}
