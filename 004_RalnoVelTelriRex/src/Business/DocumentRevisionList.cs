using System;
using Csla;
using Csla.Data;
using CsDal = RalnoVel.TelriRex.DalEf;
using System.Linq.Expressions;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// DocumentRevisionList (Categorized and selectable read-only list object).
    /// </summary>
    [Serializable]
    public class DocumentRevisionList : SelectableCategoryReadOnlyListBase<DocumentRevisionList, DocumentRevisionInfo>
    {
        #region Properties

        public Guid OwnerId { get; private set; }

        public Guid? DocumentCollectionId { get; private set; }

        /// <summary>
        /// Linear search; returns null when no revision has the id.
        /// </summary>
        public DocumentRevisionInfo GetDocumentRevisionInfo(Guid id)
        {
            foreach (var item in this)
            {
                if (item.Id == id)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Counts items whose own file or PDF copy is selected; a revision with both chosen counts
        /// once.
        /// </summary>
        public int SelectedOrPdfSelectedCount
        {
            get
            {
                int count = 0;
                foreach (var item in this)
                {
                    if (item.SelectedOrPdfSelected)
                        count++;
                }
                return count;
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// A null collection id means revisions for the owner across all folders.
        /// </summary>
        public static DocumentRevisionList GetList(Guid ownerId)
        {
            return DataPortal.Fetch<DocumentRevisionList>(new Criteria(ownerId, (Guid?)null));
        }

        public static async Task<DocumentRevisionList> GetListAsync(Guid ownerId)
        {
            return await DataPortal.FetchAsync<DocumentRevisionList>(new Criteria(ownerId, (Guid?)null));
        }

        /// <summary>
        /// Limits the revisions to one document folder of the owner.
        /// </summary>
        public static DocumentRevisionList GetList(Guid ownerId, Guid documentCollectionId)
        {
            return DataPortal.Fetch<DocumentRevisionList>(new Criteria(ownerId, documentCollectionId));
        }

        public static async Task<DocumentRevisionList> GetListAsync(Guid ownerId, Guid documentCollectionId)
        {
            return await DataPortal.FetchAsync<DocumentRevisionList>(new Criteria(ownerId, documentCollectionId));
        }

        #endregion

        #region Data Access

        [Serializable]
        class Criteria : CriteriaBase<Criteria>
        {
            public Guid OwnerId { get; private set; }
            public Guid? DocumentCollectionId { get; private set; }

            public Criteria(Guid ownerId, Guid? documentCollectionId)
            {
                OwnerId = ownerId;
                DocumentCollectionId = documentCollectionId;
            }
        }
        #endregion

        #region Data Transfer Objects

        class DocumentDto : OwnedFolderItemDto
        {
            public Guid Id { get; set; }
            public string Category { get; set; }
            public string Number { get; set; }
            public string AlternativeNumber { get; set; }
            public string Title1 { get; set; }
            public string Title2 { get; set; }
            public string Title3 { get; set; }
            public string Title4 { get; set; }
            public DateTime? DateArchived { get; set; }
            public string Tags { get; set; }
            public string Notes { get; set; }
        }

        class RevisionDto
        {
            public Guid DocumentId { get; set; }
            public Guid RevisionId { get; set; }
            public string Code { get; set; }
            public string Description { get; set; }
            public DateTime Date { get; set; }
            public string Status { get; set; }
            public string Notes { get; set; }
            public string FileName { get; set; }
            public int SortOrder { get; set; }
            public bool HasBeenIssued { get; set; }
        }

        class TransmittalItemDto
        {
            public Guid RevisionId { get; set; }
            public int IssueNumber { get; set; }
            public string IssueAlternativeNumber { get; set; }
            public string ProjectNumber { get; set; }
        }

        #endregion
    }

    /// <summary>
    /// Maps each extra document column to the property it shows, a display name and a data type.
    /// </summary>
    public static class DocumentExtraPropertyTypeExtensions
    {
        public static Csla.Core.IPropertyInfo GetPropertyInfo(this DocumentExtraPropertyType value)
        {
            switch (value)
            {
                case DocumentExtraPropertyType.ProjectNumber: return CtCategoryOwnedFolderItemBase<DocumentManagement.Document>.ProjectNumberProperty;
                case DocumentExtraPropertyType.ProjectAlternativeNumber: return DocumentManagement.Document.ProjectAlternativeNumberProperty;
                case DocumentExtraPropertyType.ProjectInternalName: return CtCategoryOwnedFolderItemBase<DocumentManagement.Document>.ProjectInternalNameProperty;
                case DocumentExtraPropertyType.ProjectClient: return DocumentManagement.Document.ProjectClientProperty;
                case DocumentExtraPropertyType.OwnerName: return DocumentManagement.Document.OwnerNameProperty;
                case DocumentExtraPropertyType.RevisionFileName: return DocumentManagement.Document.RevisionFileNameProperty;
                case DocumentExtraPropertyType.RevisionFilePath: return DocumentManagement.Document.RevisionFilePathProperty;
                case DocumentExtraPropertyType.RevisionCode: return DocumentManagement.Document.RevisionCodeProperty;
                case DocumentExtraPropertyType.RevisionDate: return DocumentManagement.Document.RevisionDateProperty;
                case DocumentExtraPropertyType.RevisionStatus: return DocumentManagement.Document.RevisionStatusProperty;
                case DocumentExtraPropertyType.RevisionDescription: return DocumentManagement.Document.RevisionDescriptionProperty;
                case DocumentExtraPropertyType.RevisionNotes: return DocumentManagement.Document.RevisionNotesProperty;
            }
            // Values with no mapping give null, and GetFriendlyName then returns an empty string.
            return null;
        }

        public static string GetFriendlyName(this DocumentExtraPropertyType value)
        {
            var property = value.GetPropertyInfo();
            if (property != null)
                return property.FriendlyName;
            return string.Empty;
        }

        public static string GetFieldName(this DocumentExtraPropertyType value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Parses names like "RevisionCode.2": the part before the first dot is matched to an enum
        /// name ignoring case, and a whole number after it becomes the instance.
        /// </summary>
        public static DocumentExtraPropertyType? ToDocumentExtraPropertyType(string name, out int? instance)
        {
            instance = null;
            var names = name.Split('.');
            var firstName = names[0];
            foreach (var item in Enum.GetValues(typeof(DocumentExtraPropertyType)))
            {
                var t = (DocumentExtraPropertyType)item;
                var fieldName = t.GetFieldName();
                if (string.Compare(firstName, fieldName, true) == 0)
                {
                    int i;
                    // A suffix that is not a number leaves instance null but still returns the
                    // match.
                    if (names.Length > 1)
                    {
                        if (Int32.TryParse(names[1], out i))
                            instance = i;
                    }
                    return t;
                }
            }                
                
            // No matching enum name gives null, and instance stays null.
            return null;    
        }

        /// <summary>
        /// Only RevisionDate is treated as a date; every other column, whether listed or not, is
        /// treated as a string.
        /// </summary>
        public static DataTypeEnum GetDataType(this DocumentExtraPropertyType value)
        {
            switch (value)
            {
                case DocumentExtraPropertyType.RevisionNotes:
                case DocumentExtraPropertyType.RevisionDescription:
                case DocumentExtraPropertyType.RevisionStatus:
                case DocumentExtraPropertyType.RevisionCode:
                case DocumentExtraPropertyType.RevisionFileName: return DataTypeEnum.Text;
                case DocumentExtraPropertyType.RevisionDate: return DataTypeEnum.Date;
            }
            return DataTypeEnum.Text;
        }
    }
}
