using Microsoft.EntityFrameworkCore;

namespace RalnoVel.TelriRex.DalEf
{
    public class EfDbContext : Dravidor.Cooperative.DalEf.EfDbContext
    {
        #region "New Constructors"

        /// <summary>
        /// New Constructor.
        /// </summary>        
        public EfDbContext(Microsoft.EntityFrameworkCore.DbContextOptions options) : base(options)
        {
        }

        /// <summary>
        /// New Constructor.
        /// </summary>        
        public EfDbContext(string connectionString) : base(connectionString)
        {
        }
        #endregion "New Constructors"

        protected override void OnConfiguring(Microsoft.EntityFrameworkCore.DbContextOptionsBuilder optionsBuilder)
        {
            base.OnConfiguring(optionsBuilder);
        }

        protected override void OnModelCreating(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // set multiple primary keys
            modelBuilder.Entity<CompanyAddress>().HasKey(x => new { x.CompanyId, x.AddressId });
            modelBuilder.Entity<CompanyContact>().HasKey(x => new { x.CompanyId, x.ContactId });
            modelBuilder.Entity<CompanyEmailAddress>().HasKey(x => new { x.CompanyId, x.EmailAddressId });
            modelBuilder.Entity<CompanyPhoneNumber>().HasKey(x => new { x.CompanyId, x.PhoneNumberId });
            modelBuilder.Entity<ContactEmailAddress>().HasKey(x => new { x.ContactId, x.EmailAddressId });
            modelBuilder.Entity<ContactPhoneNumber>().HasKey(x => new { x.ContactId, x.PhoneNumberId });
            modelBuilder.Entity<DocumentClassProperty>().HasKey(x => new { x.DocumentClassId, x.Type });
            modelBuilder.Entity<DocumentCollectionAuthorisation>().HasKey(x => new { x.DocumentCollectionId, x.AuthorisationId });
            modelBuilder.Entity<DocumentCollectionTypeClass>().HasKey(x => new { x.DocumentCollectionTypeId, x.DocumentClassId });
            modelBuilder.Entity<DocumentCollectionTypeProperty>().HasKey(x => new { x.DocumentCollectionTypeId, x.Type });
            modelBuilder.Entity<DrawingGroupItem>().HasKey(x => new { x.DrawingGroupId, x.DrawingId });
            modelBuilder.Entity<EmailBoxAuthorisation>().HasKey(x => new { x.EmailBoxId, x.AuthorisationId });
            modelBuilder.Entity<InTransmittalDocumentRevision>().HasKey(x => new { x.InTransmittalId, x.DocumentRevisionId });
            modelBuilder.Entity<MaterialScheduleItem>().HasKey(x => new { x.MaterialScheduleId, x.Line });
            modelBuilder.Entity<OperatorRole>().HasKey(x => new { x.OperatorId, x.RoleId });
            modelBuilder.Entity<OutTransmittalReceipt>().HasKey(x => new { x.OutTransmittalId, x.OutIssueRecipientId });
            modelBuilder.Entity<ProjectAuthorisation>().HasKey(x => new { x.ProjectId, x.AuthorisationId });
            modelBuilder.Entity<ProjectExcludedContact>().HasKey(x => new { x.ProjectId, x.CompanyId, x.ContactId });
            modelBuilder.Entity<ProjectSite>().HasKey(x => new { x.ProjectId, x.SiteConfigurationId });
            modelBuilder.Entity<RelatedCompany>().HasKey(x => new { x.ProjectId, x.CompanyId });

            // reference key(s) on an entity not type
            modelBuilder.Entity<OutIssueRecipientCompanyAddress>().HasOne(x => x.CompanyAddress)
                .WithMany().HasForeignKey(x => new { x.CompanyId, x.AddressId });
            modelBuilder.Entity<OutIssueRecipientEmail>().HasOne(x => x.CompanyEmailAddress)
                .WithMany().HasForeignKey(x => new { x.CompanyId, x.CompanyEmailAddressId });
            modelBuilder.Entity<OutIssueRecipientEmail>().HasOne(x => x.ContactEmailAddress)
                .WithMany().HasForeignKey(x => new { x.ContactId, x.ContactEmailAddressId });

            // view for stored procedure return value
            modelBuilder.Entity<Dravidor.Data.Ef.ReturnValue<System.String>>(b =>
            {
                b.HasNoKey();
                b.ToView(null);
            });
        }

        #region "DbSet"
        public virtual Microsoft.EntityFrameworkCore.DbSet<Address> Addresses { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Authorisation> Authorisations { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Bolt> Bolts { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Bookmark> Bookmarks { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Border> Borders { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<BorderExtendedDataProperty> BorderExtendedDataProperties { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<BorderIssueLine> BorderIssueLines { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Company> Companies { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<CompanyAddress> CompanyAddresses { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<CompanyContact> CompanyContacts { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<CompanyEmailAddress> CompanyEmailAddresses { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<CompanyNote> CompanyNotes { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<CompanyPhoneNumber> CompanyPhoneNumbers { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Configuration> Configurations { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Contact> Contacts { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<ContactEmailAddress> ContactEmailAddresses { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<ContactNote> ContactNotes { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<ContactPhoneNumber> ContactPhoneNumbers { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Country> Countries { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DefaultScale> DefaultScales { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Document> Documents { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentClass> DocumentClasses { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentClassProperty> DocumentClassProperties { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentCollection> DocumentCollections { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentCollectionAuthorisation> DocumentCollectionAuthorisations { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentCollectionType> DocumentCollectionTypes { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentCollectionTypeClass> DocumentCollectionTypeClasses { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentCollectionTypeProperty> DocumentCollectionTypeProperties { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentDate> DocumentDates { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentNumeric> DocumentNumerics { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentOperator> DocumentOperators { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentPropertyType> DocumentPropertyTypes { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentRelatedFile> DocumentRelatedFiles { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentRevision> DocumentRevisions { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DrawingRevisionRelatedFile> DrawingRevisionRelatedFiles { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentStringAD> DocumentStringADs { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentStringEP> DocumentStringEPs { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentStringRZ> DocumentStringRZs { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DocumentTemplate> DocumentTemplates { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Drawing> Drawings { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DrawingGroup> DrawingGroups { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DrawingGroupItem> DrawingGroupItems { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DrawingRevision> DrawingRevisions { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DrawingTemplate> DrawingTemplates { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DrawingTitle> DrawingTitles { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DrawingType> DrawingTypes { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<DrawingTypeSitePlotSetting> DrawingTypeSitePlotSettings { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<EmailAddress> EmailAddresses { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Email> Emails { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<EmailAttachment> EmailAttachments { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<EmailBox> EmailBoxes { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<EmailBoxAuthorisation> EmailBoxAuthorisations { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<EmailRecipient> EmailRecipients { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<InIssue> InIssues { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<InTransmittal> InTransmittals { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<InTransmittalDocumentRevision> InTransmittalDocumentRevisions { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<InTransmittalItem> InTransmittalItems { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Job> Jobs { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<MaterialSchedule> MaterialSchedules { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<MaterialScheduleItem> MaterialScheduleItems { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Model> Models { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<MyCompany> MyCompanies { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Operator> Operators { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<OperatorRole> OperatorRoles { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<OutIssue> OutIssues { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<OutIssueAdviceTemplate> OutIssueAdviceTemplates { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<OutIssueAdviceTemplateColumn> OutIssueAdviceTemplateColumns { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<OutIssueRecipient> OutIssueRecipients { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<OutIssueRecipientCompanyAddress> OutIssueRecipientCompanyAddresses { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<OutIssueRecipientEmail> OutIssueRecipientEmails { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<OutTransmittal> OutTransmittals { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<OutTransmittalItem> OutTransmittalItems { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<OutTransmittalReceipt> OutTransmittalReceipts { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<PhoneNumber> PhoneNumbers { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<PlotSetting> PlotSettings { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Project> Projects { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<ProjectAuthorisation> ProjectAuthorisations { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<ProjectExcludedContact> ProjectExcludedContacts { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<ProjectExtendedData> ProjectExtendedDatas { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<ProjectNote> ProjectNotes { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<ProjectSite> ProjectSites { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<ProjectTemplate> ProjectTemplates { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<ProjectTemplateDocumentCollection> ProjectTemplateDocumentCollections { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<ProjectTemplateEmailBox> ProjectTemplateEmailBoxes { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<ProjectTemplateJob> ProjectTemplateJobs { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<RelatedCompany> RelatedCompanies { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Role> Roles { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<SiteConfiguration> SiteConfigurations { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<SiteDatum> SiteDatums { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<SitePoint> SitePoints { get; set; }

        public virtual Microsoft.EntityFrameworkCore.DbSet<Taxonomy> Taxonomies { get; set; }

        #endregion "DbSet"


        #region "Stored Procedures Mapping"

        public int AddressDelete(
            System.Guid id
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.AddressDelete @Id",
                new Microsoft.Data.SqlClient.SqlParameter("@Id", id));
        }

        public int BoltDeleteByDrawing(
            System.Guid drawingId
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.BoltDeleteByDrawing @DrawingId",
                new Microsoft.Data.SqlClient.SqlParameter("@DrawingId", drawingId));
        }

        public int CompanyContactDelete(
            System.Guid companyId,
            System.Guid contactId
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.CompanyContactDelete @CompanyId, @ContactId",
                new Microsoft.Data.SqlClient.SqlParameter("@CompanyId", companyId),
                new Microsoft.Data.SqlClient.SqlParameter("@ContactId", contactId));
        }

        public int CompanyDelete(
            System.Guid id
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.CompanyDelete @Id",
                new Microsoft.Data.SqlClient.SqlParameter("@Id", id));
        }

        public int ContactDelete(
            System.Guid id
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.ContactDelete @Id",
                new Microsoft.Data.SqlClient.SqlParameter("@Id", id));
        }

        public int DocumentClassPropertyDelete(
            System.Guid documentClassId,
            System.Byte type
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.DocumentClassPropertyDelete @DocumentClassId, @Type",
                new Microsoft.Data.SqlClient.SqlParameter("@DocumentClassId", documentClassId),
                new Microsoft.Data.SqlClient.SqlParameter("@Type", type));
        }

        public int DocumentCollectionTypePropertyDelete(
            System.Guid documentCollectionTypeId,
            System.Byte type
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.DocumentCollectionTypePropertyDelete @DocumentCollectionTypeId, @Type",
                new Microsoft.Data.SqlClient.SqlParameter("@DocumentCollectionTypeId", documentCollectionTypeId),
                new Microsoft.Data.SqlClient.SqlParameter("@Type", type));
        }

        public int DocumentCollectionTypeClassDelete(
            System.Guid documentCollectionTypeId,
            System.Guid documentClassId
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.DocumentCollectionTypeClassDelete @DocumentCollectionTypeId, @DocumentClassId",
                new Microsoft.Data.SqlClient.SqlParameter("@DocumentCollectionTypeId", documentCollectionTypeId),
                new Microsoft.Data.SqlClient.SqlParameter("@DocumentClassId", documentClassId));
        }

        public int DrawingGroupItemDelete(
            System.Guid drawingGroupId,
            System.Guid drawingId
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.DrawingGroupItemDelete @DrawingGroupId, @DrawingId",
                new Microsoft.Data.SqlClient.SqlParameter("@DrawingGroupId", drawingGroupId),
                new Microsoft.Data.SqlClient.SqlParameter("@DrawingId", drawingId));
        }

        public int EmailAddressDelete(
            System.Guid id
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.EmailAddressDelete @Id",
                new Microsoft.Data.SqlClient.SqlParameter("@Id", id));
        }

        public int InTransmittalDocumentRevisionDelete(
            System.Guid inTransmittalId,
            System.Guid documentRevisionId
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.InTransmittalDocumentRevisionDelete @InTransmittalId, @DocumentRevisionId",
                new Microsoft.Data.SqlClient.SqlParameter("@InTransmittalId", inTransmittalId),
                new Microsoft.Data.SqlClient.SqlParameter("@DocumentRevisionId", documentRevisionId));
        }

        public int MaterialScheduleItemDelete(
            System.Guid materialScheduleId
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.MaterialScheduleItemDelete @MaterialScheduleId",
                new Microsoft.Data.SqlClient.SqlParameter("@MaterialScheduleId", materialScheduleId));
        }

        public int OperatorRoleDelete(
            System.Guid operatorId,
            System.Guid roleId
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.OperatorRoleDelete @OperatorId, @RoleId",
                new Microsoft.Data.SqlClient.SqlParameter("@OperatorId", operatorId),
                new Microsoft.Data.SqlClient.SqlParameter("@RoleId", roleId));
        }

        public int PhoneNumberDelete(
            System.Guid id
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.PhoneNumberDelete @Id",
                new Microsoft.Data.SqlClient.SqlParameter("@Id", id));
        }

        public int ProjectExcludedContactDelete(
            System.Guid projectId,
            System.Guid companyId,
            System.Guid contactId
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.ProjectExcludedContactDelete @ProjectId, @CompanyId, @ContactId",
                new Microsoft.Data.SqlClient.SqlParameter("@ProjectId", projectId),
                new Microsoft.Data.SqlClient.SqlParameter("@CompanyId", companyId),
                new Microsoft.Data.SqlClient.SqlParameter("@ContactId", contactId));
        }

        public int ProjectSiteDelete(
            System.Guid projectId,
            System.Guid siteConfigurationId
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.ProjectSiteDelete @ProjectId, @SiteConfigurationId",
                new Microsoft.Data.SqlClient.SqlParameter("@ProjectId", projectId),
                new Microsoft.Data.SqlClient.SqlParameter("@SiteConfigurationId", siteConfigurationId));
        }

        public int RelatedCompanyDelete(
            System.Guid projectId,
            System.Guid companyId
        )
        {
            return this.Database.ExecuteSqlRaw(
                "dbo.RelatedCompanyDelete @ProjectId, @CompanyId",
                new Microsoft.Data.SqlClient.SqlParameter("@ProjectId", projectId),
                new Microsoft.Data.SqlClient.SqlParameter("@CompanyId", companyId));
        }

        #endregion "Stored Procedures Mapping"
    }
}
