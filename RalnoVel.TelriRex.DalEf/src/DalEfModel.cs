/*
 * Entity Framework entity classes, each mapped to one table by its [Table] attribute, for bolts on
 * drawings, bookmarks, drawing borders with their extended properties and issue lines, and
 * companies with their notes and link rows. Each relationship pairs a Guid foreign-key property
 * with a virtual navigation property, and the [ForeignKey] attribute on the key names that
 * navigation. A non-nullable Guid makes the parent required and a nullable one makes it optional.
 * Most string columns carry a StringLength cap that sets the column size, next to the NotNull
 * attribute from Dravidor.Data.Ef. The classes hold data only and contain no logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

// ReSharper disable InconsistentNaming

namespace RalnoVel.TelriRex.DalEf
{
    /// <summary>
    /// One row per bolt entry of a drawing. The counts and sizes are plain numbers with no range
    /// attributes, so the mapping lets zero or negative values through unchecked.
    /// </summary>
    [Serializable]
    [Table("Bolt")]
    public class Bolt : IdLastChangedBase
    {
        /// <summary>
        /// A non-nullable Guid, so every bolt must reference a drawing. [ForeignKey] names the
        /// Drawing navigation below, so EF uses this column as that relationship's key instead of
        /// adding a shadow column.
        /// </summary>
        [ForeignKey("Drawing")]
        public Guid DrawingId { get; set; }

        /// <summary>
        /// Virtual, so an EF proxy can load the drawing on first access. It stays null until it is
        /// loaded or set, while DrawingId still holds the key.
        /// </summary>
        public virtual Drawing Drawing { get; set; }

        [NotNull, StringLength(50)]
        public string MemberMark { get; set; }

        [NotNull, StringLength(50)]
        public string Location { get; set; }

        public int Quantity { get; set; }

        [NotNull, StringLength(50)]
        public string Description { get; set; }

        /// <summary>
        /// Diameter and Length are doubles, and no unit is stated in the type, so every caller must
        /// use the same units.
        /// </summary>
        public double Diameter { get; set; }

        public double Length { get; set; }

        [NotNull, StringLength(50)]
        public string Grade { get; set; }

        [NotNull, StringLength(50)]
        public string Tension { get; set; }

        [NotNull, StringLength(50)]
        public string GripPly { get; set; }

        [NotNull, StringLength(50)]
        public string Treatment { get; set; }

        public int LoadWashers { get; set; }

        public int ExtraWashers { get; set; }

        public int BevelWashers { get; set; }

        public int LockNuts { get; set; }

        public int NylocNuts { get; set; }

        /// <summary>
        /// The notes allow 255 characters, against 50 for the other text columns of a bolt.
        /// </summary>
        [NotNull, StringLength(255)]
        public string Note1 { get; set; }

        [NotNull, StringLength(255)]
        public string Note2 { get; set; }
    }

    /// <summary>
    /// A bookmark can hang off a project, a company and a contact at once, or off none of them. All
    /// three foreign keys are nullable, and nothing here makes them exclusive.
    /// </summary>
    [Serializable]
    [Table("Bookmark")]
    public class Bookmark : IdLastChangedBase
    {
        [NotNull, StringLength(255)]
        public string Category { get; set; }

        /// <summary>
        /// A nullable Guid makes the relationship optional: null means no project, and Project then
        /// stays null too.
        /// </summary>
        [ForeignKey("Project")]
        public Guid? ProjectId { get; set; }

        public virtual Project Project { get; set; }

        [ForeignKey("Company")]
        public Guid? CompanyId { get; set; }

        public virtual Company Company { get; set; }

        [ForeignKey("Contact")]
        public Guid? ContactId { get; set; }

        public virtual Contact Contact { get; set; }

        [NotNull, StringLength(255)]
        public string Name { get; set; }

        /// <summary>
        /// Url allows 2083 characters, far more than any other column in this class.
        /// </summary>
        [NotNull, StringLength(2083)]
        public string Url { get; set; }

        /// <summary>
        /// Tags and Notes have no StringLength, so EF maps them as unbounded text columns, which is
        /// nvarchar(max) on SQL Server.
        /// </summary>
        [NotNull]
        public string Tags { get; set; }

        [NotNull]
        public string Notes { get; set; }
    }

    /// <summary>
    /// Holds a border's title-block values, each stored as text, with extended properties and issue
    /// lines as child collections. Dates are stored as strings, not DateTime, so nothing at the
    /// column level checks that they are valid dates.
    /// </summary>
    [Serializable]
    [Table("Border")]
    public class Border : IdLastChangedBase
    {
        [NotNull, StringLength(255)]
        public string Name { get; set; }

        /// <summary>
        /// Name and LastFilePath allow 255 characters, while most other text in this class is
        /// capped at 50.
        /// </summary>
        [NotNull, StringLength(255)]
        public string LastFilePath { get; set; }

        /// <summary>
        /// BorderPaperSize is capped at 20 characters and PaperSize at 50. They are separate
        /// columns, and nothing here keeps them in step.
        /// </summary>
        [NotNull, StringLength(20)]
        public string BorderPaperSize { get; set; }

        [NotNull, StringLength(50)]
        public string PaperSize { get; set; }

        [NotNull, StringLength(50)]
        public string ProjectNumber { get; set; }

        [NotNull, StringLength(50)]
        public string ProjectAlternativeNumber { get; set; }

        [NotNull, StringLength(50)]
        public string ProjectName { get; set; }

        [NotNull, StringLength(50)]
        public string ProjectInternalName { get; set; }

        [NotNull, StringLength(50)]
        public string JobNumber { get; set; }

        [NotNull, StringLength(50)]
        public string JobAlternativeNumber { get; set; }

        [NotNull, StringLength(50)]
        public string JobName { get; set; }

        [NotNull, StringLength(50)]
        public string JobInternalName { get; set; }

        [NotNull, StringLength(50)]
        public string JobNumberDashName { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingCategory { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingNumber { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingAlternativeNumber { get; set; }

        /// <summary>
        /// The four title lines are independent columns rather than one value, and each has its own
        /// 50-character cap.
        /// </summary>
        [NotNull, StringLength(50)]
        public string Title1 { get; set; }

        [NotNull, StringLength(50)]
        public string Title2 { get; set; }

        [NotNull, StringLength(50)]
        public string Title3 { get; set; }

        [NotNull, StringLength(50)]
        public string Title4 { get; set; }

        [NotNull, StringLength(50)]
        public string SheetNumber { get; set; }

        [NotNull, StringLength(50)]
        public string SheetTotal { get; set; }

        [NotNull, StringLength(50)]
        public string SheetNSlashM { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingType { get; set; }

        [NotNull, StringLength(50)]
        public string ScaleFactor { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingNotes { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingFileNameOnly { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingFileRelativePath { get; set; }

        [NotNull, StringLength(50)]
        public string DrawingFileFullPath { get; set; }

        [NotNull, StringLength(50)]
        public string DrawnBy { get; set; }

        /// <summary>
        /// DrawnDate and the other date columns are free text of up to 50 characters. The
        /// DrawingDateFormat column further down is stored separately, and nothing in this class
        /// applies it.
        /// </summary>
        [NotNull, StringLength(50)]
        public string DrawnDate { get; set; }

        [NotNull, StringLength(50)]
        public string DrawnCertification { get; set; }

        [NotNull, StringLength(50)]
        public string DrawnSignature { get; set; }

        [NotNull, StringLength(50)]
        public string CheckedBy { get; set; }

        [NotNull, StringLength(50)]
        public string CheckedDate { get; set; }

        [NotNull, StringLength(50)]
        public string CheckedCertification { get; set; }

        [NotNull, StringLength(50)]
        public string CheckedSignature { get; set; }

        [NotNull, StringLength(50)]
        public string ApprovedBy { get; set; }

        [NotNull, StringLength(50)]
        public string ApprovedDate { get; set; }

        [NotNull, StringLength(50)]
        public string ApprovedCertification { get; set; }

        [NotNull, StringLength(50)]
        public string ApprovedSignature { get; set; }

        [NotNull, StringLength(50)]
        public string DesignedBy { get; set; }

        [NotNull, StringLength(50)]
        public string DesignedDate { get; set; }

        [NotNull, StringLength(50)]
        public string DesignedCertification { get; set; }

        [NotNull, StringLength(50)]
        public string DesignedSignature { get; set; }

        [NotNull, StringLength(50)]
        public string VerifiedBy { get; set; }

        [NotNull, StringLength(50)]
        public string VerifiedDate { get; set; }

        [NotNull, StringLength(50)]
        public string VerifiedCertification { get; set; }

        [NotNull, StringLength(50)]
        public string VerifiedSignature { get; set; }

        [NotNull, StringLength(50)]
        public string DirectedBy { get; set; }

        [NotNull, StringLength(50)]
        public string DirectedDate { get; set; }

        [NotNull, StringLength(50)]
        public string DirectedCertification { get; set; }

        [NotNull, StringLength(50)]
        public string DirectedSignature { get; set; }

        [NotNull, StringLength(50)]
        public string AuthorisedBy { get; set; }

        [NotNull, StringLength(50)]
        public string AuthorisedDate { get; set; }

        [NotNull, StringLength(50)]
        public string AuthorisedCertification { get; set; }

        [NotNull, StringLength(50)]
        public string AuthorisedSignature { get; set; }

        [NotNull, StringLength(50)]
        public string RevisionCode { get; set; }

        [NotNull, StringLength(50)]
        public string RevisionAlternativeCode { get; set; }

        [NotNull, StringLength(50)]
        public string RevisionStatus { get; set; }

        [NotNull, StringLength(50)]
        public string RevisionNotForConstruction { get; set; }

        [NotNull, StringLength(50)]
        public string Classification { get; set; }

        [NotNull, StringLength(50)]
        public string Client { get; set; }

        [NotNull, StringLength(50)]
        public string Comment { get; set; }

        [NotNull, StringLength(50)]
        public string Description { get; set; }

        [NotNull, StringLength(50)]
        public string Identifier { get; set; }

        [NotNull, StringLength(50)]
        public string Label { get; set; }

        [NotNull, StringLength(50)]
        public string MultilineText { get; set; }

        [NotNull, StringLength(50)]
        public string Remark { get; set; }

        [NotNull, StringLength(50)]
        public string Subject { get; set; }

        [NotNull, StringLength(50)]
        public string WorkflowStatus { get; set; }

        /// <summary>
        /// Each border carries its own pair of format strings, and each is limited to 20
        /// characters.
        /// </summary>
        [NotNull, StringLength(20)]
        public string DrawingDateFormat { get; set; }

        [NotNull, StringLength(20)]
        public string RevisionDateFormat { get; set; }

        /// <summary>
        /// Child rows point back to this border through BorderExtendedDataProperty.BorderId. There
        /// is no initializer, so on a Border made with new this collection is null until it is
        /// assigned or loaded.
        /// </summary>
        public virtual ICollection<BorderExtendedDataProperty> BorderExtendedDataProperties { get; set; }

        /// <summary>
        /// Issue lines reference this border through BorderIssueLine.BorderId. Their order comes
        /// from LineNumber, because an ICollection keeps no order.
        /// </summary>
        public virtual ICollection<BorderIssueLine> BorderIssueLines { get; set; }
    }

    /// <summary>
    /// Links a border to a GenericClassProperty from Dravidor.Cooperative.DalEf, together with an
    /// attribute name. It derives from IdBase, unlike most entities in this file, which derive from
    /// IdLastChangedBase.
    /// </summary>
    [Serializable]
    [Table("BorderExtendedDataProperty")]
    public class BorderExtendedDataProperty : IdBase
    {
        [ForeignKey("Border")]
        public Guid BorderId { get; set; }

        public virtual Border Border { get; set; }

        /// <summary>
        /// Stored as a plain int with no enum type, so the mapping accepts any integer value.
        /// </summary>
        public int GenericObjectType { get; set; }

        [ForeignKey("GenericClassProperty")]
        public Guid GenericClassPropertyId { get; set; }

        /// <summary>
        /// Fully qualified because the type lives in another namespace. The non-nullable
        /// GenericClassPropertyId makes this link mandatory.
        /// </summary>
        public virtual Dravidor.Cooperative.DalEf.GenericClassProperty GenericClassProperty { get; set; }

        [NotNull, StringLength(50)]
        public string Attribute { get; set; }
    }

    /// <summary>
    /// One numbered line belonging to a border, holding revision codes, sign-off names, a date and
    /// notes, all as text.
    /// </summary>
    [Serializable]
    [Table("BorderIssueLine")]
    public class BorderIssueLine : IdLastChangedBase
    {
        [ForeignKey("Border")]
        public Guid BorderId { get; set; }

        public virtual Border Border { get; set; }

        /// <summary>
        /// A plain int. No attribute here makes it unique within a border, so duplicate line
        /// numbers are possible at this level.
        /// </summary>
        public int LineNumber { get; set; }

        [NotNull, StringLength(50)]
        public string RevisionCode { get; set; }

        [NotNull, StringLength(50)]
        public string RevisionAlternativeCode { get; set; }

        [NotNull, StringLength(50)]
        public string Description { get; set; }

        [NotNull, StringLength(50)]
        public string DrawnBy { get; set; }

        [NotNull, StringLength(50)]
        public string CheckedBy { get; set; }

        [NotNull, StringLength(50)]
        public string ApprovedBy { get; set; }

        [NotNull, StringLength(50)]
        public string VerifiedBy { get; set; }

        /// <summary>
        /// The date is text of up to 50 characters and is stored exactly as entered.
        /// </summary>
        [NotNull, StringLength(50)]
        public string Date { get; set; }

        [NotNull, StringLength(50)]
        public string Notes { get; set; }
    }

    /// <summary>
    /// Company is the principal side of several relationships: each link table below holds a
    /// CompanyId, and CompanyNote shares its key.
    /// </summary>
    [Serializable]
    [Table("Company")]
    public class Company : IdLastChangedBase
    {
        /// <summary>
        /// This side has no foreign-key property. CompanyNote's Id is both that note's key and this
        /// company's Id, so a company has at most one note.
        /// </summary>
        public virtual CompanyNote CompanyNote { get; set; }

        public virtual MyCompany MyCompany { get; set; }

        [NotNull, StringLength(255)]
        public string Category { get; set; }

        [NotNull, StringLength(100)]
        public string Name { get; set; }

        /// <summary>
        /// A byte, so its values run from 0 to 255. Nothing here ties them to named values.
        /// </summary>
        public byte FolderType { get; set; }

        [NotNull, StringLength(255)]
        public string Folder { get; set; }

        /// <summary>
        /// ABN is capped at 11 characters.
        /// </summary>
        [NotNull, StringLength(11)]
        public string ABN { get; set; }

        [NotNull, StringLength(255)]
        public string Website { get; set; }

        /// <summary>
        /// Archiving is only a flag, so archived companies stay in the table, and a query has to
        /// filter on this flag to leave them out.
        /// </summary>
        public bool IsArchived { get; set; }

        public virtual ICollection<CompanyAddress> CompanyAddresses { get; set; }

        public virtual ICollection<CompanyEmailAddress> CompanyEmailAddresses { get; set; }

        public virtual ICollection<CompanyContact> CompanyContacts { get; set; }

        public virtual ICollection<DocumentCollection> DocumentCollections { get; set; }

        public virtual ICollection<EmailBox> EmailBoxes { get; set; }

        public virtual ICollection<CompanyPhoneNumber> CompanyPhoneNumbers { get; set; }

        public virtual ICollection<RelatedCompany> RelatedProjects { get; set; }
    }

    /// <summary>
    /// A join row between Company and Address, made of two required foreign keys only. It has no
    /// base class and no [Key], and neither property is named Id or CompanyAddressId, so EF's
    /// conventions alone find no primary key for it.
    /// </summary>
    [Serializable]
    [Table("CompanyAddress")]
    public class CompanyAddress
    {
        [ForeignKey("Company")]
        public Guid CompanyId { get; set; }

        public virtual Company Company { get; set; }

        [ForeignKey("Address")]
        public Guid AddressId { get; set; }

        public virtual Address Address { get; set; }
    }

    /// <summary>
    /// Same shape as CompanyAddress: each row pairs one company with one contact, and both keys are
    /// required.
    /// </summary>
    [Serializable]
    [Table("CompanyContact")]
    public class CompanyContact
    {
        [ForeignKey("Company")]
        public Guid CompanyId { get; set; }

        public virtual Company Company { get; set; }

        [ForeignKey("Contact")]
        public Guid ContactId { get; set; }

        public virtual Contact Contact { get; set; }
    }

    /// <summary>
    /// Pairs one company with one email address through two required foreign keys, with no key
    /// declared.
    /// </summary>
    [Serializable]
    [Table("CompanyEmailAddress")]
    public class CompanyEmailAddress
    {
        [ForeignKey("Company")]
        public Guid CompanyId { get; set; }

        public virtual Company Company { get; set; }

        [ForeignKey("EmailAddress")]
        public Guid EmailAddressId { get; set; }

        public virtual EmailAddress EmailAddress { get; set; }
    }

    /// <summary>
    /// Derives from LastChangedBase and declares its own Id, because its key has to be the owning
    /// company's key.
    /// </summary>
    [Serializable]
    [Table("CompanyNote")]
    public class CompanyNote : LastChangedBase
    {
        /// <summary>
        /// A shared primary key: [Key] together with [ForeignKey] makes Id both this row's key and
        /// a reference to the company's Id. A note can therefore exist only for an existing
        /// company, and only one per company, so set Id to that company's Id before saving.
        /// </summary>
        [Key]
        [ForeignKey("Company")]
        public Guid Id { get; set; }

        public virtual Company Company { get; set; }

        /// <summary>
        /// Unbounded text, like Tags and Notes on Bookmark.
        /// </summary>
        [NotNull]
        public string Tags { get; set; }

        [NotNull]
        public string Notes { get; set; }
    }

    /// <summary>
    /// A join row like CompanyAddress that pairs a company with a phone number, and no key is
    /// declared here either.
    /// </summary>
    [Serializable]
    [Table("CompanyPhoneNumber")]
    public class CompanyPhoneNumber
    {
        [ForeignKey("Company")]
        public Guid CompanyId { get; set; }

        public virtual Company Company { get; set; }

        [ForeignKey("PhoneNumber")]
        public Guid PhoneNumberId { get; set; }

        public virtual PhoneNumber PhoneNumber { get; set; }
    }
}

// ReSharper restore InconsistentNaming
