/*
 * Lets the user give new numbers and drawing name formats to a list of drawings to re-number,
 * shown in a filterable, searchable grid. The constructor builds the grid columns, and BindUI
 * wraps the DrawingsToReNumber list in a filter. BindUI then binds that filter to the grid and
 * search box and points the name format control at the same binding source. Key-ups in the new
 * number or name format box start a short timer, and its tick copies the typed value to the other
 * selected rows. The number button's menu either follows an existing drawing's number or generates
 * a run of numbers over the selected rows in grid order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.AutoCAD
  {
  public partial class FormDrawingReNumberMultiple : Dravidor.Windows.Csla.FormBaseDialogSelect
    {

    private RalnoVel.TelriRex.Business.Job                 m_job                   = null;
    private RalnoVel.TelriRex.Business.DrawingsToReNumber  m_drawingsToReNumber    = null;
    private Dravidor.Business.FilterableBindingList<RalnoVel.TelriRex.Business.DrawingToReNumber>  m_filterSearchBox = null;


    /// <summary>
    /// Shared delay timer for copying typed values, restarted on every key-up so a copy runs only
    /// after typing pauses.
    /// </summary>
    private Timer m_timer = new System.Windows.Forms.Timer();
    private enum ValueToCopy { None, NewNumber, DrawingNameFormat };
    /// <summary>
    /// Which value the next timer tick copies. It is reset to None on every new request, so a
    /// pending tick never reuses an old choice.
    /// </summary>
    private ValueToCopy m_valueToCopy = ValueToCopy.None;

//--------------------------------------------------------- FormDrawingReNumberMultiple  
    protected FormDrawingReNumberMultiple()
      {
      this.InitializeComponent();
      // Must follow InitializeComponent, because it doubles the header height the designer set
      // there.
      this.grid.ColumnHeadersHeight *= 2;
      // Columns are added before the grid is passed to the base dialog's SetGrid.
      this.SetUpGridColumns();
      this.SetGrid(this.grid);
      // The designer wires KeyUp only for the new number box, so the name format control's text
      // box is hooked up here.
      this.ctlDrawingNameFormat.txtNameFormat.KeyUp += new KeyEventHandler(OnDrawingNameFormatKeyUp);
      }
//--------------------------------------------------------- FormDrawingReNumberMultiple  
    public FormDrawingReNumberMultiple(RalnoVel.TelriRex.Business.Job job, RalnoVel.TelriRex.Business.DrawingsToReNumber drawingsToReNumber) : this()
      {
      this.m_job  = job;
      this.m_drawingsToReNumber = drawingsToReNumber;
      // BindUI reads m_drawingsToReNumber, so it runs only after both fields are set. The
      // protected constructor alone binds nothing.
      this.BindUI();
      }
//------------------------------------------------------------------------------- BindUI       
    private void BindUI()
      {
      // The name format control shares bindList, so it always edits the DrawingNameFormat of the
      // grid's current row.
      this.ctlDrawingNameFormat.bindDrawingNameFormat.DataSource    = this.bindList;
      this.ctlDrawingNameFormat.bindDrawingNameFormat.DataMember    = RalnoVel.TelriRex.Business.DrawingToReNumber.DrawingNameFormatProperty.Name;   
      var data    = this.grid.CreateFilter<RalnoVel.TelriRex.Business.DrawingToReNumber>(m_drawingsToReNumber);

      var boundList = this.grid.BindAutoFilterColumns
          (
          data,
          RalnoVel.TelriRex.Business.DrawingToReNumber.CategorySortProperty,
          RalnoVel.TelriRex.Business.DrawingToReNumber.NewNumberProperty,
          RalnoVel.TelriRex.Business.DrawingToReNumber.DrawingNameFormatDisplayProperty,
          RalnoVel.TelriRex.Business.DrawingToReNumber.NewDwgFileNameProperty,
          RalnoVel.TelriRex.Business.DrawingToReNumber.NumberProperty,
          RalnoVel.TelriRex.Business.DrawingToReNumber.DwgFileNameProperty,
          RalnoVel.TelriRex.Business.DrawingToReNumber.CurrentRevisionCodeProperty,
          RalnoVel.TelriRex.Business.DrawingToReNumber.AlternativeNumberProperty,
          RalnoVel.TelriRex.Business.DrawingToReNumber.RevisionAlternativeCodeProperty,
          RalnoVel.TelriRex.Business.DrawingToReNumber.Title1Property,
          RalnoVel.TelriRex.Business.DrawingToReNumber.Title2Property,
          RalnoVel.TelriRex.Business.DrawingToReNumber.Title3Property,
          RalnoVel.TelriRex.Business.DrawingToReNumber.Title4Property,
          RalnoVel.TelriRex.Business.DrawingToReNumber.DrawingTypeNameProperty
          );

      // The returned filtered list is kept because GetSelectedItems walks it to get rows in
      // displayed order. The same handler serves as both the filter-changing and the sort-changing
      // callback.
      this.m_filterSearchBox  = this.bindList.BindUI(boundList,
            RalnoVel.TelriRex.Business.DrawingToReNumber.CategorySortProperty,
            this.grid, 
            this.searchBox, 
            this.m_filterSearchBox, 
            OnFilterOrSortChanging,
            OnFilterOrSortChanging);

      }
//----------------------------------------------------------------------------- OnFilterOrSortChanging
    private void OnFilterOrSortChanging(object sender, EventArgs e)
      {
      // Pending edits in the name format control are committed first and then those in the main
      // binding source. This writes typed values to the current item before rows are re-filtered
      // or re-sorted.
      this.ctlDrawingNameFormat.bindDrawingNameFormat.EndEdit();
      this.bindList.EndEdit();

      }
//------------------------------------------------------------------------------- Current      
    private RalnoVel.TelriRex.Business.DrawingToReNumber Current
      {
      get{return this.bindList.Current as RalnoVel.TelriRex.Business.DrawingToReNumber;}
      }
//--------------------------------------------------------- GetSelectedItems   
    private List<RalnoVel.TelriRex.Business.DrawingToReNumber> GetSelectedItems(bool sortItems)
      {
      DataGridViewSelectedRowCollection selectedRows = this.grid.SelectedRows;
      // Returns null, not an empty list, when no rows are selected.
      if (selectedRows.Count == 0) { return null; }

      List<RalnoVel.TelriRex.Business.DrawingToReNumber> selectedItems = new List<RalnoVel.TelriRex.Business.DrawingToReNumber>();
      // The order of SelectedRows need not match the order of rows on screen, which is why the
      // optional sort below exists.
      foreach (DataGridViewRow row in selectedRows) { selectedItems.Add((RalnoVel.TelriRex.Business.DrawingToReNumber)row.DataBoundItem); }
      if (!sortItems) { return selectedItems; }

      List<RalnoVel.TelriRex.Business.DrawingToReNumber> sortedItems = new List<RalnoVel.TelriRex.Business.DrawingToReNumber>();
      // Walks the filtered list in display order and keeps only the selected items. For example,
      // if the selection is collected as C, A and the list shows A, B, C, the result is A, C.
      foreach (RalnoVel.TelriRex.Business.DrawingToReNumber item in this.m_filterSearchBox)
        {
        int index = selectedItems.IndexOf(item);
        if (index < 0) { continue; }

        sortedItems.Add(item);
        // Removing the matched item shrinks selectedItems, so later IndexOf calls search fewer items.
        selectedItems.RemoveAt(index);
        }
      return sortedItems;
      }
//--------------------------------------------------------- OnBindListCurrentItemChanged
    private void OnBindListCurrentItemChanged(object sender, EventArgs e)
      {
      // OK follows the validity of the whole list and is rechecked each time the current row
      // changes.
      this.OKEnabled = this.m_drawingsToReNumber.IsValid;
      }
//--------------------------------------------------------- ShowMenuNumber   
    private void ShowMenuNumber(object sender, EventArgs e)
      {
      int selectedRowCount = this.grid.SelectedRows.Count;
      if (selectedRowCount == 0 ){return;}
      // Generating numbers needs at least two rows, so with a single selection only the follow
      // option is available.
      this.menuGenerateNewNumbers.Enabled   = (selectedRowCount > 1);
      this.menuNumber.Show( this.btnNumber, 0,this.btnNumber.Height);
      }
//--------------------------------------------------------- SelectAnExistingDrawingNumberToFollow   
    private void SelectAnExistingDrawingNumberToFollow(object sender, EventArgs e)
      {
      // Only the current row receives the followed number, not every selected row.
      RalnoVel.TelriRex.Business.DrawingToReNumber drawingToReNumber = this.Current;
      if (drawingToReNumber == null ) { return; }

      RalnoVel.TelriRex.WindowsUI.FormDrawingSelect formDrawingSelect   = new RalnoVel.TelriRex.WindowsUI.FormDrawingSelect(this.m_job);

      if (formDrawingSelect.ShowDialog() != DialogResult.OK ) { return; }          

      if (formDrawingSelect.DrawingInfo == null ) { return; }

      var nextNumber = formDrawingSelect.GetNextNumber();

      // The result is written even when it is empty, so a failed lookup clears the row's new
      // number before the warning appears.
      drawingToReNumber.NewNumber = nextNumber;
      
      if (nextNumber==string.Empty ) 
        MessageBox.Show(StringsCta.NextDrawingNumberError, 
          "TelriRex", 
          MessageBoxButtons.OK, 
          MessageBoxIcon.Warning);


      }
//--------------------------------------------------------- GenerateNewNumbers   
    private void GenerateNewNumbers(object sender, EventArgs e)
      {
      // The current row's NewNumber is the seed shown in the generator dialog.
      RalnoVel.TelriRex.Business.DrawingToReNumber drawingToReNumber = this.Current;
      if (drawingToReNumber == null) { return; }

      // Sorted so the numbers run in the order the rows are displayed.
      var selectedItems = this.GetSelectedItems(true);
      if (selectedItems.Count <= 1) { return; }

      var formNumberGenerator = new Dravidor.Windows.FormNumberGenerator(drawingToReNumber.NewNumber);
      if (formNumberGenerator.ShowDialog(this) != DialogResult.OK) { return; }

      var number = formNumberGenerator.Number;
      if (number == string.Empty) { return; }

      var numberGenerator = new Dravidor.Business.NumberGenerator(number);
      var first = true;
      foreach (var selectedItem in selectedItems)
        {
        // The first item gets the entered number unchanged, and each later item gets the
        // generator's next number in turn.
        if (first) { first = false; }
        else { number = numberGenerator.GetNextNumber(); }

        // An empty number stops the loop. Items already numbered keep their new values, and the
        // rest stay unchanged.
        if (string.IsNullOrEmpty(number))
          {
          MessageBox.Show(Dravidor.Business.StringsBiz.NumberGenerationFailed, "TelriRex", MessageBoxButtons.OK, MessageBoxIcon.Information);
          break;
          }

        selectedItem.NewNumber = number;
        }
      }
//--------------------------------------------------------- CopyNumber   
    private void CopyNumber(object sender, EventArgs e)
      {
      this.CopyValueToSelectedItems(ValueToCopy.NewNumber);
      }
//--------------------------------------------------------- CopyDrawingNameFormat   
    private void CopyDrawingNameFormat(object sender, EventArgs e)
      {
      this.CopyValueToSelectedItems(ValueToCopy.DrawingNameFormat);
      }
//--------------------------------------------------------- CopyValueToSelectedItems   
    private void CopyValueToSelectedItems(ValueToCopy valueToCopy)
      {
      // Every call cancels any pending copy and restarts the delay, so while the user types, the
      // copy runs once, 475 ms after the last key-up.
      m_valueToCopy = ValueToCopy.None;
      m_timer.Stop();

      // With fewer than two selected rows there is nothing to copy to, and m_valueToCopy stays
      // None.
      if (this.grid.SelectedRows.Count < 2) { return; }

      m_valueToCopy = valueToCopy;
      // Removing the handler before adding it keeps exactly one handler attached, however many
      // times this runs.
      m_timer.Tick -= OnDelayedCopyValueToSelectedItems;
      m_timer.Tick += OnDelayedCopyValueToSelectedItems;
      m_timer.Interval = 475; /* .475 seconds */
      m_timer.Start();
      }
//--------------------------------------------------------- OnDelayedCopyValueToSelectedItems   
    private void OnDelayedCopyValueToSelectedItems(object sender, EventArgs e)
      {
      // Stopped first so that each request copies only once.
      m_timer.Stop();

      var selectedItems = this.GetSelectedItems(false);
      if (selectedItems == null) { return; }

      RalnoVel.TelriRex.Business.DrawingToReNumber currentItem = this.Current;
      foreach (var selectedItem in selectedItems)
        {
        // The current row is skipped because it already holds the value through data binding.
        if (object.ReferenceEquals(selectedItem, currentItem)) { continue; }

        switch (m_valueToCopy)
          {
          // The text box is read when the timer fires, so the latest typed text is copied.
          case ValueToCopy.NewNumber: selectedItem.NewNumber = this.txtNewNumber.Text; break;
          case ValueToCopy.DrawingNameFormat: selectedItem.DrawingNameFormat.Value = this.ctlDrawingNameFormat.NameFormat; break;
          }
        }
      }
//--------------------------------------------------------- OnNewNumberKeyUp   
    private void OnNewNumberKeyUp(object sender, KeyEventArgs e)
      {
      this.CopyValueToSelectedItems(ValueToCopy.NewNumber);
      }
//--------------------------------------------------------- OnDrawingNameFormatKeyUp   
    private void OnDrawingNameFormatKeyUp(object sender, KeyEventArgs e)
      {
      this.CopyValueToSelectedItems(ValueToCopy.DrawingNameFormat);
      }
//----------------------------------------------------------------------------- SetUpGridColumns
    private void SetUpGridColumns()
      {
      this.grid.BeginInit();

      // Only the columns added below appear; none are generated from the data source.
      this.grid.AutoGenerateColumns = false;
    
      RalnoVel.TelriRex.WindowsUI.GridDrawing.AddColSelected(this.grid);  
      RalnoVel.TelriRex.WindowsUI.GridDrawing.AddColCategorySort(this.grid);
      var newNumber                 = this.grid.AddAutoFilterStringColumn(RalnoVel.TelriRex.Business.DrawingToReNumber.NewNumberProperty, true, true);
      var drawingNameFormatDisplay  = this.grid.AddAutoFilterStringColumn(RalnoVel.TelriRex.Business.DrawingToReNumber.DrawingNameFormatDisplayProperty, true, true);
      var newDwgFileName            = this.grid.AddAutoFilterStringColumn(RalnoVel.TelriRex.Business.DrawingToReNumber.NewDwgFileNameProperty, true, true);
      var number                    = RalnoVel.TelriRex.WindowsUI.GridDrawing.AddColNumber(this.grid);
      var dwgFileName               = RalnoVel.TelriRex.WindowsUI.GridDrawing.AddColDwgFileName(this.grid);
     
      // The existing number and file name columns are relabelled as current values to set them
      // apart from the new-value columns.
      number.HeaderText              = RalnoVel.TelriRex.Business.StringsCtb.CurrentNumber;        
      dwgFileName.HeaderText         = RalnoVel.TelriRex.Business.StringsCtb.CurrentFileName;   

      RalnoVel.TelriRex.WindowsUI.GridDrawing.AddColRev(this.grid);
      RalnoVel.TelriRex.WindowsUI.GridDrawing.AddColAlternativeNumber(this.grid);
      RalnoVel.TelriRex.WindowsUI.GridDrawing.AddColRevisionAlternativeCode(this.grid);
      RalnoVel.TelriRex.WindowsUI.GridDrawing.AddColTitle1(this.grid);
      RalnoVel.TelriRex.WindowsUI.GridDrawing.AddColTitle2(this.grid);
      RalnoVel.TelriRex.WindowsUI.GridDrawing.AddColTitle3(this.grid);
      RalnoVel.TelriRex.WindowsUI.GridDrawing.AddColTitle4(this.grid);
      RalnoVel.TelriRex.WindowsUI.GridDrawing.AddColDrawingTypeName(this.grid);


      // Makes every column visible, including any that the helper methods left hidden.
      foreach (DataGridViewColumn column in this.grid.Columns) { column.Visible = true; } ;
    
      // The data source is attached after all columns exist and before EndInit.
      this.grid.DataSource = this.bindList;

      this.grid.EndInit();
      }
    }
  }
