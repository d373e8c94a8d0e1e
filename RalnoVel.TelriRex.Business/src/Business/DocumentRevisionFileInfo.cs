/*
 * Loads read-only rows that describe every revision file of a document collection, each with a
 * full file path. GetList and GetListAsync go through the data portal to DataPortal_Fetch, which
 * runs one EF query joining revision, document and the collection's project, company and contact
 * folder settings. Each result row becomes a DocumentRevisionFileInfoDto, and
 * DataPortal.FetchChild hands it to DocumentRevisionFileInfo.Child_Fetch, which copies the fields
 * and joins the DTO's ParentFolderPath with the file name. The list accepts additions only during
 * that fetch and is read-only afterwards.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Geometry;
using RalnoVel.TelriRex.DalEf;
using Csla.Data;
using Microsoft.EntityFrameworkCore;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Read-only row for a revision file. FilePath is built from the folder and file name when the
    /// row is loaded.
    /// </summary>
    [Serializable]
    public class DocumentRevisionFileInfo : IdReadOnlyBase<DocumentRevisionFileInfo>
    {
        /// <summary>
        /// Unlike the other properties, this one is registered without a friendly name. The private
        /// setters use LoadProperty, which stores the value without running rules, and within this
        /// class they are called only from Child_Fetch.
        /// </summary>
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(p => p.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        /// <summary>
        /// Holds the folder resolved for the collection from the DTO, not a column read directly,
        /// and FilePath is built from it.
        /// </summary>
        public static readonly PropertyInfo<string> DocumentCollectionFolderPathProperty = RegisterProperty<string>(p => p.DocumentCollectionFolderPath, StringsCtb.DocumentCollectionFolder);
        public string DocumentCollectionFolderPath
        {
            get { return ReadProperty(DocumentCollectionFolderPathProperty); }
            private set { LoadProperty(DocumentCollectionFolderPathProperty, value); }
        }

        public static readonly PropertyInfo<int> ApplicationTypeProperty = RegisterProperty<int>(p => p.ApplicationType, StringsCtb.ApplicationType);
        [DisplayCtb(DisplayCtbAttribute.ResourceName.ApplicationType)]
        public int ApplicationType
        {
            get { return ReadProperty(ApplicationTypeProperty); }
            private set { LoadProperty(ApplicationTypeProperty, value); }
        }

        /// <summary>
        /// Also the display text returned by ToString.
        /// </summary>
        public static readonly PropertyInfo<string> NumberProperty = RegisterProperty<string>(p => p.Number, StringsBiz.Number);
        [DisplayBiz(DisplayBizAttribute.ResourceName.Number)]
        public string Number
        {
            get { return ReadProperty(NumberProperty); }
            private set { LoadProperty(NumberProperty, value); }
        }

        public static readonly PropertyInfo<string> FileNameProperty = RegisterProperty<string>(p => p.FileName, StringsBiz.FileName);
        [DisplayBiz(DisplayBizAttribute.ResourceName.FileName)]
        public string FileName
        {
            get { return ReadProperty(FileNameProperty); }
            private set { LoadProperty(FileNameProperty, value); }
        }

        public static readonly PropertyInfo<string> FilePathProperty = RegisterProperty<string>(p => p.FilePath, StringsBiz.FilePath);
        [DisplayBiz(DisplayBizAttribute.ResourceName.FilePath)]
        public string FilePath
        {
            get { return ReadProperty(FilePathProperty); }
            private set { LoadProperty(FilePathProperty, value); }
        }

        public override string ToString()
        {
            // All revisions of one document share a number, so their rows show the same text.
            return Number;
        }

        #region Constructors

        /// <summary>
        /// The data portal needs a public parameterless constructor to create the object before
        /// Child_Fetch fills it.
        /// </summary>
        public DocumentRevisionFileInfo()
        { }

        #endregion

        /// <summary>
        /// Called by the parent list's fetch for each DTO. DocumentCollectionFolderPath must be set
        /// before FilePath, because FilePath is combined from it.
        /// </summary>
        private void Child_Fetch(DocumentRevisionFileInfoDto dto)
        {
            Id = dto.Id;
            DocumentId = dto.DocumentId;
            DocumentCollectionFolderPath = dto.ParentFolderPath;
            ApplicationType = dto.ApplicationType;
            Number = dto.Number;
            FileName = dto.FileName;
            // For example, folder "D:\Coll" and file "A.dwg" give "D:\Coll\A.dwg". Path.Combine
            // returns FileName unchanged if FileName is rooted, and it throws on null.
            FilePath = Path.Combine(DocumentCollectionFolderPath, FileName);
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.DocumentRevision; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.DocumentRevisions; }
        }

    }

    /// <summary>
    /// Data transfer object for a revision file row. ParentFolderPath comes from the base
    /// OwnedFolderItemDto and is the folder used for FilePath.
    /// </summary>
    internal class DocumentRevisionFileInfoDto : OwnedFolderItemDto
    {
        public Guid Id { get; set; }
        public Guid DocumentId { get; set; }
        public FolderTypeAR DocumentCollectionFolderType { get; set; }
        public string DocumentCollectionFolder { get; set; }
        public int ApplicationType { get; set; }
        public string Number { get; set; }
        public string FileName { get; set; }
    }

    /// <summary>
    /// All revision files of a document collection, fetched through the data portal by collection
    /// id.
    /// </summary>
    [Serializable]
    public class DocumentRevisionFileList : CoreReadOnlyListBase<DocumentRevisionFileList, DocumentRevisionFileInfo>
    {
        /// <summary>
        /// A collection id with no matching revisions gives an empty list, not an error.
        /// </summary>
        public static DocumentRevisionFileList GetList(Guid documentCollectionId)
        {
            return DataPortal.Fetch<DocumentRevisionFileList>(documentCollectionId);
        }

        /// <summary>
        /// Same fetch as GetList, awaited through the asynchronous data portal.
        /// </summary>
        public static async Task<DocumentRevisionFileList> GetListAsync(Guid documentCollectionId)
        {
            return await DataPortal.FetchAsync<DocumentRevisionFileList>(documentCollectionId);
        }

        #region Constructors

        public DocumentRevisionFileList()
        { }

        #endregion

        /// <summary>
        /// Every revision file of the collection's documents, in document number and revision
        /// order, with the collection's folder path.
        /// </summary>
        private void DataPortal_Fetch(Guid documentCollectionId)
        {
            // Change notifications are switched off so bound views are not told about each row
            // separately. IsReadOnly is lifted because a read-only list refuses Add.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // Ordering by Number, then DocumentId, keeps the revisions of two documents that
                // share a number apart, and SortOrder orders revisions within one document.
                // ToArray runs the whole query before any child object is built.
                var rows = ctx.DocumentRevisions.Where(r => r.Document.DocumentCollectionId == documentCollectionId)
                    .OrderBy(r => r.Document.Number).ThenBy(r => r.DocumentId).ThenBy(r => r.SortOrder)
                    .Select(r => new
                    {
                        r.Id, r.DocumentId, r.Document.ApplicationType, r.Document.Number, r.FileName,
                        r.Document.DocumentCollection.ProjectId,
                        r.Document.DocumentCollection.CompanyId,
                        r.Document.DocumentCollection.ContactId,
                        ProjectFolderType = (byte?)r.Document.DocumentCollection.Project.ProjectBase.FolderType,
                        ProjectFolder = r.Document.DocumentCollection.Project.ProjectBase.Folder,
                        CompanyFolderType = (byte?)r.Document.DocumentCollection.Company.FolderType,
                        CompanyFolder = r.Document.DocumentCollection.Company.Folder,
                        ContactFolderType = (byte?)r.Document.DocumentCollection.Contact.FolderType,
                        ContactFolder = r.Document.DocumentCollection.Contact.Folder,
                        FolderType = r.Document.DocumentCollection.FolderType,
                        Folder = r.Document.DocumentCollection.Folder,
                    }).ToArray();
                // Each row becomes one child, so the list has exactly one item per revision in the
                // query's order.
                foreach (var r in rows)
                {
                    // A collection with no project, company or contact gives null in the byte?
                    // columns and the folder columns. Those become 0 and empty strings here, while
                    // the collection's own FolderType and Folder are passed on unchanged. For
                    // example, a row with no company gets CompanyFolderType (FolderTypeAF)0 and
                    // CompanyFolder "".
                    Add(DataPortal.FetchChild<DocumentRevisionFileInfo>(new DocumentRevisionFileInfoDto
                    {
                        Id = r.Id,
                        DocumentId = r.DocumentId,
                        ApplicationType = r.ApplicationType,
                        Number = r.Number,
                        FileName = r.FileName,
                        ProjectId = r.ProjectId,
                        CompanyId = r.CompanyId,
                        ContactId = r.ContactId,
                        ProjectFolderType = (FolderTypeAF)(r.ProjectFolderType ?? 0),
                        ProjectFolder = r.ProjectFolder ?? string.Empty,
                        CompanyFolderType = (FolderTypeAF)(r.CompanyFolderType ?? 0),
                        CompanyFolder = r.CompanyFolder ?? string.Empty,
                        ContactFolderType = (FolderTypeAF)(r.ContactFolderType ?? 0),
                        ContactFolder = r.ContactFolder ?? string.Empty,
                        ParentFolderType = (FolderTypeARF)r.FolderType,
                        ParentFolder = r.Folder,
                    }));
                }
            }
            // Locks the list again and turns notifications back on only after every row has been
            // added.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
