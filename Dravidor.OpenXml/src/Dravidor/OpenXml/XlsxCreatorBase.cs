/*
 * Builds a one-sheet .xlsx package with the Open XML SDK and gives subclasses helpers for writing
 * cells, styles, tables and a drawn header block. The constructor creates the package and adds its
 * parts in a fixed order: workbook with sheet list, one worksheet, stylesheet, shared string
 * table, then theme. Each part is registered under a fixed relationship id. Cell, style and
 * table-definition helpers forward to extension methods on CurrentWorksheetPart. Page setup, the
 * header drawing and the table list go to the first worksheet. A subclass calls AddHeader and
 * AddTable to fill the sheet, then Create, which applies page setup before the base class runs.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Dravidor.Business;
using System;
using System.IO;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Dravidor.OpenXml
{
    /// <summary>
    /// Base for spreadsheet creators. Package hands Xlsx to the base class, so the base Create and
    /// whatever else it does with the package operate on this spreadsheet document.
    /// </summary>
    public class XlsxCreatorBase : OpenXmlPackageCreatorBase
    {
        /// <summary>
        /// Stored only here; Create reads it together with PageOrientation and applies both to the
        /// worksheet, so a subclass can change either any time before Create.
        /// </summary>
        protected PaperSizeEnum PaperSize { get; set; } = PaperSizeEnum.A4;
        protected Business.PageOrientationEnum PageOrientation { get; set; } = Business.PageOrientationEnum.Portrait;

        /// <summary>
        /// Relationship ids only need to be unique within the relationships of one source part.
        /// Because of that, the same "rId1" can name three links: workbook to worksheet, worksheet
        /// to drawings part, and drawings part to logo image. Each reference resolves against its
        /// own part: Sheet1.Id, the worksheet's Drawing element, and the logo blip's Embed.
        /// </summary>
        private const string ID_WORKSHEET_PART_1 = "rId1"; // Used for drawings too.
        private const string ID_THEME_PART_1 = "rId4";
        /// <summary>
        /// The stylesheet part is linked from the workbook part under this id, next to the
        /// worksheet (rId1) and the shared string table (rId6).
        /// </summary>
        private const string ID_WORKBOOK_STYLES_PART_1 = "rId5";
        private const string ID_SHARED_STRING_TABLE_PART = "rId6";
        /// <summary>
        /// 9525 equals 914400 English Metric Units per inch divided by 96 pixels per inch, the
        /// usual factor for turning screen pixels into drawing coordinates.
        /// </summary>
        public const int MTU_PER_PIXEL = 9525;

        /// <summary>
        /// Root package created in the constructor; every helper that writes cells or styles goes
        /// through extension methods on it.
        /// </summary>
        public SpreadsheetDocument Xlsx { get; protected set; }
        public WorkbookPart WorkbookPart { get; protected set; }
        public Workbook Workbook { get; protected set; }
        public Sheets Sheets { get; protected set; }
        /// <summary>
        /// The single sheet entry. Its Id must equal the relationship id of WorksheetPart, or the
        /// workbook cannot find its worksheet.
        /// </summary>
        public Sheet Sheet1 { get; protected set; }
        public SheetData SheetData1 { get; protected set; }
        public WorksheetPart WorksheetPart { get; protected set; }
        public Worksheet Worksheet { get; protected set; }
        /// <summary>
        /// Null until AddHeader runs; only AddHeader creates it.
        /// </summary>
        public DrawingsPart DrawingsPart { get; protected set; }
        /// <summary>
        /// Null until the first AddTable or AddTableParts call creates the element and appends it
        /// to Worksheet.
        /// </summary>
        public TableParts TableParts { get; protected set; }
        public SharedStringTablePart SharedStringTablePart { get; protected set; }

        /// <summary>
        /// Starts out equal to WorksheetPart. All cell, style and table-definition helpers write
        /// through this property. Header rows, the drawing and the TableParts list always go to the
        /// first worksheet, whatever this property points at.
        /// </summary>
        public WorksheetPart CurrentWorksheetPart { get; protected set; }

        /// <summary>
        /// The base class receives the path as passed in; the corrected path is stored in FilePath
        /// only after the extension check.
        /// </summary>
        public XlsxCreatorBase(string path) : base(path)
        {
            // If it is not the correct extension then change to .xlsx
            var ext = Path.GetExtension(path).ToLower();
            // Any other extension is replaced and a missing one is appended. For example,
            // "report.pdf" becomes "report.xlsx" and "report" becomes "report.xlsx". ToLower lets
            // ".XLSX" pass unchanged.
            if (ext != ".xlsx")
                path = Path.ChangeExtension(path, ".xlsx");

            FilePath = path;
            Xlsx = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook);

            // The order matters: AddWorkbookPart must run first, because the worksheet, styles and
            // shared string parts are all added as children of WorkbookPart.
            AddWorkbookPart();
            AddWorksheetPart();
            AddWorkbookStyles();
            AddSharedStringTablePart();

            // Part (document) of theme.
            ThemePart themePart1 = WorkbookPart.AddNewPart<ThemePart>(ID_THEME);
            // The theme part is linked from the workbook part like the other workbook-level parts.
            // Its id comes from ID_THEME rather than the ID_THEME_PART_1 constant declared above.
            AddThemePart(themePart1);

            LoadCompanyLogoData();
        }

        private void AddWorkbookPart()
        {
            // Creates the workbook part and its root Workbook element, then fills in the sheet
            // list that points at the worksheet part added next.
            WorkbookPart = Xlsx.AddWorkbookPart();
            Workbook = new Workbook();
            Workbook.AddNamespaceDeclarations();
            WorkbookPart.Workbook = Workbook;
            AddSheets();
        }

        /// <summary>
        /// A sheet (Worksheet access) what it holds and its visualization.
        /// </summary>
        private void AddSheets()
        {
            Sheets = new Sheets();

            // SheetId 1 is the workbook-level sheet number, while Id links to the worksheet part
            // through relationship rId1. AddWorksheetPart must register the part under that same
            // id.
            Sheet1 = new Sheet() { Name = "Sheet1", SheetId = (UInt32Value)1U, Id = ID_WORKSHEET_PART_1 };
            Sheets.Append(Sheet1);

            // BookViews is appended before Sheets because the SpreadsheetML workbook schema lists
            // bookViews ahead of sheets. Its single WorkbookView is view index 0, which the sheet
            // view refers to.
            Workbook.Append(new BookViews(
                   new WorkbookView()));
            Workbook.Append(Sheets);
        }

        private void AddWorksheetPart()
        {
            // Registers the worksheet under rId1, matching Sheet1.Id set in AddSheets.
            WorksheetPart = WorkbookPart.AddNewPart<WorksheetPart>(ID_WORKSHEET_PART_1);
            // Marking x14ac as ignorable lets readers that do not know that namespace skip its
            // attributes, such as the DyDescent values used on the sheet format and on rows.
            Worksheet = new Worksheet() { MCAttributes = new MarkupCompatibilityAttributes() { Ignorable = "x14ac" } };
            Worksheet.AddNamespaceDeclarations();

            SheetViews sheetViews = new SheetViews();
            // Gridlines are hidden, the sheet's tab is shown as selected, and WorkbookViewId 0
            // points at the one WorkbookView created in AddSheets.
            SheetView sheetView = new SheetView() { ShowGridLines = false, TabSelected = true, WorkbookViewId = (UInt32Value)0U };
            sheetViews.Append(sheetView);
            SheetFormatProperties sheetFormatProperties = new SheetFormatProperties() { DefaultRowHeight = 15D, DyDescent = 0.25D };
            SheetData1 = new SheetData();

            PageMargins pageMargins = new PageMargins()
            {
                Left = 0.7D,
                Right = 0.7D,
                Top = 0.75D,
                Bottom = 0.75D,
                Header = 0.3D,
                Footer = 0.3D
            };

            // Children are appended in schema order: dimension, sheetViews, sheetFormatPr,
            // sheetData, then pageMargins. AddHeader and AddTableParts later append drawing and
            // tableParts after pageMargins. The schema lists drawing before tableParts, so
            // AddHeader must run before the first AddTable. The dimension stays fixed at "A1"
            // however many cells are written.
            Worksheet.Append(new SheetDimension() { Reference = "A1" });
            Worksheet.Append(sheetViews);
            Worksheet.Append(sheetFormatProperties);
            Worksheet.Append(SheetData1);
            Worksheet.Append(pageMargins);
            WorksheetPart.Worksheet = Worksheet;

            // From here on, every cell helper writes into this worksheet unless a subclass
            // reassigns the property.
            CurrentWorksheetPart = WorksheetPart;
        }

        private void AddSharedStringTablePart()
        {
            // The table starts empty with both counters at zero. The SetSharedText helpers
            // delegate to Xlsx.SetSharedText, which works on the shared strings.
            SharedStringTablePart = WorkbookPart.AddNewPart<SharedStringTablePart>(ID_SHARED_STRING_TABLE_PART);
            SharedStringTablePart.SharedStringTable = new SharedStringTable()
            {
                Count = 0u,
                UniqueCount = 0u
            };
        }

        protected override OpenXmlPackage Package
        {
            get { return Xlsx; }
        }

        /// <summary>
        /// Page setup has to be written before base.Create, so that PaperSize and PageOrientation
        /// set after construction end up in the worksheet.
        /// </summary>
        public override void Create()
        {
            WorksheetPart.SetPageSetup(PaperSize, PageOrientation);
            base.Create();
        }

        protected void AddHeader()
        {
            // The drawings part hangs off the worksheet under rId1. The image part below hangs off
            // the drawings part, also under rId1, and the logo picture's blip Embed points at it
            // through that id.
            DrawingsPart = WorksheetPart.AddNewPart<DrawingsPart>(ID_WORKSHEET_PART_1);
            AddDrawingsPart(DrawingsPart);

            // The image part is added whether or not a logo file exists. AddCompanyLogo(ImagePart)
            // simply returns without feeding data when the file name is empty or the file is
            // missing.
            ImagePart imagePart = DrawingsPart.AddNewPart<ImagePart>(LogoImagePartType.GetContentType(), ID_WORKSHEET_PART_1);
            AddCompanyLogo(imagePart);

            // The company box sits on top of the project box (the project box's Y equals
            // TxtCompanyHeight), so the reserved row height is their combined height converted to
            // points. The logo sits beside the company box and adds nothing to the height.
            var rowHeight = ToPoints(TxtCompanyHeight + TxtProjectHeight);

            // Empty row to make space for drawings
            Row row2 = new Row() { RowIndex = 1u, Height = rowHeight, CustomHeight = true, DyDescent = 0.25D };
            SheetData1.Append(row2);

            // Links the worksheet to its drawings part through rId1, the id under which the
            // drawings part was added above.
            Drawing drawing = new Drawing() { Id = ID_WORKSHEET_PART_1 };
            Worksheet.Append(drawing);
        }

        /// <summary>
        /// Writes the in-memory Workbook element back to its part; this replaces the base save.
        /// </summary>
        public override void Save()
        {
            this.Workbook.Save();
        }

        /// <summary>
        /// Creates the tableParts element once and appends it to the first worksheet; later calls
        /// return the same instance. Count starts at 0 and is increased only by AddTable.
        /// </summary>
        protected TableParts AddTableParts()
        {
            if (TableParts == null)
            {
                TableParts = new TableParts() { Count = (UInt32Value)0U };
                Worksheet.Append(TableParts);
            }

            return TableParts;
        }

        /// <summary>
        /// Passing a null name makes the table take an automatic "Table" + number name.
        /// </summary>
        protected Table AddTable(int columnIndexFrom, int rowIndexFrom, int columnIndexTo, int rowIndexTo, bool setTotalsRowCount = true)
        {
            return AddTable(columnIndexFrom, rowIndexFrom, columnIndexTo, rowIndexTo, null, setTotalsRowCount);
        }

        /// <summary>
        /// Adds an Excel table over the given range of CurrentWorksheetPart, using the cells of
        /// rowIndexFrom as column headers. The tableParts list, the relationship and the table id
        /// are all numbered from TableParts.Count.
        /// </summary>
        protected Table AddTable(int columnIndexFrom, int rowIndexFrom, int columnIndexTo, int rowIndexTo, string name, bool setTotalsRowCount = true)
        {
            AddTableParts();
            // The count is raised before the name is built, so the first unnamed table becomes
            // "Table1" with Id 1, the second "Table2" with Id 2, and so on.
            TableParts.Count++;

            if (name == null)
                name = "Table" + TableParts.Count;
            else
                name = name.TrimAnyWhiteSpace();

            // The relationship id is built from the name, e.g. "rIdTable1". Two tables given the
            // same name in one worksheet would produce the same relationship id, so names must be
            // unique per sheet.
            var rId = "rId" + name;
            TablePart tablePart = new TablePart() { Id = rId };
            TableParts.Append(tablePart);

            // The definition part is added under CurrentWorksheetPart. The TablePart entry that
            // references it was appended to the first worksheet's TableParts, so the two line up
            // only while CurrentWorksheetPart is that worksheet.
            var tablePart2 = CurrentWorksheetPart.AddNewPart<TableDefinitionPart>(rId);
            string reference = ToCellReference(columnIndexFrom, rowIndexFrom, columnIndexTo, rowIndexTo);
            Table table = new Table()
            {
                Id = TableParts.Count,
                Name = name,
                DisplayName = name,
                Reference = reference
            };

            // With TotalsRowCount 1, the last row of the range is the totals row. The range passed
            // in therefore has to include that row, and the AutoFilter below covers it as well.
            if(setTotalsRowCount)
                table.TotalsRowCount = 1U;

            AutoFilter autoFilter = new AutoFilter() { Reference = reference };

            TableColumns tableColumns = new TableColumns() { Count = 0U };
            // One table column per sheet column from columnIndexFrom to columnIndexTo inclusive;
            // Count is raised in step. A table over columns 3 to 5 gets three columns with ids 3,
            // 4 and 5.
            for (int i = columnIndexFrom; i <= columnIndexTo; i++)
            {
                // The header cell must already hold a CellValue. GetCell creates a missing cell
                // without a value, so CellValue would be null and reading Text throws a
                // NullReferenceException.
                var cell = GetCell(i, rowIndexFrom);
                TableColumn tableColumn = new TableColumn()
                {
                    Id = (uint)i,
                    Name = cell.CellValue.Text
                };
                tableColumns.Append(tableColumn);
                tableColumns.Count++;
            }

            // Uses the same style name the stylesheet declares as DefaultTableStyle, with row
            // stripes only.
            TableStyleInfo tableStyleInfo = new TableStyleInfo()
            {
                Name = "TableStyleLight1",
                ShowFirstColumn = false,
                ShowLastColumn = false,
                ShowRowStripes = true,
                ShowColumnStripes = false
            };

            table.AutoFilter = autoFilter;
            table.TableColumns = tableColumns;
            table.TableStyleInfo = tableStyleInfo;

            tablePart2.Table = table;

            return table;
        }

        /// <summary>
        /// Builds the workbook's base stylesheet. Font 0 is the regular font and font 1 is the bold
        /// one. Fill 0 is none and fill 1 is gray125, the pair SpreadsheetML reserves at the start
        /// of the fill list. Cell format 0 is the default and cell format 1 switches to font 1 for
        /// header cells.
        /// </summary>
        private void AddWorkbookStyles()
        {
            var stylesPart = WorkbookPart.AddNewPart<WorkbookStylesPart>(ID_WORKBOOK_STYLES_PART_1);

            // Same ignorable x14ac declaration as the worksheet, plus the prefixes it needs.
            Stylesheet stylesheet = new Stylesheet() { MCAttributes = new MarkupCompatibilityAttributes() { Ignorable = "x14ac" } };
            stylesheet.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            stylesheet.AddNamespaceDeclaration("x14ac", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac");

            Fonts fonts = new Fonts() { Count = (UInt32Value)1U, KnownFonts = true };

            Font font = new Font() { FontSize = new FontSize() { Val = 11D } };
            Color color = new Color() { Theme = (UInt32Value)1U };
            FontName fontName = new FontName() { Val = "Calibri" };
            FontFamilyNumbering fontFamilyNumbering = new FontFamilyNumbering() { Val = 2 };
            FontScheme fontScheme = new FontScheme() { Val = FontSchemeValues.Minor };
            font.Color = color;
            font.FontName = fontName;
            font.FontFamilyNumbering = fontFamilyNumbering;
            font.FontScheme = fontScheme;

            // Second font at index 1, identical to the first apart from Bold; only cellFormat3
            // refers to it.
            Font font2 = new Font() { Bold = new Bold() };
            font2.FontSize = new FontSize() { Val = 11D };
            Color color2 = new Color() { Theme = (UInt32Value)1U };
            FontName fontName2 = new FontName() { Val = "Calibri" };
            FontFamilyNumbering fontFamilyNumbering2 = new FontFamilyNumbering() { Val = 2 };
            FontScheme fontScheme2 = new FontScheme() { Val = FontSchemeValues.Minor };
            font2.Color = color2;
            font2.FontName = fontName2;
            font2.FontFamilyNumbering = fontFamilyNumbering2;
            font2.FontScheme = fontScheme2;

            fonts.Append(font);
            fonts.Append(font2);

            Fills fills = new Fills() { Count = (UInt32Value)2U };
            fills.Append(new Fill(new PatternFill() { PatternType = PatternValues.None }));
            fills.Append(new Fill(new PatternFill() { PatternType = PatternValues.Gray125 }));

            Borders borders = new Borders() { Count = (UInt32Value)1U };
            var border = new Border()
            {
                LeftBorder = new LeftBorder(),
                RightBorder = new RightBorder(),
                TopBorder = new TopBorder(),
                BottomBorder = new BottomBorder(),
                DiagonalBorder = new DiagonalBorder()
            };
            borders.Append(border);

            // The single master format at index 0. Every cell format below points back to it
            // through FormatId 0.
            CellStyleFormats cellStyleFormats = new CellStyleFormats() { Count = (UInt32Value)1U };
            CellFormat cellFormat = new CellFormat()
            {
                NumberFormatId = (UInt32Value)0U,
                FontId = (UInt32Value)0U,
                FillId = (UInt32Value)0U,
                BorderId = (UInt32Value)0U
            };
            cellStyleFormats.Append(cellFormat);

            CellFormats cellFormats = new CellFormats() { Count = (UInt32Value)2U };
            CellFormat cellFormat2 = new CellFormat()
            {
                NumberFormatId = (UInt32Value)0U,
                FontId = (UInt32Value)0U,
                FillId = (UInt32Value)0U,
                BorderId = (UInt32Value)0U,
                FormatId = (UInt32Value)0U
            };

            // Header
            CellFormat cellFormat3 = new CellFormat()
            {
                NumberFormatId = (UInt32Value)0U,
                FontId = (UInt32Value)1U,
                FillId = (UInt32Value)0U,
                BorderId = (UInt32Value)0U,
                FormatId = (UInt32Value)0U,
                ApplyFont = true
            };

            cellFormats.Append(cellFormat2);
            cellFormats.Append(cellFormat3);

            CellStyles cellStyles = new CellStyles() { Count = (UInt32Value)1U };
            // The built-in Normal style (BuiltinId 0) bound to master format 0.
            CellStyle cellStyle = new CellStyle() { Name = "Normal", FormatId = (UInt32Value)0U, BuiltinId = (UInt32Value)0U };
            cellStyles.Append(cellStyle);
            DifferentialFormats differentialFormats = new DifferentialFormats() { Count = (UInt32Value)0U };
            // The default table style matches the name AddTable writes into each TableStyleInfo.
            TableStyles tableStyles = new TableStyles() { Count = (UInt32Value)0U, DefaultTableStyle = "TableStyleLight1", DefaultPivotStyle = "PivotStyleLight16" };

            StylesheetExtensionList stylesheetExtensionList = new StylesheetExtensionList();
            // Stylesheet extension in the x14 namespace that carries only the default slicer
            // style.
            StylesheetExtension stylesheetExtension2 = new StylesheetExtension() { Uri = "{EB79DEF2-80B8-43e5-95BD-54CBDDF9020C}" };
            stylesheetExtension2.AddNamespaceDeclaration("x14", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main");
            DocumentFormat.OpenXml.Office2010.Excel.SlicerStyles slicerStyles1 = new DocumentFormat.OpenXml.Office2010.Excel.SlicerStyles() { DefaultSlicerStyle = "SlicerStyleLight1" };

            stylesheetExtension2.Append(slicerStyles1);
            stylesheetExtensionList.Append(stylesheetExtension2);

            // Appended in the order the stylesheet schema expects: fonts, fills, borders,
            // cellStyleXfs, cellXfs, cellStyles, dxfs, tableStyles, extLst.
            stylesheet.Append(fonts);
            stylesheet.Append(fills);
            stylesheet.Append(borders);
            stylesheet.Append(cellStyleFormats);
            stylesheet.Append(cellFormats);
            stylesheet.Append(cellStyles);
            stylesheet.Append(differentialFormats);
            stylesheet.Append(tableStyles);
            stylesheet.Append(stylesheetExtensionList);

            stylesPart.Stylesheet = stylesheet;
        }

        protected static string ToColumnName(int columnIndex)
        {
            return XlsxExtensions.ToColumnName(columnIndex);
        }

        public static string ToCellReference(int columnIndexFrom, int rowIndexFrom, int columnIndexTo, int rowIndexTo)
        {
            return XlsxExtensions.ToCellReference(columnIndexFrom, rowIndexFrom, columnIndexTo, rowIndexTo);
        }

        /// <summary>
        /// Writes through the package's shared string table rather than inline text, in the current
        /// worksheet.
        /// </summary>
        protected Cell SetSharedText(int columnIndex, int rowIndex, string sharedText)
        {
            return Xlsx.SetSharedText(CurrentWorksheetPart, columnIndex, rowIndex, sharedText);
        }

        protected Cell SetSharedText(int columnIndex, int rowIndex, string sharedText, HorizontalAlignmentValues horizontalAlignment)
        {
            return Xlsx.SetSharedText(CurrentWorksheetPart, columnIndex, rowIndex, sharedText, horizontalAlignment);
        }

        /// <summary>
        /// Each SetText overload takes the column either as an index or as a column name string. It
        /// forwards its formatting options unchanged, in the same order, to Xlsx.SetText for
        /// CurrentWorksheetPart and returns the cell that helper returns.
        /// </summary>
        public Cell SetText(int column, int row, string inlineText)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText);
        }

        public Cell SetText(string column, int row, string inlineText)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText);
        }

        public Cell SetText(int column, int row, string inlineText, bool wrapText)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, wrapText);
        }

        public Cell SetText(string column, int row, string inlineText, bool wrapText)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, wrapText);
        }

        public Cell SetText(int column, int row, string inlineText, uint textRotation)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, textRotation);
        }

        public Cell SetText(string column, int row, string inlineText, uint textRotation)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, textRotation);
        }

        public Cell SetText(int column, int row, string inlineText, bool wrapText, uint textRotation)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, wrapText, textRotation);
        }

        public Cell SetText(string column, int row, string inlineText, bool wrapText, uint textRotation)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, wrapText, textRotation);
        }

        public Cell SetText(int column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, horizontalAlignment);
        }

        public Cell SetText(string column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, horizontalAlignment);
        }

        public Cell SetText(int column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment, bool wrapText)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, horizontalAlignment, wrapText);
        }

        public Cell SetText(string column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment, bool wrapText)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, horizontalAlignment, wrapText);
        }

        public Cell SetText(int column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment, uint textRotation)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, horizontalAlignment, textRotation);
        }

        public Cell SetText(string column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment, uint textRotation)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, horizontalAlignment, textRotation);
        }

        public Cell SetText(int column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment, bool wrapText, uint textRotation)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, horizontalAlignment, wrapText, textRotation);
        }

        public Cell SetText(string column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment, bool wrapText, uint textRotation)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, horizontalAlignment, wrapText, textRotation);
        }

        /// <summary>
        /// Here the caller passes a whole SpreadsheetStyle instead of separate alignment, wrap and
        /// rotation values.
        /// </summary>
        public Cell SetText(int column, int row, string inlineText, SpreadsheetStyle style)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, style);
        }

        public Cell SetText(string column, int row, string inlineText, SpreadsheetStyle style)
        {
            return Xlsx.SetText(CurrentWorksheetPart, column, row, inlineText, style);
        }

        /// <summary>
        /// A backslash in header text marks a line break. For example, "Unit\Price" becomes "Unit"
        /// newline "Price" with wrapping turned on, so the cell shows two lines. Text without a
        /// backslash is written unchanged with wrapping off.
        /// </summary>
        protected Cell SetHeader(int columnIndex, int rowIndex, string text, HorizontalAlignmentValues horizontalAlignment)
        {
            Boolean wrapText = text.Contains("\\");
            if (wrapText)
                text = text.Replace("\\", "\n");//Convert \ to next line

            return Xlsx.SetText(CurrentWorksheetPart, columnIndex, rowIndex, text, horizontalAlignment, wrapText);
        }

        /// <summary>
        /// The number is taken as object and handed to Xlsx.SetNumber, which decides how to write
        /// it.
        /// </summary>
        protected Cell SetNumber(int columnIndex, int rowIndex, object number)
        {
            return Xlsx.SetNumber(CurrentWorksheetPart, columnIndex, rowIndex, number);
        }

        protected Cell SetNumber(int columnIndex, int rowIndex, object number, HorizontalAlignmentValues horizontalAlignment)
        {
            return Xlsx.SetNumber(CurrentWorksheetPart, columnIndex, rowIndex, number, horizontalAlignment);
        }

        /// <summary>
        /// The date is nullable and passed through as is. The alignment defaults to General when
        /// the caller does not give one.
        /// </summary>
        protected Cell SetDate(int columnIndex, int rowIndex, DateTime? date, HorizontalAlignmentValues horizontalAlignment = HorizontalAlignmentValues.General)
        {
            return Xlsx.SetDate(CurrentWorksheetPart, columnIndex, rowIndex, date, horizontalAlignment);
        }
        /// <summary>
        /// Gets a cell in a worksheet at the specified column/row index.
        /// If a row at the specified index does not exist, then one is created.
        /// If a cell at the specified column index within the row does not exist, then one is created.
        /// </summary>
        protected Cell GetCell(int columnIndex, int rowIndex)
        {
            return CurrentWorksheetPart.GetCell(columnIndex, rowIndex);
        }

        protected Cell GetCell(string columnIndex, int rowIndex)
        {
            return CurrentWorksheetPart.GetCell(columnIndex, rowIndex);
        }

        /// <summary>
        /// The style helpers delegate to Xlsx. The position-based ones read from
        /// CurrentWorksheetPart, and SetStyle returns the uint the extension produces for the given
        /// cell.
        /// </summary>
        protected SpreadsheetStyle GetDefaultStyle()
        {
            return Xlsx.GetDefaultStyle();
        }

        protected SpreadsheetStyle GetStyle(int columnIndex, int rowIndex)
        {
            return Xlsx.GetStyle(CurrentWorksheetPart, columnIndex, rowIndex);
        }

        protected SpreadsheetStyle GetStyleWithDefault(int columnIndex, int rowIndex)
        {
            return Xlsx.GetStyleWithDefault(CurrentWorksheetPart, columnIndex, rowIndex);
        }

        protected uint SetStyle(Cell cell, SpreadsheetStyle style)
        {
            return Xlsx.SetStyle(cell, style);
        }

        /// <summary>
        /// Anchors are added in drawing order: logo (only when LogoExists), company box, then
        /// project box. Their non-visual ids are 0, 1 and 2 and must stay distinct within the
        /// drawing.
        /// </summary>
        private void AddDrawingsPart(DrawingsPart part)
        {
            WorksheetDrawing worksheetDrawing = new WorksheetDrawing();
            worksheetDrawing.AddNamespaceDeclarations();
            AddCompanyLogo(worksheetDrawing);
            AddCompanyData(worksheetDrawing);
            AddProjectData(worksheetDrawing);
            part.WorksheetDrawing = worksheetDrawing;
        }

        private void AddCompanyLogo(WorksheetDrawing worksheetDrawing)
        {
            // Without a logo, nothing is appended, and the drawing holds only the two text boxes.
            if (!LogoExists)
            {
                //An image is not attached
            }
            else
            {
                // The picture is pinned at the top-left corner with an absolute position and
                // extent in EMU. Transform2D repeats the same offset and size, so the anchor and
                // the shape agree.
                Position position = new Position()
                {
                    X = 0,
                    Y = 0
                };
                Extent extent = new Extent()
                {
                    Cx = LogoWidthEmu,
                    Cy = LogoHeightEmu
                };
                AbsoluteAnchor absoluteAnchor = new AbsoluteAnchor()
                {
                    Position = position,
                    Extent = extent
                };

                DocumentFormat.OpenXml.Drawing.Spreadsheet.Picture picture = new DocumentFormat.OpenXml.Drawing.Spreadsheet.Picture();

                // NoChangeAspect keeps the logo's width-to-height ratio fixed when a user resizes
                // it in the spreadsheet.
                DocumentFormat.OpenXml.Drawing.PictureLocks picturelocks = new DocumentFormat.OpenXml.Drawing.PictureLocks() { NoChangeAspect = (DocumentFormat.OpenXml.BooleanValue)true };
                NonVisualDrawingProperties nonVisualDrawingProperties = new NonVisualDrawingProperties()
                {
                    Id = (UInt32Value)0U,
                    Name = COMPANY_LOGO
                };

                NonVisualPictureProperties nonVisualPictureProperties = new NonVisualPictureProperties(nonVisualDrawingProperties, new NonVisualPictureDrawingProperties(picturelocks));

                DocumentFormat.OpenXml.Office2010.Drawing.UseLocalDpi useLocalDpi = new DocumentFormat.OpenXml.Office2010.Drawing.UseLocalDpi() { Val = false };
                useLocalDpi.AddNamespaceDeclaration("a14", "http://schemas.microsoft.com/office/drawing/2010/main");
                DocumentFormat.OpenXml.Drawing.BlipExtension blipExtension = new DocumentFormat.OpenXml.Drawing.BlipExtension() { Uri = "{28A0092B-C50C-407E-A947-70E740481C1C}" };
                blipExtension.Append(useLocalDpi);
                // Embed "rId1" resolves against the drawings part's relationships to the ImagePart
                // that AddHeader adds under that id. The Stretch with FillRectangle makes the
                // image fill the whole frame.
                DocumentFormat.OpenXml.Drawing.Blip blip = new DocumentFormat.OpenXml.Drawing.Blip(new DocumentFormat.OpenXml.Drawing.BlipExtensionList(blipExtension)) { Embed = ID_WORKSHEET_PART_1 };
                blip.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                BlipFill blipFill = new BlipFill(blip, new DocumentFormat.OpenXml.Drawing.Stretch(new DocumentFormat.OpenXml.Drawing.FillRectangle()));

                DocumentFormat.OpenXml.Drawing.Transform2D transform2D = new DocumentFormat.OpenXml.Drawing.Transform2D(new DocumentFormat.OpenXml.Drawing.Offset() { X = 0L, Y = 0L }, new DocumentFormat.OpenXml.Drawing.Extents() { Cx = LogoWidthEmu, Cy = LogoHeightEmu });
                ShapeProperties shapeProperties = new ShapeProperties(new DocumentFormat.OpenXml.Drawing.PresetGeometry(new DocumentFormat.OpenXml.Drawing.AdjustValueList()) { Preset = DocumentFormat.OpenXml.Drawing.ShapeTypeValues.Rectangle });
                shapeProperties.Transform2D = transform2D;
                shapeProperties.Append(new DocumentFormat.OpenXml.Drawing.SolidFill(new DocumentFormat.OpenXml.Drawing.SchemeColor() { Val = DocumentFormat.OpenXml.Drawing.SchemeColorValues.Light1 }));

                picture.Append(nonVisualPictureProperties);
                picture.Append(blipFill);
                picture.Append(shapeProperties);

                absoluteAnchor.Append(picture);
                absoluteAnchor.Append(new ClientData());

                worksheetDrawing.Append(absoluteAnchor);
            }
        }

        /// <summary>
        /// The company text box starts at the right edge of the logo (X = LogoWidthEmu) at the top
        /// of the sheet, with the fixed TxtCompanyWidth and the overridable TxtCompanyHeight.
        /// </summary>
        private void AddCompanyData(WorksheetDrawing worksheetDrawing)
        {
            AbsoluteAnchor absoluteAnchor = new AbsoluteAnchor();

            Position position = new Position()
            {
                X = LogoWidthEmu,
                Y = 0L
            };

            Extent extent = new Extent()
            {
                Cx = TxtCompanyWidth,
                Cy = TxtCompanyHeight
            };

            absoluteAnchor.Position = position;
            absoluteAnchor.Extent = extent;

            var shape1 = new Shape();

            NonVisualShapeProperties nonVisualShapeProperties1 = new NonVisualShapeProperties();
            NonVisualDrawingProperties nonVisualDrawingProperties1 = new NonVisualDrawingProperties() { Id = (UInt32Value)1U, Name = "txtCompany" };

            nonVisualShapeProperties1.Append(nonVisualDrawingProperties1);
            NonVisualShapeDrawingProperties nonVisualShapeDrawingProperties1 = new NonVisualShapeDrawingProperties() { TextBox = true };
            nonVisualShapeProperties1.Append(nonVisualShapeDrawingProperties1);

            DocumentFormat.OpenXml.Drawing.Transform2D transform2D = new DocumentFormat.OpenXml.Drawing.Transform2D(new DocumentFormat.OpenXml.Drawing.Offset() { X = LogoWidthEmu, Y = 0L }, new DocumentFormat.OpenXml.Drawing.Extents() { Cx = TxtCompanyWidth, Cy = TxtCompanyHeight });
            ShapeProperties shapeProperties = new ShapeProperties(new DocumentFormat.OpenXml.Drawing.PresetGeometry(new DocumentFormat.OpenXml.Drawing.AdjustValueList()) { Preset = DocumentFormat.OpenXml.Drawing.ShapeTypeValues.Rectangle });
            shapeProperties.Transform2D = transform2D;
            shapeProperties.Append(new DocumentFormat.OpenXml.Drawing.SolidFill(new DocumentFormat.OpenXml.Drawing.SchemeColor() { Val = DocumentFormat.OpenXml.Drawing.SchemeColorValues.Light1 }));

            shape1.Append(nonVisualShapeProperties1);
            shape1.Append(shapeProperties);

            // Overflowing text is clipped in both directions rather than growing the box. Zero top
            // and bottom insets give the lines the full box height.
            DocumentFormat.OpenXml.Drawing.BodyProperties textBodyProperties = new DocumentFormat.OpenXml.Drawing.BodyProperties()
            {
                VerticalOverflow = DocumentFormat.OpenXml.Drawing.TextVerticalOverflowValues.Clip,
                HorizontalOverflow = DocumentFormat.OpenXml.Drawing.TextHorizontalOverflowValues.Clip,
                Wrap = DocumentFormat.OpenXml.Drawing.TextWrappingValues.Square,
                TopInset = 0,
                BottomInset = 0,
                RightToLeftColumns = false,
                Anchor = DocumentFormat.OpenXml.Drawing.TextAnchoringTypeValues.Top
            };

            var txtBody = new TextBody();
            txtBody.Append(textBodyProperties);
            txtBody.Append(new DocumentFormat.OpenXml.Drawing.ListStyle());

            var paragraph = new DocumentFormat.OpenXml.Drawing.Paragraph();
            // The company name is always the first paragraph. Address, phone and fax, and email
            // and website lines follow, each only when its one-line text is not the empty string.
            paragraph.AddNewRunText(GetCompanyName(), true, 8);
            txtBody.Append(paragraph);

            var address = GetAddressOneLine();
            if (address != String.Empty)
            {
                var paragraph2 = new DocumentFormat.OpenXml.Drawing.Paragraph();
                paragraph2.AddNewRunText(address, 8);
                txtBody.Append(paragraph2);
            }

            var phoneAndFax = GetPhoneAndFaxOneLine();
            if (phoneAndFax != String.Empty)
            {
                var paragraph3 = new DocumentFormat.OpenXml.Drawing.Paragraph();
                paragraph3.AddNewRunText(phoneAndFax, 8);
                txtBody.Append(paragraph3);
            }

            var emailWebsite = GetEmailWebsiteOneLine();
            if (emailWebsite != String.Empty)
            {
                var paragraph4 = new DocumentFormat.OpenXml.Drawing.Paragraph();
                paragraph4.AddNewRunText(emailWebsite, 8);
                txtBody.Append(paragraph4);
            }

            shape1.Append(txtBody);

            absoluteAnchor.Append(shape1);
            absoluteAnchor.Append(new ClientData());

            worksheetDrawing.Append(absoluteAnchor);
        }

        /// <summary>
        /// The project box sits directly under the company box (Y = TxtCompanyHeight) at the left
        /// edge. Its width, LogoWidthEmu + TxtCompanyWidth, spans the logo and company box
        /// together.
        /// </summary>
        private void AddProjectData(WorksheetDrawing worksheetDrawing)
        {
            AbsoluteAnchor absoluteAnchor = new AbsoluteAnchor();

            Position position = new Position()
            {
                X = 0,
                Y = TxtCompanyHeight
            };

            Extent extent = new Extent()
            {
                Cx = TxtProjectWidth,
                Cy = TxtProjectHeight
            };

            absoluteAnchor.Position = position;
            absoluteAnchor.Extent = extent;

            var shape1 = new Shape();

            NonVisualShapeProperties nonVisualShapeProperties1 = new NonVisualShapeProperties();
            NonVisualDrawingProperties nonVisualDrawingProperties1 = new NonVisualDrawingProperties() { Id = (UInt32Value)2U, Name = "txtProject" };

            nonVisualShapeProperties1.Append(nonVisualDrawingProperties1);
            NonVisualShapeDrawingProperties nonVisualShapeDrawingProperties1 = new NonVisualShapeDrawingProperties() { TextBox = true };
            nonVisualShapeProperties1.Append(nonVisualShapeDrawingProperties1);

            DocumentFormat.OpenXml.Drawing.Transform2D transform2D = new DocumentFormat.OpenXml.Drawing.Transform2D(new DocumentFormat.OpenXml.Drawing.Offset() { X = 0, Y = TxtCompanyHeight }, new DocumentFormat.OpenXml.Drawing.Extents() { Cx = TxtProjectWidth, Cy = TxtProjectHeight });
            ShapeProperties shapeProperties = new ShapeProperties(new DocumentFormat.OpenXml.Drawing.PresetGeometry(new DocumentFormat.OpenXml.Drawing.AdjustValueList()) { Preset = DocumentFormat.OpenXml.Drawing.ShapeTypeValues.Rectangle });
            shapeProperties.Transform2D = transform2D;
            shapeProperties.Append(new DocumentFormat.OpenXml.Drawing.SolidFill(new DocumentFormat.OpenXml.Drawing.SchemeColor() { Val = DocumentFormat.OpenXml.Drawing.SchemeColorValues.Light1 }));

            DocumentFormat.OpenXml.Drawing.Spreadsheet.ShapeStyle shapeStyle = new DocumentFormat.OpenXml.Drawing.Spreadsheet.ShapeStyle(new DocumentFormat.OpenXml.Drawing.LineReference(new DocumentFormat.OpenXml.Drawing.RgbColorModelPercentage() { RedPortion = 0, GreenPortion = 0, BluePortion = 0 }) { Index = (UInt32Value)0U }, new DocumentFormat.OpenXml.Drawing.FillReference(new DocumentFormat.OpenXml.Drawing.RgbColorModelPercentage() { RedPortion = 0, GreenPortion = 0, BluePortion = 0 }) { Index = (UInt32Value)0U }, new DocumentFormat.OpenXml.Drawing.EffectReference(new DocumentFormat.OpenXml.Drawing.RgbColorModelPercentage() { RedPortion = 0, GreenPortion = 0, BluePortion = 0 }) { Index = (UInt32Value)0U }, new DocumentFormat.OpenXml.Drawing.FontReference(new DocumentFormat.OpenXml.Drawing.SchemeColor() { Val = DocumentFormat.OpenXml.Drawing.SchemeColorValues.Dark1 }) { Index = DocumentFormat.OpenXml.Drawing.FontCollectionIndexValues.Minor });

            var txtBody = new TextBody();
            
            DocumentFormat.OpenXml.Drawing.BodyProperties textBodyProperties = new DocumentFormat.OpenXml.Drawing.BodyProperties()
            {
                VerticalOverflow = DocumentFormat.OpenXml.Drawing.TextVerticalOverflowValues.Clip,
                HorizontalOverflow = DocumentFormat.OpenXml.Drawing.TextHorizontalOverflowValues.Clip,
                Wrap = DocumentFormat.OpenXml.Drawing.TextWrappingValues.Square,
                RightToLeftColumns = false,
                Anchor = DocumentFormat.OpenXml.Drawing.TextAnchoringTypeValues.Top
            };
            txtBody.Append(textBodyProperties);
            txtBody.Append(new DocumentFormat.OpenXml.Drawing.ListStyle());

            DocumentFormat.OpenXml.Drawing.Paragraph paragraph = new DocumentFormat.OpenXml.Drawing.Paragraph();
            DocumentFormat.OpenXml.Drawing.Run run = new DocumentFormat.OpenXml.Drawing.Run();
            // The title run gets its own properties with 24 passed to SetProperties, plus the
            // colour set on the next line, before the Title text is added.
            DocumentFormat.OpenXml.Drawing.RunProperties runProperties = run.SetProperties(24);

            runProperties.SetColourText2Darker25Percent();

            run.Append(Title);
            paragraph.Append(run);
            txtBody.Append(paragraph);

            // Project, area and client lines are each added only when their value is present. Each
            // pairs a label run with a tab and the value, so the values line up at a tab stop.
            string projectName = GetProjectName();
            if (!String.IsNullOrEmpty(projectName))
            {
                var paragraph2 = new DocumentFormat.OpenXml.Drawing.Paragraph();
                paragraph2.AddNewRunText(StringsBiz.Project, false, true, 11);
                paragraph2.AddNewRunText("\t" + projectName, true, false, 11);
                txtBody.Append(paragraph2);
            }

            string area = GetArea();
            if (!String.IsNullOrEmpty(area))
            {
                var paragraph3 = new DocumentFormat.OpenXml.Drawing.Paragraph();
                paragraph3.AddNewRunText(StringsBiz.Area, false, true, 11);
                paragraph3.AddNewRunText("\t" + area, true, false, 11);
                txtBody.Append(paragraph3);
            }

            var clientName = GetClientName();
            if(clientName != String.Empty)
            {
                var paragraph5 = new DocumentFormat.OpenXml.Drawing.Paragraph();
                paragraph5.AddNewRunText(StringsBiz.Client, false, true, 11);
                paragraph5.AddNewRunText("\t" + clientName, false, false, 11);
                txtBody.Append(paragraph5);
            }

            // The date line is always present. It uses the current local time in the "f" format:
            // full date with short time, in the current culture.
            var paragraph6 = new DocumentFormat.OpenXml.Drawing.Paragraph();
            paragraph6.AddNewRunText(StringsBiz.Date, false, true, 11);
            paragraph6.AddNewRunText("\t" + DateTime.Now.ToString("f"), false, false, 11);
            txtBody.Append(paragraph6);

            shape1.Append(nonVisualShapeProperties1);
            shape1.Append(shapeProperties);
            shape1.Append(shapeStyle);
            shape1.Append(txtBody);

            absoluteAnchor.Append(shape1);
            absoluteAnchor.Append(new ClientData());

            worksheetDrawing.Append(absoluteAnchor);
        }

        /// <summary>
        /// Fixed width of 170 units, converted by ToEmu. TxtProjectWidth adds it to the logo width.
        /// </summary>
        protected long TxtCompanyWidth
        {
            get
            {
                return ToEmu(170);
            }
        }

        protected virtual long TxtCompanyHeight
        {
            get
            {
                return ToEmu(15);
            }
        }

        protected long TxtProjectWidth
        {
            get
            {
                return LogoWidthEmu + TxtCompanyWidth;
            }
        }
        
        /// <summary>
        /// Base size 14 plus 8 for each of project name, area and client that is present. With all
        /// three present: 14 + 8 + 8 + 8 = 38, so ToEmu(38); with none: ToEmu(14). AddHeader reads
        /// this height to size row 1, so an override changes both the box and the reserved row.
        /// </summary>
        protected virtual long TxtProjectHeight
        {
            get
            {
                var numberOfLines = 14;
                if (!string.IsNullOrEmpty(GetProjectName())) numberOfLines += 8;
                if (!string.IsNullOrEmpty(GetArea())) numberOfLines += 8;
                if (!string.IsNullOrEmpty(GetClientName())) numberOfLines += 8;

                return ToEmu(numberOfLines);
            }
        }

        /// <summary>
        /// Fills the image part AddHeader created with the bytes of the logo file. An empty name or
        /// a missing file returns at once and leaves the part without data.
        /// </summary>
        protected void AddCompanyLogo(ImagePart imagePart)
        {
            var logoFileName = GetCompanyLogoFileName();

            if (string.IsNullOrEmpty(logoFileName)) return;
            if(!File.Exists(logoFileName)) return;

            // The file is opened read-only, and the using block closes the stream once FeedData
            // has copied its contents into the part.
            using (FileStream fileStream = new FileStream(logoFileName, FileMode.Open, FileAccess.Read))
            {
                imagePart.FeedData(fileStream);
            }
        }
    }
}
