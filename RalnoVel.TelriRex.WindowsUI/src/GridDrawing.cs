/*
 * Builds the drawing list columns of a Windows Forms DataGridView and connects them to auto-filter
 * support. AddColumnsAndSetDataSource turns off automatic column generation, adds a fixed column
 * set through AddColumns inside a BeginInit/EndInit pair, and only then assigns the BindingSource,
 * so the grid shows just those columns. Each AddCol method creates one column and binds it to a
 * business property by that property's Name alone. It takes header and tooltip text from the
 * property's friendly name, a resource string or configuration, then adds the column to the grid
 * and returns it for further changes. The BindAutoFilterColumns overloads pass DrawingInfo or
 * DrawingLite lists, with matching property sequences, to the grid's auto-filter binding.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Holds no state between calls: the only class-level members are three column-name constants.
    /// Every method works on the grid passed in, so two grids set up here share nothing. Columns
    /// appear in the grid in the order the AddCol methods are called, unless DisplayIndex is
    /// changed later.
    /// </summary>
    public static class GridDrawing
    {
        /// <summary>
        /// Default entry point. It behaves like the three-argument overload with addColJobNumber
        /// false, so the grid gets no job number column at all, not even a hidden one.
        /// </summary>
        public static void AddColumnsAndSetDataSource(DataGridView grid, BindingSource bindList)
        {
            AddColumnsAndSetDataSource(grid, bindList, false);
        }

        /// <summary>
        /// Column setup has to come before binding. AddColumns switches AutoGenerateColumns off, so
        /// assigning DataSource afterwards binds rows to the columns already present instead of
        /// generating new ones.
        /// </summary>
        public static void AddColumnsAndSetDataSource(DataGridView grid, BindingSource bindList
          , bool addColJobNumber)
        {
            // If this ran after the DataSource assignment, the grid would already have generated
            // its own columns under the WinForms default, and these columns would be added beside
            // them.
            AddColumns(grid, addColJobNumber);

            // The BindingSource is attached last. Each column finds its values by matching its
            // DataPropertyName against the property names of the items the binding source exposes.
            grid.DataSource = bindList;
        }

        #region BindAutoFilterColumns

        /// <summary>
        /// Passes the list and 30 property descriptors to the grid's BindAutoFilterColumns
        /// extension and returns that call's result unchanged. The descriptors run from JobNumber
        /// to IsRedundant in the same order as the data columns AddColumns adds after the optional
        /// selection column. A grid built with addColJobNumber true therefore has one column for
        /// each descriptor. The category sort descriptor comes from
        /// SelectableCategoryReadOnlyBase&lt;DrawingInfo&gt;, not from DrawingInfo.
        /// </summary>
        public static IList<DrawingInfo> BindAutoFilterColumns(DataGridView grid
          , IList<DrawingInfo> list)
        {
            return grid.BindAutoFilterColumns(list
              , DrawingInfo.JobNumberProperty
              , SelectableCategoryReadOnlyBase<DrawingInfo>.CategorySortProperty
              , DrawingInfo.NumberProperty
              , DrawingInfo.CurrentRevisionCodeProperty
              , DrawingInfo.AlternativeNumberProperty
              , DrawingInfo.RevisionAlternativeCodeProperty
              , DrawingInfo.CurrentRevisionDateProperty
              , DrawingInfo.RevisionStatusProperty
              , DrawingInfo.RevisionDescriptionProperty
              , DrawingInfo.OutIssueNumbersProperty
              , DrawingInfo.Title1Property
              , DrawingInfo.Title2Property
              , DrawingInfo.Title3Property
              , DrawingInfo.Title4Property
              , DrawingInfo.TagsProperty
              , DrawingInfo.RevisionTagsProperty
              , DrawingInfo.NotesProperty
              , DrawingInfo.RevisionNotesProperty
              , DrawingInfo.ClassificationProperty
              , DrawingInfo.ClientProperty
              , DrawingInfo.CommentProperty
              , DrawingInfo.DescriptionProperty
              , DrawingInfo.IdentifierProperty
              , DrawingInfo.LabelProperty
              , DrawingInfo.MultilineTextProperty
              , DrawingInfo.RemarkProperty
              , DrawingInfo.SubjectProperty
              , DrawingInfo.WorkflowStatusProperty
              , DrawingInfo.DrawingTypeNameProperty
              , DrawingInfo.IsRedundantProperty
            );
        }

        /// <summary>
        /// The DrawingLite form of BindAutoFilterColumns (FormDrawingLitesSelect). DrawingLite has
        /// no tags or revision notes, so those columns get no filter; every other column is found
        /// by the same property name as for DrawingInfo.
        /// </summary>
        public static IList<DrawingLite> BindAutoFilterColumns(DataGridView grid
          , IList<DrawingLite> list)
        {
            // Passes 27 descriptors: the DrawingInfo sequence with Tags, RevisionTags and
            // RevisionNotes taken out. The remaining descriptors keep their relative order. The
            // result of the extension call is returned unchanged.
            return grid.BindAutoFilterColumns(list
              , DrawingLite.JobNumberProperty
              , SelectableCategoryReadOnlyBase<DrawingLite>.CategorySortProperty
              , DrawingLite.NumberProperty
              , DrawingLite.CurrentRevisionCodeProperty
              , DrawingLite.AlternativeNumberProperty
              , DrawingLite.RevisionAlternativeCodeProperty
              , DrawingLite.CurrentRevisionDateProperty
              , DrawingLite.RevisionStatusProperty
              , DrawingLite.RevisionDescriptionProperty
              , DrawingLite.OutIssueNumbersProperty
              , DrawingLite.Title1Property
              , DrawingLite.Title2Property
              , DrawingLite.Title3Property
              , DrawingLite.Title4Property
              , DrawingLite.NotesProperty
              , DrawingLite.ClassificationProperty
              , DrawingLite.ClientProperty
              , DrawingLite.CommentProperty
              , DrawingLite.DescriptionProperty
              , DrawingLite.IdentifierProperty
              , DrawingLite.LabelProperty
              , DrawingLite.MultilineTextProperty
              , DrawingLite.RemarkProperty
              , DrawingLite.SubjectProperty
              , DrawingLite.WorkflowStatusProperty
              , DrawingLite.DrawingTypeNameProperty
              , DrawingLite.IsRedundantProperty
            );
        }
      #endregion

        /// <summary>
        /// Public column names, so forms can find these columns in grid.Columns by name.
        /// AddColCategorySort is the only method that uses this name.
        /// </summary>
        public const string COL_CATEGORY = "colCategory";
        /// <summary>
        /// Shared by AddColNumber and AddColNumberSort. A lookup by this name finds whichever
        /// number column the grid was given, but adding both would put two columns with the same
        /// name in one grid.
        /// </summary>
        public const string COL_NUMBER = "colNumber";
        /// <summary>
        /// Used only by AddColRev, the current revision code column.
        /// </summary>
        public const string COL_REV = "colRev";

        /// <summary>
        /// Adds the default column set in a fixed left-to-right order. The whole sequence sits
        /// between BeginInit and EndInit on the grid's ISupportInitialize interface, which brackets
        /// the many column additions as one initialisation.
        /// </summary>
        private static void AddColumns(DataGridView grid,
          bool addColJobNumber)
        {
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();

            // This must be off before DataSource is assigned. With the WinForms default of true,
            // the grid would add a column for each public property of the bound items, next to the
            // hand-made ones.
            grid.AutoGenerateColumns = false;

            // The selection checkbox column comes first, and only for GridSelectable grids. Those
            // are the grids that AddColSelected tells which column holds the selection.
            if (grid is GridSelectable)
                AddColSelected(grid);

            // Optional, and created hidden even when requested. It takes its place second in the
            // column order, but the user has to show it before it appears.
            if (addColJobNumber)
                AddColJobNumber(grid);

            // From here on the set does not change. Its order matches the property order passed by
            // the DrawingInfo overload of BindAutoFilterColumns.
            AddColCategorySort(grid);
            AddColNumber(grid);
            AddColRev(grid);
            // The alternative number and alternative revision code columns are created hidden. The
            // category, number, revision and date columns before and after them start visible.
            AddColAlternativeNumber(grid);
            AddColRevisionAlternativeCode(grid);
            AddColCurrentRevisionDate(grid);
            AddColRevisionStatus(grid);
            AddColRevisionDescription(grid);
            // Out-issue numbers are built visible, as a tags-style auto-filter column, even though
            // the value is not a single string.
            AddColOutIssueNumbers(grid);
            // Title1 to Title3 start hidden, while Title4 is left visible. Of the four titles,
            // only the last shows by default.
            AddColTitle1(grid);
            AddColTitle2(grid);
            AddColTitle3(grid);
            AddColTitle4(grid);
            // Tag, revision tag, revision status, revision description and revision notes columns
            // come from extension helpers. Their names, headers and visibility are set there, not
            // in this file.
            AddColTags(grid);
            AddColRevisionTags(grid);
            AddColNotes(grid);
            AddColRevisionNotes(grid);
            // The ten columns from Classification to WorkflowStatus take their header text from
            // Configuration.Instance. Each value is read once, when its column is added, so a grid
            // already built keeps the header it got.
            AddColClassification(grid);
            AddColClient(grid);
            AddColComment(grid);
            AddColDescription(grid);
            AddColIdentifier(grid);
            AddColLabel(grid);
            AddColMultilineText(grid);
            AddColRemark(grid);
            AddColSubject(grid);
            AddColWorkflowStatus(grid);
            AddColDrawingTypeName(grid);
            // IsRedundant is the last column, built as an auto-filter checkbox column by an
            // extension helper.
            AddColIsRedundant(grid);

            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
      }

      #region Add columns

      /// <summary>
      /// Adds an editable, unsorted checkbox column for the row selection flag. AddColumns calls it
      /// only for GridSelectable grids. Any other grid can still call it directly; the column is
      /// then added but not registered as the selection column.
      /// </summary>
      public static DataGridViewCheckBoxColumn AddColSelected(
        DataGridView grid)
      {
        var colSelected = new DataGridViewCheckBoxColumn();
        // Only the Name of the generic Selected property is used. DataGridView matches
        // DataPropertyName against the bound item's properties by name, so a list of any item type
        // with a property of that name fills this column.
        colSelected.DataPropertyName = SelectableReadOnlyBase<DrawingInfo>.SelectedProperty.Name;
        // No header text and a 40-pixel width keep the selection box narrow and unlabelled.
        colSelected.HeaderText = string.Empty;
        colSelected.Name = "colSelected";
        colSelected.Width = 40;
        grid.Columns.Add(colSelected);
        // The as-cast gives null for a plain DataGridView, so the registration below is skipped
        // instead of throwing.
        var gridSel = grid as GridSelectable;
        if (gridSel != null)
          gridSel.SetSelectedColumn(colSelected);
        return colSelected;
      }

      /// <summary>
      /// Read-only indicator for the PDF-exists flag, sortable by a header click. Unlike the PDF
      /// selection column, the user cannot tick it. AddColumns does not add this column; a grid
      /// gets it only through a direct call.
      /// </summary>
      public static DataGridViewCheckBoxDisabledColumn AddColPdfExists(
        DataGridView grid)
      {
        var colPdfExists = new DataGridViewCheckBoxDisabledColumn();
        colPdfExists.DataPropertyName = DrawingInfo.PdfExistsProperty.Name;
        colPdfExists.HeaderText = DrawingInfo.PdfExistsProperty.FriendlyName;
        colPdfExists.Name = "colPdfExists";
        colPdfExists.ReadOnly = true;
        colPdfExists.SortMode = DataGridViewColumnSortMode.Automatic;
        grid.Columns.Add(colPdfExists);
        return colPdfExists;
      }

      /// <summary>
      /// Editable checkbox for the PDF-selected flag, 40 pixels wide like the row selection column.
      /// Its sort mode is left at the column type's default. AddColumns does not add it.
      /// </summary>
      public static DataGridViewCheckBoxColumn AddColPdfSelected(
        DataGridView grid)
      {
        var colPdfSelected = new DataGridViewCheckBoxColumn();
        colPdfSelected.DataPropertyName = DrawingInfo.PdfSelectedProperty.Name;
        colPdfSelected.HeaderText = DrawingInfo.PdfSelectedProperty.FriendlyName;
        colPdfSelected.Name = "colPdfSelected";
        colPdfSelected.Width = 40;
        grid.Columns.Add(colPdfSelected);
        return colPdfSelected;
      }

      /// <summary>
      /// Same pattern as the PDF-exists column, bound to the DWF-exists flag: read-only and
      /// sortable.
      /// </summary>
      public static DataGridViewCheckBoxDisabledColumn AddColDwfExists(
        DataGridView grid)
      {
        var colDwfExists = new DataGridViewCheckBoxDisabledColumn();
        colDwfExists.DataPropertyName = DrawingInfo.DwfExistsProperty.Name;
        colDwfExists.HeaderText = DrawingInfo.DwfExistsProperty.FriendlyName;
        colDwfExists.Name = "colDwfExists";
        colDwfExists.ReadOnly = true;
        colDwfExists.SortMode = DataGridViewColumnSortMode.Automatic;
        grid.Columns.Add(colDwfExists);
        return colDwfExists;
      }

      /// <summary>
      /// Editable DWF-selected checkbox, mirroring the PDF-selected column in width and
      /// editability.
      /// </summary>
      public static DataGridViewCheckBoxColumn AddColDwfSelected(
        DataGridView grid)
      {
        var colDwfSelected = new DataGridViewCheckBoxColumn();
        colDwfSelected.DataPropertyName = DrawingInfo.DwfSelectedProperty.Name;
        colDwfSelected.HeaderText = DrawingInfo.DwfSelectedProperty.FriendlyName;
        colDwfSelected.Name = "colDwfSelected";
        colDwfSelected.Width = 40;
        grid.Columns.Add(colDwfSelected);
        return colDwfSelected;
      }

      /// <summary>
      /// The header uses the short resource text StringsScb.Job, and the tooltip shows the
      /// property's full friendly name. The column starts hidden, so AddColumns with
      /// addColJobNumber true adds it without showing it.
      /// </summary>
      public static DataGridViewAutoFilterMultiValueSortItemColumn AddColJobNumber(
        DataGridView grid)
      {
        var colJobNumber = new DataGridViewAutoFilterMultiValueSortItemColumn();
        colJobNumber.DataPropertyName = DrawingInfo.JobNumberProperty.Name;
        colJobNumber.HeaderText = StringsScb.Job;
        colJobNumber.Name = "colJobNumber";
        colJobNumber.ReadOnly = true;
        colJobNumber.ToolTipText = DrawingInfo.JobNumberProperty.FriendlyName;
        colJobNumber.Visible = false;
        grid.Columns.Add(colJobNumber);
        return colJobNumber;
      }

      /// <summary>
      /// Visible read-only category sort column under the COL_CATEGORY name. Its header is the
      /// friendly name of the generic CategorySort property. Only that property's Name and
      /// FriendlyName are used, so lists of other item types bind to it by the same name.
      /// </summary>
      public static DataGridViewAutoFilterCategorySortColumn AddColCategorySort(
        DataGridView grid)
      {
        var col = new DataGridViewAutoFilterCategorySortColumn();
        col.DataPropertyName =
                SelectableCategoryReadOnlyBase<DrawingInfo>.CategorySortProperty.Name;
        col.HeaderText = SelectableCategoryReadOnlyBase<DrawingInfo>
                     .CategorySortProperty.FriendlyName;
        col.Name = COL_CATEGORY;
        col.ReadOnly = true;
        grid.Columns.Add(col);
        return col;
        }

      /// <summary>
      /// Visible read-only number column using the sort-value-item column kind. It is named
      /// COL_NUMBER and binds to the DrawingInfo Number property.
      /// </summary>
      public static DataGridViewAutoFilterSortValueItemColumn AddColNumber(
        DataGridView grid)
      {
        var colNumber = new DataGridViewAutoFilterSortValueItemColumn();
        colNumber.DataPropertyName = DrawingInfo.NumberProperty.Name;
        colNumber.HeaderText = DrawingInfo.NumberProperty.FriendlyName;
        colNumber.Name = COL_NUMBER;
        colNumber.ReadOnly = true;
        grid.Columns.Add(colNumber);
        return colNumber;
      }

      /// <summary>
      /// Alternative to AddColNumber that binds to Drawing.NumberSortProperty but keeps the
      /// COL_NUMBER name. Code that looks the column up by name works whichever of the two built
      /// the grid. AddColumns uses AddColNumber, not this method.
      /// </summary>
      public static DataGridViewAutoFilterSortValueItemColumn AddColNumberSort(
        DataGridView grid)
      {
        var colNumber = new DataGridViewAutoFilterSortValueItemColumn();
        colNumber.DataPropertyName = Drawing.NumberSortProperty.Name;
        colNumber.HeaderText = Drawing.NumberSortProperty.FriendlyName;
        colNumber.Name = COL_NUMBER;
        colNumber.ReadOnly = true;
        grid.Columns.Add(colNumber);
        return colNumber;
      }

      /// <summary>
      /// Visible read-only current revision code column named COL_REV. The header is the short
      /// StringsCtb.Rev text and the tooltip carries the full friendly name, a pattern several
      /// columns here follow.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColRev(
        DataGridView grid)
      {
        var colRev = new DataGridViewAutoFilterStringColumn();
        colRev.DataPropertyName = DrawingInfo.CurrentRevisionCodeProperty.Name;
        colRev.HeaderText = StringsCtb.Rev;
        colRev.Name = COL_REV;
        colRev.ReadOnly = true;
        colRev.ToolTipText = DrawingInfo.CurrentRevisionCodeProperty.FriendlyName;
        grid.Columns.Add(colRev);
        return colRev;
      }

      /// <summary>
      /// Hidden alternative number column. The header uses the short AltNo resource, and the
      /// tooltip shows the property's friendly name.
      /// </summary>
      public static DataGridViewAutoFilterSortValueItemColumn AddColAlternativeNumber(
        DataGridView grid)
      {
        var colAlternativeNumber = new DataGridViewAutoFilterSortValueItemColumn();
        colAlternativeNumber.DataPropertyName = DrawingInfo.AlternativeNumberProperty.Name;
        colAlternativeNumber.HeaderText = StringsCtb.AltNo;
        colAlternativeNumber.Name = "colAlternativeNumber";
        colAlternativeNumber.ReadOnly = true;
        colAlternativeNumber.ToolTipText = DrawingInfo.AlternativeNumberProperty.FriendlyName;
        colAlternativeNumber.Visible = false;
        grid.Columns.Add(colAlternativeNumber);
        return colAlternativeNumber;
      }

      /// <summary>
      /// Binds to Drawing.AlternativeNumberSortProperty under the same colAlternativeNumber name as
      /// AddColAlternativeNumber. Its tooltip takes the friendly name of the plain
      /// AlternativeNumber property, not the sort property. AddColumns does not add it.
      /// </summary>
      public static DataGridViewAutoFilterSortValueItemColumn AddColAlternativeNumberSort(
        DataGridView grid)
      {
        var col = new DataGridViewAutoFilterSortValueItemColumn();
        col.DataPropertyName = Drawing.AlternativeNumberSortProperty.Name;
        col.HeaderText = StringsCtb.AltNo;
        col.Name = "colAlternativeNumber";
        col.ReadOnly = true;
        col.ToolTipText = Drawing.AlternativeNumberProperty.FriendlyName;
        col.Visible = false;
        grid.Columns.Add(col);
        return col;
      }

      /// <summary>
      /// Hidden alternative revision code column. The header is the short AltRev resource, and the
      /// full friendly name is in the tooltip.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColRevisionAlternativeCode(
        DataGridView grid)
      {
        var colRevAltCode = new DataGridViewAutoFilterStringColumn();
        colRevAltCode.DataPropertyName = DrawingInfo.RevisionAlternativeCodeProperty.Name;
        colRevAltCode.HeaderText = StringsCtb.AltRev;
        colRevAltCode.Name = "colRevisionAlternativeCode";
        colRevAltCode.ReadOnly = true;
        colRevAltCode.ToolTipText = DrawingInfo.RevisionAlternativeCodeProperty.FriendlyName;
        colRevAltCode.Visible = false;
        grid.Columns.Add(colRevAltCode);
        return colRevAltCode;
      }

      /// <summary>
      /// Visible current revision date column, using the non-nullable date-time auto-filter kind.
      /// Its header is the generic StringsBiz.Date text, so the tooltip is the only place the full
      /// property name appears.
      /// </summary>
      public static DataGridViewAutoFilterDateTimeColumn AddColCurrentRevisionDate(
        DataGridView grid)
      {
        var colCurrentRevisionDate = new DataGridViewAutoFilterDateTimeColumn();
        colCurrentRevisionDate.DataPropertyName =
          DrawingInfo.CurrentRevisionDateProperty.Name;
        colCurrentRevisionDate.HeaderText = StringsBiz.Date;
        colCurrentRevisionDate.Name = "colCurrentRevisionDate";
        colCurrentRevisionDate.ReadOnly = true;
        colCurrentRevisionDate.ToolTipText =
          DrawingInfo.CurrentRevisionDateProperty.FriendlyName;
        grid.Columns.Add(colCurrentRevisionDate);
        return colCurrentRevisionDate;
      }

      #region Drawing columns

      /// <summary>
      /// Everything except the bound property is left to the AddAutoFilterStringColumn extension,
      /// including the column's name, header and visibility.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColRevisionStatus(
        DataGridView grid)
      {
        return grid.AddAutoFilterStringColumn(
          DrawingInfo.RevisionStatusProperty);
      }

      /// <summary>
      /// Same as AddColRevisionStatus, for the revision description property.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColRevisionDescription(
        DataGridView grid)
      {
        return grid.AddAutoFilterStringColumn(
          DrawingInfo.RevisionDescriptionProperty);
      }

      /// <summary>
      /// Tags-style auto-filter column for revision tags, created entirely by the extension helper.
      /// </summary>
      public static DataGridViewAutoFilterTagsValueItemColumn AddColRevisionTags(
        DataGridView grid)
      {
        return grid.AddAutoFilterTagsValueItemColumn(
          DrawingInfo.RevisionTagsProperty);
      }

      /// <summary>
      /// String auto-filter column for revision notes. The DrawingLite overload of
      /// BindAutoFilterColumns passes no descriptor for it.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColRevisionNotes(
        DataGridView grid)
      {
        return grid.AddAutoFilterStringColumn(
          DrawingInfo.RevisionNotesProperty);
      }

      /// <summary>
      /// Hidden read-only title column whose header is the property's friendly name. Title2 and
      /// Title3 follow the same pattern.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColTitle1(
        DataGridView grid)
      {
        var colTitle1 = new DataGridViewAutoFilterStringColumn();
        colTitle1.DataPropertyName = DrawingInfo.Title1Property.Name;
        colTitle1.HeaderText = DrawingInfo.Title1Property.FriendlyName;
        colTitle1.Name = "colTitle1";
        colTitle1.ReadOnly = true;
        colTitle1.Visible = false;
        grid.Columns.Add(colTitle1);
        return colTitle1;
      }

      public static DataGridViewAutoFilterStringColumn AddColTitle2(
        DataGridView grid)
      {
        var colTitle2 = new DataGridViewAutoFilterStringColumn();
        colTitle2.DataPropertyName = DrawingInfo.Title2Property.Name;
        colTitle2.HeaderText = DrawingInfo.Title2Property.FriendlyName;
        colTitle2.Name = "colTitle2";
        colTitle2.ReadOnly = true;
        colTitle2.Visible = false;
        grid.Columns.Add(colTitle2);
        return colTitle2;
      }

      public static DataGridViewAutoFilterStringColumn AddColTitle3(
        DataGridView grid)
      {
        var colTitle3 = new DataGridViewAutoFilterStringColumn();
        colTitle3.DataPropertyName = DrawingInfo.Title3Property.Name;
        colTitle3.HeaderText = DrawingInfo.Title3Property.FriendlyName;
        colTitle3.Name = "colTitle3";
        colTitle3.ReadOnly = true;
        colTitle3.Visible = false;
        grid.Columns.Add(colTitle3);
        return colTitle3;
      }

      /// <summary>
      /// The one title column left visible: Visible is never set, and DataGridView columns start
      /// visible.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColTitle4(
        DataGridView grid)
      {
        var colTitle4 = new DataGridViewAutoFilterStringColumn();
        colTitle4.DataPropertyName = DrawingInfo.Title4Property.Name;
        colTitle4.HeaderText = DrawingInfo.Title4Property.FriendlyName;
        colTitle4.Name = "colTitle4";
        colTitle4.ReadOnly = true;
        grid.Columns.Add(colTitle4);
        return colTitle4;
      }

      /// <summary>
      /// Visible read-only sheet number column, bound through Drawing. The tooltip repeats the
      /// header text. AddColumns does not add it.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColSheetNumber(
        DataGridView grid)
      {
        var colSheetNumber = new DataGridViewAutoFilterStringColumn();
        colSheetNumber.DataPropertyName = Drawing.SheetNumberProperty.Name;
        colSheetNumber.HeaderText = Drawing.SheetNumberProperty.FriendlyName;
        colSheetNumber.Name = "colSheetNumber";
        colSheetNumber.ReadOnly = true;
        colSheetNumber.ToolTipText = Drawing.SheetNumberProperty.FriendlyName;
        grid.Columns.Add(colSheetNumber);
        return colSheetNumber;
      }

      /// <summary>
      /// Hidden sheet total column, the counterpart of AddColSheetNumber. AddColumns does not add
      /// it.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColSheetTotal(
        DataGridView grid)
      {
        var colSheetTotal = new DataGridViewAutoFilterStringColumn();
        colSheetTotal.DataPropertyName = Drawing.SheetTotalProperty.Name;
        colSheetTotal.HeaderText = Drawing.SheetTotalProperty.FriendlyName;
        colSheetTotal.Name = "colSheetTotal";
        colSheetTotal.ReadOnly = true;
        colSheetTotal.Visible = false;
        grid.Columns.Add(colSheetTotal);
        return colSheetTotal;
      }

      /// <summary>
      /// Hidden drawing type column with the short StringsBiz.Type header and the full friendly
      /// name as tooltip.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColDrawingTypeName(
        DataGridView grid)
      {
        var col = new DataGridViewAutoFilterStringColumn();
        col.DataPropertyName = DrawingInfo.DrawingTypeNameProperty.Name;
        col.HeaderText = StringsBiz.Type;
        col.Name = "colDrawingTypeName";
        col.ReadOnly = true;
        col.ToolTipText = DrawingInfo.DrawingTypeNameProperty.FriendlyName;
        col.Visible = false;
        grid.Columns.Add(col);
        return col;
      }

      /// <summary>
      /// Shows the display form of the scale factor, while the tooltip names the raw ScaleFactor
      /// property. The column is hidden and not added by AddColumns.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColScaleFactor(
        DataGridView grid)
      {
        var colScaleFactor = new DataGridViewAutoFilterStringColumn();
        colScaleFactor.DataPropertyName = Drawing.ScaleFactorDisplayProperty.Name;
        colScaleFactor.HeaderText = StringsCtb.Scale;
        colScaleFactor.Name = "colScaleFactor";
        colScaleFactor.ReadOnly = true;
        colScaleFactor.ToolTipText = Drawing.ScaleFactorProperty.FriendlyName;
        colScaleFactor.Visible = false;
        grid.Columns.Add(colScaleFactor);
        return colScaleFactor;
      }

      /// <summary>
      /// Starts the group of hidden sign-off columns that AddColumns never adds. Each role (drawn,
      /// checked, approved, designed, verified, directed, authorised) has a by, date, certification
      /// and signature method with the same shape.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColDrawnBy(
        DataGridView grid)
      {
        var colDrawnBy = new DataGridViewAutoFilterStringColumn();
        colDrawnBy.DataPropertyName = Drawing.DrawnByProperty.Name;
        colDrawnBy.HeaderText = Drawing.DrawnByProperty.FriendlyName;
        colDrawnBy.Name = "colDrawnBy";
        colDrawnBy.ReadOnly = true;
        colDrawnBy.Visible = false;
        grid.Columns.Add(colDrawnBy);
        return colDrawnBy;
      }

      /// <summary>
      /// The drawn date binds to DrawnDateProperty through the non-nullable date-time column kind,
      /// under the grid name colDrawnDate. The other sign-off dates use nullable columns and OrNull
      /// properties.
      /// </summary>
      public static DataGridViewAutoFilterDateTimeColumn AddColDrawnDate(
        DataGridView grid)
      {
        var colDrawnDateOrNull = new DataGridViewAutoFilterDateTimeColumn();
        colDrawnDateOrNull.DataPropertyName = Drawing.DrawnDateProperty.Name;
        colDrawnDateOrNull.HeaderText = Drawing.DrawnDateProperty.FriendlyName;
        colDrawnDateOrNull.Name = "colDrawnDate";
        colDrawnDateOrNull.ReadOnly = true;
        colDrawnDateOrNull.Visible = false;
        grid.Columns.Add(colDrawnDateOrNull);
        return colDrawnDateOrNull;
      }

      public static DataGridViewAutoFilterStringColumn AddColDrawnCertification(
        DataGridView grid)
      {
        var colDrawnCertification = new DataGridViewAutoFilterStringColumn();
        colDrawnCertification.DataPropertyName = Drawing.DrawnCertificationProperty.Name;
        colDrawnCertification.HeaderText = Drawing.DrawnCertificationProperty.FriendlyName;
        colDrawnCertification.Name = "colDrawnCertification";
        colDrawnCertification.ReadOnly = true;
        colDrawnCertification.Visible = false;
        grid.Columns.Add(colDrawnCertification);
        return colDrawnCertification;
      }

      public static DataGridViewAutoFilterStringColumn AddColDrawnSignature(
        DataGridView grid)
      {
        var colDrawnSignature = new DataGridViewAutoFilterStringColumn();
        colDrawnSignature.DataPropertyName = Drawing.DrawnSignatureProperty.Name;
        colDrawnSignature.HeaderText = Drawing.DrawnSignatureProperty.FriendlyName;
        colDrawnSignature.Name = "colDrawnSignature";
        colDrawnSignature.ReadOnly = true;
        colDrawnSignature.Visible = false;
        grid.Columns.Add(colDrawnSignature);
        return colDrawnSignature;
      }

      public static DataGridViewAutoFilterStringColumn AddColCheckedBy(
        DataGridView grid)
      {
        var colCheckedBy = new DataGridViewAutoFilterStringColumn();
        colCheckedBy.DataPropertyName = Drawing.CheckedByProperty.Name;
        colCheckedBy.HeaderText = Drawing.CheckedByProperty.FriendlyName;
        colCheckedBy.Name = "colCheckedBy";
        colCheckedBy.ReadOnly = true;
        colCheckedBy.Visible = false;
        grid.Columns.Add(colCheckedBy);
        return colCheckedBy;
      }

      /// <summary>
      /// Binds to the nullable CheckedDateOrNull property through the nullable date-time
      /// auto-filter column. The grid name is colCheckedDateOrNull, not colCheckedDate, so name
      /// lookups must use the OrNull form.
      /// </summary>
      public static DataGridViewAutoFilterNullableDateTimeColumn AddColCheckedDate(
        DataGridView grid)
      {
        var colCheckedDateOrNull = new DataGridViewAutoFilterNullableDateTimeColumn();
        colCheckedDateOrNull.DataPropertyName = Drawing.CheckedDateOrNullProperty.Name;
        colCheckedDateOrNull.HeaderText = Drawing.CheckedDateOrNullProperty.FriendlyName;
        colCheckedDateOrNull.Name = "colCheckedDateOrNull";
        colCheckedDateOrNull.ReadOnly = true;
        colCheckedDateOrNull.Visible = false;
        grid.Columns.Add(colCheckedDateOrNull);
        return colCheckedDateOrNull;
      }

      /// <summary>
      /// Hidden certification text for the checked role; the header and binding come from the same
      /// Drawing property.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColCheckedCertification(
        DataGridView grid)
      {
        var colCheckedCertification = new DataGridViewAutoFilterStringColumn();
        colCheckedCertification.DataPropertyName = Drawing.CheckedCertificationProperty.Name;
        colCheckedCertification.HeaderText = Drawing.CheckedCertificationProperty.FriendlyName;
        colCheckedCertification.Name = "colCheckedCertification";
        colCheckedCertification.ReadOnly = true;
        colCheckedCertification.Visible = false;
        grid.Columns.Add(colCheckedCertification);
        return colCheckedCertification;
      }

      /// <summary>
      /// Hidden signature text for the checked role.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColCheckedSignature(
        DataGridView grid)
      {
        var colCheckedSignature = new DataGridViewAutoFilterStringColumn();
        colCheckedSignature.DataPropertyName = Drawing.CheckedSignatureProperty.Name;
        colCheckedSignature.HeaderText = Drawing.CheckedSignatureProperty.FriendlyName;
        colCheckedSignature.Name = "colCheckedSignature";
        colCheckedSignature.ReadOnly = true;
        colCheckedSignature.Visible = false;
        grid.Columns.Add(colCheckedSignature);
        return colCheckedSignature;
      }

      /// <summary>
      /// Hidden approved-by name column.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColApprovedBy(
        DataGridView grid)
      {
        var colApprovedBy = new DataGridViewAutoFilterStringColumn();
        colApprovedBy.DataPropertyName = Drawing.ApprovedByProperty.Name;
        colApprovedBy.HeaderText = Drawing.ApprovedByProperty.FriendlyName;
        colApprovedBy.Name = "colApprovedBy";
        colApprovedBy.ReadOnly = true;
        colApprovedBy.Visible = false;
        grid.Columns.Add(colApprovedBy);
        return colApprovedBy;
      }

      /// <summary>
      /// Nullable approved date, named colApprovedDateOrNull in the grid.
      /// </summary>
      public static DataGridViewAutoFilterNullableDateTimeColumn AddColApprovedDate(
        DataGridView grid)
      {
        var colApprovedDateOrNull = new DataGridViewAutoFilterNullableDateTimeColumn();
        colApprovedDateOrNull.DataPropertyName = Drawing.ApprovedDateOrNullProperty.Name;
        colApprovedDateOrNull.HeaderText = Drawing.ApprovedDateOrNullProperty.FriendlyName;
        colApprovedDateOrNull.Name = "colApprovedDateOrNull";
        colApprovedDateOrNull.ReadOnly = true;
        colApprovedDateOrNull.Visible = false;
        grid.Columns.Add(colApprovedDateOrNull);
        return colApprovedDateOrNull;
      }

      /// <summary>
      /// Hidden certification text for the approved role.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColApprovedCertification(
        DataGridView grid)
      {
        var colApprovedCertification = new DataGridViewAutoFilterStringColumn();
        colApprovedCertification.DataPropertyName = Drawing.ApprovedCertificationProperty.Name;
        colApprovedCertification.HeaderText = Drawing.ApprovedCertificationProperty.FriendlyName;
        colApprovedCertification.Name = "colApprovedCertification";
        colApprovedCertification.ReadOnly = true;
        colApprovedCertification.Visible = false;
        grid.Columns.Add(colApprovedCertification);
        return colApprovedCertification;
      }

      /// <summary>
      /// Hidden signature text for the approved role.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColApprovedSignature(
        DataGridView grid)
      {
        var colApprovedSignature = new DataGridViewAutoFilterStringColumn();
        colApprovedSignature.DataPropertyName = Drawing.ApprovedSignatureProperty.Name;
        colApprovedSignature.HeaderText = Drawing.ApprovedSignatureProperty.FriendlyName;
        colApprovedSignature.Name = "colApprovedSignature";
        colApprovedSignature.ReadOnly = true;
        colApprovedSignature.Visible = false;
        grid.Columns.Add(colApprovedSignature);
        return colApprovedSignature;
      }

      /// <summary>
      /// Hidden designed-by name column.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColDesignedBy(
        DataGridView grid)
      {
        var colDesignedBy = new DataGridViewAutoFilterStringColumn();
        colDesignedBy.DataPropertyName = Drawing.DesignedByProperty.Name;
        colDesignedBy.HeaderText = Drawing.DesignedByProperty.FriendlyName;
        colDesignedBy.Name = "colDesignedBy";
        colDesignedBy.ReadOnly = true;
        colDesignedBy.Visible = false;
        grid.Columns.Add(colDesignedBy);
        return colDesignedBy;
      }

      /// <summary>
      /// Nullable designed date, named colDesignedDateOrNull in the grid.
      /// </summary>
      public static DataGridViewAutoFilterNullableDateTimeColumn AddColDesignedDate(
        DataGridView grid)
      {
        var colDesignedDateOrNull = new DataGridViewAutoFilterNullableDateTimeColumn();
        colDesignedDateOrNull.DataPropertyName = Drawing.DesignedDateOrNullProperty.Name;
        colDesignedDateOrNull.HeaderText = Drawing.DesignedDateOrNullProperty.FriendlyName;
        colDesignedDateOrNull.Name = "colDesignedDateOrNull";
        colDesignedDateOrNull.ReadOnly = true;
        colDesignedDateOrNull.Visible = false;
        grid.Columns.Add(colDesignedDateOrNull);
        return colDesignedDateOrNull;
      }

      /// <summary>
      /// Hidden certification text for the designed role.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColDesignedCertification(
        DataGridView grid)
      {
        var colDesignedCertification = new DataGridViewAutoFilterStringColumn();
        colDesignedCertification.DataPropertyName = Drawing.DesignedCertificationProperty.Name;
        colDesignedCertification.HeaderText = Drawing.DesignedCertificationProperty.FriendlyName;
        colDesignedCertification.Name = "colDesignedCertification";
        colDesignedCertification.ReadOnly = true;
        colDesignedCertification.Visible = false;
        grid.Columns.Add(colDesignedCertification);
        return colDesignedCertification;
      }

      /// <summary>
      /// Hidden signature text for the designed role.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColDesignedSignature(
        DataGridView grid)
      {
        var colDesignedSignature = new DataGridViewAutoFilterStringColumn();
        colDesignedSignature.DataPropertyName = Drawing.DesignedSignatureProperty.Name;
        colDesignedSignature.HeaderText = Drawing.DesignedSignatureProperty.FriendlyName;
        colDesignedSignature.Name = "colDesignedSignature";
        colDesignedSignature.ReadOnly = true;
        colDesignedSignature.Visible = false;
        grid.Columns.Add(colDesignedSignature);
        return colDesignedSignature;
      }

      /// <summary>
      /// Hidden verified-by name column.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColVerifiedBy(
        DataGridView grid)
      {
        var colVerifiedBy = new DataGridViewAutoFilterStringColumn();
        colVerifiedBy.DataPropertyName = Drawing.VerifiedByProperty.Name;
        colVerifiedBy.HeaderText = Drawing.VerifiedByProperty.FriendlyName;
        colVerifiedBy.Name = "colVerifiedBy";
        colVerifiedBy.ReadOnly = true;
        colVerifiedBy.Visible = false;
        grid.Columns.Add(colVerifiedBy);
        return colVerifiedBy;
      }

      /// <summary>
      /// Nullable verified date, named colVerifiedDateOrNull in the grid.
      /// </summary>
      public static DataGridViewAutoFilterNullableDateTimeColumn AddColVerifiedDate(
        DataGridView grid)
      {
        var colVerifiedDateOrNull = new DataGridViewAutoFilterNullableDateTimeColumn();
        colVerifiedDateOrNull.DataPropertyName = Drawing.VerifiedDateOrNullProperty.Name;
        colVerifiedDateOrNull.HeaderText = Drawing.VerifiedDateOrNullProperty.FriendlyName;
        colVerifiedDateOrNull.Name = "colVerifiedDateOrNull";
        colVerifiedDateOrNull.ReadOnly = true;
        colVerifiedDateOrNull.Visible = false;
        grid.Columns.Add(colVerifiedDateOrNull);
        return colVerifiedDateOrNull;
      }

      /// <summary>
      /// Hidden certification text for the verified role.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColVerifiedCertification(
        DataGridView grid)
      {
        var colVerifiedCertification = new DataGridViewAutoFilterStringColumn();
        colVerifiedCertification.DataPropertyName = Drawing.VerifiedCertificationProperty.Name;
        colVerifiedCertification.HeaderText = Drawing.VerifiedCertificationProperty.FriendlyName;
        colVerifiedCertification.Name = "colVerifiedCertification";
        colVerifiedCertification.ReadOnly = true;
        colVerifiedCertification.Visible = false;
        grid.Columns.Add(colVerifiedCertification);
        return colVerifiedCertification;
      }

      /// <summary>
      /// Hidden signature text for the verified role.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColVerifiedSignature(
        DataGridView grid)
      {
        var colVerifiedSignature = new DataGridViewAutoFilterStringColumn();
        colVerifiedSignature.DataPropertyName = Drawing.VerifiedSignatureProperty.Name;
        colVerifiedSignature.HeaderText = Drawing.VerifiedSignatureProperty.FriendlyName;
        colVerifiedSignature.Name = "colVerifiedSignature";
        colVerifiedSignature.ReadOnly = true;
        colVerifiedSignature.Visible = false;
        grid.Columns.Add(colVerifiedSignature);
        return colVerifiedSignature;
      }

      /// <summary>
      /// Hidden directed-by name column.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColDirectedBy(
        DataGridView grid)
      {
        var colDirectedBy = new DataGridViewAutoFilterStringColumn();
        colDirectedBy.DataPropertyName = Drawing.DirectedByProperty.Name;
        colDirectedBy.HeaderText = Drawing.DirectedByProperty.FriendlyName;
        colDirectedBy.Name = "colDirectedBy";
        colDirectedBy.ReadOnly = true;
        colDirectedBy.Visible = false;
        grid.Columns.Add(colDirectedBy);
        return colDirectedBy;
      }

      /// <summary>
      /// Nullable directed date, named colDirectedDateOrNull in the grid.
      /// </summary>
      public static DataGridViewAutoFilterNullableDateTimeColumn AddColDirectedDate(
        DataGridView grid)
      {
        var colDirectedDateOrNull = new DataGridViewAutoFilterNullableDateTimeColumn();
        colDirectedDateOrNull.DataPropertyName = Drawing.DirectedDateOrNullProperty.Name;
        colDirectedDateOrNull.HeaderText = Drawing.DirectedDateOrNullProperty.FriendlyName;
        colDirectedDateOrNull.Name = "colDirectedDateOrNull";
        colDirectedDateOrNull.ReadOnly = true;
        colDirectedDateOrNull.Visible = false;
        grid.Columns.Add(colDirectedDateOrNull);
        return colDirectedDateOrNull;
      }

      /// <summary>
      /// Hidden certification text for the directed role.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColDirectedCertification(
        DataGridView grid)
      {
        var colDirectedCertification = new DataGridViewAutoFilterStringColumn();
        colDirectedCertification.DataPropertyName = Drawing.DirectedCertificationProperty.Name;
        colDirectedCertification.HeaderText = Drawing.DirectedCertificationProperty.FriendlyName;
        colDirectedCertification.Name = "colDirectedCertification";
        colDirectedCertification.ReadOnly = true;
        colDirectedCertification.Visible = false;
        grid.Columns.Add(colDirectedCertification);
        return colDirectedCertification;
      }

      /// <summary>
      /// Hidden signature text for the directed role.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColDirectedSignature(
        DataGridView grid)
      {
        var colDirectedSignature = new DataGridViewAutoFilterStringColumn();
        colDirectedSignature.DataPropertyName = Drawing.DirectedSignatureProperty.Name;
        colDirectedSignature.HeaderText = Drawing.DirectedSignatureProperty.FriendlyName;
        colDirectedSignature.Name = "colDirectedSignature";
        colDirectedSignature.ReadOnly = true;
        colDirectedSignature.Visible = false;
        grid.Columns.Add(colDirectedSignature);
        return colDirectedSignature;
      }

      /// <summary>
      /// Hidden authorised-by name column.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColAuthorisedBy(
        DataGridView grid)
      {
        var colAuthorisedBy = new DataGridViewAutoFilterStringColumn();
        colAuthorisedBy.DataPropertyName = Drawing.AuthorisedByProperty.Name;
        colAuthorisedBy.HeaderText = Drawing.AuthorisedByProperty.FriendlyName;
        colAuthorisedBy.Name = "colAuthorisedBy";
        colAuthorisedBy.ReadOnly = true;
        colAuthorisedBy.Visible = false;
        grid.Columns.Add(colAuthorisedBy);
        return colAuthorisedBy;
      }

      /// <summary>
      /// Nullable authorised date, named colAuthorisedDateOrNull in the grid.
      /// </summary>
      public static DataGridViewAutoFilterNullableDateTimeColumn AddColAuthorisedDate(
        DataGridView grid)
      {
        var colAuthorisedDateOrNull = new DataGridViewAutoFilterNullableDateTimeColumn();
        colAuthorisedDateOrNull.DataPropertyName = Drawing.AuthorisedDateOrNullProperty.Name;
        colAuthorisedDateOrNull.HeaderText = Drawing.AuthorisedDateOrNullProperty.FriendlyName;
        colAuthorisedDateOrNull.Name = "colAuthorisedDateOrNull";
        colAuthorisedDateOrNull.ReadOnly = true;
        colAuthorisedDateOrNull.Visible = false;
        grid.Columns.Add(colAuthorisedDateOrNull);
        return colAuthorisedDateOrNull;
      }

      /// <summary>
      /// Hidden certification text for the authorised role.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColAuthorisedCertification(
        DataGridView grid)
      {
        var colAuthorisedCertification = new DataGridViewAutoFilterStringColumn();
        colAuthorisedCertification.DataPropertyName = Drawing.AuthorisedCertificationProperty.Name;
        colAuthorisedCertification.HeaderText = Drawing.AuthorisedCertificationProperty.FriendlyName;
        colAuthorisedCertification.Name = "colAuthorisedCertification";
        colAuthorisedCertification.ReadOnly = true;
        colAuthorisedCertification.Visible = false;
        grid.Columns.Add(colAuthorisedCertification);
        return colAuthorisedCertification;
      }

      /// <summary>
      /// Hidden signature text for the authorised role, the last of the sign-off group.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColAuthorisedSignature(
        DataGridView grid)
      {
        var colAuthorisedSignature = new DataGridViewAutoFilterStringColumn();
        colAuthorisedSignature.DataPropertyName = Drawing.AuthorisedSignatureProperty.Name;
        colAuthorisedSignature.HeaderText = Drawing.AuthorisedSignatureProperty.FriendlyName;
        colAuthorisedSignature.Name = "colAuthorisedSignature";
        colAuthorisedSignature.ReadOnly = true;
        colAuthorisedSignature.Visible = false;
        grid.Columns.Add(colAuthorisedSignature);
        return colAuthorisedSignature;
      }

      /// <summary>
      /// Tags column created by the extension helper from the DrawingInfo tags property. AddColumns
      /// adds it; the DrawingLite overload of BindAutoFilterColumns has no tags descriptor.
      /// </summary>
      public static DataGridViewAutoFilterTagsValueItemColumn AddColTags(
        DataGridView grid)
      {
        return grid.AddAutoFilterTagsValueItemColumn(
          DrawingInfo.TagsProperty);
      }

      /// <summary>
      /// Binds to Drawing.TagsValueItemProperty instead of the DrawingInfo tags property.
      /// AddColumns does not use it.
      /// </summary>
      public static DataGridViewAutoFilterTagsValueItemColumn AddColTagsValueItem(
        DataGridView grid)
      {
        return grid.AddAutoFilterTagsValueItemColumn(
          Drawing.TagsValueItemProperty);
      }

      /// <summary>
      /// Takes its binding name and header from Drawing.NotesProperty, while the DrawingInfo
      /// BindAutoFilterColumns passes DrawingInfo.NotesProperty. Binding is by name, so the column
      /// is filled from whichever Notes property the bound items expose. The column starts hidden.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColNotes(
        DataGridView grid)
      {
        var colNotes = new DataGridViewAutoFilterStringColumn();
        colNotes.DataPropertyName = Drawing.NotesProperty.Name;
        colNotes.HeaderText = Drawing.NotesProperty.FriendlyName;
        colNotes.Name = "colNotes";
        colNotes.ReadOnly = true;
        colNotes.Visible = false;
        grid.Columns.Add(colNotes);
        return colNotes;
      }
      #endregion Drawing columns

      #region DrawingInfo columns

      /// <summary>
      /// Checkbox auto-filter column for the redundant flag, built by the extension helper. It is
      /// the last column AddColumns adds.
      /// </summary>
      public static DataGridViewAutoFilterCheckBoxColumn AddColIsRedundant(
        DataGridView grid)
      {
        return grid.AddAutoFilterCheckBoxColumn(
          DrawingInfo.IsRedundantProperty);
      }

      /// <summary>
      /// Built by hand as a tags-style auto-filter column so the filter can work on the individual
      /// issue numbers it holds. It is visible, with the short OutIssues header and the full
      /// friendly name as tooltip.
      /// </summary>
      public static DataGridViewAutoFilterTagsValueItemColumn AddColOutIssueNumbers(
        DataGridView grid)
      {
        var colOutIssueNumbers = new DataGridViewAutoFilterTagsValueItemColumn();
        colOutIssueNumbers.DataPropertyName = DrawingInfo.OutIssueNumbersProperty.Name;
        colOutIssueNumbers.HeaderText = StringsCtb.OutIssues;
        colOutIssueNumbers.Name = "colOutIssueNumbers";
        colOutIssueNumbers.ReadOnly = true;
        colOutIssueNumbers.ToolTipText = DrawingInfo.OutIssueNumbersProperty.FriendlyName;
        grid.Columns.Add(colOutIssueNumbers);
        return colOutIssueNumbers;
      }

      /// <summary>
      /// Hidden DWG file name column with the generic StringsBiz.FileName header. AddColumns does
      /// not add it.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColDwgFileName(
        DataGridView grid)
      {
        var colDwgFileName = new DataGridViewAutoFilterStringColumn();
        colDwgFileName.DataPropertyName = DrawingInfo.DwgFileNameProperty.Name;
        colDwgFileName.HeaderText = StringsBiz.FileName;
        colDwgFileName.Name = "colDwgFileName";
        colDwgFileName.ReadOnly = true;
        colDwgFileName.ToolTipText = DrawingInfo.DwgFileNameProperty.FriendlyName;
        colDwgFileName.Visible = false;
        grid.Columns.Add(colDwgFileName);
        return colDwgFileName;
      }

      /// <summary>
      /// Hidden border path column headed by its friendly name. AddColumns does not add it.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColBorderPath(
        DataGridView grid)
      {
        var colBorderPath = new DataGridViewAutoFilterStringColumn();
        colBorderPath.DataPropertyName = DrawingInfo.BorderPathProperty.Name;
        colBorderPath.HeaderText = DrawingInfo.BorderPathProperty.FriendlyName;
        colBorderPath.Name = "colBorderPath";
        colBorderPath.ReadOnly = true;
        colBorderPath.Visible = false;
        grid.Columns.Add(colBorderPath);
        return colBorderPath;
      }

      /// <summary>
      /// The helper creates and adds the column first; this method then replaces only its header
      /// with the configured display name. The two boolean arguments are passed as they stand to
      /// AddAutoFilterStringColumn.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColClassification(
        DataGridView grid)
      {
        var col = grid.AddAutoFilterStringColumn(
        Drawing.ClassificationProperty, true, false);

        // If reading the configured name throws, the exception goes to Dump and the column keeps
        // the header the helper gave it. The column is already in the grid, so a failure here
        // never removes it, and AddColumns carries on with the next column.
        try
        {
          col.HeaderText =
          Configuration.Instance.DrawingClassificationDisplayNameValue;
        }
        catch (Exception ex)
        {
          ex.Dump();
        }

        return col;
      }

      /// <summary>
      /// Same pattern as AddColClassification, using the configured display name for the client
      /// property.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColClient(
        DataGridView grid)
      {
        var col = grid.AddAutoFilterStringColumn(
        Drawing.ClientProperty, true, false);

        // A failed configuration read leaves the helper's default header.
        try
        {
          col.HeaderText =
          Configuration.Instance.DrawingClientDisplayNameValue;
        }
        catch (Exception ex)
        {
          ex.Dump();
        }

        return col;
      }

      /// <summary>
      /// Configured header for the comment property; the helper's header stays if reading the
      /// configuration throws.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColComment(
        DataGridView grid)
      {
        var col = grid.AddAutoFilterStringColumn(
        Drawing.CommentProperty, true, false);

        try
        {
          col.HeaderText =
          Configuration.Instance.DrawingCommentDisplayNameValue;
        }
        catch (Exception ex)
        {
          ex.Dump();
        }

        return col;
      }

      /// <summary>
      /// Configured header for the description property, with the same fallback on failure.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColDescription(
        DataGridView grid)
      {
        var col = grid.AddAutoFilterStringColumn(
        Drawing.DescriptionProperty, true, false);

        try
        {
          col.HeaderText =
          Configuration.Instance.DrawingDescriptionDisplayNameValue;
        }
        catch (Exception ex)
        {
          ex.Dump();
        }

        return col;
      }

      /// <summary>
      /// Configured header for the identifier property.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColIdentifier(
        DataGridView grid)
      {
        var col = grid.AddAutoFilterStringColumn(
        Drawing.IdentifierProperty, true, false);

        try
        {
          col.HeaderText =
          Configuration.Instance.DrawingIdentifierDisplayNameValue;
        }
        catch (Exception ex)
        {
          ex.Dump();
        }

        return col;
      }

      /// <summary>
      /// Configured header for the label property.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColLabel(
        DataGridView grid)
      {
        var col = grid.AddAutoFilterStringColumn(
        Drawing.LabelProperty, true, false);

        try
        {
          col.HeaderText =
          Configuration.Instance.DrawingLabelDisplayNameValue;
        }
        catch (Exception ex)
        {
          ex.Dump();
        }

        return col;
      }

      /// <summary>
      /// Configured header for the multiline text property. It is still an ordinary string
      /// auto-filter column.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColMultilineText(
        DataGridView grid)
      {
        var col = grid.AddAutoFilterStringColumn(
        Drawing.MultilineTextProperty, true, false);

        try
        {
          col.HeaderText =
          Configuration.Instance.DrawingMultilineTextDisplayNameValue;
        }
        catch (Exception ex)
        {
          ex.Dump();
        }

        return col;
      }

      /// <summary>
      /// Configured header for the remark property.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColRemark(
        DataGridView grid)
      {
        var col = grid.AddAutoFilterStringColumn(
        Drawing.RemarkProperty, true, false);

        try
        {
          col.HeaderText =
          Configuration.Instance.DrawingRemarkDisplayNameValue;
        }
        catch (Exception ex)
        {
          ex.Dump();
        }

        return col;
      }

      /// <summary>
      /// Configured header for the subject property.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColSubject(
        DataGridView grid)
      {
        var col = grid.AddAutoFilterStringColumn(
        Drawing.SubjectProperty, true, false);

        try
        {
          col.HeaderText =
          Configuration.Instance.DrawingSubjectDisplayNameValue;
        }
        catch (Exception ex)
        {
          ex.Dump();
        }

        return col;
      }

      /// <summary>
      /// Configured header for the workflow status property, the last of the configuration-named
      /// columns AddColumns adds before the drawing type and redundant flag.
      /// </summary>
      public static DataGridViewAutoFilterStringColumn AddColWorkflowStatus(
        DataGridView grid)
      {
        var col = grid.AddAutoFilterStringColumn(
        Drawing.WorkflowStatusProperty, true, false);

        try
        {
          // This read, like the other nine, goes through Configuration.Instance once for each
          // column being added.
          col.HeaderText =
          Configuration.Instance.DrawingWorkflowStatusDisplayNameValue;
        }
        catch (Exception ex)
        {
          ex.Dump();
        }

        return col;
      }

      #endregion DrawingInfo columns
      #endregion Add columns
  }
}
