/*
 * Loads one document into a CSLA editable object that holds its old number, a new number, a target
 * folder and a SaveAsPdf flag. GetDocumentRenumberer goes through the data portal to
 * DataPortal_Fetch. That method reads the document's DTO, passes the project, company, contact and
 * folder details to Fetch, and then seeds the fields. Owner prefers the collection's owner over
 * the base owner and ignores assignments. The Required and StringLength attributes on NewNumber
 * are the only validation declared here.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using System.Transactions;
using System.ComponentModel.DataAnnotations;
using Dravidor.Business.Csla;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;
using RalnoVel.TelriRex.Business;
using System.Data.SqlClient;

namespace RalnoVel.TelriRex.DocumentManagement
{
    [Serializable()]
    public class DocumentRenumberer : CtCategoryOwnedFolderItemBase<DocumentRenumberer>, IHasId
    {
        #region PropertyInfo

        public static readonly PropertyInfo<string> OldNumberProperty = RP<string>(p => p.OldNumber, StringsCtb.OldNumber);
        public static readonly PropertyInfo<string> DocumentCollectionNameProperty = RP<string>(p => p.DocumentCollectionName, StringsCtb.DocumentCollection);
        public static readonly PropertyInfo<string> NewNumberProperty = RP<string>(p => p.NewNumber, StringsCtb.NewNumber);
        public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);
        public static readonly PropertyInfo<bool> SaveAsPdfProperty = RP<bool>(p => p.SaveAsPdf, StringsCtb.SaveAsPdf);

        #endregion PropertyInfo

        public Guid Id { get; private set; }
        public string OldNumber { get; private set; }

        public string DocumentCollectionOwner { get; private set; }
        public string DocumentCollectionName { get; private set; }

        /// <summary>
        /// For a general owner type, the collection's owner wins when it is non-empty, so a
        /// document in a collection owned by X reports X. Otherwise, or when the collection owner
        /// is empty, the base value is returned.
        /// </summary>
        public override string Owner
        {
            get 
            {
                if (IsOwnerTypeGeneral && !string.IsNullOrEmpty(DocumentCollectionOwner))
                    return DocumentCollectionOwner;
                else
                    return base.Owner;
            }
            // Assignments are ignored, so the value always comes from the getter above.
            set { /*prevent setting*/}
        }
        /// <summary>
        /// Starts equal to OldNumber after fetch; it must be non-empty and at most 100 characters
        /// long.
        /// </summary>
        [Required]
        [StringLength(100)]
        public string NewNumber
        {
            get { return GetProperty<string>(NewNumberProperty, m_newNumber); }
            set { SetProperty<string>(NewNumberProperty, ref m_newNumber, value); }
        } string m_newNumber = string.Empty;
        public string Folder
        {
            get { return GetProperty<string>(FolderProperty, m_folder); }
            set { SetProperty<string>(FolderProperty, ref m_folder, value); }
        } string m_folder = string.Empty;
        public bool SaveAsPdf
        {
            get { return GetProperty<bool>(SaveAsPdfProperty, m_saveAsPdf); }
            set { SetProperty<bool>(SaveAsPdfProperty, ref m_saveAsPdf, value); }
        } bool m_saveAsPdf = false;
        /// <summary>
        /// Goes through DataPortal.Fetch, which calls DataPortal_Fetch(Guid) below.
        /// </summary>
        public static DocumentRenumberer GetDocumentRenumberer(Guid id)
        {
            return DataPortal.Fetch<DocumentRenumberer>(id);
        }
        /// <summary>
        /// The document's number, category, owner and collection; the new number starts as the old
        /// one and the folder as the folder of the current (last sorted) revision's file.
        /// </summary>
        private void DataPortal_Fetch(Guid id)
        {
            using (var manager = Csla.Data.EntityFrameworkCore.DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Single throws when no document, or more than one, has this id.
                var data = Document.GetDocumentDtos(manager.DbContext, manager.DbContext.Documents.Where(d => d.Id == id)).Single();
                Fetch(data.ProjectId, data.CompanyId, data.ContactId,
                    data.ProjectNumber, data.ProjectName, data.ProjectInternalName, data.CompanyName,
                    data.ContactSurname, data.ContactFirstName,
                    data.MapProjectDrive, data.ProjectDriveLetter,
                    data.ProjectFolderType, data.ProjectFolder,
                    data.CompanyFolderType, data.CompanyFolder,
                    data.ContactFolderType, data.ContactFolder,
                    data.Document.DocumentCollectionId, data.ParentFolderType, data.ParentFolder);

                // Fields are written directly rather than through SetProperty, so loading does not
                // raise property changes or mark the object as changed.
                Id = data.Document.Id;
                OldNumber = data.Document.Number;
                m_newNumber = data.Document.Number;
                m_category = data.Document.Category;
                DocumentCollectionOwner = data.DocumentCollectionOwner;
                DocumentCollectionName = data.DocumentCollectionName;
                var revision = data.Revisions.LastOrDefault();
                // With ParentFolderPath P:\Proj and FileName Drawings\A.pdf, the folder is
                // P:\Proj\Drawings. A rooted FileName replaces the parent path inside
                // Path.Combine. With no revisions, the parent folder is used.
                m_folder = revision == null ? ParentFolderPath : System.IO.Path.GetDirectoryName(System.IO.Path.Combine(ParentFolderPath, revision.FileName));
            }
        }

        /// <summary>
        /// These two overrides give the base class its display names from the string resources.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Document; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Documents; }
        }

    }
}
