/*
 * Holds a read-only row describing one file attached to a drawing revision, filled only by
 * Child_Fetch from a DrawingRevisionRelatedFileInfoDto. Child_Fetch first blanks null strings in
 * the DTO and copies ids and flags. It then builds a set of linked sort items, each combining its
 * own value with another sort item: JobNumber uses Category, Category uses DrawingNumber,
 * DrawingNumber uses Code, and Code uses FileName. FilePath and Name are computed on first read
 * from PathData, FolderType and FileName, so they depend on the fetch having run. The static
 * PropertyInfo fields pair properties with display strings.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Rules;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Poco;
using Dravidor.Geometry;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DrawingRevisionRelatedFileInfo : SelectableReadOnlyBase<DrawingRevisionRelatedFileInfo>, IHasJobId
    {
        #region Business Methods

        public Guid ProjectId { get; private set; }
        public Guid JobId { get; private set; }
        public Guid DrawingId { get; private set; }
        public Guid RevisionId { get; private set; }

        public MultiValueSortItem JobNumber { get; private set; }
        public MultiValueSortItem Category { get; private set; }
        public MultiValueSortItem DrawingNumber { get; private set; }
        public MultiValueSortItem RevisionCode { get; private set; }
        public SortValueItem AlternativeNumber { get; private set; }
        public MultiValueSortItem RevisionAlternativeCode { get; private set; }
        public bool IsRedundant { get; private set; }
        public bool IsCurrentRevision { get; private set; }
        public MultiValueSortItem Code { get; private set; }
        public FolderTypeAPJ FolderType { get; private set; }
        public SortValueItem FileName { get; private set; }
        public PathData PathData { get; private set; }

        /// <summary>
        /// Cache for FilePath; null means not yet computed.
        /// </summary>
        private string m_filePath = null;
        public string FilePath
        {
            get
            {
                // The path is built on first read and reused afterwards. The inputs have private
                // setters and are assigned only in Child_Fetch, so the cached value cannot go
                // stale after the fetch.
                if (m_filePath == null)
                    m_filePath = DrawingRevisionRelatedFile.GetFilePath(PathData, FolderType, FileName.ToString());
                return m_filePath;
            }
        }

        private string m_name = null;
        /// <summary>
        /// Name is the last segment of FilePath, read through Path.GetFileName; for example, a path
        /// ending in "\A101.pdf" gives "A101.pdf". It is cached the same way as FilePath.
        /// </summary>
        public string Name { get { if (m_name == null) { m_name = System.IO.Path.GetFileName(FilePath); } return m_name; } }

        /// <summary>
        /// Exposes the text of the Category sort item as a plain string; CategoryOrNoneProperty
        /// registers it under the same display label as Category.
        /// </summary>
        public string CategoryOrNone { get { return Category.ToString(); } }
        public string DrawingNumberValue { get { return DrawingNumber.ToString(); } }

        /// <summary>
        /// Shows the drawing number text, not the file name or path.
        /// </summary>
        public override string ToString()
        {
            return DrawingNumber.ToString();
        }

        #endregion

        #region Business Rules and Authorization

        #endregion

        #region Data Access

        /// <summary>
        /// The order of assignments matters because each sort item takes a previously built one.
        /// FileName must exist before Code, Code before DrawingNumber, DrawingNumber before
        /// RevisionCode and Category, Category before JobNumber, and AlternativeNumber before
        /// RevisionAlternativeCode.
        /// </summary>
        private void Child_Fetch(DrawingRevisionRelatedFileInfoDto dto)
        {
            // Normalised first so the sort items and FileName below are built from empty strings
            // rather than null.
            dto.SetNullStringsToEmpty();

            Id = dto.Id;
            // dto.Project is dereferenced here, so it must be set on the DTO.
            ProjectId = dto.Project.Id;
            JobId = dto.JobId;
            DrawingId = dto.DrawingId;
            RevisionId = dto.DrawingRevisionId;
            IsRedundant = dto.IsRedundant;
            IsCurrentRevision = dto.IsCurrentRevision;

            FolderType = dto.FolderType;
            // dto.FileName is a string assigned to a SortValueItem property, so this goes through
            // SortValueItem's conversion from string.
            FileName = dto.FileName;
            Code = new MultiValueSortItem(dto.Code, FileName);
            {
                var drawingNumber = dto.DrawingNumber;
                // The revision code is formatted from the project config plus the per-stage
                // counters and the check-print, as-built and redundant flags. The same string goes
                // into both DrawingNumber and RevisionCode.
                var revisionCode = DrawingRevision.FormatCode(
                    dto.Project,
                    dto.Construction,
                    dto.Tender,
                    dto.Approval,
                    dto.Preliminary,
                    dto.WorkInProgress,
                    dto.CheckPrint,
                    dto.AsBuilt,
                    dto.IsRedundant);

                // Combines drawing number, revision code and the already built Code item.
                DrawingNumber = new MultiValueSortItem(drawingNumber, revisionCode, Code);
                RevisionCode = new MultiValueSortItem(revisionCode, DrawingNumber);
            }

            // Category is built through the helper and linked to DrawingNumber, so DrawingNumber
            // must already be set.
            Category = CategoryHelper.NewCategorySort(dto.Category, DrawingNumber);

            AlternativeNumber = dto.AlternativeNumber;
            // AlternativeNumber, converted from the DTO string on the previous line, is linked in
            // here.
            RevisionAlternativeCode = new MultiValueSortItem(dto.RevisionAlternativeCode, AlternativeNumber);

            {
                var jobNumber = dto.JobNumber;
                // JobNumber is linked to Category, so it is built last of the chain.
                JobNumber = new MultiValueSortItem(jobNumber, Category);
            }

            // PathData is only stored here; FilePath reads it later, on demand.
            PathData = dto.PathData;
        }

        #endregion

        #region Static Factory Methods

        #endregion

        #region Friendly Name

        /// <summary>
        /// Singular and plural display names come from the shared resource strings.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.RelatedFile; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.RelatedFiles; }
        }

        #endregion


        #region Validation Rules

        #endregion

        #region I18n

        /// <summary>
        /// Each RP call pairs a property selector with its localized display label.
        /// </summary>
        public static readonly PropertyInfo<MultiValueSortItem> JobNumberProperty = RP(p => p.JobNumber, StringsScb.JobNumber);
        public static readonly PropertyInfo<MultiValueSortItem> CategoryProperty = RP(p => p.Category, StringsBiz.Category);
        public static readonly PropertyInfo<string> CategoryOrNoneProperty = RP<string>(p => p.CategoryOrNone, StringsBiz.Category);
        public static readonly PropertyInfo<MultiValueSortItem> DrawingNumberProperty = RP(p => p.DrawingNumber, StringsCtb.DrawingNumber);
        public static readonly PropertyInfo<string> DrawingNumberValueProperty = RP<string>(p => p.DrawingNumberValue, StringsCtb.DrawingNumber);
        public static readonly PropertyInfo<string> RevisionCodeProperty = RP<string>(p => p.RevisionCode, StringsCtb.RevisionCode);
        public static readonly PropertyInfo<SortValueItem> AlternativeNumberProperty = RP(p => p.AlternativeNumber, StringsCtb.AlternativeNumber);
        public static readonly PropertyInfo<string> RevisionAlternativeCodeProperty = RP<string>(p => p.RevisionAlternativeCode, StringsCtb.AlternativeRevisionCode);
        public static readonly PropertyInfo<string> IsRedundantProperty = RP<string>(p => p.IsRedundant, StringsCtb.Redundant);
        public static readonly PropertyInfo<string> IsCurrentRevisionProperty = RP<string>(p => p.IsCurrentRevision, StringsCtb.CurrentRevision);
        public static readonly PropertyInfo<MultiValueSortItem> CodeProperty = RP(p => p.Code, StringsBiz.Code);
        public static readonly PropertyInfo<SortValueItem> FileNameProperty = RP(p => p.FileName, StringsBiz.FileName);

        #endregion
    }

    /// <summary>
    /// Carries raw values from the data layer into Child_Fetch. Project must be non-null. String
    /// fields may be null until SetNullStringsToEmpty runs.
    /// </summary>
    [Serializable]
    public class DrawingRevisionRelatedFileInfoDto
    {
        public IProjectConfig Project { get; set; }

        public Guid Id { get; set; }
        public Guid JobId { get; set; }
        public Guid DrawingId { get; set; }
        public Guid DrawingRevisionId { get; set; }

        public string JobNumber { get; set; }
        public string Category { get; set; }
        public string DrawingNumber { get; set; }
        public short Construction { get; set; }
        public short Tender { get; set; }
        public short Approval { get; set; }
        public short Preliminary { get; set; }
        public short WorkInProgress { get; set; }
        public CheckPrint CheckPrint { get; set; }
        public bool AsBuilt { get; set; }
        public bool IsRedundant { get; set; }
        public bool IsCurrentRevision { get; set; }
        public string AlternativeNumber { get; set; }
        public string RevisionAlternativeCode { get; set; }

        public string Code { get; set; }
        public FolderTypeAPJ FolderType { get; set; }
        public string FileName { get; set; }
        public PathData PathData { get; set; }

        /// <summary>
        /// Only the seven string fields are normalised. Guids, shorts, flags, FolderType, Project
        /// and PathData are left as they are.
        /// </summary>
        public void SetNullStringsToEmpty()
        {
            JobNumber = JobNumber.ToStringEmpty();
            Category = Category.ToStringEmpty();
            DrawingNumber = DrawingNumber.ToStringEmpty();
            AlternativeNumber = AlternativeNumber.ToStringEmpty();
            RevisionAlternativeCode = RevisionAlternativeCode.ToStringEmpty();
            Code = Code.ToStringEmpty();
            FileName = FileName.ToStringEmpty();
        }
    }
}
