/*
 * Holds a read-only, sortable summary of one drawing for lists. The full constructor builds it
 * from flat query values and derives the sort keys, revision code, status, names and the DWG, DWF
 * and PDF paths from the project and job config. The short constructor fills only the list columns
 * and leaves the rest as ELLIPSIS until LoadDrawingSecondaryData and LoadOutIssueNumbers add them.
 * OnObjectSaved copies values back from a saved Drawing. PDF and DWF selection is allowed only
 * when the lazily checked file exists. The static PropertyInfo fields at the end register the
 * sortable and displayed properties with their labels.
 */
using System;
using System.IO;
using System.Linq.Expressions;

using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;


namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class DrawingLite : SelectableCategoryReadOnlyBase<DrawingLite>, IDrawing, IHasProjectId, IHasJobId,
        ICanRevUp, IComparable, IComparable<DrawingLite>
	{
		/// <summary>
		/// Identifies the revision that CurrentRevisionCode, CurrentRevisionDate and the revision
		/// text fields describe.
		/// </summary>
		public Guid CurrentRevisionId { get; private set; }
		public Guid ProjectId { get; private set; }
		public string ProjectName { get; private set; }
		public Guid ModelId { get; private set; }
		public Guid JobId { get; private set; }
        /// <summary>
        /// Combines the job number with CategorySort, so sorting by job also groups by category. It
        /// is rebuilt whenever the category changes.
        /// </summary>
        public MultiValueSortItem JobNumber { get; private set; }
		public string JobName { get; private set; }
		public string JobInternalName { get; private set; }
		public string JobNameOrInternalName { get; private set; }
        public SortValueItem Number { get; private set; }
		/// <summary>
		/// Sorts by the revision code and then by Number, so equal codes fall back to
		/// drawing-number order.
		/// </summary>
		public MultiValueSortItem CurrentRevisionCode { get; private set; }
        public SortValueItem AlternativeNumber { get; private set; }
        /// <summary>
        /// Sorts by the alternative code, then by AlternativeNumber, then by Number.
        /// </summary>
        public MultiValueSortItem RevisionAlternativeCode { get; private set; }
		public string ModelFileName { get; private set; }
		public bool IsRedundant { get; private set; }
		public DateTime CurrentRevisionDate { get; private set; }
		public string RevisionStatus { get; private set; }
		public string RevisionDescription { get; private set; }
		public string RevisionNotes { get; private set; }

        public string Title1 { get; private set; }
        public string Title2 { get; private set; }
        public string Title3 { get; private set; }
        public string Title4 { get; private set; }
        public string Notes { get; private set; }
        public int SheetNumber { get; private set; }
        public int SheetTotal { get; private set; }
		public Guid DrawingTypeId { get; private set; }
		public string DrawingTypeName { get; private set; }
        public string Classification { get; private set; }
        public string Client { get; private set; }
        public string Comment { get; private set; }
        public string Description { get; private set; }
        public string Identifier { get; private set; }
        public string Label { get; private set; }
        public string MultilineText { get; private set; }
        public string Remark { get; private set; }
        public string Subject { get; private set; }
        public string WorkflowStatus { get; private set; }
		public string Folder { get; private set; }
		public string FolderPath { get; private set; }
		public string NameFormat { get; private set; }
		public string CurrentName { get; private set; }
		public string DwgFileName { get; private set; }
        /// <summary>
        /// Uses the same model file and name as DwgFileName, but its folder comes from
        /// GetSubstitutedFolder rather than from the raw project and job folder paths.
        /// </summary>
        public string DwgFileNameSubstituted { get; private set; }
		public string DwfFileName { get; private set; }
		public string PdfFileName { get; private set; }
		public string BorderPath { get; private set; }
        public bool CanRevUpCheckPrint { get; private set; }
        public bool CanRevUpCheckApproved { get; private set; }
        public string RevUpForConstructionWarning { get; private set; }
        public string RevUpAsBuiltWarning { get; private set; }
        /// <summary>
        /// Holds the formatted out-issue numbers, or a tag made from ELLIPSIS when the constructor
        /// received none.
        /// </summary>
        public TagsValueItem OutIssueNumbers { get; private set; }

		#region "interface members"

		/// <summary>
		/// The explicit interface members give plain strings. Single sort items give their Value,
		/// and multi-value items give their ToString text.
		/// </summary>
		string IDrawingBase.Number { get { return Number.Value; } }
		string IDrawing.CurrentRevisionCode { get { return CurrentRevisionCode.ToString(); } }
        string IDrawing.AlternativeNumber { get { return AlternativeNumber.Value; } }
        string IDrawing.RevisionAlternativeCode { get { return RevisionAlternativeCode.ToString(); } }

		#endregion

		/// <summary>
		/// True when ModelId is Guid.Empty. IsPaperSpace is always its opposite.
		/// </summary>
		public bool IsModelSpace { get { return ModelId.IsEmpty(); } }
		public bool IsPaperSpace { get { return !IsModelSpace; } }

        /// <summary>
        /// Shows the drawing number, the same value that CompareTo sorts on.
        /// </summary>
        public override string ToString()
        {
            return Number.Value;
        }

        /// <summary>
        /// Refreshes this row from a saved Drawing so the list matches it without a reload. Number
        /// and AlternativeNumber are rebuilt first because the composite revision sort items take
        /// them as tie-breakers.
        /// </summary>
        public void OnObjectSaved(Drawing drawing)
        {
            DrawingRevision revision = drawing.CurrentRevision;

            Number = new SortValueItem(drawing.Number);

            CurrentRevisionCode = new MultiValueSortItem(revision.Code, Number);
            
            AlternativeNumber = new SortValueItem(drawing.AlternativeNumber);
           
            RevisionAlternativeCode = new MultiValueSortItem(revision.AlternativeCode, AlternativeNumber, Number);
        
            IsRedundant = revision.IsRedundant;
            // Takes the date part of the revision date as it stands, with no UTC-to-local
            // conversion like the constructor's.
            CurrentRevisionDate = revision.Date.Date;
            IsRedundant = revision.IsRedundant;
            RevisionDescription = revision.Description;
            RevisionStatus = revision.Status;
            RevisionNotes = revision.Notes;

            DrawingTypeId = drawing.DrawingTypeId;
            DrawingTypeName = drawing.DrawingTypeName;
            Title1 = drawing.Title1;
            Title2 = drawing.Title2;
            Title3 = drawing.Title3;
            Title4 = drawing.Title4;
            Notes = drawing.Notes;
            Classification = drawing.Classification;
            Client = drawing.Client;
            Comment = drawing.Comment;
            Description = drawing.Description;
            Identifier = drawing.Identifier;
            Label = drawing.Label;
            MultilineText = drawing.MultilineText;
            Remark = drawing.Remark;
            Subject = drawing.Subject;
            WorkflowStatus = drawing.WorkflowStatus;
            Folder = drawing.Folder;
            FolderPath = drawing.FolderPath;
            CurrentName = drawing.CurrentName;
            DwgFileName = drawing.DwgFileName;
            DwfFileName = drawing.DwfFileName;
            PdfFileName = drawing.PdfFileName;
            BorderPath = drawing.BorderPath;
            CanRevUpCheckPrint = drawing.CanRevUpCheckPrint;
            CanRevUpCheckApproved = drawing.CanRevUpCheckApproved;
            RevUpForConstructionWarning = drawing.RevUpForConstructionWarning;
            RevUpAsBuiltWarning = drawing.RevUpAsBuiltWarning;

            // Reapplies the category with the new Number. JobNumber is then rebuilt around the
            // current CategorySort, keeping its job-number value, so job sorting follows the new
            // category.
            SetCategoryProperties(drawing.Category, Number);
            if (JobNumber != null)
                JobNumber = new MultiValueSortItem(JobNumber.Value, CategorySort);
        }

		/// <summary>
		/// Sorts on Number. A null compares as smaller, so this instance sorts after it. Any object
		/// that is not a DrawingLite is passed straight to Number.CompareTo.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null) return 1;

			var drawingLite = obj as DrawingLite;
			if (drawingLite == null) return Number.CompareTo(obj);

			return CompareTo(drawingLite);
		}

		/// <summary>
		/// Orders two rows only by Number. Rows with equal numbers compare as equal whatever their
		/// revision or job.
		/// </summary>
		public int CompareTo(DrawingLite other)
		{
			if (other == null) return 1;

			return Number.CompareTo(other.Number);
		}

        /// <summary>
        /// Fills the fields that the short constructor left as ELLIPSIS. It uses the ProjectName
        /// and JobName stored on this object, so custom-title rules match the full constructor.
        /// CurrentName and the DWG, DWF and PDF paths keep the values computed at construction.
        /// </summary>
        internal void LoadDrawingSecondaryData(DrawingSecondaryData data)
        {
            Title1 = Drawing.GetTitle(ProjectName, data.IsCustomTitle1, data.Title1);
            Title2 = Drawing.GetTitle(JobName, data.IsCustomTitle2, data.Title2);
            // Title3 has AutoCAD line breaks turned into spaced separators so it fits on one
            // display line, the same as in the constructor.
            Title3 = CtUtility.ReplaceAutoCADNewLinesWithSpaceBarSpace(data.Title3);
            Title4 = data.Title4;
            Notes = data.Notes;
            SheetNumber = data.SheetNumber;
            SheetTotal = data.SheetTotal;
            DrawingTypeId = data.DrawingTypeId;
            DrawingTypeName = data.DrawingTypeName;
            BorderPath = data.BorderPath;
            Classification = data.Classification;
            Client = data.Client;
            Comment = data.Comment;
            Description = data.Description;
            Identifier = data.Identifier;
            Label = data.Label;
            MultilineText = data.MultilineText;
            Remark = data.Remark;
            Subject = data.Subject;
            WorkflowStatus = data.WorkflowStatus;
        }

        /// <summary>
        /// Replaces OutIssueNumbers with a tag list formatted from the project number and the given
        /// issue numbers.
        /// </summary>
        internal void LoadOutIssueNumbers(string projectNumber, int[] outIssueNumbers)
        {
            OutIssueNumbers = Project.FormatOutIssueNumbers(projectNumber, outIssueNumbers);
        }

        #region "dwf, pdf, etc"

        /// <summary>
        /// Checks the disk at most once per instance. The first successful File.Exists result is
        /// cached in m_pdfExists and reused on every later read.
        /// </summary>
        public bool PdfExists
        {
            get
            {
                if (!m_pdfChecked)
                {
                    // If the check throws, m_pdfChecked stays false and the property returns
                    // false, so the next read tries again.
                    try
                    {
                        m_pdfExists = File.Exists(PdfFileName);
                        m_pdfChecked = true;
                    }
                    catch
                    { }
                }

                return m_pdfExists;
            }
        }

        /// <summary>
        /// Follows the same lazy, cached and retry-on-exception pattern as PdfExists, using
        /// DwfFileName.
        /// </summary>
        public bool DwfExists
        {
            get
            {
                if (!m_dwfChecked)
                {
                    try
                    {
                        m_dwfExists = File.Exists(DwfFileName);
                        m_dwfChecked = true;
                    }
                    catch
                    { }
                }

                return m_dwfExists;
            }
        }

        /// <summary>
        /// Caches the file-existence checks. The *Checked flags mark whether the matching *Exists
        /// value has been set.
        /// </summary>
        private bool m_pdfChecked;
        private bool m_pdfExists;
        private bool m_dwfChecked;
        private bool m_dwfExists;

        /// <summary>
        /// Filter callback for drawing lists. Items that are not DrawingLite are always rejected.
        /// When the parameter converts to false (Convert.ToBoolean gives false for null), every
        /// drawing passes. When it is true, only drawings with the row, the DWF or the PDF selected
        /// pass.
        /// </summary>
        public static bool FilterSelectedDrawings(object item, object includeSelectedDrawingsOnly)
        {
            var drawing = item as DrawingLite;
            if (drawing == null) return false;

            bool isSelectedOnly = Convert.ToBoolean(includeSelectedDrawingsOnly);
            if (!isSelectedOnly) return true;

            return drawing.DwgDwfOrPdfSelected;
        }

        #endregion

        #region "constructors"

        /// <summary>
        /// Short constructor for list rows. It passes the core and revision values through and
        /// gives ELLIPSIS for the title, notes, type and text fields. It also passes false for both
        /// custom-title flags, 0 for the sheet numbers, Guid.Empty for the drawing type and null
        /// out-issue numbers, so OutIssueNumbers becomes an ELLIPSIS tag.
        /// </summary>
        internal DrawingLite(IProjectConfig project, IJobConfig job, Guid id, Guid? modelId, FolderTypeAPJ modelFolderType, string modelFileName, string category, string number, Guid currentRevisionId,
            short construction, short tender, short approval, short preliminary, short workInProgress, bool asBuilt, bool isPublicIssue, bool isRedundant, CheckPrint checkPrint,
            string alternativeNumber, string revisionAlternativeCode, DateTime currentRevisionDateUtc, string revisionStatus, string revisionDescription, string revisionNotes,
            FolderTypeAPJ folderType, string folder, string nameFormat)

            : this(project, job, id, modelId, modelFolderType, modelFileName, category, number, currentRevisionId, construction, tender, approval, preliminary, workInProgress, asBuilt,
                   isPublicIssue, isRedundant, checkPrint, alternativeNumber, revisionAlternativeCode, currentRevisionDateUtc, revisionStatus, revisionDescription, revisionNotes, false,
                   ELLIPSIS, false, ELLIPSIS, ELLIPSIS, ELLIPSIS, ELLIPSIS, 0, 0, Guid.Empty, ELLIPSIS, ELLIPSIS, ELLIPSIS,
                   ELLIPSIS, ELLIPSIS, ELLIPSIS, ELLIPSIS, ELLIPSIS, ELLIPSIS, ELLIPSIS, ELLIPSIS, ELLIPSIS,
                   folderType, folder, nameFormat, null)
        { }

        /// <summary>
        /// Full constructor. The order of assignments matters: Number must exist before
        /// SetCategoryProperties and the revision sort items, CategorySort before JobNumber,
        /// CurrentRevisionCode before CurrentName, and ModelFileName, FolderPath, CurrentName and
        /// the titles before the DWG and plot file names.
        /// </summary>
        internal DrawingLite(IProjectConfig project, IJobConfig job, Guid id, 
            Guid? modelId, FolderTypeAPJ modelFolderType, string modelFileName, 
            string category, string number, Guid currentRevisionId, short construction, short tender, short approval, short preliminary, short workInProgress, 
            bool asBuilt, bool isPublicIssue, bool isRedundant, CheckPrint checkPrint, string alternativeNumber, string revisionAlternativeCode, 
            DateTime currentRevisionDateUtc, string revisionStatus, string revisionDescription, string revisionNotes, 
            bool isCustomTitle1, string title1, bool isCustomTitle2, string title2, string title3, string title4, string notes, int sheetNumber, int sheetTotal,
            Guid drawingTypeId, string drawingType, string borderPath, string classification, string client, string comment, string description, 
            string identifier, string label, string multilineText, string remark, string subject, string workflowStatus, 
            FolderTypeAPJ folderType, string folder, string nameFormat, int[] outIssueNumbers)
		{
			Id = id;
			CurrentRevisionId = currentRevisionId;

			ProjectId = project.Id;
			ProjectName = project.Name;
			// A null modelId becomes the empty Guid here, but the raw nullable is still passed on
			// to GetDwgFileName and GetPlotFileName below.
			ModelId = modelId.ToValue();

            // The model file path is resolved only when a model id is present. An absolute folder
            // type keeps the given name, and other types resolve it against the project or job
            // folder path. Otherwise it stays empty.
            ModelFileName = string.Empty;
            if (ModelId.IsNotEmpty())
            {
                if (modelFolderType.IsAbsolute())
                    ModelFileName = modelFileName;
                else
                    ModelFileName = modelFolderType.GetPath(modelFileName, project.FolderPath, job.FolderPath);
            }

            JobId = job.Id;
			JobName = job.Name;
			JobInternalName = job.InternalName;
			JobNameOrInternalName = job.NameOrInternalName;

            Number = new SortValueItem(number);

            SetCategoryProperties(category, Number);

            var jobNumberSV = new SortValueItem(job.Number);
            JobNumber = new MultiValueSortItem(jobNumberSV, CategorySort);

            // Builds the revision code from the revision counters, check-print state and flags,
            // using the project's formatting rules.
            string code = DrawingRevision.FormatCode(project, construction, tender, approval, preliminary, workInProgress, checkPrint, asBuilt, isRedundant);
            CurrentRevisionCode = new MultiValueSortItem(code, Number);

            AlternativeNumber = new SortValueItem(alternativeNumber);
            RevisionAlternativeCode = new MultiValueSortItem(revisionAlternativeCode, AlternativeNumber, Number);

			// Converts the UTC revision time to local time before dropping the time of day. For
			// example, 23:30 UTC in a zone two hours ahead gives the next calendar day's date.
			CurrentRevisionDate = currentRevisionDateUtc.ToLocalTime().Date;
			IsRedundant = isRedundant;
			// Status and description are resolved through DrawingRevision, which takes the stored
			// text and the revision counters and flags. Only the notes are copied as given.
			RevisionStatus = DrawingRevision.GetStatus(revisionStatus, project, construction, tender, approval, preliminary, workInProgress, asBuilt, isRedundant, checkPrint);
			RevisionDescription = DrawingRevision.GetDescription(revisionDescription, construction, tender, approval, preliminary, workInProgress, checkPrint, asBuilt, isPublicIssue, isRedundant, project);
			RevisionNotes = revisionNotes;

            Title1 = Drawing.GetTitle(project.Name, isCustomTitle1, title1);
            Title2 = Drawing.GetTitle(job.Name, isCustomTitle2, title2);
            Title3 = CtUtility.ReplaceAutoCADNewLinesWithSpaceBarSpace(title3);
            Title4 = title4;
            Notes = notes;
            SheetNumber = sheetNumber;
            SheetTotal = sheetTotal;
            DrawingTypeId = drawingTypeId;
            DrawingTypeName = drawingType;
            Classification = classification;
            Client = client;
            Comment = comment;
            Description = description;
            Identifier = identifier;
            Label = label;
            MultilineText = multilineText;
            Remark = remark;
            Subject = subject;
            WorkflowStatus = workflowStatus;
            Folder = folder;
            // An absolute folder is used as it is. Otherwise it is resolved against the project
            // and job folder paths, as for the model file.
            FolderPath = folderType.IsAbsolute() ? folder : folderType.GetPath(folder, project.FolderPath, job.FolderPath);
            NameFormat = nameFormat;
            BorderPath = borderPath;
            
			// The current name is formatted from the project's naming rules, nameFormat, the raw
			// number and the code built above.
			CurrentName = Drawing.GetName(project, nameFormat, number, CurrentRevisionCode.ToString());

            DwgFileName = Drawing.GetDwgFileName(modelId, ModelFileName, FolderPath, CurrentName);
            string dwgFolderSubstituted = GetSubstitutedFolder(folderType, project, job, folder);
            DwgFileNameSubstituted = Drawing.GetDwgFileName(modelId, ModelFileName, dwgFolderSubstituted, CurrentName);

            // The plot base name depends on the DWG path and all four titles. DWF and PDF names
            // are then derived from that one shared base.
            string plotFileName = Drawing.GetPlotFileName(project.DrawingPlotNameFormatValue, modelId.HasValue, DwgFileName, CurrentName, project, Title1, Title2, Title3, Title4);
            DwfFileName = Drawing.GetDwfFileName(plotFileName);
            PdfFileName = Drawing.GetPdfFileName(plotFileName);

            // Both rev-up checks and both warnings come only from the check-print state and the
            // revision counters passed in, not from any file on disk.
            CanRevUpCheckPrint = Drawing.CheckCanRevUpCheckPrint(checkPrint);
            CanRevUpCheckApproved = Drawing.CheckCanRevUpCheckApproved(checkPrint);

            RevUpForConstructionWarning = Drawing.GetRevUpForConstructionWarning(construction, approval, asBuilt);
            RevUpAsBuiltWarning = Drawing.GetRevUpAsBuiltWarning(construction, approval);

            if (outIssueNumbers != null) LoadOutIssueNumbers(project.Number, outIssueNumbers);
            else OutIssueNumbers = new TagsValueItem(ELLIPSIS);
		}

        /// <summary>
        /// Returns an absolute folder unchanged. Otherwise it resolves the folder against project
        /// and job paths built by PathData, instead of the FolderPath values on the configs used
        /// for DwgFileName.
        /// </summary>
        internal static string GetSubstitutedFolder(FolderTypeAPJ folderType, 
			IProjectConfig project, IJobConfig job, string folder)
		{
			if (folderType.IsAbsolute()) return folder;

			var pathData = new PathData(project, job);
            var projectPath = pathData.GetProjectFolderPath(true);
            var jobPath = pathData.GetJobFolderPath(true, true);

			return folderType.GetPath(folder, projectPath, jobPath);
		}
        #endregion

        #region "static factory members"

		/// <summary>
		/// Text shown for fields not loaded yet, and the seed for an empty OutIssueNumbers tag.
		/// </summary>
		public const string ELLIPSIS = "...";

        #endregion

        #region exported

        /// <summary>
        /// A change is ignored silently unless PdfExists is true. Setting the current value returns
        /// early, so no change notification is raised.
        /// </summary>
        public bool PdfSelected
        {
            get { return m_selectedPdf; }
            set
            {
                if (m_selectedPdf == value)
                    return;

                if (PdfExists)
                {
                    m_selectedPdf = value;
                    OnPropertyChanged(PdfSelectedProperty.Name);
                }
            }
        }

        /// <summary>
        /// Same rule as PdfSelected, gated on DwfExists and raising the DwfSelected notification.
        /// </summary>
        public bool DwfSelected
        {
            get { return m_selectedDwf; }
            set
            {
                if (m_selectedDwf == value)
                    return;

                if (DwfExists)
                {
                    m_selectedDwf = value;
                    OnPropertyChanged(DwfSelectedProperty.Name);
                }
            }
        }

        /// <summary>
        /// True when the row itself (the inherited Selected), its DWF or its PDF is selected.
        /// FilterSelectedDrawings uses this to keep drawings.
        /// </summary>
        public bool DwgDwfOrPdfSelected
        {
            get { return Selected || m_selectedDwf || m_selectedPdf; }
        }

        private bool m_selectedPdf;
        private bool m_selectedDwf;

        #endregion

        #region keys
        /// <summary>
        /// Singular and plural display names for this type, taken from the string resources.
        /// </summary>
        protected override string FriendlyNameSingular { get { return StringsScb.Drawing; } }
        protected override string FriendlyNamePlural { get { return StringsScb.Drawings; } }

        /// <summary>
        /// Registers each displayed or sortable property with its label. Its Name is what change
        /// notifications use, as with PdfSelectedProperty and DwfSelectedProperty in the setters
        /// above.
        /// </summary>
        public static readonly PropertyInfo<MultiValueSortItem> JobNumberProperty = RP<MultiValueSortItem>(p => p.JobNumber, StringsScb.JobNumber);
        public static readonly PropertyInfo<SortValueItem> NumberProperty = RP<SortValueItem>(p => p.Number, StringsBiz.Number);
		public static readonly PropertyInfo<string> CurrentRevisionCodeProperty = RP<string>(p => p.CurrentRevisionCode, StringsCtb.RevisionCode);
        public static readonly PropertyInfo<SortValueItem> AlternativeNumberProperty = RP<SortValueItem>(p => p.AlternativeNumber, StringsCtb.AlternativeNumber);
        public static readonly PropertyInfo<string> RevisionAlternativeCodeProperty = RP<string>(p => p.RevisionAlternativeCode, StringsCtb.AlternativeRevisionCode);
		public static readonly PropertyInfo<DateTime> CurrentRevisionDateProperty = RP<DateTime>(p => p.CurrentRevisionDate, StringsCtb.RevisionDate);
		public static readonly PropertyInfo<string> IsRedundantProperty = RP<string>(p => p.IsRedundant, StringsCtb.Redundant);
		public static readonly PropertyInfo<string> RevisionStatusProperty = RP<string>(p => p.RevisionStatus, StringsBiz.Status);
		public static readonly PropertyInfo<string> RevisionDescriptionProperty = RP<string>(p => p.RevisionDescription, StringsBiz.Description);

        public static readonly PropertyInfo<string> Title1Property = RP<string>(p => p.Title1, StringsCtb.Title1);
        public static readonly PropertyInfo<string> Title2Property = RP<string>(p => p.Title2, StringsCtb.Title2);
        public static readonly PropertyInfo<string> Title3Property = RP<string>(p => p.Title3, StringsCtb.Title3);
        public static readonly PropertyInfo<string> Title4Property = RP<string>(p => p.Title4, StringsCtb.Title4);
        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
        public static readonly PropertyInfo<int> SheetNumberProperty = RP<int>(p => p.SheetNumber, StringsCtb.SheetNumber);
        public static readonly PropertyInfo<int> SheetTotalProperty = RP<int>(p => p.SheetTotal, StringsCtb.SheetTotal);

		public static readonly PropertyInfo<string> DrawingTypeNameProperty = RP<string>(p => p.DrawingTypeName, StringsCtb.DrawingType);
		public static readonly PropertyInfo<string> DwgFileNameProperty = RP<string>(p => p.DwgFileName, StringsCtb.DwgFileName);
        public static readonly PropertyInfo<string> BorderPathProperty = RP<string>(p => p.BorderPath, StringsCtb.BorderPath);
        public static readonly PropertyInfo<TagsValueItem> OutIssueNumbersProperty = RP<TagsValueItem>(p => p.OutIssueNumbers, StringsCtb.OutIssueNumbers);
        public static readonly PropertyInfo<string> ClassificationProperty = RP<string>(p => p.Classification, StringsCtb.Classification);
        public static readonly PropertyInfo<string> ClientProperty = RP<string>(p => p.Client, StringsBiz.Client);
        public static readonly PropertyInfo<string> CommentProperty = RP<string>(p => p.Comment, StringsBiz.Comment);
        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
        public static readonly PropertyInfo<string> IdentifierProperty = RP<string>(p => p.Identifier, StringsCtb.Identifier);
        public static readonly PropertyInfo<string> LabelProperty = RP<string>(p => p.Label, StringsCtb.Label);
        public static readonly PropertyInfo<string> MultilineTextProperty = RP<string>(p => p.MultilineText, StringsBiz.MultilineText);
        public static readonly PropertyInfo<string> RemarkProperty = RP<string>(p => p.Remark, StringsCtb.Remark);
        public static readonly PropertyInfo<string> SubjectProperty = RP<string>(p => p.Subject, StringsCtb.Subject);
        public static readonly PropertyInfo<string> WorkflowStatusProperty = RP<string>(p => p.WorkflowStatus, StringsCtb.WorkflowStatus);

        public static readonly PropertyInfo<bool> PdfExistsProperty = RP<bool>(p => p.PdfExists, StringsCtb.PdfExists);
        /// <summary>
        /// The PDF and DWF selection columns use fixed literal labels instead of resource strings.
        /// </summary>
        public static readonly PropertyInfo<bool> PdfSelectedProperty = RP<bool>(p => p.PdfSelected, "PDF");
        public static readonly PropertyInfo<bool> DwfExistsProperty = RP<bool>(p => p.DwfExists, StringsCtb.DwfExists);
        public static readonly PropertyInfo<bool> DwfSelectedProperty = RP<bool>(p => p.DwfSelected, "DWF");
        #endregion
    }
}
