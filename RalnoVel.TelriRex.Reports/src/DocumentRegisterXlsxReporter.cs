/*
 * Builds an Excel document register and saves it to a file. One worksheet gets a header row, then
 * one block of rows per document in sort-value order, holding document fields, revision rows,
 * out-issue rows and related-file rows. The block ends with a table over the data range,
 * auto-sized columns, titles, a company header and printer settings. Through IReporter, a report
 * context's business object is resolved into a Documents collection and handed to the main method.
 * That object may be documents, a document list, an in-issue, a transmittal, a list of either, or
 * an on-screen selection. Which columns appear, where, with what header and alignment, and how
 * repeated rows look all come from one DocumentReportOptions object built from the report
 * template.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Reports
{
    /// <summary>
    /// The class keeps no instance state. It has only a constant and static read-only strings, and
    /// every working value lives in locals of a single call. The same instance can therefore be
    /// used for repeated report requests without carrying anything from one request into the next.
    /// </summary>
    [Serializable]
    public class DocumentRegisterXlsxReporter : IReporter
    {
        #region Constants

        /// <summary>
        /// Rows are 1-based in this API, so 2 is the second sheet row. The same constant anchors
        /// the header row, the top of the table range, the first row used for column auto-sizing
        /// and the row passed to the printer settings. Moving the headers therefore means changing
        /// only this value.
        /// </summary>
        private const int ROW_INDEX_HEADERS = 2;

        /// <summary>
        /// These resource strings are read once, when the type is first initialized. The
        /// lower-cased ones use String.ToLower, which follows the culture current at that moment,
        /// so a later change of culture does not alter them.
        /// </summary>
        private static readonly string OUT_ISSUE = StringsCtb.OutIssue;
        private static readonly string OUT_TRANSMITTAL = StringsCtb.OutTransmittal;
        private static readonly string DATE = StringsBiz.Date.ToLower();
        private static readonly string NUMBER = StringsBiz.Number.ToLower();
        private static readonly string RECIPIENTS = StringsCtb.Recipients.ToLower();
        private static readonly string SUBJECT = StringsBiz.Subject.ToLower();

        #endregion

        /// <summary>
        /// Builds and saves the workbook in a fixed order: resolve the project, bulk-load lists,
        /// write headers, write each document block, then add the table, column widths, titles,
        /// company header and print setup before saving. documents must not be null, because its
        /// collection and members are read straight away. area only reaches the title block.
        /// </summary>
        public void CreateDocumentRegisterXlsx(Documents documents, string fileName, ReportTemplate reportTemplate, string area)
        {
            // Every Show flag, column index, header text, alignment and display style used below
            // comes from this one object. That is why the header row and the data rows agree on
            // where each field goes.
            var options = new DocumentReportOptions(reportTemplate);
            // This stays null unless a single project is resolved below. The later out-issue bulk
            // load tests this null, not projectId, so the two must stay in step.
            IProjectConfig projectConfig = null;

            // An ExcelPackage built from a FileInfo is bound to that path, and Save at the end
            // writes the workbook there. When the file already exists, its content is opened
            // rather than discarded.
            var file = new FileInfo(fileName);
            var package = new ExcelPackage(file);

            // These empty defaults are what reach SetTitles when no single project can be
            // resolved.
            var projectTitle = string.Empty;
            var companyName = string.Empty;
            var projectId = Guid.Empty;

            // The owning project comes from the collection when it is explicitly project-owned;
            // otherwise it is inferred below.
            if (documents.DocumentCollection != null)
            {
                // A collection owned by anything other than a project leaves projectId empty at
                // this point. Control then falls into the inference step below.
                if (documents.DocumentCollection.OwnerType == OwnerType.Project)
                    projectId = documents.DocumentCollection.OwnerId;
            }

            // Workaround: If no owner type is explicitly set then figure it out from the documents.
            if (projectId.IsEmpty())
            {
                // Distinct project ids among the documents. Only a single common project is used:
                // a mix of projects, or none, leaves projectId empty. The report then has no
                // project title and no company name, and out-issue history is not bulk-loaded.
                var projectIds = new List<Guid>();
                // Example: documents owned by project P, project P and a non-project owner give
                // projectIds = [P]. The count is 1, so P is used. Owners that are not projects are
                // ignored rather than counted as a second project.
                foreach (Document d in documents)
                {
                    if (d.OwnerType == OwnerType.Project)
                    {
                        // The Contains check keeps each project id once, so many documents from
                        // the same project still count as one project.
                        if (!projectIds.Contains(d.OwnerId))
                            projectIds.Add(d.OwnerId);
                    }
                }
                if (projectIds.Count == 1)
                    projectId = projectIds[0];
            }

            // Both the explicit owner and the inferred single project arrive here, and from this
            // point the two cases are treated alike.
            if (projectId.IsNotEmpty())
            {
                // Project title reads as number, a space, then name.
                projectConfig = ProjectConfig.GetProjectConfig(projectId);
                // Example: project number 1200 with name Bridge gives the title "1200 Bridge".
                projectTitle = projectConfig.Number + " " + projectConfig.Name;

                // An empty company id leaves companyName empty, so the title block shows no
                // company.
                if (projectConfig.CompanyId.IsNotEmpty())
                    companyName = Company.GetCompanyName(projectConfig.CompanyId);
            }

            // These local copies of the column indexes are read once. The header calls, the
            // sort-key call and the out-issue and related-file cells use them. AddDocumentData and
            // AddRevisionData read the same properties from options directly; both draw on the one
            // options object.
            var colIndexCategory = options.ColumnIndexCategory;
            var colIndexNumber = options.ColumnIndexNumber;
            var colIndexRevisionCode = options.ColumnIndexRevisionCode;
            var colIndexRevisionAlternativeCode = options.ColumnIndexRevisionAlternativeCode;
            var colIndexTitles = options.ColumnIndexTitles;
            var colIndexTitle1 = options.ColumnIndexTitle1;
            var colIndexTitle2 = options.ColumnIndexTitle2;
            var colIndexTitle3 = options.ColumnIndexTitle3;
            var colIndexTitle4 = options.ColumnIndexTitle4;
            var colIndexNotes = options.ColumnIndexNotes;
            var colIndexRevisionDescription = options.ColumnIndexRevisionDescription;
            var colIndexRevisionDate = options.ColumnIndexRevisionDate;
            var colIndexRevisionDateReceived = options.ColumnIndexRevisionDateReceived;
            var colIndexRevisionTransmittalNumber = options.ColumnIndexRevisionTransmittalNumber;
            var colIndexRevisionStatus = options.ColumnIndexRevisionStatus;
            var colIndexRevisionComment = options.ColumnIndexRevisionComment;
            var colIndexRevisionFileName = options.ColumnIndexRevisionFileName;
            var colIndexRevisionTags = options.ColumnIndexRevisionTags;
            var colIndexRevisionNotes = options.ColumnIndexRevisionNotes;
            var colIndexInTransmittals = options.ColumnIndexInTransmittals;
            var colIndexRelatedFileCode = options.ColumnIndexRelatedFileCode;
            var colIndexRelatedFileName = options.ColumnIndexRelatedFileName;
            var colIndexRelatedFileReviewRequired = options.ColumnIndexRelatedFileReviewRequired;
            var colIndexAlternativeNumber = options.ColumnIndexAlternativeNumber;
            var colIndexTags = options.ColumnIndexTags;
            var colIndexDateArchived = options.ColumnIndexDateArchived;
            var colIndexOutIssueNumber = options.ColumnIndexOutIssueNumber;
            var colIndexOutIssueSubject = options.ColumnIndexOutIssueSubject;
            var colIndexOutIssueRecipients = options.ColumnIndexOutIssueRecipients;
            var colIndexOutTransmittalNumber = options.ColumnIndexOutTransmittalNumber;
            var colIndexOutIssueDate = options.ColumnIndexOutIssueDate;
            var colIndexOutIssueReceiptsConfirmed = options.ColumnIndexOutIssueReceiptsConfirmed;
            var colIndexOutIssueReceiptsOutstanding = options.ColumnIndexOutIssueReceiptsOutstanding;
            var colIndexCreatedBy = options.ColumnIndexCreatedBy;
            var colIndexCreatedDate = options.ColumnIndexCreatedDate;
            var colIndexCreatedCertification = options.ColumnIndexCreatedCertification;
            var colIndexCreatedSignature = options.ColumnIndexCreatedSignature;
            var colIndexDrawnBy = options.ColumnIndexDrawnBy;
            var colIndexDrawnDate = options.ColumnIndexDrawnDate;
            var colIndexDrawnCertification = options.ColumnIndexDrawnCertification;
            var colIndexDrawnSignature = options.ColumnIndexDrawnSignature;
            var colIndexCheckedBy = options.ColumnIndexCheckedBy;
            var colIndexCheckedDate = options.ColumnIndexCheckedDate;
            var colIndexCheckedCertification = options.ColumnIndexCheckedCertification;
            var colIndexCheckedSignature = options.ColumnIndexCheckedSignature;
            var colIndexApprovedBy = options.ColumnIndexApprovedBy;
            var colIndexApprovedDate = options.ColumnIndexApprovedDate;
            var colIndexApprovedCertification = options.ColumnIndexApprovedCertification;
            var colIndexApprovedSignature = options.ColumnIndexApprovedSignature;
            var colIndexDesignedBy = options.ColumnIndexDesignedBy;
            var colIndexDesignedDate = options.ColumnIndexDesignedDate;
            var colIndexDesignedCertification = options.ColumnIndexDesignedCertification;
            var colIndexDesignedSignature = options.ColumnIndexDesignedSignature;
            var colIndexVerifiedBy = options.ColumnIndexVerifiedBy;
            var colIndexVerifiedDate = options.ColumnIndexVerifiedDate;
            var colIndexVerifiedCertification = options.ColumnIndexVerifiedCertification;
            var colIndexVerifiedSignature = options.ColumnIndexVerifiedSignature;
            var colIndexDirectedBy = options.ColumnIndexDirectedBy;
            var colIndexDirectedDate = options.ColumnIndexDirectedDate;
            var colIndexDirectedCertification = options.ColumnIndexDirectedCertification;
            var colIndexDirectedSignature = options.ColumnIndexDirectedSignature;
            var colIndexAuthorisedBy = options.ColumnIndexAuthorisedBy;
            var colIndexAuthorisedDate = options.ColumnIndexAuthorisedDate;
            var colIndexAuthorisedCertification = options.ColumnIndexAuthorisedCertification;
            var colIndexAuthorisedSignature = options.ColumnIndexAuthorisedSignature;
            var colIndexSheetNumber = options.ColumnIndexSheetNumber;
            var colIndexSheetTotal = options.ColumnIndexSheetTotal;
            var colIndexQuantity = options.ColumnIndexQuantity;
            var colIndexIntegerNumber = options.ColumnIndexIntegerNumber;
            var colIndexDecimalNumber = options.ColumnIndexDecimalNumber;
            var colIndexCost = options.ColumnIndexCost;
            var colIndexPrice = options.ColumnIndexPrice;
            var colIndexAmount = options.ColumnIndexAmount;
            var colIndexAmountPaid = options.ColumnIndexAmountPaid;
            var colIndexSubtotal = options.ColumnIndexSubtotal;
            var colIndexTax = options.ColumnIndexTax;
            var colIndexTotal = options.ColumnIndexTotal;
            var colIndexIsAssigned = options.ColumnIndexIsAssigned;
            var colIndexIsFlagged = options.ColumnIndexIsFlagged;
            var colIndexIsReleased = options.ColumnIndexIsReleased;
            var colIndexDateAccepted = options.ColumnIndexDateAccepted;
            var colIndexDateCopyrighted = options.ColumnIndexDateCopyrighted;
            var colIndexDateSubmitted = options.ColumnIndexDateSubmitted;
            var colIndexDateReleased = options.ColumnIndexDateReleased;
            var colIndexDateTaken = options.ColumnIndexDateTaken;
            var colIndexAbstract = options.ColumnIndexAbstract;
            var colIndexAccount = options.ColumnIndexAccount;
            var colIndexAlbum = options.ColumnIndexAlbum;
            var colIndexAlternative = options.ColumnIndexAlternative;
            var colIndexArtist = options.ColumnIndexArtist;
            var colIndexAuthor = options.ColumnIndexAuthor;
            var colIndexAvailable = options.ColumnIndexAvailable;
            var colIndexCast = options.ColumnIndexCast;
            var colIndexClassification = options.ColumnIndexClassification;
            var colIndexClient = options.ColumnIndexClient;
            var colIndexComment = options.ColumnIndexComment;
            var colIndexCompilation = options.ColumnIndexCompilation;
            var colIndexComposer = options.ColumnIndexComposer;
            var colIndexContact = options.ColumnIndexContact;
            var colIndexContributor = options.ColumnIndexContributor;
            var colIndexCopyright = options.ColumnIndexCopyright;
            var colIndexCoverage = options.ColumnIndexCoverage;
            var colIndexDepartment = options.ColumnIndexDepartment;
            var colIndexDescription = options.ColumnIndexDescription;
            var colIndexDiscNumber = options.ColumnIndexDiscNumber;
            var colIndexDiscipline = options.ColumnIndexDiscipline;
            var colIndexDivision = options.ColumnIndexDivision;
            var colIndexEpisodeId = options.ColumnIndexEpisodeId;
            var colIndexEpisodeNumber = options.ColumnIndexEpisodeNumber;
            var colIndexEvent = options.ColumnIndexEvent;
            var colIndexExtent = options.ColumnIndexExtent;
            var colIndexFormat = options.ColumnIndexFormat;
            var colIndexGenre = options.ColumnIndexGenre;
            var colIndexGrouping = options.ColumnIndexGrouping;
            var colIndexIdentifier = options.ColumnIndexIdentifier;
            var colIndexImportance = options.ColumnIndexImportance;
            var colIndexIssued = options.ColumnIndexIssued;
            var colIndexLabel = options.ColumnIndexLabel;
            var colIndexLanguage = options.ColumnIndexLanguage;
            var colIndexLicense = options.ColumnIndexLicense;
            var colIndexLocation = options.ColumnIndexLocation;
            var colIndexMediator = options.ColumnIndexMediator;
            var colIndexMedium = options.ColumnIndexMedium;
            var colIndexModified = options.ColumnIndexModified;
            var colIndexMonth = options.ColumnIndexMonth;
            var colIndexMultilineText = options.ColumnIndexMultilineText;
            var colIndexNetwork = options.ColumnIndexNetwork;
            var colIndexOrientation = options.ColumnIndexOrientation;
            var colIndexPriority = options.ColumnIndexPriority;
            var colIndexProducer = options.ColumnIndexProducer;
            var colIndexProvenance = options.ColumnIndexProvenance;
            var colIndexPublisher = options.ColumnIndexPublisher;
            var colIndexReferences = options.ColumnIndexReferences;
            var colIndexRelation = options.ColumnIndexRelation;
            var colIndexRemark = options.ColumnIndexRemark;
            var colIndexReplaces = options.ColumnIndexReplaces;
            var colIndexRights = options.ColumnIndexRights;
            var colIndexRightsHolder = options.ColumnIndexRightsHolder;
            var colIndexScale = options.ColumnIndexScale;
            var colIndexScreenwriter = options.ColumnIndexScreenwriter;
            var colIndexSeason = options.ColumnIndexSeason;
            var colIndexSensitivity = options.ColumnIndexSensitivity;
            var colIndexShow = options.ColumnIndexShow;
            var colIndexSource = options.ColumnIndexSource;
            var colIndexSpatial = options.ColumnIndexSpatial;
            var colIndexSubject = options.ColumnIndexSubject;
            var colIndexSummary = options.ColumnIndexSummary;
            var colIndexTemporal = options.ColumnIndexTemporal;
            var colIndexTime = options.ColumnIndexTime;
            var colIndexTrackNumber = options.ColumnIndexTrackNumber;
            var colIndexType = options.ColumnIndexType;
            var colIndexURL = options.ColumnIndexURL;
            var colIndexValid = options.ColumnIndexValid;
            var colIndexWorkflowStatus = options.ColumnIndexWorkflowStatus;
            var colIndexYear = options.ColumnIndexYear;
            var colIndexYearMonth = options.ColumnIndexYearMonth;
            var colIndexYearReleased = options.ColumnIndexYearReleased;

            // Transmittal lists are loaded in bulk up front. AddRevisionData still calls TryLoad
            // per revision, which covers anything not filled here.
            if (options.ShowInTransmittals)
                documents.LoadDocumentRevisionInTransmittalLists();

            // The project config is needed to load out-issue history. Without a resolved project
            // this bulk load is skipped.
            if (options.ShowAnyOutIssues)
            {
                if (projectConfig != null)
                    documents.LoadOutIssueHistoryLists(projectConfig);
            }

            // The sheet name comes from the template. Worksheet names have to follow Excel's
            // naming rules, so the template title must fit them.
            var sheet = package.Workbook.Worksheets.Add(reportTemplate.TitleOrName);
            // Indexing this range with [row, column] gives a single cell. Every write below goes
            // through this object, either directly or through the helpers it is passed to.
            var cells = sheet.Cells;

            // XFD is Excel's last column, so every cell top-aligns. Multi-line cells then stay
            // level with single-line cells in the same row.
            cells["A:XFD"].Style.VerticalAlignment = ExcelVerticalAlignment.Top;

            // Workbook properties are file metadata stored with the package. They are separate
            // from the visible titles that SetTitles places on the sheet at the end.
            var props = sheet.Workbook.Properties;
            props.Title = reportTemplate.TitleOrName;
            // The author is Company.MyCompany.Name. That is not the companyName resolved from the
            // project config above, so the two can differ.
            props.Author = Company.MyCompany.Name;

            // Headers go on row 2. Row 1 and the space above are left for the titles and company
            // header added after the data.
            var rowIndex = ROW_INDEX_HEADERS;

            // Most headers are gated by the same Show flag that later gates their data cells, so
            // such a column gets both a header and data, or neither. Call order does not affect
            // layout, because each header lands at its own column index.
            if (options.ShowCategory)
                cells.SetHeader(rowIndex, colIndexCategory, options.HeaderCategory, options.AlignHorzCategory);

            if (options.ShowNumber)
                cells.SetHeader(rowIndex, colIndexNumber, options.HeaderNumber, options.AlignHorzNumber);

            // Revision headers depend only on their own flags. Their cells are written only inside
            // the revision loop, which also needs ShowAnyRevisions and a non-empty revision list.
            if (options.ShowRevisionCode)
                cells.SetHeader(rowIndex, colIndexRevisionCode, options.HeaderRevisionCode, options.AlignHorzRevisionCode);

            if (options.ShowRevisionAlternativeCode)
                cells.SetHeader(rowIndex, colIndexRevisionAlternativeCode, options.HeaderRevisionAlternativeCode, options.AlignHorzRevisionAlternativeCode);

            // Header columns follow the same title-style choice as the data rows. SeparateCellsInColumns
            // gets one header per title; every other style uses the single Titles column.
            // SeparateCellsInRows puts its titles in the per-title columns, which have no header here.
            if (options.TitleDisplayStyle == XlsxTitleDisplayStyle.SeparateCellsInColumns)
            {
                if (options.ShowTitle1)
                    cells.SetHeader(rowIndex, colIndexTitle1, options.HeaderTitle1, options.AlignHorzTitle1);

                if (options.ShowTitle2)
                    cells.SetHeader(rowIndex, colIndexTitle2, options.HeaderTitle2, options.AlignHorzTitle2);

                if (options.ShowTitle3)
                    cells.SetHeader(rowIndex, colIndexTitle3, options.HeaderTitle3, options.AlignHorzTitle3);

                if (options.ShowTitle4)
                    cells.SetHeader(rowIndex, colIndexTitle4, options.HeaderTitle4, options.AlignHorzTitle4);
            }
            else if (options.ShowAnyTitles)
                cells.SetHeader(rowIndex, colIndexTitles, options.HeaderTitles, options.AlignHorzTitles);

            // Notes and the other document-level columns below are written by AddDocumentData on
            // the first row of each block. On later rows of the block they appear only in EveryRow
            // style.
            if (options.ShowNotes)
                cells.SetHeader(rowIndex, colIndexNotes, options.HeaderNotes, options.AlignHorzNotes);

            if (options.ShowRevisionDescription)
                cells.SetHeader(rowIndex, colIndexRevisionDescription, options.HeaderRevisionDescription, options.AlignHorzRevisionDescription);

            if (options.ShowRevisionDate)
                cells.SetHeader(rowIndex, colIndexRevisionDate, options.HeaderRevisionDate, options.AlignHorzRevisionDate);

            if (options.ShowRevisionDateReceived)
                cells.SetHeader(rowIndex, colIndexRevisionDateReceived, options.HeaderRevisionDateReceived, options.AlignHorzRevisionDateReceived);

            if (options.ShowRevisionTransmittalNumber)
                cells.SetHeader(rowIndex, colIndexRevisionTransmittalNumber, options.HeaderRevisionTransmittalNumber, options.AlignHorzRevisionTransmittalNumber);

            if (options.ShowRevisionStatus)
                cells.SetHeader(rowIndex, colIndexRevisionStatus, options.HeaderRevisionStatus, options.AlignHorzRevisionStatus);

            if (options.ShowRevisionComment)
                cells.SetHeader(rowIndex, colIndexRevisionComment, options.HeaderRevisionComment, options.AlignHorzRevisionComment);

            if (options.ShowRevisionFileName)
                cells.SetHeader(rowIndex, colIndexRevisionFileName, options.HeaderRevisionFileName, options.AlignHorzRevisionFileName);

            if (options.ShowRevisionTags)
                cells.SetHeader(rowIndex, colIndexRevisionTags, options.HeaderRevisionTags, options.AlignHorzRevisionTags);

            if (options.ShowRevisionNotes)
                cells.SetHeader(rowIndex, colIndexRevisionNotes, options.HeaderRevisionNotes, options.AlignHorzRevisionNotes);

            // This flag also triggered the bulk transmittal-list load above. It drives the
            // per-revision load in AddRevisionData, so the header and the load always go together.
            if (options.ShowInTransmittals)
                cells.SetHeader(rowIndex, colIndexInTransmittals, options.HeaderInTransmittals, options.AlignHorzInTransmittals);

            // Related-file columns are filled one row per related file, counted from the
            // document's first row. They are independent of revisions and of any revision flag.
            if (options.ShowRelatedFileCode)
                cells.SetHeader(rowIndex, colIndexRelatedFileCode, options.HeaderRelatedFileCode, options.AlignHorzRelatedFileCode);

            if (options.ShowRelatedFileName)
                cells.SetHeader(rowIndex, colIndexRelatedFileName, options.HeaderRelatedFileName, options.AlignHorzRelatedFileName);

            if (options.ShowRelatedFileReviewRequired)
                cells.SetHeader(rowIndex, colIndexRelatedFileReviewRequired, options.HeaderRelatedFileReviewRequired, options.AlignHorzRelatedFileReviewRequired);

            if (options.ShowAlternativeNumber)
                cells.SetHeader(rowIndex, colIndexAlternativeNumber, options.HeaderAlternativeNumber, options.AlignHorzAlternativeNumber);

            if (options.ShowTags)
                cells.SetHeader(rowIndex, colIndexTags, options.HeaderTags, options.AlignHorzTags);

            if (options.ShowDateArchived)
                cells.SetHeader(rowIndex, colIndexDateArchived, options.HeaderDateArchived, options.AlignHorzDateArchived);

            // The out-issue headers appear whenever their flags are on, even when no project was
            // resolved and the bulk history load was skipped. The cells under them then rely on
            // the per-document history load inside the row loop.
            if (options.ShowOutIssueNumber)
                cells.SetHeader(rowIndex, colIndexOutIssueNumber, options.HeaderOutIssueNumber, options.AlignHorzOutIssueNumber);

            if (options.ShowOutIssueSubject)
                cells.SetHeader(rowIndex, colIndexOutIssueSubject, options.HeaderOutIssueSubject, options.AlignHorzOutIssueSubject);

            if (options.ShowOutIssueRecipients)
                cells.SetHeader(rowIndex, colIndexOutIssueRecipients, options.HeaderOutIssueRecipients, options.AlignHorzOutIssueRecipients);

            if (options.ShowOutTransmittalNumber)
                cells.SetHeader(rowIndex, colIndexOutTransmittalNumber, options.HeaderOutTransmittalNumber, options.AlignHorzOutTransmittalNumber);

            if (options.ShowOutIssueDate)
                cells.SetHeader(rowIndex, colIndexOutIssueDate, options.HeaderOutIssueDate, options.AlignHorzOutIssueDate);

            if (options.ShowOutIssueReceiptsConfirmed)
                cells.SetHeader(rowIndex, colIndexOutIssueReceiptsConfirmed, options.HeaderOutIssueReceiptsConfirmed, options.AlignHorzOutIssueReceiptsConfirmed);

            if (options.ShowOutIssueReceiptsOutstanding)
                cells.SetHeader(rowIndex, colIndexOutIssueReceiptsOutstanding, options.HeaderOutIssueReceiptsOutstanding, options.AlignHorzOutIssueReceiptsOutstanding);

            // Each sign-off role (created, drawn, checked, approved, designed, verified, directed
            // and authorised) has four columns: by, date, certification and signature.
            // AddDocumentData writes them in the same grouping, role by role.
            if (options.ShowCreatedBy)
                cells.SetHeader(rowIndex, colIndexCreatedBy, options.HeaderCreatedBy, options.AlignHorzCreatedBy);

            if (options.ShowCreatedDate)
                cells.SetHeader(rowIndex, colIndexCreatedDate, options.HeaderCreatedDate, options.AlignHorzCreatedDate);

            if (options.ShowCreatedCertification)
                cells.SetHeader(rowIndex, colIndexCreatedCertification, options.HeaderCreatedCertification, options.AlignHorzCreatedCertification);

            if (options.ShowCreatedSignature)
                cells.SetHeader(rowIndex, colIndexCreatedSignature, options.HeaderCreatedSignature, options.AlignHorzCreatedSignature);

            if (options.ShowDrawnBy)
                cells.SetHeader(rowIndex, colIndexDrawnBy, options.HeaderDrawnBy, options.AlignHorzDrawnBy);

            if (options.ShowDrawnDate)
                cells.SetHeader(rowIndex, colIndexDrawnDate, options.HeaderDrawnDate, options.AlignHorzDrawnDate);

            if (options.ShowDrawnCertification)
                cells.SetHeader(rowIndex, colIndexDrawnCertification, options.HeaderDrawnCertification, options.AlignHorzDrawnCertification);

            if (options.ShowDrawnSignature)
                cells.SetHeader(rowIndex, colIndexDrawnSignature, options.HeaderDrawnSignature, options.AlignHorzDrawnSignature);

            if (options.ShowCheckedBy)
                cells.SetHeader(rowIndex, colIndexCheckedBy, options.HeaderCheckedBy, options.AlignHorzCheckedBy);

            if (options.ShowCheckedDate)
                cells.SetHeader(rowIndex, colIndexCheckedDate, options.HeaderCheckedDate, options.AlignHorzCheckedDate);

            if (options.ShowCheckedCertification)
                cells.SetHeader(rowIndex, colIndexCheckedCertification, options.HeaderCheckedCertification, options.AlignHorzCheckedCertification);

            if (options.ShowCheckedSignature)
                cells.SetHeader(rowIndex, colIndexCheckedSignature, options.HeaderCheckedSignature, options.AlignHorzCheckedSignature);

            if (options.ShowApprovedBy)
                cells.SetHeader(rowIndex, colIndexApprovedBy, options.HeaderApprovedBy, options.AlignHorzApprovedBy);

            if (options.ShowApprovedDate)
                cells.SetHeader(rowIndex, colIndexApprovedDate, options.HeaderApprovedDate, options.AlignHorzApprovedDate);

            if (options.ShowApprovedCertification)
                cells.SetHeader(rowIndex, colIndexApprovedCertification, options.HeaderApprovedCertification, options.AlignHorzApprovedCertification);

            if (options.ShowApprovedSignature)
                cells.SetHeader(rowIndex, colIndexApprovedSignature, options.HeaderApprovedSignature, options.AlignHorzApprovedSignature);

            if (options.ShowDesignedBy)
                cells.SetHeader(rowIndex, colIndexDesignedBy, options.HeaderDesignedBy, options.AlignHorzDesignedBy);

            if (options.ShowDesignedDate)
                cells.SetHeader(rowIndex, colIndexDesignedDate, options.HeaderDesignedDate, options.AlignHorzDesignedDate);

            if (options.ShowDesignedCertification)
                cells.SetHeader(rowIndex, colIndexDesignedCertification, options.HeaderDesignedCertification, options.AlignHorzDesignedCertification);

            if (options.ShowDesignedSignature)
                cells.SetHeader(rowIndex, colIndexDesignedSignature, options.HeaderDesignedSignature, options.AlignHorzDesignedSignature);

            if (options.ShowVerifiedBy)
                cells.SetHeader(rowIndex, colIndexVerifiedBy, options.HeaderVerifiedBy, options.AlignHorzVerifiedBy);

            if (options.ShowVerifiedDate)
                cells.SetHeader(rowIndex, colIndexVerifiedDate, options.HeaderVerifiedDate, options.AlignHorzVerifiedDate);

            if (options.ShowVerifiedCertification)
                cells.SetHeader(rowIndex, colIndexVerifiedCertification, options.HeaderVerifiedCertification, options.AlignHorzVerifiedCertification);

            if (options.ShowVerifiedSignature)
                cells.SetHeader(rowIndex, colIndexVerifiedSignature, options.HeaderVerifiedSignature, options.AlignHorzVerifiedSignature);

            if (options.ShowDirectedBy)
                cells.SetHeader(rowIndex, colIndexDirectedBy, options.HeaderDirectedBy, options.AlignHorzDirectedBy);

            if (options.ShowDirectedDate)
                cells.SetHeader(rowIndex, colIndexDirectedDate, options.HeaderDirectedDate, options.AlignHorzDirectedDate);

            if (options.ShowDirectedCertification)
                cells.SetHeader(rowIndex, colIndexDirectedCertification, options.HeaderDirectedCertification, options.AlignHorzDirectedCertification);

            if (options.ShowDirectedSignature)
                cells.SetHeader(rowIndex, colIndexDirectedSignature, options.HeaderDirectedSignature, options.AlignHorzDirectedSignature);

            if (options.ShowAuthorisedBy)
                cells.SetHeader(rowIndex, colIndexAuthorisedBy, options.HeaderAuthorisedBy, options.AlignHorzAuthorisedBy);

            if (options.ShowAuthorisedDate)
                cells.SetHeader(rowIndex, colIndexAuthorisedDate, options.HeaderAuthorisedDate, options.AlignHorzAuthorisedDate);

            if (options.ShowAuthorisedCertification)
                cells.SetHeader(rowIndex, colIndexAuthorisedCertification, options.HeaderAuthorisedCertification, options.AlignHorzAuthorisedCertification);

            if (options.ShowAuthorisedSignature)
                cells.SetHeader(rowIndex, colIndexAuthorisedSignature, options.HeaderAuthorisedSignature, options.AlignHorzAuthorisedSignature);

            // The sheet, quantity and money columns follow. Their values go in as the document
            // properties return them, with no number format passed to SetValue.
            if (options.ShowSheetNumber)
                cells.SetHeader(rowIndex, colIndexSheetNumber, options.HeaderSheetNumber, options.AlignHorzSheetNumber);

            if (options.ShowSheetTotal)
                cells.SetHeader(rowIndex, colIndexSheetTotal, options.HeaderSheetTotal, options.AlignHorzSheetTotal);

            if (options.ShowQuantity)
                cells.SetHeader(rowIndex, colIndexQuantity, options.HeaderQuantity, options.AlignHorzQuantity);

            if (options.ShowIntegerNumber)
                cells.SetHeader(rowIndex, colIndexIntegerNumber, options.HeaderIntegerNumber, options.AlignHorzIntegerNumber);

            if (options.ShowDecimalNumber)
                cells.SetHeader(rowIndex, colIndexDecimalNumber, options.HeaderDecimalNumber, options.AlignHorzDecimalNumber);

            if (options.ShowCost)
                cells.SetHeader(rowIndex, colIndexCost, options.HeaderCost, options.AlignHorzCost);

            if (options.ShowPrice)
                cells.SetHeader(rowIndex, colIndexPrice, options.HeaderPrice, options.AlignHorzPrice);

            if (options.ShowAmount)
                cells.SetHeader(rowIndex, colIndexAmount, options.HeaderAmount, options.AlignHorzAmount);

            if (options.ShowAmountPaid)
                cells.SetHeader(rowIndex, colIndexAmountPaid, options.HeaderAmountPaid, options.AlignHorzAmountPaid);

            if (options.ShowSubtotal)
                cells.SetHeader(rowIndex, colIndexSubtotal, options.HeaderSubtotal, options.AlignHorzSubtotal);

            if (options.ShowTax)
                cells.SetHeader(rowIndex, colIndexTax, options.HeaderTax, options.AlignHorzTax);

            if (options.ShowTotal)
                cells.SetHeader(rowIndex, colIndexTotal, options.HeaderTotal, options.AlignHorzTotal);

            // Flag columns hold whatever the document properties return, stored without
            // conversion. The related-file review flag, by contrast, becomes yes or no text.
            if (options.ShowIsAssigned)
                cells.SetHeader(rowIndex, colIndexIsAssigned, options.HeaderIsAssigned, options.AlignHorzIsAssigned);

            if (options.ShowIsFlagged)
                cells.SetHeader(rowIndex, colIndexIsFlagged, options.HeaderIsFlagged, options.AlignHorzIsFlagged);

            if (options.ShowIsReleased)
                cells.SetHeader(rowIndex, colIndexIsReleased, options.HeaderIsReleased, options.AlignHorzIsReleased);

            if (options.ShowDateAccepted)
                cells.SetHeader(rowIndex, colIndexDateAccepted, options.HeaderDateAccepted, options.AlignHorzDateAccepted);

            if (options.ShowDateCopyrighted)
                cells.SetHeader(rowIndex, colIndexDateCopyrighted, options.HeaderDateCopyrighted, options.AlignHorzDateCopyrighted);

            if (options.ShowDateSubmitted)
                cells.SetHeader(rowIndex, colIndexDateSubmitted, options.HeaderDateSubmitted, options.AlignHorzDateSubmitted);

            if (options.ShowDateReleased)
                cells.SetHeader(rowIndex, colIndexDateReleased, options.HeaderDateReleased, options.AlignHorzDateReleased);

            if (options.ShowDateTaken)
                cells.SetHeader(rowIndex, colIndexDateTaken, options.HeaderDateTaken, options.AlignHorzDateTaken);

            // From here the remaining headers follow the alphabetical order of their field names,
            // as do their data writes in AddDocumentData. Positions still come only from the
            // column indexes.
            if (options.ShowAbstract)
                cells.SetHeader(rowIndex, colIndexAbstract, options.HeaderAbstract, options.AlignHorzAbstract);

            if (options.ShowAccount)
                cells.SetHeader(rowIndex, colIndexAccount, options.HeaderAccount, options.AlignHorzAccount);

            if (options.ShowAlbum)
                cells.SetHeader(rowIndex, colIndexAlbum, options.HeaderAlbum, options.AlignHorzAlbum);

            if (options.ShowAlternative)
                cells.SetHeader(rowIndex, colIndexAlternative, options.HeaderAlternative, options.AlignHorzAlternative);

            if (options.ShowArtist)
                cells.SetHeader(rowIndex, colIndexArtist, options.HeaderArtist, options.AlignHorzArtist);

            if (options.ShowAuthor)
                cells.SetHeader(rowIndex, colIndexAuthor, options.HeaderAuthor, options.AlignHorzAuthor);

            if (options.ShowAvailable)
                cells.SetHeader(rowIndex, colIndexAvailable, options.HeaderAvailable, options.AlignHorzAvailable);

            if (options.ShowCast)
                cells.SetHeader(rowIndex, colIndexCast, options.HeaderCast, options.AlignHorzCast);

            if (options.ShowClassification)
                cells.SetHeader(rowIndex, colIndexClassification, options.HeaderClassification, options.AlignHorzClassification);

            if (options.ShowClient)
                cells.SetHeader(rowIndex, colIndexClient, options.HeaderClient, options.AlignHorzClient);

            if (options.ShowComment)
                cells.SetHeader(rowIndex, colIndexComment, options.HeaderComment, options.AlignHorzComment);

            if (options.ShowCompilation)
                cells.SetHeader(rowIndex, colIndexCompilation, options.HeaderCompilation, options.AlignHorzCompilation);

            if (options.ShowComposer)
                cells.SetHeader(rowIndex, colIndexComposer, options.HeaderComposer, options.AlignHorzComposer);

            if (options.ShowContact)
                cells.SetHeader(rowIndex, colIndexContact, options.HeaderContact, options.AlignHorzContact);

            if (options.ShowContributor)
                cells.SetHeader(rowIndex, colIndexContributor, options.HeaderContributor, options.AlignHorzContributor);

            if (options.ShowCopyright)
                cells.SetHeader(rowIndex, colIndexCopyright, options.HeaderCopyright, options.AlignHorzCopyright);

            if (options.ShowCoverage)
                cells.SetHeader(rowIndex, colIndexCoverage, options.HeaderCoverage, options.AlignHorzCoverage);

            if (options.ShowDepartment)
                cells.SetHeader(rowIndex, colIndexDepartment, options.HeaderDepartment, options.AlignHorzDepartment);

            if (options.ShowDescription)
                cells.SetHeader(rowIndex, colIndexDescription, options.HeaderDescription, options.AlignHorzDescription);

            if (options.ShowDiscNumber)
                cells.SetHeader(rowIndex, colIndexDiscNumber, options.HeaderDiscNumber, options.AlignHorzDiscNumber);

            if (options.ShowDiscipline)
                cells.SetHeader(rowIndex, colIndexDiscipline, options.HeaderDiscipline, options.AlignHorzDiscipline);

            if (options.ShowDivision)
                cells.SetHeader(rowIndex, colIndexDivision, options.HeaderDivision, options.AlignHorzDivision);

            if (options.ShowEpisodeId)
                cells.SetHeader(rowIndex, colIndexEpisodeId, options.HeaderEpisodeId, options.AlignHorzEpisodeId);

            if (options.ShowEpisodeNumber)
                cells.SetHeader(rowIndex, colIndexEpisodeNumber, options.HeaderEpisodeNumber, options.AlignHorzEpisodeNumber);

            if (options.ShowEvent)
                cells.SetHeader(rowIndex, colIndexEvent, options.HeaderEvent, options.AlignHorzEvent);

            if (options.ShowExtent)
                cells.SetHeader(rowIndex, colIndexExtent, options.HeaderExtent, options.AlignHorzExtent);

            if (options.ShowFormat)
                cells.SetHeader(rowIndex, colIndexFormat, options.HeaderFormat, options.AlignHorzFormat);

            if (options.ShowGenre)
                cells.SetHeader(rowIndex, colIndexGenre, options.HeaderGenre, options.AlignHorzGenre);

            if (options.ShowGrouping)
                cells.SetHeader(rowIndex, colIndexGrouping, options.HeaderGrouping, options.AlignHorzGrouping);

            if (options.ShowIdentifier)
                cells.SetHeader(rowIndex, colIndexIdentifier, options.HeaderIdentifier, options.AlignHorzIdentifier);

            if (options.ShowImportance)
                cells.SetHeader(rowIndex, colIndexImportance, options.HeaderImportance, options.AlignHorzImportance);

            if (options.ShowIssued)
                cells.SetHeader(rowIndex, colIndexIssued, options.HeaderIssued, options.AlignHorzIssued);

            if (options.ShowLabel)
                cells.SetHeader(rowIndex, colIndexLabel, options.HeaderLabel, options.AlignHorzLabel);

            if (options.ShowLanguage)
                cells.SetHeader(rowIndex, colIndexLanguage, options.HeaderLanguage, options.AlignHorzLanguage);

            if (options.ShowLicense)
                cells.SetHeader(rowIndex, colIndexLicense, options.HeaderLicense, options.AlignHorzLicense);

            if (options.ShowLocation)
                cells.SetHeader(rowIndex, colIndexLocation, options.HeaderLocation, options.AlignHorzLocation);

            if (options.ShowMediator)
                cells.SetHeader(rowIndex, colIndexMediator, options.HeaderMediator, options.AlignHorzMediator);

            if (options.ShowMedium)
                cells.SetHeader(rowIndex, colIndexMedium, options.HeaderMedium, options.AlignHorzMedium);

            if (options.ShowModified)
                cells.SetHeader(rowIndex, colIndexModified, options.HeaderModified, options.AlignHorzModified);

            if (options.ShowMonth)
                cells.SetHeader(rowIndex, colIndexMonth, options.HeaderMonth, options.AlignHorzMonth);

            if (options.ShowMultilineText)
                cells.SetHeader(rowIndex, colIndexMultilineText, options.HeaderMultilineText, options.AlignHorzMultilineText);

            if (options.ShowNetwork)
                cells.SetHeader(rowIndex, colIndexNetwork, options.HeaderNetwork, options.AlignHorzNetwork);

            if (options.ShowOrientation)
                cells.SetHeader(rowIndex, colIndexOrientation, options.HeaderOrientation, options.AlignHorzOrientation);

            if (options.ShowPriority)
                cells.SetHeader(rowIndex, colIndexPriority, options.HeaderPriority, options.AlignHorzPriority);

            if (options.ShowProducer)
                cells.SetHeader(rowIndex, colIndexProducer, options.HeaderProducer, options.AlignHorzProducer);

            if (options.ShowProvenance)
                cells.SetHeader(rowIndex, colIndexProvenance, options.HeaderProvenance, options.AlignHorzProvenance);

            if (options.ShowPublisher)
                cells.SetHeader(rowIndex, colIndexPublisher, options.HeaderPublisher, options.AlignHorzPublisher);

            if (options.ShowReferences)
                cells.SetHeader(rowIndex, colIndexReferences, options.HeaderReferences, options.AlignHorzReferences);

            if (options.ShowRelation)
                cells.SetHeader(rowIndex, colIndexRelation, options.HeaderRelation, options.AlignHorzRelation);

            if (options.ShowRemark)
                cells.SetHeader(rowIndex, colIndexRemark, options.HeaderRemark, options.AlignHorzRemark);

            if (options.ShowReplaces)
                cells.SetHeader(rowIndex, colIndexReplaces, options.HeaderReplaces, options.AlignHorzReplaces);

            if (options.ShowRights)
                cells.SetHeader(rowIndex, colIndexRights, options.HeaderRights, options.AlignHorzRights);

            if (options.ShowRightsHolder)
                cells.SetHeader(rowIndex, colIndexRightsHolder, options.HeaderRightsHolder, options.AlignHorzRightsHolder);

            if (options.ShowScale)
                cells.SetHeader(rowIndex, colIndexScale, options.HeaderScale, options.AlignHorzScale);

            if (options.ShowScreenwriter)
                cells.SetHeader(rowIndex, colIndexScreenwriter, options.HeaderScreenwriter, options.AlignHorzScreenwriter);

            if (options.ShowSeason)
                cells.SetHeader(rowIndex, colIndexSeason, options.HeaderSeason, options.AlignHorzSeason);

            if (options.ShowSensitivity)
                cells.SetHeader(rowIndex, colIndexSensitivity, options.HeaderSensitivity, options.AlignHorzSensitivity);

            if (options.ShowShow)
                cells.SetHeader(rowIndex, colIndexShow, options.HeaderShow, options.AlignHorzShow);

            if (options.ShowSource)
                cells.SetHeader(rowIndex, colIndexSource, options.HeaderSource, options.AlignHorzSource);

            if (options.ShowSpatial)
                cells.SetHeader(rowIndex, colIndexSpatial, options.HeaderSpatial, options.AlignHorzSpatial);

            if (options.ShowSubject)
                cells.SetHeader(rowIndex, colIndexSubject, options.HeaderSubject, options.AlignHorzSubject);

            if (options.ShowSummary)
                cells.SetHeader(rowIndex, colIndexSummary, options.HeaderSummary, options.AlignHorzSummary);

            if (options.ShowTemporal)
                cells.SetHeader(rowIndex, colIndexTemporal, options.HeaderTemporal, options.AlignHorzTemporal);

            if (options.ShowTime)
                cells.SetHeader(rowIndex, colIndexTime, options.HeaderTime, options.AlignHorzTime);

            if (options.ShowTrackNumber)
                cells.SetHeader(rowIndex, colIndexTrackNumber, options.HeaderTrackNumber, options.AlignHorzTrackNumber);

            if (options.ShowType)
                cells.SetHeader(rowIndex, colIndexType, options.HeaderType, options.AlignHorzType);

            if (options.ShowURL)
                cells.SetHeader(rowIndex, colIndexURL, options.HeaderURL, options.AlignHorzURL);

            if (options.ShowValid)
                cells.SetHeader(rowIndex, colIndexValid, options.HeaderValid, options.AlignHorzValid);

            if (options.ShowWorkflowStatus)
                cells.SetHeader(rowIndex, colIndexWorkflowStatus, options.HeaderWorkflowStatus, options.AlignHorzWorkflowStatus);

            if (options.ShowYear)
                cells.SetHeader(rowIndex, colIndexYear, options.HeaderYear, options.AlignHorzYear);

            if (options.ShowYearMonth)
                cells.SetHeader(rowIndex, colIndexYearMonth, options.HeaderYearMonth, options.AlignHorzYearMonth);

            // This is the last header. rowIndex still points at the header row until the increment
            // below.
            if (options.ShowYearReleased)
                cells.SetHeader(rowIndex, colIndexYearReleased, options.HeaderYearReleased, options.AlignHorzYearReleased);

            // Data rows begin directly under the header row.
            rowIndex++;

            // Sort documents so that they appear in report in category - number order.
            foreach (Document document in documents)
            {
                // The sort key is built from category and number only when those columns are
                // shown, so hiding them changes the order. It must be set on every document before
                // the orderby below reads SortValue.
                document.SetSortValue(options.ShowCategory, colIndexCategory, options.ShowNumber, colIndexNumber);
            }

            // This is deferred LINQ over documents, evaluated by the foreach that follows. Ties in
            // SortValue keep their input order, since OrderBy is stable.
            var docs = from item in documents
                       orderby item.SortValue
                       select item;

            // Each document takes a block of rows starting at rowIndex. Example: with headers on
            // row 2, take a first document with two revisions, where revision 0 has three
            // out-issues. Revision 0 and its out-issues fill rows 3 to 5, revision 1 lands on row
            // 6, maxColumnIndex ends at 3, and the next document starts on row 7.
            foreach (Document document in docs)
            {
                // This is reset per document. AddDocumentData returns the row offset of the last
                // title placed on its own row, which seeds the block height before revisions and
                // related files extend it.
                var maxColumnIndex = 0;
                // The first row of a document is never a repeat, so it always gets full document
                // data in normal (non-gray) text.
                maxColumnIndex = AddDocumentData(options, cells, rowIndex, document, maxColumnIndex, false);

                // When this flag is off, the revision loop is skipped entirely. Every out-issue
                // cell is skipped with it, since out-issues are only written inside that loop,
                // whatever ShowAnyOutIssues says.
                if (options.ShowAnyRevisions)
                {
                    var revisions = new List<DocumentRevision>();
                    // Any other RevisionsToShow value leaves the list empty. The document then
                    // gets no revision rows, and no out-issue rows either, since those hang off
                    // revisions.
                    switch (options.RevisionsToShow)
                    {
                        // The current revision alone gives a single revision row per document,
                        // plus any out-issue rows that revision has.
                        case DocumentRevisionsToShow.CurrentRevisionOnly:
                            revisions.Add(document.Revision);
                            break;
                        case DocumentRevisionsToShow.AllRevisions:
                            // All revisions are copied in the order the collection holds them.
                            // GetRevision then decides the reading direction.
                            revisions.AddRange(document.Revisions);
                            break;
                    }

                    // Counts the extra rows taken so far by out-issues beyond the first of each
                    // revision. Each later revision row is pushed down by this many rows.
                    var displayedRevisionCount = 0;
                    // An empty revision list skips this loop, so the block keeps the height the
                    // first AddDocumentData call returned.
                    for (var index = 0; index < revisions.Count; index++)
                    {
                        // The list order is kept as loaded; only the reading direction changes
                        // with the sort style.
                        var revision = GetRevision(revisions, index, options.RevisionSortStyle);

                        // Each revision starts below the rows already taken by earlier revisions
                        // and their out-issues. With three out-issues on revision 0,
                        // displayedRevisionCount becomes 2, so revision 1 lands at rowIndex + 1 +
                        // 2 = rowIndex + 3.
                        var rowOffset = index + displayedRevisionCount;
                        var revisionRowIndex = rowIndex + rowOffset;
                        // Repeated rows (index > 0) only get document data, in gray, when the
                        // display style is EveryRow. Otherwise AddDocumentData returns
                        // at once and the cells stay empty.
                        AddDocumentData(options, cells, revisionRowIndex, document, maxColumnIndex, (index > 0));

                        // Revision details.
                        AddRevisionData(options, cells, revisionRowIndex, revision, (index > 0));

                        // Out-issue details.
                        if (options.ShowAnyOutIssues)
                        {
                            // The count starts at -1 so the first matching out-issue shares the
                            // revision's own row (offset 0). Each later one takes the next row
                            // down.
                            var outIssueCount = -1;
                            // Out-issue history is loaded in bulk earlier only when a project
                            // config was found. This per-document load is relied on to fill any
                            // history still missing when that bulk load was skipped.
                            document.TryLoadOutIssueHistory();
                            // The history holds out-issues for the whole document and is walked
                            // once per revision. A document with r revisions and h history items
                            // is therefore scanned r times h times.
                            foreach (OutIssueHistoryItem outIssue in document.OutIssueHistory)
                            {
                                // The document's history holds out-issues for all its revisions.
                                // Only those tied to the revision being written belong on these
                                // rows.
                                if (outIssue.DocumentRevisionId != revision.Id)
                                    continue;

                                outIssueCount++;
                                var outIssueRowIndex = revisionRowIndex + outIssueCount;
                                // Document data gets repeated if this out-issue is not the first one for this revision.
                                var isRepeatedRow = (index > 0) || outIssueCount > 0;
                                // This may write to the same row the revision line above already
                                // filled. Writing the same values again leaves that row unchanged.
                                AddDocumentData(options, cells, outIssueRowIndex, document, maxColumnIndex,
                                    isRepeatedRow);
                                // Rev data gets repeated if this out-issue is not the first row (which would be the case if the rev had no rev-related rows).
                                AddRevisionData(options, cells, outIssueRowIndex, revision, isRepeatedRow);

                                // Out-issue cells are written directly rather than through
                                // SetValue, so they are never grayed. Each row's out-issue values
                                // are its own data, not repeats from the row above.
                                if (options.ShowOutIssueNumber)
                                {
                                    ExcelRange rOutIssueNumber = cells[outIssueRowIndex, colIndexOutIssueNumber];
                                    rOutIssueNumber.Value = outIssue.IssueNumber;
                                    rOutIssueNumber.Style.HorizontalAlignment = options.AlignHorzOutIssueNumber;
                                }

                                if (options.ShowOutIssueSubject)
                                {
                                    ExcelRange rOutIssueSubject = cells[outIssueRowIndex, colIndexOutIssueSubject];
                                    rOutIssueSubject.Value = outIssue.IssueSubject;
                                    rOutIssueSubject.Style.HorizontalAlignment = options.AlignHorzOutIssueSubject;
                                }

                                if (options.ShowOutIssueRecipients)
                                {
                                    ExcelRange rOutIssueRecipients = cells[outIssueRowIndex, colIndexOutIssueRecipients];
                                    rOutIssueRecipients.Value = outIssue.Recipients;
                                    rOutIssueRecipients.Style.HorizontalAlignment = options.AlignHorzOutIssueRecipients;
                                }

                                if (options.ShowOutTransmittalNumber)
                                {
                                    ExcelRange rOutTransmittalNumber = cells[outIssueRowIndex, colIndexOutTransmittalNumber];
                                    rOutTransmittalNumber.Value = outIssue.TransmittalNumber;
                                    rOutTransmittalNumber.Style.HorizontalAlignment = options.AlignHorzOutTransmittalNumber;
                                }

                                if (options.ShowOutIssueDate)
                                {
                                    ExcelRange rOutIssueDate = cells[outIssueRowIndex, colIndexOutIssueDate];
                                    // The date goes through the SetDate extension on the cell, the
                                    // same helper AddRevisionData uses for the revision date.
                                    rOutIssueDate.SetDate(outIssue.Date);
                                    rOutIssueDate.Style.HorizontalAlignment = options.AlignHorzOutIssueDate;
                                }

                                if (options.ShowOutIssueReceiptsConfirmed)
                                {
                                    ExcelRange rOutIssueReceiptsConfirmed =
                                        cells[outIssueRowIndex, colIndexOutIssueReceiptsConfirmed];
                                    // The confirmed count is written even when it is zero, unlike
                                    // the outstanding count below, which leaves zero blank.
                                    rOutIssueReceiptsConfirmed.Value = outIssue.ReceiptsConfirmed;
                                    rOutIssueReceiptsConfirmed.Style.HorizontalAlignment =
                                        options.AlignHorzOutIssueReceiptsConfirmed;
                                }

                                if (options.ShowOutIssueReceiptsOutstanding)
                                {
                                    // A zero outstanding count leaves the cell blank, so only
                                    // issues still waiting on receipts show a number.
                                    if (outIssue.ReceiptsOutstanding > 0)
                                    {
                                        ExcelRange rOutIssueReceiptsOutstanding =
                                            cells[outIssueRowIndex, colIndexOutIssueReceiptsOutstanding];
                                        rOutIssueReceiptsOutstanding.Value = outIssue.ReceiptsOutstanding;
                                        rOutIssueReceiptsOutstanding.Style.HorizontalAlignment =
                                            options.AlignHorzOutIssueReceiptsOutstanding;
                                    }
                                }
                            }
                            // Only out-issues beyond the first take extra rows. A revision with
                            // zero or one out-issue adds nothing here, so the next revision sits
                            // directly below.
                            if (outIssueCount > 0)
                                displayedRevisionCount += outIssueCount;
                        }

                        // rowOffset is recomputed after the out-issues, so it covers the last row
                        // this revision used. maxColumnIndex keeps the deepest extra-row count
                        // seen so far for this document's block.
                        rowOffset = index + displayedRevisionCount;
                        if (rowOffset > maxColumnIndex)
                            maxColumnIndex = rowOffset;
                    }
                }

                // Related files are independent of the revision flags, so this block runs even
                // when no revisions are shown.
                if (options.ShowAnyRelatedFiles)
                {
                    var relatedFiles = document.RelatedFiles;
                    // Related-file rows count again from the document's first row (rowIndex +
                    // index). They share rows with revision rows in the same block, and only the
                    // deeper of the two sets moves the next document down.
                    for (var index = 0; index < relatedFiles.Count; index++)
                    {
                        DocumentRelatedFile relatedFile = relatedFiles[index];
                        // Example: with three related files and a revision block two rows deep,
                        // the related files use rows rowIndex to rowIndex + 2. maxColumnIndex
                        // becomes 2, so the block is three rows high.
                        var relatedFileRowIndex = rowIndex + index;
                        // Related-file rows after the first count as repeated and follow the same
                        // blank-or-gray rule. The first one shares the document's first row, which
                        // already holds its data. The return value is discarded; only the first
                        // AddDocumentData call per document sets the title height.
                        AddDocumentData(options, cells, relatedFileRowIndex, document, maxColumnIndex, (index > 0));

                        if (options.ShowRelatedFileCode)
                        {
                            ExcelRange rRelatedFileCode = cells[relatedFileRowIndex, colIndexRelatedFileCode];
                            rRelatedFileCode.Value = relatedFile.Code;
                            rRelatedFileCode.Style.HorizontalAlignment = options.AlignHorzRelatedFileCode;
                        }

                        if (options.ShowRelatedFileName)
                        {
                            // Related files use the revision file-name display style, so both
                            // file-name columns follow the one setting.
                            string relatedFileName = options.RevisionFileNameDisplayStyle.GetFileName(
                                relatedFile.FileName, relatedFile.FilePath);
                            ExcelRange rRelatedFileName = cells[relatedFileRowIndex, colIndexRelatedFileName];
                            rRelatedFileName.Value = relatedFileName;
                            rRelatedFileName.Style.HorizontalAlignment = options.AlignHorzRelatedFileName;
                        }

                        if (options.ShowRelatedFileReviewRequired)
                        {
                            ExcelRange rRelatedFileReviewRequired = cells[relatedFileRowIndex, colIndexRelatedFileReviewRequired];
                            // The flag is written as text through ToYesOrNo, not as a raw boolean
                            // cell value.
                            rRelatedFileReviewRequired.Value = relatedFile.IsReviewRequired.ToYesOrNo();
                            rRelatedFileReviewRequired.Style.HorizontalAlignment = options.AlignHorzRelatedFileReviewRequired;
                        }

                        // A document with two related files needs one extra row (index 1). This
                        // keeps the block height at least that deep.
                        if (index > maxColumnIndex)
                            maxColumnIndex = index;
                    }
                }

                // maxColumnIndex holds the number of rows used below the document's first row, not
                // a column. The next document starts right after the deepest of the title,
                // revision, out-issue and related-file rows. With nothing extra it is 0, so the
                // step is one row.
                rowIndex += maxColumnIndex + 1;
            }

            // The table spans every configured column, not only the shown ones. Its range runs
            // from the header row down to rowIndex, which at this point is the first row after the
            // last document's block.
            int lastColumnIndex = options.MaxColumnIndex;
            // The range indexer takes from-row, from-column, to-row and to-column, all 1-based.
            // Example: with no documents, rowIndex is 3 when the loop ends, so the table covers
            // rows 2 to 3 and columns 1 to MaxColumnIndex.
            var range = sheet.Cells[ROW_INDEX_HEADERS, 1, rowIndex, lastColumnIndex];
            // Table names must be unique in the workbook. This is the only table added here.
            ExcelTable table = sheet.Tables.Add(range, StringsBiz.Documents);
            // The built-in Light1 table style is applied to the whole range, the header row
            // included.
            table.TableStyle = TableStyles.Light1;

            // Columns are auto-sized from the header row down, so the titles placed above do not
            // widen the columns.
            sheet.AutoSizeColumns(ROW_INDEX_HEADERS, 1);
            // Titles are set after the table and column sizing. An empty projectTitle or
            // companyName comes from a document set with no single resolved project.
            sheet.SetTitles(reportTemplate.TitleOrName, projectTitle, area, companyName);
            // The company header spans at least four columns, even when fewer data columns are
            // configured.
            sheet.SetCompanyHeader(lastColumnIndex < 4 ? 4 : lastColumnIndex);
            // This only hides the gridlines in the on-screen view. Cell values and the table are
            // unchanged.
            sheet.View.ShowGridLines = false;
            // The header row index is passed along, most likely so that row repeats on each
            // printed page.
            sheet.SetPrinterSettings(reportTemplate.PaperSize, reportTemplate.PageOrientation, ROW_INDEX_HEADERS);

            package.Save();
        }

        /// <summary>
        /// Maps a display position to a list entry. For NewestToOldest the list is read from the
        /// end: with 3 revisions, index 0 returns revisions[2] and index 2 returns revisions[0].
        /// Any other style reads front to back.
        /// </summary>
        private static DocumentRevision GetRevision(List<DocumentRevision> revisions, int index,
            RevisionSortStyle revisionSortStyle)
        {
            // Both branches stay in range because the caller only passes indexes from 0 to Count -
            // 1. Example: Count 1 gives revisions[0] either way.
            if (revisionSortStyle == RevisionSortStyle.NewestToOldest)
                return revisions[revisions.Count - 1 - index];
            else
                return revisions[index];
        }

        /// <summary>
        /// Writes one document's selected fields on the given row and returns the number of rows
        /// used below it. The extraLinesUsed value passed in comes straight back for repeated rows
        /// that are skipped, and for every style except SeparateCellsInRows.
        /// </summary>
        private static int AddDocumentData(DocumentReportOptions options, ExcelRange cells, int rowIndex,
            Document document, int extraLinesUsed, bool isRepeatedRow)
        {
            // Repeated rows are left blank unless every row should carry the data. In that case
            // the values are written in gray so the first row stands out.
            if (isRepeatedRow && (options.DocumentDataDisplayStyle != DocumentDataDisplayStyle.EveryRow))
                return extraLinesUsed;

            // From here each SetValue call checks its own Show flag, so a hidden field leaves its
            // cell untouched. isRepeatedRow can only be true here in EveryRow style, where it
            // grays the values.
            SetValue(options.ShowCategory, cells, rowIndex, options.ColumnIndexCategory,
                    isRepeatedRow, document.Category, options.AlignHorzCategory);

            SetValue(options.ShowNumber, cells, rowIndex, options.ColumnIndexNumber,
                isRepeatedRow, document.Number, options.AlignHorzNumber);

            // A TitleDisplayStyle outside these four cases writes no title cells and returns
            // extraLinesUsed as it was passed in.
            switch (options.TitleDisplayStyle)
            {
                // Each title goes in its own column on the document row. extraLinesUsed is left
                // unchanged, so titles add no extra rows in this style.
                case XlsxTitleDisplayStyle.SeparateCellsInColumns:

                    SetValue(options.ShowTitle1, cells, rowIndex, options.ColumnIndexTitle1,
                        isRepeatedRow, document.Title1, options.AlignHorzTitle1);

                    SetValue(options.ShowTitle2, cells, rowIndex, options.ColumnIndexTitle2,
                        isRepeatedRow, document.Title2, options.AlignHorzTitle2);

                    SetValue(options.ShowTitle3, cells, rowIndex, options.ColumnIndexTitle3,
                        isRepeatedRow, document.Title3, options.AlignHorzTitle3);

                    SetValue(options.ShowTitle4, cells, rowIndex, options.ColumnIndexTitle4,
                        isRepeatedRow, document.Title4, options.AlignHorzTitle4);

                    break;

                // In SeparateCellsInRows style, Titles 2–4 go on rows below the document row at offsets
                // taken from options, all in the Title1 column index for each title. The returned
                // offset is the one belonging to the last shown title.
                case XlsxTitleDisplayStyle.SeparateCellsInRows:

                    // Extra title rows are written once, from the document's first row only.
                    // Repeating them on revision or out-issue rows would spread titles across the
                    // block.
                    if (isRepeatedRow)
                        break;

                    // isRepeatedRow is false at this point because of the break above, so these
                    // title values are never grayed.
                    SetValue(options.ShowTitle1, cells, rowIndex, options.ColumnIndexTitle1,
                        isRepeatedRow, document.Title1, options.AlignHorzTitle1);

                    if (options.ShowTitle2)
                    {
                        // When Title4 is shown its offset is returned, whatever Title2 or Title3
                        // used. The caller treats that as the block's extra height.
                        extraLinesUsed = options.Title2RowOffset;
                        // The Show check has already passed, so true is given to SetValue. Each
                        // title uses its own column index from options, ColumnIndexTitle2 here.
                        // Example: with Title2, Title3 and Title4 shown at offsets 1, 2 and 3,
                        // they land on rowIndex + 1 to rowIndex + 3 and the method returns 3, so
                        // the block is at least four rows high.
                        SetValue(true, cells, rowIndex + extraLinesUsed, options.ColumnIndexTitle2,
                            isRepeatedRow, document.Title2, options.AlignHorzTitle2);
                    }

                    if (options.ShowTitle3)
                    {
                        // The return follows the last shown title, not the largest offset.
                        // Example: if Title2 used offset 3 and Title3 offset 1, the method would
                        // return 1.
                        extraLinesUsed = options.Title3RowOffset;
                        SetValue(true, cells, rowIndex + extraLinesUsed, options.ColumnIndexTitle3,
                            isRepeatedRow, document.Title3, options.AlignHorzTitle3);
                    }

                    if (options.ShowTitle4)
                    {
                        extraLinesUsed = options.Title4RowOffset;
                        SetValue(true, cells, rowIndex + extraLinesUsed, options.ColumnIndexTitle4,
                            isRepeatedRow, document.Title4, options.AlignHorzTitle4);
                    }

                    break;

                // Both delimited styles write one combined cell; FormatTitles decides the
                // separator.
                case XlsxTitleDisplayStyle.OneCellWithMultipleLines:
                // Both delimited styles share this branch. extraLinesUsed is not touched, so
                // titles add no extra rows here either.
                case XlsxTitleDisplayStyle.OneCellSeparatedByHyphens:

                    if (options.ShowAnyTitles)
                    {
                        string titles = options.FormatTitles(document.Title1, document.Title2, document.Title3, document.Title4);
                        SetValue(true, cells, rowIndex, options.ColumnIndexTitles, isRepeatedRow, titles,
                            options.AlignHorzTitles);

                        // Wrapping is set so newline-delimited titles show on separate lines
                        // within the one cell.
                        cells[rowIndex, options.ColumnIndexTitles].Style.WrapText = true;
                    }
                    break;
            }

            SetValue(options.ShowNotes, cells, rowIndex, options.ColumnIndexNotes,
                    isRepeatedRow, document.Notes, options.AlignHorzNotes);

            SetValue(options.ShowAlternativeNumber, cells, rowIndex, options.ColumnIndexAlternativeNumber,
                    isRepeatedRow, document.AlternativeNumber, options.AlignHorzAlternativeNumber);

            SetValue(options.ShowTags, cells, rowIndex, options.ColumnIndexTags,
                    isRepeatedRow, document.Tags, options.AlignHorzTags);

            // Which SetValue overload runs is fixed at compile time by the static type of the
            // value argument. A nullable DateTime goes to the date overload and anything else to
            // the object overload.
            SetValue(options.ShowDateArchived, cells, rowIndex, options.ColumnIndexDateArchived,
                    isRepeatedRow, document.DateArchivedOrNull, options.AlignHorzDateArchived);

            // The sign-off fields run role by role, four calls each, in the same order as their
            // headers.
            SetValue(options.ShowCreatedBy, cells, rowIndex, options.ColumnIndexCreatedBy,
                isRepeatedRow, document.CreatedBy, options.AlignHorzCreatedBy);

            SetValue(options.ShowCreatedDate, cells, rowIndex, options.ColumnIndexCreatedDate,
                isRepeatedRow, document.CreatedDateOrNull, options.AlignHorzCreatedDate);

            SetValue(options.ShowCreatedCertification, cells, rowIndex, options.ColumnIndexCreatedCertification,
                isRepeatedRow, document.CreatedCertification, options.AlignHorzCreatedCertification);

            SetValue(options.ShowCreatedSignature, cells, rowIndex, options.ColumnIndexCreatedSignature,
                isRepeatedRow, document.CreatedSignature, options.AlignHorzCreatedSignature);

            SetValue(options.ShowDrawnBy, cells, rowIndex, options.ColumnIndexDrawnBy,
                isRepeatedRow, document.DrawnBy, options.AlignHorzDrawnBy);

            SetValue(options.ShowDrawnDate, cells, rowIndex, options.ColumnIndexDrawnDate,
                isRepeatedRow, document.DrawnDateOrNull, options.AlignHorzDrawnDate);

            SetValue(options.ShowDrawnCertification, cells, rowIndex, options.ColumnIndexDrawnCertification,
                isRepeatedRow, document.DrawnCertification, options.AlignHorzDrawnCertification);

            SetValue(options.ShowDrawnSignature, cells, rowIndex, options.ColumnIndexDrawnSignature,
                isRepeatedRow, document.DrawnSignature, options.AlignHorzDrawnSignature);

            SetValue(options.ShowCheckedBy, cells, rowIndex, options.ColumnIndexCheckedBy,
                isRepeatedRow, document.CheckedBy, options.AlignHorzCheckedBy);

            SetValue(options.ShowCheckedDate, cells, rowIndex, options.ColumnIndexCheckedDate,
                isRepeatedRow, document.CheckedDateOrNull, options.AlignHorzCheckedDate);

            SetValue(options.ShowCheckedCertification, cells, rowIndex, options.ColumnIndexCheckedCertification,
                isRepeatedRow, document.CheckedCertification, options.AlignHorzCheckedCertification);

            SetValue(options.ShowCheckedSignature, cells, rowIndex, options.ColumnIndexCheckedSignature,
                isRepeatedRow, document.CheckedSignature, options.AlignHorzCheckedSignature);

            SetValue(options.ShowApprovedBy, cells, rowIndex, options.ColumnIndexApprovedBy,
                isRepeatedRow, document.ApprovedBy, options.AlignHorzApprovedBy);

            SetValue(options.ShowApprovedDate, cells, rowIndex, options.ColumnIndexApprovedDate,
                isRepeatedRow, document.ApprovedDateOrNull, options.AlignHorzApprovedDate);

            SetValue(options.ShowApprovedCertification, cells, rowIndex, options.ColumnIndexApprovedCertification,
                isRepeatedRow, document.ApprovedCertification, options.AlignHorzApprovedCertification);

            SetValue(options.ShowApprovedSignature, cells, rowIndex, options.ColumnIndexApprovedSignature,
                isRepeatedRow, document.ApprovedSignature, options.AlignHorzApprovedSignature);

            SetValue(options.ShowDesignedBy, cells, rowIndex, options.ColumnIndexDesignedBy,
                isRepeatedRow, document.DesignedBy, options.AlignHorzDesignedBy);

            SetValue(options.ShowDesignedDate, cells, rowIndex, options.ColumnIndexDesignedDate,
                isRepeatedRow, document.DesignedDateOrNull, options.AlignHorzDesignedDate);

            SetValue(options.ShowDesignedCertification, cells, rowIndex, options.ColumnIndexDesignedCertification,
                isRepeatedRow, document.DesignedCertification, options.AlignHorzDesignedCertification);

            SetValue(options.ShowDesignedSignature, cells, rowIndex, options.ColumnIndexDesignedSignature,
                isRepeatedRow, document.DesignedSignature, options.AlignHorzDesignedSignature);

            SetValue(options.ShowVerifiedBy, cells, rowIndex, options.ColumnIndexVerifiedBy,
                isRepeatedRow, document.VerifiedBy, options.AlignHorzVerifiedBy);

            SetValue(options.ShowVerifiedDate, cells, rowIndex, options.ColumnIndexVerifiedDate,
                isRepeatedRow, document.VerifiedDateOrNull, options.AlignHorzVerifiedDate);

            SetValue(options.ShowVerifiedCertification, cells, rowIndex, options.ColumnIndexVerifiedCertification,
                isRepeatedRow, document.VerifiedCertification, options.AlignHorzVerifiedCertification);

            SetValue(options.ShowVerifiedSignature, cells, rowIndex, options.ColumnIndexVerifiedSignature,
                isRepeatedRow, document.VerifiedSignature, options.AlignHorzVerifiedSignature);

            SetValue(options.ShowDirectedBy, cells, rowIndex, options.ColumnIndexDirectedBy,
                isRepeatedRow, document.DirectedBy, options.AlignHorzDirectedBy);

            SetValue(options.ShowDirectedDate, cells, rowIndex, options.ColumnIndexDirectedDate,
                isRepeatedRow, document.DirectedDateOrNull, options.AlignHorzDirectedDate);

            SetValue(options.ShowDirectedCertification, cells, rowIndex, options.ColumnIndexDirectedCertification,
                isRepeatedRow, document.DirectedCertification, options.AlignHorzDirectedCertification);

            SetValue(options.ShowDirectedSignature, cells, rowIndex, options.ColumnIndexDirectedSignature,
                isRepeatedRow, document.DirectedSignature, options.AlignHorzDirectedSignature);

            SetValue(options.ShowAuthorisedBy, cells, rowIndex, options.ColumnIndexAuthorisedBy,
                isRepeatedRow, document.AuthorisedBy, options.AlignHorzAuthorisedBy);

            SetValue(options.ShowAuthorisedDate, cells, rowIndex, options.ColumnIndexAuthorisedDate,
                isRepeatedRow, document.AuthorisedDateOrNull, options.AlignHorzAuthorisedDate);

            SetValue(options.ShowAuthorisedCertification, cells, rowIndex, options.ColumnIndexAuthorisedCertification,
                isRepeatedRow, document.AuthorisedCertification, options.AlignHorzAuthorisedCertification);

            SetValue(options.ShowAuthorisedSignature, cells, rowIndex, options.ColumnIndexAuthorisedSignature,
                isRepeatedRow, document.AuthorisedSignature, options.AlignHorzAuthorisedSignature);

            SetValue(options.ShowSheetNumber, cells, rowIndex, options.ColumnIndexSheetNumber,
                isRepeatedRow, document.SheetNumber, options.AlignHorzSheetNumber);

            SetValue(options.ShowSheetTotal, cells, rowIndex, options.ColumnIndexSheetTotal,
                isRepeatedRow, document.SheetTotal, options.AlignHorzSheetTotal);

            SetValue(options.ShowQuantity, cells, rowIndex, options.ColumnIndexQuantity,
                isRepeatedRow, document.Quantity, options.AlignHorzQuantity);

            SetValue(options.ShowIntegerNumber, cells, rowIndex, options.ColumnIndexIntegerNumber,
                isRepeatedRow, document.IntegerNumber, options.AlignHorzIntegerNumber);

            SetValue(options.ShowDecimalNumber, cells, rowIndex, options.ColumnIndexDecimalNumber,
                isRepeatedRow, document.DecimalNumber, options.AlignHorzDecimalNumber);

            SetValue(options.ShowCost, cells, rowIndex, options.ColumnIndexCost,
                isRepeatedRow, document.Cost, options.AlignHorzCost);

            SetValue(options.ShowPrice, cells, rowIndex, options.ColumnIndexPrice,
                isRepeatedRow, document.Price, options.AlignHorzPrice);

            SetValue(options.ShowAmount, cells, rowIndex, options.ColumnIndexAmount,
                isRepeatedRow, document.Amount, options.AlignHorzAmount);

            SetValue(options.ShowAmountPaid, cells, rowIndex, options.ColumnIndexAmountPaid,
                isRepeatedRow, document.AmountPaid, options.AlignHorzAmountPaid);

            SetValue(options.ShowSubtotal, cells, rowIndex, options.ColumnIndexSubtotal,
                isRepeatedRow, document.Subtotal, options.AlignHorzSubtotal);

            SetValue(options.ShowTax, cells, rowIndex, options.ColumnIndexTax,
                isRepeatedRow, document.Tax, options.AlignHorzTax);

            SetValue(options.ShowTotal, cells, rowIndex, options.ColumnIndexTotal,
                isRepeatedRow, document.Total, options.AlignHorzTotal);

            SetValue(options.ShowIsAssigned, cells, rowIndex, options.ColumnIndexIsAssigned,
                isRepeatedRow, document.IsAssigned, options.AlignHorzIsAssigned);

            SetValue(options.ShowIsFlagged, cells, rowIndex, options.ColumnIndexIsFlagged,
                isRepeatedRow, document.IsFlagged, options.AlignHorzIsFlagged);

            SetValue(options.ShowIsReleased, cells, rowIndex, options.ColumnIndexIsReleased,
                isRepeatedRow, document.IsReleased, options.AlignHorzIsReleased);

            SetValue(options.ShowDateAccepted, cells, rowIndex, options.ColumnIndexDateAccepted,
                isRepeatedRow, document.DateAcceptedOrNull, options.AlignHorzDateAccepted);

            SetValue(options.ShowDateCopyrighted, cells, rowIndex, options.ColumnIndexDateCopyrighted,
                isRepeatedRow, document.DateCopyrightedOrNull, options.AlignHorzDateCopyrighted);

            SetValue(options.ShowDateSubmitted, cells, rowIndex, options.ColumnIndexDateSubmitted,
                isRepeatedRow, document.DateSubmittedOrNull, options.AlignHorzDateSubmitted);

            SetValue(options.ShowDateReleased, cells, rowIndex, options.ColumnIndexDateReleased,
                isRepeatedRow, document.DateReleasedOrNull, options.AlignHorzDateReleased);

            SetValue(options.ShowDateTaken, cells, rowIndex, options.ColumnIndexDateTaken,
                isRepeatedRow, document.DateTakenOrNull, options.AlignHorzDateTaken);

            SetValue(options.ShowAbstract, cells, rowIndex, options.ColumnIndexAbstract,
                isRepeatedRow, document.Abstract, options.AlignHorzAbstract);

            SetValue(options.ShowAccount, cells, rowIndex, options.ColumnIndexAccount,
                isRepeatedRow, document.Account, options.AlignHorzAccount);

            SetValue(options.ShowAlbum, cells, rowIndex, options.ColumnIndexAlbum,
                isRepeatedRow, document.Album, options.AlignHorzAlbum);

            SetValue(options.ShowAlternative, cells, rowIndex, options.ColumnIndexAlternative,
                isRepeatedRow, document.Alternative, options.AlignHorzAlternative);

            SetValue(options.ShowArtist, cells, rowIndex, options.ColumnIndexArtist,
                isRepeatedRow, document.Artist, options.AlignHorzArtist);

            SetValue(options.ShowAuthor, cells, rowIndex, options.ColumnIndexAuthor,
                isRepeatedRow, document.Author, options.AlignHorzAuthor);

            SetValue(options.ShowAvailable, cells, rowIndex, options.ColumnIndexAvailable,
                isRepeatedRow, document.Available, options.AlignHorzAvailable);

            SetValue(options.ShowCast, cells, rowIndex, options.ColumnIndexCast,
                isRepeatedRow, document.Cast, options.AlignHorzCast);

            SetValue(options.ShowClassification, cells, rowIndex, options.ColumnIndexClassification,
                isRepeatedRow, document.Classification, options.AlignHorzClassification);

            SetValue(options.ShowClient, cells, rowIndex, options.ColumnIndexClient,
                isRepeatedRow, document.Client, options.AlignHorzClient);

            SetValue(options.ShowComment, cells, rowIndex, options.ColumnIndexComment,
                isRepeatedRow, document.Comment, options.AlignHorzComment);

            SetValue(options.ShowCompilation, cells, rowIndex, options.ColumnIndexCompilation,
                isRepeatedRow, document.Compilation, options.AlignHorzCompilation);

            SetValue(options.ShowComposer, cells, rowIndex, options.ColumnIndexComposer,
                isRepeatedRow, document.Composer, options.AlignHorzComposer);

            SetValue(options.ShowContact, cells, rowIndex, options.ColumnIndexContact,
                isRepeatedRow, document.Contact, options.AlignHorzContact);

            SetValue(options.ShowContributor, cells, rowIndex, options.ColumnIndexContributor,
                isRepeatedRow, document.Contributor, options.AlignHorzContributor);

            SetValue(options.ShowCopyright, cells, rowIndex, options.ColumnIndexCopyright,
                isRepeatedRow, document.Copyright, options.AlignHorzCopyright);

            SetValue(options.ShowCoverage, cells, rowIndex, options.ColumnIndexCoverage,
                isRepeatedRow, document.Coverage, options.AlignHorzCoverage);

            SetValue(options.ShowDepartment, cells, rowIndex, options.ColumnIndexDepartment,
                isRepeatedRow, document.Department, options.AlignHorzDepartment);

            SetValue(options.ShowDescription, cells, rowIndex, options.ColumnIndexDescription,
                isRepeatedRow, document.Description, options.AlignHorzDescription);

            SetValue(options.ShowDiscNumber, cells, rowIndex, options.ColumnIndexDiscNumber,
                isRepeatedRow, document.DiscNumber, options.AlignHorzDiscNumber);

            SetValue(options.ShowDiscipline, cells, rowIndex, options.ColumnIndexDiscipline,
                isRepeatedRow, document.Discipline, options.AlignHorzDiscipline);

            SetValue(options.ShowDivision, cells, rowIndex, options.ColumnIndexDivision,
                isRepeatedRow, document.Division, options.AlignHorzDivision);

            SetValue(options.ShowEpisodeId, cells, rowIndex, options.ColumnIndexEpisodeId,
                isRepeatedRow, document.EpisodeId, options.AlignHorzEpisodeId);

            SetValue(options.ShowEpisodeNumber, cells, rowIndex, options.ColumnIndexEpisodeNumber,
                isRepeatedRow, document.EpisodeNumber, options.AlignHorzEpisodeNumber);

            SetValue(options.ShowEvent, cells, rowIndex, options.ColumnIndexEvent,
                isRepeatedRow, document.Event, options.AlignHorzEvent);

            SetValue(options.ShowExtent, cells, rowIndex, options.ColumnIndexExtent,
                isRepeatedRow, document.Extent, options.AlignHorzExtent);

            SetValue(options.ShowFormat, cells, rowIndex, options.ColumnIndexFormat,
                isRepeatedRow, document.Format, options.AlignHorzFormat);

            SetValue(options.ShowGenre, cells, rowIndex, options.ColumnIndexGenre,
                isRepeatedRow, document.Genre, options.AlignHorzGenre);

            SetValue(options.ShowGrouping, cells, rowIndex, options.ColumnIndexGrouping,
                isRepeatedRow, document.Grouping, options.AlignHorzGrouping);

            SetValue(options.ShowIdentifier, cells, rowIndex, options.ColumnIndexIdentifier,
                isRepeatedRow, document.Identifier, options.AlignHorzIdentifier);

            SetValue(options.ShowImportance, cells, rowIndex, options.ColumnIndexImportance,
                isRepeatedRow, document.Importance, options.AlignHorzImportance);

            SetValue(options.ShowIssued, cells, rowIndex, options.ColumnIndexIssued,
                isRepeatedRow, document.Issued, options.AlignHorzIssued);

            SetValue(options.ShowLabel, cells, rowIndex, options.ColumnIndexLabel,
                isRepeatedRow, document.Label, options.AlignHorzLabel);

            SetValue(options.ShowLanguage, cells, rowIndex, options.ColumnIndexLanguage,
                isRepeatedRow, document.Language, options.AlignHorzLanguage);

            SetValue(options.ShowLicense, cells, rowIndex, options.ColumnIndexLicense,
                isRepeatedRow, document.License, options.AlignHorzLicense);

            SetValue(options.ShowLocation, cells, rowIndex, options.ColumnIndexLocation,
                isRepeatedRow, document.Location, options.AlignHorzLocation);

            SetValue(options.ShowMediator, cells, rowIndex, options.ColumnIndexMediator,
                isRepeatedRow, document.Mediator, options.AlignHorzMediator);

            SetValue(options.ShowMedium, cells, rowIndex, options.ColumnIndexMedium,
                isRepeatedRow, document.Medium, options.AlignHorzMedium);

            SetValue(options.ShowModified, cells, rowIndex, options.ColumnIndexModified,
                isRepeatedRow, document.Modified, options.AlignHorzModified);

            SetValue(options.ShowMonth, cells, rowIndex, options.ColumnIndexMonth,
                isRepeatedRow, document.Month, options.AlignHorzMonth);

            SetValue(options.ShowMultilineText, cells, rowIndex, options.ColumnIndexMultilineText,
                isRepeatedRow, document.MultilineText, options.AlignHorzMultilineText);

            SetValue(options.ShowNetwork, cells, rowIndex, options.ColumnIndexNetwork,
                isRepeatedRow, document.Network, options.AlignHorzNetwork);

            SetValue(options.ShowOrientation, cells, rowIndex, options.ColumnIndexOrientation,
                isRepeatedRow, document.Orientation, options.AlignHorzOrientation);

            SetValue(options.ShowPriority, cells, rowIndex, options.ColumnIndexPriority,
                isRepeatedRow, document.Priority, options.AlignHorzPriority);

            SetValue(options.ShowProducer, cells, rowIndex, options.ColumnIndexProducer,
                isRepeatedRow, document.Producer, options.AlignHorzProducer);

            SetValue(options.ShowProvenance, cells, rowIndex, options.ColumnIndexProvenance,
                isRepeatedRow, document.Provenance, options.AlignHorzProvenance);

            SetValue(options.ShowPublisher, cells, rowIndex, options.ColumnIndexPublisher,
                isRepeatedRow, document.Publisher, options.AlignHorzPublisher);

            SetValue(options.ShowReferences, cells, rowIndex, options.ColumnIndexReferences,
                isRepeatedRow, document.References, options.AlignHorzReferences);

            SetValue(options.ShowRelation, cells, rowIndex, options.ColumnIndexRelation,
                isRepeatedRow, document.Relation, options.AlignHorzRelation);

            SetValue(options.ShowRemark, cells, rowIndex, options.ColumnIndexRemark,
                isRepeatedRow, document.Remark, options.AlignHorzRemark);

            SetValue(options.ShowReplaces, cells, rowIndex, options.ColumnIndexReplaces,
                isRepeatedRow, document.Replaces, options.AlignHorzReplaces);

            SetValue(options.ShowRights, cells, rowIndex, options.ColumnIndexRights,
                isRepeatedRow, document.Rights, options.AlignHorzRights);

            SetValue(options.ShowRightsHolder, cells, rowIndex, options.ColumnIndexRightsHolder,
                isRepeatedRow, document.RightsHolder, options.AlignHorzRightsHolder);

            SetValue(options.ShowScale, cells, rowIndex, options.ColumnIndexScale,
                isRepeatedRow, document.Scale, options.AlignHorzScale);

            SetValue(options.ShowScreenwriter, cells, rowIndex, options.ColumnIndexScreenwriter,
                isRepeatedRow, document.Screenwriter, options.AlignHorzScreenwriter);

            SetValue(options.ShowSeason, cells, rowIndex, options.ColumnIndexSeason,
                isRepeatedRow, document.Season, options.AlignHorzSeason);

            SetValue(options.ShowSensitivity, cells, rowIndex, options.ColumnIndexSensitivity,
                isRepeatedRow, document.Sensitivity, options.AlignHorzSensitivity);

            SetValue(options.ShowShow, cells, rowIndex, options.ColumnIndexShow,
                isRepeatedRow, document.Show, options.AlignHorzShow);

            SetValue(options.ShowSource, cells, rowIndex, options.ColumnIndexSource,
                isRepeatedRow, document.Source, options.AlignHorzSource);

            SetValue(options.ShowSpatial, cells, rowIndex, options.ColumnIndexSpatial,
                isRepeatedRow, document.Spatial, options.AlignHorzSpatial);

            SetValue(options.ShowSubject, cells, rowIndex, options.ColumnIndexSubject,
                isRepeatedRow, document.Subject, options.AlignHorzSubject);

            SetValue(options.ShowSummary, cells, rowIndex, options.ColumnIndexSummary,
                isRepeatedRow, document.Summary, options.AlignHorzSummary);

            SetValue(options.ShowTemporal, cells, rowIndex, options.ColumnIndexTemporal,
                isRepeatedRow, document.Temporal, options.AlignHorzTemporal);

            SetValue(options.ShowTime, cells, rowIndex, options.ColumnIndexTime,
                isRepeatedRow, document.Time, options.AlignHorzTime);

            SetValue(options.ShowTrackNumber, cells, rowIndex, options.ColumnIndexTrackNumber,
                isRepeatedRow, document.TrackNumber, options.AlignHorzTrackNumber);

            SetValue(options.ShowType, cells, rowIndex, options.ColumnIndexType,
                isRepeatedRow, document.Type, options.AlignHorzType);

            // The document property is Url while the options use URL. Both refer to the same
            // column here.
            SetValue(options.ShowURL, cells, rowIndex, options.ColumnIndexURL,
                isRepeatedRow, document.Url, options.AlignHorzURL);

            SetValue(options.ShowValid, cells, rowIndex, options.ColumnIndexValid,
                isRepeatedRow, document.Valid, options.AlignHorzValid);

            SetValue(options.ShowWorkflowStatus, cells, rowIndex, options.ColumnIndexWorkflowStatus,
                isRepeatedRow, document.WorkflowStatus, options.AlignHorzWorkflowStatus);

            SetValue(options.ShowYear, cells, rowIndex, options.ColumnIndexYear,
                isRepeatedRow, document.Year, options.AlignHorzYear);

            SetValue(options.ShowYearMonth, cells, rowIndex, options.ColumnIndexYearMonth,
                isRepeatedRow, document.YearMonth, options.AlignHorzYearMonth);

            SetValue(options.ShowYearReleased, cells, rowIndex, options.ColumnIndexYearReleased,
                isRepeatedRow, document.YearReleased, options.AlignHorzYearReleased);

            // This is the value passed in, unless SeparateCellsInRows replaced it with the offset
            // of the last shown title.
            return extraLinesUsed;
        }

        /// <summary>
        /// Writes one cell only when its column is shown. Gray text marks values repeated from an
        /// earlier row of the same block. numberFormat is applied only when given, so the cell's
        /// existing format is kept otherwise.
        /// </summary>
        private static void SetValue(bool show, ExcelRange cells, int rowIndex, int colIndex, bool useGrayText, object value,
            ExcelHorizontalAlignment horizontalAlignment, string numberFormat = null)
        {
            // A hidden column returns before the cell is touched, so no value, alignment or color
            // is applied to it.
            if (!show)
                return;

            ExcelRange cell = cells[rowIndex, colIndex];
            cell.Value = value;
            cell.Style.HorizontalAlignment = horizontalAlignment;
            // Only the gray color is ever set here. A non-gray write does not reset the font color
            // of a cell.
            if (useGrayText)
                cell.Style.Font.Color.SetColor(Color.Gray);
            if (numberFormat != null)
                cell.Style.Numberformat.Format = numberFormat;
        }

        /// <summary>
        /// Date overload. A null date goes through SetDateOrNull instead of being stored as an
        /// object value.
        /// </summary>
        private static void SetValue(bool show, ExcelRange cells, int rowIndex, int colIndex, bool useGrayText, DateTime? value,
            ExcelHorizontalAlignment horizontalAlignment, string numberFormat = null)
        {
            if (!show)
                return;

            ExcelRange cell = cells[rowIndex, colIndex];
            // SetDateOrNull takes both a present date and null. The value is not assigned through
            // Value as in the object overload.
            cell.SetDateOrNull(value);
            cell.Style.HorizontalAlignment = horizontalAlignment;
            if (useGrayText)
                cell.Style.Font.Color.SetColor(Color.Gray);
            if (numberFormat != null)
                cell.Style.Numberformat.Format = numberFormat;
        }

        /// <summary>
        /// Writes the revision's own columns on its row. The rule for repeated rows is the same as
        /// in AddDocumentData: skip unless all rows carry data, and use gray text when they do.
        /// </summary>
        private static void AddRevisionData(DocumentReportOptions options, ExcelRange cells, int revisionRowIndex, DocumentRevision revision, bool isRepeatedRow)
        {
            if (isRepeatedRow && (options.DocumentDataDisplayStyle != DocumentDataDisplayStyle.EveryRow))
                return;

            // As in AddDocumentData, each field is gated by its own Show flag. The revision
            // columns stay empty on rows skipped above.
            SetValue(options.ShowRevisionCode, cells, revisionRowIndex, options.ColumnIndexRevisionCode,
                isRepeatedRow, revision.Code, options.AlignHorzRevisionCode);

            SetValue(options.ShowRevisionAlternativeCode, cells, revisionRowIndex,
                options.ColumnIndexRevisionAlternativeCode,
                isRepeatedRow, revision.AlternativeCode, options.AlignHorzRevisionAlternativeCode);

            SetValue(options.ShowRevisionDescription, cells, revisionRowIndex, options.ColumnIndexRevisionDescription,
                isRepeatedRow, revision.Description, options.AlignHorzRevisionDescription);

            // The revision date is written through SetDate with no presence check. The received
            // date below is checked with HasDateReceived first.
            if (options.ShowRevisionDate)
            {
                ExcelRange cell = cells[revisionRowIndex, options.ColumnIndexRevisionDate];
                cell.SetDate(revision.Date);
                ExcelStyle style = cell.Style;
                style.HorizontalAlignment = options.AlignHorzRevisionDate;
                if (isRepeatedRow) style.Font.Color.SetColor(Color.Gray);
            }

            // Without a received date the cell is left empty, not written with a default date.
            if (options.ShowRevisionDateReceived && revision.HasDateReceived)
            {
                ExcelRange cell = cells[revisionRowIndex, options.ColumnIndexRevisionDateReceived];
                cell.SetDate(revision.DateReceived);
                ExcelStyle style = cell.Style;
                style.HorizontalAlignment = options.AlignHorzRevisionDateReceived;
                if (isRepeatedRow) style.Font.Color.SetColor(Color.Gray);
            }

            SetValue(options.ShowRevisionTransmittalNumber, cells, revisionRowIndex, options.ColumnIndexRevisionTransmittalNumber,
                isRepeatedRow, revision.TransmittalNumber, options.AlignHorzRevisionTransmittalNumber);

            SetValue(options.ShowRevisionStatus, cells, revisionRowIndex, options.ColumnIndexRevisionStatus,
                isRepeatedRow, revision.Status, options.AlignHorzRevisionStatus);

            SetValue(options.ShowRevisionComment, cells, revisionRowIndex, options.ColumnIndexRevisionComment,
                isRepeatedRow, revision.Comment, options.AlignHorzRevisionComment);

            if (options.ShowRevisionFileName)
            {
                // The name is only computed when the column is shown. The display style picks what
                // to show from both the file name and the path.
                var fileName = options.RevisionFileNameDisplayStyle.GetFileName(revision.FileName, revision.FilePath);

                SetValue(options.ShowRevisionFileName, cells, revisionRowIndex, options.ColumnIndexRevisionFileName,
                    isRepeatedRow, fileName, options.AlignHorzRevisionFileName);
            }

            SetValue(options.ShowRevisionTags, cells, revisionRowIndex, options.ColumnIndexRevisionTags,
                isRepeatedRow, revision.Tags, options.AlignHorzRevisionTags);

            SetValue(options.ShowRevisionNotes, cells, revisionRowIndex, options.ColumnIndexRevisionNotes,
                isRepeatedRow, revision.Notes, options.AlignHorzRevisionNotes);

            if (options.ShowInTransmittals)
            {
                // The load attempt happens per revision for each row that reaches here. Repeated
                // rows skipped above never trigger it.
                revision.TryLoadDocumentRevisionInTransmittalList();
                // The transmittal list is flattened to one string in the chosen display style, so
                // it fits in a single cell.
                string docIsInTransmittals = revision.InTransmittalList.ToString(options.TransmittalDisplayStyle);

                SetValue(options.ShowInTransmittals, cells, revisionRowIndex, options.ColumnIndexInTransmittals,
                    isRepeatedRow, docIsInTransmittals, options.AlignHorzInTransmittals);
            }
        }

        #region IReporter implementation

        /// <summary>
        /// Accepts only report template type key 2. Within that type, a missing context or missing
        /// business object counts as a project-level register and is allowed.
        /// </summary>
        bool IReporter.CanCreateReport(int reportTemplateTypeKey, ReportContext context)
        {
            // Any other template type key is rejected before the context is looked at.
            if (reportTemplateTypeKey != 2)
                return false;

            if (context == null)
                return true;

            // Each check that matches returns true, and none returns false early, so their order
            // does not change the result. Example: a string business object passes none of them
            // and reaches the final false.
            object businessObject = context.BusinessObject;
            if (businessObject == null)
                return true; // Project-level report, display the documents, adaptable for all docs in a folder.

            // A Documents object is used as given by GetDocuments. A DocumentList contributes its
            // ids only when nothing is selected.
            if (businessObject is Documents)
                return true;

            if (businessObject is DocumentList)
                return true;

            // Any DocumentInfo sequence qualifies here. GetDocuments resolves it through the
            // selected items or the DocumentList branch.
            if (businessObject is IEnumerable<DocumentInfo>)
                return true;

            // In-issue and in-transmittal objects, their info rows and their lists are all
            // accepted. GetDocumentIds turns each of them into document ids.
            if (businessObject is InIssue)
                return true;

            if (businessObject is InIssueInfo)
                return true;

            if (businessObject is InIssueList)
                return true;

            if (businessObject is InTransmittal)
                return true;

            if (businessObject is InTransmittalInfo)
                return true;

            if (businessObject is InTransmittalList)
                return true;

            return false;
        }

        /// <summary>
        /// context is dereferenced here for BusinessObject and Area, even though CanCreateReport
        /// accepts a null context.
        /// </summary>
        void IReporter.CreateReport(ReportContext context, string fileName, ReportTemplate reportTemplate)
        {
            // The resulting collection goes straight to the main method, with the context's Area
            // for the title block.
            Documents documents = GetDocuments(context);
            CreateDocumentRegisterXlsx(documents, fileName, reportTemplate, context.Area);
        }

        ReportContexts IReporter.GetReportContexts(IProjectInfo project)
        {
            // One context is offered per project: the one DocumentList builds from the project's
            // id.
            return new ReportContexts
            {
                DocumentList.GetReportContext(project.Id)
            };
        }

        #endregion

        #region Util

        private Documents GetDocuments(ReportContext context)
        {
            object businessObject = context.BusinessObject;

            // A Documents instance is used as given, with no reload. Every other source is turned
            // into ids and fetched.
            var documents = businessObject as Documents;
            if (documents != null)
                return documents;

            // context.Items carries the selection. The business object's type decides whether and
            // how that selection is read.
            Guid[] documentIds = GetDocumentIds(businessObject, context.Items);
            // The collection is fetched by the collected ids. An empty id array is passed on as it
            // is.
            documents = Documents.GetDocuments(documentIds);
            return documents;
        }

        /// <summary>
        /// The first match wins, in this order: a single id or DocumentInfo, then an InIssue, an
        /// InIssueInfo, an InIssueList, an InTransmittal, an InTransmittalInfo or an
        /// InTransmittalList. Only after those are the on-screen items used, and when there are
        /// none, the whole DocumentList.
        /// </summary>
        private Guid[] GetDocumentIds(object businessObject, object[] items)
        {
            // A single Guid or DocumentInfo gives a one-element array, and any selection in items
            // is ignored.
            Guid id = GetDocumentId(businessObject);
            if (id.IsNotEmpty())
                return new[] { id };

            var inIssue = businessObject as InIssue;
            // An in-issue already loaded in full supplies its ids directly, without another fetch.
            if (inIssue != null)
                return inIssue.GetDocumentIds();

            var inIssueInfo = businessObject as InIssueInfo;
            if (inIssueInfo != null)
            {
                // The info object holds no document ids, so the full in-issue is fetched by its
                // id.
                inIssue = InIssue.GetInIssue(inIssueInfo.Id);
                return inIssue.GetDocumentIds();
            }

            var inIssueList = businessObject as InIssueList;
            // The static type of inIssueList selects the InIssueList overload, not this method, so
            // this call does not recurse.
            if (inIssueList != null)
                return GetDocumentIds(inIssueList, items);

            var inTransmittal = businessObject as InTransmittal;
            if (inTransmittal != null)
                return inTransmittal.GetDocumentIds();

            var inTransmittalInfo = businessObject as InTransmittalInfo;
            if (inTransmittalInfo != null)
            {
                // The info object holds neither document ids nor its in-issue, so the in-issue is
                // looked up by the transmittal's id and fetched in full.
                using (var context = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
                    inIssue = InIssue.GetInIssue(context.InTransmittals.Single(t => t.Id == inTransmittalInfo.Id).InIssueId);
                // The transmittal is found again among the in-issue's own transmittals, and its
                // document ids are read from there.
                return inIssue.Transmittals.GetInTransmittal(inTransmittalInfo.Id).GetDocumentIds();
            }

            var inTransmittalList = businessObject as InTransmittalList;
            if (inTransmittalList != null)
                return GetDocumentIds(inTransmittalList, items);

            var collector = new GuidCollector();

            // On-screen selection takes priority. Items that are neither a Guid nor a DocumentInfo
            // are dropped, so an all-unmatched selection yields no ids, and it does not fall back
            // to the list.
            if (items.Length > 0)
            {
                // Each selected item is checked on its own, so one item that yields no id does not
                // stop the rest.
                foreach (var o in items)
                {
                    id = GetDocumentId(o);
                    if (id.IsNotEmpty())
                        collector.Add(id);
                }
            }
            else
            {
                // Without selected items, only a DocumentList source yields ids. Any other type, a
                // null business object included, gives an empty array.
                var docList = businessObject as DocumentList;
                if (docList != null)
                    collector.AddRange(docList.GetIds());
            }
            return collector.ToArray();
        }

        /// <summary>
        /// Returns Guid.Empty for anything that is not a Guid or DocumentInfo. Callers treat empty
        /// as no document.
        /// </summary>
        private static Guid GetDocumentId(object obj)
        {
            // A boxed Guid is unboxed as is, so an empty Guid passed in comes back empty and
            // counts as no document.
            if (obj is Guid)
                return (Guid)obj;

            var docInfo = obj as DocumentInfo;
            // A DocumentInfo row yields its Id without loading the full document.
            if (docInfo != null)
                return docInfo.Id;

            return Guid.Empty;
        }

        /// <summary>
        /// Uses the selected in-issues when any are selected, otherwise every in-issue in the list.
        /// Each one is fetched in full to read its document ids, and these are merged into one
        /// collector.
        /// </summary>
        private static Guid[] GetDocumentIds(InIssueList inIssueList, object[] items)
        {
            var collector = new GuidCollector();
            var inIssues = new List<InIssueInfo>();
            // Items of other types are skipped, so a selection with no in-issue rows falls back to
            // the whole list.
            foreach (var o in items)
            {
                var inIssue = o as InIssueInfo;
                if (inIssue != null)
                    inIssues.Add(inIssue);
            }

            if (inIssues.Count == 0)
                inIssues.AddRange(inIssueList); // If nothing selected on screen then assume everything.

            foreach (InIssueInfo inIssueInfo in inIssues)
            {
                // In-issues are fetched one at a time, so n in-issues cost n fetches.
                InIssue inIssue = InIssue.GetInIssue(inIssueInfo.Id);
                collector.AddRange(inIssue.GetDocumentIds());
            }

            return collector.ToArray();
        }

        /// <summary>
        /// Uses the selected transmittals when any are selected, otherwise every transmittal in the
        /// list. Their in-issue is fetched in full to read their document ids.
        /// </summary>
        private static Guid[] GetDocumentIds(InTransmittalList inTransmittalList, object[] items)
        {
            var collector = new GuidCollector();
            // OfType keeps only transmittal info rows from the selection and drops everything else
            // before the ids are taken.
            var selected = items.OfType<InTransmittalInfo>().Select(t => t.Id).ToList();

            // The in-issue named by the list is fetched once, and its own transmittals are walked
            // rather than the list entries. The list supplies only the in-issue id.
            InIssue inIssue = InIssue.GetInIssue(inTransmittalList.InIssueId);
            foreach (InTransmittal inTransmittal in inIssue.Transmittals)
            {
                // Example: with selected ids [T2] and transmittals T1, T2 and T3, only T2's
                // document ids are collected. With no selected ids, all three contribute.
                if (selected.Count == 0 || selected.Contains(inTransmittal.Id))
                    collector.AddRange(inTransmittal.GetDocumentIds());
            }

            return collector.ToArray();
        }

        /// <summary>
        /// Collects ids from the given items only. An empty items array yields an empty collector.
        /// </summary>
        private static GuidCollector GetDocumentIds(object[] items)
        {
            var collector = new GuidCollector();

            if (items.Length > 0)
            {
                foreach (var o in items)
                {
                    Guid id = GetDocumentId(o);
                    if (id.IsNotEmpty())
                        collector.Add(id);
                }
            }
            return collector;
        }

        #endregion
    }
}
