/*
 * Fetch half of EmailBoxList. DataPortal_Fetch opens one EF context and picks box ids with GetIds.
 * It then reads those boxes and their grants, part by part, through the static Fetch. It passes
 * the results as arrays, with RequireCanCreateAuthorisation, to the instance Fetch overload that
 * fills the list. When LoadTaxonomy is requested, it merges the categories used by each box's
 * e-mails into that box's taxonomy. The order matters: LoadTaxonomy enumerates this list, so it
 * only has something to work on after the list has been filled, and it must run while the context
 * is still open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Dravidor.Cooperative.Business;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The reads of EmailBoxList: the boxes (with their owner's folders and the number of e-mails
    /// in them) and the grants on them, then filtered by RecordAuthorisationsDictionary.
    /// </summary>
    public partial class EmailBoxList
    {
        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;

            using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                Guid[] ids = GetIds(context, criteria);
                Fetch(context, ids, criteria.LoadTaxonomy, out var dtos, out var auths);
                // The DTOs and grants are handed over as arrays along with the create-permission
                // flag; this overload decides what ends up in the list.
                Fetch(dtos.ToArray(), auths.ToArray(), criteria.RequireCanCreateAuthorisation);

                // Runs inside the using block so it can query through the same context, and runs
                // after the list is built because it reads the boxes now in it.
                if (criteria.LoadTaxonomy)
                    LoadTaxonomy(context);
            }

            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The boxes the criteria select: by owner group (and owner), or, for an e-mail's from and
        /// to addresses, the boxes of the companies and contacts that own one of those addresses.
        /// </summary>
        private static Guid[] GetIds(EfDbContext ctx, Criteria criteria)
        {
            var boxes = ctx.EmailBoxes.AsQueryable();
            // An unspecified group switches from selection by owner to selection by the addresses
            // of an e-mail.
            if (criteria.Group == OwnerGroup.Unspecified)
            {
                var addresses = new List<string>(criteria.ToAddresses ?? new string[0]);
                if (!string.IsNullOrEmpty(criteria.FromAddress)) addresses.Add(criteria.FromAddress);
                var emails = addresses.Where(a => !string.IsNullOrWhiteSpace(a)).Select(a => a.Trim().ToLowerInvariant()).Distinct().ToArray();
                var companyIds = ctx.CompanyEmailAddresses.Where(a => emails.Contains(a.EmailAddress.Email.ToLower())).Select(a => a.CompanyId).Distinct().ToArray();
                var contactIds = ctx.ContactEmailAddresses.Where(a => emails.Contains(a.EmailAddress.Email.ToLower())).Select(a => a.ContactId).Distinct().ToArray();
                // A box is selected when its company owns one of the addresses or its contact
                // does. With no usable address, both id arrays are empty and no box is returned.
                return boxes.Where(b => (b.CompanyId != null && companyIds.Contains(b.CompanyId.Value)) || (b.ContactId != null && contactIds.Contains(b.ContactId.Value)))
                    .Select(b => b.Id).ToArray();
            }

            // Group is a set of flags, so groups can be combined, and a box is kept when the
            // condition of any enabled group holds.
            bool general = (criteria.Group & OwnerGroup.General) != 0;
            bool project = (criteria.Group & OwnerGroup.Project) != 0;
            bool company = (criteria.Group & OwnerGroup.Company) != 0;
            bool contact = (criteria.Group & OwnerGroup.Contact) != 0;
            Guid ownerId = criteria.OwnerId;
            // Guid.Empty means any owner within the chosen groups. For example, Project|Company
            // with an empty OwnerId returns every project and company box. General boxes have no
            // owner id, so OwnerId never narrows them.
            bool anyOwner = ownerId == Guid.Empty;
            return boxes.Where(b =>
                    (general && b.ProjectId == null && b.CompanyId == null && b.ContactId == null) ||
                    (project && b.ProjectId != null && (anyOwner || b.ProjectId == ownerId)) ||
                    (company && b.CompanyId != null && (anyOwner || b.CompanyId == ownerId)) ||
                    (contact && b.ContactId != null && (anyOwner || b.ContactId == ownerId)))
                .Select(b => b.Id).ToArray();
        }

        /// <summary>
        /// The rows of the given boxes and the grants on them. loadTaxonomy is applied by the
        /// caller after the list is built (LoadTaxonomy), so it only shapes nothing here.
        /// </summary>
        private static void Fetch(EfDbContext ctx, Guid[] ids, bool loadTaxonomy,
            out List<EmailBoxInfoDto> dtos, out List<RecordAuthorisation> auths)
        {
            dtos = new List<EmailBoxInfoDto>();
            auths = new List<RecordAuthorisation>();
            // Null or empty ids leave both out lists empty and skip the database entirely.
            if (ids == null || ids.Length == 0)
                return;

            // Each part from GuidArraySplitter gets its own box query and grant query, so every
            // Contains list holds one part's ids.
            foreach (var part in GuidArraySplitter.SplitIfGT2000(ids))
            {
                var rows = ctx.EmailBoxes.Where(b => part.Contains(b.Id)).Select(b => new
                {
                    b.Id, b.Name, b.Taxonomy, b.Owner, b.FolderType, b.Folder,
                    b.ProjectId, b.CompanyId, b.ContactId,
                    NumberOfEmails = b.Emails.Count(),
                    ProjectNumber = b.Project.ProjectBase.Number,
                    ProjectName = b.Project.ProjectBase.Name,
                    ProjectInternalName = b.Project.ProjectBase.InternalName,
                    IsProjectArchived = b.Project != null && b.Project.ProjectBase.IsArchived,
                    MapProjectDrive = b.Project != null && b.Project.MapProjectDrive,
                    ProjectDriveLetter = b.Project.ProjectDriveLetter,
                    ProjectFolderType = (byte?)b.Project.ProjectBase.FolderType,
                    ProjectFolder = b.Project.ProjectBase.Folder,
                    CompanyName = b.Company.Name,
                    CompanyFolderType = (byte?)b.Company.FolderType,
                    CompanyFolder = b.Company.Folder,
                    ContactSurname = b.Contact.Surname,
                    ContactFirstName = b.Contact.FirstName,
                    ContactFolderType = (byte?)b.Contact.FolderType,
                    ContactFolder = b.Contact.Folder,
                }).ToArray();

                foreach (var r in rows)
                {
                    dtos.Add(new EmailBoxInfoDto
                    {
                        Id = r.Id,
                        Name = r.Name ?? string.Empty,
                        Taxonomy = r.Taxonomy ?? string.Empty,
                        NumberOfEmails = r.NumberOfEmails,
                        ProjectId = r.ProjectId,
                        CompanyId = r.CompanyId,
                        ContactId = r.ContactId,
                        ProjectNumber = r.ProjectNumber ?? string.Empty,
                        ProjectName = r.ProjectName ?? string.Empty,
                        ProjectInternalName = r.ProjectInternalName ?? string.Empty,
                        IsProjectArchived = r.IsProjectArchived,
                        CompanyName = r.CompanyName ?? string.Empty,
                        ContactSurname = r.ContactSurname ?? string.Empty,
                        ContactFirstName = r.ContactFirstName ?? string.Empty,
                        GeneralOwner = r.Owner ?? string.Empty,
                        MapProjectDrive = r.MapProjectDrive,
                        ProjectDriveLetter = r.ProjectDriveLetter ?? string.Empty,
                        ProjectFolderType = (FolderTypeAF)(r.ProjectFolderType ?? 0),
                        ProjectFolder = r.ProjectFolder ?? string.Empty,
                        CompanyFolderType = (FolderTypeAF)(r.CompanyFolderType ?? 0),
                        CompanyFolder = r.CompanyFolder ?? string.Empty,
                        ContactFolderType = (FolderTypeAF)(r.ContactFolderType ?? 0),
                        ContactFolder = r.ContactFolder ?? string.Empty,
                        ThisFolderType = (FolderTypeARF)r.FolderType,
                        ThisFolder = r.Folder ?? string.Empty,
                    });
                }

                // Grants are read for the same part of ids, and each becomes a RecordAuthorisation
                // keyed by box id, with the role and view, create and delete flags taken from the
                // linked Authorisation.
                auths.AddRange(ctx.EmailBoxAuthorisations.Where(a => part.Contains(a.EmailBoxId)).Select(a => new RecordAuthorisation
                {
                    RecordId = a.EmailBoxId,
                    RoleId = a.Authorisation.RoleId,
                    CanView = a.Authorisation.CanView,
                    CanCreate = a.Authorisation.CanCreate,
                    CanDelete = a.Authorisation.CanDelete,
                }).ToArray());
            }
        }

        /// <summary>
        /// Adds the categories the boxes' e-mails use to each box's taxonomy.
        /// </summary>
        private void LoadTaxonomy(EfDbContext ctx)
        {
            // Only the boxes now in the list are queried, so categories are read only for boxes
            // that passed the authorisation filtering.
            var ids = this.Select(i => i.Id).ToArray();
            var categories = new List<EmailBoxCategory>();
            foreach (var part in GuidArraySplitter.SplitIfGT2000(ids))
                categories.AddRange(ctx.Emails.Where(e => part.Contains(e.EmailBoxId) && e.Category != null && e.Category != string.Empty)
                    .Select(e => new EmailBoxCategory { EmailBoxId = e.EmailBoxId, Category = e.Category }).Distinct().ToArray());
            var byBox = categories.GroupBy(c => c.EmailBoxId).ToDictionary(g => g.Key, g => g.Select(c => c.Category).ToArray());
            // The read-only flag is lifted around the merge loop and set again once every box has
            // been processed.
            IsReadOnly = false;
            foreach (var info in this)
            {
                // Boxes whose e-mails use no category keep their taxonomy unchanged.
                if (byBox.TryGetValue(info.Id, out var list))
                    info.MergeTaxonomy(list);
            }
            IsReadOnly = true;
        }
    }
}
