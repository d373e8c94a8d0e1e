-- TelriRex database: the tables of the EF Core model of RalnoVel.TelriRex.DalEf.EfDbContext (with
-- Dravidor.Cooperative.DalEf), as EF Core creates them on an empty database through the SQL Server
-- stand-in. Text columns compare without regard to case, as under SQL Server's default collation.
-- Run first, then Procedures.sql and Seed.sql; batches end at GO.

CREATE TABLE "Border" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Border" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "LastFilePath" TEXT COLLATE NOCASE NOT NULL,
    "BorderPaperSize" TEXT COLLATE NOCASE NOT NULL,
    "PaperSize" TEXT COLLATE NOCASE NOT NULL,
    "ProjectNumber" TEXT COLLATE NOCASE NOT NULL,
    "ProjectAlternativeNumber" TEXT COLLATE NOCASE NOT NULL,
    "ProjectName" TEXT COLLATE NOCASE NOT NULL,
    "ProjectInternalName" TEXT COLLATE NOCASE NOT NULL,
    "JobNumber" TEXT COLLATE NOCASE NOT NULL,
    "JobAlternativeNumber" TEXT COLLATE NOCASE NOT NULL,
    "JobName" TEXT COLLATE NOCASE NOT NULL,
    "JobInternalName" TEXT COLLATE NOCASE NOT NULL,
    "JobNumberDashName" TEXT COLLATE NOCASE NOT NULL,
    "DrawingCategory" TEXT COLLATE NOCASE NOT NULL,
    "DrawingNumber" TEXT COLLATE NOCASE NOT NULL,
    "DrawingAlternativeNumber" TEXT COLLATE NOCASE NOT NULL,
    "Title1" TEXT COLLATE NOCASE NOT NULL,
    "Title2" TEXT COLLATE NOCASE NOT NULL,
    "Title3" TEXT COLLATE NOCASE NOT NULL,
    "Title4" TEXT COLLATE NOCASE NOT NULL,
    "SheetNumber" TEXT COLLATE NOCASE NOT NULL,
    "SheetTotal" TEXT COLLATE NOCASE NOT NULL,
    "SheetNSlashM" TEXT COLLATE NOCASE NOT NULL,
    "DrawingType" TEXT COLLATE NOCASE NOT NULL,
    "ScaleFactor" TEXT COLLATE NOCASE NOT NULL,
    "DrawingNotes" TEXT COLLATE NOCASE NOT NULL,
    "DrawingFileNameOnly" TEXT COLLATE NOCASE NOT NULL,
    "DrawingFileRelativePath" TEXT COLLATE NOCASE NOT NULL,
    "DrawingFileFullPath" TEXT COLLATE NOCASE NOT NULL,
    "DrawnBy" TEXT COLLATE NOCASE NOT NULL,
    "DrawnDate" TEXT COLLATE NOCASE NOT NULL,
    "DrawnCertification" TEXT COLLATE NOCASE NOT NULL,
    "DrawnSignature" TEXT COLLATE NOCASE NOT NULL,
    "CheckedBy" TEXT COLLATE NOCASE NOT NULL,
    "CheckedDate" TEXT COLLATE NOCASE NOT NULL,
    "CheckedCertification" TEXT COLLATE NOCASE NOT NULL,
    "CheckedSignature" TEXT COLLATE NOCASE NOT NULL,
    "ApprovedBy" TEXT COLLATE NOCASE NOT NULL,
    "ApprovedDate" TEXT COLLATE NOCASE NOT NULL,
    "ApprovedCertification" TEXT COLLATE NOCASE NOT NULL,
    "ApprovedSignature" TEXT COLLATE NOCASE NOT NULL,
    "DesignedBy" TEXT COLLATE NOCASE NOT NULL,
    "DesignedDate" TEXT COLLATE NOCASE NOT NULL,
    "DesignedCertification" TEXT COLLATE NOCASE NOT NULL,
    "DesignedSignature" TEXT COLLATE NOCASE NOT NULL,
    "VerifiedBy" TEXT COLLATE NOCASE NOT NULL,
    "VerifiedDate" TEXT COLLATE NOCASE NOT NULL,
    "VerifiedCertification" TEXT COLLATE NOCASE NOT NULL,
    "VerifiedSignature" TEXT COLLATE NOCASE NOT NULL,
    "DirectedBy" TEXT COLLATE NOCASE NOT NULL,
    "DirectedDate" TEXT COLLATE NOCASE NOT NULL,
    "DirectedCertification" TEXT COLLATE NOCASE NOT NULL,
    "DirectedSignature" TEXT COLLATE NOCASE NOT NULL,
    "AuthorisedBy" TEXT COLLATE NOCASE NOT NULL,
    "AuthorisedDate" TEXT COLLATE NOCASE NOT NULL,
    "AuthorisedCertification" TEXT COLLATE NOCASE NOT NULL,
    "AuthorisedSignature" TEXT COLLATE NOCASE NOT NULL,
    "RevisionCode" TEXT COLLATE NOCASE NOT NULL,
    "RevisionAlternativeCode" TEXT COLLATE NOCASE NOT NULL,
    "RevisionStatus" TEXT COLLATE NOCASE NOT NULL,
    "RevisionNotForConstruction" TEXT COLLATE NOCASE NOT NULL,
    "Classification" TEXT COLLATE NOCASE NOT NULL,
    "Client" TEXT COLLATE NOCASE NOT NULL,
    "Comment" TEXT COLLATE NOCASE NOT NULL,
    "Description" TEXT COLLATE NOCASE NOT NULL,
    "Identifier" TEXT COLLATE NOCASE NOT NULL,
    "Label" TEXT COLLATE NOCASE NOT NULL,
    "MultilineText" TEXT COLLATE NOCASE NOT NULL,
    "Remark" TEXT COLLATE NOCASE NOT NULL,
    "Subject" TEXT COLLATE NOCASE NOT NULL,
    "WorkflowStatus" TEXT COLLATE NOCASE NOT NULL,
    "DrawingDateFormat" TEXT COLLATE NOCASE NOT NULL,
    "RevisionDateFormat" TEXT COLLATE NOCASE NOT NULL
)
GO

CREATE TABLE "CategoricalDataType" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_CategoricalDataType" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "IsFlags" INTEGER NOT NULL
)
GO

CREATE TABLE "CommonString" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_CommonString" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Type" INTEGER NOT NULL,
    "Value" TEXT COLLATE NOCASE NOT NULL,
    "SortOrder" INTEGER NOT NULL
)
GO

CREATE TABLE "Company" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Company" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Category" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "FolderType" INTEGER NOT NULL,
    "Folder" TEXT COLLATE NOCASE NOT NULL,
    "ABN" TEXT COLLATE NOCASE NOT NULL,
    "Website" TEXT COLLATE NOCASE NOT NULL,
    "IsArchived" INTEGER NOT NULL
)
GO

CREATE TABLE "Contact" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Contact" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Category" TEXT COLLATE NOCASE NOT NULL,
    "Title" TEXT COLLATE NOCASE NOT NULL,
    "Surname" TEXT COLLATE NOCASE NOT NULL,
    "FirstName" TEXT COLLATE NOCASE NOT NULL,
    "Suffix" TEXT COLLATE NOCASE NOT NULL,
    "Department" TEXT COLLATE NOCASE NOT NULL,
    "JobTitle" TEXT COLLATE NOCASE NOT NULL,
    "FolderType" INTEGER NOT NULL,
    "Folder" TEXT COLLATE NOCASE NOT NULL,
    "IsArchived" INTEGER NOT NULL
)
GO

CREATE TABLE "Country" (
    "Code" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Country" PRIMARY KEY,
    "Name" TEXT COLLATE NOCASE NOT NULL
)
GO

CREATE TABLE "DefaultScale" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DefaultScale" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Factor" TEXT COLLATE NOCASE NOT NULL
)
GO

CREATE TABLE "DocumentClass" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DocumentClass" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Description" TEXT COLLATE NOCASE NOT NULL,
    "FileNameFormat" TEXT COLLATE NOCASE NOT NULL,
    "PdfNameFormat" TEXT COLLATE NOCASE NOT NULL,
    "RevisionCodePrefix" TEXT COLLATE NOCASE NOT NULL,
    "RevisionCodeSuffix" TEXT COLLATE NOCASE NOT NULL,
    "RevisionCodeFlags" INTEGER NOT NULL,
    "RevisionStatuses" TEXT COLLATE NOCASE NOT NULL,
    "AutoFollowLastNumber" INTEGER NOT NULL,
    "AutoFollowLastAlternativeNumber" INTEGER NOT NULL,
    "NumberFormat" TEXT COLLATE NOCASE NOT NULL,
    "Tags" TEXT COLLATE NOCASE NOT NULL
)
GO

CREATE TABLE "DocumentCollectionType" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DocumentCollectionType" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Description" TEXT COLLATE NOCASE NOT NULL,
    "Icon" INTEGER NOT NULL,
    "Folder" TEXT COLLATE NOCASE NOT NULL,
    "Taxonomy" TEXT COLLATE NOCASE NOT NULL
)
GO

CREATE TABLE "DocumentPropertyType" (
    "Type" INTEGER NOT NULL CONSTRAINT "PK_DocumentPropertyType" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "DisplayName" TEXT COLLATE NOCASE NOT NULL,
    "OptionEnum" INTEGER NOT NULL,
    "OptionText" TEXT COLLATE NOCASE NOT NULL,
    "IsEnabled" INTEGER NOT NULL
)
GO

CREATE TABLE "DocumentTemplate" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DocumentTemplate" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "ApplicationType" INTEGER NOT NULL,
    "Category" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "FolderType" INTEGER NOT NULL,
    "FileName" TEXT COLLATE NOCASE NOT NULL,
    "Type" TEXT COLLATE NOCASE NOT NULL,
    "Tags" TEXT COLLATE NOCASE NULL,
    "Notes" TEXT COLLATE NOCASE NULL
)
GO

CREATE TABLE "EmailAddress" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_EmailAddress" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Description" TEXT COLLATE NOCASE NOT NULL,
    "Email" TEXT COLLATE NOCASE NOT NULL,
    "IsWebPortalAccount" INTEGER NOT NULL,
    "SortOrder" INTEGER NOT NULL
)
GO

CREATE TABLE "GenericClass" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_GenericClass" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL
)
GO

CREATE TABLE "GenericObjectView" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_GenericObjectView" PRIMARY KEY,
    "ParentGenericObjectId" TEXT COLLATE NOCASE NULL,
    "GenericClassId" TEXT COLLATE NOCASE NULL,
    "GenericClassName" TEXT COLLATE NOCASE NULL,
    "Type" INTEGER NULL,
    "Name" TEXT COLLATE NOCASE NULL,
    "Level" INTEGER NULL
)
GO

CREATE TABLE "IdentityMap" (
    "Type" INTEGER NOT NULL,
    "OldId" INTEGER NOT NULL,
    "NewId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_IdentityMap" PRIMARY KEY ("Type", "OldId")
)
GO

CREATE TABLE "OutIssueAdviceTemplate" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_OutIssueAdviceTemplate" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "ShowLineNumber" INTEGER NOT NULL,
    "ShowType" INTEGER NOT NULL,
    "ShowFileName" INTEGER NOT NULL,
    "ShowTitle1" INTEGER NOT NULL,
    "ShowTitle2" INTEGER NOT NULL,
    "ShowTitle3" INTEGER NOT NULL,
    "ShowTitle4" INTEGER NOT NULL,
    "TitleDisplayStyle" INTEGER NOT NULL,
    "PageOrientation" INTEGER NOT NULL
)
GO

CREATE TABLE "PhoneNumber" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_PhoneNumber" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Description" TEXT COLLATE NOCASE NOT NULL,
    "CountryCode" TEXT COLLATE NOCASE NOT NULL,
    "AreaCode" TEXT COLLATE NOCASE NOT NULL,
    "Number" TEXT COLLATE NOCASE NOT NULL,
    "Extension" TEXT COLLATE NOCASE NOT NULL,
    "SortOrder" INTEGER NOT NULL
)
GO

CREATE TABLE "PlotSetting" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_PlotSetting" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Device" TEXT COLLATE NOCASE NOT NULL,
    "PaperSize" TEXT COLLATE NOCASE NOT NULL,
    "StyleSheet" TEXT COLLATE NOCASE NOT NULL,
    "PlotToFile" INTEGER NOT NULL,
    "Rotation" INTEGER NOT NULL,
    "ScaleType" INTEGER NOT NULL
)
GO

CREATE TABLE "ProductVersion" (
    "Name" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_ProductVersion" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Major" INTEGER NOT NULL,
    "Minor" INTEGER NOT NULL,
    "Build" INTEGER NOT NULL,
    "Revision" INTEGER NOT NULL
)
GO

CREATE TABLE "ProjectBase" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_ProjectBase" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Number" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "InternalName" TEXT COLLATE NOCASE NOT NULL,
    "FolderType" INTEGER NOT NULL,
    "Folder" TEXT COLLATE NOCASE NOT NULL,
    "JobsFolder" TEXT COLLATE NOCASE NOT NULL,
    "IsArchived" INTEGER NOT NULL
)
GO

CREATE TABLE "ProjectGenericObjectView" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_ProjectGenericObjectView" PRIMARY KEY,
    "ProjectId" TEXT COLLATE NOCASE NOT NULL,
    "ParentGenericObjectId" TEXT COLLATE NOCASE NULL,
    "GenericClassId" TEXT COLLATE NOCASE NULL,
    "GenericClassName" TEXT COLLATE NOCASE NULL,
    "Type" INTEGER NULL,
    "Name" TEXT COLLATE NOCASE NULL,
    "Level" INTEGER NULL
)
GO

CREATE TABLE "ProjectTemplate" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_ProjectTemplate" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Description" TEXT COLLATE NOCASE NOT NULL
)
GO

CREATE TABLE "ReportTemplate" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_ReportTemplate" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Type" INTEGER NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Title" TEXT COLLATE NOCASE NOT NULL,
    "Areas" TEXT COLLATE NOCASE NOT NULL,
    "PaperSize" INTEGER NOT NULL,
    "PageOrientation" INTEGER NOT NULL
)
GO

CREATE TABLE "Role" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Role" PRIMARY KEY,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Notes" TEXT COLLATE NOCASE NOT NULL
)
GO

CREATE TABLE "SiteConfigurationBase" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_SiteConfigurationBase" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL
)
GO

-- Lists the stored procedures of the database.
CREATE VIEW dbo.StoredProcedureView AS SELECT name AS Name FROM sys.procedures
GO

CREATE TABLE "Taxonomy" (
    "Type" INTEGER NOT NULL CONSTRAINT "PK_Taxonomy" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Value" TEXT COLLATE NOCASE NOT NULL
)
GO

CREATE TABLE "UnitType" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_UnitType" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Symbol" TEXT COLLATE NOCASE NOT NULL
)
GO

CREATE TABLE "BorderIssueLine" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_BorderIssueLine" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "BorderId" TEXT COLLATE NOCASE NOT NULL,
    "LineNumber" INTEGER NOT NULL,
    "RevisionCode" TEXT COLLATE NOCASE NOT NULL,
    "RevisionAlternativeCode" TEXT COLLATE NOCASE NOT NULL,
    "Description" TEXT COLLATE NOCASE NOT NULL,
    "DrawnBy" TEXT COLLATE NOCASE NOT NULL,
    "CheckedBy" TEXT COLLATE NOCASE NOT NULL,
    "ApprovedBy" TEXT COLLATE NOCASE NOT NULL,
    "VerifiedBy" TEXT COLLATE NOCASE NOT NULL,
    "Date" TEXT COLLATE NOCASE NOT NULL,
    "Notes" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_BorderIssueLine_Border_BorderId" FOREIGN KEY ("BorderId") REFERENCES "Border" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "CategoricalDataTypeValue" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_CategoricalDataTypeValue" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "CategoricalDataTypeId" TEXT COLLATE NOCASE NOT NULL,
    "Code" INTEGER NOT NULL,
    "Value" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_CategoricalDataTypeValue_CategoricalDataType_CategoricalDataTypeId" FOREIGN KEY ("CategoricalDataTypeId") REFERENCES "CategoricalDataType" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "CompanyNote" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_CompanyNote" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Tags" TEXT COLLATE NOCASE NOT NULL,
    "Notes" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_CompanyNote_Company_Id" FOREIGN KEY ("Id") REFERENCES "Company" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "MyCompany" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_MyCompany" PRIMARY KEY,
    CONSTRAINT "FK_MyCompany_Company_Id" FOREIGN KEY ("Id") REFERENCES "Company" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "CompanyContact" (
    "CompanyId" TEXT COLLATE NOCASE NOT NULL,
    "ContactId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_CompanyContact" PRIMARY KEY ("CompanyId", "ContactId"),
    CONSTRAINT "FK_CompanyContact_Company_CompanyId" FOREIGN KEY ("CompanyId") REFERENCES "Company" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_CompanyContact_Contact_ContactId" FOREIGN KEY ("ContactId") REFERENCES "Contact" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "Configuration" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Configuration" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "DrawingNameFormat" TEXT COLLATE NOCASE NOT NULL,
    "DrawingPlotNameFormat" TEXT COLLATE NOCASE NOT NULL,
    "RevisionCodePrefix" TEXT COLLATE NOCASE NOT NULL,
    "RevisionCodeSuffix" TEXT COLLATE NOCASE NOT NULL,
    "WorkInProgressChar" TEXT COLLATE NOCASE NOT NULL,
    "CheckPrintChar" TEXT COLLATE NOCASE NOT NULL,
    "CheckApprovedChar" TEXT COLLATE NOCASE NOT NULL,
    "PreliminaryRevisionCodeType" INTEGER NOT NULL,
    "ForTenderRevisionCodeType" INTEGER NOT NULL,
    "ApprovalRevisionCodeType" INTEGER NOT NULL,
    "ApprovalRevPrefix" TEXT COLLATE NOCASE NOT NULL,
    "ApprovalRevStartAtOne" INTEGER NOT NULL,
    "ApprovalRevMinDigits" INTEGER NOT NULL,
    "ConstructionRevisionCodeType" INTEGER NOT NULL,
    "ConstructionRevPrefix" TEXT COLLATE NOCASE NOT NULL,
    "ConstructionRevStartAtOne" INTEGER NOT NULL,
    "ConstructionRevMinDigits" INTEGER NOT NULL,
    "RevisionLettersToOmit" TEXT COLLATE NOCASE NOT NULL,
    "SingleLetterRevisionCodePrefix" TEXT COLLATE NOCASE NOT NULL,
    "IsStaticAsBuiltRevisionCode" INTEGER NOT NULL,
    "StaticAsBuiltRevisionCode" TEXT COLLATE NOCASE NOT NULL,
    "IsStaticRedundantRevisionCode" INTEGER NOT NULL,
    "StaticRedundantRevisionCode" TEXT COLLATE NOCASE NOT NULL,
    "AlternativeRevisionCodeSeed" TEXT COLLATE NOCASE NOT NULL,
    "NewRevsDefaultToCurrentType" INTEGER NOT NULL,
    "ConstructionRevsDisplayPreliminary" INTEGER NOT NULL,
    "ConstructionRevsDisplayForApproval" INTEGER NOT NULL,
    "ConstructionRevsDisplayForTender" INTEGER NOT NULL,
    "AsBuiltRevsDisplayAsBuiltOnly" INTEGER NOT NULL,
    "ProjectTemplateFolderType" INTEGER NOT NULL,
    "ProjectTemplateFolder" TEXT COLLATE NOCASE NOT NULL,
    "MapProjectDrive" INTEGER NOT NULL,
    "ProjectDriveLetter" TEXT COLLATE NOCASE NOT NULL,
    "ProjectIssueFolder" TEXT COLLATE NOCASE NOT NULL,
    "ProjectReportFolderType" INTEGER NOT NULL,
    "ProjectReportFolder" TEXT COLLATE NOCASE NOT NULL,
    "ServerFolderType" INTEGER NOT NULL,
    "ServerFolder" TEXT COLLATE NOCASE NOT NULL,
    "MapServerDrive" INTEGER NOT NULL,
    "ServerDriveLetter" TEXT COLLATE NOCASE NOT NULL,
    "StandardsFolderType" INTEGER NOT NULL,
    "StandardsFolder" TEXT COLLATE NOCASE NOT NULL,
    "StandardsTemplateFolderType" INTEGER NOT NULL,
    "StandardsTemplateFolder" TEXT COLLATE NOCASE NOT NULL,
    "MapStandardsDrive" INTEGER NOT NULL,
    "StandardsDriveLetter" TEXT COLLATE NOCASE NOT NULL,
    "JobTemplateFolderType" INTEGER NOT NULL,
    "JobTemplateFolder" TEXT COLLATE NOCASE NOT NULL,
    "MapJobDrive" INTEGER NOT NULL,
    "JobDriveLetter" TEXT COLLATE NOCASE NOT NULL,
    "JobsFolder" TEXT COLLATE NOCASE NOT NULL,
    "JobDrawingsFolder" TEXT COLLATE NOCASE NOT NULL,
    "JobReportFolderType" INTEGER NOT NULL,
    "JobReportFolder" TEXT COLLATE NOCASE NOT NULL,
    "SupersededFolderType" INTEGER NOT NULL,
    "SupersededFolder" TEXT COLLATE NOCASE NOT NULL,
    "DefaultIssueDrawnByContactId" TEXT COLLATE NOCASE NULL,
    "DefaultIssueCheckedByContactId" TEXT COLLATE NOCASE NULL,
    "DefaultIssueApprovedByContactId" TEXT COLLATE NOCASE NULL,
    "DefaultIssueVerifiedByContactId" TEXT COLLATE NOCASE NULL,
    "DrawnByAlias" TEXT COLLATE NOCASE NOT NULL,
    "CheckedByAlias" TEXT COLLATE NOCASE NOT NULL,
    "ApprovedByAlias" TEXT COLLATE NOCASE NOT NULL,
    "DesignedByAlias" TEXT COLLATE NOCASE NOT NULL,
    "VerifiedByAlias" TEXT COLLATE NOCASE NOT NULL,
    "DirectedByAlias" TEXT COLLATE NOCASE NOT NULL,
    "AuthorisedByAlias" TEXT COLLATE NOCASE NOT NULL,
    "WorkInProgressStatus" TEXT COLLATE NOCASE NOT NULL,
    "PreliminaryStatus" TEXT COLLATE NOCASE NOT NULL,
    "ForApprovalStatus" TEXT COLLATE NOCASE NOT NULL,
    "ForTenderStatus" TEXT COLLATE NOCASE NOT NULL,
    "ForConstructionStatus" TEXT COLLATE NOCASE NOT NULL,
    "NotForConstructionStatus" TEXT COLLATE NOCASE NOT NULL,
    "AsBuiltStatus" TEXT COLLATE NOCASE NOT NULL,
    "RedundantStatus" TEXT COLLATE NOCASE NOT NULL,
    "CheckPrintSuffixStatus" TEXT COLLATE NOCASE NOT NULL,
    "CheckApprovedSuffixStatus" TEXT COLLATE NOCASE NOT NULL,
    "DocumentRevisionAlternativeCodeDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "DocumentRevisionTransmittalNumberDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "DocumentRevisionCommentDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "DrawingClassificationDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "DrawingClientDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "DrawingCommentDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "DrawingDescriptionDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "DrawingIdentifierDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "DrawingLabelDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "DrawingMultilineTextDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "DrawingRemarkDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "DrawingSubjectDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "DrawingWorkflowStatusDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "OutIssueEmailType" INTEGER NOT NULL,
    "OutIssueAdviceOutlookTemplateType" INTEGER NOT NULL,
    "OutIssueAdviceOutlookTemplate" TEXT COLLATE NOCASE NOT NULL,
    "EmailAddress" TEXT COLLATE NOCASE NOT NULL,
    "EmailDisplayName" TEXT COLLATE NOCASE NOT NULL,
    "EmailUserName" TEXT COLLATE NOCASE NOT NULL,
    "EmailPassword" TEXT COLLATE NOCASE NOT NULL,
    "SmtpServer" TEXT COLLATE NOCASE NOT NULL,
    "WebPortalUrl" TEXT COLLATE NOCASE NOT NULL,
    "WebServiceUrl" TEXT COLLATE NOCASE NOT NULL,
    "WebServiceUserName" TEXT COLLATE NOCASE NOT NULL,
    "WebServicePassword" TEXT COLLATE NOCASE NOT NULL,
    "CompanyLogoFileNameType" INTEGER NOT NULL,
    "CompanyLogoFileName" TEXT COLLATE NOCASE NOT NULL,
    "BorderLayerName" TEXT COLLATE NOCASE NOT NULL,
    "EnableDwfOptions" INTEGER NOT NULL,
    "EnableSteelDetailerOptions" INTEGER NOT NULL,
    "EmailBoxFolderName" TEXT COLLATE NOCASE NOT NULL,
    "PreviewHandlerAssociationsText" TEXT COLLATE NOCASE NOT NULL,
    "ImportDocumentIncludeFileTypes" TEXT COLLATE NOCASE NOT NULL,
    "ImportDocumentExcludeFolders" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_Configuration_Contact_DefaultIssueCheckedByContactId" FOREIGN KEY ("DefaultIssueCheckedByContactId") REFERENCES "Contact" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_Configuration_Contact_DefaultIssueDrawnByContactId" FOREIGN KEY ("DefaultIssueDrawnByContactId") REFERENCES "Contact" ("Id") ON DELETE RESTRICT
)
GO

CREATE TABLE "ContactNote" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_ContactNote" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Tags" TEXT COLLATE NOCASE NOT NULL,
    "Notes" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_ContactNote_Contact_Id" FOREIGN KEY ("Id") REFERENCES "Contact" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "Operator" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Operator" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "UserName" TEXT COLLATE NOCASE NOT NULL,
    "PasswordHash" TEXT COLLATE NOCASE NULL,
    "DisplayName" TEXT COLLATE NOCASE NOT NULL,
    "Initials" TEXT COLLATE NOCASE NOT NULL,
    "Certification" TEXT COLLATE NOCASE NOT NULL,
    "Signature" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_Operator_Contact_Id" FOREIGN KEY ("Id") REFERENCES "Contact" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "Address" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Address" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Description" TEXT COLLATE NOCASE NOT NULL,
    "Line1" TEXT COLLATE NOCASE NOT NULL,
    "Line2" TEXT COLLATE NOCASE NOT NULL,
    "Line3" TEXT COLLATE NOCASE NOT NULL,
    "Locality" TEXT COLLATE NOCASE NOT NULL,
    "State" TEXT COLLATE NOCASE NOT NULL,
    "PostCode" TEXT COLLATE NOCASE NOT NULL,
    "CountryCode" TEXT COLLATE NOCASE NOT NULL,
    "SortOrder" INTEGER NOT NULL,
    CONSTRAINT "FK_Address_Country_CountryCode" FOREIGN KEY ("CountryCode") REFERENCES "Country" ("Code") ON DELETE CASCADE
)
GO

CREATE TABLE "DocumentClassProperty" (
    "DocumentClassId" TEXT COLLATE NOCASE NOT NULL,
    "Type" INTEGER NOT NULL,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "IsRequired" INTEGER NOT NULL,
    "SortOrder" INTEGER NOT NULL,
    CONSTRAINT "PK_DocumentClassProperty" PRIMARY KEY ("DocumentClassId", "Type"),
    CONSTRAINT "FK_DocumentClassProperty_DocumentClass_DocumentClassId" FOREIGN KEY ("DocumentClassId") REFERENCES "DocumentClass" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DocumentCollectionTypeClass" (
    "DocumentCollectionTypeId" TEXT COLLATE NOCASE NOT NULL,
    "DocumentClassId" TEXT COLLATE NOCASE NOT NULL,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "SortOrder" INTEGER NOT NULL,
    CONSTRAINT "PK_DocumentCollectionTypeClass" PRIMARY KEY ("DocumentCollectionTypeId", "DocumentClassId"),
    CONSTRAINT "FK_DocumentCollectionTypeClass_DocumentClass_DocumentClassId" FOREIGN KEY ("DocumentClassId") REFERENCES "DocumentClass" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_DocumentCollectionTypeClass_DocumentCollectionType_DocumentCollectionTypeId" FOREIGN KEY ("DocumentCollectionTypeId") REFERENCES "DocumentCollectionType" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DocumentCollectionTypeProperty" (
    "DocumentCollectionTypeId" TEXT COLLATE NOCASE NOT NULL,
    "Type" INTEGER NOT NULL,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "SortOrder" INTEGER NOT NULL,
    CONSTRAINT "PK_DocumentCollectionTypeProperty" PRIMARY KEY ("DocumentCollectionTypeId", "Type"),
    CONSTRAINT "FK_DocumentCollectionTypeProperty_DocumentCollectionType_DocumentCollectionTypeId" FOREIGN KEY ("DocumentCollectionTypeId") REFERENCES "DocumentCollectionType" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "CompanyEmailAddress" (
    "CompanyId" TEXT COLLATE NOCASE NOT NULL,
    "EmailAddressId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_CompanyEmailAddress" PRIMARY KEY ("CompanyId", "EmailAddressId"),
    CONSTRAINT "FK_CompanyEmailAddress_Company_CompanyId" FOREIGN KEY ("CompanyId") REFERENCES "Company" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_CompanyEmailAddress_EmailAddress_EmailAddressId" FOREIGN KEY ("EmailAddressId") REFERENCES "EmailAddress" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "ContactEmailAddress" (
    "ContactId" TEXT COLLATE NOCASE NOT NULL,
    "EmailAddressId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_ContactEmailAddress" PRIMARY KEY ("ContactId", "EmailAddressId"),
    CONSTRAINT "FK_ContactEmailAddress_Contact_ContactId" FOREIGN KEY ("ContactId") REFERENCES "Contact" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_ContactEmailAddress_EmailAddress_EmailAddressId" FOREIGN KEY ("EmailAddressId") REFERENCES "EmailAddress" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "GenericObject" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_GenericObject" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "GenericClassId" TEXT COLLATE NOCASE NOT NULL,
    "ParentGenericObjectId" TEXT COLLATE NOCASE NULL,
    "Type" INTEGER NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_GenericObject_GenericClass_GenericClassId" FOREIGN KEY ("GenericClassId") REFERENCES "GenericClass" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_GenericObject_GenericObject_ParentGenericObjectId" FOREIGN KEY ("ParentGenericObjectId") REFERENCES "GenericObject" ("Id") ON DELETE RESTRICT
)
GO

CREATE TABLE "OutIssueAdviceTemplateColumn" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_OutIssueAdviceTemplateColumn" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "OutIssueAdviceTemplateId" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NULL,
    "Width" INTEGER NOT NULL,
    "HasLeftBorder" INTEGER NOT NULL,
    "SortOrder" INTEGER NOT NULL,
    CONSTRAINT "FK_OutIssueAdviceTemplateColumn_OutIssueAdviceTemplate_OutIssueAdviceTemplateId" FOREIGN KEY ("OutIssueAdviceTemplateId") REFERENCES "OutIssueAdviceTemplate" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "CompanyPhoneNumber" (
    "CompanyId" TEXT COLLATE NOCASE NOT NULL,
    "PhoneNumberId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_CompanyPhoneNumber" PRIMARY KEY ("CompanyId", "PhoneNumberId"),
    CONSTRAINT "FK_CompanyPhoneNumber_Company_CompanyId" FOREIGN KEY ("CompanyId") REFERENCES "Company" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_CompanyPhoneNumber_PhoneNumber_PhoneNumberId" FOREIGN KEY ("PhoneNumberId") REFERENCES "PhoneNumber" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "ContactPhoneNumber" (
    "ContactId" TEXT COLLATE NOCASE NOT NULL,
    "PhoneNumberId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_ContactPhoneNumber" PRIMARY KEY ("ContactId", "PhoneNumberId"),
    CONSTRAINT "FK_ContactPhoneNumber_Contact_ContactId" FOREIGN KEY ("ContactId") REFERENCES "Contact" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_ContactPhoneNumber_PhoneNumber_PhoneNumberId" FOREIGN KEY ("PhoneNumberId") REFERENCES "PhoneNumber" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "JobBase" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_JobBase" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "ProjectId" TEXT COLLATE NOCASE NOT NULL,
    "Number" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "InternalName" TEXT COLLATE NOCASE NOT NULL,
    "FolderType" INTEGER NOT NULL,
    "Folder" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_JobBase_ProjectBase_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "ProjectBase" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "Project" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Project" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "CompanyId" TEXT COLLATE NOCASE NULL,
    "OutIssueAdviceTemplateId" TEXT COLLATE NOCASE NULL,
    "AlternativeNumber" TEXT COLLATE NOCASE NOT NULL,
    "MapProjectDrive" INTEGER NOT NULL,
    "ProjectDriveLetter" TEXT COLLATE NOCASE NOT NULL,
    "ProjectDriveLabel" TEXT COLLATE NOCASE NOT NULL,
    "IssueFolder" TEXT COLLATE NOCASE NOT NULL,
    "ReportFolderType" INTEGER NOT NULL,
    "ReportFolder" TEXT COLLATE NOCASE NOT NULL,
    "ServerFolderType" INTEGER NOT NULL,
    "ServerFolder" TEXT COLLATE NOCASE NOT NULL,
    "MapServerDrive" INTEGER NOT NULL,
    "ServerDriveLetter" TEXT COLLATE NOCASE NOT NULL,
    "ServerDriveLabel" TEXT COLLATE NOCASE NOT NULL,
    "StandardsFolderType" INTEGER NOT NULL,
    "StandardsFolder" TEXT COLLATE NOCASE NOT NULL,
    "MapStandardsDrive" INTEGER NOT NULL,
    "StandardsDriveLetter" TEXT COLLATE NOCASE NOT NULL,
    "StandardsDriveLabel" TEXT COLLATE NOCASE NOT NULL,
    "MapJobDrive" INTEGER NOT NULL,
    "JobDriveLetter" TEXT COLLATE NOCASE NOT NULL,
    "DrawingNameFormat" TEXT COLLATE NOCASE NOT NULL,
    "DrawingPlotNameFormat" TEXT COLLATE NOCASE NOT NULL,
    "RevisionCodePrefix" TEXT COLLATE NOCASE NOT NULL,
    "RevisionCodeSuffix" TEXT COLLATE NOCASE NOT NULL,
    "WorkInProgressChar" TEXT COLLATE NOCASE NOT NULL,
    "CheckPrintChar" TEXT COLLATE NOCASE NOT NULL,
    "CheckApprovedChar" TEXT COLLATE NOCASE NOT NULL,
    "PreliminaryRevisionCodeType" INTEGER NOT NULL,
    "ForTenderRevisionCodeType" INTEGER NOT NULL,
    "ApprovalRevisionCodeType" INTEGER NOT NULL,
    "ApprovalRevPrefix" TEXT COLLATE NOCASE NOT NULL,
    "ApprovalRevStartAtOne" INTEGER NOT NULL,
    "ApprovalRevMinDigits" INTEGER NOT NULL,
    "ConstructionRevisionCodeType" INTEGER NOT NULL,
    "ConstructionRevPrefix" TEXT COLLATE NOCASE NOT NULL,
    "ConstructionRevStartAtOne" INTEGER NOT NULL,
    "ConstructionRevMinDigits" INTEGER NOT NULL,
    "RevisionLettersToOmit" TEXT COLLATE NOCASE NOT NULL,
    "SingleLetterRevisionCodePrefix" TEXT COLLATE NOCASE NOT NULL,
    "IsStaticAsBuiltRevisionCode" INTEGER NOT NULL,
    "StaticAsBuiltRevisionCode" TEXT COLLATE NOCASE NOT NULL,
    "IsStaticRedundantRevisionCode" INTEGER NOT NULL,
    "StaticRedundantRevisionCode" TEXT COLLATE NOCASE NOT NULL,
    "AlternativeRevisionCodeSeed" TEXT COLLATE NOCASE NOT NULL,
    "ConstructionRevsDisplayPreliminary" INTEGER NOT NULL,
    "ConstructionRevsDisplayForApproval" INTEGER NOT NULL,
    "ConstructionRevsDisplayForTender" INTEGER NOT NULL,
    "AsBuiltRevsDisplayAsBuiltOnly" INTEGER NOT NULL,
    "DrawnByAlias" TEXT COLLATE NOCASE NOT NULL,
    "CheckedByAlias" TEXT COLLATE NOCASE NOT NULL,
    "ApprovedByAlias" TEXT COLLATE NOCASE NOT NULL,
    "DesignedByAlias" TEXT COLLATE NOCASE NOT NULL,
    "VerifiedByAlias" TEXT COLLATE NOCASE NOT NULL,
    "DirectedByAlias" TEXT COLLATE NOCASE NOT NULL,
    "AuthorisedByAlias" TEXT COLLATE NOCASE NOT NULL,
    "WorkInProgressStatus" TEXT COLLATE NOCASE NOT NULL,
    "PreliminaryStatus" TEXT COLLATE NOCASE NOT NULL,
    "ForApprovalStatus" TEXT COLLATE NOCASE NOT NULL,
    "ForTenderStatus" TEXT COLLATE NOCASE NOT NULL,
    "ForConstructionStatus" TEXT COLLATE NOCASE NOT NULL,
    "NotForConstructionStatus" TEXT COLLATE NOCASE NOT NULL,
    "AsBuiltStatus" TEXT COLLATE NOCASE NOT NULL,
    "RedundantStatus" TEXT COLLATE NOCASE NOT NULL,
    "CheckPrintSuffixStatus" TEXT COLLATE NOCASE NOT NULL,
    "CheckApprovedSuffixStatus" TEXT COLLATE NOCASE NOT NULL,
    "OutIssueEmailType" INTEGER NOT NULL,
    "OutIssueAdviceOutlookTemplateType" INTEGER NOT NULL,
    "OutIssueAdviceOutlookTemplate" TEXT COLLATE NOCASE NOT NULL,
    "DateCreated" datetime2(0) NOT NULL,
    CONSTRAINT "FK_Project_Company_CompanyId" FOREIGN KEY ("CompanyId") REFERENCES "Company" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_Project_ProjectBase_Id" FOREIGN KEY ("Id") REFERENCES "ProjectBase" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "ProjectTemplateDocumentCollection" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_ProjectTemplateDocumentCollection" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "ProjectTemplateId" TEXT COLLATE NOCASE NOT NULL,
    "DocumentCollectionTypeId" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Folder" TEXT COLLATE NOCASE NOT NULL,
    "ImportExistingFiles" INTEGER NOT NULL,
    CONSTRAINT "FK_ProjectTemplateDocumentCollection_DocumentCollectionType_DocumentCollectionTypeId" FOREIGN KEY ("DocumentCollectionTypeId") REFERENCES "DocumentCollectionType" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_ProjectTemplateDocumentCollection_ProjectTemplate_ProjectTemplateId" FOREIGN KEY ("ProjectTemplateId") REFERENCES "ProjectTemplate" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "ProjectTemplateEmailBox" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_ProjectTemplateEmailBox" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "ProjectTemplateId" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Folder" TEXT COLLATE NOCASE NOT NULL,
    "ImportExistingFiles" INTEGER NOT NULL,
    CONSTRAINT "FK_ProjectTemplateEmailBox_ProjectTemplate_ProjectTemplateId" FOREIGN KEY ("ProjectTemplateId") REFERENCES "ProjectTemplate" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "ProjectTemplateJob" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_ProjectTemplateJob" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "ProjectTemplateId" TEXT COLLATE NOCASE NOT NULL,
    "Number" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "InternalName" TEXT COLLATE NOCASE NOT NULL,
    "Folder" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_ProjectTemplateJob_ProjectTemplate_ProjectTemplateId" FOREIGN KEY ("ProjectTemplateId") REFERENCES "ProjectTemplate" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "ReportTemplateField" (
    "ReportTemplateId" TEXT COLLATE NOCASE NOT NULL,
    "Field" INTEGER NOT NULL,
    "IsVisible" INTEGER NOT NULL,
    "Header" TEXT COLLATE NOCASE NOT NULL,
    "AlignmentHorizontal" INTEGER NOT NULL,
    "SortOrder" INTEGER NOT NULL,
    CONSTRAINT "PK_ReportTemplateField" PRIMARY KEY ("ReportTemplateId", "Field"),
    CONSTRAINT "FK_ReportTemplateField_ReportTemplate_ReportTemplateId" FOREIGN KEY ("ReportTemplateId") REFERENCES "ReportTemplate" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "ReportTemplateOption" (
    "ReportTemplateId" TEXT COLLATE NOCASE NOT NULL,
    "Option" INTEGER NOT NULL,
    "Value" INTEGER NOT NULL,
    CONSTRAINT "PK_ReportTemplateOption" PRIMARY KEY ("ReportTemplateId", "Option"),
    CONSTRAINT "FK_ReportTemplateOption_ReportTemplate_ReportTemplateId" FOREIGN KEY ("ReportTemplateId") REFERENCES "ReportTemplate" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "Authorisation" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Authorisation" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "RoleId" TEXT COLLATE NOCASE NOT NULL,
    "CanView" INTEGER NOT NULL,
    "CanCreate" INTEGER NOT NULL,
    "CanEdit" INTEGER NOT NULL,
    "CanDelete" INTEGER NOT NULL,
    CONSTRAINT "FK_Authorisation_Role_RoleId" FOREIGN KEY ("RoleId") REFERENCES "Role" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "SiteConfigurationFolder" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_SiteConfigurationFolder" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "SiteConfigurationId" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Folder" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_SiteConfigurationFolder_SiteConfigurationBase_SiteConfigurationId" FOREIGN KEY ("SiteConfigurationId") REFERENCES "SiteConfigurationBase" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "PropertyType" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_PropertyType" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "DataType" INTEGER NOT NULL,
    "CategoricalDataTypeId" TEXT COLLATE NOCASE NULL,
    "UnitTypeId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_PropertyType_CategoricalDataType_CategoricalDataTypeId" FOREIGN KEY ("CategoricalDataTypeId") REFERENCES "CategoricalDataType" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_PropertyType_UnitType_UnitTypeId" FOREIGN KEY ("UnitTypeId") REFERENCES "UnitType" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "OperatorRole" (
    "OperatorId" TEXT COLLATE NOCASE NOT NULL,
    "RoleId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_OperatorRole" PRIMARY KEY ("OperatorId", "RoleId"),
    CONSTRAINT "FK_OperatorRole_Operator_OperatorId" FOREIGN KEY ("OperatorId") REFERENCES "Operator" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_OperatorRole_Role_RoleId" FOREIGN KEY ("RoleId") REFERENCES "Role" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "CompanyAddress" (
    "CompanyId" TEXT COLLATE NOCASE NOT NULL,
    "AddressId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_CompanyAddress" PRIMARY KEY ("CompanyId", "AddressId"),
    CONSTRAINT "FK_CompanyAddress_Address_AddressId" FOREIGN KEY ("AddressId") REFERENCES "Address" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_CompanyAddress_Company_CompanyId" FOREIGN KEY ("CompanyId") REFERENCES "Company" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "SiteConfiguration" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_SiteConfiguration" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "AddressId" TEXT COLLATE NOCASE NULL,
    "PhonePhoneNumberId" TEXT COLLATE NOCASE NULL,
    "FaxPhoneNumberId" TEXT COLLATE NOCASE NULL,
    "EmailAddressId" TEXT COLLATE NOCASE NULL,
    "IncludeWebsite" INTEGER NOT NULL,
    CONSTRAINT "FK_SiteConfiguration_Address_AddressId" FOREIGN KEY ("AddressId") REFERENCES "Address" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_SiteConfiguration_EmailAddress_EmailAddressId" FOREIGN KEY ("EmailAddressId") REFERENCES "EmailAddress" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_SiteConfiguration_PhoneNumber_FaxPhoneNumberId" FOREIGN KEY ("FaxPhoneNumberId") REFERENCES "PhoneNumber" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_SiteConfiguration_SiteConfigurationBase_Id" FOREIGN KEY ("Id") REFERENCES "SiteConfigurationBase" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_SiteConfiguration_PhoneNumber_PhonePhoneNumberId" FOREIGN KEY ("PhonePhoneNumberId") REFERENCES "PhoneNumber" ("Id") ON DELETE RESTRICT
)
GO

CREATE TABLE "ProjectGenericObject" (
    "GenericObjectId" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_ProjectGenericObject" PRIMARY KEY,
    "ProjectId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_ProjectGenericObject_GenericObject_GenericObjectId" FOREIGN KEY ("GenericObjectId") REFERENCES "GenericObject" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_ProjectGenericObject_ProjectBase_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "ProjectBase" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "Job" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Job" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "AlternativeNumber" TEXT COLLATE NOCASE NOT NULL,
    "DriveLabel" TEXT COLLATE NOCASE NOT NULL,
    "DrawingsFolder" TEXT COLLATE NOCASE NOT NULL,
    "ReportFolderType" INTEGER NOT NULL,
    "ReportFolder" TEXT COLLATE NOCASE NOT NULL,
    "SupersededFolderType" INTEGER NOT NULL,
    "SupersededFolder" TEXT COLLATE NOCASE NOT NULL,
    "DateCreated" datetime2(0) NOT NULL,
    CONSTRAINT "FK_Job_JobBase_Id" FOREIGN KEY ("Id") REFERENCES "JobBase" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "ModelBase" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_ModelBase" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "JobId" TEXT COLLATE NOCASE NOT NULL,
    "Category" TEXT COLLATE NOCASE NOT NULL,
    "FolderType" INTEGER NOT NULL,
    "FileName" TEXT COLLATE NOCASE NOT NULL,
    "Tags" TEXT COLLATE NOCASE NOT NULL,
    "Notes" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_ModelBase_JobBase_JobId" FOREIGN KEY ("JobId") REFERENCES "JobBase" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "Bookmark" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Bookmark" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Category" TEXT COLLATE NOCASE NOT NULL,
    "ProjectId" TEXT COLLATE NOCASE NULL,
    "CompanyId" TEXT COLLATE NOCASE NULL,
    "ContactId" TEXT COLLATE NOCASE NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Url" TEXT COLLATE NOCASE NOT NULL,
    "Tags" TEXT COLLATE NOCASE NOT NULL,
    "Notes" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_Bookmark_Company_CompanyId" FOREIGN KEY ("CompanyId") REFERENCES "Company" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_Bookmark_Contact_ContactId" FOREIGN KEY ("ContactId") REFERENCES "Contact" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_Bookmark_Project_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "Project" ("Id") ON DELETE RESTRICT
)
GO

CREATE TABLE "DocumentCollection" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DocumentCollection" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "DocumentCollectionTypeId" TEXT COLLATE NOCASE NOT NULL,
    "ProjectId" TEXT COLLATE NOCASE NULL,
    "CompanyId" TEXT COLLATE NOCASE NULL,
    "ContactId" TEXT COLLATE NOCASE NULL,
    "Owner" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "FolderType" INTEGER NOT NULL,
    "Folder" TEXT COLLATE NOCASE NOT NULL,
    "SupersededFolderType" INTEGER NOT NULL,
    "SupersededFolder" TEXT COLLATE NOCASE NOT NULL,
    "SupersedeOnRevUp" INTEGER NOT NULL,
    "Tags" TEXT COLLATE NOCASE NOT NULL,
    "Notes" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_DocumentCollection_Company_CompanyId" FOREIGN KEY ("CompanyId") REFERENCES "Company" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_DocumentCollection_Contact_ContactId" FOREIGN KEY ("ContactId") REFERENCES "Contact" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_DocumentCollection_DocumentCollectionType_DocumentCollectionTypeId" FOREIGN KEY ("DocumentCollectionTypeId") REFERENCES "DocumentCollectionType" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_DocumentCollection_Project_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "Project" ("Id") ON DELETE RESTRICT
)
GO

CREATE TABLE "DrawingTitle" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DrawingTitle" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "ProjectId" TEXT COLLATE NOCASE NULL,
    "Line" INTEGER NOT NULL,
    "Title" TEXT COLLATE NOCASE NOT NULL,
    "SortOrder" INTEGER NOT NULL,
    CONSTRAINT "FK_DrawingTitle_Project_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "Project" ("Id") ON DELETE RESTRICT
)
GO

CREATE TABLE "DrawingType" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DrawingType" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "ProjectId" TEXT COLLATE NOCASE NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "SortOrder" INTEGER NOT NULL,
    "BorderFileNameType" INTEGER NOT NULL,
    "BorderFileName" TEXT COLLATE NOCASE NOT NULL,
    "DefaultPlotSettingId" TEXT COLLATE NOCASE NULL,
    "DwfPlotSettingId" TEXT COLLATE NOCASE NULL,
    "PdfPlotSettingId" TEXT COLLATE NOCASE NULL,
    CONSTRAINT "FK_DrawingType_PlotSetting_DefaultPlotSettingId" FOREIGN KEY ("DefaultPlotSettingId") REFERENCES "PlotSetting" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_DrawingType_PlotSetting_DwfPlotSettingId" FOREIGN KEY ("DwfPlotSettingId") REFERENCES "PlotSetting" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_DrawingType_PlotSetting_PdfPlotSettingId" FOREIGN KEY ("PdfPlotSettingId") REFERENCES "PlotSetting" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_DrawingType_Project_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "Project" ("Id") ON DELETE RESTRICT
)
GO

CREATE TABLE "EmailBox" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_EmailBox" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "ProjectId" TEXT COLLATE NOCASE NULL,
    "CompanyId" TEXT COLLATE NOCASE NULL,
    "ContactId" TEXT COLLATE NOCASE NULL,
    "Owner" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "FolderType" INTEGER NOT NULL,
    "Folder" TEXT COLLATE NOCASE NOT NULL,
    "Taxonomy" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_EmailBox_Company_CompanyId" FOREIGN KEY ("CompanyId") REFERENCES "Company" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_EmailBox_Contact_ContactId" FOREIGN KEY ("ContactId") REFERENCES "Contact" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_EmailBox_Project_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "Project" ("Id") ON DELETE RESTRICT
)
GO

CREATE TABLE "InIssue" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_InIssue" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "ProjectId" TEXT COLLATE NOCASE NOT NULL,
    "Number" TEXT COLLATE NOCASE NOT NULL,
    "From" TEXT COLLATE NOCASE NOT NULL,
    "DateCreated" datetime2(0) NOT NULL,
    "DateReceived" datetime2(0) NOT NULL,
    "Subject" TEXT COLLATE NOCASE NOT NULL,
    "EmailMessage" TEXT COLLATE NOCASE NOT NULL,
    "AdviceMemo" TEXT COLLATE NOCASE NOT NULL,
    "AdviceFileName" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_InIssue_Project_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "Project" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "OutIssue" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_OutIssue" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "ProjectId" TEXT COLLATE NOCASE NOT NULL,
    "Category" TEXT COLLATE NOCASE NOT NULL,
    "Number" INTEGER NOT NULL,
    "AlternativeNumber" TEXT COLLATE NOCASE NOT NULL,
    "Date" datetime2(0) NOT NULL,
    "Subject" TEXT COLLATE NOCASE NOT NULL,
    "EmailMessage" TEXT COLLATE NOCASE NOT NULL,
    "AdviceMemo" TEXT COLLATE NOCASE NOT NULL,
    "UseDrawingAlternativeNumbers" INTEGER NOT NULL,
    "IncludeCsvDataFile" INTEGER NOT NULL,
    "IsCancelled" INTEGER NOT NULL,
    CONSTRAINT "FK_OutIssue_Project_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "Project" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "ProjectExcludedContact" (
    "ProjectId" TEXT COLLATE NOCASE NOT NULL,
    "CompanyId" TEXT COLLATE NOCASE NOT NULL,
    "ContactId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_ProjectExcludedContact" PRIMARY KEY ("ProjectId", "CompanyId", "ContactId"),
    CONSTRAINT "FK_ProjectExcludedContact_Company_CompanyId" FOREIGN KEY ("CompanyId") REFERENCES "Company" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_ProjectExcludedContact_Contact_ContactId" FOREIGN KEY ("ContactId") REFERENCES "Contact" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_ProjectExcludedContact_Project_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "Project" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "ProjectExtendedData" (
    "GenericObjectId" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_ProjectExtendedData" PRIMARY KEY,
    "ProjectId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_ProjectExtendedData_GenericObject_GenericObjectId" FOREIGN KEY ("GenericObjectId") REFERENCES "GenericObject" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_ProjectExtendedData_Project_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "Project" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "ProjectNote" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_ProjectNote" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Tags" TEXT COLLATE NOCASE NOT NULL,
    "Notes" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_ProjectNote_Project_Id" FOREIGN KEY ("Id") REFERENCES "Project" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "RelatedCompany" (
    "ProjectId" TEXT COLLATE NOCASE NOT NULL,
    "CompanyId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_RelatedCompany" PRIMARY KEY ("ProjectId", "CompanyId"),
    CONSTRAINT "FK_RelatedCompany_Company_CompanyId" FOREIGN KEY ("CompanyId") REFERENCES "Company" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_RelatedCompany_Project_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "Project" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "ProjectAuthorisation" (
    "ProjectId" TEXT COLLATE NOCASE NOT NULL,
    "AuthorisationId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_ProjectAuthorisation" PRIMARY KEY ("ProjectId", "AuthorisationId"),
    CONSTRAINT "FK_ProjectAuthorisation_Authorisation_AuthorisationId" FOREIGN KEY ("AuthorisationId") REFERENCES "Authorisation" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_ProjectAuthorisation_Project_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "Project" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "GenericClassProperty" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_GenericClassProperty" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "GenericClassId" TEXT COLLATE NOCASE NOT NULL,
    "PropertyTypeId" TEXT COLLATE NOCASE NOT NULL,
    "MinIntegerValue" INTEGER NOT NULL,
    "MaxIntegerValue" INTEGER NOT NULL,
    "MinDecimalValue" REAL NOT NULL,
    "MaxDecimalValue" REAL NOT NULL,
    "MinStringLength" INTEGER NOT NULL,
    "MaxStringLength" INTEGER NOT NULL,
    "IsDeprecated" INTEGER NOT NULL,
    "SortOrder" INTEGER NOT NULL,
    CONSTRAINT "FK_GenericClassProperty_GenericClass_GenericClassId" FOREIGN KEY ("GenericClassId") REFERENCES "GenericClass" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_GenericClassProperty_PropertyType_PropertyTypeId" FOREIGN KEY ("PropertyTypeId") REFERENCES "PropertyType" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "ProjectSite" (
    "ProjectId" TEXT COLLATE NOCASE NOT NULL,
    "SiteConfigurationId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_ProjectSite" PRIMARY KEY ("ProjectId", "SiteConfigurationId"),
    CONSTRAINT "FK_ProjectSite_Project_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "Project" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_ProjectSite_SiteConfiguration_SiteConfigurationId" FOREIGN KEY ("SiteConfigurationId") REFERENCES "SiteConfiguration" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DrawingGroup" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DrawingGroup" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "JobId" TEXT COLLATE NOCASE NOT NULL,
    "Category" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Notes" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_DrawingGroup_Job_JobId" FOREIGN KEY ("JobId") REFERENCES "Job" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DrawingBase" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DrawingBase" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "JobId" TEXT COLLATE NOCASE NOT NULL,
    "ModelId" TEXT COLLATE NOCASE NULL,
    "Number" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_DrawingBase_JobBase_JobId" FOREIGN KEY ("JobId") REFERENCES "JobBase" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_DrawingBase_ModelBase_ModelId" FOREIGN KEY ("ModelId") REFERENCES "ModelBase" ("Id") ON DELETE RESTRICT
)
GO

CREATE TABLE "Model" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Model" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_Model_ModelBase_Id" FOREIGN KEY ("Id") REFERENCES "ModelBase" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "Document" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Document" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "DocumentCollectionId" TEXT COLLATE NOCASE NOT NULL,
    "DocumentClassId" TEXT COLLATE NOCASE NOT NULL,
    "ApplicationType" INTEGER NOT NULL,
    "Category" TEXT COLLATE NOCASE NOT NULL,
    "Number" TEXT COLLATE NOCASE NOT NULL,
    "AlternativeNumber" TEXT COLLATE NOCASE NULL,
    "Type" TEXT COLLATE NOCASE NOT NULL,
    "Title1" TEXT COLLATE NOCASE NOT NULL,
    "Title2" TEXT COLLATE NOCASE NULL,
    "Title3" TEXT COLLATE NOCASE NULL,
    "Title4" TEXT COLLATE NOCASE NULL,
    "DateArchived" datetime2(0) NULL,
    "Tags" TEXT COLLATE NOCASE NULL,
    "Notes" TEXT COLLATE NOCASE NULL,
    "FileNameFormat" TEXT COLLATE NOCASE NOT NULL,
    "PdfNameFormat" TEXT COLLATE NOCASE NOT NULL,
    "RevisionCodePrefix" TEXT COLLATE NOCASE NOT NULL,
    "RevisionCodeSuffix" TEXT COLLATE NOCASE NOT NULL,
    "RevisionCodeFlags" INTEGER NOT NULL,
    CONSTRAINT "FK_Document_DocumentClass_DocumentClassId" FOREIGN KEY ("DocumentClassId") REFERENCES "DocumentClass" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_Document_DocumentCollection_DocumentCollectionId" FOREIGN KEY ("DocumentCollectionId") REFERENCES "DocumentCollection" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DocumentCollectionAuthorisation" (
    "DocumentCollectionId" TEXT COLLATE NOCASE NOT NULL,
    "AuthorisationId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_DocumentCollectionAuthorisation" PRIMARY KEY ("DocumentCollectionId", "AuthorisationId"),
    CONSTRAINT "FK_DocumentCollectionAuthorisation_Authorisation_AuthorisationId" FOREIGN KEY ("AuthorisationId") REFERENCES "Authorisation" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_DocumentCollectionAuthorisation_DocumentCollection_DocumentCollectionId" FOREIGN KEY ("DocumentCollectionId") REFERENCES "DocumentCollection" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DrawingTemplate" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DrawingTemplate" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "ProjectId" TEXT COLLATE NOCASE NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Category" TEXT COLLATE NOCASE NOT NULL,
    "DrawingTypeId" TEXT COLLATE NOCASE NOT NULL,
    "Title1" TEXT COLLATE NOCASE NOT NULL,
    "Title2" TEXT COLLATE NOCASE NOT NULL,
    "Title3" TEXT COLLATE NOCASE NOT NULL,
    "Title4" TEXT COLLATE NOCASE NOT NULL,
    "DrawnByContactId" TEXT COLLATE NOCASE NULL,
    "FolderType" INTEGER NOT NULL,
    "Folder" TEXT COLLATE NOCASE NOT NULL,
    "NameFormat" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_DrawingTemplate_DrawingType_DrawingTypeId" FOREIGN KEY ("DrawingTypeId") REFERENCES "DrawingType" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_DrawingTemplate_Contact_DrawnByContactId" FOREIGN KEY ("DrawnByContactId") REFERENCES "Contact" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_DrawingTemplate_Project_ProjectId" FOREIGN KEY ("ProjectId") REFERENCES "Project" ("Id") ON DELETE RESTRICT
)
GO

CREATE TABLE "DrawingTypeSitePlotSetting" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DrawingTypeSitePlotSetting" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "DrawingTypeId" TEXT COLLATE NOCASE NOT NULL,
    "SiteName" TEXT COLLATE NOCASE NOT NULL,
    "PlotSettingId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_DrawingTypeSitePlotSetting_DrawingType_DrawingTypeId" FOREIGN KEY ("DrawingTypeId") REFERENCES "DrawingType" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_DrawingTypeSitePlotSetting_PlotSetting_PlotSettingId" FOREIGN KEY ("PlotSettingId") REFERENCES "PlotSetting" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "Email" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Email" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "EmailBoxId" TEXT COLLATE NOCASE NOT NULL,
    "Category" TEXT COLLATE NOCASE NOT NULL,
    "Subject" TEXT COLLATE NOCASE NOT NULL,
    "FromAddress" TEXT COLLATE NOCASE NOT NULL,
    "FromName" TEXT COLLATE NOCASE NOT NULL,
    "DateReceived" datetime2(0) NOT NULL,
    "Body" TEXT COLLATE NOCASE NOT NULL,
    "FileName" TEXT COLLATE NOCASE NOT NULL,
    "Tags" TEXT COLLATE NOCASE NOT NULL,
    "Notes" TEXT COLLATE NOCASE NOT NULL,
    "IsArchived" INTEGER NOT NULL,
    CONSTRAINT "FK_Email_EmailBox_EmailBoxId" FOREIGN KEY ("EmailBoxId") REFERENCES "EmailBox" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "EmailBoxAuthorisation" (
    "EmailBoxId" TEXT COLLATE NOCASE NOT NULL,
    "AuthorisationId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_EmailBoxAuthorisation" PRIMARY KEY ("EmailBoxId", "AuthorisationId"),
    CONSTRAINT "FK_EmailBoxAuthorisation_Authorisation_AuthorisationId" FOREIGN KEY ("AuthorisationId") REFERENCES "Authorisation" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_EmailBoxAuthorisation_EmailBox_EmailBoxId" FOREIGN KEY ("EmailBoxId") REFERENCES "EmailBox" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "InTransmittal" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_InTransmittal" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "InIssueId" TEXT COLLATE NOCASE NOT NULL,
    "Number" TEXT COLLATE NOCASE NOT NULL,
    "DateReceived" datetime2(0) NOT NULL,
    "AdviceFileName" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_InTransmittal_InIssue_InIssueId" FOREIGN KEY ("InIssueId") REFERENCES "InIssue" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "OutIssueRecipient" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_OutIssueRecipient" PRIMARY KEY,
    "OutIssueId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_OutIssueRecipient_OutIssue_OutIssueId" FOREIGN KEY ("OutIssueId") REFERENCES "OutIssue" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "OutTransmittal" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_OutTransmittal" PRIMARY KEY,
    "OutIssueId" TEXT COLLATE NOCASE NOT NULL,
    "Number" INTEGER NOT NULL,
    CONSTRAINT "FK_OutTransmittal_OutIssue_OutIssueId" FOREIGN KEY ("OutIssueId") REFERENCES "OutIssue" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "BorderExtendedDataProperty" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_BorderExtendedDataProperty" PRIMARY KEY,
    "BorderId" TEXT COLLATE NOCASE NOT NULL,
    "GenericObjectType" INTEGER NOT NULL,
    "GenericClassPropertyId" TEXT COLLATE NOCASE NOT NULL,
    "Attribute" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_BorderExtendedDataProperty_Border_BorderId" FOREIGN KEY ("BorderId") REFERENCES "Border" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_BorderExtendedDataProperty_GenericClassProperty_GenericClassPropertyId" FOREIGN KEY ("GenericClassPropertyId") REFERENCES "GenericClassProperty" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "GenericObjectProperty" (
    "GenericObjectId" TEXT COLLATE NOCASE NOT NULL,
    "GenericClassPropertyId" TEXT COLLATE NOCASE NOT NULL,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "BoolValue" INTEGER NULL,
    "IntegerValue" INTEGER NULL,
    "DecimalValue" REAL NULL,
    "StringValue" TEXT COLLATE NOCASE NULL,
    "DateTimeValue" datetime2(0) NULL,
    "GuidValue" TEXT COLLATE NOCASE NULL,
    CONSTRAINT "PK_GenericObjectProperty" PRIMARY KEY ("GenericObjectId", "GenericClassPropertyId"),
    CONSTRAINT "FK_GenericObjectProperty_GenericClassProperty_GenericClassPropertyId" FOREIGN KEY ("GenericClassPropertyId") REFERENCES "GenericClassProperty" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_GenericObjectProperty_GenericObject_GenericObjectId" FOREIGN KEY ("GenericObjectId") REFERENCES "GenericObject" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "Drawing" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Drawing" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "IsPaperSpace" INTEGER NOT NULL,
    "Category" TEXT COLLATE NOCASE NOT NULL,
    "AlternativeNumber" TEXT COLLATE NOCASE NULL,
    "Title1" TEXT COLLATE NOCASE NULL,
    "Title2" TEXT COLLATE NOCASE NULL,
    "Title3" TEXT COLLATE NOCASE NOT NULL,
    "Title4" TEXT COLLATE NOCASE NOT NULL,
    "SheetNumber" INTEGER NOT NULL,
    "SheetTotal" INTEGER NOT NULL,
    "DrawingTypeId" TEXT COLLATE NOCASE NOT NULL,
    "ScaleFactor" TEXT COLLATE NOCASE NOT NULL,
    "ScaleDisplay" TEXT COLLATE NOCASE NOT NULL,
    "DrawnBy" TEXT COLLATE NOCASE NOT NULL,
    "DrawnDate" datetime2(0) NOT NULL,
    "DrawnCertification" TEXT COLLATE NOCASE NULL,
    "DrawnSignature" TEXT COLLATE NOCASE NULL,
    "CheckedBy" TEXT COLLATE NOCASE NULL,
    "CheckedDate" datetime2(0) NULL,
    "CheckedCertification" TEXT COLLATE NOCASE NULL,
    "CheckedSignature" TEXT COLLATE NOCASE NULL,
    "ApprovedBy" TEXT COLLATE NOCASE NULL,
    "ApprovedDate" datetime2(0) NULL,
    "ApprovedCertification" TEXT COLLATE NOCASE NULL,
    "ApprovedSignature" TEXT COLLATE NOCASE NULL,
    "DesignedBy" TEXT COLLATE NOCASE NULL,
    "DesignedDate" datetime2(0) NULL,
    "DesignedCertification" TEXT COLLATE NOCASE NULL,
    "DesignedSignature" TEXT COLLATE NOCASE NULL,
    "VerifiedBy" TEXT COLLATE NOCASE NULL,
    "VerifiedDate" datetime2(0) NULL,
    "VerifiedCertification" TEXT COLLATE NOCASE NULL,
    "VerifiedSignature" TEXT COLLATE NOCASE NULL,
    "DirectedBy" TEXT COLLATE NOCASE NULL,
    "DirectedDate" datetime2(0) NULL,
    "DirectedCertification" TEXT COLLATE NOCASE NULL,
    "DirectedSignature" TEXT COLLATE NOCASE NULL,
    "AuthorisedBy" TEXT COLLATE NOCASE NULL,
    "AuthorisedDate" datetime2(0) NULL,
    "AuthorisedCertification" TEXT COLLATE NOCASE NULL,
    "AuthorisedSignature" TEXT COLLATE NOCASE NULL,
    "FolderType" INTEGER NOT NULL,
    "Folder" TEXT COLLATE NOCASE NOT NULL,
    "NameFormat" TEXT COLLATE NOCASE NOT NULL,
    "BorderPath" TEXT COLLATE NOCASE NOT NULL,
    "Classification" TEXT COLLATE NOCASE NULL,
    "Client" TEXT COLLATE NOCASE NULL,
    "Comment" TEXT COLLATE NOCASE NULL,
    "Description" TEXT COLLATE NOCASE NULL,
    "Identifier" TEXT COLLATE NOCASE NULL,
    "Label" TEXT COLLATE NOCASE NULL,
    "MultilineText" TEXT COLLATE NOCASE NULL,
    "Remark" TEXT COLLATE NOCASE NULL,
    "Subject" TEXT COLLATE NOCASE NULL,
    "WorkflowStatus" TEXT COLLATE NOCASE NULL,
    "Tags" TEXT COLLATE NOCASE NULL,
    "Notes" TEXT COLLATE NOCASE NULL,
    CONSTRAINT "FK_Drawing_DrawingType_DrawingTypeId" FOREIGN KEY ("DrawingTypeId") REFERENCES "DrawingType" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_Drawing_DrawingBase_Id" FOREIGN KEY ("Id") REFERENCES "DrawingBase" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "SiteDatum" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_SiteDatum" PRIMARY KEY,
    "ModelId" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "Number" TEXT COLLATE NOCASE NOT NULL,
    "NumberPadding" INTEGER NOT NULL,
    "DatumBlock" TEXT COLLATE NOCASE NOT NULL,
    "PointBlock" TEXT COLLATE NOCASE NOT NULL,
    "Layer" TEXT COLLATE NOCASE NOT NULL,
    "InsertionPointX" REAL NOT NULL,
    "InsertionPointY" REAL NOT NULL,
    "InsertionPointZ" REAL NOT NULL,
    "XDirectionX" REAL NOT NULL,
    "XDirectionY" REAL NOT NULL,
    "XDirectionZ" REAL NOT NULL,
    "YDirectionX" REAL NOT NULL,
    "YDirectionY" REAL NOT NULL,
    "YDirectionZ" REAL NOT NULL,
    "Comments" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_SiteDatum_Model_ModelId" FOREIGN KEY ("ModelId") REFERENCES "Model" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DocumentDate" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DocumentDate" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "DateAccepted" datetime2(0) NULL,
    "DateCopyrighted" datetime2(0) NULL,
    "DateReleased" datetime2(0) NULL,
    "DateSubmitted" datetime2(0) NULL,
    "DateTaken" datetime2(0) NULL,
    CONSTRAINT "FK_DocumentDate_Document_Id" FOREIGN KEY ("Id") REFERENCES "Document" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DocumentNumeric" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DocumentNumeric" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "SheetNumber" INTEGER NULL,
    "SheetTotal" INTEGER NULL,
    "Quantity" INTEGER NULL,
    "IntegerNumber" INTEGER NULL,
    "DecimalNumber" REAL NULL,
    "Cost" REAL NULL,
    "Price" REAL NULL,
    "Amount" REAL NULL,
    "AmountPaid" REAL NULL,
    "Subtotal" REAL NULL,
    "Tax" REAL NULL,
    "Total" REAL NULL,
    "IsAssigned" INTEGER NOT NULL,
    "IsFlagged" INTEGER NOT NULL,
    "IsReleased" INTEGER NOT NULL,
    CONSTRAINT "FK_DocumentNumeric_Document_Id" FOREIGN KEY ("Id") REFERENCES "Document" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DocumentOperator" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DocumentOperator" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "CreatedBy" TEXT COLLATE NOCASE NULL,
    "CreatedDate" datetime2(0) NULL,
    "CreatedCertification" TEXT COLLATE NOCASE NULL,
    "CreatedSignature" TEXT COLLATE NOCASE NULL,
    "DrawnBy" TEXT COLLATE NOCASE NULL,
    "DrawnDate" datetime2(0) NULL,
    "DrawnCertification" TEXT COLLATE NOCASE NULL,
    "DrawnSignature" TEXT COLLATE NOCASE NULL,
    "CheckedBy" TEXT COLLATE NOCASE NULL,
    "CheckedDate" datetime2(0) NULL,
    "CheckedCertification" TEXT COLLATE NOCASE NULL,
    "CheckedSignature" TEXT COLLATE NOCASE NULL,
    "ApprovedBy" TEXT COLLATE NOCASE NULL,
    "ApprovedDate" datetime2(0) NULL,
    "ApprovedCertification" TEXT COLLATE NOCASE NULL,
    "ApprovedSignature" TEXT COLLATE NOCASE NULL,
    "DesignedBy" TEXT COLLATE NOCASE NULL,
    "DesignedDate" datetime2(0) NULL,
    "DesignedCertification" TEXT COLLATE NOCASE NULL,
    "DesignedSignature" TEXT COLLATE NOCASE NULL,
    "VerifiedBy" TEXT COLLATE NOCASE NULL,
    "VerifiedDate" datetime2(0) NULL,
    "VerifiedCertification" TEXT COLLATE NOCASE NULL,
    "VerifiedSignature" TEXT COLLATE NOCASE NULL,
    "DirectedBy" TEXT COLLATE NOCASE NULL,
    "DirectedDate" datetime2(0) NULL,
    "DirectedCertification" TEXT COLLATE NOCASE NULL,
    "DirectedSignature" TEXT COLLATE NOCASE NULL,
    "AuthorisedBy" TEXT COLLATE NOCASE NULL,
    "AuthorisedDate" datetime2(0) NULL,
    "AuthorisedCertification" TEXT COLLATE NOCASE NULL,
    "AuthorisedSignature" TEXT COLLATE NOCASE NULL,
    CONSTRAINT "FK_DocumentOperator_Document_Id" FOREIGN KEY ("Id") REFERENCES "Document" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DocumentRelatedFile" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DocumentRelatedFile" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "DocumentId" TEXT COLLATE NOCASE NOT NULL,
    "Code" TEXT COLLATE NOCASE NOT NULL,
    "FileName" TEXT COLLATE NOCASE NOT NULL,
    "IsReviewRequired" INTEGER NOT NULL,
    CONSTRAINT "FK_DocumentRelatedFile_Document_DocumentId" FOREIGN KEY ("DocumentId") REFERENCES "Document" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DocumentRevision" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DocumentRevision" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "DocumentId" TEXT COLLATE NOCASE NOT NULL,
    "Code" TEXT COLLATE NOCASE NOT NULL,
    "AlternativeCode" TEXT COLLATE NOCASE NULL,
    "Description" TEXT COLLATE NOCASE NOT NULL,
    "Date" datetime2(0) NOT NULL,
    "DateReceived" datetime2(0) NULL,
    "TransmittalNumber" TEXT COLLATE NOCASE NULL,
    "Status" TEXT COLLATE NOCASE NOT NULL,
    "Comment" TEXT COLLATE NOCASE NULL,
    "FileName" TEXT COLLATE NOCASE NOT NULL,
    "Tags" TEXT COLLATE NOCASE NULL,
    "Notes" TEXT COLLATE NOCASE NULL,
    "SortOrder" INTEGER NOT NULL,
    CONSTRAINT "FK_DocumentRevision_Document_DocumentId" FOREIGN KEY ("DocumentId") REFERENCES "Document" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DocumentStringAD" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DocumentStringAD" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "Abstract" TEXT COLLATE NOCASE NULL,
    "Account" TEXT COLLATE NOCASE NULL,
    "Album" TEXT COLLATE NOCASE NULL,
    "Alternative" TEXT COLLATE NOCASE NULL,
    "Artist" TEXT COLLATE NOCASE NULL,
    "Author" TEXT COLLATE NOCASE NULL,
    "Available" TEXT COLLATE NOCASE NULL,
    "Cast" TEXT COLLATE NOCASE NULL,
    "Classification" TEXT COLLATE NOCASE NULL,
    "Client" TEXT COLLATE NOCASE NULL,
    "Comment" TEXT COLLATE NOCASE NULL,
    "Compilation" TEXT COLLATE NOCASE NULL,
    "Composer" TEXT COLLATE NOCASE NULL,
    "Contact" TEXT COLLATE NOCASE NULL,
    "Contributor" TEXT COLLATE NOCASE NULL,
    "Copyright" TEXT COLLATE NOCASE NULL,
    "Coverage" TEXT COLLATE NOCASE NULL,
    "Department" TEXT COLLATE NOCASE NULL,
    "Description" TEXT COLLATE NOCASE NULL,
    "Discipline" TEXT COLLATE NOCASE NULL,
    "DiscNumber" TEXT COLLATE NOCASE NULL,
    "Division" TEXT COLLATE NOCASE NULL,
    CONSTRAINT "FK_DocumentStringAD_Document_Id" FOREIGN KEY ("Id") REFERENCES "Document" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DocumentStringEP" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DocumentStringEP" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "EpisodeNumber" TEXT COLLATE NOCASE NULL,
    "EpisodeId" TEXT COLLATE NOCASE NULL,
    "Event" TEXT COLLATE NOCASE NULL,
    "Extent" TEXT COLLATE NOCASE NULL,
    "Format" TEXT COLLATE NOCASE NULL,
    "Genre" TEXT COLLATE NOCASE NULL,
    "Grouping" TEXT COLLATE NOCASE NULL,
    "Identifier" TEXT COLLATE NOCASE NULL,
    "Importance" TEXT COLLATE NOCASE NULL,
    "Issued" TEXT COLLATE NOCASE NULL,
    "Label" TEXT COLLATE NOCASE NULL,
    "Language" TEXT COLLATE NOCASE NULL,
    "License" TEXT COLLATE NOCASE NULL,
    "Location" TEXT COLLATE NOCASE NULL,
    "Mediator" TEXT COLLATE NOCASE NULL,
    "Medium" TEXT COLLATE NOCASE NULL,
    "Modified" TEXT COLLATE NOCASE NULL,
    "Month" TEXT COLLATE NOCASE NULL,
    "MultilineText" TEXT COLLATE NOCASE NULL,
    "Network" TEXT COLLATE NOCASE NULL,
    "Orientation" TEXT COLLATE NOCASE NULL,
    "Priority" TEXT COLLATE NOCASE NULL,
    "Producer" TEXT COLLATE NOCASE NULL,
    "Provenance" TEXT COLLATE NOCASE NULL,
    "Publisher" TEXT COLLATE NOCASE NULL,
    CONSTRAINT "FK_DocumentStringEP_Document_Id" FOREIGN KEY ("Id") REFERENCES "Document" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DocumentStringRZ" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DocumentStringRZ" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "References" TEXT COLLATE NOCASE NULL,
    "Relation" TEXT COLLATE NOCASE NULL,
    "Remark" TEXT COLLATE NOCASE NULL,
    "Replaces" TEXT COLLATE NOCASE NULL,
    "Rights" TEXT COLLATE NOCASE NULL,
    "RightsHolder" TEXT COLLATE NOCASE NULL,
    "Scale" TEXT COLLATE NOCASE NULL,
    "Screenwriter" TEXT COLLATE NOCASE NULL,
    "Season" TEXT COLLATE NOCASE NULL,
    "Sensitivity" TEXT COLLATE NOCASE NULL,
    "Show" TEXT COLLATE NOCASE NULL,
    "Subject" TEXT COLLATE NOCASE NULL,
    "Source" TEXT COLLATE NOCASE NULL,
    "Spatial" TEXT COLLATE NOCASE NULL,
    "Summary" TEXT COLLATE NOCASE NULL,
    "Temporal" TEXT COLLATE NOCASE NULL,
    "Time" TEXT COLLATE NOCASE NULL,
    "TrackNumber" TEXT COLLATE NOCASE NULL,
    "URL" TEXT COLLATE NOCASE NULL,
    "Valid" TEXT COLLATE NOCASE NULL,
    "WorkflowStatus" TEXT COLLATE NOCASE NULL,
    "Year" TEXT COLLATE NOCASE NULL,
    "YearMonth" TEXT COLLATE NOCASE NULL,
    "YearReleased" TEXT COLLATE NOCASE NULL,
    CONSTRAINT "FK_DocumentStringRZ_Document_Id" FOREIGN KEY ("Id") REFERENCES "Document" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "EmailAttachment" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_EmailAttachment" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "EmailId" TEXT COLLATE NOCASE NOT NULL,
    "FileName" TEXT COLLATE NOCASE NOT NULL,
    "Notes" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_EmailAttachment_Email_EmailId" FOREIGN KEY ("EmailId") REFERENCES "Email" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "EmailRecipient" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_EmailRecipient" PRIMARY KEY,
    "EmailId" TEXT COLLATE NOCASE NOT NULL,
    "Address" TEXT COLLATE NOCASE NOT NULL,
    "Name" TEXT COLLATE NOCASE NOT NULL,
    "ToCcBcc" INTEGER NOT NULL,
    CONSTRAINT "FK_EmailRecipient_Email_EmailId" FOREIGN KEY ("EmailId") REFERENCES "Email" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "InTransmittalItem" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_InTransmittalItem" PRIMARY KEY,
    "InTransmittalId" TEXT COLLATE NOCASE NOT NULL,
    "FileName" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_InTransmittalItem_InTransmittal_InTransmittalId" FOREIGN KEY ("InTransmittalId") REFERENCES "InTransmittal" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "OutIssueRecipientCompanyAddress" (
    "OutIssueRecipientId" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_OutIssueRecipientCompanyAddress" PRIMARY KEY,
    "CompanyId" TEXT COLLATE NOCASE NOT NULL,
    "ContactId" TEXT COLLATE NOCASE NULL,
    "AddressId" TEXT COLLATE NOCASE NOT NULL,
    "ConNoteNumber" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_OutIssueRecipientCompanyAddress_Company_CompanyId" FOREIGN KEY ("CompanyId") REFERENCES "Company" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_OutIssueRecipientCompanyAddress_Contact_ContactId" FOREIGN KEY ("ContactId") REFERENCES "Contact" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_OutIssueRecipientCompanyAddress_OutIssueRecipient_OutIssueRecipientId" FOREIGN KEY ("OutIssueRecipientId") REFERENCES "OutIssueRecipient" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_OutIssueRecipientCompanyAddress_CompanyAddress_CompanyId_AddressId" FOREIGN KEY ("CompanyId", "AddressId") REFERENCES "CompanyAddress" ("CompanyId", "AddressId") ON DELETE CASCADE
)
GO

CREATE TABLE "OutIssueRecipientEmail" (
    "OutIssueRecipientId" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_OutIssueRecipientEmail" PRIMARY KEY,
    "CompanyId" TEXT COLLATE NOCASE NULL,
    "CompanyEmailAddressId" TEXT COLLATE NOCASE NULL,
    "ContactId" TEXT COLLATE NOCASE NULL,
    "ContactEmailAddressId" TEXT COLLATE NOCASE NULL,
    "Email" TEXT COLLATE NOCASE NOT NULL,
    "EmailToCcBcc" INTEGER NOT NULL,
    "IsAdviceOnly" INTEGER NOT NULL,
    "IsWebPortalRecipient" INTEGER NOT NULL,
    "WebPortalLinkId" TEXT COLLATE NOCASE NULL,
    CONSTRAINT "FK_OutIssueRecipientEmail_Company_CompanyId" FOREIGN KEY ("CompanyId") REFERENCES "Company" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_OutIssueRecipientEmail_Contact_ContactId" FOREIGN KEY ("ContactId") REFERENCES "Contact" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_OutIssueRecipientEmail_OutIssueRecipient_OutIssueRecipientId" FOREIGN KEY ("OutIssueRecipientId") REFERENCES "OutIssueRecipient" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_OutIssueRecipientEmail_CompanyEmailAddress_CompanyId_CompanyEmailAddressId" FOREIGN KEY ("CompanyId", "CompanyEmailAddressId") REFERENCES "CompanyEmailAddress" ("CompanyId", "EmailAddressId") ON DELETE RESTRICT,
    CONSTRAINT "FK_OutIssueRecipientEmail_ContactEmailAddress_ContactId_ContactEmailAddressId" FOREIGN KEY ("ContactId", "ContactEmailAddressId") REFERENCES "ContactEmailAddress" ("ContactId", "EmailAddressId") ON DELETE RESTRICT
)
GO

CREATE TABLE "OutTransmittalReceipt" (
    "OutTransmittalId" TEXT COLLATE NOCASE NOT NULL,
    "OutIssueRecipientId" TEXT COLLATE NOCASE NOT NULL,
    "Date" datetime2(0) NOT NULL,
    CONSTRAINT "PK_OutTransmittalReceipt" PRIMARY KEY ("OutTransmittalId", "OutIssueRecipientId"),
    CONSTRAINT "FK_OutTransmittalReceipt_OutIssueRecipient_OutIssueRecipientId" FOREIGN KEY ("OutIssueRecipientId") REFERENCES "OutIssueRecipient" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_OutTransmittalReceipt_OutTransmittal_OutTransmittalId" FOREIGN KEY ("OutTransmittalId") REFERENCES "OutTransmittal" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "Bolt" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_Bolt" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "DrawingId" TEXT COLLATE NOCASE NOT NULL,
    "MemberMark" TEXT COLLATE NOCASE NOT NULL,
    "Location" TEXT COLLATE NOCASE NOT NULL,
    "Quantity" INTEGER NOT NULL,
    "Description" TEXT COLLATE NOCASE NOT NULL,
    "Diameter" REAL NOT NULL,
    "Length" REAL NOT NULL,
    "Grade" TEXT COLLATE NOCASE NOT NULL,
    "Tension" TEXT COLLATE NOCASE NOT NULL,
    "GripPly" TEXT COLLATE NOCASE NOT NULL,
    "Treatment" TEXT COLLATE NOCASE NOT NULL,
    "LoadWashers" INTEGER NOT NULL,
    "ExtraWashers" INTEGER NOT NULL,
    "BevelWashers" INTEGER NOT NULL,
    "LockNuts" INTEGER NOT NULL,
    "NylocNuts" INTEGER NOT NULL,
    "Note1" TEXT COLLATE NOCASE NOT NULL,
    "Note2" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_Bolt_Drawing_DrawingId" FOREIGN KEY ("DrawingId") REFERENCES "Drawing" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DrawingGroupItem" (
    "DrawingGroupId" TEXT COLLATE NOCASE NOT NULL,
    "DrawingId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_DrawingGroupItem" PRIMARY KEY ("DrawingGroupId", "DrawingId"),
    CONSTRAINT "FK_DrawingGroupItem_DrawingGroup_DrawingGroupId" FOREIGN KEY ("DrawingGroupId") REFERENCES "DrawingGroup" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_DrawingGroupItem_Drawing_DrawingId" FOREIGN KEY ("DrawingId") REFERENCES "Drawing" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DrawingRevision" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DrawingRevision" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "DrawingId" TEXT COLLATE NOCASE NOT NULL,
    "Construction" INTEGER NOT NULL,
    "Tender" INTEGER NOT NULL,
    "Approval" INTEGER NOT NULL,
    "Preliminary" INTEGER NOT NULL,
    "WorkInProgress" INTEGER NOT NULL,
    "CheckPrint" INTEGER NOT NULL,
    "AsBuilt" INTEGER NOT NULL,
    "IsPublicIssue" INTEGER NOT NULL,
    "IsRedundant" INTEGER NULL,
    "AlternativeCode" TEXT COLLATE NOCASE NULL,
    "Status" TEXT COLLATE NOCASE NULL,
    "Description" TEXT COLLATE NOCASE NULL,
    "IssueDrawnBy" TEXT COLLATE NOCASE NOT NULL,
    "IssueCheckedBy" TEXT COLLATE NOCASE NOT NULL,
    "IssueApprovedBy" TEXT COLLATE NOCASE NOT NULL,
    "IssueVerifiedBy" TEXT COLLATE NOCASE NOT NULL,
    "Date" datetime2(0) NOT NULL,
    "Tags" TEXT COLLATE NOCASE NULL,
    "Notes" TEXT COLLATE NOCASE NULL,
    CONSTRAINT "FK_DrawingRevision_Drawing_DrawingId" FOREIGN KEY ("DrawingId") REFERENCES "Drawing" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "MaterialSchedule" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_MaterialSchedule" PRIMARY KEY,
    "LastChanged" TEXT COLLATE NOCASE NOT NULL,
    "DrawingId" TEXT COLLATE NOCASE NOT NULL,
    "LayoutPath" TEXT COLLATE NOCASE NOT NULL,
    "Version" INTEGER NOT NULL,
    CONSTRAINT "FK_MaterialSchedule_Drawing_DrawingId" FOREIGN KEY ("DrawingId") REFERENCES "Drawing" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "SitePoint" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_SitePoint" PRIMARY KEY,
    "ModelId" TEXT COLLATE NOCASE NOT NULL,
    "SiteDatumId" TEXT COLLATE NOCASE NOT NULL,
    "Number" INTEGER NOT NULL,
    "InsertionPointX" REAL NOT NULL,
    "InsertionPointY" REAL NOT NULL,
    "InsertionPointZ" REAL NOT NULL,
    "XDirectionX" REAL NOT NULL,
    "XDirectionY" REAL NOT NULL,
    "XDirectionZ" REAL NOT NULL,
    "YDirectionX" REAL NOT NULL,
    "YDirectionY" REAL NOT NULL,
    "YDirectionZ" REAL NOT NULL,
    "Comments" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_SitePoint_Model_ModelId" FOREIGN KEY ("ModelId") REFERENCES "Model" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_SitePoint_SiteDatum_SiteDatumId" FOREIGN KEY ("SiteDatumId") REFERENCES "SiteDatum" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "InTransmittalDocumentRevision" (
    "InTransmittalId" TEXT COLLATE NOCASE NOT NULL,
    "DocumentRevisionId" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "PK_InTransmittalDocumentRevision" PRIMARY KEY ("InTransmittalId", "DocumentRevisionId"),
    CONSTRAINT "FK_InTransmittalDocumentRevision_DocumentRevision_DocumentRevisionId" FOREIGN KEY ("DocumentRevisionId") REFERENCES "DocumentRevision" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_InTransmittalDocumentRevision_InTransmittal_InTransmittalId" FOREIGN KEY ("InTransmittalId") REFERENCES "InTransmittal" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "DrawingRevisionRelatedFile" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_DrawingRevisionRelatedFile" PRIMARY KEY,
    "DrawingRevisionId" TEXT COLLATE NOCASE NOT NULL,
    "Code" TEXT COLLATE NOCASE NOT NULL,
    "FolderType" INTEGER NOT NULL,
    "FileName" TEXT COLLATE NOCASE NOT NULL,
    CONSTRAINT "FK_DrawingRevisionRelatedFile_DrawingRevision_DrawingRevisionId" FOREIGN KEY ("DrawingRevisionId") REFERENCES "DrawingRevision" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "MaterialScheduleItem" (
    "MaterialScheduleId" TEXT COLLATE NOCASE NOT NULL,
    "Line" INTEGER NOT NULL,
    "MemberMark" TEXT COLLATE NOCASE NOT NULL,
    "ItemTag" TEXT COLLATE NOCASE NOT NULL,
    "Quantity" INTEGER NOT NULL,
    "Description" TEXT COLLATE NOCASE NOT NULL,
    "Length" REAL NOT NULL,
    "Grade" TEXT COLLATE NOCASE NOT NULL,
    "Treatment" TEXT COLLATE NOCASE NOT NULL,
    "MemberType" TEXT COLLATE NOCASE NOT NULL,
    "GrossItemMass" REAL NOT NULL,
    "GrossMass" REAL NOT NULL,
    "ActualItemMass" REAL NOT NULL,
    "ActualMass" REAL NOT NULL,
    "GrossItemArea" REAL NOT NULL,
    "GrossArea" REAL NOT NULL,
    "ActualItemArea" REAL NOT NULL,
    "ActualArea" REAL NOT NULL,
    "GrossItemFaceArea" REAL NOT NULL,
    "GrossFaceArea" REAL NOT NULL,
    "ActualItemFaceArea" REAL NOT NULL,
    "ActualFaceArea" REAL NOT NULL,
    "HoleDiameter" TEXT COLLATE NOCASE NOT NULL,
    "DetailSheet" TEXT COLLATE NOCASE NOT NULL,
    "Remark" TEXT COLLATE NOCASE NOT NULL,
    "UserDefined1" TEXT COLLATE NOCASE NOT NULL,
    "UserDefined2" TEXT COLLATE NOCASE NOT NULL,
    "UserDefined3" TEXT COLLATE NOCASE NOT NULL,
    "UserDefined4" TEXT COLLATE NOCASE NOT NULL,
    "TypeCode" TEXT COLLATE NOCASE NOT NULL,
    "NcFile" TEXT COLLATE NOCASE NOT NULL,
    "DxfFile" TEXT COLLATE NOCASE NOT NULL,
    "Source" INTEGER NOT NULL,
    CONSTRAINT "PK_MaterialScheduleItem" PRIMARY KEY ("MaterialScheduleId", "Line"),
    CONSTRAINT "FK_MaterialScheduleItem_MaterialSchedule_MaterialScheduleId" FOREIGN KEY ("MaterialScheduleId") REFERENCES "MaterialSchedule" ("Id") ON DELETE CASCADE
)
GO

CREATE TABLE "OutTransmittalItem" (
    "Id" TEXT COLLATE NOCASE NOT NULL CONSTRAINT "PK_OutTransmittalItem" PRIMARY KEY,
    "OutTransmittalId" TEXT COLLATE NOCASE NOT NULL,
    "DocumentRevisionId" TEXT COLLATE NOCASE NULL,
    "DrawingRevisionId" TEXT COLLATE NOCASE NULL,
    "DrawingRevisionRelatedFileId" TEXT COLLATE NOCASE NULL,
    "FileName" TEXT COLLATE NOCASE NOT NULL,
    "Quantity" INTEGER NOT NULL,
    CONSTRAINT "FK_OutTransmittalItem_DocumentRevision_DocumentRevisionId" FOREIGN KEY ("DocumentRevisionId") REFERENCES "DocumentRevision" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_OutTransmittalItem_DrawingRevision_DrawingRevisionId" FOREIGN KEY ("DrawingRevisionId") REFERENCES "DrawingRevision" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_OutTransmittalItem_DrawingRevisionRelatedFile_DrawingRevisionRelatedFileId" FOREIGN KEY ("DrawingRevisionRelatedFileId") REFERENCES "DrawingRevisionRelatedFile" ("Id") ON DELETE RESTRICT,
    CONSTRAINT "FK_OutTransmittalItem_OutTransmittal_OutTransmittalId" FOREIGN KEY ("OutTransmittalId") REFERENCES "OutTransmittal" ("Id") ON DELETE CASCADE
)
GO

CREATE INDEX "IX_Address_CountryCode" ON "Address" ("CountryCode")
GO

CREATE INDEX "IX_Authorisation_RoleId" ON "Authorisation" ("RoleId")
GO

CREATE INDEX "IX_Bolt_DrawingId" ON "Bolt" ("DrawingId")
GO

CREATE INDEX "IX_Bookmark_CompanyId" ON "Bookmark" ("CompanyId")
GO

CREATE INDEX "IX_Bookmark_ContactId" ON "Bookmark" ("ContactId")
GO

CREATE INDEX "IX_Bookmark_ProjectId" ON "Bookmark" ("ProjectId")
GO

CREATE INDEX "IX_BorderExtendedDataProperty_BorderId" ON "BorderExtendedDataProperty" ("BorderId")
GO

CREATE INDEX "IX_BorderExtendedDataProperty_GenericClassPropertyId" ON "BorderExtendedDataProperty" ("GenericClassPropertyId")
GO

CREATE INDEX "IX_BorderIssueLine_BorderId" ON "BorderIssueLine" ("BorderId")
GO

CREATE INDEX "IX_CategoricalDataTypeValue_CategoricalDataTypeId" ON "CategoricalDataTypeValue" ("CategoricalDataTypeId")
GO

CREATE INDEX "IX_CompanyAddress_AddressId" ON "CompanyAddress" ("AddressId")
GO

CREATE INDEX "IX_CompanyContact_ContactId" ON "CompanyContact" ("ContactId")
GO

CREATE INDEX "IX_CompanyEmailAddress_EmailAddressId" ON "CompanyEmailAddress" ("EmailAddressId")
GO

CREATE INDEX "IX_CompanyPhoneNumber_PhoneNumberId" ON "CompanyPhoneNumber" ("PhoneNumberId")
GO

CREATE INDEX "IX_Configuration_DefaultIssueCheckedByContactId" ON "Configuration" ("DefaultIssueCheckedByContactId")
GO

CREATE INDEX "IX_Configuration_DefaultIssueDrawnByContactId" ON "Configuration" ("DefaultIssueDrawnByContactId")
GO

CREATE INDEX "IX_ContactEmailAddress_EmailAddressId" ON "ContactEmailAddress" ("EmailAddressId")
GO

CREATE INDEX "IX_ContactPhoneNumber_PhoneNumberId" ON "ContactPhoneNumber" ("PhoneNumberId")
GO

CREATE INDEX "IX_Document_DocumentClassId" ON "Document" ("DocumentClassId")
GO

CREATE INDEX "IX_Document_DocumentCollectionId" ON "Document" ("DocumentCollectionId")
GO

CREATE INDEX "IX_DocumentCollection_CompanyId" ON "DocumentCollection" ("CompanyId")
GO

CREATE INDEX "IX_DocumentCollection_ContactId" ON "DocumentCollection" ("ContactId")
GO

CREATE INDEX "IX_DocumentCollection_DocumentCollectionTypeId" ON "DocumentCollection" ("DocumentCollectionTypeId")
GO

CREATE INDEX "IX_DocumentCollection_ProjectId" ON "DocumentCollection" ("ProjectId")
GO

CREATE INDEX "IX_DocumentCollectionAuthorisation_AuthorisationId" ON "DocumentCollectionAuthorisation" ("AuthorisationId")
GO

CREATE INDEX "IX_DocumentCollectionTypeClass_DocumentClassId" ON "DocumentCollectionTypeClass" ("DocumentClassId")
GO

CREATE INDEX "IX_DocumentRelatedFile_DocumentId" ON "DocumentRelatedFile" ("DocumentId")
GO

CREATE INDEX "IX_DocumentRevision_DocumentId" ON "DocumentRevision" ("DocumentId")
GO

CREATE INDEX "IX_Drawing_DrawingTypeId" ON "Drawing" ("DrawingTypeId")
GO

CREATE INDEX "IX_DrawingBase_JobId" ON "DrawingBase" ("JobId")
GO

CREATE INDEX "IX_DrawingBase_ModelId" ON "DrawingBase" ("ModelId")
GO

CREATE INDEX "IX_DrawingGroup_JobId" ON "DrawingGroup" ("JobId")
GO

CREATE INDEX "IX_DrawingGroupItem_DrawingId" ON "DrawingGroupItem" ("DrawingId")
GO

CREATE INDEX "IX_DrawingRevision_DrawingId" ON "DrawingRevision" ("DrawingId")
GO

CREATE INDEX "IX_DrawingRevisionRelatedFile_DrawingRevisionId" ON "DrawingRevisionRelatedFile" ("DrawingRevisionId")
GO

CREATE INDEX "IX_DrawingTemplate_DrawingTypeId" ON "DrawingTemplate" ("DrawingTypeId")
GO

CREATE INDEX "IX_DrawingTemplate_DrawnByContactId" ON "DrawingTemplate" ("DrawnByContactId")
GO

CREATE INDEX "IX_DrawingTemplate_ProjectId" ON "DrawingTemplate" ("ProjectId")
GO

CREATE INDEX "IX_DrawingTitle_ProjectId" ON "DrawingTitle" ("ProjectId")
GO

CREATE INDEX "IX_DrawingType_DefaultPlotSettingId" ON "DrawingType" ("DefaultPlotSettingId")
GO

CREATE INDEX "IX_DrawingType_DwfPlotSettingId" ON "DrawingType" ("DwfPlotSettingId")
GO

CREATE INDEX "IX_DrawingType_PdfPlotSettingId" ON "DrawingType" ("PdfPlotSettingId")
GO

CREATE INDEX "IX_DrawingType_ProjectId" ON "DrawingType" ("ProjectId")
GO

CREATE INDEX "IX_DrawingTypeSitePlotSetting_DrawingTypeId" ON "DrawingTypeSitePlotSetting" ("DrawingTypeId")
GO

CREATE INDEX "IX_DrawingTypeSitePlotSetting_PlotSettingId" ON "DrawingTypeSitePlotSetting" ("PlotSettingId")
GO

CREATE INDEX "IX_Email_EmailBoxId" ON "Email" ("EmailBoxId")
GO

CREATE INDEX "IX_EmailAttachment_EmailId" ON "EmailAttachment" ("EmailId")
GO

CREATE INDEX "IX_EmailBox_CompanyId" ON "EmailBox" ("CompanyId")
GO

CREATE INDEX "IX_EmailBox_ContactId" ON "EmailBox" ("ContactId")
GO

CREATE INDEX "IX_EmailBox_ProjectId" ON "EmailBox" ("ProjectId")
GO

CREATE INDEX "IX_EmailBoxAuthorisation_AuthorisationId" ON "EmailBoxAuthorisation" ("AuthorisationId")
GO

CREATE INDEX "IX_EmailRecipient_EmailId" ON "EmailRecipient" ("EmailId")
GO

CREATE INDEX "IX_GenericClassProperty_GenericClassId" ON "GenericClassProperty" ("GenericClassId")
GO

CREATE INDEX "IX_GenericClassProperty_PropertyTypeId" ON "GenericClassProperty" ("PropertyTypeId")
GO

CREATE INDEX "IX_GenericObject_GenericClassId" ON "GenericObject" ("GenericClassId")
GO

CREATE INDEX "IX_GenericObject_ParentGenericObjectId" ON "GenericObject" ("ParentGenericObjectId")
GO

CREATE INDEX "IX_GenericObjectProperty_GenericClassPropertyId" ON "GenericObjectProperty" ("GenericClassPropertyId")
GO

CREATE INDEX "IX_InIssue_ProjectId" ON "InIssue" ("ProjectId")
GO

CREATE INDEX "IX_InTransmittal_InIssueId" ON "InTransmittal" ("InIssueId")
GO

CREATE INDEX "IX_InTransmittalDocumentRevision_DocumentRevisionId" ON "InTransmittalDocumentRevision" ("DocumentRevisionId")
GO

CREATE INDEX "IX_InTransmittalItem_InTransmittalId" ON "InTransmittalItem" ("InTransmittalId")
GO

CREATE INDEX "IX_JobBase_ProjectId" ON "JobBase" ("ProjectId")
GO

CREATE INDEX "IX_MaterialSchedule_DrawingId" ON "MaterialSchedule" ("DrawingId")
GO

CREATE INDEX "IX_ModelBase_JobId" ON "ModelBase" ("JobId")
GO

CREATE INDEX "IX_OperatorRole_RoleId" ON "OperatorRole" ("RoleId")
GO

CREATE INDEX "IX_OutIssue_ProjectId" ON "OutIssue" ("ProjectId")
GO

CREATE INDEX "IX_OutIssueAdviceTemplateColumn_OutIssueAdviceTemplateId" ON "OutIssueAdviceTemplateColumn" ("OutIssueAdviceTemplateId")
GO

CREATE INDEX "IX_OutIssueRecipient_OutIssueId" ON "OutIssueRecipient" ("OutIssueId")
GO

CREATE INDEX "IX_OutIssueRecipientCompanyAddress_ContactId" ON "OutIssueRecipientCompanyAddress" ("ContactId")
GO

CREATE INDEX "IX_OutIssueRecipientCompanyAddress_CompanyId_AddressId" ON "OutIssueRecipientCompanyAddress" ("CompanyId", "AddressId")
GO

CREATE INDEX "IX_OutIssueRecipientEmail_CompanyId_CompanyEmailAddressId" ON "OutIssueRecipientEmail" ("CompanyId", "CompanyEmailAddressId")
GO

CREATE INDEX "IX_OutIssueRecipientEmail_ContactId_ContactEmailAddressId" ON "OutIssueRecipientEmail" ("ContactId", "ContactEmailAddressId")
GO

CREATE INDEX "IX_OutTransmittal_OutIssueId" ON "OutTransmittal" ("OutIssueId")
GO

CREATE INDEX "IX_OutTransmittalItem_DocumentRevisionId" ON "OutTransmittalItem" ("DocumentRevisionId")
GO

CREATE INDEX "IX_OutTransmittalItem_DrawingRevisionId" ON "OutTransmittalItem" ("DrawingRevisionId")
GO

CREATE INDEX "IX_OutTransmittalItem_DrawingRevisionRelatedFileId" ON "OutTransmittalItem" ("DrawingRevisionRelatedFileId")
GO

CREATE INDEX "IX_OutTransmittalItem_OutTransmittalId" ON "OutTransmittalItem" ("OutTransmittalId")
GO

CREATE INDEX "IX_OutTransmittalReceipt_OutIssueRecipientId" ON "OutTransmittalReceipt" ("OutIssueRecipientId")
GO

CREATE INDEX "IX_Project_CompanyId" ON "Project" ("CompanyId")
GO

CREATE INDEX "IX_ProjectAuthorisation_AuthorisationId" ON "ProjectAuthorisation" ("AuthorisationId")
GO

CREATE INDEX "IX_ProjectExcludedContact_CompanyId" ON "ProjectExcludedContact" ("CompanyId")
GO

CREATE INDEX "IX_ProjectExcludedContact_ContactId" ON "ProjectExcludedContact" ("ContactId")
GO

CREATE INDEX "IX_ProjectExtendedData_ProjectId" ON "ProjectExtendedData" ("ProjectId")
GO

CREATE INDEX "IX_ProjectGenericObject_ProjectId" ON "ProjectGenericObject" ("ProjectId")
GO

CREATE INDEX "IX_ProjectSite_SiteConfigurationId" ON "ProjectSite" ("SiteConfigurationId")
GO

CREATE INDEX "IX_ProjectTemplateDocumentCollection_DocumentCollectionTypeId" ON "ProjectTemplateDocumentCollection" ("DocumentCollectionTypeId")
GO

CREATE INDEX "IX_ProjectTemplateDocumentCollection_ProjectTemplateId" ON "ProjectTemplateDocumentCollection" ("ProjectTemplateId")
GO

CREATE INDEX "IX_ProjectTemplateEmailBox_ProjectTemplateId" ON "ProjectTemplateEmailBox" ("ProjectTemplateId")
GO

CREATE INDEX "IX_ProjectTemplateJob_ProjectTemplateId" ON "ProjectTemplateJob" ("ProjectTemplateId")
GO

CREATE INDEX "IX_PropertyType_CategoricalDataTypeId" ON "PropertyType" ("CategoricalDataTypeId")
GO

CREATE INDEX "IX_PropertyType_UnitTypeId" ON "PropertyType" ("UnitTypeId")
GO

CREATE INDEX "IX_RelatedCompany_CompanyId" ON "RelatedCompany" ("CompanyId")
GO

CREATE INDEX "IX_SiteConfiguration_AddressId" ON "SiteConfiguration" ("AddressId")
GO

CREATE INDEX "IX_SiteConfiguration_EmailAddressId" ON "SiteConfiguration" ("EmailAddressId")
GO

CREATE INDEX "IX_SiteConfiguration_FaxPhoneNumberId" ON "SiteConfiguration" ("FaxPhoneNumberId")
GO

CREATE INDEX "IX_SiteConfiguration_PhonePhoneNumberId" ON "SiteConfiguration" ("PhonePhoneNumberId")
GO

CREATE INDEX "IX_SiteConfigurationFolder_SiteConfigurationId" ON "SiteConfigurationFolder" ("SiteConfigurationId")
GO

CREATE INDEX "IX_SiteDatum_ModelId" ON "SiteDatum" ("ModelId")
GO

CREATE INDEX "IX_SitePoint_ModelId" ON "SitePoint" ("ModelId")
GO

CREATE INDEX "IX_SitePoint_SiteDatumId" ON "SitePoint" ("SiteDatumId")
GO
