/*
 * Builds an Excel pay sheet for one project from a material schedule data set. The detail branch
 * writes one row per schedule item, and the summary branch writes one row per shipping group.
 * Create writes the header and registers two number styles, fills the sheet through one branch,
 * then calls the base creator. Both branches walk DsData.MaterialScheduleItem in order, and each
 * Shipping row heads the rows after it. Each written row gets a pay item matched from Options by
 * description and kilograms per metre, and that item's unit and rates turn quantity, mass, area or
 * length into costs. RowIndex is the shared write cursor.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Reports.MaterialListing;
using static RalnoVel.TelriRex.Reports.MaterialListing.Data;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Reports
{
    /// <summary>
    /// RowIndex is set to its start value only in the constructor, and each branch only moves it
    /// forward.
    /// </summary>
    public class MaterialListPaySheetXlsxCreator : XlsxCreatorBase
    {
        #region Properties

        /// <summary>
        /// Used only to load Project on first access.
        /// </summary>
        public Guid ProjectId { get; private set; }

        /// <summary>
        /// Items is read only when a row has a kilograms-per-metre value.
        /// </summary>
        public MaterialListPaySheetOption Options { get; private set; }

        /// <summary>
        /// Source rows, whose MaterialScheduleItem order carries meaning because each Shipping row
        /// opens the group of rows that follow it.
        /// </summary>
        public DsData DsData { get; private set; }

        /// <summary>
        /// One-based worksheet row that the next cell write targets.
        /// </summary>
        public int RowIndex { get; private set; }

        /// <summary>
        /// Detail selects CreateDetail, and every other value produces the summary.
        /// </summary>
        public ReportType ReportType { get; private set; }

        #endregion // Properties

        #region Fields

        /// <summary>
        /// Filled by the Project getter on first read.
        /// </summary>
        private Project m_project = null;

        /// <summary>
        /// Row of the column headers and top of the table, and CreateDetail's test against 3
        /// assumes this value is 2.
        /// </summary>
        private const int ROW_INDEX_START = 2;
        /// <summary>
        /// Both style indices stay 0 until Create registers their formats, so SetOneDecimal and
        /// SetCurrency depend on Create having run that step first.
        /// </summary>
        private uint m_oneDecimalStyleIndex = 0;
        private uint m_currencyStyleIndex = 0;

        #endregion // Fields

        #region Constructor

        /// <summary>
        /// Only stores its inputs, and nothing is read or written until Create.
        /// </summary>
        public MaterialListPaySheetXlsxCreator(string filePath, Guid projectId, MaterialListPaySheetOption options, DsData dsData, ReportType reportType)
            : base(filePath)
        {
            ProjectId = projectId;
            Options = options;
            DsData = dsData;

            RowIndex = ROW_INDEX_START;

            ReportType = reportType;
        }

        #endregion // Constructor

        #region Project

        /// <summary>
        /// Loads the project once from ProjectId and reuses it. If the lookup gives null, the
        /// lookup runs again on the next access.
        /// </summary>
        protected override Project Project
        {
            get
            {
                if (m_project == null)
                    m_project = Project.GetProject(ProjectId);

                return m_project;
            }
        }

        #endregion // Project

        #region Title

        /// <summary>
        /// Pay-sheet text followed by the detail or summary label in parentheses, all upper-cased,
        /// and any report type other than Detail gets the summary label.
        /// </summary>
        protected override string Title
        {
            get
            {
                string title = StringsCtr.PaySheet + " (";

                if (ReportType == ReportType.Detail)
                    title += StringsCtr.Detail;
                else
                    title += StringsCtr.Summary;
                title += ")";

                title = title.ToUpper();
                return title;
            }
        }

        #endregion // Title

        #region Create

        /// <summary>
        /// Order matters here. The header comes first, the styles are registered before either
        /// branch writes formatted cells, and base.Create runs after every cell exists.
        /// </summary>
        public override void Create()
        {
            AddHeader();

            var oneDecimalStyle = GetDefaultStyle();
            // Format for mass, kilograms per metre and area, so 12.345 shows as 12.3.
            oneDecimalStyle.FormatCode.Value = "0.0";
            // This index is what SetOneDecimal stamps onto each cell it writes.
            m_oneDecimalStyleIndex = WorkbookPart.WorkbookStylesPart.GetStyleIndex(oneDecimalStyle);

            var currencyStyle = GetDefaultStyle();
            // Two-decimal currency format, so 1234.5 shows as $1234.50.
            currencyStyle.FormatCode.Value = "$0.00";
            m_currencyStyleIndex = WorkbookPart.WorkbookStylesPart.GetStyleIndex(currencyStyle);

            if (ReportType == ReportType.Detail)
                CreateDetail();
            else
                CreateSummary();

            base.Create();
        }

        #endregion // Create

        #region Create Detail

        /// <summary>
        /// Writes one row per non-Shipping item. It leaves a blank row before each later shipping
        /// group and whenever the member mark changes, then wraps the header and rows in a table.
        /// </summary>
        private void CreateDetail()
        {
            // Columns are numbered from 1 in display order, so reordering these lines reorders the
            // sheet. Afterwards columnIndex holds the column count, 15, which sizes the table.
            int columnIndex = 0;
            int indexQuantity = ++columnIndex;
            int indexDrawingNumber = ++columnIndex;
            int indexDrawingRevision = ++columnIndex;
            int indexMarkNumber = ++columnIndex;
            int indexItemNumber = ++columnIndex;
            int indexDescription = ++columnIndex;
            int indexLength = ++columnIndex;
            int indexMass = ++columnIndex;
            int indexMassPerMetre = ++columnIndex;
            int indexArea = ++columnIndex;
            int indexSection = ++columnIndex;
            int indexPayItem = ++columnIndex;
            int indexPayItemDescription = ++columnIndex;
            int indexDraftingCost = ++columnIndex;
            int indexFabricationCost = ++columnIndex;

            SetHeader(indexQuantity, RowIndex, "Quantity", HorizontalAlignmentValues.Left);
            SetHeader(indexDrawingNumber, RowIndex, "Drawing number", HorizontalAlignmentValues.Left);
            SetHeader(indexDrawingRevision, RowIndex, "Drawing revision", HorizontalAlignmentValues.Left);
            SetHeader(indexMarkNumber, RowIndex, "Mark number", HorizontalAlignmentValues.Left);
            SetHeader(indexItemNumber, RowIndex, "Item number", HorizontalAlignmentValues.Left);
            SetHeader(indexDescription, RowIndex, "Description", HorizontalAlignmentValues.Left);

            SetHeader(indexLength, RowIndex, "Length (mm)", HorizontalAlignmentValues.Left);
            SetHeader(indexMass, RowIndex, "Mass (kg)", HorizontalAlignmentValues.Left);
            SetHeader(indexMassPerMetre, RowIndex, "kg / m", HorizontalAlignmentValues.Left);
            SetHeader(indexArea, RowIndex, "Area (m2)", HorizontalAlignmentValues.Left);
            SetHeader(indexSection, RowIndex, "Section", HorizontalAlignmentValues.Left);

            SetHeader(indexPayItem, RowIndex, "Pay item", HorizontalAlignmentValues.Left);
            SetHeader(indexPayItemDescription, RowIndex, "Pay item description", HorizontalAlignmentValues.Left);

            SetHeader(indexDraftingCost, RowIndex, "Drafting cost", HorizontalAlignmentValues.Left);
            SetHeader(indexFabricationCost, RowIndex, "Fabrication cost", HorizontalAlignmentValues.Left);

            // Data starts under the headers, on row 3 with the default start.
            RowIndex++;

            // Group state carried across iterations is the latest Shipping description, the
            // current member mark, and the pay item of the latest Member row, which its connection
            // rows can inherit. Items before any Shipping row are written with a null description.
            string shippingDescription = null;
            string memberMark = null;
            MaterialListPaySheetOptionItem memberPaySheetOptionItem = null;
            foreach (var row in DsData.MaterialScheduleItem)
            {
                var sourceType = (MaterialScheduleItem.SourceType)row.SourceType;
                if (sourceType == MaterialScheduleItem.SourceType.Shipping)
                {
                    shippingDescription = row.Description;
                    // Clearing the mark keeps the mark-change test from adding a second blank row
                    // at the group start. Clearing the item stops one group's members from lending
                    // pay items to the next group.
                    memberMark = null;
                    memberPaySheetOptionItem = null;
                    // No spacer for the first group, whose rows start right under the header,
                    // where 3 is header row 2 plus one.
                    if (RowIndex != 3)
                        RowIndex++;
                }
                else
                {
                    var drawing = row.MaterialScheduleRow.DrawingRow;
                    // This first kilograms-per-metre value uses the row's own length and drives
                    // the pay item choice. It is recomputed below if a pay item changes the
                    // length.
                    double? kgPerMtrLength = GetKilogramsPerMetre(row);
                    var paySheetOptionItem = GetPaySheetOptionItem(shippingDescription, memberPaySheetOptionItem, row, kgPerMtrLength);
                    string memberMark2 = row.MemberMark;
                    // Only Member rows update the inheritable item, and the connection-type rows
                    // after them receive it through GetPaySheetOptionItem.
                    if (sourceType == MaterialScheduleItem.SourceType.Member)
                        memberPaySheetOptionItem = paySheetOptionItem;
                    // A new mark within a group gets a blank row above it, while the first row of
                    // a group has memberMark null and gets none.
                    if (memberMark != null && memberMark != memberMark2)
                        RowIndex++;
                    memberMark = memberMark2;

                    // This is the value written under Length (mm) and divided by 1000 for
                    // per-metre figures.
                    double? lengthMetres = row.Length;
                    double itemAreaMetres = row.GrossItemArea;
                    if (paySheetOptionItem != null)
                    {
                        // With a pay item, a numeric Remark can replace the length, and kilograms
                        // per metre then follows that length. For example, 120 kg with Remark 4000
                        // and quantity 1 gives 120 / 4000 × 1000 = 30. Face-area pay items show
                        // face area instead of item area.
                        lengthMetres = GetLengthInRemarkOrLength(paySheetOptionItem, row, row.Length);
                        kgPerMtrLength = GetKilogramsPerMetre(row, lengthMetres);
                        if (paySheetOptionItem.Unit == PaySheetUnitEnum.FaceSquareMetre)
                            itemAreaMetres = row.GrossItemFaceArea;
                    }

                    SetNumber(indexQuantity, RowIndex, row.Quantity, HorizontalAlignmentValues.Center);
                    SetSharedText(indexDrawingNumber, RowIndex, drawing.Number, HorizontalAlignmentValues.Left);
                    SetSharedText(indexDrawingRevision, RowIndex, drawing.CurrentRevisionCode, HorizontalAlignmentValues.Center);
                    SetSharedText(indexMarkNumber, RowIndex, memberMark, HorizontalAlignmentValues.Left);
                    SetSharedText(indexItemNumber, RowIndex, row.ItemTag, HorizontalAlignmentValues.Left);
                    SetSharedText(indexDescription, RowIndex, shippingDescription, HorizontalAlignmentValues.Left);
                    // A missing length is written as 0.
                    SetNumber(indexLength, RowIndex, lengthMetres.GetValueOrDefault(), HorizontalAlignmentValues.Center);
                    // SetOneDecimal writes a null value as 0.
                    SetOneDecimal(indexMass, RowIndex, row.GrossItemMass);
                    SetOneDecimal(indexMassPerMetre, RowIndex, kgPerMtrLength);
                    SetOneDecimal(indexArea, RowIndex, itemAreaMetres);
                    SetSharedText(indexSection, RowIndex, row.Description, HorizontalAlignmentValues.Left);

                    // Rows with no pay item leave the pay item and cost cells empty.
                    if (paySheetOptionItem != null)
                    {
                        SetSharedText(indexPayItem, RowIndex, paySheetOptionItem.Number, HorizontalAlignmentValues.Center);
                        SetSharedText(indexPayItemDescription, RowIndex, paySheetOptionItem.Description, HorizontalAlignmentValues.Left);

                        // Both costs share the cost units that GetCostUnits derives from the pay
                        // item's unit, and each multiplies them by its own rate.
                        double draftingCost = CalculateDraftingCost(paySheetOptionItem, row.Quantity, row.GrossItemMass, row.GrossItemArea, row.GrossItemFaceArea, lengthMetres);
                        double fabricationCost = CalculateFabricationCost(paySheetOptionItem, row.Quantity, row.GrossItemMass, row.GrossItemArea, row.GrossItemFaceArea, lengthMetres);

                        SetCurrency(indexDraftingCost, RowIndex, draftingCost);
                        SetCurrency(indexFabricationCost, RowIndex, fabricationCost);
                    }

                    // Widths are set again with the same values for every written row. They are
                    // never set when the data has no non-Shipping rows.
                    WorksheetPart.SetColumnWidth(indexQuantity, 12);
                    WorksheetPart.SetColumnWidth(indexDrawingNumber, 32);
                    WorksheetPart.SetColumnWidth(indexDrawingRevision, 20);
                    WorksheetPart.SetColumnWidth(indexMarkNumber, 16);
                    WorksheetPart.SetColumnWidth(indexItemNumber, 16);
                    WorksheetPart.SetColumnWidth(indexDescription, 32);
                    WorksheetPart.SetColumnWidth(indexLength, 16);
                    WorksheetPart.SetColumnWidth(indexMass, 16);
                    WorksheetPart.SetColumnWidth(indexMassPerMetre, 16);
                    WorksheetPart.SetColumnWidth(indexArea, 16);
                    WorksheetPart.SetColumnWidth(indexSection, 32);
                    WorksheetPart.SetColumnWidth(indexPayItem, 16);
                    WorksheetPart.SetColumnWidth(indexPayItemDescription, 36);
                    WorksheetPart.SetColumnWidth(indexDraftingCost, 18);
                    WorksheetPart.SetColumnWidth(indexFabricationCost, 18);

                    RowIndex++;
                }
            }

            // The table spans column 1 and header row 2 through the last column and the final
            // RowIndex.
            var table = AddTable(1, 2, columnIndex, RowIndex, true);
        }

        #endregion // Create Detail

        #region Create Summary

        /// <summary>
        /// Writes one row per Shipping group. Identity, quantity, mass and area come from the
        /// Shipping row itself, while section, length and kilograms per metre come from the group
        /// row with the highest kilograms per metre.
        /// </summary>
        private void CreateSummary()
        {
            int columnIndex = 0;
            int indexQuantity = ++columnIndex;
            int indexDrawingNumber = ++columnIndex;
            int indexDrawingRevision = ++columnIndex;
            int indexMarkNumber = ++columnIndex;
            int indexItemNumber = ++columnIndex;
            int indexDescription = ++columnIndex;
            int indexLength = ++columnIndex;
            int indexMass = ++columnIndex;
            int indexMassPerMetre = ++columnIndex;
            int indexArea = ++columnIndex;
            int indexSection = ++columnIndex;
            int indexPayItem = ++columnIndex;
            int indexPayItemDescription = ++columnIndex;
            int indexDraftingCost = ++columnIndex;
            int indexFabricationCost = ++columnIndex;

            SetHeader(indexQuantity, RowIndex, "Quantity", HorizontalAlignmentValues.Left);
            SetHeader(indexDrawingNumber, RowIndex, "Drawing number", HorizontalAlignmentValues.Left);
            SetHeader(indexDrawingRevision, RowIndex, "Drawing revision", HorizontalAlignmentValues.Left);
            SetHeader(indexMarkNumber, RowIndex, "Mark number", HorizontalAlignmentValues.Left);
            SetHeader(indexItemNumber, RowIndex, "Item number", HorizontalAlignmentValues.Left);
            SetHeader(indexDescription, RowIndex, "Description", HorizontalAlignmentValues.Left);

            SetHeader(indexLength, RowIndex, "Length (mm)", HorizontalAlignmentValues.Left);
            SetHeader(indexMass, RowIndex, "Mass (kg)", HorizontalAlignmentValues.Left);
            SetHeader(indexMassPerMetre, RowIndex, "Max kg / m", HorizontalAlignmentValues.Left);
            SetHeader(indexArea, RowIndex, "Area (m2)", HorizontalAlignmentValues.Left);
            SetHeader(indexSection, RowIndex, "Main section", HorizontalAlignmentValues.Left);

            SetHeader(indexPayItem, RowIndex, "Pay item", HorizontalAlignmentValues.Left);
            SetHeader(indexPayItemDescription, RowIndex, "Pay item description", HorizontalAlignmentValues.Left);

            SetHeader(indexDraftingCost, RowIndex, "Drafting cost", HorizontalAlignmentValues.Left);
            SetHeader(indexFabricationCost, RowIndex, "Fabrication cost", HorizontalAlignmentValues.Left);

            RowIndex++;

            // i advances inside the body, past the current row here and on to the next Shipping
            // row in the inner loop, so each item is visited once overall. Items before the first
            // Shipping row are skipped.
            for (var i = 0; i < DsData.MaterialScheduleItem.Count;)
            {
                var summaryRow = DsData.MaterialScheduleItem[i++];
                if (summaryRow.SourceType != (int)MaterialScheduleItem.SourceType.Shipping)
                    continue;

                MaterialScheduleItem.SourceType sourceType;
                DsData.MaterialScheduleItemRow maxKgPerMtrLengthRow = null;
                double? maxKgPerMtrLength = null;
                double? lengthMetres = null;
                string section = null;

                // True when a Member row appears before the next Shipping row. In that case only
                // Member rows compete for the maximum, and otherwise every row in the group does.
                bool hasAnySections = HasAnySections(i);

                // Breaks on the next Shipping row without consuming it, so the outer loop takes
                // that row as the next group header.
                for (; i < DsData.MaterialScheduleItem.Count; i++)
                {
                    var row = DsData.MaterialScheduleItem[i];
                    sourceType = (MaterialScheduleItem.SourceType)row.SourceType;
                    if (sourceType == MaterialScheduleItem.SourceType.Shipping)
                        break;

                    if (sourceType == MaterialScheduleItem.SourceType.Member || !hasAnySections)
                    {
                        var row2 = row;
                        double? kgPerMtrLength2 = GetKilogramsPerMetre(row2);
                        // The first candidate is always taken, and later ones replace it only when
                        // strictly higher, so ties keep the earlier row. A comparison with null on
                        // either side is false, so a first candidate with no value is never
                        // replaced. Members at 15.2 and 22.0 with a 40 connection give 22.0, while
                        // a group of a plate at 8 and a connection at 40 gives 40.
                        if (maxKgPerMtrLengthRow == null || (kgPerMtrLength2 > maxKgPerMtrLength))
                        {
                            maxKgPerMtrLengthRow = row;
                            maxKgPerMtrLength = kgPerMtrLength2;
                            lengthMetres = row.Length;
                            section = row.Description;
                        }
                    }
                }

                var drawing = summaryRow.MaterialScheduleRow.DrawingRow;
                // No member item is passed, so only the two kilograms-per-metre lookups apply and
                // the null row is never read. With no candidate or a null maximum, the result is
                // null and no costs are written.
                var paySheetOptionItem = GetPaySheetOptionItem(summaryRow.Description, null, maxKgPerMtrLengthRow, maxKgPerMtrLength);
                double? lengthMetres2 = lengthMetres;
                double itemAreaMetres = summaryRow.GrossArea;
                if (paySheetOptionItem != null)
                {
                    // The remark override reads the Shipping row's Remark, while the recomputed
                    // value still uses the chosen row's mass and quantity.
                    lengthMetres2 = GetLengthInRemarkOrLength(paySheetOptionItem, summaryRow, lengthMetres);
                    if (maxKgPerMtrLengthRow != null)
                        maxKgPerMtrLength = GetKilogramsPerMetre(maxKgPerMtrLengthRow, lengthMetres2);
                    if (paySheetOptionItem.Unit == PaySheetUnitEnum.FaceSquareMetre)
                        itemAreaMetres = summaryRow.GrossFaceArea;
                }

                SetNumber(indexQuantity, RowIndex, summaryRow.Quantity, HorizontalAlignmentValues.Center);
                SetSharedText(indexDrawingNumber, RowIndex, drawing.Number, HorizontalAlignmentValues.Left);
                SetSharedText(indexDrawingRevision, RowIndex, drawing.CurrentRevisionCode, HorizontalAlignmentValues.Center);
                SetSharedText(indexMarkNumber, RowIndex, summaryRow.MemberMark, HorizontalAlignmentValues.Left);
                SetSharedText(indexItemNumber, RowIndex, summaryRow.ItemTag, HorizontalAlignmentValues.Left);
                SetSharedText(indexDescription, RowIndex, summaryRow.Description, HorizontalAlignmentValues.Left);
                SetNumber(indexLength, RowIndex, lengthMetres2.GetValueOrDefault(), HorizontalAlignmentValues.Center);
                SetOneDecimal(indexMass, RowIndex, summaryRow.GrossMass);
                SetOneDecimal(indexMassPerMetre, RowIndex, maxKgPerMtrLength);
                SetOneDecimal(indexArea, RowIndex, itemAreaMetres);
                SetSharedText(indexSection, RowIndex, section, HorizontalAlignmentValues.Left);

                if (paySheetOptionItem != null)
                {
                    SetSharedText(indexPayItem, RowIndex, paySheetOptionItem.Number, HorizontalAlignmentValues.Center);
                    SetSharedText(indexPayItemDescription, RowIndex, paySheetOptionItem.Description, HorizontalAlignmentValues.Left);

                    // Costs use the Shipping row's totals together with the possibly overridden
                    // length.
                    double draftingCost = CalculateDraftingCost(paySheetOptionItem, summaryRow.Quantity, summaryRow.GrossMass, summaryRow.GrossArea, summaryRow.GrossFaceArea, lengthMetres2);
                    double fabricationCost = CalculateFabricationCost(paySheetOptionItem, summaryRow.Quantity, summaryRow.GrossMass, summaryRow.GrossArea, summaryRow.GrossFaceArea, lengthMetres2);

                    SetCurrency(indexDraftingCost, RowIndex, draftingCost);
                    SetCurrency(indexFabricationCost, RowIndex, fabricationCost);
                }

                WorksheetPart.SetColumnWidth(indexQuantity, 12);
                WorksheetPart.SetColumnWidth(indexDrawingNumber, 32);
                WorksheetPart.SetColumnWidth(indexDrawingRevision, 20);
                WorksheetPart.SetColumnWidth(indexMarkNumber, 16);
                WorksheetPart.SetColumnWidth(indexItemNumber, 16);
                WorksheetPart.SetColumnWidth(indexDescription, 32);
                WorksheetPart.SetColumnWidth(indexLength, 16);
                WorksheetPart.SetColumnWidth(indexMass, 16);
                WorksheetPart.SetColumnWidth(indexMassPerMetre, 16);
                WorksheetPart.SetColumnWidth(indexArea, 16);
                WorksheetPart.SetColumnWidth(indexSection, 32);
                WorksheetPart.SetColumnWidth(indexPayItem, 16);
                WorksheetPart.SetColumnWidth(indexPayItemDescription, 36);
                WorksheetPart.SetColumnWidth(indexDraftingCost, 18);
                WorksheetPart.SetColumnWidth(indexFabricationCost, 18);

                RowIndex++;
            }

            // Same table span as the detail sheet.
            var table = AddTable(1, 2, columnIndex, RowIndex, true);
        }

        #endregion // Create Summary

        #region Private

        /// <summary>
        /// Scans forward from indexStart and stops at the first Member row (true) or Shipping row
        /// (false). Reaching the end gives false.
        /// </summary>
        private bool HasAnySections(int indexStart)
        {
            for (int i = indexStart; i < DsData.MaterialScheduleItem.Count; i++)
            {
                var row = DsData.MaterialScheduleItem[i];
                var sourceType = (MaterialScheduleItem.SourceType)row.SourceType;
                if (sourceType == MaterialScheduleItem.SourceType.Member)
                    return true;
                if (sourceType == MaterialScheduleItem.SourceType.Shipping)
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Null becomes 0 before writing. The one-decimal index is set first, then the cell's style
        /// is read back, given the requested alignment and applied again.
        /// </summary>
        private void SetOneDecimal(int columnIndex, int rowIndex, object number, HorizontalAlignmentValues horizontalAlignment = HorizontalAlignmentValues.Center)
        {
            var cell = SetNumber(columnIndex, rowIndex, number ?? 0, horizontalAlignment);
            cell.StyleIndex = m_oneDecimalStyleIndex;

            var style = Xlsx.GetStyleWithDefault(WorksheetPart, columnIndex, rowIndex);
            style.SetHorizontalAlignment(horizontalAlignment);
            Xlsx.SetStyle(cell, style);
        }

        /// <summary>
        /// Unlike SetOneDecimal, this neither turns null into 0 nor sets an alignment, and its
        /// shown callers always pass a computed double.
        /// </summary>
        private void SetCurrency(int columnIndex, int rowIndex, object number)
        {
            var cell = SetNumber(columnIndex, rowIndex, number);
            cell.StyleIndex = m_currencyStyleIndex;
        }

        private static bool IsInKilogramsPerMetreRange(double kilogramsPerMetre, int min, int max)
        {
            if (kilogramsPerMetre.IsEqualToZero() && (min == 0))
                return true;
            else if (kilogramsPerMetre < min)
                return false;

            if (kilogramsPerMetre.IsEqualTo((double)min))
                return false;
            else if (kilogramsPerMetre.IsEqualTo((double)max))
                return true;

            return (kilogramsPerMetre <= max);
        }

        /// <summary>
        /// Gross mass divided by length, times 1000, divided by quantity, so 120 kg over 6000 with
        /// quantity 2 gives 120 / 6000 × 1000 / 2 = 10. A zero length or zero quantity returns null
        /// instead of dividing. With no length argument, the row's own Length is used.
        /// </summary>
        private double? GetKilogramsPerMetre(DsData.MaterialScheduleItemRow rowItem, double? length = null)
        {
            if (length == null)
                length = rowItem.Length;
            if (length.Value == 0)
                return null;
            if (rowItem.Quantity == 0)
                return null;

            return rowItem.GrossItemMass / length.Value * 1000 / rowItem.Quantity;
        }

        /// <summary>
        /// Tries three matches in order. First, a pay item whose keyword fits the shipping
        /// description and whose range fits the kilograms per metre. Second, for connection-type
        /// rows, the item of the preceding Member. Third, a keyword-free item matched on kilograms
        /// per metre alone. Both lookups are skipped when kilograms per metre is null.
        /// </summary>
        private MaterialListPaySheetOptionItem GetPaySheetOptionItem(string shippingDescription, MaterialListPaySheetOptionItem memberPaySheetOptionItem, DsData.MaterialScheduleItemRow rowItem, double? kilogramsPerMetre)
        {
            if ((kilogramsPerMetre != null) && Options.Items.GetKeywordAndKilogramsPerMetreMatch(shippingDescription, kilogramsPerMetre) is var paySheetOptionItem && paySheetOptionItem != null)
                return paySheetOptionItem;

            // Member rows are not in this list, so they never inherit and fall through to the
            // keyword-free lookup.
            if (memberPaySheetOptionItem != null)
                switch ((MaterialScheduleItem.SourceType)rowItem.SourceType)
                {
                    case MaterialScheduleItem.SourceType.Connection:
                    case MaterialScheduleItem.SourceType.Haunch:
                    case MaterialScheduleItem.SourceType.MemberConnection:
                    case MaterialScheduleItem.SourceType.Fitting:
                    case MaterialScheduleItem.SourceType.StandardConnection:
                    case MaterialScheduleItem.SourceType.Proprietary:
                        return memberPaySheetOptionItem;
                }

            if ((kilogramsPerMetre != null) && Options.Items.GetNoKeywordAndKilogramsPerMetreMatch(kilogramsPerMetre) is var paySheetOptionItem2 && paySheetOptionItem2 != null)
                return paySheetOptionItem2;

            return null;
        }

        /// <summary>
        /// Uses Remark as the length only when the pay item asks for it and the remark parses as a
        /// number in the current culture. Otherwise it returns length unchanged, which may be null.
        /// For example, Remark 2400 gives 2400, while Remark approx 2400 gives length.
        /// </summary>
        private double? GetLengthInRemarkOrLength(MaterialListPaySheetOptionItem paySheetOptionItem, DsData.MaterialScheduleItemRow rowItem, double? length)
        {
            if (paySheetOptionItem.IsLengthInRemark)
                if (double.TryParse(rowItem.Remark, out double lengthInRemark))
                {
                    return lengthInRemark;
                }

            return length;
        }

        /// <summary>
        /// Cost units from GetCostUnits times the pay item's drafting rate.
        /// </summary>
        private double CalculateDraftingCost(MaterialListPaySheetOptionItem paySheetOptionItem, int quantity, double kilograms, double itemArea, double faceArea, double? lengthMM)
        {
            double costUnits = GetCostUnits(paySheetOptionItem, quantity, kilograms, itemArea, faceArea, lengthMM);

            return costUnits * paySheetOptionItem.DraftingCost;
        }

        /// <summary>
        /// Cost units from GetCostUnits times the pay item's fabrication rate.
        /// </summary>
        private double CalculateFabricationCost(MaterialListPaySheetOptionItem paySheetOptionItem, int quantity, double kilograms, double itemArea, double faceArea, double? lengthMM)
        {
            double costUnits = GetCostUnits(paySheetOptionItem, quantity, kilograms, itemArea, faceArea, lengthMM);

            return costUnits * paySheetOptionItem.FabricationCost;
        }

        /// <summary>
        /// Converts the row's measures into the pay item's billing unit: a count, tonnes as
        /// kilograms / 1000, item or face area as given, or metres as length / 1000. For example,
        /// Tonne with 1500 kg and a rate of 200 gives 1.5 × 200 = 300. A Metre unit with no length,
        /// or any unlisted unit, gives 0 and so zero cost.
        /// </summary>
        private double GetCostUnits(MaterialListPaySheetOptionItem paySheetOptionItem, int quantity, double kilograms, double itemArea, double faceArea, double? lengthMM)
        {
            double costUnits = 0;
            switch (paySheetOptionItem.Unit)
            {
                case PaySheetUnitEnum.Each:
                    costUnits = quantity;
                    break;
                case PaySheetUnitEnum.Tonne:
                    costUnits = kilograms / 1000;
                    break;
                case PaySheetUnitEnum.ItemSquareMetre:
                    costUnits = itemArea;
                    break;
                case PaySheetUnitEnum.FaceSquareMetre:
                    costUnits = faceArea;
                    break;
                case PaySheetUnitEnum.Metre:
                    if (lengthMM != null)
                        costUnits = lengthMM.Value / 1000;
                    break;
            }

            return costUnits;
        }

        #endregion // Private
    }
}
