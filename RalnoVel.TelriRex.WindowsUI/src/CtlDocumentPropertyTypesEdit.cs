/*
 * Provides a grid and edit panel for choosing which document property types are enabled and for
 * editing the one that is selected. BindUI wraps the full collection in a chain of filters: first
 * enabled types only, then per-column auto-filters, then the search box, with bindObject on top
 * feeding both the grid and the edit controls. Adding does not create objects; it enables an
 * existing type from the collection, and removing disables the selected types. Every filter or
 * sort change first commits the pending edit through EndEdit. BindUI must run before AddNew or
 * Remove, since both use m_propertyTypes.
 */
using Csla.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Business;
using RalnoVel.TelriRex.Business;
#pragma warning disable CS0436 // Type conflicts with imported type
using Dravidor.Windows;
#pragma warning restore CS0436 // Type conflicts with imported type
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
  public partial class CtlDocumentPropertyTypesEdit : UserControlBase
  {
    /// <summary>
    /// Full collection, disabled types included; AddNew looks types up here, so a removed type can
    /// be enabled again.
    /// </summary>
    private DocumentPropertyTypes m_propertyTypes = null;
    /// <summary>
    /// Bottom filter level, holding only types whose IsEnabled is true; every other filter is
    /// layered on it.
    /// </summary>
    private FilterableBindingList<DocumentPropertyType> m_filterIsEnabled = null;
    /// <summary>
    /// Per-column filters filled by BindAutoFilterColumns, kept so the next BindUI can unsubscribe
    /// from them.
    /// </summary>
    private FilterableBindingList<DocumentPropertyType>[] m_filters = null;
    /// <summary>
    /// The previous instance is handed to the next bindObject.BindUI call and replaced by what it
    /// returns.
    /// </summary>
    private FilterableBindingList<DocumentPropertyType> m_filterSearchBox = null;

    public CtlDocumentPropertyTypesEdit()
    {
      // Must come first, because the setup calls below use the designer-created controls.
      InitializeComponent();

      this.SetUpBindings();
      this.SetUpGridColumns();
      this.SetUpContextMenu();

    }

    /// <summary>
    /// Enabled state follows the current item's data-type flags, so the list options work only for
    /// text types and the number format only for decimal or integer types. The two radio buttons
    /// bind to opposite properties, IsNotDropDownList and IsDropDownList.
    /// </summary>
    private void SetUpBindings()
    {
      this.txtDataType.Bind(this.bindObject, DocumentPropertyType.DataTypeDisplayProperty);
      this.txtDisplayName.Bind(this.bindObject, DocumentPropertyType.DisplayNameProperty);
      this.btnUseDefaultDisplayName.Bind(this.bindObject, DocumentPropertyType.IsCustomDisplayNameProperty);
      this.lblTextValuesAllowed.BindEnabled(this.bindObject, DocumentPropertyType.IsDataTypeTextProperty);
      this.ctlNewValues.BindEnabled(this.bindObject, DocumentPropertyType.IsDataTypeTextProperty);
      this.ctlNewValues.Bind(this.bindObject, DocumentPropertyType.IsNotDropDownListProperty);
      this.ctlIsDropDownList.Bind(this.bindObject, DocumentPropertyType.IsDropDownListProperty);
      this.ctlIsDropDownList.BindEnabled(this.bindObject, DocumentPropertyType.IsDataTypeTextProperty);
      this.lblListValues.BindEnabled(this.bindObject, DocumentPropertyType.IsDataTypeTextProperty);
      this.txtListValues.Bind(this.bindObject, DocumentPropertyType.ListValuesProperty);
      this.txtListValues.BindEnabled(this.bindObject, DocumentPropertyType.IsDataTypeTextProperty);
      this.ctlListValues.BindEnabled(this.bindObject, DocumentPropertyType.IsDataTypeTextProperty);
      this.lblNumberFormat.BindEnabled(this.bindObject, DocumentPropertyType.IsDataTypeDecimalOrIntegerProperty);
      this.cboNumberFormat.Bind(this.bindObject, DocumentPropertyType.NumericFormatProperty);
      this.cboNumberFormat.BindEnabled(this.bindObject, DocumentPropertyType.IsDataTypeDecimalOrIntegerProperty);
      // Refreshes the number-format choices each time the selected row changes.
      this.bindObject.CurrentChanged += this.OnBindObjectCurrentChanged;
    }
    /// <summary>
    /// Rebuilds the number-format list for the current item's data type; with no current item it
    /// uses DataTypeEnum.None.
    /// </summary>
    private void OnBindObjectCurrentChanged(object sender, EventArgs e)
    {
      DataTypeEnum dataType = DataTypeEnum.None;
      var current = this.Current;
      if (current != null)
        dataType = current.DataType;
      var enums = NumericFormatEnumExtensions.GetList(dataType);
      this.cboNumberFormat.SuspendBindingsAndSetDataSource(enums);
    }

    /// <summary>
    /// Set once the first-time column sizing below has run.
    /// </summary>
    private bool m_hasBeenShown = false;
    public override void OnShown()
    {
      base.OnShown();
      // only do this first time it is shown to preserver user column widths
      if (!m_hasBeenShown)
      {
        this.grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCells();
        m_hasBeenShown = true;
      }
    }

    /// <summary>
    /// Null when no row is selected or the list is empty.
    /// </summary>
    private DocumentPropertyType Current
    {
      get { return this.bindObject.Current as DocumentPropertyType; }
    }

    /// <summary>
    /// Can be called again with a new collection; handlers on the old filters are removed first so
    /// they no longer call back into this control. Does nothing in design mode.
    /// </summary>
    public void BindUI(DocumentPropertyTypes propertyTypes)
    {
      if (this.DesignMode)
        return;

      // unsubscribe
      if (m_filterIsEnabled != null)
        m_filterIsEnabled.FilterChanging -= this.OnFilterOrSortChanging;
      FilterableBindingList.UnsubscribeFilterOrSortChanging(m_filters, this.OnFilterOrSortChanging);

      m_propertyTypes = propertyTypes;

      m_filterIsEnabled = new FilterableBindingList<DocumentPropertyType>(m_propertyTypes);
      // Filtered before the columns are bound, so the grid only ever sees enabled types.
      this.ApplyFilterIsEnabled();

      // Column filters sit on top of the enabled-only list, and their list objects come back
      // through m_filters.
      var columnFilters = this.grid.BindAutoFilterColumns(m_filterIsEnabled, out m_filters,
        DocumentPropertyType.DisplayNameProperty, DocumentPropertyType.DataTypeDisplayProperty,
        DocumentPropertyType.UsedInDocumentClassNamesProperty);

      // The search-box filter is layered over the column filters, and bindObject ends up on the
      // result.
      m_filterSearchBox = this.bindObject.BindUI(columnFilters, this.grid, this.searchBox, m_filterSearchBox,
        this.OnFilterOrSortChanging, this.OnFilterOrSortChanging);

      m_filterIsEnabled.FilterChanged += this.OnFilterOrSortChanging;
      FilterableBindingList.SubscribeFilterOrSortChanging(m_filters, this.OnFilterOrSortChanging);
    }

    /// <summary>
    /// Writes the value being edited into the current object before the set or order of rows
    /// changes.
    /// </summary>
    private void OnFilterOrSortChanging(object sender, EventArgs e)
    {
      this.bindObject.EndEdit();
    }

    private void ApplyFilterIsEnabled()
    {
      // Called after each IsEnabled change in AddNew and Remove so the grid matches the flag.
      m_filterIsEnabled.ApplyFilter(DocumentPropertyType.IsEnabledProperty.Name, true);
    }

    /// <summary>
    /// The dialog returns a description of the chosen type. The matching existing
    /// DocumentPropertyType is enabled, and it gets the custom display name and, for text types,
    /// the list settings. A cancelled dialog, a null selection or an unknown type leaves everything
    /// unchanged.
    /// </summary>
    private void AddNew(object sender, EventArgs e)
    {
      FormDocumentPropertyTypeAdd formAdd = new FormDocumentPropertyTypeAdd(m_propertyTypes);
      if (formAdd.ShowDialog() != DialogResult.OK)
        return;
      DocumentPropertyTypeNew new_ = formAdd.Selected;
      if (new_ == null)
        return;
      DocumentPropertyType propertyType = m_propertyTypes.GetPropertyType(new_.Type);
      if (propertyType == null)
        return;
      // Commits the row being edited before another object is changed.
      this.bindObject.EndEdit();
      if (new_.IsCustomDisplayName)
        propertyType.DisplayName = new_.DisplayName;
      if (propertyType.IsDataTypeText)
      {
        propertyType.IsDropDownList = new_.IsDropDownList;
        propertyType.ListValues = new_.ListValues;
      }
      propertyType.IsEnabled = true;
      this.ApplyFilterIsEnabled();
      // Moves the selection to the newly enabled type so it opens in the edit panel.
      this.bindObject.SetPosition(propertyType);
    }

    /// <summary>
    /// Disables every selected type. Types in use (non-empty Tags) need a Yes or No answer unless
    /// an earlier answer covered all of them. For example, with three rows selected and two in use,
    /// the first prompt offers "do this for all (2)"; if that is checked with No, the second in-use
    /// type is skipped. Unused types are disabled without asking.
    /// </summary>
    private void Remove(object sender, EventArgs e)
    {
      var propertyTypes = this.grid.GetSelectedDataBoundItems<DocumentPropertyType>();
      if (propertyTypes.Length == 0)
        return;
      bool? isInUseAllConfirmed = null;
      bool isCheckedAll = false;
      // Number of in-use types still to be asked about; it fills the count in the footer text.
      int indexSelectedAlreadyUsed = propertyTypes.Where(t => t.UsedInDocumentClassNames.Tags != string.Empty).Count();
      foreach (var t in propertyTypes)
      {
        var inUseIndex = t.UsedInDocumentClassNames.Tags;
        if (inUseIndex != string.Empty)
        {
          // this property type is in use
          if (isCheckedAll && !isInUseAllConfirmed.Value)
          {
            // skip because remove all has been cancelled
            continue;
          }
          if (!isCheckedAll)
          {
            // ask for confirmation
            string classesMultiline = t.UsedInDocumentClassNames.ToStringMultiline();
            var messageForm = new FormMessage();
            messageForm.Caption = StringsCtw.RemovePropertyTypeUsedInDocumentClassCaption;
            messageForm.InstructionText = string.Format(StringsCtw.RemovePropertyTypeUsedInDocumentClassInstruction, t.DisplayName);
            messageForm.MessageText = string.Format(StringsCtw.RemovePropertyTypeUsedInDocumentClassMessage, classesMultiline);
            messageForm.IsYesVisible = true;
            messageForm.IsNoVisible = true;
            // The footer check box is offered only when more than one in-use type is still to be
            // asked about.
            if (indexSelectedAlreadyUsed > 1)
              messageForm.FooterCheckBoxText = Dravidor.Windows.StringsWin.DoThisForAllItems + " (" + indexSelectedAlreadyUsed.ToString() + ")";
            DialogResult result = messageForm.ShowDialog();
            isCheckedAll = messageForm.IsFooterCheckBoxChecked;
            // Decrementing here makes the next prompt show only the remaining count; at one, no
            // footer appears.
            indexSelectedAlreadyUsed--;
            if (result == DialogResult.No)
            {
              if (isCheckedAll)
                isInUseAllConfirmed = false;
              // A No answer keeps this type enabled.
              continue;
            }
            else
            {
              if (isCheckedAll)
                isInUseAllConfirmed = true;
            }
          }
        }
        // Disabling rather than deleting keeps the object in m_propertyTypes.
        t.IsEnabled = false;
      }
      this.bindObject.EndEdit();
      // Commit first, then refilter, so the disabled rows leave the grid.
      this.ApplyFilterIsEnabled();
    }

    /// <summary>
    /// Does nothing when no row is selected.
    /// </summary>
    private void UseDefaultDisplayName(object sender, EventArgs e)
    {
      var current = this.Current;
      if (current != null)
       current.UseDefaultDisplayName();
    }

    // columns
    private DataGridViewAutoFilterStringColumn colDisplayName;
    private DataGridViewAutoFilterStringColumn colDataType;
    private DataGridViewAutoFilterTagsValueItemColumn colUsedInDocumentClasses;
    /// <summary>
    /// Columns are added between BeginInit and EndInit. AutoGenerateColumns is off, so only the
    /// three property columns and a blank filler column appear. The data source is set last.
    /// </summary>
    private void SetUpGridColumns()
    {
      this.grid.BeginInit();

      this.colDisplayName = this.grid.AddAutoFilterStringColumn(DocumentPropertyType.DisplayNameProperty);
      this.colDataType = this.grid.AddAutoFilterStringColumn(DocumentPropertyType.DataTypeDisplayProperty);
      this.colUsedInDocumentClasses = this.grid.AddAutoFilterTagsValueItemColumn(DocumentPropertyType.UsedInDocumentClassNamesProperty);

      this.colDisplayName.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.colDataType.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.colDisplayName.Width = 200;      

      this.grid.AddBlankFillColumn();
      this.grid.AutoGenerateColumns = false;
      this.grid.DataSource = this.bindObject;

      this.grid.EndInit();
    }

    /// <summary>
    /// The menu items reuse the toolbar buttons and their handlers, so the menu and the buttons run
    /// the same AddNew and Remove code.
    /// </summary>
    private void SetUpContextMenu()
    {
      var menu = new ContextMenuStrip();
      var items = menu.Items;
      items.Add(this.btnAddNew, this.toolTip, this.AddNew);
      items.Add(this.btnRemove, this.toolTip, this.Remove);
      this.grid.ContextMenuStrip = menu;
    }
  }
}
