/*
 * Writes a list of material schedule items to one Excel worksheet as a single table. A report
 * template sets the table's columns, their order, header text, alignment and grouping.
 * LoadReportTemplate maps each sorted visible template field to its own column, header, visibility
 * flag and alignment. Create then writes the column header row at row 2, one row per item from row
 * 3 on, column widths, the table and its totals row. Before each item, and once more after the
 * last, ApplyGroupBy may insert spacer or subtotal rows by advancing the shared counter
 * m_rowIndex. Groups form only from runs of consecutive items, so a key that reappears later
 * starts a new group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalnoVel.TelriRex.Business;
using DocumentFormat.OpenXml.Spreadsheet;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.OpenXml;

namespace RalnoVel.SteelDetailer.TelriRex
{
    /// <summary>
    /// Relies on the base class for the worksheet (Sheet1, WorksheetPart), the cell writers
    /// SetText, SetSharedText and SetNumber, and AddHeader, AddTable, GetStyleWithDefault and the
    /// final base Create step. This class supplies the column layout, the grouping rows and the
    /// overrides of Project, Title and GetArea.
    /// </summary>
    internal class MaterialListingXlsxReporter : RalnoVel.TelriRex.Business.XlsxCreatorBase
    {
        #region Constants

        /// <summary>
        /// A space with the word 'total'
        /// </summary>
        private static readonly string SPACE_TOTAL = " " + StringsBiz.Total.ToLower();

        /// <summary>
        /// Row of the column header cells and the top row passed to AddTable; item rows begin one
        /// row below it, at row 3.
        /// </summary>
        private const int ROW_INDEX_START = 2;

        #endregion

        #region Fields

        /// <summary>
        /// Header captions for each template field, copied from ReportTemplateField.Header. They
        /// are written into the header row. m_grossMass and m_grossItemMass are also passed to
        /// SetTotalsRowFunctionSum to name the totals-row column, so they must match the header
        /// text written there.
        /// </summary>
        private string m_jobNumber;
        private string m_jobName;
        private string m_drawingNumber;
        private string m_drawingRevisionCode;
        private string m_memberMark;
        private string m_itemTag;
        private string m_quantity;
        private string m_description;
        private string m_length;
        private string m_totalLength;
        private string m_grade;
        private string m_treatment;
        private string m_memberType;
        private string m_grossItemMass;
        private string m_grossMass;
        private string m_actualItemMass;
        private string m_actualMass;
        private string m_grossItemArea;
        private string m_grossArea;
        private string m_actualItemArea;
        private string m_actualArea;
        private string m_grossItemFaceArea;
        private string m_grossFaceArea;
        private string m_actualItemFaceArea;
        private string m_actualFaceArea;
        private string m_holeDiameter;
        private string m_detailSheet;
        private string m_remark;
        private string m_userDefined1;
        private string m_userDefined2;
        private string m_userDefined3;
        private string m_userDefined4;
        private string m_source;
        private string m_typeCode;
        private string m_section;

        /// <summary>
        /// Per-field visibility taken from ReportTemplateField.IsVisible. A field absent from the
        /// template keeps false, so every write, width and subtotal for it is skipped. That also
        /// keeps its column index of 0 from ever being used.
        /// </summary>
        private bool m_showJobNumber;
        private bool m_showJobName;
        private bool m_showDrawingNumber;
        private bool m_showDrawingRevisionCode;
        private bool m_showMemberMark;
        private bool m_showItemTag;
        private bool m_showQuantity;
        private bool m_showDescription;
        private bool m_showLength;
        private bool m_showTotalLength;
        private bool m_showGrade;
        private bool m_showTreatment;
        private bool m_showMemberType;
        private bool m_showGrossItemMass;
        private bool m_showGrossMass;
        private bool m_showActualItemMass;
        private bool m_showActualMass;
        private bool m_showGrossItemArea;
        private bool m_showGrossArea;
        private bool m_showActualItemArea;
        private bool m_showActualArea;
        private bool m_showGrossItemFaceArea;
        private bool m_showGrossFaceArea;
        private bool m_showActualItemFaceArea;
        private bool m_showActualFaceArea;
        private bool m_showHoleDiameter;
        private bool m_showDetailSheet;
        private bool m_showRemark;
        private bool m_showUserDefined1;
        private bool m_showUserDefined2;
        private bool m_showUserDefined3;
        private bool m_showUserDefined4;
        private bool m_showSource;
        private bool m_showTypeCode;
        private bool m_showSection;

        /// <summary>
        /// Component summary options read by LoadReportTemplateComponentSummary; they stay false
        /// for every other template type.
        /// </summary>
        private bool m_includeConnections;
        private bool m_includeFittings;
        private bool m_includeProprietaryItems;
        private bool m_includeStandardConnections;

        /// <summary>
        /// 1-based worksheet column for each field, equal to its position in the sorted visible
        /// field list plus one. Fields not in the template stay 0, which is not a valid column,
        /// hence the m_show checks before each use.
        /// </summary>
        private int m_colIndexJobNumber;
        private int m_colIndexJobName;
        private int m_colIndexDrawingNumber;
        private int m_colIndexDrawingRevisionCode;
        private int m_colIndexMemberMark;
        private int m_colIndexItemTag;
        private int m_colIndexQuantity;
        private int m_colIndexDescription;
        private int m_colIndexLength;
        private int m_colIndexTotalLength;
        private int m_colIndexGrade;
        private int m_colIndexTreatment;
        private int m_colIndexMemberType;
        private int m_colIndexGrossItemMass;
        private int m_colIndexGrossMass;
        private int m_colIndexActualItemMass;
        private int m_colIndexActualMass;
        private int m_colIndexGrossItemArea;
        private int m_colIndexGrossArea;
        private int m_colIndexActualItemArea;
        private int m_colIndexActualArea;
        private int m_colIndexGrossItemFaceArea;
        private int m_colIndexGrossFaceArea;
        private int m_colIndexActualItemFaceArea;
        private int m_colIndexActualFaceArea;
        private int m_colIndexHoleDiameter;
        private int m_colIndexDetailSheet;
        private int m_colIndexRemark;
        private int m_colIndexUserDefined1;
        private int m_colIndexUserDefined2;
        private int m_colIndexUserDefined3;
        private int m_colIndexUserDefined4;
        private int m_colIndexSource;
        private int m_colIndexTypeCode;
        private int m_colIndexSection;

        /// <summary>
        /// Count of sorted visible fields, used as the rightmost table column in Create; with 5
        /// fields the table spans columns 1 to 5.
        /// </summary>
        private int m_maxColumnIndex;

        /// <summary>
        /// Horizontal alignment for each field, converted from the template alignment with
        /// ToSpreadsheet and applied to both its header cell and its data cells.
        /// </summary>
        private HorizontalAlignmentValues m_horizontalAlignmentJobNumber;
        private HorizontalAlignmentValues m_horizontalAlignmentJobName;
        private HorizontalAlignmentValues m_horizontalAlignmentDrawingNumber;
        private HorizontalAlignmentValues m_horizontalAlignmentDrawingRevisionCode;
        private HorizontalAlignmentValues m_horizontalAlignmentMemberMark;
        private HorizontalAlignmentValues m_horizontalAlignmentItemTag;
        private HorizontalAlignmentValues m_horizontalAlignmentQuantity;
        private HorizontalAlignmentValues m_horizontalAlignmentDescription;
        private HorizontalAlignmentValues m_horizontalAlignmentLength;
        private HorizontalAlignmentValues m_horizontalAlignmentTotalLength;
        private HorizontalAlignmentValues m_horizontalAlignmentGrade;
        private HorizontalAlignmentValues m_horizontalAlignmentTreatment;
        private HorizontalAlignmentValues m_horizontalAlignmentMemberType;
        private HorizontalAlignmentValues m_horizontalAlignmentGrossItemMass;
        private HorizontalAlignmentValues m_horizontalAlignmentGrossMass;
        private HorizontalAlignmentValues m_horizontalAlignmentActualItemMass;
        private HorizontalAlignmentValues m_horizontalAlignmentActualMass;
        private HorizontalAlignmentValues m_horizontalAlignmentGrossItemArea;
        private HorizontalAlignmentValues m_horizontalAlignmentGrossArea;
        private HorizontalAlignmentValues m_horizontalAlignmentActualItemArea;
        private HorizontalAlignmentValues m_horizontalAlignmentActualArea;
        private HorizontalAlignmentValues m_horizontalAlignmentGrossItemFaceArea;
        private HorizontalAlignmentValues m_horizontalAlignmentGrossFaceArea;
        private HorizontalAlignmentValues m_horizontalAlignmentActualItemFaceArea;
        private HorizontalAlignmentValues m_horizontalAlignmentActualFaceArea;
        private HorizontalAlignmentValues m_horizontalAlignmentHoleDiameter;
        private HorizontalAlignmentValues m_horizontalAlignmentDetailSheet;
        private HorizontalAlignmentValues m_horizontalAlignmentRemark;
        private HorizontalAlignmentValues m_horizontalAlignmentUserDefined1;
        private HorizontalAlignmentValues m_horizontalAlignmentUserDefined2;
        private HorizontalAlignmentValues m_horizontalAlignmentUserDefined3;
        private HorizontalAlignmentValues m_horizontalAlignmentUserDefined4;
        private HorizontalAlignmentValues m_horizontalAlignmentSource;
        private HorizontalAlignmentValues m_horizontalAlignmentTypeCode;
        private HorizontalAlignmentValues m_horizontalAlignmentSection;

        /// <summary>
        /// Next worksheet row to write, shared by Create and every grouping method. Writing an item
        /// advances it by one, and each spacer or subtotal row advances it again, so the order of
        /// calls decides where each row lands.
        /// </summary>
        private int m_rowIndex = ROW_INDEX_START;

        /// <summary>
        /// First row of the current job group; the job subtotal sums from here to the row above the
        /// subtotal row.
        /// </summary>
        private int m_rowIndexItemGroupJob;
        /// <summary>
        /// First row of the current description group, used by the section summary's subtotals.
        /// </summary>
        private int m_rowIndexItemGroupDescription;
        /// <summary>
        /// First row of the current item tag group, used by the component summary's quantity
        /// subtotal.
        /// </summary>
        private int m_rowIndexItemGroupItemTag;

        /// <summary>
        /// Cache for the Project property, filled on its first read.
        /// </summary>
        private Project m_project = null;

        /// <summary>
        /// First item of the current job group. It is null before the first item and again after
        /// the final flush. ApplyGroupByJob compares later items' JobData against it and reads the
        /// job number or name from it for the total label.
        /// </summary>
        private MaterialScheduleItemData m_itemGroupJob = null;
        /// <summary>
        /// Item that opened the current description group; null until the section summary reaches
        /// its first item and again after the final flush.
        /// </summary>
        private MaterialScheduleItemData m_itemGroupDescription = null;
        /// <summary>
        /// Item that opened the current item tag group; null until the component summary reaches
        /// its first item and again after the final flush.
        /// </summary>
        private MaterialScheduleItemData m_itemGroupItemTag = null;

        #endregion

        #region Properties

        /// <summary>
        /// Template that drives columns, paper size, orientation, title and grouping; set once by
        /// LoadReportTemplate during construction.
        /// </summary>
        public ReportTemplate ReportTemplate { get; private set; }

        /// <summary>
        /// Template type cast from ReportTemplate.ReportTemplateType.Key. It picks the grouping
        /// method in ApplyGroupBy and decides whether gross mass or gross item mass gets job totals
        /// and the totals-row sum.
        /// </summary>
        public SteelDetailerReportTemplateTypeKey ReportTemplateTypeKey { get; private set; }

        /// <summary>
        /// Supplies the Id used to load the Project lazily.
        /// </summary>
        public ProjectData ProjectData { get; private set; }

        /// <summary>
        /// Items written in list order, one row each; grouping compares each item only with the
        /// item before it and with the first item of the open group.
        /// </summary>
        public MaterialScheduleItemDatas MaterialDatas { get; private set; }

        /// <summary>
        /// Returned unchanged by GetArea.
        /// </summary>
        public string Area { get; private set; }

        #endregion

        #region Constructors & Destructors & IDispose Members

        /// <summary>
        /// Creates a new instance of <see cref="MaterialListingXlsxReporter"/>
        /// </summary>
        public MaterialListingXlsxReporter(string path, ReportTemplate reportTemplate,
            ProjectData projectData, MaterialScheduleItemDatas materialDatas, string area)
            : base(path)
        {
            // The template is loaded first; LoadReportTemplate reads only its argument, so it does
            // not need ProjectData, MaterialDatas or Area to be set yet.
            LoadReportTemplate(reportTemplate);

            ProjectData = projectData;
            MaterialDatas = materialDatas;
            Area = area;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the four include options, casting each option enum value to its int key for
        /// ToBoolValue. LoadReportTemplate calls this only for the component summary type.
        /// </summary>
        private void LoadReportTemplateComponentSummary()
        {
            ReportTemplateOptions reportTemplateOptions = ReportTemplate.Options;

            m_includeConnections = reportTemplateOptions.ToBoolValue((int)ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeConnections);
            m_includeFittings = reportTemplateOptions.ToBoolValue((int)ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeFittings);
            m_includeProprietaryItems = reportTemplateOptions.ToBoolValue((int)ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeProprietaryItems);
            m_includeStandardConnections = reportTemplateOptions.ToBoolValue((int)ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeStandardConnections);
        }

        /// <summary>
        /// Copies page setup from the template and maps each sorted visible field to a column by
        /// list position. For fields Quantity, Description, Length, Quantity lands in column 1,
        /// Description in 2 and Length in 3. A field key the switch does not handle still takes a
        /// column number and counts toward m_maxColumnIndex, but nothing is written in that column.
        /// If a key appears twice, the later entry's values win.
        /// </summary>
        private void LoadReportTemplate(ReportTemplate reportTemplate)
        {
            ReportTemplate = reportTemplate;
            PaperSize = reportTemplate.PaperSize;
            PageOrientation = reportTemplate.PageOrientation;

            // This value selects the component summary options here, the grouping in ApplyGroupBy
            // and the mass column totalled in Create.
            ReportTemplateTypeKey = (SteelDetailerReportTemplateTypeKey)ReportTemplate.ReportTemplateType.Key;

            // Only the component summary type has extra options; other types leave the include
            // flags false.
            switch (ReportTemplateTypeKey)
            {
                case SteelDetailerReportTemplateTypeKey.MaterialListingComponentSummaryXlsx:
                    LoadReportTemplateComponentSummary();
                    break;
            }

            ReportTemplateFields reportTemplateFields = reportTemplate.Fields;
            // Sorting fixes the left-to-right column order; only visible fields are returned, so
            // hidden fields take no column.
            List<ReportTemplateField> reportTemplateFieldItems = reportTemplateFields.GetSortedVisibleFields();

            m_maxColumnIndex = reportTemplateFieldItems.Count;

            for (int i = 0; i < reportTemplateFieldItems.Count; i++)
            {
                ReportTemplateField reportTemplateField = reportTemplateFieldItems[i];
                ReportTemplateMaterialListingXlsxField reportTemplateFieldKey = (ReportTemplateMaterialListingXlsxField)reportTemplateField.Field;
                // Worksheet columns are 1-based while the list index starts at 0.
                int colIndex = i + 1;

                // Each case stores the same four values for one field. Adding a field needs its
                // four fields declared, a case here, and matching header, data and width writes in
                // Create. Quantity, length, mass and area fields also need SetNumber there so they
                // can be summed.
                switch (reportTemplateFieldKey)
                {
                    case ReportTemplateMaterialListingXlsxField.JobNumber:
                        m_colIndexJobNumber = colIndex;
                        m_showJobNumber = reportTemplateField.IsVisible;
                        m_jobNumber = reportTemplateField.Header;
                        m_horizontalAlignmentJobNumber = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.JobName:
                        m_colIndexJobName = colIndex;
                        m_showJobName = reportTemplateField.IsVisible;
                        m_jobName = reportTemplateField.Header;
                        m_horizontalAlignmentJobName = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.DrawingNumber:
                        m_colIndexDrawingNumber = colIndex;
                        m_showDrawingNumber = reportTemplateField.IsVisible;
                        m_drawingNumber = reportTemplateField.Header;
                        m_horizontalAlignmentDrawingNumber = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.DrawingRevisionCode:
                        m_colIndexDrawingRevisionCode = colIndex;
                        m_showDrawingRevisionCode = reportTemplateField.IsVisible;
                        m_drawingRevisionCode = reportTemplateField.Header;
                        m_horizontalAlignmentDrawingRevisionCode = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.MemberMark:
                        m_colIndexMemberMark = colIndex;
                        m_showMemberMark = reportTemplateField.IsVisible;
                        m_memberMark = reportTemplateField.Header;
                        m_horizontalAlignmentMemberMark = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.ItemTag:
                        m_colIndexItemTag = colIndex;
                        m_showItemTag = reportTemplateField.IsVisible;
                        m_itemTag = reportTemplateField.Header;
                        m_horizontalAlignmentItemTag = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.Quantity:
                        m_colIndexQuantity = colIndex;
                        m_showQuantity = reportTemplateField.IsVisible;
                        m_quantity = reportTemplateField.Header;
                        m_horizontalAlignmentQuantity = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.Description:
                        m_colIndexDescription = colIndex;
                        m_showDescription = reportTemplateField.IsVisible;
                        m_description = reportTemplateField.Header;
                        m_horizontalAlignmentDescription = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.Length:
                        m_colIndexLength = colIndex;
                        m_showLength = reportTemplateField.IsVisible;
                        m_length = reportTemplateField.Header;
                        m_horizontalAlignmentLength = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.TotalLength:
                        m_colIndexTotalLength = colIndex;
                        m_showTotalLength = reportTemplateField.IsVisible;
                        m_totalLength = reportTemplateField.Header;
                        m_horizontalAlignmentTotalLength = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.Grade:
                        m_colIndexGrade = colIndex;
                        m_showGrade = reportTemplateField.IsVisible;
                        m_grade = reportTemplateField.Header;
                        m_horizontalAlignmentGrade = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.Treatment:
                        m_colIndexTreatment = colIndex;
                        m_showTreatment = reportTemplateField.IsVisible;
                        m_treatment = reportTemplateField.Header;
                        m_horizontalAlignmentTreatment = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.MemberType:
                        m_colIndexMemberType = colIndex;
                        m_showMemberType = reportTemplateField.IsVisible;
                        m_memberType = reportTemplateField.Header;
                        m_horizontalAlignmentMemberType = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.GrossItemMass:
                        m_colIndexGrossItemMass = colIndex;
                        m_showGrossItemMass = reportTemplateField.IsVisible;
                        m_grossItemMass = reportTemplateField.Header;
                        m_horizontalAlignmentGrossItemMass = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.GrossMass:
                        m_colIndexGrossMass = colIndex;
                        m_showGrossMass = reportTemplateField.IsVisible;
                        m_grossMass = reportTemplateField.Header;
                        m_horizontalAlignmentGrossMass = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.ActualItemMass:
                        m_colIndexActualItemMass = colIndex;
                        m_showActualItemMass = reportTemplateField.IsVisible;
                        m_actualItemMass = reportTemplateField.Header;
                        m_horizontalAlignmentActualItemMass = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.ActualMass:
                        m_colIndexActualMass = colIndex;
                        m_showActualMass = reportTemplateField.IsVisible;
                        m_actualMass = reportTemplateField.Header;
                        m_horizontalAlignmentActualMass = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.GrossItemArea:
                        m_colIndexGrossItemArea = colIndex;
                        m_showGrossItemArea = reportTemplateField.IsVisible;
                        m_grossItemArea = reportTemplateField.Header;
                        m_horizontalAlignmentGrossItemArea = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.GrossArea:
                        m_colIndexGrossArea = colIndex;
                        m_showGrossArea = reportTemplateField.IsVisible;
                        m_grossArea = reportTemplateField.Header;
                        m_horizontalAlignmentGrossArea = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.ActualItemArea:
                        m_colIndexActualItemArea = colIndex;
                        m_showActualItemArea = reportTemplateField.IsVisible;
                        m_actualItemArea = reportTemplateField.Header;
                        m_horizontalAlignmentActualItemArea = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.ActualArea:
                        m_colIndexActualArea = colIndex;
                        m_showActualArea = reportTemplateField.IsVisible;
                        m_actualArea = reportTemplateField.Header;
                        m_horizontalAlignmentActualArea = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.GrossItemFaceArea:
                        m_colIndexGrossItemFaceArea = colIndex;
                        m_showGrossItemFaceArea = reportTemplateField.IsVisible;
                        m_grossItemFaceArea = reportTemplateField.Header;
                        m_horizontalAlignmentGrossItemFaceArea = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.GrossFaceArea:
                        m_colIndexGrossFaceArea = colIndex;
                        m_showGrossFaceArea = reportTemplateField.IsVisible;
                        m_grossFaceArea = reportTemplateField.Header;
                        m_horizontalAlignmentGrossFaceArea = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.ActualItemFaceArea:
                        m_colIndexActualItemFaceArea = colIndex;
                        m_showActualItemFaceArea = reportTemplateField.IsVisible;
                        m_actualItemFaceArea = reportTemplateField.Header;
                        m_horizontalAlignmentActualItemFaceArea = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.ActualFaceArea:
                        m_colIndexActualFaceArea = colIndex;
                        m_showActualFaceArea = reportTemplateField.IsVisible;
                        m_actualFaceArea = reportTemplateField.Header;
                        m_horizontalAlignmentActualFaceArea = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.HoleDiameter:
                        m_colIndexHoleDiameter = colIndex;
                        m_showHoleDiameter = reportTemplateField.IsVisible;
                        m_holeDiameter = reportTemplateField.Header;
                        m_horizontalAlignmentHoleDiameter = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.DetailSheet:
                        m_colIndexDetailSheet = colIndex;
                        m_showDetailSheet = reportTemplateField.IsVisible;
                        m_detailSheet = reportTemplateField.Header;
                        m_horizontalAlignmentDetailSheet = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.Remark:
                        m_colIndexRemark = colIndex;
                        m_showRemark = reportTemplateField.IsVisible;
                        m_remark = reportTemplateField.Header;
                        m_horizontalAlignmentRemark = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.UserDefined1:
                        m_colIndexUserDefined1 = colIndex;
                        m_showUserDefined1 = reportTemplateField.IsVisible;
                        m_userDefined1 = reportTemplateField.Header;
                        m_horizontalAlignmentUserDefined1 = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.UserDefined2:
                        m_colIndexUserDefined2 = colIndex;
                        m_showUserDefined2 = reportTemplateField.IsVisible;
                        m_userDefined2 = reportTemplateField.Header;
                        m_horizontalAlignmentUserDefined2 = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.UserDefined3:
                        m_colIndexUserDefined3 = colIndex;
                        m_showUserDefined3 = reportTemplateField.IsVisible;
                        m_userDefined3 = reportTemplateField.Header;
                        m_horizontalAlignmentUserDefined3 = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.UserDefined4:
                        m_colIndexUserDefined4 = colIndex;
                        m_showUserDefined4 = reportTemplateField.IsVisible;
                        m_userDefined4 = reportTemplateField.Header;
                        m_horizontalAlignmentUserDefined4 = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.Source:
                        m_colIndexSource = colIndex;
                        m_showSource = reportTemplateField.IsVisible;
                        m_source = reportTemplateField.Header;
                        m_horizontalAlignmentSource = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.TypeCode:
                        m_colIndexTypeCode = colIndex;
                        m_showTypeCode = reportTemplateField.IsVisible;
                        m_typeCode = reportTemplateField.Header;
                        m_horizontalAlignmentTypeCode = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateMaterialListingXlsxField.Section:
                        m_colIndexSection = colIndex;
                        m_showSection = reportTemplateField.IsVisible;
                        m_section = reportTemplateField.Header;
                        m_horizontalAlignmentSection = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                }
            }
        }

        /// <summary>
        /// Loads the project on first access and keeps it in m_project, so later reads reuse the
        /// same object. ProjectData must be set before the first read.
        /// </summary>
        protected override Project Project
        {
            get
            {
                if (m_project == null)
                    m_project = Project.GetProject(ProjectData.Id);

                return m_project;
            }
        }

        /// <summary>
        /// Writes the sheet in a fixed order: page header, sheet name, column header row, item rows
        /// with grouping rows between them, final group flush, column widths, table, totals row,
        /// then base.Create. The table must follow every row because AddTable takes m_rowIndex as
        /// its row bound.
        /// </summary>
        public override void Create()
        {
            AddHeader();

            // Excel limits worksheet names to 31 characters, so a longer title leaves Sheet1's
            // name as it was.
            if (ReportTemplate.TitleOrName.Length <= 31)
                Sheet1.Name = ReportTemplate.TitleOrName;

            #region Rows

            // Column header row at ROW_INDEX_START: one caption per shown field, in that field's
            // column, with that field's alignment.
            if (m_showJobNumber)
                SetText(m_colIndexJobNumber, m_rowIndex, m_jobNumber, m_horizontalAlignmentJobNumber);

            if (m_showJobName)
                SetText(m_colIndexJobName, m_rowIndex, m_jobName, m_horizontalAlignmentJobName);

            if (m_showDrawingNumber)
                SetText(m_colIndexDrawingNumber, m_rowIndex, m_drawingNumber, m_horizontalAlignmentDrawingNumber);

            if (m_showDrawingRevisionCode)
                SetText(m_colIndexDrawingRevisionCode, m_rowIndex, m_drawingRevisionCode, m_horizontalAlignmentDrawingRevisionCode);

            if (m_showMemberMark)
                SetText(m_colIndexMemberMark, m_rowIndex, m_memberMark, m_horizontalAlignmentMemberMark);

            if (m_showItemTag)
                SetText(m_colIndexItemTag, m_rowIndex, m_itemTag, m_horizontalAlignmentItemTag);

            if (m_showQuantity)
                SetText(m_colIndexQuantity, m_rowIndex, m_quantity, m_horizontalAlignmentQuantity);

            if (m_showDescription)
                SetText(m_colIndexDescription, m_rowIndex, m_description, m_horizontalAlignmentDescription);

            if (m_showLength)
                SetText(m_colIndexLength, m_rowIndex, m_length, m_horizontalAlignmentLength);

            if (m_showTotalLength)
                SetText(m_colIndexTotalLength, m_rowIndex, m_totalLength, m_horizontalAlignmentTotalLength);

            if (m_showGrade)
                SetText(m_colIndexGrade, m_rowIndex, m_grade, m_horizontalAlignmentGrade);

            if (m_showTreatment)
                SetText(m_colIndexTreatment, m_rowIndex, m_treatment, m_horizontalAlignmentTreatment);

            if (m_showMemberType)
                SetText(m_colIndexMemberType, m_rowIndex, m_memberType, m_horizontalAlignmentMemberType);

            if (m_showGrossItemMass)
                SetText(m_colIndexGrossItemMass, m_rowIndex, m_grossItemMass, m_horizontalAlignmentGrossItemMass);

            if (m_showGrossMass)
                SetText(m_colIndexGrossMass, m_rowIndex, m_grossMass, m_horizontalAlignmentGrossMass);

            if (m_showActualItemMass)
                SetText(m_colIndexActualItemMass, m_rowIndex, m_actualItemMass, m_horizontalAlignmentActualItemMass);

            if (m_showActualMass)
                SetText(m_colIndexActualMass, m_rowIndex, m_actualMass, m_horizontalAlignmentActualMass);

            if (m_showGrossItemArea)
                SetText(m_colIndexGrossItemArea, m_rowIndex, m_grossItemArea, m_horizontalAlignmentGrossItemArea);

            if (m_showGrossArea)
                SetText(m_colIndexGrossArea, m_rowIndex, m_grossArea, m_horizontalAlignmentGrossArea);

            if (m_showActualItemArea)
                SetText(m_colIndexActualItemArea, m_rowIndex, m_actualItemArea, m_horizontalAlignmentActualItemArea);

            if (m_showActualArea)
                SetText(m_colIndexActualArea, m_rowIndex, m_actualArea, m_horizontalAlignmentActualArea);

            if (m_showGrossItemFaceArea)
                SetText(m_colIndexGrossItemFaceArea, m_rowIndex, m_grossItemFaceArea, m_horizontalAlignmentGrossItemFaceArea);

            if (m_showGrossFaceArea)
                SetText(m_colIndexGrossFaceArea, m_rowIndex, m_grossFaceArea, m_horizontalAlignmentGrossFaceArea);

            if (m_showActualItemFaceArea)
                SetText(m_colIndexActualItemFaceArea, m_rowIndex, m_actualItemFaceArea, m_horizontalAlignmentActualItemFaceArea);

            if (m_showActualFaceArea)
                SetText(m_colIndexActualFaceArea, m_rowIndex, m_actualFaceArea, m_horizontalAlignmentActualFaceArea);

            if (m_showHoleDiameter)
                SetText(m_colIndexHoleDiameter, m_rowIndex, m_holeDiameter, m_horizontalAlignmentHoleDiameter);

            if (m_showDetailSheet)
                SetText(m_colIndexDetailSheet, m_rowIndex, m_detailSheet, m_horizontalAlignmentDetailSheet);

            if (m_showRemark)
                SetText(m_colIndexRemark, m_rowIndex, m_remark, m_horizontalAlignmentRemark);

            if (m_showUserDefined1)
                SetText(m_colIndexUserDefined1, m_rowIndex, m_userDefined1, m_horizontalAlignmentUserDefined1);

            if (m_showUserDefined2)
                SetText(m_colIndexUserDefined2, m_rowIndex, m_userDefined2, m_horizontalAlignmentUserDefined2);

            if (m_showUserDefined3)
                SetText(m_colIndexUserDefined3, m_rowIndex, m_userDefined3, m_horizontalAlignmentUserDefined3);

            if (m_showUserDefined4)
                SetText(m_colIndexUserDefined4, m_rowIndex, m_userDefined4, m_horizontalAlignmentUserDefined4);

            if (m_showSource)
                SetText(m_colIndexSource, m_rowIndex, m_source, m_horizontalAlignmentSource);

            if (m_showTypeCode)
                SetText(m_colIndexTypeCode, m_rowIndex, m_typeCode, m_horizontalAlignmentTypeCode);

            if (m_showSection)
                SetText(m_colIndexSection, m_rowIndex, m_section, m_horizontalAlignmentSection);

            // Item rows start on the next row, which is also the row LoadNewItemGroupJob records
            // as the first job group's start.
            m_rowIndex++;

            // ApplyGroupBy runs before each item is written, so a subtotal or spacer for the group
            // that ended with item i-1 lands between that item and item i. Example: in a shipping
            // summary with job 1 items on rows 3 and 4 and a job 2 item next, that item's call
            // writes job 1's total on row 5, and the item goes to row 6.
            for (int i = 0; i < MaterialDatas.Count; i++)
            {
                ApplyGroupBy(i);

                MaterialScheduleItemData itemData = MaterialDatas[i];

                // JobData and DrawingData are read only inside the checks for their columns, so
                // hidden job and drawing columns never touch them.
                JobData jobData = itemData.JobData;
                DrawingData drawingData = itemData.DrawingData;

                // Text values go through SetSharedText. Quantities, lengths, masses and areas go
                // through SetNumber, because the SUBTOTAL formulas and the totals-row sum add only
                // numeric cells.
                if (m_showJobNumber)
                    SetSharedText(m_colIndexJobNumber, m_rowIndex, jobData.Number, m_horizontalAlignmentJobNumber);

                if (m_showJobName)
                    SetSharedText(m_colIndexJobName, m_rowIndex, jobData.Name, m_horizontalAlignmentJobName);

                if (m_showDrawingNumber)
                    SetSharedText(m_colIndexDrawingNumber, m_rowIndex, drawingData.Number, m_horizontalAlignmentDrawingNumber);

                if (m_showDrawingRevisionCode)
                    SetSharedText(m_colIndexDrawingRevisionCode, m_rowIndex, drawingData.CurrentRevisionCode, m_horizontalAlignmentDrawingRevisionCode);

                if (m_showMemberMark)
                    SetSharedText(m_colIndexMemberMark, m_rowIndex, itemData.MemberMark, m_horizontalAlignmentMemberMark);

                if (m_showItemTag)
                    SetSharedText(m_colIndexItemTag, m_rowIndex, itemData.ItemTag, m_horizontalAlignmentItemTag);

                if (m_showQuantity)
                    SetNumber(m_colIndexQuantity, m_rowIndex, itemData.Quantity, m_horizontalAlignmentQuantity);

                if (m_showDescription)
                    SetSharedText(m_colIndexDescription, m_rowIndex, itemData.Description, m_horizontalAlignmentDescription);

                if (m_showLength)
                    SetNumber(m_colIndexLength, m_rowIndex, itemData.Length, m_horizontalAlignmentLength);

                if (m_showTotalLength)
                    SetNumber(m_colIndexTotalLength, m_rowIndex, itemData.TotalLength, m_horizontalAlignmentTotalLength);

                if (m_showGrade)
                    SetSharedText(m_colIndexGrade, m_rowIndex, itemData.Grade, m_horizontalAlignmentGrade);

                if (m_showTreatment)
                    SetSharedText(m_colIndexTreatment, m_rowIndex, itemData.Treatment, m_horizontalAlignmentTreatment);

                if (m_showMemberType)
                    SetSharedText(m_colIndexMemberType, m_rowIndex, itemData.MemberType, m_horizontalAlignmentMemberType);

                if (m_showGrossItemMass)
                    SetNumber(m_colIndexGrossItemMass, m_rowIndex, itemData.GrossItemMass, m_horizontalAlignmentGrossItemMass);

                if (m_showGrossMass)
                    SetNumber(m_colIndexGrossMass, m_rowIndex, itemData.GrossMass, m_horizontalAlignmentGrossMass);

                if (m_showActualItemMass)
                    SetNumber(m_colIndexActualItemMass, m_rowIndex, itemData.ActualItemMass, m_horizontalAlignmentActualItemMass);

                if (m_showActualMass)
                    SetNumber(m_colIndexActualMass, m_rowIndex, itemData.ActualMass, m_horizontalAlignmentActualMass);

                if (m_showGrossItemArea)
                    SetNumber(m_colIndexGrossItemArea, m_rowIndex, itemData.GrossItemArea, m_horizontalAlignmentGrossItemArea);

                if (m_showGrossArea)
                    SetNumber(m_colIndexGrossArea, m_rowIndex, itemData.GrossArea, m_horizontalAlignmentGrossArea);

                if (m_showActualItemArea)
                    SetNumber(m_colIndexActualItemArea, m_rowIndex, itemData.ActualItemArea, m_horizontalAlignmentActualItemArea);

                if (m_showActualArea)
                    SetNumber(m_colIndexActualArea, m_rowIndex, itemData.ActualArea, m_horizontalAlignmentActualArea);

                if (m_showGrossItemFaceArea)
                    SetNumber(m_colIndexGrossItemFaceArea, m_rowIndex, itemData.GrossItemFaceArea, m_horizontalAlignmentGrossItemFaceArea);

                if (m_showGrossFaceArea)
                    SetNumber(m_colIndexGrossFaceArea, m_rowIndex, itemData.GrossFaceArea, m_horizontalAlignmentGrossFaceArea);

                if (m_showActualItemFaceArea)
                    SetNumber(m_colIndexActualItemFaceArea, m_rowIndex, itemData.ActualItemFaceArea, m_horizontalAlignmentActualItemFaceArea);

                if (m_showActualFaceArea)
                    SetNumber(m_colIndexActualFaceArea, m_rowIndex, itemData.ActualFaceArea, m_horizontalAlignmentActualFaceArea);

                // Hole diameter is written as text, so it is never summed.
                if (m_showHoleDiameter)
                    SetSharedText(m_colIndexHoleDiameter, m_rowIndex, itemData.HoleDiameter, m_horizontalAlignmentHoleDiameter);

                if (m_showDetailSheet)
                    SetSharedText(m_colIndexDetailSheet, m_rowIndex, itemData.DetailSheet, m_horizontalAlignmentDetailSheet);

                if (m_showRemark)
                    SetSharedText(m_colIndexRemark, m_rowIndex, itemData.Remark, m_horizontalAlignmentRemark);

                if (m_showUserDefined1)
                    SetSharedText(m_colIndexUserDefined1, m_rowIndex, itemData.UserDefined1, m_horizontalAlignmentUserDefined1);

                if (m_showUserDefined2)
                    SetSharedText(m_colIndexUserDefined2, m_rowIndex, itemData.UserDefined2, m_horizontalAlignmentUserDefined2);

                if (m_showUserDefined3)
                    SetSharedText(m_colIndexUserDefined3, m_rowIndex, itemData.UserDefined3, m_horizontalAlignmentUserDefined3);

                if (m_showUserDefined4)
                    SetSharedText(m_colIndexUserDefined4, m_rowIndex, itemData.UserDefined4, m_horizontalAlignmentUserDefined4);

                if (m_showSource)
                    SetSharedText(m_colIndexSource, m_rowIndex, itemData.Source, m_horizontalAlignmentSource);

                if (m_showTypeCode)
                    SetSharedText(m_colIndexTypeCode, m_rowIndex, itemData.TypeCode, m_horizontalAlignmentTypeCode);

                if (m_showSection)
                    SetSharedText(m_colIndexSection, m_rowIndex, itemData.Section, m_horizontalAlignmentSection);

                // Each item takes exactly one row; any extra rows come only from ApplyGroupBy.
                m_rowIndex++;
            }

            // Called with index equal to Count, so IsFinished is true. This closes the last open
            // job, description or item tag group and writes its subtotals below the final item;
            // without it the last group would have no total.
            ApplyGroupBy(MaterialDatas.Count);

            // Fixed widths per shown column; hidden fields are skipped, since their column index
            // is 0.
            if (m_showJobNumber)
                WorksheetPart.SetColumnWidth(m_colIndexJobNumber, 16);

            if (m_showJobName)
                WorksheetPart.SetColumnWidth(m_colIndexJobName, 36);

            if (m_showDrawingNumber)
                WorksheetPart.SetColumnWidth(m_colIndexDrawingNumber, 36);

            if (m_showDrawingRevisionCode)
                WorksheetPart.SetColumnWidth(m_colIndexDrawingRevisionCode, 7);

            if (m_showMemberMark)
                WorksheetPart.SetColumnWidth(m_colIndexMemberMark, 36);

            if (m_showItemTag)
                WorksheetPart.SetColumnWidth(m_colIndexItemTag, 24);

            if (m_showQuantity)
                WorksheetPart.SetColumnWidth(m_colIndexQuantity, 7);

            if (m_showDescription)
                WorksheetPart.SetColumnWidth(m_colIndexDescription, 36);

            if (m_showLength)
                WorksheetPart.SetColumnWidth(m_colIndexLength, 10);

            if (m_showTotalLength)
                WorksheetPart.SetColumnWidth(m_colIndexTotalLength, 14);

            if (m_showGrade)
                WorksheetPart.SetColumnWidth(m_colIndexGrade, 11);

            if (m_showTreatment)
                WorksheetPart.SetColumnWidth(m_colIndexTreatment, 26);

            if (m_showMemberType)
                WorksheetPart.SetColumnWidth(m_colIndexMemberType, 26);

            if (m_showGrossItemMass)
                WorksheetPart.SetColumnWidth(m_colIndexGrossItemMass, 18);

            if (m_showGrossMass)
                WorksheetPart.SetColumnWidth(m_colIndexGrossMass, 13);

            if (m_showActualItemMass)
                WorksheetPart.SetColumnWidth(m_colIndexActualItemMass, 18);

            if (m_showActualMass)
                WorksheetPart.SetColumnWidth(m_colIndexActualMass, 13);

            if (m_showGrossItemArea)
                WorksheetPart.SetColumnWidth(m_colIndexGrossItemArea, 18);

            if (m_showGrossArea)
                WorksheetPart.SetColumnWidth(m_colIndexGrossArea, 13);

            if (m_showActualItemArea)
                WorksheetPart.SetColumnWidth(m_colIndexActualItemArea, 18);

            if (m_showActualArea)
                WorksheetPart.SetColumnWidth(m_colIndexActualArea, 13);

            if (m_showGrossItemFaceArea)
                WorksheetPart.SetColumnWidth(m_colIndexGrossItemFaceArea, 21);

            if (m_showGrossFaceArea)
                WorksheetPart.SetColumnWidth(m_colIndexGrossFaceArea, 17);

            if (m_showActualItemFaceArea)
                WorksheetPart.SetColumnWidth(m_colIndexActualItemFaceArea, 22);

            if (m_showActualFaceArea)
                WorksheetPart.SetColumnWidth(m_colIndexActualFaceArea, 18);

            if (m_showHoleDiameter)
                WorksheetPart.SetColumnWidth(m_colIndexHoleDiameter, 16);

            if (m_showDetailSheet)
                WorksheetPart.SetColumnWidth(m_colIndexDetailSheet, 26);

            if (m_showRemark)
                WorksheetPart.SetColumnWidth(m_colIndexRemark, 32);

            if (m_showUserDefined1)
                WorksheetPart.SetColumnWidth(m_colIndexUserDefined1, 20);

            if (m_showUserDefined2)
                WorksheetPart.SetColumnWidth(m_colIndexUserDefined2, 20);

            if (m_showUserDefined3)
                WorksheetPart.SetColumnWidth(m_colIndexUserDefined3, 20);

            if (m_showUserDefined4)
                WorksheetPart.SetColumnWidth(m_colIndexUserDefined4, 20);

            if (m_showSource)
                WorksheetPart.SetColumnWidth(m_colIndexSource, 12);

            if (m_showTypeCode)
                WorksheetPart.SetColumnWidth(m_colIndexTypeCode, 12);

            if (m_showSection)
                WorksheetPart.SetColumnWidth(m_colIndexSection, 26);

            #endregion

            // The table spans column 1 to the last visible field, and from row 2 (the header row)
            // to m_rowIndex. After the final flush, m_rowIndex is the first row after everything
            // written above.
            var table = AddTable(1, 2, m_maxColumnIndex, m_rowIndex, true);

            // At most one of these two sets a sum: the section summary totals gross item mass, and
            // every other type totals gross mass.
            AddSubTotalGrossMass(table);

            AddSubTotalGrossItemMass(table);

            // Runs last, after all cells, widths and the table exist.
            base.Create();
        }

        /// <summary>
        /// Sets a sum for the gross mass column in the table's totals row, naming the column by its
        /// header text, and puts the Total label in the table's first column. Skipped for the
        /// section summary and when gross mass is hidden.
        /// </summary>
        private void AddSubTotalGrossMass(Table table)
        {
            if (ReportTemplateTypeKey == SteelDetailerReportTemplateTypeKey.MaterialListingSectionSummaryXlsx)
                return;

            if (!m_showGrossMass)
                return;

            // m_grossMass holds the header caption, so a header changed in the template is still
            // matched here.
            table.SetTotalsRowFunctionSum(m_grossMass);

            table.SetTotalsRowLabel(1, StringsBiz.Total);
        }

        /// <summary>
        /// Section summary counterpart of AddSubTotalGrossMass: it sums gross item mass instead,
        /// and does nothing for any other template type.
        /// </summary>
        private void AddSubTotalGrossItemMass(Table table)
        {
            if (ReportTemplateTypeKey != SteelDetailerReportTemplateTypeKey.MaterialListingSectionSummaryXlsx)
                return;

            if (!m_showGrossItemMass)
                return;

            table.SetTotalsRowFunctionSum(m_grossItemMass);

            table.SetTotalsRowLabel(1, StringsBiz.Total);
        }

        /// <summary>
        /// Dispatches to the grouping for the template type. Types not listed get no grouping rows,
        /// so their items sit on consecutive rows. index runs from 0 to MaterialDatas.Count
        /// inclusive, and the last value means every item has been written.
        /// </summary>
        private void ApplyGroupBy(int index)
        {
            switch (ReportTemplateTypeKey)
            {
                case SteelDetailerReportTemplateTypeKey.MaterialListingGroupedByMemberXlsx:
                    {
                        ApplyGroupByMember(index);
                        break;
                    }
                case SteelDetailerReportTemplateTypeKey.MaterialListingShippingSummaryXlsx:
                    {
                        ApplyGroupByShipping(index);
                        break;
                    }
                case SteelDetailerReportTemplateTypeKey.MaterialListingSectionSummaryXlsx:
                    {
                        ApplyGroupBySection(index);
                        break;
                    }
                case SteelDetailerReportTemplateTypeKey.MaterialListingComponentSummaryXlsx:
                    {
                        ApplyGroupByComponent(index);
                        break;
                    }
            }
        }

        /// <summary>
        /// Opens the first job group if none is open and items remain. It stores the item at index
        /// and the current row as the group's first row, then returns true. It returns false once a
        /// group exists, or when the list is empty; in the empty case ApplyGroupByJob later finds
        /// no group to total.
        /// </summary>
        private bool LoadNewItemGroupJob(int index)
        {
            if (m_itemGroupJob == null && !IsFinished(index))
            {
                m_itemGroupJob = GetItem(index);
                m_rowIndexItemGroupJob = m_rowIndex;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Member grouping. When LoadNewItemGroupJob opens the first group, or ApplyGroupByJob
        /// handles a job change or the final flush, the method stops. Otherwise it inserts a blank
        /// row when the drawing or member mark differs from the previous item. No subtotal is
        /// written for drawings or members.
        /// </summary>
        private void ApplyGroupByMember(int index)
        {
            if (LoadNewItemGroupJob(index))
                return;

            if (ApplyGroupByJob(index))
                return;

            MaterialScheduleItemData itemData = GetItem(index);
            MaterialScheduleItemData prevItemData = GetPrevious(index);

            // DrawingData is compared with != and MemberMark as strings. A drawing change already
            // adds a blank row, so the member mark test only applies within one drawing, and each
            // boundary gets one blank row.
            if (prevItemData != null && itemData != null
                && prevItemData.DrawingData != itemData.DrawingData)
            {
                m_rowIndex++;
            }
            else if (prevItemData != null && itemData != null &&
                prevItemData.MemberMark != itemData.MemberMark)
            {
                m_rowIndex++;
            }
        }

        /// <summary>
        /// Shipping summary groups only by job, adding a job total row whenever the job changes and
        /// once more at the end.
        /// </summary>
        private void ApplyGroupByShipping(int index)
        {
            if (LoadNewItemGroupJob(index))
                return;

            ApplyGroupByJob(index);
        }

        /// <summary>
        /// Section summary: groups by description nested inside jobs. The first item opens the
        /// description group and skips the job check. Later, when the description changes or the
        /// list ends, quantity, total length and gross item mass subtotals go on the current row,
        /// and the new group starts on the next row. ApplyGroupByJob then may add a job total
        /// below. That job range includes the description subtotal rows, but SUBTOTAL skips them,
        /// so each item counts once.
        /// </summary>
        private void ApplyGroupBySection(int index)
        {
            // Its result is ignored here: the first job group opens, and the description logic
            // still runs for the same item.
            LoadNewItemGroupJob(index);

            bool finished = IsFinished(index);

            // Only the first item reaches this branch, since later calls find a group already
            // open; no subtotal is possible yet.
            if (m_itemGroupDescription == null && !finished)
            {
                m_itemGroupDescription = GetItem(index);
                m_rowIndexItemGroupDescription = m_rowIndex;
            }
            else
            {
                MaterialScheduleItemData itemData = GetItem(index);
                MaterialScheduleItemData prevItemData = GetPrevious(index);

                // Example: items in job 1, X on row 3 and Y next. For Y, X's subtotals go on row 4
                // (rows 3 to 3), and Y starts a group on row 5 and is written there. At the final
                // call Y's subtotals go on row 6. The group resets to null because itemData is
                // null. The job total follows on row 7 over rows 3 to 6, where SUBTOTAL ignores
                // rows 4 and 6.
                if ((finished && m_itemGroupDescription != null) || (prevItemData != null && itemData != null && prevItemData.Description != itemData.Description))
                {
                    if (m_showQuantity)
                        AddSubTotal(m_colIndexQuantity, m_rowIndexItemGroupDescription);

                    if (m_showTotalLength)
                        AddSubTotal(m_colIndexTotalLength, m_rowIndexItemGroupDescription);

                    if (m_showGrossItemMass)
                        AddSubTotal(m_colIndexGrossItemMass, m_rowIndexItemGroupDescription);

                    m_itemGroupDescription = itemData;
                    // The current row now holds the subtotals, so the next group starts on the row
                    // after it.
                    m_rowIndexItemGroupDescription = m_rowIndex + 1;
                    m_rowIndex = m_rowIndex + 1;
                }

                ApplyGroupByJob(index);
            }
        }

        /// <summary>
        /// Component summary: the same pattern as the section summary, but grouped by item tag,
        /// with only a quantity subtotal for each group.
        /// </summary>
        private void ApplyGroupByComponent(int index)
        {
            LoadNewItemGroupJob(index);

            bool finished = IsFinished(index);

            if (m_itemGroupItemTag == null && !finished)
            {
                m_itemGroupItemTag = GetItem(index);
                m_rowIndexItemGroupItemTag = m_rowIndex;
            }
            else
            {
                MaterialScheduleItemData itemData = GetItem(index);
                MaterialScheduleItemData prevItemData = GetPrevious(index);

                // Example: tags A on rows 3 and 4, then B. For B, A's quantity subtotal goes on
                // row 5 (rows 3 to 4), and B's group starts on row 6, where B is written.
                if ((finished && m_itemGroupItemTag != null) || (prevItemData != null && itemData != null && prevItemData.ItemTag != itemData.ItemTag))
                {
                    if (m_showQuantity)
                        AddSubTotal(m_colIndexQuantity, m_rowIndexItemGroupItemTag);

                    m_itemGroupItemTag = itemData;
                    m_rowIndexItemGroupItemTag = m_rowIndex + 1;
                    m_rowIndex = m_rowIndex + 1;
                }

                ApplyGroupByJob(index);
            }
        }

        /// <summary>
        /// Closes the current job group when the list is finished or the item's job differs. If the
        /// group's mass column is shown, the current row gets a bold label and the mass subtotal.
        /// The row is used up even when mass is hidden, which leaves a blank separator. The next
        /// group starts on the following row. Returns true when a job boundary was handled.
        /// </summary>
        private bool ApplyGroupByJob(int index)
        {
            bool finished = IsFinished(index);
            MaterialScheduleItemData itemData = GetItem(index);

            // finished is tested first because GetItem returns null once index reaches Count. For
            // unfinished calls m_itemGroupJob is non-null here, because every caller runs
            // LoadNewItemGroupJob first.
            if (finished || m_itemGroupJob.JobData != itemData.JobData)
            {
                // Null only when the list is empty, so no total is written for a group that never
                // opened.
                if (m_itemGroupJob != null)
                {
                    JobData jobData = m_itemGroupJob.JobData;

                    bool showMass = m_showGrossMass;
                    int colIndexMass = m_colIndexGrossMass;

                    // The section summary totals jobs on the gross item mass column, the same
                    // column its description subtotals and totals row use.
                    if (ReportTemplateTypeKey == SteelDetailerReportTemplateTypeKey.MaterialListingSectionSummaryXlsx)
                    {
                        showMass = m_showGrossItemMass;
                        colIndexMass = m_colIndexGrossItemMass;
                    }

                    if (showMass)
                    {
                        var defaultStyle = Xlsx.GetDefaultStyle();
                        
                        defaultStyle.IsBold = true;

                        // The label is the job number plus SPACE_TOTAL, or the job name if the
                        // number is hidden; with neither shown, the subtotal is written
                        // unlabelled.
                        if (m_showJobNumber)
                            Xlsx.SetText(WorksheetPart, m_colIndexJobNumber, m_rowIndex, jobData.Number + SPACE_TOTAL, defaultStyle);
                        else if (m_showJobName)
                            Xlsx.SetText(WorksheetPart, m_colIndexJobName, m_rowIndex, jobData.Name + SPACE_TOTAL, defaultStyle);

                        // Sums from the group's first row to the row above this one, which
                        // includes any description or item tag subtotal rows that SUBTOTAL skips.
                        AddSubTotal(colIndexMass, m_rowIndexItemGroupJob);
                    }
                }

                // At the final call itemData is null, so the group is left closed.
                m_itemGroupJob = itemData;
                m_rowIndexItemGroupJob = m_rowIndex + 1;
                m_rowIndex = m_rowIndex + 1;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes a SUBTOTAL(9, range) formula on the current row of the given column. The range
        /// runs from rowIndexItemGroup to the row just above. Function 9 sums but ignores other
        /// SUBTOTAL cells, so nested group totals are not counted twice. Example: for column 5 with
        /// a group from row 3 and m_rowIndex 6, the range is that column's rows 3 to 5, and the
        /// formula lands on row 6.
        /// </summary>
        private void AddSubTotal(int column, int rowIndexItemGroup)
        {
            // The column number becomes its letter name to build the A1-style range text.
            string colName = Dravidor.OpenXml.XlsxCreatorBase.ToColumnName(column);
            string start = colName + rowIndexItemGroup.ToString();
            string end = colName + (m_rowIndex - 1).ToString();
            string formula = string.Format("SubTotal(9,{0}:{1})", start, end);

            // The cell style starts from the style for that cell, then gets bold and top and
            // bottom borders to mark it as a subtotal.
            var style = GetStyleWithDefault(column, m_rowIndex);

            style.IsBold = true;
            style.SetBorderTop();
            style.SetBorderBottom();

            // Style and formula are set on the same cell that the caller's row counter will move
            // past next.
            Xlsx.SetStyle(style, WorksheetPart, colName, m_rowIndex);
            Xlsx.SetFormula(WorksheetPart, colName, m_rowIndex, formula);
        }

        /// <summary>
        /// True once index reaches the item count, which happens only on the final flush call in
        /// Create.
        /// </summary>
        private bool IsFinished(int index)
        {
            return index >= MaterialDatas.Count;
        }

        /// <summary>
        /// Returns null past the end, so the final flush can pass Count without an index error.
        /// </summary>
        private MaterialScheduleItemData GetItem(int index)
        {
            if (index < MaterialDatas.Count)
                return MaterialDatas[index];

            return null;
        }

        /// <summary>
        /// Returns null for the first item. index is at most Count, so index - 1 stays in range.
        /// </summary>
        private MaterialScheduleItemData GetPrevious(int index)
        {
            if (index > 0)
                return MaterialDatas[index - 1];

            return null;
        }

        /// <summary>
        /// Title comes from the template, the same text used as the worksheet name when it fits.
        /// </summary>
        protected override string Title
        {
            get
            {
                return ReportTemplate.TitleOrName;
            }
        }

        /// <summary>
        /// Returns the area passed to the constructor.
        /// </summary>
        protected override string GetArea()
        {
            return Area;
        }

        #endregion
    }
}
