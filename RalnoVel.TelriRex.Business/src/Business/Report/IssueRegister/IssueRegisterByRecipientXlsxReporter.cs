/*
 * Builds an Excel worksheet of issue register records, with columns chosen, ordered, titled and
 * aligned by a report template. The constructor runs LoadReportTemplate, which gives each visible
 * template field a 1-based column number, header text, a show flag and an alignment, and then
 * keeps the records. Create writes the header row, gives every record a sort key built from the
 * shown columns in column order, and writes the records in key order with a blank row between
 * project numbers. It then sets column widths, wraps the written range in a table and hands off to
 * the base class. IssueRegisterData holds one record, with its values formatted once when it is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalnoVel.TelriRex.Business;
using Dravidor.Cooperative.Business;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

namespace RalnoVel.TelriRex.Business.Report.IssueRegister
{
    /// <summary>
    /// Keeps per-column state in four parallel groups of fields: header text, show flag, column
    /// number and alignment. LoadReportTemplate fills them and Create reads them, so the
    /// constructor must run first, which it always does.
    /// </summary>
    internal class IssueRegisterByRecipientXlsxReporter : XlsxCreatorBase
    {
        /// <summary>
        /// Worksheet row that holds the column headers. Data starts on the row after it, and the
        /// minimum table size and the table's top row are both worked out from this value.
        /// </summary>
        private const int ROW_INDEX_START = 2;

        #region Private Variables

        /// <summary>
        /// Header captions, taken from each template field's Header. Only the captions of fields
        /// whose show flag is set get written.
        /// </summary>
        private string m_projectNumber, m_projectName, m_outIssueCategory, m_outIssueNumber, m_outIssueDate, m_outIssueSubject, m_outIssueAdviceMemo, m_outIssueEmailMessage, m_numberOfTransmittals,
            m_companyName, m_contactName, m_address, m_emailToCcBcc, m_type;

        /// <summary>
        /// Show flags. A field that is not in the visible list keeps the default false, so Create
        /// writes no header, no data, no width and no sort part for it.
        /// </summary>
        private bool m_showProjectNumber, m_showProjectName, m_showOutIssueCategory, m_showOutIssueNumber, m_showOutIssueDate, m_showOutIssueSubject, m_showOutIssueAdviceMemo,
            m_showOutIssueEmailMessage, m_showNumberOfTransmittals, m_showCompanyName, m_showContactName, m_showAddress, m_showEmailToCcBcc, m_showType;

        /// <summary>
        /// 1-based column numbers, given by position in the sorted visible list. m_maxColumnIndex
        /// is that list's length and sets the table's right edge, so a template with four visible
        /// fields gives a table four columns wide.
        /// </summary>
        private int m_colIndexProjectNumber, m_colIndexProjectName, m_colIndexOutIssueCategory, m_colIndexOutIssueNumber, m_colIndexOutIssueDate, m_colIndexOutIssueSubject,
            m_colIndexOutIssueAdviceMemo, m_colIndexOutIssueEmailMessage, m_colIndexNumberOfTransmittals, m_colIndexCompanyName, m_colIndexContactName, m_colIndexAddress, m_colIndexEmailToCcBcc, m_colIndexType,
            m_maxColumnIndex;

        /// <summary>
        /// Spreadsheet alignments converted from the template's settings. Each one is used for both
        /// the header cell and the data cells of its column.
        /// </summary>
        private HorizontalAlignmentValues m_horizontalAlignmentProjectNumber, m_horizontalAlignmentProjectName, m_horizontalAlignmentOutIssueCategory, m_horizontalAlignmentOutIssueNumber, m_horizontalAlignmentOutIssueDate, m_horizontalAlignmentOutIssueSubject,
            m_horizontalAlignmentOutIssueAdviceMemo, m_horizontalAlignmentOutIssueEmailMessage, m_horizontalAlignmentNumberOfTransmittals, m_horizontalAlignmentCompanyName, m_horizontalAlignmentContactName, m_horizontalAlignmentAddress,
            m_horizontalAlignmentEmailToCcBcc, m_horizontalAlignmentType;
        #endregion


        #region Public Properties

        /// <summary>
        /// Template given to the constructor. Title reads its Name, and Create reads it again for
        /// the sheet name.
        /// </summary>
        public ReportTemplate ReportTemplate
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Set from the template's type key during loading. This class does not read it anywhere
        /// else.
        /// </summary>
        public ReportTemplateTypeKey ReportTemplateTypeKey
        {
            get;
            private set;
        }

        /// <summary>
        /// Records to write. Create sets each record's sort key in place before it orders them.
        /// </summary>
        public IssueRegisterData[] IssueRegisterData
        {
            get;
            private set;
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Set report variables from the ReportTemplate object.
        /// </summary>
        private void LoadReportTemplate(ReportTemplate reportTemplate)
        {
            // Stores the template first, because the next line and later calls to Title both read
            // it through the property.
            ReportTemplate = reportTemplate;
            // The template type's raw key is cast to the enum. A key with no matching enum member
            // still converts and does not throw here.
            ReportTemplateTypeKey = (ReportTemplateTypeKey)ReportTemplate.ReportTemplateType.Key;

            ReportTemplateFields reportTemplateFields = reportTemplate.Fields;

            // Position in this list sets the column order. The list's length is the table width.
            List<ReportTemplateField> visibleSortedReportTemplateFields = reportTemplateFields.GetSortedVisibleFields();
            this.m_maxColumnIndex = visibleSortedReportTemplateFields.Count;

            for (int i = 0; i < visibleSortedReportTemplateFields.Count; i++)
            {
                ReportTemplateField reportTemplateField = visibleSortedReportTemplateFields[i];
                // Each field's identifier is cast to this report's own enum. A value that matches
                // none of the cases below is skipped, leaving its column empty but still counted
                // in the width.
                ReportTemplateIssueRegisterByRecipientXlsxField reportTemplateIssueRegisterByRecipientXlsxField = (ReportTemplateIssueRegisterByRecipientXlsxField)reportTemplateField.Field;
                // Column numbers start at 1. For example, the third visible field, at i = 2, gets
                // column 3.
                int colIndex = i + 1;

                // Each case stores the same four settings for one report column. If two fields
                // share an identifier, the later one in the list overwrites the earlier.
                switch (reportTemplateIssueRegisterByRecipientXlsxField)
                {
                    case ReportTemplateIssueRegisterByRecipientXlsxField.ProjectNumber:
                        m_colIndexProjectNumber = colIndex;
                        m_showProjectNumber = reportTemplateField.IsVisible;
                        m_projectNumber = reportTemplateField.Header;
                        m_horizontalAlignmentProjectNumber = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateIssueRegisterByRecipientXlsxField.ProjectName:
                        m_colIndexProjectName = colIndex;
                        m_showProjectName = reportTemplateField.IsVisible;
                        m_projectName = reportTemplateField.Header;
                        m_horizontalAlignmentProjectName = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueCategory:
                        m_colIndexOutIssueCategory = colIndex;
                        m_showOutIssueCategory = reportTemplateField.IsVisible;
                        m_outIssueCategory = reportTemplateField.Header;
                        m_horizontalAlignmentOutIssueCategory = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueNumber:
                        m_colIndexOutIssueNumber = colIndex;
                        m_showOutIssueNumber = reportTemplateField.IsVisible;
                        m_outIssueNumber = reportTemplateField.Header;
                        m_horizontalAlignmentOutIssueNumber = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueDate:
                        m_colIndexOutIssueDate = colIndex;
                        m_showOutIssueDate = reportTemplateField.IsVisible;
                        m_outIssueDate = reportTemplateField.Header;
                        m_horizontalAlignmentOutIssueDate = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueSubject:
                        m_colIndexOutIssueSubject = colIndex;
                        m_showOutIssueSubject = reportTemplateField.IsVisible;
                        m_outIssueSubject = reportTemplateField.Header;
                        m_horizontalAlignmentOutIssueSubject = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueAdviceMemo:
                        m_colIndexOutIssueAdviceMemo = colIndex;
                        m_showOutIssueAdviceMemo = reportTemplateField.IsVisible;
                        m_outIssueAdviceMemo = reportTemplateField.Header;
                        m_horizontalAlignmentOutIssueAdviceMemo = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueEmailMessage:
                        m_colIndexOutIssueEmailMessage = colIndex;
                        m_showOutIssueEmailMessage = reportTemplateField.IsVisible;
                        m_outIssueEmailMessage = reportTemplateField.Header;
                        m_horizontalAlignmentOutIssueEmailMessage = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;   
                    case ReportTemplateIssueRegisterByRecipientXlsxField.NumberOfTransmittals:
                        m_colIndexNumberOfTransmittals = colIndex;
                        m_showNumberOfTransmittals = reportTemplateField.IsVisible;
                        m_numberOfTransmittals = reportTemplateField.Header;
                        m_horizontalAlignmentNumberOfTransmittals = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateIssueRegisterByRecipientXlsxField.CompanyName:
                        m_colIndexCompanyName = colIndex;
                        m_showCompanyName = reportTemplateField.IsVisible;
                        m_companyName = reportTemplateField.Header;
                        m_horizontalAlignmentCompanyName = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateIssueRegisterByRecipientXlsxField.ContactName:
                        m_colIndexContactName = colIndex;
                        m_showContactName = reportTemplateField.IsVisible;
                        m_contactName = reportTemplateField.Header;
                        m_horizontalAlignmentContactName = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateIssueRegisterByRecipientXlsxField.Address:
                        m_colIndexAddress = colIndex;
                        m_showAddress = reportTemplateField.IsVisible;
                        m_address = reportTemplateField.Header;
                        m_horizontalAlignmentAddress = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;
                    case ReportTemplateIssueRegisterByRecipientXlsxField.EmailToCcBcc:
                        m_colIndexEmailToCcBcc = colIndex;
                        m_showEmailToCcBcc = reportTemplateField.IsVisible;
                        m_emailToCcBcc = reportTemplateField.Header;
                        m_horizontalAlignmentEmailToCcBcc = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break; 
                    case ReportTemplateIssueRegisterByRecipientXlsxField.Type:
                        m_colIndexType = colIndex;
                        m_showType = reportTemplateField.IsVisible;
                        m_type = reportTemplateField.Header;
                        m_horizontalAlignmentType = reportTemplateField.AlignmentHorizontal.ToSpreadsheet();
                        break;                    
                }
            }
        }

        #endregion


        #region Constructor

        /// <summary>
        /// Row cursor that Create moves down the sheet, starting at the header row. Nothing resets
        /// it, so the rows it reaches carry over to any later Create call on the same instance.
        /// </summary>
        private int m_rowIndex = ROW_INDEX_START;

        /// <summary>
        /// The path goes to the base class. The template is loaded before the records are stored,
        /// and Create relies on both.
        /// </summary>
        public IssueRegisterByRecipientXlsxReporter(string path, ReportTemplate reportTemplate, IssueRegisterData[] issueRegisterData) : base(path)
        {
            LoadReportTemplate(reportTemplate);

            this.IssueRegisterData = issueRegisterData;
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Steps run in a fixed order: base header, headers, sort keys, data rows, minimum size,
        /// widths, table, then base Create to finish the output.
        /// </summary>
        public override void Create()
        {
            // The base class's header step runs before any cell on the header row is set.
            AddHeader();

            // sheet name cannot be more that 31 characters
            if (ReportTemplate.Name.Length <= 31)
                Sheet1.Name = ReportTemplate.Name;

            // Header cells all go on the ROW_INDEX_START row. Each is placed at its column and
            // alignment, and only if its field is shown.
            if (m_showProjectNumber)
                SetHeader(m_colIndexProjectNumber, m_rowIndex, m_projectNumber, m_horizontalAlignmentProjectNumber);
            if (m_showProjectName)
                SetHeader(m_colIndexProjectName, m_rowIndex, m_projectName, m_horizontalAlignmentProjectName);
            if (m_showOutIssueCategory)
                SetHeader(m_colIndexOutIssueCategory, m_rowIndex, m_outIssueCategory, m_horizontalAlignmentOutIssueCategory);
            if (m_showOutIssueNumber)
                SetHeader(m_colIndexOutIssueNumber, m_rowIndex, m_outIssueNumber, m_horizontalAlignmentOutIssueNumber);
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
            // Moves the cursor past the header row, so the first record lands on row 3.
            m_rowIndex++;


            // Sorting:
            foreach (IssueRegisterData issueRegister in IssueRegisterData)
                issueRegister.SetSortValue(m_showProjectNumber, m_colIndexProjectNumber,
                    m_showProjectName, m_colIndexProjectName,
                    m_showOutIssueCategory, m_colIndexOutIssueCategory,
                    m_showOutIssueNumber, m_colIndexOutIssueNumber, 

                    m_showOutIssueDate, m_colIndexOutIssueDate,
                    m_showOutIssueSubject, m_colIndexOutIssueSubject,
                    m_showOutIssueAdviceMemo, m_colIndexOutIssueAdviceMemo,
                    m_showOutIssueEmailMessage, m_colIndexOutIssueEmailMessage, 

                    m_showNumberOfTransmittals, m_colIndexNumberOfTransmittals,
                    m_showCompanyName, m_colIndexCompanyName,
                    m_showContactName, m_colIndexContactName,

                    m_showAddress, m_colIndexAddress,
                    m_showEmailToCcBcc, m_colIndexEmailToCcBcc,
                    m_showType, m_colIndexType);

            // generate a sorted list (LINQ query) based on the previously built sort key 'OrderBy'
            var IssueRegisterDataSorted =
                from i in IssueRegisterData
                orderby i.SortValue
                select i;

            // Data
            string projectNumberPrevious = null;
            // Records are written in sorted order, one row each, at the shared cursor.
            foreach (var issueRegister in IssueRegisterDataSorted)
            {
                // add one blank row for every project number to separate
                if (projectNumberPrevious != null && issueRegister.ProjectNumber != projectNumberPrevious)
                    m_rowIndex++;
                // Updated on every record so that the next comparison is against the row just
                // written.
                projectNumberPrevious = issueRegister.ProjectNumber;

                if (m_showProjectNumber)
                    SetSharedText(m_colIndexProjectNumber, m_rowIndex, issueRegister.ProjectNumber, m_horizontalAlignmentProjectNumber);
                if (m_showProjectName)
                    SetSharedText(m_colIndexProjectName, m_rowIndex, issueRegister.ProjectName, m_horizontalAlignmentProjectName);
                if (m_showOutIssueCategory)
                    SetSharedText(m_colIndexOutIssueCategory, m_rowIndex, issueRegister.OutIssueCategory, m_horizontalAlignmentOutIssueCategory);
                if (m_showOutIssueNumber)
                    SetSharedText(m_colIndexOutIssueNumber, m_rowIndex, issueRegister.OutIssueNumber, m_horizontalAlignmentOutIssueNumber);
                // The date is written with the date setter and the transmittal count with the
                // number setter. All the other values go in as shared text.
                if (m_showOutIssueDate)
                    SetDate(m_colIndexOutIssueDate, m_rowIndex, issueRegister.OutIssueDate, m_horizontalAlignmentOutIssueDate);
                if (m_showOutIssueSubject)
                    SetSharedText(m_colIndexOutIssueSubject, m_rowIndex, issueRegister.OutIssueSubject, m_horizontalAlignmentOutIssueSubject);
                if (m_showOutIssueAdviceMemo)
                    SetSharedText(m_colIndexOutIssueAdviceMemo, m_rowIndex, issueRegister.OutIssueAdviceMemo, m_horizontalAlignmentOutIssueAdviceMemo);
                if (m_showOutIssueEmailMessage)
                    SetSharedText(m_colIndexOutIssueEmailMessage, m_rowIndex, issueRegister.OutIssueEmailMessage, m_horizontalAlignmentOutIssueEmailMessage);
                if (m_showNumberOfTransmittals)
                    SetNumber(m_colIndexNumberOfTransmittals, m_rowIndex, issueRegister.NumberOfTransmittals, m_horizontalAlignmentNumberOfTransmittals);
                if (m_showCompanyName)
                    SetSharedText(m_colIndexCompanyName, m_rowIndex, issueRegister.CompanyName, m_horizontalAlignmentCompanyName);
                if (m_showContactName)
                    SetSharedText(m_colIndexContactName, m_rowIndex, issueRegister.ContactName, m_horizontalAlignmentContactName);
                if (m_showAddress)
                    SetSharedText(m_colIndexAddress, m_rowIndex, issueRegister.Address, m_horizontalAlignmentAddress);
                // The sheet shows EmailToCcBcc through Display(), but the sort key uses
                // ToString(), so the text shown and the text sorted on can differ.
                if (m_showEmailToCcBcc)
                    SetSharedText(m_colIndexEmailToCcBcc, m_rowIndex, issueRegister.EmailToCcBcc.Display(), m_horizontalAlignmentEmailToCcBcc);
                if (m_showType)
                    SetSharedText(m_colIndexType, m_rowIndex, issueRegister.Type, m_horizontalAlignmentType);
            
                // After the loop, the cursor points to the row below the last record.
                m_rowIndex++;
            }

            // set minimimum row count so table doesn't break if there is no user data
            if (m_rowIndex - ROW_INDEX_START < ROW_INDEX_START)
                m_rowIndex = ROW_INDEX_START + 2;

            // set column widths
            if (m_showProjectNumber)
                WorksheetPart.SetColumnWidth(m_colIndexProjectNumber, 18);
            // Widths are fixed per column, in the units SetColumnWidth takes. Hidden columns get
            // no width.
            if (m_showProjectName)
                WorksheetPart.SetColumnWidth(m_colIndexProjectName, 36);
            if (m_showOutIssueCategory)
                WorksheetPart.SetColumnWidth(m_colIndexOutIssueCategory, 20);
            if (m_showOutIssueNumber)
                WorksheetPart.SetColumnWidth(m_colIndexOutIssueNumber, 12);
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

            // The table starts at column 1 on the header row and reaches the column count and the
            // final cursor row.
            Table table = AddTable(1, ROW_INDEX_START, m_maxColumnIndex, m_rowIndex, true);

            // The base class finishes the document only after every cell, width and the table are
            // in place.
            base.Create();
        }

        #endregion


        #region Protected Inherited Properties

        /// <summary>
        /// The template name in upper case, converted with the current culture's rules.
        /// </summary>
        protected override string Title
        {
            get
            {
                return ReportTemplate.Name.ToUpper();
            }
        }

#endregion
    }


    /// <summary>
    /// One register record. Every property is set only in a constructor, and the sort key only in
    /// SetSortValue.
    /// </summary>
    [Serializable]
    public class IssueRegisterData
    {
        #region Public Properties

        /// <summary>
        /// Kept as given. Create compares it between consecutive rows to decide where blank
        /// separator rows go.
        /// </summary>
        public string ProjectNumber
        {
            get;
            private set;
        }

        public string ProjectName
        {
            get;
            private set;
        }

        public string OutIssueCategory
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds the formatted issue number from Project.FormatOutIssueNumber, so the raw integer
        /// is not kept.
        /// </summary>
        public string OutIssueNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds local time, converted from the constructor's UTC argument.
        /// </summary>
        public DateTime OutIssueDate
        {
            get;
            private set;
        }

        public string OutIssueSubject
        {
            get;
            private set;
        }

        public string OutIssueAdviceMemo
        {
            get;
            private set;
        }

        public string OutIssueEmailMessage
        {
            get;
            private set;
        }

        public int NumberOfTransmittals
        {
            get;
            private set;
        }

        public string CompanyName
        {
            get;
            private set;
        }

        public string ContactName
        {
            get;
            private set;
        }

        public string Address
        {
            get;
            private set;
        }

        /// <summary>
        /// None for records built from a postal address.
        /// </summary>
        public EmailToCcBcc EmailToCcBcc
        {
            get;
            private set;
        }

        public bool IsAdviceOnly
        {
            get;
            private set;
        }

        /// <summary>
        /// Delivery method text. It is worked out from the email and advice settings, or fixed for
        /// address-based records.
        /// </summary>
        public string Type
        {
            get;
            private set;
        }

        /// <summary>
        /// Stays null until SetSortValue has run. Create sets it on every record before ordering
        /// them.
        /// </summary>
        public string SortValue
        {
            get
            {
                return m_sortValue;
            }
        }

        /// <summary>
        /// Backing field for SortValue. Only SetSortValue assigns it.
        /// </summary>
        private string m_sortValue = null;

        /// <summary>
        /// Takes a show flag and a column number for each report field. Only shown fields add a
        /// part, and each part is keyed by its column number.
        /// </summary>
        public void SetSortValue(bool includeProjectNumber, int indexProjectNumber, 
            bool includeProjectName, int indexProjectName,
            bool includeOutIssueCategory, int indexOutIssueCategory,
            bool includeOutIssueNumber, int indexOutIssueNumber,

            bool includeOutIssueDate, int indexOutIssueDate, 
            bool includeOutIssueSubject, int indexOutIssueSubject,
            bool includeOutIssueAdviceMemo, int indexOutIssueAdviceMemo, 
            bool includeOutIssueEmailMessage, int indexOutIssueEmailMessage,

            bool includeNumberOfTransmittals, int indexNumberOfTransmittals,
            bool includeCompanyName, int indexCompanyName, 
            bool includeContactName, int indexContactName, 

            bool includeAddress, int indexAddress,
            bool includeEmailToCcBcc, int indexEmailToCcBcc,
            bool includeType, int indexType)
        {
            // the SortedDictionary orders it's Keys (which we then concatenate as a string to sort by that)
            SortedDictionary<int, string> sortedValues = new SortedDictionary<int, string>();

            // Indexing instead of Add means two fields with the same column number do not throw.
            // The one set later wins.
            if (includeProjectNumber)
                sortedValues[indexProjectNumber] = ProjectNumber;
            if (includeProjectName)
                sortedValues[indexProjectName] = ProjectName;
            if (includeOutIssueCategory)
                sortedValues[indexOutIssueCategory] = OutIssueCategory;
            if (includeOutIssueNumber)
                sortedValues[indexOutIssueNumber] = OutIssueNumber;

            // The date goes in as sortable text (year first), so keys compare in time order.
            if (includeOutIssueDate)
                sortedValues[indexOutIssueDate] = OutIssueDate.ToString("s");
            if (includeOutIssueSubject)
                sortedValues[indexOutIssueSubject] = OutIssueSubject;
            if (includeOutIssueAdviceMemo)
                sortedValues[indexOutIssueAdviceMemo] = OutIssueAdviceMemo;
            if (includeOutIssueEmailMessage)
                sortedValues[indexOutIssueEmailMessage] = OutIssueEmailMessage;

            // The count becomes text, so it compares as a string inside the joined key.
            if (includeNumberOfTransmittals)
                sortedValues[indexNumberOfTransmittals] = NumberOfTransmittals.ToString();
            if (includeCompanyName)
                sortedValues[indexCompanyName] = CompanyName;
            if (includeContactName)
                sortedValues[indexContactName] = ContactName;

            if (includeAddress)
                sortedValues[indexAddress] = Address;
            if (includeEmailToCcBcc)
                sortedValues[indexEmailToCcBcc] = EmailToCcBcc.ToString();
            if (includeType)
                sortedValues[indexType] = Type;

            // The dictionary keeps its keys in ascending order, so the values come out in column
            // order. For example, Type in column 1 and project number in column 2 give the type, a
            // space, then the project number. A null value adds an empty part, and with no shown
            // fields the key is the empty string.
            m_sortValue = string.Join(" ", sortedValues.Values);
        }

        #endregion


        #region Constructor

        /// <summary>
        /// Builds a record for an email recipient. Type comes from the email settings and the
        /// advice-only flag.
        /// </summary>
        public IssueRegisterData(string projectNumber, string projectName,
            string outIssueCategory, int outIssueNumber, DateTime outIssueDateUtc,
            string outIssueSubject, string outIssueAdviceMemo, string outIssueEmailMessage, int numberOfTransmittals, 
            string companyName, string contactName, string address, 
            EmailToCcBcc emailToCcBcc, bool isAdviceOnly)
        {
            ProjectNumber = projectNumber;
            ProjectName = projectName;

            OutIssueCategory = outIssueCategory;
            // Reads ProjectNumber, which was set just above, so that assignment has to come first.
            OutIssueNumber = Project.FormatOutIssueNumber(ProjectNumber, outIssueNumber);
            // ToLocalTime treats an Unspecified kind as UTC and leaves a Local one unchanged.
            OutIssueDate = outIssueDateUtc.ToLocalTime();
            OutIssueSubject = outIssueSubject;
            OutIssueAdviceMemo = outIssueAdviceMemo;
            OutIssueEmailMessage = outIssueEmailMessage;

            NumberOfTransmittals = numberOfTransmittals;
            CompanyName = companyName;
            ContactName = contactName;

            Address = address;
            EmailToCcBcc = emailToCcBcc;
            IsAdviceOnly = isAdviceOnly;

            // Runs after EmailToCcBcc and IsAdviceOnly are set, because it reads both properties.
            Type = RecipientEmail.GetDeliveryMethod(EmailToCcBcc, IsAdviceOnly);
        }

        /// <summary>
        /// Builds a record for a postal recipient. It has no email, is never advice-only, and
        /// always has the same Type.
        /// </summary>
        public IssueRegisterData(string projectNumber, string projectName,
            string outIssueCategory, int outIssueNumber, DateTime outIssueDateUtc,
            string outIssueSubject, string outIssueAdviceMemo, string outIssueEmailMessage, int numberOfTransmittals,
            string companyName, string contactName, string line1, string line2, string line3,
            string locality, string state, string postCode, string countryCode)
        {
            ProjectNumber = projectNumber;
            ProjectName = projectName;

            OutIssueCategory = outIssueCategory;
            // Same issue number formatting as the email constructor, which also depends on
            // ProjectNumber being set first.
            OutIssueNumber = Project.FormatOutIssueNumber(ProjectNumber, outIssueNumber);
            OutIssueDate = outIssueDateUtc.ToLocalTime();
            OutIssueSubject = outIssueSubject;
            OutIssueAdviceMemo = outIssueAdviceMemo;
            OutIssueEmailMessage = outIssueEmailMessage;

            NumberOfTransmittals = numberOfTransmittals;
            CompanyName = companyName;
            ContactName = contactName;

            // Joins the separate address parts into one display string, which is what the Address
            // column shows and sorts on.
            Address = Dravidor.Business.AddressHelper.GetDisplay(line1, line2, line3, locality, state, postCode, countryCode, false);
            // The address constructor never sets an email, so the email column shows None's
            // display text for these records.
            EmailToCcBcc = EmailToCcBcc.None;
            IsAdviceOnly = false;

            // The delivery method is fixed here instead of being worked out from email settings.
            Type = StringsCtb.FullIssue;
        }

        #endregion
    }
}
