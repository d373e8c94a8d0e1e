/*
 * Builds a spreadsheet register of issue records, with the columns, their order, headers and
 * alignment taken from a report template. The constructor loads the template's visible fields into
 * per-column state. Create then writes a header row, sorts the records by a key built from the
 * shown columns, writes one row per record with a blank row between project groups, sets column
 * widths, adds a table and finally calls the base Create. IssueRegisterData holds one record, with
 * its values formatted as it is constructed. Its SortValue must be set before the records are
 * ordered, which Create does.
 */
#region Using

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RalnoVel.TelriRex.Business;
using DocumentFormat.OpenXml.Spreadsheet;
using Dravidor.Cooperative.Business;

#endregion

namespace RalnoVel.TelriRex.Business
{
  /// <summary>
  /// Keeps four sets of state for each field: header text, shown flag, column index counted from 1,
  /// and horizontal alignment. LoadReportTemplate fills them and Create reads them. A field missing
  /// from the template's visible list keeps its defaults, a false shown flag and column 0, so
  /// Create skips every write for it.
  /// </summary>
  internal class IssueRegisterByRecipientXlsxReporter : XlsxCreatorBase
  {
    /// <summary>
    /// Row that receives the header cells. Data rows start one row below it, and ROW_INDEX_START -
    /// 1 is the first argument passed to AddTable.
    /// </summary>
    private const int ROW_INDEX_START = 2;
    private string m_projectNumber;
    private string m_projectName;
    private string m_outIssueCategory;
    private string m_outIssueNumber;
    private string m_outIssueAlternativeNumber;
    private string m_outIssueDate;
    private string m_outIssueSubject;
    private string m_outIssueAdviceMemo;
    private string m_outIssueEmailMessage;
    private string m_numberOfTransmittals;
    private string m_companyName;
    private string m_contactName;
    private string m_address;
    private string m_emailToCcBcc;
    private string m_type;

    private bool m_showProjectNumber;
    private bool m_showProjectName;
    private bool m_showOutIssueCategory;
    private bool m_showOutIssueNumber;
    private bool m_showOutIssueAlternativeNumber;
    private bool m_showOutIssueDate;
    private bool m_showOutIssueSubject;
    private bool m_showOutIssueAdviceMemo;
    private bool m_showOutIssueEmailMessage;
    private bool m_showNumberOfTransmittals;
    private bool m_showCompanyName;
    private bool m_showContactName;
    private bool m_showAddress;
    private bool m_showEmailToCcBcc;
    private bool m_showType;

    private int m_colIndexProjectNumber;
    private int m_colIndexProjectName;
    private int m_colIndexOutIssueCategory;
    private int m_colIndexOutIssueNumber;
    private int m_colIndexOutIssueAlternativeNumber;
    private int m_colIndexOutIssueDate;
    private int m_colIndexOutIssueSubject;
    private int m_colIndexOutIssueAdviceMemo;
    private int m_colIndexOutIssueEmailMessage;
    private int m_colIndexNumberOfTransmittals;
    private int m_colIndexCompanyName;
    private int m_colIndexContactName;
    private int m_colIndexAddress;
    private int m_colIndexEmailToCcBcc;
    private int m_colIndexType;
    /// <summary>
    /// Count of visible template fields. Columns are numbered 1 to this count, so it is also the
    /// highest column index assigned.
    /// </summary>
    private int m_maxColumnIndex;

    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentProjectNumber;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentProjectName;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentOutIssueCategory;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentOutIssueNumber;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentOutIssueAlternativeNumber;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentOutIssueDate;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentOutIssueSubject;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentOutIssueAdviceMemo;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentOutIssueEmailMessage;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentNumberOfTransmittals;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentCompanyName;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentContactName;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentAddress;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentEmailToCcBcc;
    private DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues m_horizontalAlignmentType;

    /// <summary>
    /// Set once by LoadReportTemplate; Create reads its title for the sheet name and Title returns
    /// the same text.
    /// </summary>
    public ReportTemplate ReportTemplate { get; private set; }
    public ReportTemplateTypeKey ReportTemplateTypeKey { get; private set; }
    /// <summary>
    /// Stored as passed in; Create sets each record's SortValue but only reads the array through a
    /// sorted view, so its own order stays unchanged.
    /// </summary>
    public IssueRegisterData[] IssueRegisterData { get; private set; }

    /// <summary>
    /// Copies page size and orientation from the template, then gives each visible field a column
    /// by its position in the list GetSortedVisibleFields returns. Example: a visible list of
    /// ProjectNumber, OutIssueDate, CompanyName gives columns 1, 2 and 3, and m_maxColumnIndex
    /// becomes 3. If the same field key appears twice, the later entry overwrites the earlier one's
    /// column, header, shown flag and alignment.
    /// </summary>
    private void LoadReportTemplate(ReportTemplate reportTemplate)
    {
      ReportTemplate = reportTemplate;
      PaperSize = reportTemplate.PaperSize;
      PageOrientation = reportTemplate.PageOrientation;
      ReportTemplateTypeKey = (ReportTemplateTypeKey)ReportTemplate.ReportTemplateType.Key;
      ReportTemplateFields fields = reportTemplate.Fields;
      var visibleFields = fields.GetSortedVisibleFields();
      m_maxColumnIndex = visibleFields.Count;
      for (int i = 0; i < visibleFields.Count; i++)
      {
        var field = visibleFields[i];
        var fieldKey = (ReportTemplateIssueRegisterByRecipientXlsxField)field.Field;
        // The loop index starts at 0, so adding 1 puts the first visible field in column 1 and the
        // last one in column m_maxColumnIndex.
        int colIndex = i + 1;
        switch (fieldKey)
        {
          case ReportTemplateIssueRegisterByRecipientXlsxField.ProjectNumber:
            m_colIndexProjectNumber = colIndex;
            // Copied from the field rather than set to true, so Create writes this column only
            // while the field reports itself visible.
            m_showProjectNumber = field.IsVisible;
            m_projectNumber = field.Header;
            m_horizontalAlignmentProjectNumber = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.ProjectName:
            m_colIndexProjectName = colIndex;
            m_showProjectName = field.IsVisible;
            m_projectName = field.Header;
            m_horizontalAlignmentProjectName = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueCategory:
            m_colIndexOutIssueCategory = colIndex;
            m_showOutIssueCategory = field.IsVisible;
            m_outIssueCategory = field.Header;
            m_horizontalAlignmentOutIssueCategory = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueNumber:
            m_colIndexOutIssueNumber = colIndex;
            m_showOutIssueNumber = field.IsVisible;
            m_outIssueNumber = field.Header;
            m_horizontalAlignmentOutIssueNumber = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueAlternativeNumber:
            m_colIndexOutIssueAlternativeNumber = colIndex;
            m_showOutIssueAlternativeNumber = field.IsVisible;
            m_outIssueAlternativeNumber = field.Header;
            m_horizontalAlignmentOutIssueAlternativeNumber = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueDate:
            m_colIndexOutIssueDate = colIndex;
            m_showOutIssueDate = field.IsVisible;
            m_outIssueDate = field.Header;
            m_horizontalAlignmentOutIssueDate = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueSubject:
            m_colIndexOutIssueSubject = colIndex;
            m_showOutIssueSubject = field.IsVisible;
            m_outIssueSubject = field.Header;
            m_horizontalAlignmentOutIssueSubject = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueAdviceMemo:
            m_colIndexOutIssueAdviceMemo = colIndex;
            m_showOutIssueAdviceMemo = field.IsVisible;
            m_outIssueAdviceMemo = field.Header;
            m_horizontalAlignmentOutIssueAdviceMemo = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueEmailMessage:
            m_colIndexOutIssueEmailMessage = colIndex;
            m_showOutIssueEmailMessage = field.IsVisible;
            m_outIssueEmailMessage = field.Header;
            m_horizontalAlignmentOutIssueEmailMessage = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.NumberOfTransmittals:
            m_colIndexNumberOfTransmittals = colIndex;
            m_showNumberOfTransmittals = field.IsVisible;
            m_numberOfTransmittals = field.Header;
            m_horizontalAlignmentNumberOfTransmittals = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.CompanyName:
            m_colIndexCompanyName = colIndex;
            m_showCompanyName = field.IsVisible;
            m_companyName = field.Header;
            m_horizontalAlignmentCompanyName = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.ContactName:
            m_colIndexContactName = colIndex;
            m_showContactName = field.IsVisible;
            m_contactName = field.Header;
            m_horizontalAlignmentContactName = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.Address:
            m_colIndexAddress = colIndex;
            m_showAddress = field.IsVisible;
            m_address = field.Header;
            m_horizontalAlignmentAddress = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.EmailToCcBcc:
            m_colIndexEmailToCcBcc = colIndex;
            m_showEmailToCcBcc = field.IsVisible;
            m_emailToCcBcc = field.Header;
            m_horizontalAlignmentEmailToCcBcc = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          case ReportTemplateIssueRegisterByRecipientXlsxField.Type:
            m_colIndexType = colIndex;
            m_showType = field.IsVisible;
            m_type = field.Header;
            m_horizontalAlignmentType = field.AlignmentHorizontal.ToSpreadsheet();
            break;
          // A key with no case still takes up a column number, because colIndex comes from the
          // loop position, but nothing is written to that column.
          default:
            break;
        }
      }
    }

    /// <summary>
    /// Current worksheet row. Create moves it past the header, past each data row and past each
    /// project break, and uses its final value as the last row of the table.
    /// </summary>
    private int m_rowIndex = ROW_INDEX_START;

    /// <summary>
    /// The template is loaded first because every column position, header, alignment and shown flag
    /// comes from it; the data array is then stored as given.
    /// </summary>
    public IssueRegisterByRecipientXlsxReporter(string path, 
                                                ReportTemplate reportTemplate,
                                                IssueRegisterData[] issueRegisterData)
      : base(path)
    {
      LoadReportTemplate(reportTemplate);
      IssueRegisterData = issueRegisterData;
    }

    /// <summary>
    /// Runs in a fixed order: header row, sort keys, sorted data rows, column widths, table, then
    /// the base Create. SetSortValue must run on every record before OrderBy reads SortValue, and
    /// base.Create comes last so that it sees every cell written here.
    /// </summary>
    public override void Create()
    {
      AddHeader();
      // A longer title leaves Sheet1's name as it was, while Title still returns the full text.
      if (ReportTemplate.TitleOrName.Length <= 31) // Spreadsheet sheet name has maximum 31 characters.
        Sheet1.Name = ReportTemplate.TitleOrName;
      if (m_showProjectNumber)
        SetHeader(m_colIndexProjectNumber, m_rowIndex, m_projectNumber, m_horizontalAlignmentProjectNumber);
      if (m_showProjectName)
        SetHeader(m_colIndexProjectName, m_rowIndex, m_projectName, m_horizontalAlignmentProjectName);
      if (m_showOutIssueCategory)
        SetHeader(m_colIndexOutIssueCategory, m_rowIndex, m_outIssueCategory, m_horizontalAlignmentOutIssueCategory);
      if (m_showOutIssueNumber)
        SetHeader(m_colIndexOutIssueNumber, m_rowIndex, m_outIssueNumber, m_horizontalAlignmentOutIssueNumber);
      if (m_showOutIssueAlternativeNumber)
        SetHeader(m_colIndexOutIssueAlternativeNumber, m_rowIndex, m_outIssueAlternativeNumber, m_horizontalAlignmentOutIssueAlternativeNumber);
      if (m_showOutIssueDate)
        SetHeader(m_colIndexOutIssueDate, m_rowIndex, m_outIssueDate, m_horizontalAlignmentOutIssueDate);
      if (m_showOutIssueSubject)
        SetHeader(m_colIndexOutIssueSubject, m_rowIndex, m_outIssueSubject, m_horizontalAlignmentOutIssueSubject);
      if (m_showOutIssueAdviceMemo)
        SetHeader(m_colIndexOutIssueAdviceMemo, m_rowIndex, m_outIssueAdviceMemo, m_horizontalAlignmentOutIssueAdviceMemo);
      if (m_showOutIssueEmailMessage)
        SetHeader(m_colIndexOutIssueEmailMessage, m_rowIndex, m_outIssueEmailMessage, m_horizontalAlignmentOutIssueEmailMessage);
      if (m_showNumberOfTransmittals)
        SetHeader(m_colIndexNumberOfTransmittals, m_rowIndex, m_numberOfTransmittals, m_horizontalAlignmentNumberOfTransmittals);
      if (m_showCompanyName)
        SetHeader(m_colIndexCompanyName, m_rowIndex, m_companyName, m_horizontalAlignmentCompanyName);
      if (m_showContactName)
        SetHeader(m_colIndexContactName, m_rowIndex, m_contactName, m_horizontalAlignmentContactName);
      if (m_showAddress)
        SetHeader(m_colIndexAddress, m_rowIndex, m_address, m_horizontalAlignmentAddress);
      if (m_showEmailToCcBcc)
        SetHeader(m_colIndexEmailToCcBcc, m_rowIndex, m_emailToCcBcc, m_horizontalAlignmentEmailToCcBcc);
      if (m_showType)
        SetHeader(m_colIndexType, m_rowIndex, m_type, m_horizontalAlignmentType);
      // Moves from the header row (2) to the first data row (3).
      m_rowIndex++;
      // Each record's key joins only the values of shown columns, ordered by column index, so the
      // sort follows the template's left-to-right layout.
      foreach (var ird in IssueRegisterData)
        ird.SetSortValue(m_showProjectNumber, m_colIndexProjectNumber, m_showProjectName, m_colIndexProjectName, m_showOutIssueCategory, m_colIndexOutIssueCategory, m_showOutIssueNumber, m_colIndexOutIssueNumber,
                         m_showOutIssueDate, m_colIndexOutIssueDate, m_showOutIssueSubject, m_colIndexOutIssueSubject, m_showOutIssueAdviceMemo, m_colIndexOutIssueAdviceMemo, m_showOutIssueEmailMessage, m_colIndexOutIssueEmailMessage,
                         m_showNumberOfTransmittals, m_colIndexNumberOfTransmittals, m_showCompanyName, m_colIndexCompanyName, m_showContactName, m_colIndexContactName,
                         m_showAddress, m_colIndexAddress, m_showEmailToCcBcc, m_colIndexEmailToCcBcc, m_showType, m_colIndexType);
      // OrderBy is stable, so records with equal keys keep their input order. Strings compare with
      // the default comparer for the current culture.
      var sorted = IssueRegisterData.OrderBy(i => i.SortValue);
      string lastProjectNumber = null;
      foreach (var issueRegisterData in sorted)
      {
        // Leaves one blank row whenever the project number changes between two records in sorted
        // order. Example: numbers P1, P1, P2 land on rows 3, 4 and 6, and row 5 stays empty. The
        // null test skips the first record. Records of one project sit together only when the sort
        // key groups them, for example when the project number is the first shown column.
        if (lastProjectNumber != null && issueRegisterData.ProjectNumber != lastProjectNumber)
          m_rowIndex++;
        lastProjectNumber = issueRegisterData.ProjectNumber;
        if (m_showProjectNumber)
          SetSharedText(m_colIndexProjectNumber, m_rowIndex, issueRegisterData.ProjectNumber, m_horizontalAlignmentProjectNumber);
        if (m_showProjectName)
          SetSharedText(m_colIndexProjectName, m_rowIndex, issueRegisterData.ProjectName, m_horizontalAlignmentProjectName);
        if (m_showOutIssueCategory)
          SetSharedText(m_colIndexOutIssueCategory, m_rowIndex, issueRegisterData.OutIssueCategory, m_horizontalAlignmentOutIssueCategory);
        if (m_showOutIssueNumber)
          SetSharedText(m_colIndexOutIssueNumber, m_rowIndex, issueRegisterData.OutIssueNumber, m_horizontalAlignmentOutIssueNumber);
        if (m_showOutIssueAlternativeNumber)
          SetSharedText(m_colIndexOutIssueAlternativeNumber, m_rowIndex, issueRegisterData.OutIssueAlternativeNumber, m_horizontalAlignmentOutIssueAlternativeNumber);
        // The date column gets a date cell and the transmittal count gets a number cell; every
        // other column is written as shared text.
        if (m_showOutIssueDate)
          SetDate(m_colIndexOutIssueDate, m_rowIndex, issueRegisterData.OutIssueDate, m_horizontalAlignmentOutIssueDate);
        if (m_showOutIssueSubject)
          SetSharedText(m_colIndexOutIssueSubject, m_rowIndex, issueRegisterData.OutIssueSubject, m_horizontalAlignmentOutIssueSubject);
        if (m_showOutIssueAdviceMemo)
          SetSharedText(m_colIndexOutIssueAdviceMemo, m_rowIndex, issueRegisterData.OutIssueAdviceMemo, m_horizontalAlignmentOutIssueAdviceMemo);
        if (m_showOutIssueEmailMessage)
          SetSharedText(m_colIndexOutIssueEmailMessage, m_rowIndex, issueRegisterData.OutIssueEmailMessage, m_horizontalAlignmentOutIssueEmailMessage);
        if (m_showNumberOfTransmittals)
          SetNumber(m_colIndexNumberOfTransmittals, m_rowIndex, issueRegisterData.NumberOfTransmittals, m_horizontalAlignmentNumberOfTransmittals);
        if (m_showCompanyName)
          SetSharedText(m_colIndexCompanyName, m_rowIndex, issueRegisterData.CompanyName, m_horizontalAlignmentCompanyName);
        if (m_showContactName)
          SetSharedText(m_colIndexContactName, m_rowIndex, issueRegisterData.ContactName, m_horizontalAlignmentContactName);
        if (m_showAddress)
          SetSharedText(m_colIndexAddress, m_rowIndex, issueRegisterData.Address, m_horizontalAlignmentAddress);
        // The cell shows Display() of the recipients, whereas SetSortValue uses ToString() of the
        // same value.
        if (m_showEmailToCcBcc)
          SetSharedText(m_colIndexEmailToCcBcc, m_rowIndex, issueRegisterData.EmailToCcBcc.Display(), m_horizontalAlignmentEmailToCcBcc);
        if (m_showType)
          SetSharedText(m_colIndexType, m_rowIndex, issueRegisterData.Type, m_horizontalAlignmentType);
        m_rowIndex++;
      }
      // Only the empty case meets this test. With no records the index is 3 after the header, so 3
      // - 2 = 1 < 2 and it becomes 4. A single record already leaves it at 4. An empty register
      // therefore gives AddTable the same final row as one with a single data row.
      if (m_rowIndex - ROW_INDEX_START < ROW_INDEX_START) // No rows written.
        m_rowIndex = ROW_INDEX_START + 2;
      // Widths are set only for shown columns, and each number is passed to SetColumnWidth as
      // given.
      if (m_showProjectNumber)
        WorksheetPart.SetColumnWidth(m_colIndexProjectNumber, 18);
      if (m_showProjectName)
        WorksheetPart.SetColumnWidth(m_colIndexProjectName, 36);
      if (m_showOutIssueCategory)
        WorksheetPart.SetColumnWidth(m_colIndexOutIssueCategory, 20);
      if (m_showOutIssueNumber)
        WorksheetPart.SetColumnWidth(m_colIndexOutIssueNumber, 12);
      if (m_showOutIssueAlternativeNumber)
        WorksheetPart.SetColumnWidth(m_colIndexOutIssueAlternativeNumber, 25);
      if (m_showOutIssueDate)
        WorksheetPart.SetColumnWidth(m_colIndexOutIssueDate, 12);
      if (m_showOutIssueSubject)
        WorksheetPart.SetColumnWidth(m_colIndexOutIssueSubject, 36);
      if (m_showOutIssueAdviceMemo)
        WorksheetPart.SetColumnWidth(m_colIndexOutIssueAdviceMemo, 36);
      if (m_showOutIssueEmailMessage)
        WorksheetPart.SetColumnWidth(m_colIndexOutIssueEmailMessage, 36);
      if (m_showNumberOfTransmittals)
        WorksheetPart.SetColumnWidth(m_colIndexNumberOfTransmittals, 12);
      if (m_showCompanyName)
        WorksheetPart.SetColumnWidth(m_colIndexCompanyName, 12);
      if (m_showContactName)
        WorksheetPart.SetColumnWidth(m_colIndexContactName, 12);
      if (m_showAddress)
        WorksheetPart.SetColumnWidth(m_colIndexAddress, 36);
      if (m_showEmailToCcBcc)
        WorksheetPart.SetColumnWidth(m_colIndexEmailToCcBcc, 20);
      if (m_showType)
        WorksheetPart.SetColumnWidth(m_colIndexType, 16);

      // The first argument works out to 1. The row index now sits one past the last row written,
      // because of the increment at the end of each loop pass.
      var table = AddTable(ROW_INDEX_START - 1, 2, m_maxColumnIndex, m_rowIndex, true);
      base.Create();
    }

    /// <summary>
    /// Returns the template's title-or-name in full, even when Create could not use it as the sheet
    /// name.
    /// </summary>
    protected override string Title
    {
      get
      {
        return ReportTemplate.TitleOrName;
      }
    }
  }

  /// <summary>
  /// One report row. Every value is fixed when the record is constructed; only the sort key is set
  /// afterwards.
  /// </summary>
  [Serializable]
  public class IssueRegisterData
  {
    public string ProjectNumber { get; private set; }
    public string ProjectName { get; private set; }
    public string OutIssueCategory { get; private set; }
    public string OutIssueNumber { get; private set; }
    public string OutIssueAlternativeNumber { get; private set; }
    public DateTime OutIssueDate { get; private set; }
    public string OutIssueSubject { get; private set; }
    public string OutIssueAdviceMemo { get; private set; }
    public string OutIssueEmailMessage { get; private set; }
    public int NumberOfTransmittals { get; private set; }
    public string CompanyName { get; private set; }
    public string ContactName { get; private set; }
    public string Address { get; private set; }
    public EmailToCcBcc EmailToCcBcc { get; private set; }
    public bool IsAdviceOnly { get; private set; }
    public string Type { get; private set; }

    /// <summary>
    /// Stays null until SetSortValue runs; Create calls it on every record before ordering them.
    /// </summary>
    private string m_sortValue = null;
    public string SortValue
    {
      get
      {
        return m_sortValue;
      }
    }

    /// <summary>
    /// Builds the ordering key from the included fields only. Each value is stored under its column
    /// index in a SortedDictionary, so the values are joined left to right by column, separated by
    /// single spaces. Example: CompanyName in column 1 as "Alpha" and ProjectNumber in column 2 as
    /// "P7" give "Alpha P7". If two included fields share an index, only the value assigned later
    /// is kept.
    /// </summary>
    public void SetSortValue(bool includeProjectNumber,
                             int indexProjectNumber,
                             bool includeProjectName,
                             int indexProjectName,
                             bool includeOutIssueCategory,
                             int indexOutIssueCategory,
                             bool includeOutIssueNumber,
                             int indexOutIssueNumber,
                             bool includeOutIssueDate,
                             int indexOutIssueDate,
                             bool includeOutIssueSubject,
                             int indexOutIssueSubject,
                             bool includeOutIssueAdviceMemo,
                             int indexOutIssueAdviceMemo,
                             bool includeOutIssueEmailMessage,
                             int indexOutIssueEmailMessage,
                             bool includeNumberOfTransmittals,
                             int indexNumberOfTransmittals,
                             bool includeCompanyName,
                             int indexCompanyName,
                             bool includeContactName,
                             int indexContactName,
                             bool includeAddress,
                             int indexAddress,
                             bool includeEmailToCcBcc,
                             int indexEmailToCcBcc,
                             bool includeType,
                             int indexType)
    {
      var sorted = new SortedDictionary<int, string>();
      if (includeProjectNumber)
        sorted[indexProjectNumber] = ProjectNumber;
      if (includeProjectName)
        sorted[indexProjectName] = ProjectName;
      if (includeOutIssueCategory)
        sorted[indexOutIssueCategory] = OutIssueCategory;
      if (includeOutIssueNumber)
        sorted[indexOutIssueNumber] = OutIssueNumber;
      // The date goes in as sortable text (year first), so keys compare in time order.
      if (includeOutIssueDate)
        sorted[indexOutIssueDate] = OutIssueDate.ToString("s");
      if (includeOutIssueSubject)
        sorted[indexOutIssueSubject] = OutIssueSubject;
      if (includeOutIssueAdviceMemo)
        sorted[indexOutIssueAdviceMemo] = OutIssueAdviceMemo;
      if (includeOutIssueEmailMessage)
        sorted[indexOutIssueEmailMessage] = OutIssueEmailMessage;
      // The count is compared as text, so 10 orders before 9.
      if (includeNumberOfTransmittals)
        sorted[indexNumberOfTransmittals] = NumberOfTransmittals.ToString();
      if (includeCompanyName)
        sorted[indexCompanyName] = CompanyName;
      if (includeContactName)
        sorted[indexContactName] = ContactName;
      if (includeAddress)
        sorted[indexAddress] = Address;
      if (includeEmailToCcBcc)
        sorted[indexEmailToCcBcc] = EmailToCcBcc.ToString();
      if (includeType)
        sorted[indexType] = Type;
      // String.Join treats a null value as empty, so a missing field still adds its separator:
      // "Alpha", null and "P7" give "Alpha  P7".
      m_sortValue = String.Join(" ", sorted.Values);
    }

    /// <summary>
    /// Builds a row for a recipient given as a contact with email addresses. ProjectNumber is
    /// assigned before OutIssueNumber because the number is formatted from it. EmailToCcBcc and
    /// IsAdviceOnly are assigned before Type, which is derived from both.
    /// </summary>
    public IssueRegisterData(
      string projectNumber,
      string projectName,
      string outIssueCategory,
      int outIssueNumber,
      string outIssueAlternativeNumber,
      DateTime outIssueDateUtc,
      string outIssueSubject,
      string outIssueAdviceMemo,
      string outIssueEmailMessage,
      int numberOfTransmittals,
      string companyName,
      string contactSurname,
      string contactFirstName,
      string address,
      EmailToCcBcc emailToCcBcc,
      bool isAdviceOnly)
    {
      ProjectNumber = projectNumber;
      ProjectName = projectName;
      OutIssueCategory = outIssueCategory;
      OutIssueNumber = Project.FormatOutIssueNumber(ProjectNumber, outIssueNumber);
      OutIssueAlternativeNumber = outIssueAlternativeNumber;
      // ToLocalTime converts from UTC to the local zone of the machine it runs on. A value whose
      // Kind is Local is returned unchanged, and an Unspecified value is treated as UTC.
      OutIssueDate = outIssueDateUtc.ToLocalTime();
      OutIssueSubject = outIssueSubject;
      OutIssueAdviceMemo = outIssueAdviceMemo;
      OutIssueEmailMessage = outIssueEmailMessage;
      NumberOfTransmittals = numberOfTransmittals;
      CompanyName = companyName;
      // The contact is stored as one text already formatted from surname and first name, so the
      // report never sees the two parts apart.
      ContactName = ContactBase<Contact>.FormatSurnameFirstName(contactSurname, contactFirstName);
      Address = address;
      EmailToCcBcc = emailToCcBcc;
      IsAdviceOnly = isAdviceOnly;
      Type = RecipientEmail.GetDeliveryMethod(EmailToCcBcc, IsAdviceOnly);
    }

    /// <summary>
    /// Builds a row for a recipient given only as a company and postal address. It has no contact
    /// name and no email recipients, is not advice-only, and its type is fixed to the full-issue
    /// string rather than derived.
    /// </summary>
    public IssueRegisterData(
      string projectNumber,
      string projectName,
      string outIssueCategory,
      int outIssueNumber,
      string outIssueAlternativeNumber,
      DateTime outIssueDateUtc,
      string outIssueSubject,
      string outIssueAdviceMemo,
      string outIssueEmailMessage,
      int numberOfTransmittals,
      string companyName,
      string line1,
      string line2,
      string line3,
      string locality,
      string state,
      string postCode,
      string countryCode)
    {
      ProjectNumber = projectNumber;
      ProjectName = projectName;
      OutIssueCategory = outIssueCategory;
      OutIssueNumber = Project.FormatOutIssueNumber(ProjectNumber, outIssueNumber);
      OutIssueAlternativeNumber = outIssueAlternativeNumber;
      OutIssueDate = outIssueDateUtc.ToLocalTime();
      OutIssueSubject = outIssueSubject;
      OutIssueAdviceMemo = outIssueAdviceMemo;
      OutIssueEmailMessage = outIssueEmailMessage;
      NumberOfTransmittals = numberOfTransmittals;
      CompanyName = companyName;
      ContactName = String.Empty;
      // The seven address parts are combined here into the single Address text that the worksheet
      // shows and that the sort key uses.
      Address = Dravidor.Business.AddressHelper.GetDisplay(line1, line2, line3, locality, state, postCode, countryCode, false);
      EmailToCcBcc = EmailToCcBcc.None;
      IsAdviceOnly = false;
      Type = RalnoVel.TelriRex.Business.StringsCtb.FullIssue;
    }
  }
}
