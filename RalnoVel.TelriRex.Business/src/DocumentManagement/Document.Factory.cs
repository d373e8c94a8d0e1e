/*
 * Creates, fetches and deletes Document objects through the CSLA DataPortal, and keeps each
 * document in step with the document collection that holds it. The public and internal factories
 * flatten an IDocumentCollection into a Criteria object, which DataPortal_Create or Child_Create
 * hands to the shared Create routine. Create assigns the id, owner and collection values, copies
 * the class's revision code scheme and adds the first revision, then runs the business rules.
 * RevUp appends later revisions, and ChangeDocumentCollection or OnDocumentCollectionSaved copy
 * collection details onto an existing document. Out-issue history loads lazily, and only for
 * project-owned documents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.ComponentModel;
using Dravidor.Business;
using Csla;
using Csla.Rules;
using Dravidor.Cooperative.Business;
using Dravidor.Poco;


namespace RalnoVel.TelriRex.DocumentManagement
{
	using Business;
	using System.IO;

	public partial class Document : CtCategoryOwnedFolderItemBase<Document>, IHasFileExtension, ITagsNotes, IHasDocumentRevisionCodeScheme, IAuthorisationCanEdit
	{
		#region Properties and Static Methods

		#region Static Methods

		/// <summary>
		/// Passes Guid.Empty as the document class id, so Create looks up the revision code scheme
		/// with an empty class id. Reading ProjectNumber.Value assumes the collection's project
		/// number is present.
		/// </summary>
		public static Document NewDocument(
			IDocumentCollection documentCollection,
			int applicationType = 0,
			Guid? documentId = null,
			Guid? documentRevisionId = null)
		{
			return NewDocument(
				documentCollection.OwnerType,
				documentCollection.OwnerId,
				documentCollection.ProjectNumber.Value,
				documentCollection.ProjectName,
				documentCollection.ProjectInternalName,
				documentCollection.CompanyName,
				documentCollection.ContactName,
				documentCollection.MapProjectDrive,
				documentCollection.ProjectDriveLetter,
				documentCollection.Id,
				documentCollection.DocumentCollectionTypeId,
				documentCollection.Owner,
				documentCollection.Name,
				documentCollection.FolderPath,
				documentCollection.FolderType,
				documentCollection.Folder,
				Guid.Empty,
				applicationType,
				documentId,
				documentRevisionId);
		}

		/// <summary>
		/// Same flattening as the overload above, but the caller supplies the document class, which
		/// selects the revision code scheme that Create copies in.
		/// </summary>
		public static Document NewDocument(
			IDocumentCollection documentCollection,
			Guid documentClassId,
			int applicationType = 0,
			Guid? documentId = null,
			Guid? documentRevisionId = null)
		{
			return NewDocument(
				documentCollection.OwnerType,
				documentCollection.OwnerId,
				documentCollection.ProjectNumber.Value,
				documentCollection.ProjectName,
				documentCollection.ProjectInternalName,
				documentCollection.CompanyName,
				documentCollection.ContactName,
				documentCollection.MapProjectDrive,
				documentCollection.ProjectDriveLetter,
				documentCollection.Id,
				documentCollection.DocumentCollectionTypeId,
				documentCollection.Owner,
				documentCollection.Name,
				documentCollection.FolderPath,
				documentCollection.FolderType,
				documentCollection.Folder,
				documentClassId,
				applicationType,
				documentId,
				documentRevisionId);
		}

		/// <summary>
		/// Packs all owner and collection values into Criteria. DataPortal.Create then routes it to
		/// DataPortal_Create, which creates a root object.
		/// </summary>
		static Document NewDocument(OwnerType ownerType,
			Guid ownerId,
			string projectNumber,
			string projectName,
			string projectInternalName,
			string companyName,
			string contactName,
			bool mapProjectDrive,
			string projectDriveLetter,
			Guid documentCollectionId,
			Guid documentCollectionTypeId,
			string documentCollectionOwner,
			string documentCollectionName,
			string documentCollectionFolderPath,
			FolderTypeARF documentCollectionFolderType,
			string documentCollectionFolder,
			Guid documentClassId,
			int applicationType = 0,
			Guid? documentId = null,
			Guid? documentRevisionId = null)
		{
			var criteria = new Criteria(
															ownerType,
															ownerId,
															projectNumber,
															projectName,
									projectInternalName,
									companyName,
									contactName,
									mapProjectDrive,
									projectDriveLetter,
									documentCollectionId,
									documentCollectionTypeId,
									documentCollectionOwner,
									documentCollectionName,
									documentCollectionFolderPath,
									documentCollectionFolderType,
									documentCollectionFolder,
									documentClassId,
									applicationType,
									documentId,
									documentRevisionId);

			return DataPortal.Create<Document>(criteria);
		}

		/// <summary>
		/// Creates the document as a child object through Child_Create, for use inside a parent
		/// list. Class id, application type and both optional ids are fixed to their defaults.
		/// </summary>
		internal static Document NewDocumentChild(IDocumentCollection documentCollection)
		{
			return NewDocumentChild(
				documentCollection.OwnerType,
				documentCollection.OwnerId,
				documentCollection.ProjectNumber.Value,
				documentCollection.ProjectName,
				documentCollection.ProjectInternalName,
				documentCollection.CompanyName,
				documentCollection.ContactName,
				documentCollection.MapProjectDrive,
				documentCollection.ProjectDriveLetter,
				documentCollection.Id,
				documentCollection.DocumentCollectionTypeId,
				documentCollection.Owner,
				documentCollection.Name,
				documentCollection.FolderPath,
				documentCollection.FolderType,
				documentCollection.Folder);
		}
		
		static Document NewDocumentChild(OwnerType ownerType,
			Guid ownerId,
			string projectNumber,
			string projectName,
			string projectInternalName,
			string companyName,
			string contactName,
			bool mapProjectDrive,
			string projectDriveLetter,
			Guid documentCollectionId,
			Guid documentCollectionTypeId,
			string documentCollectionOwner,
			string documentCollectionName,
			string documentCollectionFolderPath,
			FolderTypeARF documentCollectionFolderType,
			string documentCollectionFolder)
		{
			var criteria = new Criteria(
															ownerType,
															ownerId,
															projectNumber,
															projectName,
									projectInternalName,
									companyName,
									contactName,
									mapProjectDrive,
									projectDriveLetter,
									documentCollectionId,
									documentCollectionTypeId,
									documentCollectionOwner,
									documentCollectionName,
									documentCollectionFolderPath,
									documentCollectionFolderType,
									documentCollectionFolder,
									Guid.Empty,
									0,
									null,
									null);

			// CreateChild runs Child_Create in the current context, so no root create is involved.
			return DataPortal.CreateChild<Document>(criteria);
		}

		public static Document GetDocument(Guid id)
		{
			return DataPortal.Fetch<Document>(id);
		}

		public static async Task<Document> GetDocumentAsync(Guid id)
		{
			return await DataPortal.FetchAsync<Document>(id);
		}

		/// <summary>
		/// Used when a parent list already holds the row data. FetchChild routes the DTO to
		/// Child_Fetch, which also starts the class-name load.
		/// </summary>
		internal static Document GetDocument(DocumentDto data)
		{
			return DataPortal.FetchChild<Document>(data);
		}

		public static void DeleteDocument(Guid id)
		{
			// Static delete by id, so no Document instance has to be loaded first.
			DataPortal.Delete<Document>(id);
		}

		public static async Task DeleteDocumentAsync(Guid id)
		{
			await DataPortal.DeleteAsync<Document>(id);
		}

		#endregion

		#endregion

		#region Revisions

		/// <summary>
		/// Builds the next revision from the current one and copies the sign-off fields from
		/// revUpManager onto the document.
		/// </summary>
		public void RevUp(DocumentRevUpManager revUpManager)
		{
			// These values are read before Revisions.AddNew, so the new code and file name are
			// built from the values held before this call. For example, "C:\docs\A.dwg" gives the
			// root "C:\docs" and the extension ".dwg".
			var lastFilePath = RevisionFilePath;
			var lastFileRoot = Path.GetDirectoryName(lastFilePath);
			var lastFileExtension = Path.GetExtension(lastFilePath);
			var lastCode = RevisionCode;

			var revision = Revisions.AddNew();
			string nextCode;
			bool isBumped;
			// Major and minor bumps use separate methods of the scheme. Any type other than Major
			// is treated as a minor bump.
			if (revUpManager.NewRevisionType == DocumentRevUpType.Major)
				isBumped = RevisionCodeScheme.BumpMajorRevisionCode(lastCode, out nextCode);
			else
				isBumped = RevisionCodeScheme.BumpMinorRevisionCode(lastCode, out nextCode);
			
			// If the scheme cannot bump the last code, the new revision restarts at the scheme's
			// initial value instead of keeping a code that was not set.
			if (!isBumped) nextCode = RevisionCodeScheme.InitialValue;
			
			revision.Code = nextCode;
			revision.Status = revUpManager.Status;
			revision.Description = revUpManager.Description;
			// The file name keeps the previous file's folder and extension, and only the number,
			// title and revision code parts come from the scheme.
			revision.FileName = RevisionCodeScheme.MakeFilePath(lastFileRoot, Number, Title1, nextCode, lastFileExtension);
			revision.Notes = revUpManager.Notes;

			// Each checked, approved, designed, verified, directed and authorised field is
			// overwritten from the manager, including its date flag, date, certification and
			// signature, whether or not it changed.
			CheckedBy = revUpManager.CheckedBy;
			HasCheckedDate = revUpManager.HasCheckedDate;
			CheckedDate = revUpManager.CheckedDate;
			CheckedCertification = revUpManager.CheckedCertification;
			CheckedSignature = revUpManager.CheckedSignature;
			ApprovedBy = revUpManager.ApprovedBy;
			HasApprovedDate = revUpManager.HasApprovedDate;
			ApprovedDate = revUpManager.ApprovedDate;
			ApprovedCertification = revUpManager.ApprovedCertification;
			ApprovedSignature = revUpManager.ApprovedSignature;
			DesignedBy = revUpManager.DesignedBy;
			HasDesignedDate = revUpManager.HasDesignedDate;
			DesignedDate = revUpManager.DesignedDate;
			DesignedCertification = revUpManager.DesignedCertification;
			DesignedSignature = revUpManager.DesignedSignature;
			VerifiedBy = revUpManager.VerifiedBy;
			HasVerifiedDate = revUpManager.HasVerifiedDate;
			VerifiedDate = revUpManager.VerifiedDate;
			VerifiedCertification = revUpManager.VerifiedCertification;
			VerifiedSignature = revUpManager.VerifiedSignature;
			DirectedBy = revUpManager.DirectedBy;
			HasDirectedDate = revUpManager.HasDirectedDate;
			DirectedDate = revUpManager.DirectedDate;
			DirectedCertification = revUpManager.DirectedCertification;
			DirectedSignature = revUpManager.DirectedSignature;
			AuthorisedBy = revUpManager.AuthorisedBy;
			HasAuthorisedDate = revUpManager.HasAuthorisedDate;
			AuthorisedDate = revUpManager.AuthorisedDate;
			AuthorisedCertification = revUpManager.AuthorisedCertification;
			AuthorisedSignature = revUpManager.AuthorisedSignature;
		}

		#endregion

		#region Related Files

		public DocumentRelatedFiles RelatedFiles
		{
			get
			{
				// Lazy creation: the first read with no loaded field stores an empty list, so this
				// getter does not return null.
				if (!FieldManager.FieldExists(RelatedFilesProperty))
					LoadProperty(RelatedFilesProperty, DocumentRelatedFiles.NewDocumentRelatedFiles());
				return GetProperty(RelatedFilesProperty);
			}
		}

		#endregion
		
		#region Document Collection
		public Guid DocumentCollectionId
		{
			// SetProperty with the backing field raises change notification and marks the object
			// changed, unlike the LoadProperty setters below.
			get { return GetProperty(DocumentCollectionIdProperty, m_documentCollectionId); }
			private set { SetProperty(DocumentCollectionIdProperty, ref m_documentCollectionId, value); }
		}

		[DisplayCtb(DisplayCtbAttribute.ResourceName.DocumentCollection)]
		public string DocumentCollectionOwner
		{
			get { return ReadProperty(DocumentCollectionOwnerProperty); }
			// LoadProperty stores the value without running rules or raising PropertyChanged,
			// which is why OnDocumentCollectionSaved raises the change events itself.
			private set { LoadProperty(DocumentCollectionOwnerProperty, value); }
		}

		public override string Owner
		{
			// The collection's owner overrides the base owner only for general owner types, and
			// only when it is non-empty. In every other case the base value is returned.
			get { return IsOwnerTypeGeneral && !string.IsNullOrEmpty(DocumentCollectionOwner) ? DocumentCollectionOwner : base.Owner; }
			set { /* no-op */ }
		}

		[DisplayCtb(DisplayCtbAttribute.ResourceName.DocumentCollection)]
		public string DocumentCollectionName
		{
			get { return ReadProperty(DocumentCollectionNameProperty); }
			private set { LoadProperty(DocumentCollectionNameProperty, value); }
		}

		/// <summary>
		/// Moving to another collection re-points the id, name and type, and copies the new
		/// collection's owner and project details. DocumentCollectionOwner is updated as well.
		/// </summary>
		public void ChangeDocumentCollection(IDocumentCollection newDocumentCollection)
		{
			this.DocumentCollectionId = newDocumentCollection.Id;
			this.DocumentCollectionName = newDocumentCollection.Name;
			this.DocumentCollectionTypeId = newDocumentCollection.DocumentCollectionTypeId;
			this.SetOwnerValues(newDocumentCollection.OwnerType
				, newDocumentCollection.OwnerId
				, newDocumentCollection.ProjectNumber.Value
				, newDocumentCollection.ProjectName
				, newDocumentCollection.ProjectInternalName
				, newDocumentCollection.CompanyName
				, newDocumentCollection.ContactName
				, newDocumentCollection.MapProjectDrive
				, newDocumentCollection.ProjectDriveLetter
				, newDocumentCollection.FolderPath
				, newDocumentCollection.FolderType
				, newDocumentCollection.Folder);
			// base.Owner is used here because Owner would return the current
			// DocumentCollectionOwner for general owner types, rather than the document's own
			// owner value.
			this.DocumentCollectionOwner = DocumentCollection.GetOwner(newDocumentCollection.Owner, base.Owner);
		}

		/// <summary>
		/// These auto-properties are not CSLA managed properties, so changing them raises no
		/// notification and does not mark the object changed.
		/// </summary>
		public Guid DocumentCollectionTypeId { get; private set; }
		public string OwnerName { get; private set; }
		public string ProjectAlternativeNumber { get; private set; }
		public string ProjectClient { get; private set; }

		/// <summary>
		/// Loads the owner display data once per instance. The loaded flag is set only after every
		/// assignment succeeds, so a failed attempt is dumped and tried again on the next call.
		/// </summary>
		public void TryLoadDocumentCollectionData()
		{
			if (m_isLoadedDocumentCollectionData)
				return;

			try
			{
				var ownerData = DocumentCollectionOwnerData.GetData(this.OwnerType, this.OwnerId);
				this.OwnerName = ownerData.OwnerName;
				// The owner data's project number is cast to SortValueItem before it is assigned
				// to ProjectNumber.
				this.ProjectNumber = (SortValueItem)ownerData.ProjectNumber;
				this.ProjectAlternativeNumber = ownerData.ProjectAlternativeNumber;
				this.ProjectInternalName = ownerData.ProjectInternalName;
				this.ProjectClient = ownerData.ProjectClient;

				m_isLoadedDocumentCollectionData = true;
			}
			catch (Exception x)
			{
				x.Dump();
			}
		}

		/// <summary>
		/// Reads the parent folder path; it has no backing value of its own.
		/// </summary>
		public string DocumentCollectionFolderPath { get { return ParentFolderPath; } }

		/// <summary>
		/// Handles a save of any collection. A save whose id differs from DocumentCollectionId is
		/// ignored, so only the owning collection's changes are copied.
		/// </summary>
		public void OnDocumentCollectionSaved(DocumentCollection documentCollection)
		{
			if (documentCollection.Id != DocumentCollectionId)
				return;
			// some props may have been changed, i.e. folder, owner, project number ...
			DocumentCollectionOwner = documentCollection.Owner;
			DocumentCollectionName = documentCollection.Name;
			DocumentCollectionTypeId = documentCollection.DocumentCollectionTypeId;
			SetOwnerValues(documentCollection.OwnerType
				, documentCollection.OwnerId
				, documentCollection.ProjectNumber.Value
				, documentCollection.ProjectName
				, documentCollection.ProjectInternalName
				, documentCollection.CompanyName
				, documentCollection.ContactName
				, documentCollection.MapProjectDrive
				, documentCollection.ProjectDriveLetter
				, documentCollection.FolderPath
				, documentCollection.FolderType
				, documentCollection.Folder.Folder);
			// Owner is a computed property whose result depends on DocumentCollectionOwner, so
			// bindings are told to read both it and the collection name again.
			OnPropertyChanged(OwnerProperty);
			OnPropertyChanged(DocumentCollectionNameProperty);
		}

		#endregion

		#region OutIssue History

		/// <summary>
		/// Returns null for any owner type other than Project. On the first read it starts the
		/// async load without awaiting it and returns the current value, often still null. When the
		/// load completes, OutIssueHistoryProperty is raised so that bindings read it again.
		/// </summary>
		public OutIssueHistoryList OutIssueHistory
		{
			get
			{
				if (OwnerType != OwnerType.Project)
					return null;

				if (m_outIssueHistory == null)
				{
					var loadTask = TryLoadOutIssueHistoryAsync();
				}
				return m_outIssueHistory;
			}
		}

		/// <summary>
		/// Lets a caller that already holds the history items fill the list directly, with no
		/// project config lookup.
		/// </summary>
		internal void LoadOutIssueHistoryItems(IEnumerable<OutIssueHistoryItem> items)
		{
			m_outIssueHistory = OutIssueHistoryList.GetDocumentHistory(items);
		}

		/// <summary>
		/// Blocking version of the load. It does not check or set the loading flag used by the
		/// async version.
		/// </summary>
		public void TryLoadOutIssueHistory()
		{
			if (OwnerType != OwnerType.Project)
				return;

			try
			{
				var projectConfig = ProjectConfig.GetProjectConfig(this.OwnerId);
				m_outIssueHistory = OutIssueHistoryList.GetDocumentHistory(projectConfig, m_id);
				OnPropertyChanged(OutIssueHistoryProperty);
			}
			catch (Exception x)
			{
				// fail silently
				if (CtExceptionHandler.HasInstance)
					CtExceptionHandler.HandleException(x);
			}
		}

		/// <summary>
		/// The loading flag stops repeated getter reads from starting overlapping loads. It is
		/// cleared after both success and failure, so a later read can try again while the field is
		/// still null.
		/// </summary>
		public async Task TryLoadOutIssueHistoryAsync()
		{
			if (OwnerType != OwnerType.Project)
				return;

			if (m_isLoadingOutIssueHistory)
				return;
			m_isLoadingOutIssueHistory = true;

			try
			{
				var projectConfig = await ProjectConfig.GetProjectConfigAsync(this.OwnerId);
				m_outIssueHistory = await OutIssueHistoryList.GetDocumentHistoryAsync(projectConfig, m_id);
				OnPropertyChanged(OutIssueHistoryProperty);
			}
			catch (Exception x)
			{
				// fail silently
				if (CtExceptionHandler.HasInstance)
					CtExceptionHandler.HandleException(x);
			}

			m_isLoadingOutIssueHistory = false;
		}

		#endregion

		#region Business Rules

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			// Whenever DocumentClassIdProperty changes, this rule fills DocumentClassNameProperty,
			// and it also runs in the CheckRules call at the end of Create.
			BusinessRules.AddRule(new LoadDocumentClassNameRule(DocumentClassIdProperty, DocumentClassNameProperty));
		}

		#endregion

		#region Data Access

		/// <summary>
		/// Called by DataPortal.Create. It shares all logic with Child_Create through Create.
		/// </summary>
		private void DataPortal_Create(Criteria criteria)
		{
			Create(criteria);
		}

		private void Child_Create(Criteria criteria)
		{
			Create(criteria);
		}

		private void Create(Criteria criteria)
		{
			// A caller-supplied document id is kept, which lets an id from elsewhere be reused.
			// Otherwise a fresh Guid is generated.
			if (criteria.DocumentId.HasValue)
				m_id = criteria.DocumentId.Value;
			else
				m_id = Guid.NewGuid();

			// Owner values are set before DocumentCollectionOwner, because GetOwner below is
			// passed base.Owner.
			SetOwnerValues(criteria.OwnerType,
						   criteria.OwnerId,
						   criteria.ProjectNumber,
						   criteria.ProjectName,
						   criteria.ProjectInternalName,
						   criteria.CompanyName,
						   criteria.ContactName,
						   criteria.MapProjectDrive,
						   criteria.ProjectDriveLetter,
						   criteria.DocumentCollectionFolderPath,
						   criteria.DocumentCollectionFolderType,
						   criteria.DocumentCollectionFolder);

			// Assigned to the field directly rather than through the setter, so no change
			// notification is raised while the object is being created.
			m_documentCollectionId = criteria.DocumentCollectionId;
			this.DocumentCollectionOwner = DocumentCollection.GetOwner(criteria.DocumentCollectionOwner, base.Owner);
			this.DocumentCollectionName = criteria.DocumentCollectionName;
			this.DocumentCollectionTypeId = criteria.DocumentCollectionTypeId;
			this.DocumentClassId = criteria.DocumentClassId;
			this.ApplicationType = criteria.ApplicationType;

			CanEdit = true;

			// The NewDocument overloads default application type to 0, and NewDocumentChild always
			// passes 0. Only a non-zero type turns on HasCreatedDate.
			if (m_applicationType != 0)
				HasCreatedDate = true;

			try
			{
				// The revision code scheme is looked up using the document class id and copied
				// into this document. If the lookup fails, the error is dumped and creation
				// continues with the scheme as it was.
				var revisionCodeSchemeData = DocumentClass.GetRevisionCodeSchemeData(this.DocumentClassId);
				this.RevisionCodeScheme.CopyFrom(revisionCodeSchemeData);
			}
			catch (Exception x)
			{
				x.Dump();
			}

			// A new document always starts with exactly one revision. It uses the supplied
			// revision id when one is given.
			if (criteria.DocumentRevisionId.HasValue)
				Revisions.AddNew(criteria.DocumentRevisionId.Value);
			else
				Revisions.AddNew();

			// Runs every rule once all values are set, so the class name and any validation
			// results match the values Create assigned.
			BusinessRules.CheckRules();
		}

		private void Child_Fetch(DocumentDto data)
		{
			Fetch(data);
			// The class-name load runs in the background and is not awaited, so the fetch returns
			// before the name is filled in.
			var loadTask = TryLoadDocumentClassNameAsync();
		}

		#endregion
	}
}
