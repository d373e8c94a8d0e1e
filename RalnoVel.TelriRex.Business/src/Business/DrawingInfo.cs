/*
 * Holds a read-only summary row for one drawing, used for lookups and grid display, and fills it
 * in two stages. Child_Fetch copies the identifying, project, job and revision data from a
 * DrawingInfoDto and sets the remaining text fields to the "..." placeholder.
 * LoadDrawingSecondaryData and LoadOutIssueNumbers later replace those placeholders. OnObjectSaved
 * refreshes the row from a saved Drawing. File names are derived from PathData and the name fields
 * on every read, while PDF and DWF existence is looked up once and then cached. Rows sort by
 * Number.
 */
using Csla;
using System;
using System.IO;
using System.Linq.Expressions;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// A quick reference to Drawing information, suitable for quick lookup and grid display.
	/// </summary>
	[Serializable]
	public class DrawingInfo : SelectableCategoryReadOnlyBase<DrawingInfo>, IDrawing, IComparable, IComparable<DrawingInfo>
	{
		#region Properties

		#region Navigation Properties

		/// <summary>
		/// Built in Child_Fetch from the DTO's project and job; ModelFilePath and FolderPath
		/// resolve through it, so the row must be fetched before any file name property is read.
		/// </summary>
		public PathData PathData { get; private set; }
		public Guid CurrentRevisionId { get; private set; }
		public Guid ProjectId { get; private set; }
		public string ProjectNumber { get; private set; }
		public string ProjectAlternativeNumber { get; private set; }
		public string ProjectName { get; private set; }
		public string PlotNameFormatValue { get; private set; }

		public Guid ModelId { get; private set; }
		public Guid JobId { get; private set; }
		/// <summary>
		/// Pairs the job number with CategorySort; OnObjectSaved rebuilds it after a category
		/// change so the paired value stays current.
		/// </summary>
		public MultiValueSortItem JobNumber { get; private set; }
		public string JobName { get; private set; }
		public string JobInternalName { get; private set; }
		public string JobNameOrInternalName { get; private set; }
		public FolderTypeAPJ ModelFolderType { get; private set; }
		public string ModelFileName { get; private set; }

		public static readonly PropertyInfo<MultiValueSortItem> JobNumberProperty = RP<MultiValueSortItem>(p => p.JobNumber, StringsScb.JobNumber);

		#endregion

		#region Identifying Properties

		public SortValueItem Number { get; private set; }
		public MultiValueSortItem CurrentRevisionCode { get; private set; }
		public SortValueItem AlternativeNumber { get; private set; }
		public MultiValueSortItem RevisionAlternativeCode { get; private set; }
		public bool IsRedundant { get; private set; }
		public DateTime CurrentRevisionDate { get; private set; }
		public string RevisionStatus { get; private set; }
		public string RevisionDescription { get; private set; }
		public TagsValueItem RevisionTags { get; private set; }
		public string RevisionNotes { get; private set; }

		/// <summary>
		/// Interface members expose plain strings: Number and AlternativeNumber through their
		/// Value, the two revision codes through ToString.
		/// </summary>
		string IDrawingBase.Number => Number.Value;
		string IDrawing.CurrentRevisionCode => CurrentRevisionCode.ToString();
		string IDrawing.AlternativeNumber => AlternativeNumber.Value;
		string IDrawing.RevisionAlternativeCode => RevisionAlternativeCode.ToString();

		public static readonly PropertyInfo<SortValueItem> NumberProperty = RP<SortValueItem>(p => p.Number, StringsBiz.Number);
		public static readonly PropertyInfo<string> CurrentRevisionCodeProperty = RP<string>(p => p.CurrentRevisionCode, StringsCtb.RevisionCode);
		public static readonly PropertyInfo<SortValueItem> AlternativeNumberProperty = RP<SortValueItem>(p => p.AlternativeNumber, StringsCtb.AlternativeNumber);
		public static readonly PropertyInfo<string> RevisionAlternativeCodeProperty = RP<string>(p => p.RevisionAlternativeCode, StringsCtb.AlternativeRevisionCode);
		public static readonly PropertyInfo<DateTime> CurrentRevisionDateProperty = RP<DateTime>(p => p.CurrentRevisionDate, StringsCtb.RevisionDate);
		public static readonly PropertyInfo<string> IsRedundantProperty = RP<string>(p => p.IsRedundant, StringsCtb.Redundant);
		public static readonly PropertyInfo<string> RevisionStatusProperty = RP<string>(p => p.RevisionStatus, StringsBiz.Status);
		public static readonly PropertyInfo<string> RevisionDescriptionProperty = RP<string>(p => p.RevisionDescription, StringsBiz.Description);
		public static readonly PropertyInfo<TagsValueItem> RevisionTagsProperty = RP<TagsValueItem>(p => p.RevisionTags, StringsCtb.RevisionTags);
		public static readonly PropertyInfo<string> RevisionNotesProperty = RP<string>(p => p.RevisionNotes, StringsCtb.RevisionNotes);

		#endregion

		#region Identifying Drawing Data

		public string Title1 { get; private set; }
		public string Title2 { get; private set; }
		public string Title3 { get; private set; }
		public string Title4 { get; private set; }
		public int SheetNumber { get; private set; }
		public int SheetTotal { get; private set; }
		public Guid DrawingTypeId { get; private set; }
		public string DrawingTypeName { get; private set; }

		public static readonly PropertyInfo<string> Title1Property = RP<string>(p => p.Title1, StringsCtb.Title1);
		public static readonly PropertyInfo<string> Title2Property = RP<string>(p => p.Title2, StringsCtb.Title2);
		public static readonly PropertyInfo<string> Title3Property = RP<string>(p => p.Title3, StringsCtb.Title3);
		public static readonly PropertyInfo<string> Title4Property = RP<string>(p => p.Title4, StringsCtb.Title4);
		public static readonly PropertyInfo<int> SheetNumberProperty = RP<int>(p => p.SheetNumber, StringsCtb.SheetNumber);
		public static readonly PropertyInfo<int> SheetTotalProperty = RP<int>(p => p.SheetTotal, StringsCtb.SheetTotal);
		public static readonly PropertyInfo<string> DrawingTypeNameProperty = RP<string>(p => p.DrawingTypeName, StringsCtb.DrawingType);

		#endregion

		#region Drawing Data

		#region Read-Only Properties

		public bool IsModelSpace => ModelId.IsEmpty();
		public bool IsPaperSpace => !IsModelSpace;
		/// <summary>
		/// The path chain is computed on each read and never stored: ModelFilePath and FolderPath
		/// feed DwgFileName, which feeds PlotFilePath with the plot name format, project fields and
		/// titles, which in turn feeds the DWF and PDF names.
		/// </summary>
		public string ModelFilePath => PathData.GetPath(ModelFolderType, ModelFileName);
		public string FolderPath => PathData.GetPath(FolderType, Folder);
		public string DwgFileName => Drawing.GetDwgFileName(ModelId, ModelFilePath, FolderPath, CurrentName);
		/// <summary>
		/// Titles are passed in here, so until LoadDrawingSecondaryData runs this path is built
		/// from the "..." placeholders set in Child_Fetch.
		/// </summary>
		private string PlotFilePath => Drawing.GetPlotFileName(PlotNameFormatValue, ModelId.IsNotEmpty(), DwgFileName, CurrentName, ProjectNumber, ProjectAlternativeNumber, ProjectName, Title1, Title2, Title3, Title4);
		public string DwfFileName => Drawing.GetDwfFileName(PlotFilePath);
		public string PdfFileName => Drawing.GetPdfFileName(PlotFilePath);

		public static readonly PropertyInfo<string> DwgFileNameProperty = RP<string>(p => p.DwgFileName, StringsCtb.DwgFileName);

		#endregion

		#region Not-In-Summary Plan Properties (OnSave)

		/// <summary>
		/// Returns the same string that IDrawingBase.Number exposes.
		/// </summary>
		public override string ToString() => Number.Value;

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

		public FolderTypeAPJ FolderType { get; private set; }
		public string Folder { get; private set; }
		public string NameFormat { get; private set; }
		public string CurrentName { get; private set; }
		public string BorderPath { get; private set; }

		public bool CanRevUpCheckPrint { get; private set; }
		public bool CanRevUpCheckApproved { get; private set; }
		public string RevUpForConstructionWarning { get; private set; }
		public string RevUpAsBuiltWarning { get; private set; }

		public TagsValueItem Tags { get; private set; }
		public string Notes { get; private set; }
		public TagsValueItem OutIssueNumbers { get; private set; }

		public static readonly PropertyInfo<string> BorderPathProperty = RP<string>(p => p.BorderPath, StringsCtb.BorderPath);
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
		public static readonly PropertyInfo<bool> PdfSelectedProperty = RP<bool>(p => p.PdfSelected, "PDF");
		/// <summary>
		/// Placeholder text shown in fields that Child_Fetch leaves for the secondary load.
		/// </summary>
		public const string ELLIPSIS = "...";
		/// <summary>
		/// Cache for PdfExists; nothing in this class clears m_pdfChecked, so the first successful
		/// check stands even if titles or names change afterwards.
		/// </summary>
		bool m_pdfChecked;
		bool m_pdfExists;

		public static readonly PropertyInfo<bool> DwfExistsProperty = RP<bool>(p => p.DwfExists, StringsCtb.DwfExists);
		public static readonly PropertyInfo<bool> DwfSelectedProperty = RP<bool>(p => p.DwfSelected, "DWF");
		bool m_dwfChecked;
		bool m_dwfExists;

		public static readonly PropertyInfo<TagsValueItem> TagsProperty = RP<TagsValueItem>(p => p.Tags, StringsBiz.Tags);
		public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
		public static readonly PropertyInfo<TagsValueItem> OutIssueNumbersProperty = RP<TagsValueItem>(p => p.OutIssueNumbers, StringsCtb.OutIssueNumbers);

		#endregion

		#endregion

		#endregion

		/// <summary>
		/// Second loading stage: replaces the title, type, border, text, tag and note placeholders
		/// left by Child_Fetch; OutIssueNumbers is left for LoadOutIssueNumbers.
		/// </summary>
		internal void LoadDrawingSecondaryData(DrawingInfoSecondaryDto dto)
		{
			// The null checks must run before SetNullStringsToEmpty, because after that call a
			// missing title could no longer be told apart from an empty one.
			var useParentTitle1 = dto.Title1 != null;
			var useParentTitle2 = dto.Title2 != null;

			dto.SetNullStringsToEmpty();

			// Titles 1 and 2 go through Drawing.GetTitle together with the project or job name and
			// the flag captured above.
			Title1 = Drawing.GetTitle(ProjectName, useParentTitle1, dto.Title1);
			Title2 = Drawing.GetTitle(JobName, useParentTitle2, dto.Title2);
			// Only Title3 goes through the AutoCAD newline replacement; Title4 is copied
			// unchanged.
			Title3 = CtUtility.ReplaceAutoCADNewLinesWithSpaceBarSpace(dto.Title3);
			Title4 = dto.Title4;
			SheetNumber = dto.SheetNumber;
			SheetTotal = dto.SheetTotal;
			DrawingTypeId = dto.DrawingTypeId;
			DrawingTypeName = dto.DrawingTypeName;
			BorderPath = dto.BorderPath;
			Classification = dto.Classification;
			Client = dto.Client;
			Comment = dto.Comment;
			Description = dto.Description;
			Identifier = dto.Identifier;
			Label = dto.Label;
			MultilineText = dto.MultilineText;
			Remark = dto.Remark;
			Subject = dto.Subject;
			WorkflowStatus = dto.WorkflowStatus;
			Tags = dto.Tags;
			Notes = dto.Notes;
		}
		/// <summary>
		/// Replaces the OutIssueNumbers placeholder; the project number comes from the caller, not
		/// from the ProjectNumber field.
		/// </summary>
		internal void LoadOutIssueNumbers(string projectNumber, OutIssueNumberAlternativeNumberDto[] outIssueNumbers)
		{
			OutIssueNumbers = OutIssue.GetNumbersOrAlternativeNumbers(projectNumber, outIssueNumbers);
		}

		#region Common Properties and Co

		/// <summary>
		/// Checks the PDF path lazily on the first read. If building the path or the check throws,
		/// the catch leaves m_pdfChecked false, so this read returns false and the next read tries
		/// again.
		/// </summary>
		public bool PdfExists
		{
			get
			{
				if (!m_pdfChecked)
				{
					try
					{
						m_pdfExists = File.Exists(PdfFileName);
						m_pdfChecked = true;
					}
					catch { }
				}
				return m_pdfExists;
			}
		}

		/// <summary>
		/// Same lazy, retry-on-exception cache as PdfExists, applied to the DWF path.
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
					catch { }
				}
				return m_dwfExists;
			}
		}

		/// <summary>
		/// A change is accepted only while PdfExists is true. For example, setting true on a row
		/// with no PDF leaves the flag false and raises no PropertyChanged.
		/// </summary>
		public bool PdfSelected
		{
			get => m_selectedPdf;
			set
			{
				if (m_selectedPdf != value)
				{
					if (PdfExists)
					{
						m_selectedPdf = value;
						OnPropertyChanged(nameof(PdfSelected));
					}
				}
			}
		}
		private bool m_selectedPdf;

		/// <summary>
		/// Like PdfSelected: a change is ignored unless DwfExists is true.
		/// </summary>
		public bool DwfSelected
		{
			get => m_selectedDwf;
			set
			{
				if (m_selectedDwf != value)
				{
					if (DwfExists)
					{
						m_selectedDwf = value;
						OnPropertyChanged(nameof(DwfSelected));
					}
				}
			}
		}
		private bool m_selectedDwf;
		/// <summary>
		/// True when the base Selected flag or either plot-format flag is set.
		/// </summary>
		public bool DwgDwfOrPdfSelected => Selected || m_selectedDwf || m_selectedPdf;

		/// <summary>
		/// Filter predicate with an object argument. Items that are not a DrawingInfo are rejected.
		/// The argument goes through Convert.ToBoolean, so null gives false and shows every
		/// drawing, "True" shows only selected drawings, and a non-boolean string throws
		/// FormatException.
		/// </summary>
		public static bool FilterSelectedDrawings(object item, object includeSelectedDrawingsOnly)
		{
			if (!(item is DrawingInfo drawing))
				return false;

			var includeSelectedDrawings = Convert.ToBoolean(includeSelectedDrawingsOnly);
			if (!includeSelectedDrawings)
				return true;

			return drawing.DwgDwfOrPdfSelected;
		}
		#endregion
		#region Create and Fetch
		/// <summary>
		/// CSLA child-fetch step and the first loading stage; text fields that need the secondary
		/// query are set to ELLIPSIS and filled in later.
		/// </summary>
		private void Child_Fetch(DrawingInfoDto dto)
		{
			dto.SetNullStringsToEmpty();

			var project = dto.Project;
			var job = dto.Job;
			PathData = new PathData(project, job);

			Id = dto.Id;
			CurrentRevisionId = dto.CurrentRevisionId;
			ProjectId = project.Id;
			ProjectNumber = project.Number;
			ProjectAlternativeNumber = project.AlternativeNumber;
			ProjectName = project.Name;
			PlotNameFormatValue = project.DrawingPlotNameFormatValue;
			ModelId = dto.ModelId.ToValue();
			ModelFolderType = dto.ModelFolderType;
			ModelFileName = dto.ModelFileName;

			JobId = job.Id;
			JobName = job.Name;
			JobInternalName = job.InternalName;
			JobNameOrInternalName = job.NameOrInternalName;

			Number = dto.Number;
			// Category properties are set before JobNumber is built from CategorySort;
			// OnObjectSaved repeats this order.
			SetCategoryProperties(dto.Category, Number);
			var jobNumber = new SortValueItem(job.Number);
			JobNumber = new MultiValueSortItem(jobNumber, CategorySort);

			// The revision code is formatted from the project and the stage flags, then paired
			// with Number.
			var code = DrawingRevision.FormatCode(project, dto.Construction, dto.Tender, dto.Approval, dto.Preliminary, dto.WorkInProgress, dto.CheckPrint, dto.AsBuilt, dto.IsRedundant);
			CurrentRevisionCode = new MultiValueSortItem(code, Number);
			AlternativeNumber = dto.AlternativeNumber;
			RevisionAlternativeCode = new MultiValueSortItem(dto.RevisionAlternativeCode, AlternativeNumber, Number);
			// Converts UTC to local time before taking the date, so a revision at 23:30 UTC shows
			// the following day in a zone at UTC+2.
			CurrentRevisionDate = dto.CurrentRevisionDateUtc.ToLocalTime().Date;
			IsRedundant = dto.IsRedundant;
			RevisionStatus = DrawingRevision.GetStatus(dto.RevisionStatus, project, dto.Construction, dto.Tender, dto.Approval, dto.Preliminary, dto.WorkInProgress, dto.AsBuilt, dto.IsRedundant, dto.CheckPrint);
			RevisionDescription = DrawingRevision.GetDescription(dto.RevisionDescription, dto.Construction, dto.Tender, dto.Approval, dto.Preliminary, dto.WorkInProgress, dto.CheckPrint, dto.AsBuilt, dto.IsPublicIssue, dto.IsRedundant, project);
			RevisionTags = dto.RevisionTags;
			RevisionNotes = dto.RevisionNotes;

			Title1 = ELLIPSIS;
			Title2 = ELLIPSIS;
			Title3 = ELLIPSIS;
			Title4 = ELLIPSIS;
			DrawingTypeName = ELLIPSIS;

			Classification = ELLIPSIS;
			Client = ELLIPSIS;
			Comment = ELLIPSIS;
			Description = ELLIPSIS;
			Identifier = ELLIPSIS;
			Label = ELLIPSIS;
			MultilineText = ELLIPSIS;
			Remark = ELLIPSIS;
			Subject = ELLIPSIS;
			WorkflowStatus = ELLIPSIS;

			// Folder and name data are real values rather than placeholders because FolderPath,
			// DwgFileName and CurrentName depend on them.
			FolderType = dto.FolderType;
			Folder = dto.Folder;
			NameFormat = dto.NameFormat;
			BorderPath = ELLIPSIS;
			// Built from the raw DTO number and the code formatted above.
			CurrentName = Drawing.GetName(project, dto.NameFormat, dto.Number, CurrentRevisionCode.ToString());

			// Both rev-up permissions are derived from the CheckPrint value alone.
			CanRevUpCheckPrint = Drawing.CheckCanRevUpCheckPrint(dto.CheckPrint);
			CanRevUpCheckApproved = Drawing.CheckCanRevUpCheckApproved(dto.CheckPrint);
			RevUpForConstructionWarning = Drawing.GetRevUpForConstructionWarning(dto.Construction, dto.Approval, dto.AsBuilt);
			RevUpAsBuiltWarning = Drawing.GetRevUpAsBuiltWarning(dto.Construction, dto.Approval);

			// Tags, notes and out-issue numbers stay as placeholders until the secondary loaders
			// run.
			Tags = ELLIPSIS;
			Notes = ELLIPSIS;
			OutIssueNumbers = ELLIPSIS;
		}

		/// <summary>
		/// Refreshes the row from a saved Drawing. PathData, project and job fields, ModelId,
		/// NameFormat and OutIssueNumbers are left as they were.
		/// </summary>
		public void OnObjectSaved(Drawing drawing)
		{
			var curRev = drawing.CurrentRevision;

			Number = new SortValueItem(drawing.Number);
			var currentRevisionCode = curRev.Code;
			CurrentRevisionCode = new MultiValueSortItem(currentRevisionCode, Number);
			AlternativeNumber = new SortValueItem(drawing.AlternativeNumber);
			RevisionAlternativeCode = new MultiValueSortItem(curRev.AlternativeCode, AlternativeNumber, Number);

			IsRedundant = curRev.IsRedundant;
			// Takes the date part of curRev.Date directly, without the UTC-to-local step used in
			// Child_Fetch.
			CurrentRevisionDate = curRev.Date.Date;
			IsRedundant = curRev.IsRedundant;
			RevisionStatus = curRev.Status;
			RevisionDescription = curRev.Description;
			RevisionTags = curRev.Tags;
			RevisionNotes = curRev.Notes;

			DrawingTypeId = drawing.DrawingTypeId;
			DrawingTypeName = drawing.DrawingTypeName;
			Title1 = drawing.Title1;
			Title2 = drawing.Title2;
			Title3 = drawing.Title3;
			Title4 = drawing.Title4;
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

			FolderType = drawing.FolderType;
			Folder = drawing.Folder;
			CurrentName = drawing.CurrentName;
			BorderPath = drawing.BorderPath;
			CanRevUpCheckPrint = drawing.CanRevUpCheckPrint;
			CanRevUpCheckApproved = drawing.CanRevUpCheckApproved;
			RevUpForConstructionWarning = drawing.RevUpForConstructionWarning;
			RevUpAsBuiltWarning = drawing.RevUpAsBuiltWarning;

			Tags = drawing.Tags;
			Notes = drawing.Notes;
			// The category is reset before JobNumber is rebuilt, so the rebuilt item picks up the
			// new CategorySort; the null check skips rows whose JobNumber was never set.
			SetCategoryProperties(drawing.Category, Number);
			if (JobNumber != null)
				JobNumber = new MultiValueSortItem(JobNumber.Value, CategorySort);
		}
		#endregion

		#region Sorting and Co

		protected override string FriendlyNameSingular => StringsScb.Drawing;
		protected override string FriendlyNamePlural => StringsScb.Drawings;

		/// <summary>
		/// Null sorts before this row. A non-DrawingInfo object is compared by Number.CompareTo,
		/// and a DrawingInfo goes to the typed overload.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null)
				return 1;

			if (!(obj is DrawingInfo other))
				return Number.CompareTo(obj);

			return CompareTo(other);
		}

		/// <summary>
		/// Compares by Number alone, so two revisions of drawings with equal numbers compare as 0.
		/// </summary>
		public int CompareTo(DrawingInfo other)
		{
			if (other == null)
				return 1;

			return Number.CompareTo(other.Number);
		}

		#endregion
	}
}
