/*
 * Builds Windows Forms DataGridView columns for lists of documents and binds the grid to its data.
 * AddColumnsAndSetDataSource first calls AddColumns, which adds columns in a fixed order: a
 * selection box, file type, category, number, revision and ownership columns, then property-type
 * columns, then notes and revision columns. The property-type columns come from the document
 * collection type's grid column set when one is given, otherwise from the used property types.
 * Each property type is turned into a typed auto-filter column through AddGridColumn and
 * AddAutoFilterColumn, which pick the column kind from the type's data type. BindAutoFilterColumns
 * separately hands a list and a fixed set of document properties to the grid's own auto-filter
 * binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Csla.Core;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.WindowsUI;

static public class GridDocument
{
    /// <summary>
    /// Every number column gets this name, whether it is bound to Number or to NumberSort, so other
    /// code can find the column by this name whichever variant was used.
    /// </summary>
    public const string COL_NUMBER = "colNumber";

    #region Document Data Sources

    /// <summary>
    /// Adds all document columns first and only then assigns the binding source. Assigning it last
    /// means the grid binds to columns that already carry their DataPropertyName values.
    /// </summary>
    static public void AddColumnsAndSetDataSource
    (
        this DataGridView grid,
        BindingSource bindList,
        DocumentPropertyTypeEnum[] usedDocumentPropertyTypeEnums,
        DocumentCollectionType documentCollectionType = null,
        DocumentPropertyTypeEnum[] allowableDocumentPropertyTypeEnums = null
    )
    {
        // Called before DataSource is set. AddColumns turns AutoGenerateColumns off, and doing
        // that before binding stops the grid from creating its own column for every public
        // property of the bound items.
        AddColumns
        (
            grid,
            usedDocumentPropertyTypeEnums,
            documentCollectionType,
            allowableDocumentPropertyTypeEnums
        );

        grid.DataSource = bindList;
    }

    /// <summary>
    /// Convenience overload for callers that don't need the filter lists; it receives them into a
    /// local and discards them.
    /// </summary>
    static public IList<T> BindAutoFilterColumns<T>(DataGridView grid, IList<T> list)
    {
        FilterableBindingList<T>[] filters;

        return BindAutoFilterColumns(grid, out filters, list);
    }
    static public IList<T> BindAutoFilterColumns<T>(DataGridView grid, out FilterableBindingList<T>[] filters, IList<T> list)
    {
        // Forwards the list to the grid's BindAutoFilterColumns extension together with a fixed
        // set of document properties. The set covers the fixed columns, such as extension,
        // category, number, revisions, owner and tags, plus every property-type field and the
        // notes and revision fields.
        return grid.BindAutoFilterColumns
        (
            list,
            out filters,
            DocumentInfo.FileExtensionNoDotProperty,
            SelectableCategoryReadOnlyBase<DocumentInfo>.CategorySortProperty,
            DocumentInfo.NumberProperty,
            DocumentInfo.RevisionCodeProperty,
            DocumentInfo.RevisionAlternativeCodeProperty,
            CtSelectableCategoryOwnedFolderItemInfoBase<DocumentInfo>.OwnerProperty,
            DocumentInfo.DocumentCollectionNameProperty,
            DocumentInfo.DocumentClassNameProperty,
            DocumentInfo.TagsProperty,
            DocumentInfo.AlternativeNumberProperty,
            DocumentInfo.OutIssueNumbersProperty,
            DocumentInfo.Title1Property,
            DocumentInfo.Title2Property,
            DocumentInfo.Title3Property,
            DocumentInfo.Title4Property,

            DocumentInfo.DateArchivedOrNullProperty,

            DocumentInfo.CreatedByProperty,
            DocumentInfo.CreatedDateOrNullProperty,
            DocumentInfo.CreatedCertificationProperty,
            DocumentInfo.CreatedSignatureProperty,

            DocumentInfo.DrawnByProperty,
            DocumentInfo.DrawnDateOrNullProperty,
            DocumentInfo.DrawnCertificationProperty,
            DocumentInfo.DrawnSignatureProperty,

            DocumentInfo.CheckedByProperty,
            DocumentInfo.CheckedDateOrNullProperty,
            DocumentInfo.CheckedCertificationProperty,
            DocumentInfo.CheckedSignatureProperty,

            DocumentInfo.ApprovedByProperty,
            DocumentInfo.ApprovedDateOrNullProperty,
            DocumentInfo.ApprovedCertificationProperty,
            DocumentInfo.ApprovedSignatureProperty,

            DocumentInfo.DesignedByProperty,
            DocumentInfo.DesignedDateOrNullProperty,
            DocumentInfo.DesignedCertificationProperty,
            DocumentInfo.DesignedSignatureProperty,

            DocumentInfo.VerifiedByProperty,
            DocumentInfo.VerifiedDateOrNullProperty,
            DocumentInfo.VerifiedCertificationProperty,
            DocumentInfo.VerifiedSignatureProperty,

            DocumentInfo.DirectedByProperty,
            DocumentInfo.DirectedDateOrNullProperty,
            DocumentInfo.DirectedCertificationProperty,
            DocumentInfo.DirectedSignatureProperty,

            DocumentInfo.AuthorisedByProperty,
            DocumentInfo.AuthorisedDateOrNullProperty,
            DocumentInfo.AuthorisedCertificationProperty,
            DocumentInfo.AuthorisedSignatureProperty,

            DocumentInfo.SheetNumberProperty,
            DocumentInfo.SheetTotalProperty,

            DocumentInfo.QuantityProperty,
            DocumentInfo.IntegerNumberProperty,
            DocumentInfo.DecimalNumberProperty,
            DocumentInfo.CostProperty,
            DocumentInfo.PriceProperty,
            DocumentInfo.AmountProperty,
            DocumentInfo.AmountPaidProperty,
            DocumentInfo.SubtotalProperty,
            DocumentInfo.TaxProperty,
            DocumentInfo.TotalProperty,
            DocumentInfo.IsAssignedProperty,
            DocumentInfo.IsFlaggedProperty,
            DocumentInfo.IsReleasedProperty,
            DocumentInfo.DateAcceptedOrNullProperty,
            DocumentInfo.DateCopyrightedOrNullProperty,
            DocumentInfo.DateReleasedOrNullProperty,
            DocumentInfo.DateSubmittedOrNullProperty,
            DocumentInfo.DateTakenOrNullProperty,

            DocumentInfo.AbstractProperty,
            DocumentInfo.AccountProperty,
            DocumentInfo.AlbumProperty,
            DocumentInfo.AlternativeProperty,
            DocumentInfo.ArtistProperty,
            DocumentInfo.AuthorProperty,
            DocumentInfo.AvailableProperty,
            DocumentInfo.CastProperty,
            DocumentInfo.ClassificationProperty,
            DocumentInfo.ClientProperty,
            DocumentInfo.CommentProperty,
            DocumentInfo.CompilationProperty,
            DocumentInfo.ComposerProperty,
            DocumentInfo.ContactProperty,
            DocumentInfo.ContributorProperty,
            DocumentInfo.CopyrightProperty,
            DocumentInfo.CoverageProperty,
            DocumentInfo.DepartmentProperty,
            DocumentInfo.DescriptionProperty,
            DocumentInfo.DiscNumberProperty,
            DocumentInfo.DisciplineProperty,
            DocumentInfo.DivisionProperty,
            DocumentInfo.EpisodeIdProperty,
            DocumentInfo.EpisodeNumberProperty,
            DocumentInfo.EventProperty,
            DocumentInfo.ExtentProperty,
            DocumentInfo.FormatProperty,
            DocumentInfo.GenreProperty,
            DocumentInfo.GroupingProperty,
            DocumentInfo.IdentifierProperty,
            DocumentInfo.ImportanceProperty,
            DocumentInfo.IssuedProperty,
            DocumentInfo.LabelProperty,
            DocumentInfo.LanguageProperty,
            DocumentInfo.LicenseProperty,
            DocumentInfo.LocationProperty,
            DocumentInfo.MediatorProperty,
            DocumentInfo.MediumProperty,
            DocumentInfo.ModifiedProperty,
            DocumentInfo.MonthProperty,
            DocumentInfo.MultilineTextProperty,
            DocumentInfo.NetworkProperty,
            DocumentInfo.OrientationProperty,
            DocumentInfo.PriorityProperty,
            DocumentInfo.ProducerProperty,
            DocumentInfo.ProvenanceProperty,
            DocumentInfo.PublisherProperty,
            DocumentInfo.ReferencesProperty,
            DocumentInfo.RelationProperty,
            DocumentInfo.RemarkProperty,
            DocumentInfo.ReplacesProperty,
            DocumentInfo.RightsProperty,
            DocumentInfo.RightsHolderProperty,
            DocumentInfo.ScaleProperty,
            DocumentInfo.ScreenwriterProperty,
            DocumentInfo.SeasonProperty,
            DocumentInfo.SensitivityProperty,
            DocumentInfo.ShowProperty,
            DocumentInfo.SourceProperty,
            DocumentInfo.SpatialProperty,
            DocumentInfo.SubjectProperty,
            DocumentInfo.SummaryProperty,
            DocumentInfo.TemporalProperty,
            DocumentInfo.TimeProperty,
            DocumentInfo.TrackNumberProperty,
            DocumentInfo.TypeProperty,
            DocumentInfo.UrlProperty,
            DocumentInfo.ValidProperty,
            DocumentInfo.WorkflowStatusProperty,
            DocumentInfo.YearProperty,
            DocumentInfo.YearMonthProperty,
            DocumentInfo.YearReleasedProperty,
            DocumentInfo.NotesProperty,
            DocumentInfo.RevisionDescriptionProperty,
            DocumentInfo.RevisionDateProperty,
            DocumentInfo.RevisionDateReceivedProperty,
            DocumentInfo.RevisionTransmittalNumberProperty,
            DocumentInfo.RevisionStatusProperty,
            DocumentInfo.RevisionCommentProperty,
            DocumentInfo.RevisionTagsProperty,
            DocumentInfo.RevisionFileNameProperty
        );
    }

    /// <summary>
    /// Adds the full column set in display order, since each column is appended after the ones
    /// before it. Category and Number get a column every time, but are visible only when the
    /// collection type's grid columns list them. With no collection type the lookup is empty, so
    /// both columns are hidden.
    /// </summary>
    static private void AddColumns
    (
        DataGridView grid,
        DocumentPropertyTypeEnum[] usedDocumentPropertyTypeEnums,
        DocumentCollectionType documentCollectionType = null,
        DocumentPropertyTypeEnum[] allowableDocumentPropertyTypeEnums = null
    )
    {
        ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
        // Must be off before DataSource is assigned, otherwise binding would add generated columns
        // next to the hand-built ones.
        grid.AutoGenerateColumns = false;

        // Used only to decide whether the fixed Category and Number columns are visible. Other
        // property columns are handled further down.
        Dictionary<DocumentPropertyTypeEnum, DocumentCollectionTypeProperty> properties = null;

        if (documentCollectionType != null)
        {
            properties = documentCollectionType.GridColumns.ToDictionary();
        }
        else
        {
            properties = new Dictionary<DocumentPropertyTypeEnum, DocumentCollectionTypeProperty>();
        }

        // Only grids of type GridSelectable get the checkbox column. AddColSelected also registers
        // that column with the grid.
        if (grid is GridSelectable gridSelectable)
        {
            AddColSelected(grid);
        }

        // The file-type image column is keyed by the FileExtension property name, while the text
        // column after it binds FileExtensionNoDot.
        grid.AddImageFileTypeColumn(DocumentInfo.FileExtensionProperty.Name);
        AddColFileExtensionNoDot(grid);

        AddColCategorySort(grid, properties.ContainsKey(DocumentPropertyTypeEnum.Category));

        AddColNumber(grid, properties.ContainsKey(DocumentPropertyTypeEnum.Number));

        AddColRev(grid);
        AddColAltRev(grid);

        AddColOwner(grid);
        AddColDocumentCollectionName(grid);
        AddColDocumentClassName(grid);
        AddColTags(grid);

        AddColOutIssueNumbers(grid);

        // Without a collection type, every used property type gets a column, with visibility taken
        // from the type itself. With a collection type, AddGridColumns sorts out which columns are
        // shown and which are only added.
        if (documentCollectionType == null)
        {
            foreach (DocumentPropertyTypeEnum type in usedDocumentPropertyTypeEnums)
            {
                // None and deprecated types get no column. AddGridColumn checks this again.
                if (type.IsNoneOrDeprecated())
                {
                    continue;
                }

                AddGridColumn(grid, type, type.IsVisible());
            }
        }
        else
        {
            AddGridColumns(grid, documentCollectionType.GridColumns, usedDocumentPropertyTypeEnums, allowableDocumentPropertyTypeEnums);
        }

        // Notes and revision columns always come last, after any property-type columns.
        AddColNotes(grid);

        AddColRevisionDescription(grid);
        AddColRevisionDate(grid);
        AddColRevisionDateReceived(grid);
        AddColRevisionTransmittalNumber(grid);
        AddColRevisionStatus(grid);
        AddColRevisionComment(grid);
        AddColRevisionTags(grid);
        AddColRevisionFileName(grid);

        ((System.ComponentModel.ISupportInitialize)grid).EndInit();
    }

    /// <summary>
    /// Adds the collection type's own grid columns in sorted order with visible set to true. It
    /// then adds used types the collection doesn't list, with visible set to false, but only if
    /// they are allowed. A null allowable list means every used type is allowed. Example:
    /// collection lists Author, Title1; used Title1, Title2, Client; allowable Title2. Result:
    /// Author and Title1 added visible, Title2 added with visible false, Client skipped. Title1 is
    /// skipped in the second pass because it is already listed.
    /// </summary>
    static public void AddGridColumns
    (
        DataGridView grid,
        DocumentCollectionTypeProperties properties,
        DocumentPropertyTypeEnum[] usedDocumentPropertyTypeEnums,
        DocumentPropertyTypeEnum[] allowableDocumentPropertyTypeEnums
    )
    {
        // The sorted items fix the order of the visible columns. The dictionary is used only for
        // membership tests.
        var sortedListItems = properties.GetSortedItems();
        var propertiesDict = properties.ToDictionary();

        // Acts as a set of allowed types. A repeated entry just overwrites itself.
        var allowedPropertyTypeDict = new Dictionary<DocumentPropertyTypeEnum, DocumentPropertyTypeEnum>();

        // Listed columns are added even if they are not among the used types.
        foreach (DocumentCollectionTypeProperty property in sortedListItems)
        {
            AddGridColumn(grid, property.Type, visible: true);
        }

        if (allowableDocumentPropertyTypeEnums != null)
        {
            foreach (var type in allowableDocumentPropertyTypeEnums)
            {
                allowedPropertyTypeDict[type] = type;
            }
        }

        foreach (DocumentPropertyTypeEnum type in usedDocumentPropertyTypeEnums)
        {
            if (type.IsNoneOrDeprecated())
            {
                continue;
            }

            // Prevents a second column for a type already added from the collection's list.
            if (propertiesDict.ContainsKey(type))
            {
                continue;
            }

            // This filter applies only when an allowable list was passed; with null, every
            // remaining used type passes.
            if (allowableDocumentPropertyTypeEnums != null)
            {
                if (!allowedPropertyTypeDict.ContainsKey(type))
                {
                    continue;
                }
            }

            AddGridColumn(grid, type, visible: false);
        }
    }

    /// <summary>
    /// Category and Number are skipped here because AddColumns always adds them as the fixed
    /// colCategory and colNumber columns. Adding them here would give a second column for the same
    /// field.
    /// </summary>
    static public void AddGridColumn
    (
        this DataGridView grid,
        DocumentPropertyTypeEnum type,
        bool visible
    )
    {
        if (type.IsNoneOrDeprecated())
        {
            return;
        }

        switch (type)
        {
            case DocumentPropertyTypeEnum.Category:
            case DocumentPropertyTypeEnum.Number:
                break;

            default:
                // The returned column is not used, so a data type that AddAutoFilterColumn does
                // not map adds no column without any error.
                AddAutoFilterColumn(grid, type, visible);
                break;
        }
    }

    #endregion

    #region Document Columns

    /// <summary>
    /// The checkbox binds to the item's Selected property, with no header and a fixed width of 40.
    /// On a GridSelectable grid it is also registered as the grid's selection column, so it must be
    /// added to the grid before SetSelectedColumn is called.
    /// </summary>
    static public DataGridViewCheckBoxColumn AddColSelected(DataGridView grid)
    {
        var column = new DataGridViewCheckBoxColumn();

        column.DataPropertyName = SelectableReadOnlyBase<DocumentInfo>.SelectedProperty.Name;

        column.HeaderText = string.Empty;

        column.Name = "colSelected";
        column.Width = 40;

        grid.Columns.Add(column);

        if (grid is GridSelectable gridSelectable)
        {
            gridSelectable.SetSelectedColumn(column);
        }

        return column;
    }

    /// <summary>
    /// Image column bound to the editable Document's HasBrokenRules property, 20 wide, with
    /// automatic sorting. It is not part of the AddColumns set.
    /// </summary>
    static public DataGridViewImageColumn AddColHasBrokenRules(DataGridView grid)
    {
        var column = new DataGridViewImageColumn();

        column.DataPropertyName = Document.HasBrokenRulesProperty.Name;

        column.HeaderText = string.Empty;

        column.Name = "colHasBrokenRules";
        column.SortMode = DataGridViewColumnSortMode.Automatic;
        column.Width = 20;

        grid.Columns.Add(column);

        return column;
    }

    /// <summary>
    /// Binds the CategorySort property, but the header shows the display name of the Category
    /// property type.
    /// </summary>
    static public DataGridViewAutoFilterCategorySortColumn AddColCategorySort(DataGridView grid, bool visible = true)
    {
        return AddColCategory(grid, SelectableCategoryReadOnlyBase<DocumentInfo>.CategorySortProperty, visible);
    }
    /// <summary>
    /// Read-only and named colCategory whatever property it binds.
    /// </summary>
    static private DataGridViewAutoFilterCategorySortColumn AddColCategory(DataGridView grid, IPropertyInfo property, bool visible)
    {
        var column = new DataGridViewAutoFilterCategorySortColumn();

        column.DataPropertyName = property.Name;

        column.HeaderText = DocumentPropertyTypeList.TryGetDisplayName(DocumentPropertyTypeEnum.Category);
        column.Name = "colCategory";
        column.ReadOnly = true;
        column.Visible = visible;

        grid.Columns.Add(column);

        return column;
    }

    /// <summary>
    /// Binds the plain Number property; AddColNumberSort binds NumberSort. Both share the
    /// COL_NUMBER name and the Number header.
    /// </summary>
    static public DataGridViewAutoFilterStringColumn AddColNumber(DataGridView grid, bool visible = true)
    {
        var column = new DataGridViewAutoFilterStringColumn();
        AddColNumber(grid, column, DocumentInfo.NumberProperty, visible);
        return column;
    }
    static public DataGridViewAutoFilterStringColumn AddColNumberSort(DataGridView grid, bool visible = true)
    {
        var column = new DataGridViewAutoFilterStringColumn();
        AddColNumber(grid, column, Document.NumberSortProperty, visible);
        return column;
    }
    /// <summary>
    /// Shared setup for both number variants. The caller creates the column so it can return the
    /// concrete type.
    /// </summary>
    static private void AddColNumber(DataGridView grid, DataGridViewColumn column, IPropertyInfo property, bool visible)
    {
        column.DataPropertyName = property.Name;

        column.HeaderText = DocumentPropertyTypeList.TryGetDisplayName(DocumentPropertyTypeEnum.Number);
        column.Name = COL_NUMBER;
        column.ReadOnly = true;
        column.Visible = visible;

        grid.Columns.Add(column);
    }

    /// <summary>
    /// Uses a short header, with the full friendly property name as the tooltip.
    /// </summary>
    static public DataGridViewAutoFilterStringColumn AddColRev(DataGridView grid)
    {
        var column = new DataGridViewAutoFilterStringColumn();

        column.DataPropertyName = DocumentInfo.RevisionCodeProperty.Name;

        column.HeaderText = StringsCtb.Rev;
        column.Name = "colRev";
        column.ReadOnly = true;
        column.ToolTipText = DocumentInfo.RevisionCodeProperty.FriendlyName;

        grid.Columns.Add(column);

        return column;
    }

    /// <summary>
    /// Same pattern as AddColRev for the alternative revision code, but starts hidden.
    /// </summary>
    static public DataGridViewAutoFilterStringColumn AddColAltRev(DataGridView grid)
    {
        var column = new DataGridViewAutoFilterStringColumn();

        column.DataPropertyName = DocumentInfo.RevisionAlternativeCodeProperty.Name;

        column.HeaderText = StringsCtb.AltRev;
        column.Name = "colAltRev";
        column.ReadOnly = true;
        column.ToolTipText = DocumentInfo.RevisionAlternativeCodeProperty.FriendlyName;
        column.Visible = false;

        grid.Columns.Add(column);

        return column;
    }

    /// <summary>
    /// Hidden unless the caller passes visible. AddColumns relies on that default.
    /// </summary>
    static public DataGridViewAutoFilterTagsValueItemColumn AddColOutIssueNumbers(DataGridView grid, bool visible = false)
    {
        var column = new DataGridViewAutoFilterTagsValueItemColumn();

        column.DataPropertyName = DocumentInfo.OutIssueNumbersProperty.Name;

        column.HeaderText = StringsCtb.OutIssues;
        column.Name = "colOutIssueNumbers";
        column.ReadOnly = true;
        column.ToolTipText = DocumentInfo.OutIssueNumbersProperty.FriendlyName;
        column.Visible = visible;

        grid.Columns.Add(column);

        return column;
    }

    /// <summary>
    /// Owner and collection name are added with readOnly false; the class name column below is
    /// read-only.
    /// </summary>
    static public DataGridViewAutoFilterStringColumn AddColOwner(DataGridView grid)
    {
        return grid.AddAutoFilterStringColumn(CtSelectableCategoryOwnedFolderItemInfoBase<DocumentInfo>.OwnerProperty, visible: true, readOnly: false);
    }

    static public DataGridViewAutoFilterStringColumn AddColDocumentCollectionName(DataGridView grid)
    {
        return grid.AddAutoFilterStringColumn(DocumentInfo.DocumentCollectionNameProperty, visible: true, readOnly: false);
    }

    static public DataGridViewAutoFilterStringColumn AddColDocumentClassName(DataGridView grid)
    {
        return grid.AddAutoFilterStringColumn(DocumentInfo.DocumentClassNameProperty, visible: true, readOnly: true);
    }

    static public DataGridViewAutoFilterTagsValueItemColumn AddColTags(DataGridView grid)
    {
        return grid.AddAutoFilterTagsValueItemColumn(DocumentInfo.TagsProperty, visible: true);
    }

    /// <summary>
    /// Binds the editable Document's TagsValueItem property instead of the read-only DocumentInfo
    /// tags. The revision tags variant below does the same.
    /// </summary>
    static public DataGridViewAutoFilterTagsValueItemColumn AddColTagsValueItem(DataGridView grid)
    {
        return grid.AddAutoFilterTagsValueItemColumn(Document.TagsValueItemProperty, visible: true);
    }

    static public DataGridViewAutoFilterStringColumn AddColNotes(DataGridView grid)
    {
        var column = new DataGridViewAutoFilterStringColumn();

        column.DataPropertyName = DocumentInfo.NotesProperty.Name;

        column.HeaderText = DocumentInfo.NotesProperty.FriendlyName;
        column.Name = "colNotes";
        column.ReadOnly = true;
        column.Visible = false;

        grid.Columns.Add(column);

        return column;
    }

    static public DataGridViewAutoFilterStringColumn AddColRevisionDescription(DataGridView grid)
    {
        var column = new DataGridViewAutoFilterStringColumn();

        column.DataPropertyName = DocumentInfo.RevisionDescriptionProperty.Name;

        column.HeaderText = DocumentInfo.RevisionDescriptionProperty.FriendlyName;
        column.Name = "colRevisionDescription";
        column.ReadOnly = true;
        column.Visible = false;

        grid.Columns.Add(column);

        return column;
    }

    /// <summary>
    /// Builds the column directly instead of through the nullable date helper. Cells show the short
    /// date pattern "d".
    /// </summary>
    static public DataGridViewAutoFilterDateTimeColumn AddColRevisionDate(DataGridView grid)
    {
        var column = new DataGridViewAutoFilterDateTimeColumn();

        column.DataPropertyName = DocumentInfo.RevisionDateProperty.Name;

        column.HeaderText = DocumentInfo.RevisionDateProperty.FriendlyName;

        column.Name = "colRevisionDate";
        column.ReadOnly = true;

        // This style replaces the column's default cell style as a whole. NullValue null means a
        // cell with no value displays nothing.
        var cellStyle = new DataGridViewCellStyle();
        cellStyle.Format = "d";
        cellStyle.NullValue = null;

        column.DefaultCellStyle = cellStyle;

        grid.Columns.Add(column);

        return column;
    }

    /// <summary>
    /// The shared helper binds the property with short-date format and no null text. The header is
    /// then overwritten with a short label, and the full friendly name becomes the tooltip.
    /// </summary>
    static public DataGridViewAutoFilterNullableDateTimeColumn AddColRevisionDateReceived(DataGridView grid)
    {
        var column = grid.AddAutoFilterNullableDateTimeColumn(DocumentInfo.RevisionDateReceivedProperty, true, true, "d", null);

        column.HeaderText = StringsCtb.DateReceived;
        column.ToolTipText = DocumentInfo.RevisionDateReceivedProperty.FriendlyName;

        return column;
    }

    static public DataGridViewAutoFilterStringColumn AddColRevisionTransmittalNumber(DataGridView grid)
    {
        var column = new DataGridViewAutoFilterStringColumn();

        column.DataPropertyName = DocumentInfo.RevisionTransmittalNumberProperty.Name;

        column.HeaderText = DocumentInfo.RevisionTransmittalNumberProperty.FriendlyName;

        column.Name = "colRevisionTransmittalNumber";
        column.ReadOnly = true;
        column.Visible = false;

        grid.Columns.Add(column);

        return column;
    }

    static public DataGridViewAutoFilterStringColumn AddColRevisionStatus(DataGridView grid)
    {
        var column = new DataGridViewAutoFilterStringColumn();

        column.DataPropertyName = DocumentInfo.RevisionStatusProperty.Name;

        column.HeaderText = DocumentInfo.RevisionStatusProperty.FriendlyName;

        column.Name = "colRevisionStatus";
        column.ReadOnly = true;
        column.Visible = false;

        grid.Columns.Add(column);

        return column;
    }

    static public DataGridViewAutoFilterStringColumn AddColRevisionComment(DataGridView grid)
    {
        var column = new DataGridViewAutoFilterStringColumn();

        column.DataPropertyName = DocumentInfo.RevisionCommentProperty.Name;

        column.HeaderText = DocumentInfo.RevisionCommentProperty.FriendlyName;

        column.Name = "colRevisionComment";
        column.ReadOnly = true;
        column.Visible = false;

        grid.Columns.Add(column);

        return column;
    }

    static public DataGridViewAutoFilterTagsValueItemColumn AddColRevisionTags(DataGridView grid)
    {
        return grid.AddAutoFilterTagsValueItemColumn(DocumentInfo.RevisionTagsProperty, visible: true);
    }

    static public DataGridViewAutoFilterTagsValueItemColumn AddColRevisionTagsValueItem(DataGridView grid)
    {
        return grid.AddAutoFilterTagsValueItemColumn(Document.RevisionTagsValueItemProperty, visible: true);
    }

    static public DataGridViewAutoFilterStringColumn AddColRevisionNotes(DataGridView grid)
    {
        var column = new DataGridViewAutoFilterStringColumn();

        column.DataPropertyName = Document.RevisionNotesProperty.Name;

        column.HeaderText = Document.RevisionNotesProperty.FriendlyName;

        column.Name = "colRevisionNotes";
        column.ReadOnly = true;
        column.Visible = false;

        grid.Columns.Add(column);

        return column;
    }

    /// <summary>
    /// Header is the shared FileName string, and the full friendly property name becomes the
    /// tooltip. The column starts hidden.
    /// </summary>
    static public DataGridViewAutoFilterStringColumn AddColRevisionFileName(DataGridView grid)
    {
        var column = new DataGridViewAutoFilterStringColumn();

        column.DataPropertyName = DocumentInfo.RevisionFileNameProperty.Name;

        column.HeaderText = StringsBiz.FileName;
        column.Name = "colFileName";
        column.ReadOnly = true;
        column.ToolTipText = DocumentInfo.RevisionFileNameProperty.FriendlyName;
        column.Visible = false;

        grid.Columns.Add(column);

        return column;
    }

    static public DataGridViewAutoFilterStringColumn AddColRevisionFilePath(DataGridView grid)
    {
        var column = new DataGridViewAutoFilterStringColumn();

        column.DataPropertyName = DocumentInfo.RevisionFilePathProperty.Name;

        column.HeaderText = StringsBiz.FileName;
        column.Name = "colFilePath";
        column.ReadOnly = true;
        column.ToolTipText = DocumentInfo.RevisionFilePathProperty.FriendlyName;
        column.Visible = false;

        grid.Columns.Add(column);

        return column;
    }

    /// <summary>
    /// Header and tooltip are replaced after the helper builds the column, and width and minimum
    /// width are both fixed at 45.
    /// </summary>
    static public DataGridViewAutoFilterStringColumn AddColFileExtensionNoDot(DataGridView grid)
    {
        var column = grid.AddAutoFilterStringColumn(DocumentInfo.FileExtensionNoDotProperty, visible: true, readOnly: true);

        column.HeaderText = StringsBiz.ExtDot;
        column.ToolTipText = DocumentInfo.FileExtensionNoDotProperty.FriendlyName;
        column.MinimumWidth = 45;
        column.Width = 45;

        return column;
    }

    /// <summary>
    /// Binds FolderPath from DocumentRevisionInfo, not DocumentInfo. AddColumns does not call it.
    /// </summary>
    static public DataGridViewAutoFilterStringColumn AddColFolderPath(DataGridView grid)
    {
        var column = grid.AddAutoFilterStringColumn(DocumentRevisionInfo.FolderPathProperty, true, true);
        return column;
    }

    /// <summary>
    /// Chooses the column kind from the property type's data type. Multiline text and None are shown as
    /// text. Any other data type adds nothing and returns null.
    /// </summary>
    static public IDataGridViewAutoFilterColumn AddAutoFilterColumn(DataGridView grid, DocumentPropertyTypeEnum type, bool visible = false)
    {
        // The type's data type picks the column kind. For example, a Date type leads to a nullable
        // date column with short-date format, and a Decimal type leads to a double column.
        switch (type.GetDataType())
        {
            case DataTypeEnum.Bool:
                return AddAutoFilterCheckBoxColumn(grid, type, visible);
            case DataTypeEnum.Date:
                return AddAutoFilterNullableDateTimeColumn(grid, type, visible);
            case DataTypeEnum.Decimal:
                return AddAutoFilterDoubleColumn(grid, type, visible);
            case DataTypeEnum.Integer:
                return AddAutoFilterIntegerColumn(grid, type, visible);
            case DataTypeEnum.Text:
            case DataTypeEnum.MultilineText:
            case DataTypeEnum.None:
                return AddAutoFilterStringColumn(grid, type, visible);
        }

        return null;
    }
    /// <summary>
    /// Each typed helper below resolves the bound property from the property type, then sets the
    /// header to that type's display name. This overrides whatever header the grid helper set.
    /// </summary>
    static public DataGridViewAutoFilterCheckBoxColumn AddAutoFilterCheckBoxColumn(DataGridView grid, DocumentPropertyTypeEnum type, bool visible = false)
    {
        IPropertyInfo property = type.GetPropertyInfo();

        var column = grid.AddAutoFilterCheckBoxColumn(property, true, visible);

        column.HeaderText = DocumentPropertyTypeList.TryGetDisplayName(type);
        return column;
    }
    static public DataGridViewAutoFilterDoubleColumn AddAutoFilterDoubleColumn(DataGridView grid, DocumentPropertyTypeEnum type, bool visible = false)
    {
        IPropertyInfo property = type.GetPropertyInfo();

        var column = grid.AddAutoFilterDoubleColumn(property, true, visible);

        column.HeaderText = DocumentPropertyTypeList.TryGetDisplayName(type);

        // The format string is applied only when type info is found; otherwise the column keeps
        // the format the helper gave it. The integer helper below works the same way.
        DocumentPropertyTypeInfo info = DocumentPropertyTypeList.TryGetDocumentPropertyTypeInfo(type);
        if (info != null)
        {
            column.DefaultCellStyle.Format = info.FormatString;
        }

        return column;
    }
    static public DataGridViewAutoFilterIntegerColumn AddAutoFilterIntegerColumn(DataGridView grid, DocumentPropertyTypeEnum type, bool visible = false)
    {
        IPropertyInfo property = type.GetPropertyInfo();

        var column = grid.AddAutoFilterIntegerColumn(property, true, visible);

        column.HeaderText = DocumentPropertyTypeList.TryGetDisplayName(type);

        DocumentPropertyTypeInfo info = DocumentPropertyTypeList.TryGetDocumentPropertyTypeInfo(type);
        if (info != null)
        {
            column.DefaultCellStyle.Format = info.FormatString;
        }

        return column;
    }
    static public DataGridViewAutoFilterNullableDateTimeColumn AddAutoFilterNullableDateTimeColumn(DataGridView grid, DocumentPropertyTypeEnum type, bool visible = false)
    {
        // Binds through the property type's nullable date property rather than GetPropertyInfo,
        // and formats cells with the short date pattern "d".
        IPropertyInfo property = type.GetNullableDatePropertyInfo();

        var column = grid.AddAutoFilterNullableDateTimeColumn(property, true, visible, "d", null);

        column.HeaderText = DocumentPropertyTypeList.TryGetDisplayName(type);

        return column;
    }
    static public DataGridViewAutoFilterStringColumn AddAutoFilterStringColumn(DataGridView grid, DocumentPropertyTypeEnum type, bool visible = false)
    {
        IPropertyInfo property = type.GetPropertyInfo();

        var column = grid.AddAutoFilterStringColumn(property, true, visible);

        column.HeaderText = DocumentPropertyTypeList.TryGetDisplayName(type);

        return column;
    }

    #endregion
}
