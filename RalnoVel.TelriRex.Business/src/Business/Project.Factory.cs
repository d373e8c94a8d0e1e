/*
 * Builds, loads, saves and deletes a Project through the CSLA data portal over an Entity Framework
 * Core context, and offers static read-only queries about one project. New projects take their
 * defaults from the current configuration in Create. Fetch reads the project row after DAL_Fetch,
 * and if that row is missing it falls back to Create and sets m_isInsertRequired so the next
 * update adds the row. Insert and Update both call SetData to trim and map the fields, write the
 * row, keep the row's LastChanged stamp in m_ctsLastChanged, and then call UpdateChildren, all
 * inside one transaction scope. Each query is a small nested command whose Execute runs
 * DataPortal.Execute and returns the command's Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using C = RalnoVel.TelriRex.DalEf;
using D = Dravidor.Cooperative.DalEf;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
	partial class Project // Factory Methods
	{
		#region Factory Methods

		/// <summary>
		/// Returns an unsaved project whose IsNew is set, so its first save goes through
		/// DataPortal_Insert rather than DataPortal_Update.
		/// </summary>
		public static Project NewProject()
		{
			// Runs DataPortal_Create, which gives a new id and copies the current configuration
			// defaults.
			return DataPortal.Create<Project>();
		}

		/// <summary>
		/// Runs DataPortal_Fetch(Guid). If the id has no project row, the project still comes back,
		/// filled with configuration defaults, and its next save adds the row.
		/// </summary>
		public static Project GetProject(Guid id)
		{
			return DataPortal.Fetch<Project>(id);
		}

		/// <summary>
		/// Takes the same fetch path as GetProject but awaits the data portal instead of blocking.
		/// </summary>
		public static async Task<Project> GetProjectAsync(Guid id)
		{
			return await DataPortal.FetchAsync<Project>(id);
		}

		public static void DeleteProject(Guid id)
		{
			// Deletion is done by the base class and does not load the project first.
			ProjectBase.DeleteProject(id);
		}

		/// <summary>
		/// Awaitable form of DeleteProject; it passes the id straight to the base class in the same
		/// way.
		/// </summary>
		public static async Task DeleteProjectAsync(Guid id)
		{
			await ProjectBase.DeleteProjectAsync(id);
		}
		#endregion // Factory Methods

		#region Data Access

		/// <summary>
		/// Only new objects come here. Fetch calls Create directly and skips this method, so a
		/// fetched project keeps the id it was fetched under and never gets a fresh Guid.
		/// </summary>
		protected override void DataPortal_Create()
		{
			// The id is set before Create so children built there, such as the note, get this
			// project's id.
			m_id = Guid.NewGuid();
			Create();
		}

		/// <summary>
		/// Fills every configurable field from a single Configuration instance, gives the project
		/// its own copies of the folder and template editors, adds the default drawing types and
		/// builds both title lists. Both DataPortal_Create and Fetch call it, and both need m_id to
		/// be set first.
		/// </summary>
		private void Create()
		{
			// Defaults come from the configuration at creation time and are copied, so later
			// configuration edits do not change existing projects.
			Configuration config = Configuration.GetConfiguration();

			#region Drives and folders

			// Held in a local because it is used twice: once to copy the server folder values and
			// again at the end to decide the project folder's type.
			FolderEditor serverFolder = config.ServerFolder;

			// The project drive values are plain values, so direct field assignment copies them
			// and does not run per-property rules.
			m_mapProjectDrive = config.MapProjectDrive;
			m_projectDriveLetter = config.ProjectDriveLetter;
			m_issueFolder = config.ProjectIssueFolder;
			m_reportFolderType = config.ProjectReportFolderType;
			m_reportFolder = config.ProjectReportFolder;

			m_mapServerDrive = config.MapServerDrive;
			// Set through the editors rather than by assigning the configuration's editors, so the
			// project gets its own copies.
			ServerFolder.FolderType = serverFolder.FolderType;
			ServerFolder.SiteFolderName = serverFolder.SiteFolderName;
			ServerFolder.Folder = serverFolder.Folder;
			m_serverDriveLetter = config.ServerDriveLetter;

			m_mapStandardsDrive = config.MapStandardsDrive;
			// Copied field by field like the server folder, reading config.StandardsFolder on each
			// line.
			StandardsFolder.FolderType = config.StandardsFolder.FolderType;
			StandardsFolder.SiteFolderName = config.StandardsFolder.SiteFolderName;
			StandardsFolder.Folder = config.StandardsFolder.Folder;
			m_standardsDriveLetter = config.StandardsDriveLetter;

			// The job drive settings and the jobs folder are plain values copied straight from the
			// configuration.
			m_mapJobDrive = config.MapJobDrive;
			m_jobDriveLetter = config.JobDriveLetter;
			m_jobsFolder = config.JobsFolder;

			#endregion // Drives and folders

			#region Names and numbers

			// Assigning through the format objects marks them changed, so IsSelfDirty is true and
			// a new project is written.
			DrawingNameFormat.Value = config.DrawingNameFormat.Value;
			// The plot name format goes through its editor in the same way, so it is also marked
			// changed on a new project.
			DrawingPlotNameFormat.Value = config.DrawingPlotNameFormat.Value;

			#endregion // Names and numbers

			#region Revision control

			// The prefix and suffix are copied untrimmed. SetData trims some other revision fields
			// later, but not these two.
			m_revisionCodePrefix = config.RevisionCodePrefix;
			m_revisionCodeSuffix = config.RevisionCodeSuffix;
			m_workInProgressChar = config.WorkInProgressChar;

			m_checkPrintChar = config.CheckPrintChar;
			m_checkApprovedChar = config.CheckApprovedChar;

			// The code types are enums here. SetData casts them to byte for storage, and Fetch
			// casts the stored bytes back to the same enums.
			m_preliminaryRevisionCodeType = config.PreliminaryRevisionCodeType;
			m_forTenderRevisionCodeType = config.ForTenderRevisionCodeType;
			m_approvalRevisionCodeType = config.ApprovalRevisionCodeType;
			m_approvalRevPrefix = config.ApprovalRevPrefix;
			m_approvalRevStartAtOne = config.ApprovalRevStartAtOne;
			// Held as a number here and narrowed to a byte in SetData.
			m_approvalRevMinDigits = config.ApprovalRevMinDigits;
			m_constructionRevisionCodeType = config.ConstructionRevisionCodeType;
			m_constructionRevPrefix = config.ConstructionRevPrefix;
			m_constructionRevStartAtOne = config.ConstructionRevStartAtOne;
			m_constructionRevMinDigits = config.ConstructionRevMinDigits;
			// The letters to omit and the alternative seed below are text fields, and SetData
			// trims them before every write.
			m_revisionLettersToOmit = config.RevisionLettersToOmit;
			m_singleLetterRevisionCodePrefix = config.SingleLetterRevisionCodePrefix;
			m_isStaticAsBuiltRevisionCode = config.IsStaticAsBuiltRevisionCode;
			m_staticAsBuiltRevisionCode = config.StaticAsBuiltRevisionCode;
			m_isStaticRedundantRevisionCode = config.IsStaticRedundantRevisionCode;
			m_staticRedundantRevisionCode = config.StaticRedundantRevisionCode;
			m_alternativeRevisionCodeSeed = config.AlternativeRevisionCodeSeed;
			// These display flags decide which revision stages are shown alongside construction
			// and as-built revisions, and they are copied unchanged.
			m_constructionRevsDisplayPreliminary = config.ConstructionRevsDisplayPreliminary;
			m_constructionRevsDisplayForApproval = config.ConstructionRevsDisplayForApproval;
			m_constructionRevsDisplayForTender = config.ConstructionRevsDisplayForTender;
			m_asBuiltRevsDisplayAsBuiltOnly = config.AsBuiltRevsDisplayAsBuiltOnly;

			#endregion // Revision control

			#region Outgoing issues

			// This is the only outgoing-issue value held as a plain field. The template goes
			// through its editor below.
			m_outIssueEmailType = config.OutIssueEmailType;

			// The template editor is given the configuration's type, site and file name first, and
			// the default-path call that follows then works on these values.
			OutIssueAdviceOutlookTemplate.FolderType = config.OutIssueAdviceOutlookTemplate.FolderType;
			OutIssueAdviceOutlookTemplate.SiteFolderName = config.OutIssueAdviceOutlookTemplate.SiteFolderName;
			OutIssueAdviceOutlookTemplate.FileName = config.OutIssueAdviceOutlookTemplate.FileName;
			// Replaces the bare default template name with the configured path and marks it
			// changed.
			SetDefaultOutIssueAdviceOutlookTemplate();

			#endregion // Outgoing issues

			// When the server folder is site-relative, the project folder follows the same site.
			if (serverFolder.IsFolderTypeSiteFolderRelative)
			{
				// Only the folder type and the site name change. The folder text keeps whatever
				// Folder already held, so it now resolves under the server's site.
				FolderEditor folder = Folder;
				folder.FolderType = FolderTypeAPSJF.SiteFolderRelative;
				folder.SiteFolderName = serverFolder.SiteFolderName;
			}

			// Cache is cleared first so the copied drawing types reflect the current defaults.
			DefaultDrawingTypes.InvalidateCache();
			// Each default drawing type is passed to AddNew, so the project's list starts with one
			// entry per default and the first save writes them with the project.
			foreach (DrawingType drawingType in DefaultDrawingTypes.Instance)
				DrawingTypes.AddNew(drawingType);

			// Create default drawing titles for lines 3 and 4.
			LoadProperty(DrawingTitles3Property, DrawingTitles.NewDrawingTitles3());
			// Titles are created eagerly because UpdateChildren always saves both lists and would
			// fail on null.
			LoadProperty(DrawingTitles4Property, DrawingTitles.NewDrawingTitles4());

			// Rules run once after all defaults are loaded, since the fields were set directly and
			// bypassed per-property rule checks.
			BusinessRules.CheckRules();
		}

		/// <summary>
		/// Loads one project by id. It uses a single context manager, so DAL_Fetch and the three
		/// queries that follow all share one context and connection.
		/// </summary>
		private void DataPortal_Fetch(Guid id)
		{
			using (var manager = DbContextManager<C.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				C.EfDbContext db = manager.DbContext;
				// The shared ProjectBase row first (it throws when there is none), then this
				// product's own row, its note and the site plot settings of its drawing types.
				DAL_Fetch(db, id);
				// FirstOrDefault gives null when only the base row exists, and Fetch turns that
				// null into a freshly defaulted project.
				C.Project data = db.Projects.FirstOrDefault(p => p.Id == id);
				// The note row is keyed by the project id itself rather than by a separate foreign
				// key.
				C.ProjectNote note = db.ProjectNotes.FirstOrDefault(n => n.Id == id);
				// All site plot settings for the project's drawing types are loaded with one
				// query, and Fetch then hands them out to each type in memory.
				C.DrawingTypeSitePlotSetting[] drawingTypeSitePlotSettings =
					db.DrawingTypeSitePlotSettings.Where(s => s.DrawingType.ProjectId == id).ToArray();
				Fetch(data, note, drawingTypeSitePlotSettings);
			}
		}

		/// <summary>
		/// Maps a project row and its related rows onto fields and child objects. LoadProperty is
		/// used throughout, so the fetched object is neither dirty nor rechecked property by
		/// property.
		/// </summary>
		private void Fetch(C.Project data, C.ProjectNote note, C.DrawingTypeSitePlotSetting[] drawingTypeSitePlotSettings)
		{
			// A missing row yields a new project with defaults under the fetched id; the insert
			// flag makes the next update add the row.
			if (data == null)
			{
				Create();
				// DataPortal_Update reads this flag. While it is set, the row is added instead of
				// attached as modified, and it is cleared only after a successful SaveChanges.
				m_isInsertRequired = true;
				return;
			}

			#region Drives and folders

			// CompanyId is nullable in the row. ToValue turns it into the field's type here, and
			// SetData reverses this with ToNullable.
			m_alternativeNumber = data.AlternativeNumber;
			m_companyId = data.CompanyId.ToValue();

			m_mapProjectDrive = data.MapProjectDrive;
			// Letters are stored as single characters and converted to strings here.
			m_projectDriveLetter = data.ProjectDriveLetter.ToString();
			m_projectDriveLabel = data.ProjectDriveLabel;
			m_issueFolder = data.IssueFolder;
			// The folder type is stored as a byte and cast back to the enum here.
			m_reportFolderType = (FolderTypeAPS)data.ReportFolderType;
			m_reportFolder = data.ReportFolder;

			// The editor is rebuilt from the stored type byte and the combined path string that
			// SetData wrote from FolderTypeByte and SiteFolderNameSLASHFolder.
			FolderEditor serverFolder =
				FolderEditor.GetFolderEditor(ServerFolderProperty, false, (FolderTypeAF)data.ServerFolderType,
					data.ServerFolder);
			LoadProperty(ServerFolderProperty, serverFolder);

			m_mapServerDrive = data.MapServerDrive;
			// Stored as a single character and turned into a string here; SetData trims the string
			// before writing it back.
			m_serverDriveLetter = data.ServerDriveLetter.ToString();
			m_serverDriveLabel = data.ServerDriveLabel;

			FolderEditor standardsFolder =
				FolderEditor.GetFolderEditor(StandardsFolderProperty, false, (FolderTypeAPF)data.StandardsFolderType,
					data.StandardsFolder);
			// Loading the editor without going through the setter keeps the fetched project clean.
			LoadProperty(StandardsFolderProperty, standardsFolder);

			m_mapStandardsDrive = data.MapStandardsDrive;
			m_standardsDriveLetter = data.StandardsDriveLetter.ToString();
			m_standardsDriveLabel = data.StandardsDriveLabel;

			m_mapJobDrive = data.MapJobDrive;
			// The job drive letter is converted the same way as the other drive letters.
			m_jobDriveLetter = data.JobDriveLetter.ToString();

			#endregion // Drives and folders

			#region Names and numbers

			// Both name format editors are rebuilt from their stored text values.
			LoadProperty(DrawingNameFormatProperty, DrawingNameFormat.GetDrawingNameFormat(data.DrawingNameFormat));
			LoadProperty(DrawingPlotNameFormatProperty, DrawingPlotNameFormat.GetDrawingPlotNameFormat(data.DrawingPlotNameFormat));

			#endregion // Names and numbers

			#region Note

			// When there is no note row, the field stays unloaded, and UpdateChildren saves the
			// note only when that field exists.
			if (note != null) LoadProperty(TagsNotesProperty, ProjectNote.GetProjectNote(note));

			#endregion // Note

			#region Revision control

			m_revisionCodePrefix = data.RevisionCodePrefix;
			m_revisionCodeSuffix = data.RevisionCodeSuffix;
			// The single-character marks are stored as characters and held as strings, and SetData
			// trims them before storing them again.
			m_workInProgressChar = data.WorkInProgressChar.ToString();

			m_checkPrintChar = data.CheckPrintChar.ToString();
			m_checkApprovedChar = data.CheckApprovedChar.ToString();

			// Each stored byte is cast back to its revision code type enum. These are the reverse
			// of the byte casts in SetData.
			m_preliminaryRevisionCodeType = (PreliminaryRevisionCodeType)data.PreliminaryRevisionCodeType;
			m_forTenderRevisionCodeType = (ForTenderRevisionCodeType)data.ForTenderRevisionCodeType;
			m_approvalRevisionCodeType = (ApprovalRevisionCodeType)data.ApprovalRevisionCodeType;
			m_approvalRevPrefix = data.ApprovalRevPrefix;
			m_approvalRevStartAtOne = data.ApprovalRevStartAtOne;
			// The minimum digit counts come back from their byte columns.
			m_approvalRevMinDigits = data.ApprovalRevMinDigits;
			m_constructionRevisionCodeType = (ConstructionRevisionCodeType)data.ConstructionRevisionCodeType;
			m_constructionRevPrefix = data.ConstructionRevPrefix;
			m_constructionRevStartAtOne = data.ConstructionRevStartAtOne;
			m_constructionRevMinDigits = data.ConstructionRevMinDigits;
			m_revisionLettersToOmit = data.RevisionLettersToOmit;
			m_singleLetterRevisionCodePrefix = data.SingleLetterRevisionCodePrefix;
			m_isStaticAsBuiltRevisionCode = data.IsStaticAsBuiltRevisionCode;
			m_staticAsBuiltRevisionCode = data.StaticAsBuiltRevisionCode;
			m_isStaticRedundantRevisionCode = data.IsStaticRedundantRevisionCode;
			m_staticRedundantRevisionCode = data.StaticRedundantRevisionCode;
			m_alternativeRevisionCodeSeed = data.AlternativeRevisionCodeSeed;
			m_constructionRevsDisplayPreliminary = data.ConstructionRevsDisplayPreliminary;
			m_constructionRevsDisplayForApproval = data.ConstructionRevsDisplayForApproval;
			m_constructionRevsDisplayForTender = data.ConstructionRevsDisplayForTender;
			m_asBuiltRevsDisplayAsBuiltOnly = data.AsBuiltRevsDisplayAsBuiltOnly;

			#endregion // Revision control

			#region Custom aliases and statuses

			// Create does not set the aliases and statuses, so a new project keeps their field
			// defaults until they are edited.
			m_drawnByAlias = data.DrawnByAlias;
			m_checkedByAlias = data.CheckedByAlias;
			m_approvedByAlias = data.ApprovedByAlias;
			m_designedByAlias = data.DesignedByAlias;
			m_verifiedByAlias = data.VerifiedByAlias;
			m_directedByAlias = data.DirectedByAlias;
			m_authorisedByAlias = data.AuthorisedByAlias;

			m_workInProgressStatus = data.WorkInProgressStatus;
			m_preliminaryStatus = data.PreliminaryStatus;
			m_forApprovalStatus = data.ForApprovalStatus;
			m_forTenderStatus = data.ForTenderStatus;
			m_forConstructionStatus = data.ForConstructionStatus;
			m_notForConstructionStatus = data.NotForConstructionStatus;
			m_asBuiltStatus = data.AsBuiltStatus;
			m_redundantStatus = data.RedundantStatus;
			m_checkPrintSuffixStatus = data.CheckPrintSuffixStatus;
			m_checkApprovedSuffixStatus = data.CheckApprovedSuffixStatus;

			#endregion // Custom aliases and statuses

			#region Outgoing issues

			// The advice template id is turned into a plain value in the same way as CompanyId.
			m_outIssueAdviceTemplateId = data.OutIssueAdviceTemplateId.ToValue();
			m_outIssueEmailType = (OutIssueEmailType)data.OutIssueEmailType;

			// The editor is keyed by the property's friendly name, and the stored text may be only
			// the bare default file name that SetData writes.
			LoadProperty(OutIssueAdviceOutlookTemplateProperty,
				FileNameEditor.GetFileNameEditor(OutIssueAdviceOutlookTemplateProperty.FriendlyName, false,
					(FolderTypeAPF)data.OutIssueAdviceOutlookTemplateType,
					data.OutIssueAdviceOutlookTemplate));
			// Loads the default path without marking the editor changed, so a plain fetch leaves
			// the project clean.
			SetDefaultOutIssueAdviceOutlookTemplate(false);

			#endregion // Outgoing issues

			// The creation date is written back unchanged by SetData on every save.
			m_dateCreated = data.DateCreated;

			// Kept for the concurrency check on the next update.
			m_ctsLastChanged = data.LastChanged;

			// Load children.

			#region Drawing titles

			var drawingTitles3 = from d in data.DrawingTitles where d.Line == 3 orderby d.SortOrder select d;
			// Both title lines come from one collection split on Line, and each keeps its
			// SortOrder. Rows with any other line number are not loaded.
			LoadProperty(DrawingTitles3Property, DrawingTitles.GetDrawingTitles3(drawingTitles3.ToArray()));

			var drawingTitles4 = from d in data.DrawingTitles where d.Line == 4 orderby d.SortOrder select d;
			LoadProperty(DrawingTitles4Property, DrawingTitles.GetDrawingTitles4(drawingTitles4.ToArray()));

			#endregion // Drawing titles

			#region Drawing types

			// Site plot settings arrive in a separate flat array and are matched to each type by
			// id.
			var drawingTypes = from t in data.DrawingTypes orderby t.SortOrder
				select new DalEfDrawingType(t);
			// The types are materialised once, so each wrapper's SitePlotSettings can be filled
			// before the list is built from the same array.
			DalEfDrawingType[] dto = drawingTypes.ToArray();
			foreach (DalEfDrawingType drawingType in dto)
			{
				foreach (C.DrawingTypeSitePlotSetting setting in drawingTypeSitePlotSettings)
				{
					// Every setting is scanned for every type, so the cost grows with types times
					// settings.
					if (setting.DrawingTypeId == drawingType.DrawingType.Id) drawingType.SitePlotSettings.Add(setting);
				}
			}

			// The wrappers, now carrying their site plot settings, become the project's
			// DrawingTypes child list.
			LoadProperty(DrawingTypesProperty, DrawingTypes.GetDrawingTypes(dto));

			#endregion // Drawing types

			#region Related companies
			
			// Related companies are flattened to data objects that carry the company name, sorted
			// by that name.
			var relatedCompanies = from r in data.RelatedCompanies orderby r.Company.Name
				select new RelatedCompanyData { ProjectId = r.ProjectId, CompanyId = r.CompanyId, Name = r.Company.Name };

			LoadProperty(RelatedCompaniesProperty, RelatedCompanies.GetRelatedCompanies(relatedCompanies.ToArray()));

			#endregion // Related companies

			#region Excluded contacts

			// Excluded contacts are sorted by company name, then surname, then first name, and
			// flattened so the company and contact names travel with their ids.
			var excludedContacts = from x in data.ProjectExcludedContacts
				let c = x.Contact
				orderby x.Company.Name, c.Surname, c.FirstName
				select new ProjectExcludedContactDto
				{
					ProjectId = x.ProjectId,
					CompanyId = x.CompanyId,
					CompanyName = x.Company.Name,
					ContactId = x.ContactId,
					Surname = c.Surname,
					FirstName = c.FirstName
				};

			LoadProperty(ExcludedContactsProperty, ProjectExcludedContacts.GetProjectExcludedContacts(excludedContacts.ToArray()));

			#endregion // Excluded contacts

			#region Sites

			// Sites take their display name from the base configuration record and are sorted by
			// it.
			var sites = from x in data.ProjectSites
				let s = x.SiteConfiguration.SiteConfigurationBase
				orderby s.Name
				select new ProjectSiteData { ProjectId = x.ProjectId, SiteConfigurationId = x.SiteConfigurationId, Name = s.Name };

			LoadProperty(SitesProperty, ProjectSites.GetProjectSites(sites.ToArray()));

			#endregion // Sites

			#region Extended properties

			// At most one extended record is used. When there is none, the property stays unloaded
			// and HasExtendedData then decides how UpdateChildren treats it.
			C.ProjectExtendedData extendedData =
				data.ProjectExtendedDatas.FirstOrDefault(e => e.ProjectId == m_id);
			if (extendedData != null)
				LoadProperty(ExtendedDataProperty, ProjectExtendedData.GetProjectExtendedData(extendedData));

			#endregion // Extended properties

			#region Authorisations

			// Each authorisation is wrapped with its link row and its role's name, sorted by that
			// role name.
			var projectAuthorisations = from p in data.ProjectAuthorisations
				let a = p.Authorisation
				let r = a.Role
				orderby r.Name
				select new DalEfProjectAuthorisation { ProjectAuthorisation = p, Authorisation = a, RoleName = r.Name };

			LoadProperty(AuthorisationsProperty, ProjectAuthorisations.GetProjectAuthorisations(projectAuthorisations.ToArray()));

			#endregion // Authorisations
		}

		/// <summary>
		/// After a save the returned copy replaces the cached project so other readers see the
		/// saved values.
		/// </summary>
		protected override async Task<Project> SaveAsync(bool forceUpdate, object userState, bool isSync)
		{
			// The base save returns the object that was actually saved, and only that returned
			// copy is handed to the cache. If the save throws, the cache is not touched.
			Project obj = await base.SaveAsync(forceUpdate, userState, isSync);
			ObjectCache.Project.OnSave((Project)obj);
			return obj;
		}

		/// <summary>
		/// The transaction scope covers the base rows, the project row and all child saves, so they
		/// commit or roll back together.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Insert()
		{
			// The manager gives DAL_Insert, the project row and the children one shared context.
			using (var manager = DbContextManager<C.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				C.EfDbContext db = manager.DbContext;
				// Base-class rows are written first so the project row that follows can refer to
				// them.
				DAL_Insert(db);
				// A new entity is filled from the fields; SetData also trims the fields on this
				// object itself.
				C.Project data = new C.Project();
				SetData(data);
				db.Projects.Add(data);
				// Saving here, before the children are written, makes the project row exist and
				// returns its LastChanged stamp.
				db.SaveChanges();
				// The stamp produced by the database is kept for the next optimistic update.
				m_ctsLastChanged = data.LastChanged;
				// Children are saved after the row exists so their references to the project are
				// valid.
				UpdateChildren();
			}
		}

		/// <summary>
		/// Runs for fetched projects and for projects that came back from Fetch with only defaults,
		/// in which case m_isInsertRequired is set.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			using (var manager = DbContextManager<C.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				// Writes the project row only when it or one of its editors changed; children are
				// saved either way.
				if (IsSelfDirty)
				{
					C.EfDbContext db = manager.DbContext;
					DAL_Update(db);
					// The entity is built from the fields and not loaded first, so the update
					// needs no read before it writes.
					C.Project data = new C.Project();
					SetData(data);

					// This is true only when Fetch found a base row but no project row.
					if (m_isInsertRequired)
						db.Projects.Add(data);
					else
					{
						// The old stamp goes with the attached row so the data layer can detect a
						// change made elsewhere.
						data.LastChanged = m_ctsLastChanged;
						db.AttachAsModified(data);
					}
					db.SaveChanges();
					// The new stamp replaces the old one, so the next update sends the value this
					// save produced.
					m_ctsLastChanged = data.LastChanged;

					// Cleared only after a successful save so a failed save retries the insert.
					m_isInsertRequired = false;
				}

				// This runs even when IsSelfDirty is false, so changes to children alone are still
				// saved.
				UpdateChildren();
			}
		}

		/// <summary>
		/// Prepares the fields, then copies them onto the row entity. Insert and Update both call
		/// it, always before SaveChanges.
		/// </summary>
		private void SetData(C.Project data)
		{
			// Trimming writes back to the fields, so the object itself holds the trimmed values
			// after a save, not just the database row.
			m_alternativeNumber = m_alternativeNumber.Trim();
			m_projectDriveLetter = m_projectDriveLetter.Trim();
			m_projectDriveLabel = m_projectDriveLabel.Trim();
			m_reportFolder = m_reportFolder.Trim();
			m_serverDriveLetter = m_serverDriveLetter.Trim();
			m_serverDriveLabel = m_serverDriveLabel.Trim();
			m_standardsDriveLetter = m_standardsDriveLetter.Trim();
			m_standardsDriveLabel = m_standardsDriveLabel.Trim();
			m_jobDriveLetter = m_jobDriveLetter.Trim();
			m_workInProgressChar = m_workInProgressChar.Trim();

			m_checkPrintChar = m_checkPrintChar.Trim();
			m_checkApprovedChar = m_checkApprovedChar.Trim();

			m_constructionRevPrefix = m_constructionRevPrefix.Trim();
			m_revisionLettersToOmit = m_revisionLettersToOmit.Trim();
			m_alternativeRevisionCodeSeed = m_alternativeRevisionCodeSeed.Trim();
			m_staticAsBuiltRevisionCode = m_staticAsBuiltRevisionCode.Trim();
			m_staticRedundantRevisionCode = m_staticRedundantRevisionCode.Trim();

			m_workInProgressStatus = m_workInProgressStatus.Trim();
			m_preliminaryStatus = m_preliminaryStatus.Trim();
			m_forApprovalStatus = m_forApprovalStatus.Trim();
			m_forTenderStatus = m_forTenderStatus.Trim();
			m_forConstructionStatus = m_forConstructionStatus.Trim();
			m_notForConstructionStatus = m_notForConstructionStatus.Trim();
			m_asBuiltStatus = m_asBuiltStatus.Trim();
			m_checkPrintSuffixStatus = m_checkPrintSuffixStatus.Trim();
			m_checkApprovedSuffixStatus = m_checkApprovedSuffixStatus.Trim();

			// Empty stays empty; only non-empty report folders are normalised as directory paths.
			if (m_reportFolder != string.Empty)
				m_reportFolder = PathHelper.FormatDirectoryPath(m_reportFolder);

			// From here on the fields map one to one onto the row's columns, using the trimmed
			// values.
			data.Id = m_id;
			data.AlternativeNumber = m_alternativeNumber;
			// The company id goes back to the nullable column type, the reverse of the ToValue in
			// Fetch.
			data.CompanyId = m_companyId.ToNullable();

			data.MapProjectDrive = m_mapProjectDrive;
			data.ProjectDriveLetter = m_projectDriveLetter;
			data.ProjectDriveLabel = m_projectDriveLabel;
			data.IssueFolder = m_issueFolder;
			data.ReportFolderType = (byte)m_reportFolderType;
			data.ReportFolder = m_reportFolder;

			// The type byte and the combined site-and-folder string are the pair that
			// GetFolderEditor reads back in Fetch.
			data.ServerFolderType = ServerFolder.FolderTypeByte;
			data.ServerFolder = ServerFolder.SiteFolderNameSLASHFolder;
			data.MapServerDrive = m_mapServerDrive;
			data.ServerDriveLetter = m_serverDriveLetter;
			data.ServerDriveLabel = m_serverDriveLabel;

			data.StandardsFolderType = StandardsFolder.FolderTypeByte;
			data.StandardsFolder = StandardsFolder.SiteFolderNameSLASHFolder;
			data.MapStandardsDrive = m_mapStandardsDrive;
			data.StandardsDriveLetter = m_standardsDriveLetter;
			data.StandardsDriveLabel = m_standardsDriveLabel;

			data.MapJobDrive = m_mapJobDrive;
			data.JobDriveLetter = m_jobDriveLetter;

			// Read without authorisation checks so a save never fails on read rights.
			data.DrawingNameFormat = ReadProperty(DrawingNameFormatProperty).Value;
			data.DrawingPlotNameFormat = ReadProperty(DrawingPlotNameFormatProperty).Value;

			data.RevisionCodePrefix = m_revisionCodePrefix;
			data.RevisionCodeSuffix = m_revisionCodeSuffix;
			data.WorkInProgressChar = m_workInProgressChar;

			data.CheckPrintChar = m_checkPrintChar;
			data.CheckApprovedChar = m_checkApprovedChar;

			// Enums are narrowed to the byte columns, mirroring the casts in Fetch.
			data.PreliminaryRevisionCodeType = (byte)m_preliminaryRevisionCodeType;
			data.ForTenderRevisionCodeType = (byte)m_forTenderRevisionCodeType;
			data.ApprovalRevisionCodeType = (byte)m_approvalRevisionCodeType;
			data.ApprovalRevPrefix = m_approvalRevPrefix;
			data.ApprovalRevStartAtOne = m_approvalRevStartAtOne;
			// The digit counts are held to 1 to 4 by validation and stored as bytes.
			data.ApprovalRevMinDigits = (byte)m_approvalRevMinDigits;
			data.ConstructionRevisionCodeType = (byte)m_constructionRevisionCodeType;
			data.ConstructionRevPrefix = m_constructionRevPrefix;
			data.ConstructionRevStartAtOne = m_constructionRevStartAtOne;
			// The construction digit count is narrowed to a byte in the same way as the approval
			// count.
			data.ConstructionRevMinDigits = (byte)m_constructionRevMinDigits;
			data.RevisionLettersToOmit = m_revisionLettersToOmit;
			data.SingleLetterRevisionCodePrefix = m_singleLetterRevisionCodePrefix;
			data.IsStaticAsBuiltRevisionCode = m_isStaticAsBuiltRevisionCode;
			data.StaticAsBuiltRevisionCode = m_staticAsBuiltRevisionCode;
			data.IsStaticRedundantRevisionCode = m_isStaticRedundantRevisionCode;
			data.StaticRedundantRevisionCode = m_staticRedundantRevisionCode;
			data.AlternativeRevisionCodeSeed = m_alternativeRevisionCodeSeed;
			data.ConstructionRevsDisplayPreliminary = m_constructionRevsDisplayPreliminary;
			data.ConstructionRevsDisplayForApproval = m_constructionRevsDisplayForApproval;
			data.ConstructionRevsDisplayForTender = m_constructionRevsDisplayForTender;
			data.AsBuiltRevsDisplayAsBuiltOnly = m_asBuiltRevsDisplayAsBuiltOnly;

			// The aliases and the redundant status are written as they stand, without the trimming
			// applied to the fields above.
			data.DrawnByAlias = m_drawnByAlias;
			data.CheckedByAlias = m_checkedByAlias;
			data.ApprovedByAlias = m_approvedByAlias;
			data.DesignedByAlias = m_designedByAlias;
			data.VerifiedByAlias = m_verifiedByAlias;
			data.DirectedByAlias = m_directedByAlias;
			data.AuthorisedByAlias = m_authorisedByAlias;

			data.WorkInProgressStatus = m_workInProgressStatus;
			data.PreliminaryStatus = m_preliminaryStatus;
			data.ForApprovalStatus = m_forApprovalStatus;
			data.ForTenderStatus = m_forTenderStatus;
			data.ForConstructionStatus = m_forConstructionStatus;
			data.NotForConstructionStatus = m_notForConstructionStatus;
			data.AsBuiltStatus = m_asBuiltStatus;
			data.RedundantStatus = m_redundantStatus;
			data.CheckPrintSuffixStatus = m_checkPrintSuffixStatus;
			data.CheckApprovedSuffixStatus = m_checkApprovedSuffixStatus;

			// The template id is assigned straight to the column, with no ToNullable step.
			data.OutIssueAdviceTemplateId = m_outIssueAdviceTemplateId;
			data.OutIssueEmailType = (byte)m_outIssueEmailType;

			// The type byte is stored whichever branch below sets the template text.
			data.OutIssueAdviceOutlookTemplateType = OutIssueAdviceOutlookTemplate.FolderTypeByte;
			// A template at the configured default path is stored by its bare name.
			if (IsDefaultOutIssueAdviceOutlookTemplate)
			{
				// On the next fetch, SetDefaultOutIssueAdviceOutlookTemplate(false) turns this
				// bare name back into the configured path.
				data.OutIssueAdviceOutlookTemplate = "Issue-advice-Outlook-template.oft";
			}
			else
			{
				data.OutIssueAdviceOutlookTemplate = OutIssueAdviceOutlookTemplate.SiteFolderNameSLASHFileName;
			}

			// The creation date is passed through unchanged.
			data.DateCreated = m_dateCreated;
		}

		/// <summary>
		/// Saves every child after the project row has been written, passing the project as parent
		/// to those that take one. The title lists and editors are read without a check, so Create
		/// or Fetch must have loaded them, while the optional lists are saved only if their fields
		/// exist.
		/// </summary>
		private void UpdateChildren()
		{
			#region Drawing titles

			// Each title list is passed both as the child being saved and as an argument to its
			// own update.
			DrawingTitles drawingTitles = ReadProperty(DrawingTitles3Property);
			// Both title lines are always saved, so they must have been loaded on create or fetch.
			DataPortal.UpdateChild(drawingTitles, this, drawingTitles);

			drawingTitles = ReadProperty(DrawingTitles4Property);
			DataPortal.UpdateChild(drawingTitles, this, drawingTitles);

			#endregion // Drawing titles

			// Lists that were never read are skipped; reading them through the getter would create
			// empty lists.
			if (FieldManager.FieldExists(DrawingTypesProperty))
				DataPortal.UpdateChild(ReadProperty(DrawingTypesProperty), this);

			// Related companies, excluded contacts and sites follow the same rule: they are saved
			// only when their field was loaded or read.
			if (FieldManager.FieldExists(RelatedCompaniesProperty))
				DataPortal.UpdateChild(ReadProperty(RelatedCompaniesProperty), this);

			if (FieldManager.FieldExists(ExcludedContactsProperty))
				DataPortal.UpdateChild(ReadProperty(ExcludedContactsProperty), this);

			if (FieldManager.FieldExists(SitesProperty))
				DataPortal.UpdateChild(ReadProperty(SitesProperty), this);

			// A present extended record is saved on its own, without the project passed as parent.
			if (HasExtendedData)
				DataPortal.UpdateChild(ReadProperty(ExtendedDataProperty));
			else
			{
				// Cleared extended data is deleted only if it was stored before; a new unsaved
				// record just goes.
				if (FieldManager.FieldExists(ExtendedDataProperty))
				{
					// ReadProperty does not go through the getter, so this check creates no new
					// record.
					ProjectExtendedData data = ReadProperty(ExtendedDataProperty);
					if (data != null)
					{
						if (!data.IsNew) GenericObject.DeleteGenericObject(data.Id);
					}
					// Loading null afterwards means a later save finds no record and does not try
					// to delete it again.
					LoadProperty(ExtendedDataProperty, (ProjectExtendedData)null);
				}
			}

			// Authorisations and the note are saved only when their fields exist.
			if (FieldManager.FieldExists(AuthorisationsProperty))
				DataPortal.UpdateChild(ReadProperty(AuthorisationsProperty), this);

			if (FieldManager.FieldExists(TagsNotesProperty))
				DataPortal.UpdateChild(ReadProperty(TagsNotesProperty));

			// The folder, format and template editors are always saved; their fields exist after
			// create or fetch.
			DataPortal.UpdateChild(ReadProperty(ServerFolderProperty));

			// The standards folder editor, both name formats and the template editor are each
			// saved as their own child.
			DataPortal.UpdateChild(ReadProperty(StandardsFolderProperty));

			DataPortal.UpdateChild(ReadProperty(DrawingNameFormatProperty));

			DataPortal.UpdateChild(ReadProperty(DrawingPlotNameFormatProperty));

			DataPortal.UpdateChild(ReadProperty(OutIssueAdviceOutlookTemplateProperty));
		}

		/// <summary>
		/// Runs when an object marked for deletion is saved, and deletes by the object's own id.
		/// </summary>
		protected override void DataPortal_DeleteSelf()
		{
			DataPortal_Delete(m_id);
		}

		/// <summary>
		/// Both delete routes here end in DAL_Delete with the id.
		/// </summary>
		private void DataPortal_Delete(Guid id)
		{
			DAL_Delete(id);
		}
		#endregion // Data Access

		#region Commands

		/// <summary>
		/// Every query below has the same shape: build a command with the id, run it through the
		/// data portal, and return its Result. A missing project makes some of them throw and
		/// others return an empty value.
		/// </summary>
		public static int GetDrawingCount(Guid id)
		{
			return CommandGetDrawingCount.Execute(id);
		}

		public static bool Exists(Guid id)
		{
			return CommandExists.Execute(id);
		}

		public static async Task<bool> ExistsAsync(Guid id)
		{
			return await CommandExists.ExecuteAsync(id);
		}

		public static string GetNumber(Guid id)
		{
			return CommandGetNumber.Execute(id);
		}

		public static async Task<string> GetNumberAsync(Guid id)
		{
			return await CommandGetNumber.ExecuteAsync(id);
		}

		public static string GetAlternativeNumber(Guid id)
		{
			return CommandGetAlternativeNumber.Execute(id);
		}

		public static async Task<string> GetAlternativeNumberAsync(Guid id)
		{
			return await CommandGetAlternativeNumber.ExecuteAsync(id);
		}

		public static ProjectFoldersDto GetProjectFoldersDto(Guid id)
		{
			return CommandGetProjectFoldersDto.Execute(id);
		}

		public static async Task<ProjectFoldersDto> GetProjectFoldersDtoAsync(Guid id)
		{
			return await CommandGetProjectFoldersDto.ExecuteAsync(id);
		}

		public static OutIssueEmailType GetOutIssueEmailType(Guid id)
		{
			return CommandGetOutIssueEmailType.Execute(id);
		}

		public static async Task<OutIssueEmailType> GetOutIssueEmailTypeAsync(Guid id)
		{
			return await CommandGetOutIssueEmailType.ExecuteAsync(id);
		}

		public static Guid[] GetCompanyIds(Guid id)
		{
			return CommandGetCompanyIds.Execute(id);
		}

		public static ProjectInfo GetProjectInfo(Guid id)
		{
			return CommandGetProjectInfo.Execute(id);
		}

		public static async Task<ProjectInfo> GetProjectInfoAsync(Guid id)
		{
			return await CommandGetProjectInfo.ExecuteAsync(id);
		}

		public static ProjectStats GetStats(Guid id)
		{
			return CommandGetProjectStats.Execute(id);
		}

		public static async Task<ProjectStats> GetStatsAsync(Guid id)
		{
			return await CommandGetProjectStats.ExecuteAsync(id);
		}

		public static string[] GetTags()
		{
			return CommandGetTags.Execute();
		}

		public static async Task<string[]> GetTagsAsync()
		{
			return await CommandGetTags.ExecuteAsync();
		}

		#region CommandGetDrawingCount

		/// <summary>
		/// Marked serializable so the data portal can move it and its Result between sides. The
		/// public parameterless constructor is kept for the portal, while callers go through
		/// Execute.
		/// </summary>
		[Serializable]
		private class CommandGetDrawingCount : CslaCommandBase<CommandGetDrawingCount>
		{
			public static int Execute(Guid id)
			{
				CommandGetDrawingCount command = new CommandGetDrawingCount(id);
				command = DataPortal.Execute(command);
				return command.Result;
			}

			#region Business Methods

			public Guid Id { get; private set; }

			public int Result { get; private set; }

			private void Create(Guid id)
			{
				Id = id;
			}

			private CommandGetDrawingCount(Guid id)
			{
				Create(id);
			}

			public CommandGetDrawingCount()
			{
			}
			#endregion // Business Methods

			#region Data Access

			/// <summary>
			/// Each command opens and disposes its own context instead of using the shared manager.
			/// </summary>
			protected override void DataPortal_Execute()
			{
				using (C.EfDbContext ctx = new C.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Counts drawings across all jobs of the project.
					Result = ctx.DrawingBases.Count(d => d.JobBase.ProjectId == Id);
				}
			}
			#endregion // Data Access
		}
		#endregion // CommandGetDrawingCount

		#region CommandExists

		/// <summary>
		/// Tests only for the project's own row, so an id that has just a base row reports false.
		/// </summary>
		[Serializable]
		private class CommandExists : CslaCommandBase<CommandExists>
		{
			public static bool Execute(Guid id)
			{
				CommandExists command = new CommandExists(id);
				command = DataPortal.Execute(command);
				return command.Result;
			}

			public static async Task<bool> ExecuteAsync(Guid id)
			{
				CommandExists command = new CommandExists(id);
				command = await DataPortal.ExecuteAsync(command);
				return command.Result;
			}

			#region Business Methods

			public Guid Id { get; private set; }

			public bool Result { get; private set; }

			private void Create(Guid id)
			{
				Id = id;
			}

			private CommandExists(Guid id)
			{
				Create(id);
			}

			public CommandExists()
			{
			}
			#endregion // Business Methods

			#region Data Access

			protected override void DataPortal_Execute()
			{
				using (C.EfDbContext ctx = new C.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Any stops at the first match and needs no row data.
					Result = ctx.Projects.Where(p => p.Id == Id).Any();
				}
			}
			#endregion // Data Access
		}
		#endregion // CommandExists

		#region CommandGetNumber

		[Serializable]
		private class CommandGetNumber : CslaCommandBase<CommandGetNumber>
		{
			public static string Execute(Guid id)
			{
				CommandGetNumber command = new CommandGetNumber(id);
				command = DataPortal.Execute(command);
				return command.Result;
			}

			public static async Task<string> ExecuteAsync(Guid id)
			{
				CommandGetNumber command = new CommandGetNumber(id);
				command = await DataPortal.ExecuteAsync(command);
				return command.Result;
			}

			#region Business Methods

			public Guid Id { get; private set; }

			public string Result { get; private set; }

			private void Create(Guid id)
			{
				Id = id;
			}

			private CommandGetNumber(Guid id)
			{
				Create(id);
			}

			public CommandGetNumber()
			{
			}
			#endregion // Business Methods

			#region Data Access

			protected override void DataPortal_Execute()
			{
				// Reads the number from the base row, so a project without its own row still
				// returns one.
				using (C.EfDbContext ctx = new C.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Single throws when no project has this id, unlike Exists.
					Result = ctx.ProjectBases.Where(p => p.Id == Id).Select(p => p.Number).Single();
				}
			}
			#endregion // Data Access
		}
		#endregion // CommandGetNumber

		#region CommandGetAlternativeNumber

		[Serializable]
		private class CommandGetAlternativeNumber : CslaCommandBase<CommandGetAlternativeNumber>
		{
			public static string Execute(Guid id)
			{
				CommandGetAlternativeNumber command = new CommandGetAlternativeNumber(id);
				command = DataPortal.Execute(command);
				return command.Result;
			}

			public static async Task<string> ExecuteAsync(Guid id)
			{
				CommandGetAlternativeNumber command = new CommandGetAlternativeNumber(id);
				command = await DataPortal.ExecuteAsync(command);
				return command.Result;
			}

			#region Business Methods

			public Guid Id { get; private set; }

			public string Result { get; private set; }

			private void Create(Guid id)
			{
				Id = id;
			}

			private CommandGetAlternativeNumber(Guid id)
			{
				Create(id);
			}

			public CommandGetAlternativeNumber()
			{
			}
			#endregion // Business Methods

			#region Data Access

			protected override void DataPortal_Execute()
			{
				using (C.EfDbContext ctx = new C.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// The alternative number lives on the project row, so Single throws when only
					// the base row exists.
					Result = ctx.Projects.Where(p => p.Id == Id).Select(p => p.AlternativeNumber).Single();
				}
			}
			#endregion // Data Access
		}
		#endregion // CommandGetAlternativeNumber

		#region CommandGetProjectFoldersDto

		[Serializable]
		private class CommandGetProjectFoldersDto : CslaCommandBase<CommandGetProjectFoldersDto>
		{
			public static ProjectFoldersDto Execute(Guid id)
			{
				CommandGetProjectFoldersDto command = new CommandGetProjectFoldersDto(id);
				command = DataPortal.Execute(command);
				return command.Result;
			}

			public static async Task<ProjectFoldersDto> ExecuteAsync(Guid id)
			{
				CommandGetProjectFoldersDto command = new CommandGetProjectFoldersDto(id);
				command = await DataPortal.ExecuteAsync(command);
				return command.Result;
			}

			#region Business Methods

			public Guid Id { get; private set; }

			public ProjectFoldersDto Result { get; private set; }

			private void Create(Guid id)
			{
				Id = id;
			}

			private CommandGetProjectFoldersDto(Guid id)
			{
				Create(id);
			}

			public CommandGetProjectFoldersDto()
			{
			}
			#endregion // Business Methods

			#region Data Access

			/// <summary>
			/// A left join from the base row to the project row. Single throws only when the base
			/// row is missing.
			/// </summary>
			protected override void DataPortal_Execute()
			{
				using (C.EfDbContext ctx = new C.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// A project without its own row has no server folder or job drive.
					Result = (from b in ctx.ProjectBases
							  where b.Id == Id
							  join p in ctx.Projects on b.Id equals p.Id into ps
							  from p in ps.DefaultIfEmpty()
							  select new ProjectFoldersDto
							  {
								  // For example, a base row with no project row yields
								  // ServerFolderType Absolute with an empty ServerFolder and
								  // JobDriveLetter, while the project folder values still come
								  // from the base row.
								  Id = b.Id,
								  ProjectFolderType = (FolderTypeAF)b.FolderType,
								  ProjectFolder = b.Folder,
								  JobsFolder = b.JobsFolder,
								  ServerFolderType = p == null ? FolderTypeAF.Absolute : (FolderTypeAF)p.ServerFolderType,
								  ServerFolder = p == null ? string.Empty : p.ServerFolder,
								  JobDriveLetter = p == null ? string.Empty : p.JobDriveLetter
							  }).Single();
				}
			}
			#endregion // Data Access
		}
		#endregion // CommandGetProjectFoldersDto

		#region CommandGetOutIssueEmailType

		[Serializable]
		private class CommandGetOutIssueEmailType : CslaCommandBase<CommandGetOutIssueEmailType>
		{
			public static OutIssueEmailType Execute(Guid id)
			{
				CommandGetOutIssueEmailType command = new CommandGetOutIssueEmailType(id);
				command = DataPortal.Execute(command);
				return command.Result;
			}

			public static async Task<OutIssueEmailType> ExecuteAsync(Guid id)
			{
				CommandGetOutIssueEmailType command = new CommandGetOutIssueEmailType(id);
				command = await DataPortal.ExecuteAsync(command);
				return command.Result;
			}

			#region Business Methods

			public Guid Id { get; private set; }

			public OutIssueEmailType Result { get; private set; }

			private void Create(Guid id)
			{
				Id = id;
			}

			private CommandGetOutIssueEmailType(Guid id)
			{
				Create(id);
			}

			public CommandGetOutIssueEmailType()
			{
			}
			#endregion // Business Methods

			#region Data Access

			protected override void DataPortal_Execute()
			{
				using (C.EfDbContext ctx = new C.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// The stored byte is cast to the enum inside the query, and Single throws when
					// the project row is missing.
					Result = ctx.Projects.Where(p => p.Id == Id).Select(p => (OutIssueEmailType)p.OutIssueEmailType).Single();
				}
			}
			#endregion // Data Access
		}
		#endregion // CommandGetOutIssueEmailType

		#region CommandGetCompanyIds

		[Serializable]
		private class CommandGetCompanyIds : CslaCommandBase<CommandGetCompanyIds>
		{
			public static Guid[] Execute(Guid id)
			{
				CommandGetCompanyIds command = new CommandGetCompanyIds(id);
				command = DataPortal.Execute(command);
				return command.Result;
			}

			public static async Task<Guid[]> ExecuteAsync(Guid id)
			{
				CommandGetCompanyIds command = new CommandGetCompanyIds(id);
				command = await DataPortal.ExecuteAsync(command);
				return command.Result;
			}

			#region Business Methods

			public Guid Id { get; private set; }

			public Guid[] Result { get; private set; }

			private void Create(Guid id)
			{
				Id = id;
			}

			private CommandGetCompanyIds(Guid id)
			{
				Create(id);
			}

			public CommandGetCompanyIds()
			{
			}
			#endregion // Business Methods

			#region Data Access

			protected override void DataPortal_Execute()
			{
				using (C.EfDbContext ctx = new C.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Null when the project has no main company or no row; related companies are
					// still added after it.
					Guid? companyId = ctx.Projects.Where(p => p.Id == Id).Select(p => p.CompanyId).FirstOrDefault();
					// This query is not run yet. AddRange runs it below, while the context is
					// still open.
					var relatedCompanyIds = ctx.RelatedCompanies.Where(r => r.ProjectId == Id).Select(r => r.CompanyId);

					var companyIds = new List<Guid>();
					// For example, main company A and related companies B and C give [A, B, C],
					// with the main company always first. Without a main company the array holds
					// only the related ids, possibly none.
					if (companyId.HasValue) companyIds.Add(companyId.Value);
					companyIds.AddRange(relatedCompanyIds);

					Result = companyIds.ToArray();
				}
			}
			#endregion // Data Access
		}
		#endregion // CommandGetCompanyIds

		#region CommandGetProjectInfo

		[Serializable]
		private class CommandGetProjectInfo : CslaCommandBase<CommandGetProjectInfo>
		{
			public static ProjectInfo Execute(Guid id)
			{
				CommandGetProjectInfo command = new CommandGetProjectInfo(id);
				command = DataPortal.Execute(command);
				return command.Result;
			}

			public static async Task<ProjectInfo> ExecuteAsync(Guid id)
			{
				CommandGetProjectInfo command = new CommandGetProjectInfo(id);
				command = await DataPortal.ExecuteAsync(command);
				return command.Result;
			}

			#region Business Methods

			public Guid Id { get; private set; }

			public ProjectInfo Result { get; private set; }

			private void Create(Guid id)
			{
				Id = id;
			}

			private CommandGetProjectInfo(Guid id)
			{
				Create(id);
			}

			public CommandGetProjectInfo()
			{
			}
			#endregion // Business Methods

			#region Data Access

			protected override void DataPortal_Execute()
			{
				using (C.EfDbContext ctx = new C.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Single throws when no project has this id.
					ProjectInfoDto dto = ProjectInfoDto.Load(ctx, ctx.ProjectBases.Where(p => p.Id == Id)).Single();
					// A nested data portal fetch builds the ProjectInfo from the loaded dto.
					Result = DataPortal.Fetch<ProjectInfo>(dto);
				}
			}
			#endregion // Data Access
		}
		#endregion // CommandGetProjectInfo

		#region CommandGetProjectStats

		[Serializable]
		private class CommandGetProjectStats : CslaCommandBase<CommandGetProjectStats>
		{
			public static ProjectStats Execute(Guid id)
			{
				CommandGetProjectStats command = new CommandGetProjectStats(id);
				command = DataPortal.Execute(command);
				return command.Result;
			}

			public static async Task<ProjectStats> ExecuteAsync(Guid id)
			{
				CommandGetProjectStats command = new CommandGetProjectStats(id);
				command = await DataPortal.ExecuteAsync(command);
				return command.Result;
			}

			#region Business Methods

			public Guid Id { get; private set; }

			public ProjectStats Result { get; private set; }

			private void Create(Guid id)
			{
				Id = id;
			}

			private CommandGetProjectStats(Guid id)
			{
				Create(id);
			}

			public CommandGetProjectStats()
			{
			}
			#endregion // Business Methods

			#region Data Access

			protected override void DataPortal_Execute()
			{
				// Result is created before the context opens, and six separate count queries fill
				// it.
				Result = new ProjectStats();
				using (C.EfDbContext ctx = new C.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Each count reaches the project through its parent record: the document
					// collection, job, email box, or a direct ProjectId.
					Result.DocumentCount = ctx.Documents.Count(d => d.DocumentCollection.ProjectId == Id);
					Result.DrawingCount = ctx.DrawingBases.Count(d => d.JobBase.ProjectId == Id);
					Result.EmailCount = ctx.Emails.Count(e => e.EmailBox.ProjectId == Id);
					Result.GenericObjectCount = ctx.ProjectGenericObjects.Count(g => g.ProjectId == Id);
					Result.ModelCount = ctx.ModelBases.Count(m => m.JobBase.ProjectId == Id);
					Result.OutIssueCount = ctx.OutIssues.Count(o => o.ProjectId == Id);
				}
			}
			#endregion // Data Access
		}
		#endregion // CommandGetProjectStats

		#region CommandGetTags

		/// <summary>
		/// Takes no id and reads tags across all projects and documents, so the default constructor
		/// is the only one it needs.
		/// </summary>
		[Serializable]
		private class CommandGetTags : CslaCommandBase<CommandGetTags>
		{
			public static string[] Execute()
			{
				CommandGetTags command = new CommandGetTags();
				command = DataPortal.Execute(command);
				return command.Result;
			}

			public static async Task<string[]> ExecuteAsync()
			{
				CommandGetTags command = new CommandGetTags();
				command = await DataPortal.ExecuteAsync(command);
				return command.Result;
			}

			#region Business Methods

			public string[] Result { get; private set; }
			#endregion // Business Methods

			#region Data Access

			protected override void DataPortal_Execute()
			{
				using (C.EfDbContext ctx = new C.EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Document tags are filtered on a fixed type code and made distinct; the
					// helper does the final ordering.
					IQueryable<string> documentTags = (from s in ctx.CommonStrings
							where s.Type == 1100
							orderby s.Value
							select s.Value)
						.Distinct();

					// Each note's Tags value is passed whole. Null and empty values are dropped
					// here, and the helper gets both sources together.
					IQueryable<string> projectTags = (from m in ctx.ProjectNotes
							where m.Tags != null && m.Tags != string.Empty
							select m.Tags)
						.Distinct();

					// Tags come from document tag strings and from project notes, merged and
					// sorted by the helper.
					Result = TagsHelper.GetSortedTags(true, new IEnumerable<string>[] { documentTags, projectTags });
				}
			}
			#endregion // Data Access
		}
		#endregion // CommandGetTags

		#endregion // Commands
	}
}
