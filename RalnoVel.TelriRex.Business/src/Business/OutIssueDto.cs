/*
 * Carries one out-issue request. It holds the project and template ids, category, subject, memo
 * and email settings, together with the selected drawings, related drawing-revision files,
 * document revisions and other attachments. Recipients are held in two groups, by postal company
 * address and by email. Every collection is created on construction, so a fresh object holds empty
 * lists rather than nulls, and helper methods turn the id lists into dictionaries or find a
 * recipient entry by its full key.
 */
using System;
using System.Collections.Generic;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public class OutIssueDto
    {
        public Guid ProjectId { get; set; }
        public Guid OutIssueAdviceTemplateId { get; set; }
        public string Category { get; set; }
        public string AlternativeNumber { get; set; }
        public bool SaveToCategorySubfolder { get; set; }
        public bool ZipTransmittalItems { get; set; }
        public int MaximumTransmittalSize { get; set; }
        public bool OrganiseZipByItemCategories { get; set; }
        public string Subject { get; set; }
        public string AdviceMemo { get; set; }
        public bool UseDrawingAlternativeNumbers { get; set; }
        public OutIssueEmailType EmailType { get; set; }
        public bool IncludeCsvDataFile { get; set; }
        public string EmailMessage { get; set; }

        /// <summary>
        /// Initialised here, but the setters can still replace these collections, including with
        /// null.
        /// </summary>
        public DrawingDtos Drawings { get; set; } = new DrawingDtos();
        public List<Guid> DrawingRevisionRelatedFileIds { get; set; } = new List<Guid>();
        public DocumentRevisionDtos DocumentRevisions { get; set; } = new DocumentRevisionDtos();
        public OtherAttachmentDtos OtherAttachments { get; set; } = new OtherAttachmentDtos();

        /// <summary>
        /// Maps each id to itself for quick lookups; a repeated id makes Dictionary.Add throw
        /// ArgumentException, so the list must hold distinct ids.
        /// </summary>
        public Dictionary<Guid, Guid> GetDrawingRevisionRelatedFileIdsDictionary()
        {
            var dictionary = new Dictionary<Guid, Guid>();
            foreach (var id in DrawingRevisionRelatedFileIds)
                dictionary.Add(id, id);
            return dictionary;
        }

        public OutIssueRecipientCompanyAddressDtos RecipientsCompanyAddress { get; set; } = new OutIssueRecipientCompanyAddressDtos();
        public OutIssueRecipientDtos RecipientsEmail { get; set; } = new OutIssueRecipientDtos();
    }

    public class DrawingDto: IdDto
    {
        public bool Selected { get; set; }
        public bool DwfSelected { get; set; }
        public bool PdfSelected { get; set; }
    }

    public class DrawingDtos: List<DrawingDto>
    {
        /// <summary>
        /// Keys each drawing by the Id it gets from IdDto; two entries with the same Id make Add
        /// throw.
        /// </summary>
        public Dictionary<Guid, DrawingDto> ToDictionary()
        {
            var d = new Dictionary<Guid, DrawingDto>();
            foreach (var ix in this)
                d.Add(ix.Id, ix);
            return d;
        }
    }

    public class DocumentRevisionDto : IdDto
    {
        public bool Selected { get; set; }
        public bool PdfSelected { get; set; }
    }

    public class DocumentRevisionDtos : List<DocumentRevisionDto>
    {
        /// <summary>
        /// Works like DrawingDtos.ToDictionary: one entry per Id, and a duplicate Id throws.
        /// </summary>
        public Dictionary<Guid, DocumentRevisionDto> ToDictionary()
        {
            var d = new Dictionary<Guid, DocumentRevisionDto>();
            foreach (var ix in this)
                d.Add(ix.Id, ix);
            return d;
        }
    }

    public class OtherAttachmentDto
    {
        public string FileName { get; set; }
    }

    public class OtherAttachmentDtos : List<OtherAttachmentDto>
    { }

    public class OutIssueRecipientCompanyAddressDto
    {
        public Guid CompanyId { get; set; }
        public Guid? ContactId { get; set; }
        public Guid AddressId { get; set; }
    }

    public class OutIssueRecipientCompanyAddressDtos : List<OutIssueRecipientCompanyAddressDto>
    {
        /// <summary>
        /// Returns the first entry matching all three keys, or null. ContactId compares as a
        /// nullable, so null matches only entries whose ContactId is also null, and a set ContactId
        /// never matches a null one.
        /// </summary>
        public OutIssueRecipientCompanyAddressDto Get(Guid companyId, Guid? contactId, Guid addressId)
        {
            foreach (var ix in this)
                if (ix.CompanyId == companyId
                    && ix.ContactId == contactId
                    && ix.AddressId == addressId)
                    return ix;
            return null;
        }
    }

    public class OutIssueRecipientDto
    {
        public Guid? CompanyId { get; set; }
        public Guid? CompanyEmailAddressId { get; set; }
        public Guid? ContactId { get; set; }
        public Guid? ContactEmailAddressId { get; set; }
        public string Email { get; set; }
        public EmailToCcBcc EmailToCcBcc { get; set; }
        public bool IsAdviceOnly { get; set; }
        public bool IsWebPortalRecipient { get; set; }
    }

    public class OutIssueRecipientDtos : List<OutIssueRecipientDto>
    {
        /// <summary>
        /// All four nullable keys must match, with null equal only to null; for example, an entry
        /// with null contact ids does not match a query that supplies a contact id.
        /// </summary>
        public OutIssueRecipientDto Get(Guid? companyId, Guid? companyEmailAddressId, Guid? contactId, Guid? contactEmailAddressId)
        {
            foreach (var ix in this)
                if (ix.CompanyId == companyId
                    && ix.CompanyEmailAddressId == companyEmailAddressId
                    && ix.ContactId == contactId
                    && ix.ContactEmailAddressId == contactEmailAddressId)
                    return ix;
            return null;
        }
    }
}
