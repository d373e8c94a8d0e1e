/*
 * Holds a flat set of optional document attributes, mostly strings, with nullable dates and
 * numbers and three plain flags, so they can be moved between records and UI controls as one
 * object. Only ToStringEmpty has behaviour: it rewrites a fixed set of the string properties in
 * place, passing each one through the string extension of the same name. Properties it does not
 * touch, such as Type and the eight sign-off groups, keep whatever value they were given, so code
 * that needs those non-null must handle them separately.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// A data transfer object to carry the more obscure properties of a Document.
    /// </summary>
    class DocumentSecondaryDto
    {
        /// <summary>
        /// Id is a non-nullable Guid, so an instance that never has it set carries Guid.Empty
        /// rather than null.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Type is a string, but it is not in the list that ToStringEmpty rewrites, unlike Title2,
        /// Title3 and Title4 next to it.
        /// </summary>
        public string Type { get; set; }
        public string Title2 { get; set; }
        public string Title3 { get; set; }
        public string Title4 { get; set; }

        /// <summary>
        /// The eight sign-off roles here (Created, Drawn, Checked, Approved, Designed, Verified,
        /// Directed, Authorised) share one four-property shape: a By string, a nullable Date, a
        /// Certification string and a Signature string. A new role should follow that shape; none
        /// of these strings are rewritten by ToStringEmpty.
        /// </summary>
        public string CreatedBy { get; set; }
        /// <summary>
        /// The date is DateTime? so that a role with no date stays null instead of falling back to
        /// DateTime.MinValue, the default of a plain DateTime.
        /// </summary>
        public DateTime? CreatedDate { get; set; }
        public string CreatedCertification { get; set; }
        public string CreatedSignature { get; set; }

        public string DrawnBy { get; set; }
        public DateTime? DrawnDate { get; set; }
        public string DrawnCertification { get; set; }
        public string DrawnSignature { get; set; }

        public string CheckedBy { get; set; }
        public DateTime? CheckedDate { get; set; }
        public string CheckedCertification { get; set; }
        public string CheckedSignature { get; set; }

        public string ApprovedBy { get; set; }
        public DateTime? ApprovedDate { get; set; }
        public string ApprovedCertification { get; set; }
        public string ApprovedSignature { get; set; }

        public string DesignedBy { get; set; }
        public DateTime? DesignedDate { get; set; }
        public string DesignedCertification { get; set; }
        public string DesignedSignature { get; set; }

        public string VerifiedBy { get; set; }
        public DateTime? VerifiedDate { get; set; }
        public string VerifiedCertification { get; set; }
        public string VerifiedSignature { get; set; }

        public string DirectedBy { get; set; }
        public DateTime? DirectedDate { get; set; }
        public string DirectedCertification { get; set; }
        public string DirectedSignature { get; set; }

        public string AuthorisedBy { get; set; }
        public DateTime? AuthorisedDate { get; set; }
        public string AuthorisedCertification { get; set; }
        public string AuthorisedSignature { get; set; }

        /// <summary>
        /// These counts are nullable ints, where null means no value was given and is distinct from
        /// 0; the class stores them as given and enforces no range between them.
        /// </summary>
        public int? SheetNumber { get; set; }
        public int? SheetTotal { get; set; }
        public int? Quantity { get; set; }

        /// <summary>
        /// IntegerNumber and DecimalNumber are general-purpose nullable slots, one whole and one
        /// double, with the same rule that null means unset.
        /// </summary>
        public int? IntegerNumber { get; set; }
        public double? DecimalNumber { get; set; }

        /// <summary>
        /// The money values are double?, so they carry binary floating-point rounding; for example
        /// 0.1 + 0.2 is held as 0.30000000000000004. No relation between Subtotal, Tax and Total is
        /// computed or kept in step here.
        /// </summary>
        public double? Cost { get; set; }
        public double? Price { get; set; }
        public double? Amount { get; set; }
        public double? AmountPaid { get; set; }
        public double? Subtotal { get; set; }
        public double? Tax { get; set; }
        public double? Total { get; set; }

        /// <summary>
        /// These flags are plain bool, so unlike the other value properties they cannot express an
        /// unset state and default to false.
        /// </summary>
        public bool IsAssigned { get; set; }
        public bool IsFlagged { get; set; }
        public bool IsReleased { get; set; }

        /// <summary>
        /// Like the sign-off dates, these are nullable so an unset date stays null.
        /// </summary>
        public DateTime? DateAccepted { get; set; }
        public DateTime? DateCopyrighted { get; set; }
        public DateTime? DateReleased { get; set; }
        public DateTime? DateSubmitted { get; set; }
        public DateTime? DateTaken { get; set; }

        /// <summary>
        /// This alphabetical block of strings, together with Title2 to Title4, is exactly the set
        /// that ToStringEmpty rewrites; a string added here must also be added there or it will be
        /// left as assigned. All are strings, including ones whose names suggest numbers or dates
        /// such as Year, Month and Time, so no parsing or format check happens on them.
        /// </summary>
        public string Abstract { get; set; }
        public string Account { get; set; }
        public string Album { get; set; }
        public string Alternative { get; set; }
        public string Artist { get; set; }
        public string Author { get; set; }
        public string Available { get; set; }
        public string Cast { get; set; }
        public string Classification { get; set; }
        public string Client { get; set; }
        public string Comment { get; set; }
        public string Compilation { get; set; }
        public string Composer { get; set; }
        public string Contact { get; set; }
        public string Contributor { get; set; }
        public string Copyright { get; set; }
        public string Coverage { get; set; }
        public string Department { get; set; }
        public string Description { get; set; }
        public string DiscNumber { get; set; }
        public string Discipline { get; set; }
        public string Division { get; set; }
        public string EpisodeId { get; set; }
        public string EpisodeNumber { get; set; }
        public string Event { get; set; }
        public string Extent { get; set; }
        public string Format { get; set; }
        public string Genre { get; set; }
        public string Grouping { get; set; }
        public string Identifier { get; set; }
        public string Importance { get; set; }
        public string Issued { get; set; }
        public string Label { get; set; }
        public string Language { get; set; }
        public string License { get; set; }
        public string Location { get; set; }
        public string Mediator { get; set; }
        public string Medium { get; set; }
        public string Modified { get; set; }
        public string Month { get; set; }
        public string MultilineText { get; set; }
        public string Network { get; set; }
        public string Orientation { get; set; }
        public string Priority { get; set; }
        public string Producer { get; set; }
        public string Provenance { get; set; }
        public string Publisher { get; set; }
        public string References { get; set; }
        public string Relation { get; set; }
        public string Remark { get; set; }
        public string Replaces { get; set; }
        public string Rights { get; set; }
        public string RightsHolder { get; set; }
        public string Scale { get; set; }
        public string Screenwriter { get; set; }
        public string Season { get; set; }
        public string Sensitivity { get; set; }
        public string Show { get; set; }
        public string Source { get; set; }
        public string Spatial { get; set; }
        public string Subject { get; set; }
        public string Summary { get; set; }
        public string Temporal { get; set; }
        public string Time { get; set; }
        public string TrackNumber { get; set; }
        public string Url { get; set; }
        public string Valid { get; set; }
        public string WorkflowStatus { get; set; }
        public string Year { get; set; }
        public string YearMonth { get; set; }
        public string YearReleased { get; set; }

        /// <summary>
        /// Sets the "nullable" string properties to Empty (blank) rather than null.
        /// </summary>
        /// <remarks>
        /// This is so that we have a consistent interface in our UI behaviours (eg. when we copy properties from records
        /// to fields, text boxes, etc).
        /// </remarks>
        public void ToStringEmpty()
        {
            // Each call resolves to the string extension method, not to this parameterless
            // instance method, because the receiver is a string; the result is assigned back so
            // the property itself changes.
            Title2 = Title2.ToStringEmpty();
            Title3 = Title3.ToStringEmpty();
            Title4 = Title4.ToStringEmpty();
            // After the titles, the list follows the alphabetical block from Abstract to
            // YearReleased in declaration order, which makes a missing entry easier to spot when
            // the two are compared.
            Abstract = Abstract.ToStringEmpty();
            Account = Account.ToStringEmpty();
            Album = Album.ToStringEmpty();
            Alternative = Alternative.ToStringEmpty();
            Artist = Artist.ToStringEmpty();
            Author = Author.ToStringEmpty();
            Available = Available.ToStringEmpty();
            Cast = Cast.ToStringEmpty();
            Classification = Classification.ToStringEmpty();
            Client = Client.ToStringEmpty();
            Comment = Comment.ToStringEmpty();
            Compilation = Compilation.ToStringEmpty();
            Composer = Composer.ToStringEmpty();
            Contact = Contact.ToStringEmpty();
            Contributor = Contributor.ToStringEmpty();
            Copyright = Copyright.ToStringEmpty();
            Coverage = Coverage.ToStringEmpty();
            Department = Department.ToStringEmpty();
            Description = Description.ToStringEmpty();
            DiscNumber = DiscNumber.ToStringEmpty();
            Discipline = Discipline.ToStringEmpty();
            Division = Division.ToStringEmpty();
            EpisodeId = EpisodeId.ToStringEmpty();
            EpisodeNumber = EpisodeNumber.ToStringEmpty();
            Event = Event.ToStringEmpty();
            Extent = Extent.ToStringEmpty();
            Format = Format.ToStringEmpty();
            Genre = Genre.ToStringEmpty();
            Grouping = Grouping.ToStringEmpty();
            Identifier = Identifier.ToStringEmpty();
            Importance = Importance.ToStringEmpty();
            Issued = Issued.ToStringEmpty();
            Label = Label.ToStringEmpty();
            Language = Language.ToStringEmpty();
            License = License.ToStringEmpty();
            Location = Location.ToStringEmpty();
            Mediator = Mediator.ToStringEmpty();
            Medium = Medium.ToStringEmpty();
            Modified = Modified.ToStringEmpty();
            Month = Month.ToStringEmpty();
            MultilineText = MultilineText.ToStringEmpty();
            Network = Network.ToStringEmpty();
            Orientation = Orientation.ToStringEmpty();
            Priority = Priority.ToStringEmpty();
            Producer = Producer.ToStringEmpty();
            Provenance = Provenance.ToStringEmpty();
            Publisher = Publisher.ToStringEmpty();
            References = References.ToStringEmpty();
            Relation = Relation.ToStringEmpty();
            Remark = Remark.ToStringEmpty();
            Replaces = Replaces.ToStringEmpty();
            Rights = Rights.ToStringEmpty();
            RightsHolder = RightsHolder.ToStringEmpty();
            Scale = Scale.ToStringEmpty();
            Screenwriter = Screenwriter.ToStringEmpty();
            Season = Season.ToStringEmpty();
            Sensitivity = Sensitivity.ToStringEmpty();
            Show = Show.ToStringEmpty();
            Source = Source.ToStringEmpty();
            Spatial = Spatial.ToStringEmpty();
            Subject = Subject.ToStringEmpty();
            Summary = Summary.ToStringEmpty();
            Temporal = Temporal.ToStringEmpty();
            Time = Time.ToStringEmpty();
            TrackNumber = TrackNumber.ToStringEmpty();
            Url = Url.ToStringEmpty();
            Valid = Valid.ToStringEmpty();
            WorkflowStatus = WorkflowStatus.ToStringEmpty();
            Year = Year.ToStringEmpty();
            YearMonth = YearMonth.ToStringEmpty();
            // Nullable numbers, dates, the bools, Id, Type and the sign-off strings are left
            // unchanged by this method.
            YearReleased = YearReleased.ToStringEmpty();
        }
    }
}
