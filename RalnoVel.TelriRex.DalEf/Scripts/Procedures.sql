-- TelriRex database: the stored procedures the program calls (RalnoVel.TelriRex.DalEf.EfDbContext,
-- Dravidor.Cooperative.DalEf.EfDbContext, and the business objects). Run after Schema.sql.
-- A row that another table still refers to (for example an address or e-mail address that an
-- issue was sent to) is kept by its foreign key, and the delete fails.

CREATE PROCEDURE dbo.AddressDelete
	@Id uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.CompanyAddress WHERE AddressId = @Id;
	DELETE FROM dbo.Address WHERE Id = @Id;
END
GO

CREATE PROCEDURE dbo.BoltDeleteByDrawing
	@DrawingId uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.Bolt WHERE DrawingId = @DrawingId;
END
GO

CREATE PROCEDURE dbo.CompanyContactDelete
	@CompanyId uniqueidentifier,
	@ContactId uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.CompanyContact WHERE CompanyId = @CompanyId AND ContactId = @ContactId;
END
GO

-- The company with its note, its links to contacts, and its addresses, e-mail addresses and
-- phone numbers.
CREATE PROCEDURE dbo.CompanyDelete
	@Id uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DECLARE @Addresses TABLE (Id uniqueidentifier);
	DECLARE @EmailAddresses TABLE (Id uniqueidentifier);
	DECLARE @PhoneNumbers TABLE (Id uniqueidentifier);
	INSERT INTO @Addresses (Id) SELECT AddressId FROM dbo.CompanyAddress WHERE CompanyId = @Id;
	INSERT INTO @EmailAddresses (Id) SELECT EmailAddressId FROM dbo.CompanyEmailAddress WHERE CompanyId = @Id;
	INSERT INTO @PhoneNumbers (Id) SELECT PhoneNumberId FROM dbo.CompanyPhoneNumber WHERE CompanyId = @Id;
	DELETE FROM dbo.CompanyAddress WHERE CompanyId = @Id;
	DELETE FROM dbo.CompanyEmailAddress WHERE CompanyId = @Id;
	DELETE FROM dbo.CompanyPhoneNumber WHERE CompanyId = @Id;
	DELETE FROM dbo.CompanyContact WHERE CompanyId = @Id;
	DELETE FROM dbo.CompanyNote WHERE Id = @Id;
	DELETE FROM dbo.Address WHERE Id IN (SELECT Id FROM @Addresses);
	DELETE FROM dbo.EmailAddress WHERE Id IN (SELECT Id FROM @EmailAddresses);
	DELETE FROM dbo.PhoneNumber WHERE Id IN (SELECT Id FROM @PhoneNumbers);
	DELETE FROM dbo.Company WHERE Id = @Id;
END
GO

-- The contact with its note, its links to companies, and its e-mail addresses and phone numbers.
CREATE PROCEDURE dbo.ContactDelete
	@Id uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DECLARE @EmailAddresses TABLE (Id uniqueidentifier);
	DECLARE @PhoneNumbers TABLE (Id uniqueidentifier);
	INSERT INTO @EmailAddresses (Id) SELECT EmailAddressId FROM dbo.ContactEmailAddress WHERE ContactId = @Id;
	INSERT INTO @PhoneNumbers (Id) SELECT PhoneNumberId FROM dbo.ContactPhoneNumber WHERE ContactId = @Id;
	DELETE FROM dbo.ContactEmailAddress WHERE ContactId = @Id;
	DELETE FROM dbo.ContactPhoneNumber WHERE ContactId = @Id;
	DELETE FROM dbo.CompanyContact WHERE ContactId = @Id;
	DELETE FROM dbo.ContactNote WHERE Id = @Id;
	DELETE FROM dbo.EmailAddress WHERE Id IN (SELECT Id FROM @EmailAddresses);
	DELETE FROM dbo.PhoneNumber WHERE Id IN (SELECT Id FROM @PhoneNumbers);
	DELETE FROM dbo.Contact WHERE Id = @Id;
END
GO

CREATE PROCEDURE dbo.DocumentClassPropertyDelete
	@DocumentClassId uniqueidentifier,
	@Type tinyint
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.DocumentClassProperty WHERE DocumentClassId = @DocumentClassId AND [Type] = @Type;
END
GO

CREATE PROCEDURE dbo.DocumentCollectionTypePropertyDelete
	@DocumentCollectionTypeId uniqueidentifier,
	@Type tinyint
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.DocumentCollectionTypeProperty WHERE DocumentCollectionTypeId = @DocumentCollectionTypeId AND [Type] = @Type;
END
GO

CREATE PROCEDURE dbo.DocumentCollectionTypeClassDelete
	@DocumentCollectionTypeId uniqueidentifier,
	@DocumentClassId uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.DocumentCollectionTypeClass WHERE DocumentCollectionTypeId = @DocumentCollectionTypeId AND DocumentClassId = @DocumentClassId;
END
GO

CREATE PROCEDURE dbo.DrawingGroupItemDelete
	@DrawingGroupId uniqueidentifier,
	@DrawingId uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.DrawingGroupItem WHERE DrawingGroupId = @DrawingGroupId AND DrawingId = @DrawingId;
END
GO

CREATE PROCEDURE dbo.EmailAddressDelete
	@Id uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.CompanyEmailAddress WHERE EmailAddressId = @Id;
	DELETE FROM dbo.ContactEmailAddress WHERE EmailAddressId = @Id;
	DELETE FROM dbo.EmailAddress WHERE Id = @Id;
END
GO

CREATE PROCEDURE dbo.InTransmittalDocumentRevisionDelete
	@InTransmittalId uniqueidentifier,
	@DocumentRevisionId uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.InTransmittalDocumentRevision WHERE InTransmittalId = @InTransmittalId AND DocumentRevisionId = @DocumentRevisionId;
END
GO

-- Every item of the schedule.
CREATE PROCEDURE dbo.MaterialScheduleItemDelete
	@MaterialScheduleId uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.MaterialScheduleItem WHERE MaterialScheduleId = @MaterialScheduleId;
END
GO

CREATE PROCEDURE dbo.OperatorRoleDelete
	@OperatorId uniqueidentifier,
	@RoleId uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.OperatorRole WHERE OperatorId = @OperatorId AND RoleId = @RoleId;
END
GO

CREATE PROCEDURE dbo.PhoneNumberDelete
	@Id uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.CompanyPhoneNumber WHERE PhoneNumberId = @Id;
	DELETE FROM dbo.ContactPhoneNumber WHERE PhoneNumberId = @Id;
	DELETE FROM dbo.PhoneNumber WHERE Id = @Id;
END
GO

CREATE PROCEDURE dbo.ProjectExcludedContactDelete
	@ProjectId uniqueidentifier,
	@CompanyId uniqueidentifier,
	@ContactId uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.ProjectExcludedContact WHERE ProjectId = @ProjectId AND CompanyId = @CompanyId AND ContactId = @ContactId;
END
GO

CREATE PROCEDURE dbo.ProjectSiteDelete
	@ProjectId uniqueidentifier,
	@SiteConfigurationId uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.ProjectSite WHERE ProjectId = @ProjectId AND SiteConfigurationId = @SiteConfigurationId;
END
GO

CREATE PROCEDURE dbo.RelatedCompanyDelete
	@ProjectId uniqueidentifier,
	@CompanyId uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.RelatedCompany WHERE ProjectId = @ProjectId AND CompanyId = @CompanyId;
END
GO

CREATE PROCEDURE dbo.OutTransmittalReceiptDelete
	@OutTransmittalId uniqueidentifier,
	@OutIssueRecipientId uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.OutTransmittalReceipt WHERE OutTransmittalId = @OutTransmittalId AND OutIssueRecipientId = @OutIssueRecipientId;
END
GO

-- Result sets, in order: the company, its note (none or one), its addresses, its e-mail
-- addresses, its phone numbers.
CREATE PROCEDURE dbo.CompanyGet
	@Id uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	SELECT * FROM dbo.Company WHERE Id = @Id;
	SELECT * FROM dbo.CompanyNote WHERE Id = @Id;
	SELECT a.* FROM dbo.Address a INNER JOIN dbo.CompanyAddress ca ON ca.AddressId = a.Id WHERE ca.CompanyId = @Id ORDER BY a.SortOrder;
	SELECT e.* FROM dbo.EmailAddress e INNER JOIN dbo.CompanyEmailAddress ce ON ce.EmailAddressId = e.Id WHERE ce.CompanyId = @Id ORDER BY e.SortOrder;
	SELECT p.* FROM dbo.PhoneNumber p INNER JOIN dbo.CompanyPhoneNumber cp ON cp.PhoneNumberId = p.Id WHERE cp.CompanyId = @Id ORDER BY p.SortOrder;
END
GO

-- Result sets, in order: the contact, its note (none or one), its e-mail addresses, its phone
-- numbers.
CREATE PROCEDURE dbo.ContactGet
	@Id uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	SELECT * FROM dbo.Contact WHERE Id = @Id;
	SELECT * FROM dbo.ContactNote WHERE Id = @Id;
	SELECT e.* FROM dbo.EmailAddress e INNER JOIN dbo.ContactEmailAddress ce ON ce.EmailAddressId = e.Id WHERE ce.ContactId = @Id ORDER BY e.SortOrder;
	SELECT p.* FROM dbo.PhoneNumber p INNER JOIN dbo.ContactPhoneNumber cp ON cp.PhoneNumberId = p.Id WHERE cp.ContactId = @Id ORDER BY p.SortOrder;
END
GO

-- The drawings of the job (with their revisions, bolts and schedules), its models and the job.
CREATE PROCEDURE dbo.JobDelete
	@Id uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.DrawingBase WHERE JobId = @Id;
	DELETE FROM dbo.ModelBase WHERE JobId = @Id;
	DELETE FROM dbo.JobBase WHERE Id = @Id;
END
GO

-- The drawings of the model and the model with its site data.
CREATE PROCEDURE dbo.ModelDelete
	@Id uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.DrawingBase WHERE ModelId = @Id;
	DELETE FROM dbo.ModelBase WHERE Id = @Id;
END
GO

-- The jobs of the project (as JobDelete) and the project with the rows it owns.
CREATE PROCEDURE dbo.ProjectDelete
	@Id uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.DrawingBase WHERE JobId IN (SELECT Id FROM dbo.JobBase WHERE ProjectId = @Id);
	DELETE FROM dbo.ModelBase WHERE JobId IN (SELECT Id FROM dbo.JobBase WHERE ProjectId = @Id);
	DELETE FROM dbo.JobBase WHERE ProjectId = @Id;
	DELETE FROM dbo.ProjectBase WHERE Id = @Id;
END
GO

-- TelriRex's extension of ProjectDelete (run before it): the project's rows that keep the project
-- by their foreign keys, its issues first, as their transmittal items keep the drawing and document
-- revisions they issued. The rest of the project's rows go with it (cascade).
CREATE PROCEDURE dbo.CTS_ProjectDelete
	@Id uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.OutIssue WHERE ProjectId = @Id;
	DELETE FROM dbo.Bookmark WHERE ProjectId = @Id;
	DELETE FROM dbo.DocumentCollection WHERE ProjectId = @Id;
	DELETE FROM dbo.EmailBox WHERE ProjectId = @Id;
	DELETE FROM dbo.DrawingTemplate WHERE ProjectId = @Id;
	DELETE FROM dbo.DrawingTitle WHERE ProjectId = @Id;
	DELETE FROM dbo.DrawingType WHERE ProjectId = @Id;
END
GO

-- The object, the objects under it at any depth, and their properties.
CREATE PROCEDURE dbo.GenericObjectDelete
	@Id uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DECLARE @Tree TABLE (Id uniqueidentifier);
	WITH Tree (Id) AS
	(
		SELECT Id FROM dbo.GenericObject WHERE Id = @Id
		UNION ALL
		SELECT g.Id FROM dbo.GenericObject g INNER JOIN Tree t ON g.ParentGenericObjectId = t.Id
	)
	INSERT INTO @Tree (Id) SELECT Id FROM Tree;
	DELETE FROM dbo.GenericObjectProperty WHERE GenericObjectId IN (SELECT Id FROM @Tree);
	UPDATE dbo.GenericObject SET ParentGenericObjectId = NULL WHERE Id IN (SELECT Id FROM @Tree);
	DELETE FROM dbo.GenericObject WHERE Id IN (SELECT Id FROM @Tree);
END
GO

CREATE PROCEDURE dbo.GenericObjectPropertyDelete
	@GenericObjectId uniqueidentifier,
	@GenericClassPropertyId uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.GenericObjectProperty WHERE GenericObjectId = @GenericObjectId AND GenericClassPropertyId = @GenericClassPropertyId;
END
GO

-- A NULL parent makes the object a root.
CREATE PROCEDURE dbo.GenericObjectUpdateParentGenericObjectId
	@Id uniqueidentifier,
	@ParentGenericObjectId uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	UPDATE dbo.GenericObject SET ParentGenericObjectId = @ParentGenericObjectId WHERE Id = @Id;
END
GO

CREATE PROCEDURE dbo.ReportTemplateFieldDelete
	@ReportTemplateId uniqueidentifier,
	@Field int
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.ReportTemplateField WHERE ReportTemplateId = @ReportTemplateId AND Field = @Field;
END
GO

CREATE PROCEDURE dbo.ReportTemplateOptionDelete
	@ReportTemplateId uniqueidentifier,
	@Option int
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM dbo.ReportTemplateOption WHERE ReportTemplateId = @ReportTemplateId AND [Option] = @Option;
END
GO
