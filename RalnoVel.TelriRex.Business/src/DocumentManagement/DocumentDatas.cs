/*
 * Reads tabular document data from DataTables into DocumentData rows and applies it to documents
 * and revisions. LoadData upper-cases the column headers, finds each field's column from a list of
 * accepted header names and turns each row into a DocumentData. It indexes each row by file name,
 * by number, by "NUMBER|REV" and by alternative number, all upper-cased, with the first row kept
 * for each key, and it counts repeated numbers in the clash dictionaries.
 * SetDocumentAndRevisionData then looks up the best-matching row for a document and copies its
 * non-empty values over. LoadMoreData adds rows from a further table to the same list and indexes.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;

namespace RalnoVel.TelriRex.DocumentManagement
{
    /// <summary>
    /// One row of loaded data. The strings start out empty rather than null so that callers can
    /// test them against string.Empty, and a null date means that no valid date was given.
    /// </summary>
    public class DocumentData
    {
        #region Public properties

        public string Number { get; set; }
        public string AlternativeNumber { get; set; }
        public string Category { get; set; }
        public string Title1 { get; set; }
        public string Title2 { get; set; }
        public string Title3 { get; set; }
        public string Title4 { get; set; }
        public string Notes { get; set; }
        public string RevisionCode { get; set; }
        public string RevisionAlternativeCode { get; set; }
        public string RevisionDescription { get; set; }
        public DateTime? RevisionDate { get; set; }
        public DateTime? RevisionDateReceived { get; set; }
        public string RevisionTransmittalNumber { get; set; }
        public string RevisionStatus { get; set; }
        public string RevisionComment { get; set; }
        public string RevisionNotes { get; set; }
        public string FileName { get; set; }
        #endregion

        public DocumentData(string number)
        {
            Number = number;
            AlternativeNumber = string.Empty;
            Category = string.Empty;
            Title1 = string.Empty;
            Title2 = string.Empty;
            Title3 = string.Empty;
            Title4 = string.Empty;
            Notes = string.Empty;
            RevisionCode = string.Empty;
            RevisionAlternativeCode = string.Empty;
            RevisionDescription = string.Empty;
            RevisionTransmittalNumber = string.Empty;
            RevisionStatus = string.Empty;
            RevisionComment = string.Empty;
            RevisionNotes = string.Empty;
            FileName = string.Empty;
        }
    }

    public class DocumentDatas : List<DocumentData>
    {
        #region "Public properties"

        /// <summary>
        /// Separators handed to Document.SplitIntoFourTitles when a single combined titles column
        /// is present.
        /// </summary>
        public string[] SplitTitlesBy { get; private set; }

        /// <summary>
        /// Per upper-cased number, the count of later rows that repeated an already indexed number
        /// without a revision code and were therefore skipped. Three "A1" rows with no revision
        /// give NumberClashes["A1"] = 2.
        /// </summary>
        public Dictionary<string, int> NumberClashes { get; private set; }
        /// <summary>
        /// Per upper-cased alternative number, the count of later rows that repeated it without a
        /// revision code; unlike number clashes, such rows are still kept in the list.
        /// </summary>
        public Dictionary<string, int> AlternativeNumberClashes { get; private set; }
        #endregion

        #region "Private members"

        /// <summary>
        /// All four indexes use upper-cased keys and keep the first row added for each key, so
        /// lookups ignore case and later duplicates never replace an entry.
        /// </summary>
        private Dictionary<string, DocumentData> dictionaryFileName = new Dictionary<string, DocumentData>();
        private Dictionary<string, DocumentData> dictionaryNumber = new Dictionary<string, DocumentData>();
        /// <summary>
        /// Keys take the form "NUMBER|REV", for example "D-100|B".
        /// </summary>
        private Dictionary<string, DocumentData> dictionaryNumberBarRevisionCode = new Dictionary<string, DocumentData>();
        private Dictionary<string, DocumentData> dictionaryAlternativeNumber = new Dictionary<string, DocumentData>();

        /// <summary>
        /// One-entry cache for GetDocumentDataByFileName, keyed on the argument exactly as passed,
        /// before the path is stripped or the name upper-cased.
        /// </summary>
        private string m_lastFileNameSearched = null;
        private DocumentData m_lastFoundByFileName = null;

        /// <summary>
        /// The table being read; LoadMoreData replaces it before loading again.
        /// </summary>
        private DataTable m_dataTable;

        #endregion

        #region "Constructors"

        /// <summary>
        /// Loading happens at once, so construction throws NoNumberColumnException when the table
        /// has no recognised number column.
        /// </summary>
        public DocumentDatas(DataTable dataTable, string[] splitTitlesBy)
        {
            m_dataTable = dataTable;
            SplitTitlesBy = splitTitlesBy;

            NumberClashes = new Dictionary<string, int>();
            AlternativeNumberClashes = new Dictionary<string, int>();

            LoadData();
        }

        /// <summary>
        /// Rows are appended and the existing indexes are kept, so keys already present are not
        /// replaced and clash counts keep adding up across tables.
        /// </summary>
        public void LoadMoreData(DataTable dataTable)
        {
            m_dataTable = dataTable;
            LoadData();
        }

        #endregion

        #region "Private methods"

        /// <summary>
        /// Renames the columns of the caller's table in place; GetColumn depends on this, because
        /// it looks names up in upper case.
        /// </summary>
        private void SetColumnNamesToUpper()
        {
            foreach (DataColumn column in m_dataTable.Columns)
                column.ColumnName = column.ColumnName.ToUpper();
        }

        #endregion

        #region "Public methods"

        /// <summary>
        /// On a miss it returns false and leaves both outputs null.
        /// </summary>
        public bool GetNumberAndRevision(string fileName, out string number, out string revisionCode)
        {
            number = null;
            revisionCode = null;

            var docData = GetDocumentDataByFileName(fileName);
            if (docData == null)
                return false;

            number = docData.Number;
            revisionCode = docData.RevisionCode;

            return true;
        }

        public DocumentData GetDocumentDataByFileName(string fileName)
        {
            // The cache test is exact string equality, so "C:\a\X.pdf" and "x.pdf" are separate
            // lookups even though both reduce to the key "X.PDF".
            if (m_lastFileNameSearched == fileName)
                return m_lastFoundByFileName;

            m_lastFileNameSearched = fileName;
            m_lastFoundByFileName = null;

            // Keeps only the file name and upper-cases it: "C:\Dwg\ab-01.pdf" becomes "AB-01.PDF".
            // Keys were stored from the file name column as written, so only entries that hold a
            // bare file name can match.
            fileName = Path.GetFileName(fileName).ToUpper();

            dictionaryFileName.TryGetValue(fileName, out m_lastFoundByFileName);

            return m_lastFoundByFileName;
        }

        public DocumentData GetDocumentDataByNumberAndRevisionCode(string number, string revisionCode)
        {
            DocumentData found;
            // Builds the key the same way as LoadData; number "d-100" with revision "b" gives
            // "D-100|B".
            string key = (number + "|" + revisionCode).ToUpper();

            if (dictionaryNumberBarRevisionCode.TryGetValue(key, out found))
                return found;
            else
                return null;
        }

        public DocumentData GetDocumentDataByNumber(string number)
        {
            DocumentData found;
            // number must not be null, because it is upper-cased before the lookup.
            if (dictionaryNumber.TryGetValue(number.ToUpper(), out found))
                return found;
            else
                return null;
        }

        public DocumentData GetDocumentDataByAlternativeNumber(string number)
        {
            DocumentData found;
            if (dictionaryAlternativeNumber.TryGetValue(number.ToUpper(), out found))
                return found;
            else
                return null;
        }

        /// <summary>
        /// Applies the data to the document's current revision.
        /// </summary>
        public void SetDocumentAndRevisionData(Document document)
        {
            SetDocumentAndRevisionData(document, document.Revision);
        }

        public void SetDocumentAndRevisionData(Document document, DocumentRevision revision)
        {
            //
            //  Work out which document ddit data we need for this document and its revision
            //  Priorities:
            //  1. Filename and revision number
            //  2. Number and revision number
            //  3. Just number
            //
            DocumentData docData = GetDocumentDataByFileName(revision.FileName);
            // A match by file name ignores the document's number and revision code. It also
            // replaces the number, but only on a new document.
            if (docData != null)
            {
                if (document.IsNew)
                    document.Number = docData.Number;   // we can overwrite the document number
            }
            else
            {
                // Without a file-name match, the exact number and revision pair is tried first,
                // then the number alone, which gives the first row loaded for that number.
                docData = GetDocumentDataByNumberAndRevisionCode(document.Number, revision.Code);
                if (docData == null)
                    docData = GetDocumentDataByNumber(document.Number);
            }

            if (docData == null)
            {
                // As a last resort the document's number is looked up as an alternative number. On
                // a hit, a document with no alternative number gets the row's Number: document
                // "C-55" matching a row whose AlternativeNumber is "C-55" and whose Number is
                // "D-100" ends up with AlternativeNumber "D-100".
                docData = GetDocumentDataByAlternativeNumber(document.Number);

                // Still no data, don't change document.
                if (docData == null)
                    return;

                // Only the empty string counts as missing here; a null alternative number is left
                // as it is.
                if (document.AlternativeNumber == string.Empty)
                    document.AlternativeNumber = docData.Number;
            }
            else
            {
                // If document alternative number is missing, get it from docData
                if (document.AlternativeNumber == string.Empty)
                {
                    if (docData.AlternativeNumber != string.Empty)
                        document.AlternativeNumber = docData.AlternativeNumber;
                }
            }

            //
            //  Empty fields will not cause overwrite of existing values - we dont want to lose
            //  other data just because the ddit entry was incomplete.
            //
            if (docData.Title1 != string.Empty)
                document.Title1 = docData.Title1;

            if (docData.Title2 != string.Empty)
                document.Title2 = docData.Title2;

            if (docData.Title3 != string.Empty)
                document.Title3 = docData.Title3;

            if (docData.Title4 != string.Empty)
                document.Title4 = docData.Title4;

            if (docData.Category != string.Empty)
                document.Category = docData.Category;

            if (docData.Notes != string.Empty)
                document.Notes = docData.Notes;

            // Revision fields are applied only when the row carries a revision code; the
            // document-level fields above have been applied either way.
            var revisionCode = docData.RevisionCode;

            if (revisionCode != string.Empty)
            {
                var revCode = revision.Code;

                // The revision is updated when its code equals the row's code exactly
                // (case-sensitive), is empty, or is "-". A revision "" with row "B" becomes "B",
                // while a revision "A" with row "B" is left alone.
                if (((revCode == revisionCode) || (revCode == string.Empty)) || 
                    ((revCode == "-")))
                {
                    revision.Code = revisionCode;

                    if (docData.RevisionAlternativeCode != string.Empty)
                        revision.AlternativeCode = docData.RevisionAlternativeCode;

                    if (docData.RevisionDescription != string.Empty)
                        revision.Description = docData.RevisionDescription;

                    if (docData.RevisionDate != null)
                        revision.Date = (DateTime)docData.RevisionDate;

                    if (docData.RevisionTransmittalNumber != string.Empty)
                        revision.TransmittalNumber = docData.RevisionTransmittalNumber;

                    if (docData.RevisionStatus != string.Empty)
                        revision.Status = docData.RevisionStatus;

                    if (docData.RevisionComment != string.Empty)
                        revision.Comment = docData.RevisionComment;

                    if (docData.RevisionNotes != string.Empty)
                        revision.Notes = docData.RevisionNotes;

                    // The received flag is set together with the date, so that the date is used.
                    if (docData.RevisionDateReceived != null)
                    {
                        revision.HasDateReceived = true;
                        revision.DateReceived = (DateTime)docData.RevisionDateReceived;
                    }
                }
            }
        }

        #endregion

        #region "Show DDIT"

        /// <summary>
        /// Returns the first candidate found, in argument order, so the earlier names win: with
        /// both "Number" and "Name" present, "Number" is used. It relies on SetColumnNamesToUpper
        /// having run first, and returns null when no candidate matches.
        /// </summary>
        private DataColumn GetColumn(params string[] names)
        {
            var columns = m_dataTable.Columns;

            foreach (var name in names)
            {
                var found = columns[name.ToUpper()];

                if (found != null)
                    return found;
            }

            return null;
        }

        private void LoadData()
        {
            // This must come before any GetColumn call, because the lookups use upper-case names.
            SetColumnNamesToUpper();

            var numberColumn = GetColumn(new string[] { "Number", "Name", "DocumentNumber", "Document number", "Document no", "DrawingNumber", "Drawing number", "Drawing no" });
            // The whole load stops here; during LoadMoreData, rows loaded earlier stay in place.
            if (numberColumn == null)
                throw new NoNumberColumnException();

            var config = Configuration.Instance;

            var alternativeNumberColumn = GetColumn(new string[] { "Alternative number", "AlternativeNumber", "Client number", "ClientNumber" });

            var titlesColumn = GetColumn(new string[] { "Title", "Titles" });
            var title1Column = GetColumn(new string[] { "Title 1", "Title1" });
            var title2Column = GetColumn(new string[] { "Title 2", "Title2" });
            var title3Column = GetColumn(new string[] { "Title 3", "Title3" });
            var title4Column = GetColumn(new string[] { "Title 4", "Title4" });

            var categoryColumn = GetColumn(new string[] { "Category" });
            var notesColumn = GetColumn(new string[] { "Notes", "Note" });

            var revisionCodeColumn = GetColumn(new string[] { "Revision code", "RevisionCode", "Rev", "Revision" });
            // The configured display name is the last candidate, so it is used only when none of
            // the fixed names match.
            var revisionAltCodeColumn = GetColumn(new string[] { "Revision alt code", "RevisionAlternativeCode", "Alt rev", "AltRev", /* If we find this column by its user-specified display name only revert to alt revision code */ config.DocumentRevisionAlternativeCodeDisplayNameValue });
            var revisionDescColumn = GetColumn(new string[] { "Revision description", "RevisionDescription", "Description" });
            var revisionDateColumn = GetColumn(new string[] { "Revision date", "RevisionDate", "Date" });
            var revisionDateReceivedColumn = GetColumn(new string[] { "Revision date received", "RevisionDateReceived", "Date received", "DateReceived" });
            var revisionTransmittalNumberColumn = GetColumn(new string[] { "Revision transmittal number", "RevisionTransmittalNumber", "Transmittal number", "Transmittal no", /* If we find this column by its user-specified display name only revert to rev transmittal number */ config.DocumentRevisionTransmittalNumberDisplayNameValue });
            var revisionStatusColumn = GetColumn(new string[] { "Revision status", "RevisionStatus", "Status", "Document status" });
            var revisionCommentColumn = GetColumn(new string[] { "Revision comment", "RevisionComment", "Revision comments", "RevisionComments", /* If we find this column by its user-specified display name only revert to rev comment */ config.DocumentRevisionCommentDisplayNameValue });
            var revisionNotesColumn = GetColumn(new string[] { "Revision notes", "RevisionNotes" });

            var fileNameColumn = GetColumn(new string[] { "File name", "FileName", "Revision file name", "RevisionFileName", "Drawing file name", "DrawingFileName" });

            foreach (DataRow row in m_dataTable.Rows)
            {
                // DBNull converts to an empty string, so a row with an empty number cell is
                // skipped. The number is not trimmed, unlike fields read through GetText, so " A1"
                // and "A1" are different keys.
                var number = row[numberColumn].ToString();

                if (number == string.Empty)
                {
                    //
                    //  Without a document number we skip the line
                    //
                    continue;
                }

                var numberBarRevisionCode = string.Empty;
                var revisionCode = string.Empty;

                if (revisionCodeColumn != null)
                    revisionCode = row[revisionCodeColumn].ToString();

                // Only rows that have a revision code get a composite key.
                if (revisionCode != string.Empty)
                    numberBarRevisionCode = (number + "|" + revisionCode).ToUpper();

                var numberKey = number.ToUpper();

                // need this lot to work out if we replace the old version
                if (dictionaryNumber.ContainsKey(numberKey))
                {
                    // A repeated number is kept only when the row has a revision code. Rows "A1/A"
                    // then "A1/B" are both kept, but a second "A1" with no revision is counted as
                    // a clash and skipped.
                    if (numberBarRevisionCode == string.Empty)
                    {
                        if (dictionaryNumber.ContainsKey(numberKey))
                        {
                            if (NumberClashes.ContainsKey(numberKey))
                                NumberClashes[numberKey]++;
                            else
                                NumberClashes.Add(numberKey, 1);
                        }

                        continue;
                    }
                }

                var data = new DocumentData(number);

                if (alternativeNumberColumn != null)
                    data.AlternativeNumber = row[alternativeNumberColumn].ToString();

                if (titlesColumn != null)
                {
                    // A single titles column is split into exactly four parts; otherwise each
                    // title comes from its own column, and a missing column gives an empty title.
                    var titles = Document.SplitIntoFourTitles(row[titlesColumn].ToString(), SplitTitlesBy);
                    data.Title1 = titles[0];
                    data.Title2 = titles[1];
                    data.Title3 = titles[2];
                    data.Title4 = titles[3];
                }
                else
                {
                    data.Title1 = GetText(row, title1Column);
                    data.Title2 = GetText(row, title2Column);
                    data.Title3 = GetText(row, title3Column);
                    data.Title4 = GetText(row, title4Column);
                }

                data.Category = GetText(row, categoryColumn);
                data.Notes = GetText(row, notesColumn);

                data.RevisionCode = GetText(row, revisionCodeColumn);
                data.RevisionAlternativeCode = GetText(row, revisionAltCodeColumn);
                data.RevisionDescription = GetText(row, revisionDescColumn);
                data.RevisionDate = GetDate(row, revisionDateColumn);
                data.RevisionDateReceived = GetDate(row, revisionDateReceivedColumn);
                data.RevisionTransmittalNumber = GetText(row, revisionTransmittalNumberColumn);
                data.RevisionStatus = GetText(row, revisionStatusColumn);
                data.RevisionComment = GetText(row, revisionCommentColumn);
                data.RevisionNotes = GetText(row, revisionNotesColumn);

                // The file name is stored on every row, but the index keeps only the first row
                // that has that name.
                if (fileNameColumn != null)
                {
                    var fileName = GetText(row, fileNameColumn);
                    if (fileName != string.Empty)
                    {
                        data.FileName = fileName;
                        var fileKey = fileName.ToUpper();
                        if (!dictionaryFileName.ContainsKey(fileKey))
                            dictionaryFileName.Add(fileKey, data);
                    }
                }

                // Every row that was not skipped is added to the list, duplicates included.
                Add(data);

                // The number index keeps the first row for each number, so later revision rows for
                // that number can only be reached through the composite key.
                if (!dictionaryNumber.ContainsKey(numberKey))
                    dictionaryNumber.Add(numberKey, data);

                if (numberBarRevisionCode != string.Empty)
                {
                    if (!dictionaryNumberBarRevisionCode.ContainsKey(numberBarRevisionCode))
                        dictionaryNumberBarRevisionCode.Add(numberBarRevisionCode, data);
                }

                if (data.AlternativeNumber != string.Empty)
                {
                    var altNumberKey = data.AlternativeNumber.ToUpper();

                    // A repeated alternative number is counted only for rows without a revision
                    // code, and the row stays in the list and in the other indexes.
                    if (dictionaryAlternativeNumber.ContainsKey(altNumberKey))
                    {
                        if (numberBarRevisionCode == string.Empty)
                        {
                            if (AlternativeNumberClashes.ContainsKey(altNumberKey))
                                AlternativeNumberClashes[altNumberKey]++;
                            else
                                AlternativeNumberClashes.Add(altNumberKey, 1);
                        }
                    }
                    else
                        dictionaryAlternativeNumber.Add(altNumberKey, data);
                }
            }
        }

        /// <summary>
        /// Parses with DateTime.TryParse and the current culture. A missing column, an empty cell
        /// or unparsable text all give null, and SetDocumentAndRevisionData then leaves the date
        /// alone.
        /// </summary>
        private DateTime? GetDate(DataRow row, DataColumn col)
        {
            if (col == null)
                return null;

            string s = row[col].ToString().Trim();
            if (s == string.Empty)
                return null;

            DateTime date;
            if (DateTime.TryParse(s, out date))
                return date;

            return null;
        }

        /// <summary>
        /// Returns the cell text trimmed, or an empty string when the column is absent, which
        /// matches the DocumentData defaults.
        /// </summary>
        private string GetText(DataRow row, DataColumn col)
        {
            if (col == null)
                return string.Empty;

            string s = row[col].ToString().Trim();

            return s;
        }

        #endregion
    }

    /// <summary>
    /// Thrown by LoadData when none of the accepted number headers is found.
    /// </summary>
    public class NoNumberColumnException : Exception
    {
    }
}
