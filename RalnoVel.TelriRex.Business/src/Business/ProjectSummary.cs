/*
 * Holds a read-only snapshot of a project: its number, names, folder, drive mapping, company,
 * tags, notes, archive flag and excluded contacts. GetProjectSummaryAsync passes the id to a
 * private command that the CSLA data portal runs. That command reads the project with left joins
 * to its detail and note rows, groups the excluded contacts by company, and builds the summary
 * through the internal constructor. A second, public constructor copies the same values from an
 * already loaded Project instead, without excluded contacts. All properties have private setters,
 * so only the constructors set up a summary.
 */
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System;
using System.Collections.Generic;
using System.Linq;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ProjectSummary : IProjectDriveInfo, IProjectInfo, IHasId
    {
        public Guid Id { get; private set; }
        public string Number { get; private set; }
        public string Name { get; private set; }
        public string InternalName { get; private set; }
        public FolderTypeAF FolderType { get; private set; }
        public string Folder { get; private set; }
        public string FolderPath { get; private set; }

        public bool MapProjectDrive { get; private set; }
        public string ProjectDriveLetter { get; private set; }
        public string ProjectDrive { get; private set; }

        public Guid CompanyId { get; private set; }
        public string CompanyName { get; private set; }
        public TagsValueItem Tags { get; private set; }
        public string Notes { get; private set; }
        public bool IsArchived { get; private set; }
        public CompanyContactIds ExcludedContacts { get; private set; }

        public string NumberAndName
        {
            get { return ProjectBase.GetNumberAndName(retracted: false, number: Number, name: Name, internalName: InternalName); }
        }
        /// <summary>
        /// Falls back to Name when InternalName is null or empty; for example, InternalName "" and
        /// Name "Site A" give "Site A".
        /// </summary>
        public string NameOrInternalName { get { return !string.IsNullOrEmpty(InternalName) ? InternalName : Name; } }

        /// <summary>
        /// Looks up the contacts excluded for one company. When ExcludedContacts is null or has no
        /// entry for companyId, a new empty list is returned, so callers never receive null.
        /// </summary>
        public List<Guid> GetExcludedContactIds(Guid companyId)
        {
            List<Guid> excludedContactIds = null;
            if (ExcludedContacts != null)
                ExcludedContacts.TryGetValue(companyId, out excludedContactIds);

            if (excludedContactIds == null)
                excludedContactIds = new();

            return excludedContactIds;
        }

        public override string ToString()
        {
            return NumberAndName;
        }

        #region Constructors

        /// <summary>
        /// Used by CommandGetProjectSummary, which has already replaced missing strings with empty
        /// ones. FolderPath and ProjectDrive are not passed in but computed here, from folderType
        /// and folder and from mapProjectDrive and projectDriveLetter.
        /// </summary>
        internal ProjectSummary(
            Guid id, string number, string name, string internalName, 
            FolderTypeAF folderType, string folder, 
            bool mapProjectDrive, string projectDriveLetter, 
            Guid? companyId, string companyName, 
            string tags, string notes,
            bool isArchived, CompanyContactIds excludedContacts)
        {
            Id = id;
            Number = number;
            Name = name;
            InternalName = internalName;
            FolderType = folderType;
            Folder = folder;
            FolderPath = folderType.GetPath(folder);
            MapProjectDrive = mapProjectDrive;
            ProjectDriveLetter = projectDriveLetter;
            ProjectDrive = PathHelper.FormatMappedDrive(mapProjectDrive, projectDriveLetter);
            CompanyId = companyId.ToValue();
            CompanyName = companyName;
            Tags = tags;
            Notes = notes;
            IsArchived = isArchived;
            ExcludedContacts = excludedContacts;
        }

        /// <summary>
        /// Copies a loaded Project, taking the folder from its Folder object and the tags and notes
        /// from TagsNotes. ExcludedContacts is not set here and stays null, which
        /// GetExcludedContactIds treats as no exclusions for any company.
        /// </summary>
        public ProjectSummary(Project project, string companyName)
        {
            Id = project.Id;
            Number = project.Number;
            Name = project.Name;
            InternalName = project.InternalName;
            FolderType = project.FolderType;
            Folder = project.Folder.SiteFolderNameSLASHFolder;
            FolderPath = project.FolderPath;
            MapProjectDrive = project.MapProjectDrive;
            ProjectDriveLetter = project.ProjectDriveLetter;
            ProjectDrive = project.ProjectDrive;
            CompanyId = project.CompanyId;
            CompanyName = companyName;
            Tags = project.TagsNotes.Tags;
            Notes = project.TagsNotes.Notes;
            IsArchived = project.IsArchived;
        }

        #endregion

        #region GetProjectSummary

        /// <summary>
        /// Runs the fetch command through the data portal and returns its Result; an unknown id
        /// makes the command fail rather than return null.
        /// </summary>
        public static async Task<ProjectSummary> GetProjectSummaryAsync(Guid id)
        {
            return await CommandGetProjectSummary.ExecuteAsync(id);
        }

        /// <summary>
        /// Carries the id to the data portal and the built summary back. The portal returns the
        /// command object, which is why Execute and ExecuteAsync reassign cmd before reading
        /// Result.
        /// </summary>
        [Serializable]
        private class CommandGetProjectSummary : CslaCommandBase<CommandGetProjectSummary>
        {
            #region Execute

            public static ProjectSummary Execute(Guid id)
            {
                var cmd = new CommandGetProjectSummary(id);
                cmd = DataPortal.Execute<CommandGetProjectSummary>(cmd);
                return cmd.Result;
            }

            public static async Task<ProjectSummary> ExecuteAsync(Guid id)
            {
                var cmd = new CommandGetProjectSummary(id);
                cmd = await DataPortal.ExecuteAsync<CommandGetProjectSummary>(cmd);
                return cmd.Result;
            }

            #endregion

            #region Properties

            public Guid Id { get; private set; }

            #endregion

            #region Result

            public ProjectSummary Result { get; private set; }

            #endregion

            #region Create

            private void Create(Guid id)
            {
                Id = id;
            }

            #endregion

            #region Constructors

            private CommandGetProjectSummary(Guid id)
            {
                Create(id);
            }

            /// <summary>
            /// The data portal needs this public parameterless constructor to recreate the command.
            /// </summary>
            public CommandGetProjectSummary()
            {
            }

            #endregion

            #region Data Access

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Single throws when no project has this id; a project without its own row has
                    // no drive, company or note.
                    var r = (from b in ctx.ProjectBases
                             where b.Id == Id
                             join p in ctx.Projects on b.Id equals p.Id into ps
                             from p in ps.DefaultIfEmpty()
                             join n in ctx.ProjectNotes on b.Id equals n.Id into ns
                             from n in ns.DefaultIfEmpty()
                             select new
                             {
                                 // MapProjectDrive is cast to bool? so that a missing Projects row
                                 // yields null instead of failing to materialise; the constructor
                                 // call below turns that null into false.
                                 b.Id, b.Number, b.Name, b.InternalName, b.FolderType, b.Folder, b.IsArchived,
                                 MapProjectDrive = (bool?)p.MapProjectDrive,
                                 p.ProjectDriveLetter,
                                 p.CompanyId,
                                 CompanyName = p.Company.Name,
                                 n.Tags,
                                 n.Notes
                             }).Single();

                    // Groups the excluded-contact rows by company: rows (A, x), (A, y), (B, z)
                    // give A → [x, y] and B → [z]. ToArray runs the query once before the grouping
                    // starts.
                    var excludedContacts = new CompanyContactIds();
                    foreach (var x in ctx.ProjectExcludedContacts.Where(x => x.ProjectId == Id).Select(x => new { x.CompanyId, x.ContactId }).ToArray())
                    {
                        // When a company is first seen, the new list is both stored and assigned
                        // to contactIds, so the Add below goes into the stored list.
                        if (!excludedContacts.TryGetValue(x.CompanyId, out var contactIds))
                            excludedContacts.Add(x.CompanyId, contactIds = new List<Guid>());
                        contactIds.Add(x.ContactId);
                    }

                    // Values that the left joins can leave null become empty strings, and a
                    // missing drive flag becomes false.
                    Result = new ProjectSummary(r.Id, r.Number, r.Name, r.InternalName,
                        (FolderTypeAF)r.FolderType, r.Folder,
                        r.MapProjectDrive ?? false, r.ProjectDriveLetter ?? string.Empty,
                        r.CompanyId, r.CompanyName ?? string.Empty,
                        r.Tags ?? string.Empty, r.Notes ?? string.Empty,
                        r.IsArchived, excludedContacts);
                }
            }

            #endregion
        }

        #endregion
    }
}
