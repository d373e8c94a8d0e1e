/*
 * Column keys for the document register spreadsheet. Every member has an explicit number, so
 * moving lines around changes nothing, but changing a number changes which member any existing
 * integer maps to. The numbers run in groups: document data 0 to 26, OutIssue 50 to 56, and role
 * blocks from 60 to 133. After those come numeric values 158 to 169, flags 170 to 172, dates 180
 * to 184, and free-text properties 190 to 249, with 38 to 49 used inside a gap. No two members
 * share a number.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum ReportTemplateDocumentRegisterXlsxField
    {
        /// <summary>
        /// Category is 0, and Number jumps to 3, so 1 and 2 name no member.
        /// </summary>
        Category = 0,
        Number = 3,
        RevisionCode = 4,

        /// <summary>
        /// The four title columns take 5 to 8 in order.
        /// </summary>
        Title1 = 5,
        Title2 = 6,
        Title3 = 7,
        Title4 = 8,

        Notes = 9,
        RevisionDescription = 10,
        RevisionDate = 11,
        RevisionStatus = 12,
        RevisionFileName = 13,
        RevisionNotes = 14,
        InTransmittals = 15,

        /// <summary>
        /// Related-file fields continue the sequence at 16 to 18 after InTransmittals.
        /// </summary>
        RelatedFileCode = 16,
        RelatedFileName = 17,
        RelatedFileReviewRequired = 18,

        AlternativeNumber = 19,
        Tags = 20,
        DateArchived = 21,

        RevisionDateReceived = 22,
        RevisionAlternativeCode = 23,
        RevisionTransmittalNumber = 24,
        RevisionComment = 25,
        RevisionTags = 26,

        /// <summary>
        /// OutIssue columns start a new block at 50, leaving 27 to 37 unused.
        /// </summary>
        OutIssueNumber = 50,
        OutIssueSubject = 51,
        OutIssueRecipients = 52,
        OutTransmittalNumber = 53,
        OutIssueDate = 54,
        OutIssueReceiptsConfirmed = 55,
        OutIssueReceiptsOutstanding = 56,

        /// <summary>
        /// Each role block starts at a multiple of ten and holds By, Date, Certification and
        /// Signature at offsets 0 to 3. For example, CheckedBy is 80 and CheckedSignature is 83.
        /// </summary>
        CreatedBy = 60,
        CreatedDate = 61,
        CreatedCertification = 62,
        CreatedSignature = 63,

        DrawnBy = 70,
        DrawnDate = 71,
        DrawnCertification = 72,
        DrawnSignature = 73,

        CheckedBy = 80,
        CheckedDate = 81,
        CheckedCertification = 82,
        CheckedSignature = 83,

        ApprovedBy = 90,
        ApprovedDate = 91,
        ApprovedCertification = 92,
        ApprovedSignature = 93,

        DesignedBy = 100,
        DesignedDate = 101,
        DesignedCertification = 102,
        DesignedSignature = 103,

        VerifiedBy = 110,
        VerifiedDate = 111,
        VerifiedCertification = 112,
        VerifiedSignature = 113,

        DirectedBy = 120,
        DirectedDate = 121,
        DirectedCertification = 122,
        DirectedSignature = 123,

        AuthorisedBy = 130,
        AuthorisedDate = 131,
        AuthorisedCertification = 132,
        AuthorisedSignature = 133,

        /// <summary>
        /// These members are listed alphabetically, but their values are not in that order: Tax 158
        /// is the lowest and Subtotal 169 the highest.
        /// </summary>
        Amount = 167,
        AmountPaid = 168,
        Cost = 165,
        DecimalNumber = 164,
        IntegerNumber = 163,
        Price = 166,
        Quantity = 162,
        SheetNumber = 160,
        SheetTotal = 161,
        Subtotal = 169,
        Tax = 158,
        Total = 159,

        IsAssigned = 170,
        IsFlagged = 171,
        IsReleased = 172,

        DateAccepted = 180,
        DateCopyrighted = 181,
        DateSubmitted = 182,
        DateReleased = 183,
        DateTaken = 184,

        Abstract = 190,
        Account = 191,
        /// <summary>
        /// Album and the other members in 38 to 49 fill part of the gap below OutIssueNumber 50,
        /// even though they are listed among the 190+ members.
        /// </summary>
        Album = 38,
        Alternative = 192,
        Artist = 39,
        Author = 40,
        Available = 193,
        Cast = 41,
        Classification = 194,
        Client = 42,
        Comment = 195,
        Compilation = 43,
        Composer = 44,
        Contact = 196,
        Contributor = 197,
        Copyright = 198,
        Coverage = 199,
        Department = 200,
        Description = 201,
        DiscNumber = 45,
        Discipline = 202,
        Division = 203,
        EpisodeId = 47,
        EpisodeNumber = 46,
        Event = 204,
        Extent = 205,
        Format = 206,
        Genre = 207,
        Grouping = 48,
        Identifier = 208,
        Importance = 209,
        Issued = 210,
        Label = 211,
        Language = 212,
        License = 213,
        Location = 214,
        Mediator = 215,
        Medium = 216,
        Modified = 217,
        Month = 49,
        MultilineText = 218,
        /// <summary>
        /// Network 239 is listed alphabetically but was given a number after WorkflowStatus 238, as
        /// were Producer, Remark and the other members in 240 to 249.
        /// </summary>
        Network = 239,
        Orientation = 219,
        Priority = 220,
        Producer = 240,
        Provenance = 221,
        Publisher = 222,
        References = 223,
        Relation = 224,
        Remark = 241,
        Replaces = 225,
        Rights = 226,
        RightsHolder = 227,
        Scale = 228,
        Screenwriter = 242,
        Season = 243,
        Sensitivity = 229,
        Show = 244,
        Source = 231,
        Spatial = 232,
        Subject = 230,
        Summary = 233,
        Temporal = 234,
        Time = 245,
        TrackNumber = 246,
        Type = 235,
        URL = 236,
        Valid = 237,
        WorkflowStatus = 238,
        Year = 247,
        YearMonth = 248,
        YearReleased = 249,
    }
}
