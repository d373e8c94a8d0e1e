/*
 * Holds read-only, display-oriented data for one model. It is filled from a ModelInfoDto when
 * ModelList fetches it as a child, and refreshed from a saved Model through OnObjectSaved. Both
 * paths copy the raw values first, then derive Name from the file name, the category from Name,
 * and JobNumber from the file name, so the order of those setters matters. FilePath is not stored:
 * it is rebuilt from PathData, FolderType and FileName on every read.
 */
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using System;
using System.IO;
using System.Linq.Expressions;

namespace RalnoVel.TelriRex.Business {
    /// <summary>
	/// CLASS:			ModelInfo
	/// 
	/// PLATFORM:		C# (Visual Studio version 2010, 2012, 2013 or 2015)
	/// 
	/// TYPE:			Child-Read-Only-Class
	/// 
	/// DESCRIPTION:	This class captures the read-only details of a Model: its file name,
	///                 job number, category, tags and notes.
	///                 
	///                 The class also provides a display friendly string version of itself.
	/// </summary>
	[Serializable]
    public class ModelInfo : CategoryReadOnlyBase<ModelInfo>, IModelInfo, IHasId, IHasProjectId, IHasJobId {
        #region Business Methods

        /// <summary>
        /// JobNumber pairs the job number with FileName, so it must be rebuilt whenever FileName
        /// changes.
        /// </summary>
        public static readonly PropertyInfo<MultiValueSortItem> JobNumberProperty = RP<MultiValueSortItem>(p => p.JobNumber, StringsScb.JobNumber);
        public MultiValueSortItem JobNumber { get; private set; }

        public static readonly PropertyInfo<SortValueItem> FileNameProperty = RP<SortValueItem>(p => p.FileName, StringsBiz.FileName);
        public SortValueItem FileName { get; private set; }

        public static readonly PropertyInfo<SortValueItem> FilePathProperty = RP<SortValueItem>(p => p.FilePath, StringsBiz.FilePath);
        /// <summary>
        /// the file path of the model item based on the model's folder type
        /// </summary>
        public SortValueItem FilePath {
            // Computed on each read, so it follows a FileName or FolderType changed by
            // OnObjectSaved, but it always uses the PathData captured in Child_Fetch.
            get { return (SortValueItem)PathData.GetPath(FolderType, FileName.Value); }
        }

        /// <summary>
        /// Explicit interface members expose the value items to IModelInfo callers as plain
        /// strings.
        /// </summary>
        string IModelInfo.FilePath {
            get { return FilePath.ToString(); }
        }

        public static readonly PropertyInfo<SortValueItem> NameProperty = RP<SortValueItem>(p => p.Name, StringsBiz.Name);
        public SortValueItem Name { get; private set; }
        string IModelInfo.Name {
            get { return Name.ToString(); }
        }

        /// <summary>
        /// Reads Name, so SetName must run before this.
        /// </summary>
        private void SetCategory(string category) {
            SetCategoryProperties(category, this.Name);
        }

        private void SetName() {
            Name = GetName(FileName.ToString());
        }

        /// <summary>
        /// Uses the current FileName as the second value, so FileName must be assigned first.
        /// </summary>
        private void SetJobNumber(string jobNumber) {
            JobNumber = new MultiValueSortItem(new SortValueItem(jobNumber), FileName);
        }

        public static readonly PropertyInfo<TagsValueItem> TagsProperty = RP<TagsValueItem>(p => p.Tags, StringsBiz.Tags);
        public TagsValueItem Tags { get; private set; }

        public static readonly PropertyInfo<String> NotesProperty = RP<String>(p => p.Notes, StringsBiz.Notes);
        public string Notes { get; private set; }

        public override string ToString() {
            return Name.ToString();
        }

        /// <summary>
        /// Update this ModelInfo object when the Model is saved.
        /// </summary>
        /// <param name="model"></param>
        public void OnObjectSaved(Model model) {
            // A Model with a different Id leaves this object unchanged.
            if (Id != model.Id) return;
            ProjectId = model.ProjectId;
            JobId = model.JobId;
            FolderType = model.FolderType;
            FileName = (SortValueItem)model.FileName;
            Tags = (TagsValueItem)model.Tags;
            Notes = model.Notes;
            SetName();
            SetCategory(model.Category);
            // The job number text comes from this object's existing JobNumber rather than from the
            // model; only the FileName half is refreshed.
            SetJobNumber(JobNumber.ToString());
        }

        /// <summary>
        /// Strips the directory and the last extension: "plan.v2.dat" gives "plan.v2", and a name
        /// with no dot comes back unchanged.
        /// </summary>
        public static string GetName(string fileName) {
            var result = Path.GetFileNameWithoutExtension(fileName);
            return result;
        }
        #region data access

        /// <summary>
        /// Reached through DataPortal.FetchChild from ModelList. PathData is assigned here and
        /// nowhere else, and the derived values follow the raw ones in the same order as in
        /// OnObjectSaved.
        /// </summary>
        private void Child_Fetch(ModelInfoDto dto) {
            PathData = dto.PathData;
            Id = dto.Id;
            ProjectId = dto.ProjectId;
            JobId = dto.JobId;
            FolderType = dto.FolderType;
            FileName = (SortValueItem)dto.FileName;
            Tags = (TagsValueItem)dto.Tags;
            Notes = dto.Notes;
            SetName();
            SetCategory(dto.Category);
            SetJobNumber(dto.JobNumber);
        }

        #endregion //data access

        #endregion //Business methods

        #region Properties

        protected override string FriendlyNameSingular {
            get { return StringsCtb.Model; }
        }
        protected override string FriendlyNamePlural {
            get { return StringsCtb.Models; }
        }

        public PathData PathData { get; private set; }
        public Guid ProjectId { get; private set; }
        public Guid JobId { get; private set; }
        public FolderTypeAPJ FolderType { get; private set; }

        #endregion //Properties
    }
}
