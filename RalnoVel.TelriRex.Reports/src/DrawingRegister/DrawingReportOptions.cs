/*
 * Turns a report template into the column layout of an EPPlus drawing register spreadsheet. For
 * each report field it holds a visibility flag, a 1-based column index, a header text and a
 * horizontal alignment, plus five display-style choices. The public constructor sets two defaults
 * and then calls LoadReportTemplate. That method reads visibility from the template's fields and
 * the styles from its option slots, then walks the sorted visible fields to give each one a
 * column. Unless titles use separate columns, all visible title fields share one column and every
 * later column shifts left. FormatTitles and the row-offset properties then work from the loaded
 * flags and title style.
 */
using RalnoVel.TelriRex.Business;
using Csla;
using OfficeOpenXml.Style;
using Dravidor.Cooperative.Business;
using System.Collections.Generic;
using System.Linq;

namespace RalnoVel.TelriRex.Reports.DrawingRegister
{
  /// <summary>
  /// Holds the layout settings for one report template. It can only be built through the public
  /// constructor, so LoadReportTemplate has always run on a new instance.
  /// </summary>
  internal class DrawingReportOptions
  {
    /// <summary>
    /// Visibility flags, one per template field, set by LoadReportTemplate from the template's
    /// field list.
    /// </summary>
    public bool ShowJobNumber { get; set; }
    public bool ShowJobName { get; set; }
    public bool ShowCategory { get; set; }
    public bool ShowNumber { get; set; }
    public bool ShowRevisionCode { get; set; }
    public bool ShowAlternativeNumber { get; set; }
    public bool ShowRevisionAlternativeCode { get; set; }
    public bool ShowTitle1 { get; set; }
    public bool ShowTitle2 { get; set; }
    public bool ShowTitle3 { get; set; }
    public bool ShowTitle4 { get; set; }
    public bool ShowDrawnBy { get; set; }
    public bool ShowCheckedBy { get; set; }
    public bool ShowNotes { get; set; }
    public bool ShowRevisionDescription { get; set; }
    public bool ShowRevisionDate { get; set; }
    public bool ShowRevisionStatus { get; set; }
    public bool ShowRevisionNotes { get; set; }
    public bool ShowTransmittals { get; set; }
    public bool ShowClassification { get; set; }
    public bool ShowClient { get; set; }
    public bool ShowComment { get; set; }
    public bool ShowDescription { get; set; }
    public bool ShowIdentifier { get; set; }
    public bool ShowLabel { get; set; }
    public bool ShowMultilineText { get; set; }
    public bool ShowRemark { get; set; }
    public bool ShowSubject { get; set; }
    public bool ShowWorkflowStatus { get; set; }

    /// <summary>
    /// 1-based worksheet column for each field, taken from its position among the visible fields.
    /// On a new instance a field that is not visible keeps the default 0.
    /// </summary>
    public int ColumnIndexJobNumber { get; set; }
    public int ColumnIndexJobName { get; set; }
    public int ColumnIndexCategory { get; set; }
    public int ColumnIndexNumber { get; set; }
    public int ColumnIndexRevisionCode { get; set; }
    public int ColumnIndexAlternativeNumber { get; set; }
    public int ColumnIndexRevisionAlternativeCode { get; set; }
    /// <summary>
    /// Shared column used when titles are combined. It is set only when TitleDisplayStyle is not
    /// SeparateCellsInColumns and at least one title is shown.
    /// </summary>
    public int ColumnIndexTitles { get; set; }
    public int ColumnIndexTitle1 { get; set; }
    public int ColumnIndexTitle2 { get; set; }
    public int ColumnIndexTitle3 { get; set; }
    public int ColumnIndexTitle4 { get; set; }
    public int ColumnIndexDrawnBy { get; set; }
    public int ColumnIndexCheckedBy { get; set; }
    public int ColumnIndexNotes { get; set; }
    public int ColumnIndexRevisionDescription { get; set; }
    public int ColumnIndexRevisionDate { get; set; }
    public int ColumnIndexRevisionStatus { get; set; }
    public int ColumnIndexRevisionNotes { get; set; }
    public int ColumnIndexTransmittals { get; set; }
    public int ColumnIndexClassification { get; set; }
    public int ColumnIndexClient { get; set; }
    public int ColumnIndexComment { get; set; }
    public int ColumnIndexDescription { get; set; }
    public int ColumnIndexIdentifier { get; set; }
    public int ColumnIndexLabel { get; set; }
    public int ColumnIndexMultilineText { get; set; }
    public int ColumnIndexRemark { get; set; }
    public int ColumnIndexSubject { get; set; }
    public int ColumnIndexWorkflowStatus { get; set; }
    /// <summary>
    /// Number of columns the report occupies: the count of visible fields after the combined title
    /// fields have been reduced to one.
    /// </summary>
    public int MaxColumnIndex { get; set; }

    /// <summary>
    /// Header text copied from the template field. It stays null on a new instance for fields that
    /// are not visible.
    /// </summary>
    public string? HeaderJobNumber { get; set; }
    public string? HeaderJobName { get; set; }
    public string? HeaderCategory { get; set; }
    public string? HeaderNumber { get; set; }
    public string? HeaderRevisionCode { get; set; }
    public string? HeaderAlternativeNumber { get; set; }
    public string? HeaderRevisionAlternativeCode { get; set; }
    public string? HeaderTitles { get; set; }
    public string? HeaderTitle1 { get; set; }
    public string? HeaderTitle2 { get; set; }
    public string? HeaderTitle3 { get; set; }
    public string? HeaderTitle4 { get; set; }
    public string? HeaderDrawnBy { get; set; }
    public string? HeaderCheckedBy { get; set; }
    public string? HeaderNotes { get; set; }
    public string? HeaderRevisionDescription { get; set; }
    public string? HeaderRevisionDate { get; set; }
    public string? HeaderRevisionStatus { get; set; }
    public string? HeaderRevisionNotes { get; set; }
    public string? HeaderTransmittals { get; set; }
    public string? HeaderClassification { get; set; }
    public string? HeaderClient { get; set; }
    public string? HeaderComment { get; set; }
    public string? HeaderDescription { get; set; }
    public string? HeaderIdentifier { get; set; }
    public string? HeaderLabel { get; set; }
    public string? HeaderMultilineText { get; set; }
    public string? HeaderRemark { get; set; }
    public string? HeaderSubject { get; set; }
    public string? HeaderWorkflowStatus { get; set; }

    /// <summary>
    /// Horizontal alignment of each column, converted from the template's alignment value through
    /// ToEPPlus.
    /// </summary>
    public ExcelHorizontalAlignment AlignHorzJobNumber { get; set; }
    public ExcelHorizontalAlignment AlignHorzJobName { get; set; }
    public ExcelHorizontalAlignment AlignHorzCategory { get; set; }
    public ExcelHorizontalAlignment AlignHorzNumber { get; set; }
    public ExcelHorizontalAlignment AlignHorzRevisionCode { get; set; }
    public ExcelHorizontalAlignment AlignHorzAlternativeNumber { get; set; }
    public ExcelHorizontalAlignment AlignHorzRevisionAlternativeCode { get; set; }
    public ExcelHorizontalAlignment AlignHorzTitles { get; set; }
    public ExcelHorizontalAlignment AlignHorzTitle1 { get; set; }
    public ExcelHorizontalAlignment AlignHorzTitle2 { get; set; }
    public ExcelHorizontalAlignment AlignHorzTitle3 { get; set; }
    public ExcelHorizontalAlignment AlignHorzTitle4 { get; set; }
    public ExcelHorizontalAlignment AlignHorzDrawnBy { get; set; }
    public ExcelHorizontalAlignment AlignHorzCheckedBy { get; set; }
    public ExcelHorizontalAlignment AlignHorzNotes { get; set; }
    public ExcelHorizontalAlignment AlignHorzRevisionDescription { get; set; }
    public ExcelHorizontalAlignment AlignHorzRevisionDate { get; set; }
    public ExcelHorizontalAlignment AlignHorzRevisionStatus { get; set; }
    public ExcelHorizontalAlignment AlignHorzRevisionNotes { get; set; }
    public ExcelHorizontalAlignment AlignHorzTransmittals { get; set; }
    public ExcelHorizontalAlignment AlignHorzClassification { get; set; }
    public ExcelHorizontalAlignment AlignHorzClient { get; set; }
    public ExcelHorizontalAlignment AlignHorzComment { get; set; }
    public ExcelHorizontalAlignment AlignHorzDescription { get; set; }
    public ExcelHorizontalAlignment AlignHorzIdentifier { get; set; }
    public ExcelHorizontalAlignment AlignHorzLabel { get; set; }
    public ExcelHorizontalAlignment AlignHorzMultilineText { get; set; }
    public ExcelHorizontalAlignment AlignHorzRemark { get; set; }
    public ExcelHorizontalAlignment AlignHorzSubject { get; set; }
    public ExcelHorizontalAlignment AlignHorzWorkflowStatus { get; set; }

    /// <summary>
    /// Display choices read from option slots 0 to 4 of the template.
    /// </summary>
    public DrawingRevisionsToShow RevisionsToShow { get; set; }
    public XlsxTitleDisplayStyle TitleDisplayStyle { get; set; }
    public XlsxTransmittalDisplayStyle TransmittalDisplayStyle { get; set; }
    public DrawingDataDisplayStyle DrawingDataDisplayStyle { get; set; }
    public RevisionSortStyle RevisionSortStyle { get; set; }

    /// <summary>
    /// True when at least one revision-level column is visible.
    /// </summary>
    public bool ShowAnyRevisions =>
      ShowRevisionCode || ShowRevisionAlternativeCode || ShowRevisionDescription || ShowRevisionDate ||
      ShowRevisionStatus || ShowRevisionNotes || ShowTransmittals;

    /// <summary>
    /// True when any of the four title fields is visible. It gates the title-collapsing step in
    /// LoadReportTemplate.
    /// </summary>
    public bool ShowAnyTitles => ShowTitle1 || ShowTitle2 || ShowTitle3 || ShowTitle4;

    /// <summary>
    /// Title2 sits one row below Title1 only when both are shown; otherwise its offset is 0.
    /// </summary>
    public int Title2RowOffset => ShowTitle1 && ShowTitle2 ? 1 : 0;
    /// <summary>
    /// Title3 is one past Title2's offset when shown. With all of Title1 to Title3 shown the
    /// offsets are 1 and 2. With Title1 and Title3 only, Title2RowOffset is 0 and Title3RowOffset
    /// is 1.
    /// </summary>
    public int Title3RowOffset => ShowTitle3 ? Title2RowOffset + 1 : 0;
    /// <summary>
    /// Title4 steps one past Title3's offset when Title3 is shown, otherwise one past Title2's.
    /// With Title1, Title2 and Title4 shown, Title4RowOffset is 2; with all four shown it is 3.
    /// </summary>
    public int Title4RowOffset => ShowTitle4 ? (ShowTitle3 ? Title3RowOffset : Title2RowOffset) + 1 : 0;

    /// <summary>
    /// Builds the text for a combined title cell. The joining rule belongs to the TitleDisplayStyle
    /// value; this method only supplies the four strings and their visibility.
    /// </summary>
    public string FormatTitles(string title1, string title2, string title3, string title4)
    {
      // The two arrays are parallel: position 0 to 3 pairs each title with its own Show flag, so
      // the order must match.
      var titles = new string[] { title1, title2, title3, title4 };
      var titlesToShow = new bool[] { ShowTitle1, ShowTitle2, ShowTitle3, ShowTitle4 };
      
      return TitleDisplayStyle.FormatTitles(titles, titlesToShow);
    }

    public void LoadReportTemplate(ReportTemplate reportTemplate)
    {
      // Visibility is read by casting each enum member to its integer field id. These flags must
      // be set before the layout steps below, which test ShowAnyTitles and ShowTitle1 to
      // ShowTitle4.
      var fields = reportTemplate.Fields;
      ShowJobNumber = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.JobNumber);
      ShowJobName = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.JobName);
      ShowCategory = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Category);
      ShowNumber = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Number);
      ShowRevisionCode = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.RevisionCode);
      ShowAlternativeNumber = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.AlternativeNumber);
      ShowRevisionAlternativeCode = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.RevisionAlternativeCode);
      ShowTitle1 = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Title1);
      ShowTitle2 = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Title2);
      ShowTitle3 = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Title3);
      ShowTitle4 = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Title4);
      ShowDrawnBy = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.DrawnBy);
      ShowCheckedBy = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.CheckedBy);
      ShowNotes = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Notes);
      ShowRevisionDescription = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.RevisionDescription);
      ShowRevisionDate = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.RevisionDate);
      ShowRevisionStatus = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.RevisionStatus);
      ShowRevisionNotes = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.RevisionNotes);
      ShowTransmittals = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Transmittals);
      ShowClassification = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Classification);
      ShowClient = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Client);
      ShowComment = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Comment);
      ShowDescription = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Description);
      ShowIdentifier = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Identifier);
      ShowLabel = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Label);
      ShowMultilineText = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.MultilineText);
      ShowRemark = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Remark);
      ShowSubject = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.Subject);
      ShowWorkflowStatus = fields.IsFieldVisible((int)ReportTemplateDrawingRegisterXlsxField.WorkflowStatus);

      var options = reportTemplate.Options;
      // Each option is read from a fixed slot number, and the property's current value is passed
      // in as the second argument. The private constructor has already set RevisionsToShow and
      // TitleDisplayStyle before this runs.
      RevisionsToShow = options.ToEnumValue(0, RevisionsToShow);
      TitleDisplayStyle = options.ToEnumValue(1, TitleDisplayStyle);
      TransmittalDisplayStyle = options.ToEnumValue(2, TransmittalDisplayStyle);
      DrawingDataDisplayStyle = options.ToEnumValue(3, DrawingDataDisplayStyle);
      RevisionSortStyle = options.ToEnumValue(4, RevisionSortStyle);

      // Column order comes from this sorted list: column n is the field at index n-1, so the list
      // order decides the spreadsheet layout.
      var visibleFields = fields.GetSortedVisibleFields();
      // When titles are combined, the template's visible title fields collapse into one column.
      // The first visible title keeps its place and the others are dropped, so every later column
      // moves left. With SeparateCellsInColumns each title keeps its own column and this block is skipped.
      if (ShowAnyTitles && TitleDisplayStyle != XlsxTitleDisplayStyle.SeparateCellsInColumns)
      {
        // Grab the 'Title' fields that are visible
        var titleFields = new List<ReportTemplateField>();
        // First pass: it records every visible title and its header and alignment. The removal of
        // the extra titles waits until after this loop, so index i still points into the unchanged
        // list while the title column is fixed.
        for (int i = 0; i < visibleFields.Count; i++)
        {
          var field = visibleFields[i];
          // The field's integer id is cast back to the enum. Ids with no matching case below are
          // skipped.
          var fieldType = (ReportTemplateDrawingRegisterXlsxField)field.Field;
          switch (fieldType)
          {
            case ReportTemplateDrawingRegisterXlsxField.Title1:
            case ReportTemplateDrawingRegisterXlsxField.Title2:
            case ReportTemplateDrawingRegisterXlsxField.Title3:
            case ReportTemplateDrawingRegisterXlsxField.Title4:
              {
                titleFields.Add(field);
                // The titles dropped from the list never reach the second loop, so their header
                // and alignment must be captured here. Example: with Title1 and Title3 visible,
                // both headers are stored here, but only Title1 stays in the list.
                if (fieldType == ReportTemplateDrawingRegisterXlsxField.Title1) { HeaderTitle1 = field.Header; AlignHorzTitle1 = field.AlignmentHorizontal.ToEPPlus(); }
                else if (fieldType == ReportTemplateDrawingRegisterXlsxField.Title2) { HeaderTitle2 = field.Header; AlignHorzTitle2 = field.AlignmentHorizontal.ToEPPlus(); }
                else if (fieldType == ReportTemplateDrawingRegisterXlsxField.Title3) { HeaderTitle3 = field.Header; AlignHorzTitle3 = field.AlignmentHorizontal.ToEPPlus(); }
                else { HeaderTitle4 = field.Header; AlignHorzTitle4 = field.AlignmentHorizontal.ToEPPlus(); }
                // Only the first title found sets the column. Example: sorted visible fields
                // Number, Title1, Title3, DrawnBy set all four title indices to 2; after Title3 is
                // removed, DrawnBy moves from column 4 to 3.
                if (titleFields.Count == 1)
                {
                  // Set their column index to be the index of the first visible one.
                  ColumnIndexTitle1 = ColumnIndexTitle2 = ColumnIndexTitle3 = ColumnIndexTitle4 = i + 1;
                }
                // Non-title fields fall through the switch untouched in this pass.
                break;
              }
          }
        }

        // Leave the first one and remove the rest from the visible collection.
        for (int i = 1; i < titleFields.Count; i++) visibleFields.Remove(titleFields[i]);
      }

      // Taken after the collapse. In the Number, Title1, Title3, DrawnBy example this is 3 when
      // combined and 4 with separate title columns.
      MaxColumnIndex = visibleFields.Count;
      // Second pass: it gives every remaining visible field its column, header and alignment.
      for (int i = 0; i < visibleFields.Count; i++)
      {
        var field = visibleFields[i];
        var fieldType = (ReportTemplateDrawingRegisterXlsxField)field.Field;
        // Columns are 1-based, as EPPlus addresses cells.
        int ci = i + 1;
        // Each case stores the same three values for its own field. A field id not listed here
        // gets no column, header or alignment.
        switch (fieldType)
        {
          case ReportTemplateDrawingRegisterXlsxField.JobNumber:
            {
              ColumnIndexJobNumber = ci;
              HeaderJobNumber = field.Header;
              AlignHorzJobNumber = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.JobName:
            {
              ColumnIndexJobName = ci;
              HeaderJobName = field.Header;
              AlignHorzJobName = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Category:
            {
              ColumnIndexCategory = ci;
              HeaderCategory = field.Header;
              AlignHorzCategory = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Number:
            {
              ColumnIndexNumber = ci;
              HeaderNumber = field.Header;
              AlignHorzNumber = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.RevisionCode:
            {
              ColumnIndexRevisionCode = ci;
              HeaderRevisionCode = field.Header;
              AlignHorzRevisionCode = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.AlternativeNumber:
            {
              ColumnIndexAlternativeNumber = ci;
              HeaderAlternativeNumber = field.Header;
              AlignHorzAlternativeNumber = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.RevisionAlternativeCode:
            {
              ColumnIndexRevisionAlternativeCode = ci;
              HeaderRevisionAlternativeCode = field.Header;
              AlignHorzRevisionAlternativeCode = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          // When titles are combined, only the first visible title reaches this switch. It gets
          // the same column already set in the first pass, because removing later fields does not
          // move earlier ones.
          case ReportTemplateDrawingRegisterXlsxField.Title1:
            {
              ColumnIndexTitle1 = ci;
              HeaderTitle1 = field.Header;
              AlignHorzTitle1 = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Title2:
            {
              ColumnIndexTitle2 = ci;
              HeaderTitle2 = field.Header;
              AlignHorzTitle2 = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Title3:
            {
              ColumnIndexTitle3 = ci;
              HeaderTitle3 = field.Header;
              AlignHorzTitle3 = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          // With separate title columns, every visible title reaches its own case here and gets
          // its own column.
          case ReportTemplateDrawingRegisterXlsxField.Title4:
            {
              ColumnIndexTitle4 = ci;
              HeaderTitle4 = field.Header;
              AlignHorzTitle4 = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.DrawnBy:
            {
              ColumnIndexDrawnBy = ci;
              HeaderDrawnBy = field.Header;
              AlignHorzDrawnBy = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.CheckedBy:
            {
              ColumnIndexCheckedBy = ci;
              HeaderCheckedBy = field.Header;
              AlignHorzCheckedBy = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Notes:
            {
              ColumnIndexNotes = ci;
              HeaderNotes = field.Header;
              AlignHorzNotes = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.RevisionDescription:
            {
              ColumnIndexRevisionDescription = ci;
              HeaderRevisionDescription = field.Header;
              AlignHorzRevisionDescription = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.RevisionDate:
            {
              ColumnIndexRevisionDate = ci;
              HeaderRevisionDate = field.Header;
              AlignHorzRevisionDate = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.RevisionStatus:
            {
              ColumnIndexRevisionStatus = ci;
              HeaderRevisionStatus = field.Header;
              AlignHorzRevisionStatus = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.RevisionNotes:
            {
              ColumnIndexRevisionNotes = ci;
              HeaderRevisionNotes = field.Header;
              AlignHorzRevisionNotes = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Transmittals:
            {
              ColumnIndexTransmittals = ci;
              HeaderTransmittals = field.Header;
              AlignHorzTransmittals = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Classification:
            {
              ColumnIndexClassification = ci;
              HeaderClassification = field.Header;
              AlignHorzClassification = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Client:
            {
              ColumnIndexClient = ci;
              HeaderClient = field.Header;
              AlignHorzClient = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Comment:
            {
              ColumnIndexComment = ci;
              HeaderComment = field.Header;
              AlignHorzComment = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Description:
            {
              ColumnIndexDescription = ci;
              HeaderDescription = field.Header;
              AlignHorzDescription = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Identifier:
            {
              ColumnIndexIdentifier = ci;
              HeaderIdentifier = field.Header;
              AlignHorzIdentifier = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Label:
            {
              ColumnIndexLabel = ci;
              HeaderLabel = field.Header;
              AlignHorzLabel = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.MultilineText:
            {
              ColumnIndexMultilineText = ci;
              HeaderMultilineText = field.Header;
              AlignHorzMultilineText = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Remark:
            {
              ColumnIndexRemark = ci;
              HeaderRemark = field.Header;
              AlignHorzRemark = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.Subject:
            {
              ColumnIndexSubject = ci;
              HeaderSubject = field.Header;
              AlignHorzSubject = field.AlignmentHorizontal.ToEPPlus();
              break;
            }

          case ReportTemplateDrawingRegisterXlsxField.WorkflowStatus:
            {
              ColumnIndexWorkflowStatus = ci;
              HeaderWorkflowStatus = field.Header;
              AlignHorzWorkflowStatus = field.AlignmentHorizontal.ToEPPlus();
              break;
            }
        }
      }

      // Copies one title's settings into the shared Titles members for the combined column. If no
      // title is shown, those members are left unchanged.
      if (TitleDisplayStyle != XlsxTitleDisplayStyle.SeparateCellsInColumns)
      {
        // The lowest-numbered visible title wins. All title column indices are equal in this mode,
        // so the choice only decides which header and alignment the combined column uses.
        if (ShowTitle1)
        {
          ColumnIndexTitles = ColumnIndexTitle1;
          HeaderTitles = HeaderTitle1;
          AlignHorzTitles = AlignHorzTitle1;
        }
        else if (ShowTitle2)
        {
          ColumnIndexTitles = ColumnIndexTitle2;
          HeaderTitles = HeaderTitle2;
          AlignHorzTitles = AlignHorzTitle2;
        }
        else if (ShowTitle3)
        {
          ColumnIndexTitles = ColumnIndexTitle3;
          HeaderTitles = HeaderTitle3;
          AlignHorzTitles = AlignHorzTitle3;
        }
        else if (ShowTitle4)
        {
          ColumnIndexTitles = ColumnIndexTitle4;
          HeaderTitles = HeaderTitle4;
          AlignHorzTitles = AlignHorzTitle4;
        }
      }
    }

    /// <summary>
    /// Sets the defaults that LoadReportTemplate later passes as the current values of slots 0 and
    /// 1.
    /// </summary>
    private DrawingReportOptions()
    {
      RevisionsToShow = DrawingRevisionsToShow.CurrentRevisionOnly;
      TitleDisplayStyle = XlsxTitleDisplayStyle.SeparateCellsInColumns;
    }

    /// <summary>
    /// Chains to the private constructor first, so the defaults exist before the template is read.
    /// </summary>
    public DrawingReportOptions(ReportTemplate reportTemplate) : this()
    {
      LoadReportTemplate(reportTemplate);
    }
  }
}
