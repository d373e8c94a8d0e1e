/*
 * Builds the body of a Word advice document for an outgoing issue with Open XML. It adds a project
 * table with subject and memo rows, a recipients table, and one table per transmittal. Subclasses
 * call these helpers from their Create override. The issue and template are given at construction
 * and read throughout: PageOrientation tolerates a null template, but AddTransmittalTable reads
 * Template without a check. In the transmittal table, each header column added under a condition
 * is matched by a data cell added under the same condition in the same order, so every row lines
 * up with the grid.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using Dravidor.Business;
using System;
using System.Linq;
using Dravidor.Cooperative.Business;
using static RalnoVel.TelriRex.Business.StringsCtb;

namespace RalnoVel.TelriRex.Business
{
    internal abstract class AdviceCreatorBase : DocxCreatorBase
    {
        /// <summary>
        /// Point size used for every header and data cell in the recipient and transmittal tables.
        /// </summary>
        protected const int TABLE_FONT_SIZE_IN_POINTS = 8;

        public AdviceCreatorBase(OutIssue issue, string path, OutIssueAdviceTemplate template)
            : base(path)
        {
            Issue = issue;
            Template = template;
        }

        #region Properties

        public OutIssue Issue { get; private set; }

        public OutIssueAdviceTemplate Template { get; private set; } 
        #endregion

        #region PageOrientation

        /// <summary>
        /// Landscape only when the template says Landscape, any other template value gives
        /// Portrait, and with no template the base class decides.
        /// </summary>
        protected override PageOrientationValues PageOrientation
        {
            get
            {
                if (Template != null)
                    return Template.PageOrientation == PageOrientationEnum.Landscape ? PageOrientationValues.Landscape : PageOrientationValues.Portrait;
                else
                    return base.PageOrientation;
            }
        } 
        #endregion


        #region Project table
        protected override IProjectConfig Project { get { return Issue.Project; } }

        /// <summary>
        /// Extends the base project table, dated with the issue date, with two label and value rows
        /// for Subject and Memo, using the same two column widths as the base rows.
        /// </summary>
        protected void AddProjectTable()
        {
            Table table = base.AddProjectTable(Issue.Date);

            TableRow row = table.AddNewRow();
            row.AddNewCellNoSpacing(StringsBiz.Subject, false, true, Column0PercentWidth);
            row.AddNewCellNoSpacing(Issue.Subject, Column1PercentWidth);

            row = table.AddNewRow();
            row.AddNewCellNoSpacing(StringsBiz.Memo, false, true, Column0PercentWidth);
            row.AddNewCellNoSpacing(Issue.AdviceMemo, Column1PercentWidth);
        } 
        #endregion

        protected void AddRecipientsTable()
        {
            Body.AppendHeading2(StringsCtb.Recipients.ToUpper());

            IRecipient[] recipients = Issue.GetSortedRecipients(false);

            // The Contact column is included only when at least one recipient has a non-empty
            // contact name; the scan stops at the first one found.
            bool hasContactName = false;
            foreach (IRecipient recipient in recipients)
            {
                if (!string.IsNullOrEmpty(recipient.ContactName))
                {
                    hasContactName = true;
                    break;
                }
            }

            Table table = new Table();
            table.SetDefaultProperties();

            // Three columns for type, company and address, plus a fourth appended when a contact
            // column is needed.
            TableGrid grid = new TableGrid
            (
                new GridColumn(),
                new GridColumn(),
                new GridColumn()
            );

            if (hasContactName)
                grid.Append(
                new GridColumn());

            table.Append(grid);

            TableRow row = table.AddNewRow();
            // TableHeader marks this row as a header row, which Word repeats at the top of each
            // page the table spans.
            row.TableRowProperties = new TableRowProperties(new TableHeader());
            row.AddNewCell(StringsBiz.Type, TABLE_FONT_SIZE_IN_POINTS, Column0PercentWidth, JustificationValues.Left);
            row.AddNewCell(StringsBiz.Company, TABLE_FONT_SIZE_IN_POINTS, JustificationValues.Left);
            if (hasContactName)
                row.AddNewCell(StringsBiz.Contact, TABLE_FONT_SIZE_IN_POINTS, JustificationValues.Left);
            row.AddNewCell(StringsBiz.Address, TABLE_FONT_SIZE_IN_POINTS, JustificationValues.Left);

            foreach (IRecipient recipient in recipients)
            {
                row = table.AddNewRow();
                row.AddNewCell(recipient.DeliveryMethod, TABLE_FONT_SIZE_IN_POINTS, Column0PercentWidth, JustificationValues.Left);
                row.AddNewCell(recipient.CompanyName, TABLE_FONT_SIZE_IN_POINTS, JustificationValues.Left);
                if (hasContactName)
                    row.AddNewCell(recipient.ContactName, TABLE_FONT_SIZE_IN_POINTS, JustificationValues.Left);
                row.AddNewCell(recipient.Address, TABLE_FONT_SIZE_IN_POINTS, JustificationValues.Left);
            }

            // Trailing row sized to the grid's column count, 3 or 4 here.
            table.AddNewRow(grid.Count(), false);

            Body.Append(table);

            Body.AppendLine();
        }

        /// <summary>
        /// Emits a heading with the transmittal number and its NofM text, then a table whose header
        /// and data columns are chosen by the item flags and template settings.
        /// </summary>
        protected void AddTransmittalTable(OutTransmittal transmittal)
        {
            TransmittalItems items = transmittal.Items;

            Body.AppendHeading2(StringsCtb.Transmittal.ToUpper() + " " + transmittal.Number + " (" + transmittal.NofM + ")");

            Table table = new Table();
            table.SetDefaultProperties();

            // Flags are read once for the whole item list, so every row has the same set of
            // columns.
            bool hasRevisionCodes = items.HasRevisionCodes;
            bool hasAlternativeNumbers = items.HasAlternativeNumbers;
            bool hasRevisionAlternativeCodes = items.HasRevisionAlternativeCodes;
            bool hasQuantityGT1 = items.HasQuantityGT1;
            bool showTitles = Template.ShowAnyTitles;

            OutIssueAdviceTemplateColumns templateColumns = Template.Columns;
            TableGrid grid = new TableGrid();
            table.Append(grid);

            TableRow row = table.AddNewRow();
            row.TableRowProperties = new TableRowProperties(new TableHeader());

            if (Template.ShowLineNumber)
            {
                grid.Append(new GridColumn());
                // Line-number column width is given in Dxa, twentieths of a point.
                row.AddNewCell("#", TABLE_FONT_SIZE_IN_POINTS, 8, TableWidthUnitValues.Dxa, JustificationValues.Left);
            }

            AddGridColumnAndTitleCell(hasQuantityGT1, grid, row, StringsBiz.Qty);
            AddGridColumnAndTitleCell(Template.ShowType, grid, row, StringsBiz.Type);
            AddGridColumnAndTitleCell(Template.ShowFileName, grid, row, StringsBiz.FileName);
            // The Number column is always present; FormatNumber keeps it from being blank when it
            // can.
            AddGridColumnAndTitleCell(true, grid, row, StringsBiz.Number);
            AddGridColumnAndTitleCell(hasRevisionCodes, grid, row, Rev);
            AddGridColumnAndTitleCell(hasAlternativeNumbers, grid, row, AlternativeNumber);
            AddGridColumnAndTitleCell(hasRevisionAlternativeCodes, grid, row, AlternativeRev);

            // Titles appear either as up to four separate columns, each under its own flag, or as
            // one combined Title column.
            if (showTitles)
            {
                if (Template.TitleDisplayStyle == OutIssueAdviceTitleDisplayStyle.SeparateCellsInColumns)
                {
                    AddGridColumnAndTitleCell(Template.ShowTitle1, grid, row, Title1);
                    AddGridColumnAndTitleCell(Template.ShowTitle2, grid, row, Title2);
                    AddGridColumnAndTitleCell(Template.ShowTitle3, grid, row, Title3);
                    AddGridColumnAndTitleCell(Template.ShowTitle4, grid, row, Title4);
                }
                else
                    AddGridColumnAndTitleCell(true, grid, row, StringsBiz.Title);
            }

            // Template columns with width 0 are sized by the helper; any other width is applied as
            // a fixed Dxa width. Only the header carries the column name.
            foreach (OutIssueAdviceTemplateColumn templateColumn in templateColumns)
            {
                int width = templateColumn.Width;
                if (width == 0)
                    AddGridColumnAndTitleCell(true, grid, row, templateColumn.Name);
                else
                {
                    grid.Append(new GridColumn());
                    row.AddNewCell(templateColumn.Name, TABLE_FONT_SIZE_IN_POINTS, width, TableWidthUnitValues.Dxa, JustificationValues.Left);
                }
            }

            //ADD THE DATA
            for (int i = 0; i < items.Count; i++)
            {
                OutTransmittalItem item = items[i];

                row = table.AddNewRow();

                // Each call mirrors the header call above with the same condition and order, so
                // cells fall under the right columns.
                AddNewCell(Template.ShowLineNumber, row, FormatLineNumber(i, items.Count));
                AddNewCell(hasQuantityGT1, row, item.Quantity.ToString());
                AddNewCell(Template.ShowType, row, item.Type);
                AddNewCell(Template.ShowFileName, row, item.FileName);
                AddNewCell(true, row, FormatNumber(item));
                AddNewCell(hasRevisionCodes, row, item.RevisionCode);
                AddNewCell(hasAlternativeNumbers, row, item.AlternativeNumber);
                AddNewCell(hasRevisionAlternativeCodes, row, item.RevisionAlternativeCode);

                if (showTitles)
                {
                    if (Template.TitleDisplayStyle == OutIssueAdviceTitleDisplayStyle.SeparateCellsInColumns)
                    {
                        AddNewCell(Template.ShowTitle1, row, item.Title1);
                        AddNewCell(Template.ShowTitle2, row, item.Title2);
                        AddNewCell(Template.ShowTitle3, row, item.Title3);
                        AddNewCell(Template.ShowTitle4, row, item.Title4);
                    }
                    else
                    {
                        // In combined style the selected titles are joined into one multiline
                        // cell.
                        string titles = item.GetTitlesMultiline(Template.ShowTitle1, Template.ShowTitle2, Template.ShowTitle3, Template.ShowTitle4);
                        AddNewCell(true, row, titles);
                    }
                }

                // Template columns get empty cells in data rows, optionally with a left border.
                // The condition is true on both branches, so cell is not null when the border is
                // added.
                foreach (OutIssueAdviceTemplateColumn templateColumn in templateColumns)
                {
                    int width = templateColumn.Width;
                    TableCell cell = null;
                    if (width == 0)
                        cell = AddNewCell(true, row, string.Empty);
                    else
                        cell = row.AddNewCell(string.Empty, TABLE_FONT_SIZE_IN_POINTS, width, TableWidthUnitValues.Dxa, JustificationValues.Left);

                    if(templateColumn.HasLeftBorder)
                        AddLeftBorder(cell);
                }
            }

            // Trailing row sized to however many grid columns were added above.
            table.AddNewRow(grid.Count(), false);

            Body.Append(table);

            Body.AppendLine();
        }

        /// <summary>
        /// Line numbers are 1-based and padded to the digit count of the total: for 120 items the
        /// width is 3 and the fifth row passes 5 with width 3.
        /// </summary>
        private string FormatLineNumber(int index, int total)
        {
            int numberOfDigits = total.ToString().Length;
            return NumberHelper.PadWithZeroes(index + 1, numberOfDigits);
        }

        /// <summary>
        /// With the file-name column shown, the number is returned as is, even if empty. Otherwise
        /// a null or empty number falls back to the file name, so the row still identifies the
        /// item.
        /// </summary>
        private string FormatNumber(OutTransmittalItem item)
        {
            string number = item.Number;

            if (Template.ShowFileName)
                return number;

            if (!string.IsNullOrEmpty(number))
                return number;

            return item.FileName;
        }

        /// <summary>
        /// Adds a grid column and a header cell together, keeping the grid count equal to the
        /// header cell count. Returns null and adds nothing when the condition is false.
        /// </summary>
        private TableCell AddGridColumnAndTitleCell(bool condition, TableGrid grid, TableRow row, string text)
        {
            if (!condition)
                return null;

            grid.Append(new GridColumn());
            return row.AddNewCell(text, TABLE_FONT_SIZE_IN_POINTS, JustificationValues.Left);
        }

        /// <summary>
        /// Returns null without adding a cell when the condition is false.
        /// </summary>
        private TableCell AddNewCell(bool condition, TableRow row, string text)
        {
            if (!condition)
                return null;

            return row.AddNewCell(text, TABLE_FONT_SIZE_IN_POINTS, JustificationValues.Left);
        }


        /// <summary>
        /// Adds a single-line, automatic-colour left border of size 4 (eighths of a point, so half
        /// a point). Cell properties are created first if the cell has none.
        /// </summary>
        private void AddLeftBorder(TableCell cell)
        {
            TableCellBorders tableCellBorders1 = new TableCellBorders();
            tableCellBorders1.Append(new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Color = "auto", Size = (UInt32Value)4U, Space = (UInt32Value)0U });

            if (cell.TableCellProperties == null)
                cell.TableCellProperties = new TableCellProperties();

            cell.TableCellProperties.Append(tableCellBorders1);
        }
    }
}
