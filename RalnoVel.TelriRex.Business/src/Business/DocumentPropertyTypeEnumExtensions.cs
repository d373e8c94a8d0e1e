namespace RalnoVel.TelriRex.Business
{
  using System;
  using Csla.Core;
  using Dravidor.Business;
  using Dravidor.Business.Csla;
  using RalnoVel.TelriRex.DocumentManagement;

  /// <summary>
  /// Each method takes the enum by value and looks it up in its own switch. When a member is added
  /// to DocumentPropertyTypeEnum, every switch here has to be checked by hand. A C# switch over an
  /// enum does not have to cover all members, so a missed case still compiles and quietly takes
  /// that method's default.
  /// </summary>
  public static class DocumentPropertyTypeEnumExtensions
  {
    #region Methods

    /// <summary>
    /// Only the two deprecated members count. None is not deprecated here; use IsNoneOrDeprecated
    /// to exclude both.
    /// </summary>
    public static bool IsDeprecated(this DocumentPropertyTypeEnum value)
    {
      // The two labels fall through to one shared return. Any other value, including a number that
      // is not a named member, reaches the false below.
      switch (value)
      {
        case DocumentPropertyTypeEnum.Deprecated1:
        case DocumentPropertyTypeEnum.Deprecated2:
          return true;
      }
      return false;
    }

    public static bool IsNoneOrDeprecated(this DocumentPropertyTypeEnum value)
    {
      switch (value)
      {
        case DocumentPropertyTypeEnum.None:
        case DocumentPropertyTypeEnum.Deprecated1:
        case DocumentPropertyTypeEnum.Deprecated2:
          return true;
      }
      return false;
    }

    /// <summary>
    /// These fifteen types are the ones switched on by default. The Created, Checked and Approved
    /// roles are included, but only for their By and Date fields, not for certification or
    /// signature.
    /// </summary>
    public static bool IsEnabledByDefault(this DocumentPropertyTypeEnum value)
    {
      // All fifteen labels fall through to one true. For example, CheckedBy gives true but
      // CheckedSignature gives false. Every Drawn, Designed, Verified, Directed and Authorised
      // field, and every numeric, money, flag and free-text type, reaches the false below.
      switch (value)
      {
        case DocumentPropertyTypeEnum.Category:
        case DocumentPropertyTypeEnum.Number:
        case DocumentPropertyTypeEnum.AlternativeNumber:
        case DocumentPropertyTypeEnum.Title1:
        case DocumentPropertyTypeEnum.Title2:
        case DocumentPropertyTypeEnum.Title3:
        case DocumentPropertyTypeEnum.Title4:
        case DocumentPropertyTypeEnum.DateArchived:
        case DocumentPropertyTypeEnum.CreatedBy:
        case DocumentPropertyTypeEnum.CreatedDate:
        case DocumentPropertyTypeEnum.CheckedBy:
        case DocumentPropertyTypeEnum.CheckedDate:
        case DocumentPropertyTypeEnum.ApprovedBy:
        case DocumentPropertyTypeEnum.ApprovedDate:
        case DocumentPropertyTypeEnum.Type:
          return true;
      }
      // This is also reached by None and the deprecated members. Being on by default is therefore
      // a separate question from being mapped in GetPropertyInfo, which covers far more members.
      return false;
    }

    /// <summary>
    /// Maps a property type to its business property metadata on Document. Category is the one
    /// entry taken from CategoryBusinessBase&lt;Document&gt; rather than from Document directly.
    /// None, the deprecated members and any member without a case return null, and callers such as
    /// GetFriendlyName depend on that null.
    /// </summary>
    public static IPropertyInfo GetPropertyInfo(this DocumentPropertyTypeEnum value)
    {
      // A one-to-one lookup into static CSLA IPropertyInfo fields. The enum name and the property
      // name match in every case except URL, so GetFieldName and the returned metadata name the
      // same field.
      switch (value)
      {
        case DocumentPropertyTypeEnum.Category:
          return CategoryBusinessBase<Document>.CategoryProperty;

        case DocumentPropertyTypeEnum.Type:
          return Document.TypeProperty;
        case DocumentPropertyTypeEnum.Number:
          return Document.NumberProperty;
        case DocumentPropertyTypeEnum.AlternativeNumber:
          return Document.AlternativeNumberProperty;
        case DocumentPropertyTypeEnum.Title1:
          return Document.Title1Property;
        case DocumentPropertyTypeEnum.Title2:
          return Document.Title2Property;
        case DocumentPropertyTypeEnum.Title3:
          return Document.Title3Property;
        case DocumentPropertyTypeEnum.Title4:
          return Document.Title4Property;
        case DocumentPropertyTypeEnum.DateArchived:
          return Document.DateArchivedProperty;
        case DocumentPropertyTypeEnum.CreatedBy:
          return Document.CreatedByProperty;
        case DocumentPropertyTypeEnum.CreatedDate:
          return Document.CreatedDateProperty;
        // Each role's Certification and Signature fields map to their own properties here, even
        // though IsEnabledByDefault leaves them off. Having metadata and being switched on by
        // default are independent.
        case DocumentPropertyTypeEnum.CreatedCertification:
          return Document.CreatedCertificationProperty;
        case DocumentPropertyTypeEnum.CreatedSignature:
          return Document.CreatedSignatureProperty;
        case DocumentPropertyTypeEnum.DrawnBy:
          return Document.DrawnByProperty;
        case DocumentPropertyTypeEnum.DrawnDate:
          return Document.DrawnDateProperty;
        case DocumentPropertyTypeEnum.DrawnCertification:
          return Document.DrawnCertificationProperty;
        case DocumentPropertyTypeEnum.DrawnSignature:
          return Document.DrawnSignatureProperty;
        case DocumentPropertyTypeEnum.CheckedBy:
          return Document.CheckedByProperty;
        case DocumentPropertyTypeEnum.CheckedDate:
          return Document.CheckedDateProperty;
        case DocumentPropertyTypeEnum.CheckedCertification:
          return Document.CheckedCertificationProperty;
        case DocumentPropertyTypeEnum.CheckedSignature:
          return Document.CheckedSignatureProperty;
        case DocumentPropertyTypeEnum.ApprovedBy:
          return Document.ApprovedByProperty;
        case DocumentPropertyTypeEnum.ApprovedDate:
          return Document.ApprovedDateProperty;
        case DocumentPropertyTypeEnum.ApprovedCertification:
          return Document.ApprovedCertificationProperty;
        case DocumentPropertyTypeEnum.ApprovedSignature:
          return Document.ApprovedSignatureProperty;
        case DocumentPropertyTypeEnum.DesignedBy:
          return Document.DesignedByProperty;
        case DocumentPropertyTypeEnum.DesignedDate:
          return Document.DesignedDateProperty;
        case DocumentPropertyTypeEnum.DesignedCertification:
          return Document.DesignedCertificationProperty;
        case DocumentPropertyTypeEnum.DesignedSignature:
          return Document.DesignedSignatureProperty;
        case DocumentPropertyTypeEnum.VerifiedBy:
          return Document.VerifiedByProperty;
        case DocumentPropertyTypeEnum.VerifiedDate:
          return Document.VerifiedDateProperty;
        case DocumentPropertyTypeEnum.VerifiedCertification:
          return Document.VerifiedCertificationProperty;
        case DocumentPropertyTypeEnum.VerifiedSignature:
          return Document.VerifiedSignatureProperty;
        case DocumentPropertyTypeEnum.DirectedBy:
          return Document.DirectedByProperty;
        case DocumentPropertyTypeEnum.DirectedDate:
          return Document.DirectedDateProperty;
        case DocumentPropertyTypeEnum.DirectedCertification:
          return Document.DirectedCertificationProperty;
        case DocumentPropertyTypeEnum.DirectedSignature:
          return Document.DirectedSignatureProperty;
        case DocumentPropertyTypeEnum.AuthorisedBy:
          return Document.AuthorisedByProperty;
        case DocumentPropertyTypeEnum.AuthorisedDate:
          return Document.AuthorisedDateProperty;
        case DocumentPropertyTypeEnum.AuthorisedCertification:
          return Document.AuthorisedCertificationProperty;
        case DocumentPropertyTypeEnum.AuthorisedSignature:
          return Document.AuthorisedSignatureProperty;
        // From here on the cases cover fields that belong to no role: integers, money values,
        // flags, extra dates and free-text metadata. This switch only supplies metadata;
        // GetDataType decides which of these are Integer, Decimal, Bool, Date or Text.
        case DocumentPropertyTypeEnum.SheetNumber:
          return Document.SheetNumberProperty;
        case DocumentPropertyTypeEnum.SheetTotal:
          return Document.SheetTotalProperty;
        case DocumentPropertyTypeEnum.Quantity:
          return Document.QuantityProperty;
        case DocumentPropertyTypeEnum.IntegerNumber:
          return Document.IntegerNumberProperty;
        case DocumentPropertyTypeEnum.DecimalNumber:
          return Document.DecimalNumberProperty;
        case DocumentPropertyTypeEnum.Cost:
          return Document.CostProperty;
        case DocumentPropertyTypeEnum.Price:
          return Document.PriceProperty;
        case DocumentPropertyTypeEnum.Amount:
          return Document.AmountProperty;
        case DocumentPropertyTypeEnum.AmountPaid:
          return Document.AmountPaidProperty;
        case DocumentPropertyTypeEnum.Subtotal:
          return Document.SubtotalProperty;
        case DocumentPropertyTypeEnum.Tax:
          return Document.TaxProperty;
        case DocumentPropertyTypeEnum.Total:
          return Document.TotalProperty;
        case DocumentPropertyTypeEnum.IsAssigned:
          return Document.IsAssignedProperty;
        case DocumentPropertyTypeEnum.IsFlagged:
          return Document.IsFlaggedProperty;
        case DocumentPropertyTypeEnum.IsReleased:
          return Document.IsReleasedProperty;
        case DocumentPropertyTypeEnum.DateAccepted:
          return Document.DateAcceptedProperty;
        case DocumentPropertyTypeEnum.DateCopyrighted:
          return Document.DateCopyrightedProperty;
        case DocumentPropertyTypeEnum.DateReleased:
          return Document.DateReleasedProperty;
        case DocumentPropertyTypeEnum.DateSubmitted:
          return Document.DateSubmittedProperty;
        case DocumentPropertyTypeEnum.DateTaken:
          return Document.DateTakenProperty;
        case DocumentPropertyTypeEnum.Abstract:
          return Document.AbstractProperty;
        case DocumentPropertyTypeEnum.Account:
          return Document.AccountProperty;
        case DocumentPropertyTypeEnum.Album:
          return Document.AlbumProperty;
        case DocumentPropertyTypeEnum.Alternative:
          return Document.AlternativeProperty;
        case DocumentPropertyTypeEnum.Artist:
          return Document.ArtistProperty;
        case DocumentPropertyTypeEnum.Author:
          return Document.AuthorProperty;
        case DocumentPropertyTypeEnum.Available:
          return Document.AvailableProperty;
        case DocumentPropertyTypeEnum.Cast:
          return Document.CastProperty;
        case DocumentPropertyTypeEnum.Classification:
          return Document.ClassificationProperty;
        case DocumentPropertyTypeEnum.Client:
          return Document.ClientProperty;
        case DocumentPropertyTypeEnum.Comment:
          return Document.CommentProperty;
        case DocumentPropertyTypeEnum.Compilation:
          return Document.CompilationProperty;
        case DocumentPropertyTypeEnum.Composer:
          return Document.ComposerProperty;
        case DocumentPropertyTypeEnum.Contact:
          return Document.ContactProperty;
        case DocumentPropertyTypeEnum.Contributor:
          return Document.ContributorProperty;
        case DocumentPropertyTypeEnum.Copyright:
          return Document.CopyrightProperty;
        case DocumentPropertyTypeEnum.Coverage:
          return Document.CoverageProperty;
        case DocumentPropertyTypeEnum.Department:
          return Document.DepartmentProperty;
        case DocumentPropertyTypeEnum.Description:
          return Document.DescriptionProperty;
        case DocumentPropertyTypeEnum.DiscNumber:
          return Document.DiscNumberProperty;
        case DocumentPropertyTypeEnum.Discipline:
          return Document.DisciplineProperty;
        case DocumentPropertyTypeEnum.Division:
          return Document.DivisionProperty;
        case DocumentPropertyTypeEnum.EpisodeId:
          return Document.EpisodeIdProperty;
        case DocumentPropertyTypeEnum.EpisodeNumber:
          return Document.EpisodeNumberProperty;
        case DocumentPropertyTypeEnum.Event:
          return Document.EventProperty;
        case DocumentPropertyTypeEnum.Extent:
          return Document.ExtentProperty;
        case DocumentPropertyTypeEnum.Format:
          return Document.FormatProperty;
        case DocumentPropertyTypeEnum.Genre:
          return Document.GenreProperty;
        case DocumentPropertyTypeEnum.Grouping:
          return Document.GroupingProperty;
        case DocumentPropertyTypeEnum.Identifier:
          return Document.IdentifierProperty;
        case DocumentPropertyTypeEnum.Importance:
          return Document.ImportanceProperty;
        case DocumentPropertyTypeEnum.Issued:
          return Document.IssuedProperty;
        case DocumentPropertyTypeEnum.Label:
          return Document.LabelProperty;
        case DocumentPropertyTypeEnum.Language:
          return Document.LanguageProperty;
        case DocumentPropertyTypeEnum.License:
          return Document.LicenseProperty;
        case DocumentPropertyTypeEnum.Location:
          return Document.LocationProperty;
        case DocumentPropertyTypeEnum.Mediator:
          return Document.MediatorProperty;
        case DocumentPropertyTypeEnum.Medium:
          return Document.MediumProperty;
        case DocumentPropertyTypeEnum.Modified:
          return Document.ModifiedProperty;
        case DocumentPropertyTypeEnum.Month:
          return Document.MonthProperty;
        case DocumentPropertyTypeEnum.MultilineText:
          return Document.MultilineTextProperty;
        case DocumentPropertyTypeEnum.Network:
          return Document.NetworkProperty;
        case DocumentPropertyTypeEnum.Orientation:
          return Document.OrientationProperty;
        case DocumentPropertyTypeEnum.Priority:
          return Document.PriorityProperty;
        case DocumentPropertyTypeEnum.Producer:
          return Document.ProducerProperty;
        case DocumentPropertyTypeEnum.Provenance:
          return Document.ProvenanceProperty;
        case DocumentPropertyTypeEnum.Publisher:
          return Document.PublisherProperty;
        case DocumentPropertyTypeEnum.References:
          return Document.ReferencesProperty;
        case DocumentPropertyTypeEnum.Relation:
          return Document.RelationProperty;
        case DocumentPropertyTypeEnum.Remark:
          return Document.RemarkProperty;
        case DocumentPropertyTypeEnum.Replaces:
          return Document.ReplacesProperty;
        case DocumentPropertyTypeEnum.Rights:
          return Document.RightsProperty;
        case DocumentPropertyTypeEnum.RightsHolder:
          return Document.RightsHolderProperty;
        case DocumentPropertyTypeEnum.Scale:
          return Document.ScaleProperty;
        case DocumentPropertyTypeEnum.Screenwriter:
          return Document.ScreenwriterProperty;
        case DocumentPropertyTypeEnum.Season:
          return Document.SeasonProperty;
        case DocumentPropertyTypeEnum.Sensitivity:
          return Document.SensitivityProperty;
        case DocumentPropertyTypeEnum.Show:
          return Document.ShowProperty;
        case DocumentPropertyTypeEnum.Source:
          return Document.SourceProperty;
        case DocumentPropertyTypeEnum.Spatial:
          return Document.SpatialProperty;
        case DocumentPropertyTypeEnum.Subject:
          return Document.SubjectProperty;
        case DocumentPropertyTypeEnum.Summary:
          return Document.SummaryProperty;
        case DocumentPropertyTypeEnum.Temporal:
          return Document.TemporalProperty;
        case DocumentPropertyTypeEnum.Time:
          return Document.TimeProperty;
        case DocumentPropertyTypeEnum.TrackNumber:
          return Document.TrackNumberProperty;
        // The member is spelled URL but the property field is UrlProperty, so GetFieldName gives
        // "URL" while the metadata field differs in case. Tag parsing only compares against the
        // enum name, so "url" and "URL" both resolve to this member.
        case DocumentPropertyTypeEnum.URL:
          return Document.UrlProperty;
        case DocumentPropertyTypeEnum.Valid:
          return Document.ValidProperty;
        case DocumentPropertyTypeEnum.WorkflowStatus:
          return Document.WorkflowStatusProperty;
        case DocumentPropertyTypeEnum.Year:
          return Document.YearProperty;
        case DocumentPropertyTypeEnum.YearMonth:
          return Document.YearMonthProperty;
        case DocumentPropertyTypeEnum.YearReleased:
          return Document.YearReleasedProperty;
      }
      // Because this returns null instead of throwing, code that loops over every member, None and
      // deprecated ones included, can call it without a guard, as long as it checks the result
      // before use.
      return null;
    }

    /// <summary>
    /// Returns the boolean "has a date" property that goes with a date-typed property type, or null
    /// for anything that is not a date. DateArchived pairs with IsArchivedProperty rather than a
    /// Has... property, so the name pattern cannot be relied on when adding cases. Each case here
    /// must be kept in step with GetNullableDatePropertyInfo and with the Date cases in
    /// GetDataType.
    /// </summary>
    public static IPropertyInfo GetHasDatePropertyInfo(this DocumentPropertyTypeEnum value)
    {
      // The fourteen cases are DateArchived, the eight role Date members and the five Date...
      // members. For example, CheckedDate gives HasCheckedDateProperty, while CheckedBy, a Text
      // field of the same role, falls through to null.
      switch (value)
      {
        case DocumentPropertyTypeEnum.DateArchived:
          return Document.IsArchivedProperty;
        case DocumentPropertyTypeEnum.CreatedDate:
          return Document.HasCreatedDateProperty;
        case DocumentPropertyTypeEnum.DrawnDate:
          return Document.HasDrawnDateProperty;
        case DocumentPropertyTypeEnum.CheckedDate:
          return Document.HasCheckedDateProperty;
        case DocumentPropertyTypeEnum.ApprovedDate:
          return Document.HasApprovedDateProperty;
        case DocumentPropertyTypeEnum.DesignedDate:
          return Document.HasDesignedDateProperty;
        case DocumentPropertyTypeEnum.VerifiedDate:
          return Document.HasVerifiedDateProperty;
        case DocumentPropertyTypeEnum.DirectedDate:
          return Document.HasDirectedDateProperty;
        case DocumentPropertyTypeEnum.AuthorisedDate:
          return Document.HasAuthorisedDateProperty;
        case DocumentPropertyTypeEnum.DateAccepted:
          return Document.HasDateAcceptedProperty;
        case DocumentPropertyTypeEnum.DateCopyrighted:
          return Document.HasDateCopyrightedProperty;
        case DocumentPropertyTypeEnum.DateReleased:
          return Document.HasDateReleasedProperty;
        case DocumentPropertyTypeEnum.DateSubmitted:
          return Document.HasDateSubmittedProperty;
        case DocumentPropertyTypeEnum.DateTaken:
          return Document.HasDateTakenProperty;
      }
      // Null marks a member that is not a date. Code that assumes a date companion exists without
      // first testing IsDataTypeDate has to handle this null.
      return null;
    }

    /// <summary>
    /// Returns the nullable-date view of a date property type, or null for non-date types. It
    /// covers the same fourteen members as GetHasDatePropertyInfo, and both lists must change
    /// together.
    /// </summary>
    public static IPropertyInfo GetNullableDatePropertyInfo(this DocumentPropertyTypeEnum value)
    {
      // Each date member resolves to three properties: one from GetPropertyInfo, one from
      // GetHasDatePropertyInfo and the ...OrNull one returned here. DateArchived, for example,
      // gives DateArchivedProperty, IsArchivedProperty and DateArchivedOrNullProperty.
      switch (value)
      {
        case DocumentPropertyTypeEnum.DateArchived:
          return Document.DateArchivedOrNullProperty;
        case DocumentPropertyTypeEnum.CreatedDate:
          return Document.CreatedDateOrNullProperty;
        case DocumentPropertyTypeEnum.DrawnDate:
          return Document.DrawnDateOrNullProperty;
        case DocumentPropertyTypeEnum.CheckedDate:
          return Document.CheckedDateOrNullProperty;
        case DocumentPropertyTypeEnum.ApprovedDate:
          return Document.ApprovedDateOrNullProperty;
        case DocumentPropertyTypeEnum.DesignedDate:
          return Document.DesignedDateOrNullProperty;
        case DocumentPropertyTypeEnum.VerifiedDate:
          return Document.VerifiedDateOrNullProperty;
        case DocumentPropertyTypeEnum.DirectedDate:
          return Document.DirectedDateOrNullProperty;
        case DocumentPropertyTypeEnum.AuthorisedDate:
          return Document.AuthorisedDateOrNullProperty;
        case DocumentPropertyTypeEnum.DateAccepted:
          return Document.DateAcceptedOrNullProperty;
        case DocumentPropertyTypeEnum.DateCopyrighted:
          return Document.DateCopyrightedOrNullProperty;
        case DocumentPropertyTypeEnum.DateReleased:
          return Document.DateReleasedOrNullProperty;
        case DocumentPropertyTypeEnum.DateSubmitted:
          return Document.DateSubmittedOrNullProperty;
        case DocumentPropertyTypeEnum.DateTaken:
          return Document.DateTakenOrNullProperty;
      }
      // Every member that is not a date ends here with null, as do None and the deprecated
      // members.
      return null;
    }

    /// <summary>
    /// The display text comes from the CSLA property metadata found by GetPropertyInfo, not from
    /// the enum member name. For URL it is the friendly name of UrlProperty, not the string "URL".
    /// </summary>
    public static string GetFriendlyName(this DocumentPropertyTypeEnum value)
    {
      // For None, Deprecated1, Deprecated2 and any member without a mapping this is null, so those
      // members always display as an empty string.
      var propertyInfo = value.GetPropertyInfo();

      // A type with no mapped property yields an empty string rather than null, so callers can
      // show the result without checking.
      return propertyInfo != null ? propertyInfo.FriendlyName : string.Empty;
    }

    public static string GetFieldName(this DocumentPropertyTypeEnum value)
    {
      // Enum.ToString gives the declared name of a named member, for example "Title1" or "URL". A
      // numeric value that is not a named member comes back as its digits.
      return value.ToString();
    }

    /// <summary>
    /// Parses a property tag of the form "Name" or "Name.Instance" into its property type and
    /// optional instance number. For example "Title1.3" gives Title1 with instance 3, and "Title1"
    /// gives Title1 with a null instance. A name that matches no usable member returns null, and
    /// instance is then also null.
    /// </summary>
    public static DocumentPropertyTypeEnum? ToDocumentPropertyType(string name, out int? instance)
    {
      // The instance stays null unless a second dot-separated part is present and parses as an
      // integer, so callers can tell "no instance given" apart from any number.
      instance = null;

      // split into fields
      var parts = name.Split('.');
      // Split always returns at least one element, so parts[0] exists even for a name with no dot.
      // An empty name gives an empty key, which matches no member name.
      var key = parts[0];

      // match against enum values
      foreach (DocumentPropertyTypeEnum x in Enum.GetValues(typeof(DocumentPropertyTypeEnum)))
      {
        // None and the deprecated members are skipped, so a tag naming them is treated as unknown
        // and returns null instead of resolving to a type that should no longer be used.
        if (x.IsNoneOrDeprecated())
        {
          // The loop walks Enum.GetValues in ascending value order and returns on the first
          // case-insensitive name match. A skipped name such as "Deprecated1" runs the loop to its
          // end and gets the same null as a misspelled tag.
          continue;
        }
        // verify its a valid tag
        var tag = x.GetFieldName();
        // The match is case-insensitive against the enum member name, so "number", "NUMBER" and
        // "Number" all give DocumentPropertyTypeEnum.Number.
        if (string.Compare(key, tag, true) == 0)
        {
          // Only the second part is read. "Number.2" gives Number with instance 2, "Number.2.5"
          // also gives instance 2, and "Number.x" gives Number with instance left null rather than
          // failing.
          if (parts.Length > 1)
          {
            // This is only read after TryParse succeeds. On failure TryParse sets it to 0, which
            // is why nothing is copied to instance in that case.
            int i;
            // int.TryParse uses the current culture and accepts a leading sign and surrounding
            // white space, so "Number.-1" gives -1 and "Number. 2" gives 2. There is no range
            // check. "Number." gives an empty second part that fails to parse, and so does a value
            // beyond the range of int; both leave instance null.
            if (int.TryParse(parts[1], out i))
            {
              // Instance is set only on a successful parse, so 0 is a real instance value here,
              // distinct from the null that means no instance was given.
              instance = i;
            }
          }
          // return the type
          return x;
        }
      }
      // not found
      return null;
    }

    /// <summary>
    /// Only Category and Number are visible. Every other type, including the default-enabled ones,
    /// returns false.
    /// </summary>
    public static bool IsVisible(this DocumentPropertyTypeEnum value)
    {
      // A type can be enabled by default without being visible. Title1, for example, gives true
      // from IsEnabledByDefault but false here.
      switch (value)
      {
        case DocumentPropertyTypeEnum.Category:
        case DocumentPropertyTypeEnum.Number:
          return true;
      }
      return false;
    }

    /// <summary>
    /// All four fields of the eight sign-off roles (By, Date, Certification and Signature) go on
    /// the Operator tab. Every other type, including None, falls back to the Document tab.
    /// </summary>
    public static DocumentPropertyTab GetTab(this DocumentPropertyTypeEnum value)
    {
      switch (value)
      {
        case DocumentPropertyTypeEnum.CreatedBy:
        case DocumentPropertyTypeEnum.CreatedDate:
        case DocumentPropertyTypeEnum.CreatedCertification:
        case DocumentPropertyTypeEnum.CreatedSignature:
        case DocumentPropertyTypeEnum.DrawnBy:
        case DocumentPropertyTypeEnum.DrawnDate:
        case DocumentPropertyTypeEnum.DrawnCertification:
        case DocumentPropertyTypeEnum.DrawnSignature:
        case DocumentPropertyTypeEnum.CheckedBy:
        case DocumentPropertyTypeEnum.CheckedDate:
        case DocumentPropertyTypeEnum.CheckedCertification:
        case DocumentPropertyTypeEnum.CheckedSignature:
        case DocumentPropertyTypeEnum.ApprovedBy:
        case DocumentPropertyTypeEnum.ApprovedDate:
        case DocumentPropertyTypeEnum.ApprovedCertification:
        case DocumentPropertyTypeEnum.ApprovedSignature:
        case DocumentPropertyTypeEnum.DesignedBy:
        case DocumentPropertyTypeEnum.DesignedDate:
        case DocumentPropertyTypeEnum.DesignedCertification:
        case DocumentPropertyTypeEnum.DesignedSignature:
        case DocumentPropertyTypeEnum.VerifiedBy:
        case DocumentPropertyTypeEnum.VerifiedDate:
        case DocumentPropertyTypeEnum.VerifiedCertification:
        case DocumentPropertyTypeEnum.VerifiedSignature:
        case DocumentPropertyTypeEnum.DirectedBy:
        case DocumentPropertyTypeEnum.DirectedDate:
        case DocumentPropertyTypeEnum.DirectedCertification:
        case DocumentPropertyTypeEnum.DirectedSignature:
        case DocumentPropertyTypeEnum.AuthorisedBy:
        case DocumentPropertyTypeEnum.AuthorisedDate:
        case DocumentPropertyTypeEnum.AuthorisedCertification:
        case DocumentPropertyTypeEnum.AuthorisedSignature:
          return DocumentPropertyTab.Operator;
      }
      // Reached by Category, Number, the titles, dates outside the roles, money, flags and free
      // text, and also by None and the deprecated members.
      return DocumentPropertyTab.Document;
    }

    /// <summary>
    /// The switch lists every mapped member, but anything without a case, including None and the
    /// deprecated members, falls through to String. DateArchived, the eight role dates and the five
    /// Date... members are the only Date results, and IsDataTypeDate relies on that set.
    /// </summary>
    public static DataTypeEnum GetDataType(this DocumentPropertyTypeEnum value)
    {
      // Most groups fall through to a shared return. In the role block each field has its own
      // return instead: By, Certification and Signature give Text and Date gives Date, so
      // CheckedDate gives Date while CheckedBy gives Text.
      switch (value)
      {
        case DocumentPropertyTypeEnum.Category:
        case DocumentPropertyTypeEnum.Number:
        case DocumentPropertyTypeEnum.AlternativeNumber:
        case DocumentPropertyTypeEnum.Title1:
        case DocumentPropertyTypeEnum.Title2:
        case DocumentPropertyTypeEnum.Title3:
        case DocumentPropertyTypeEnum.Title4:
        case DocumentPropertyTypeEnum.Type:
          // All the identity fields that are on by default come out as Text. Among the
          // default-enabled members outside the roles, only DateArchived is a date.
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.DateArchived:
          return DataTypeEnum.Date;
        case DocumentPropertyTypeEnum.CreatedBy:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.CreatedDate:
          return DataTypeEnum.Date;
        case DocumentPropertyTypeEnum.CreatedCertification:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.CreatedSignature:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.DrawnBy:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.DrawnDate:
          return DataTypeEnum.Date;
        case DocumentPropertyTypeEnum.DrawnCertification:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.DrawnSignature:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.CheckedBy:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.CheckedDate:
          return DataTypeEnum.Date;
        case DocumentPropertyTypeEnum.CheckedCertification:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.CheckedSignature:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.ApprovedBy:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.ApprovedDate:
          return DataTypeEnum.Date;
        case DocumentPropertyTypeEnum.ApprovedCertification:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.ApprovedSignature:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.DesignedBy:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.DesignedDate:
          return DataTypeEnum.Date;
        case DocumentPropertyTypeEnum.DesignedCertification:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.DesignedSignature:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.VerifiedBy:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.VerifiedDate:
          return DataTypeEnum.Date;
        case DocumentPropertyTypeEnum.VerifiedCertification:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.VerifiedSignature:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.DirectedBy:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.DirectedDate:
          return DataTypeEnum.Date;
        case DocumentPropertyTypeEnum.DirectedCertification:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.DirectedSignature:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.AuthorisedBy:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.AuthorisedDate:
          return DataTypeEnum.Date;
        case DocumentPropertyTypeEnum.AuthorisedCertification:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.AuthorisedSignature:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.SheetNumber:
        case DocumentPropertyTypeEnum.SheetTotal:
        case DocumentPropertyTypeEnum.Quantity:
        case DocumentPropertyTypeEnum.IntegerNumber:
          // SheetNumber, SheetTotal, Quantity and IntegerNumber are the only members that give
          // Integer.
          return DataTypeEnum.Integer;
        case DocumentPropertyTypeEnum.Tax:
        case DocumentPropertyTypeEnum.Total:
        case DocumentPropertyTypeEnum.DecimalNumber:
        case DocumentPropertyTypeEnum.Cost:
        case DocumentPropertyTypeEnum.Price:
        case DocumentPropertyTypeEnum.Amount:
        case DocumentPropertyTypeEnum.AmountPaid:
        case DocumentPropertyTypeEnum.Subtotal:
          // The money-like members and DecimalNumber share Decimal. The order of the labels in a
          // group has no effect, because every label falls through to the same return.
          return DataTypeEnum.Decimal;
        case DocumentPropertyTypeEnum.IsAssigned:
        case DocumentPropertyTypeEnum.IsFlagged:
        case DocumentPropertyTypeEnum.IsReleased:
          // Only these three flags give Bool. The has-date properties from GetHasDatePropertyInfo
          // are not enum members, so they never pass through this switch.
          return DataTypeEnum.Bool;
        case DocumentPropertyTypeEnum.DateAccepted:
        case DocumentPropertyTypeEnum.DateCopyrighted:
        case DocumentPropertyTypeEnum.DateSubmitted:
        case DocumentPropertyTypeEnum.DateReleased:
        case DocumentPropertyTypeEnum.DateTaken:
          // These five complete the fourteen Date results. A new date member has to be added here
          // and to both date companion switches. Otherwise IsDataTypeDate would be true for a
          // member whose companion properties are null.
          return DataTypeEnum.Date;
        case DocumentPropertyTypeEnum.Abstract:
        case DocumentPropertyTypeEnum.Account:
        case DocumentPropertyTypeEnum.Alternative:
        case DocumentPropertyTypeEnum.Available:
        case DocumentPropertyTypeEnum.Classification:
        case DocumentPropertyTypeEnum.Comment:
        case DocumentPropertyTypeEnum.Contact:
        case DocumentPropertyTypeEnum.Contributor:
        case DocumentPropertyTypeEnum.Copyright:
        case DocumentPropertyTypeEnum.Coverage:
        case DocumentPropertyTypeEnum.Department:
        case DocumentPropertyTypeEnum.Description:
        case DocumentPropertyTypeEnum.Discipline:
        case DocumentPropertyTypeEnum.Division:
        case DocumentPropertyTypeEnum.Event:
        case DocumentPropertyTypeEnum.Extent:
        case DocumentPropertyTypeEnum.Format:
        case DocumentPropertyTypeEnum.Genre:
        case DocumentPropertyTypeEnum.Identifier:
        case DocumentPropertyTypeEnum.Importance:
        case DocumentPropertyTypeEnum.Issued:
        case DocumentPropertyTypeEnum.Label:
        case DocumentPropertyTypeEnum.Language:
        case DocumentPropertyTypeEnum.License:
        case DocumentPropertyTypeEnum.Location:
        case DocumentPropertyTypeEnum.Mediator:
        case DocumentPropertyTypeEnum.Medium:
        case DocumentPropertyTypeEnum.Modified:
        case DocumentPropertyTypeEnum.Orientation:
        case DocumentPropertyTypeEnum.Priority:
        case DocumentPropertyTypeEnum.Provenance:
        case DocumentPropertyTypeEnum.Publisher:
        case DocumentPropertyTypeEnum.Relation:
        case DocumentPropertyTypeEnum.Replaces:
        case DocumentPropertyTypeEnum.Rights:
        case DocumentPropertyTypeEnum.RightsHolder:
        case DocumentPropertyTypeEnum.Scale:
        case DocumentPropertyTypeEnum.Sensitivity:
        case DocumentPropertyTypeEnum.Subject:
        case DocumentPropertyTypeEnum.Source:
        case DocumentPropertyTypeEnum.Spatial:
        case DocumentPropertyTypeEnum.Temporal:
        case DocumentPropertyTypeEnum.Valid:
        case DocumentPropertyTypeEnum.WorkflowStatus:
          // Members such as Album, Artist, Year, Month, TrackNumber and DiscNumber have no case in
          // this method. They reach the final return and so also come back as Text, like the
          // members listed here.
          return DataTypeEnum.Text;
        // These four are long text. They are the same four members that IsMaxLengthGT255 reports,
        // and the two lists must match.
        case DocumentPropertyTypeEnum.Cast:
        case DocumentPropertyTypeEnum.MultilineText:
        case DocumentPropertyTypeEnum.References:
        case DocumentPropertyTypeEnum.Summary:
          return DataTypeEnum.Text;
        case DocumentPropertyTypeEnum.URL:
          // URL is the only member that gives Url. Every other free-form metadata member is Text.
          return DataTypeEnum.Url;
      }
      // The default for None, Deprecated1, Deprecated2 and any member without a case. Because the
      // default is Text rather than an error, a new member is treated as text until a case is
      // added for it.
      return DataTypeEnum.Text;
    }

    /// <summary>
    /// True exactly for the members that GetDataType maps to Date. These are also the members for
    /// which GetHasDatePropertyInfo and GetNullableDatePropertyInfo return non-null.
    /// </summary>
    public static bool IsDataTypeDate(this DocumentPropertyTypeEnum value)
    {
      // A single comparison on the result of GetDataType, so only that switch decides whether a
      // member is a date. For example, DateTaken gives Date and so true, while Time and Year reach
      // the Text default and give false.
      return (value.GetDataType() == DataTypeEnum.Date);
    }

    /// <summary>
    /// Maps each of the four fields of a sign-off role to that role, for example CheckedSignature
    /// to Checked. Types that belong to no role return DocumentOperatorEnum.None.
    /// </summary>
    public static DocumentOperatorEnum ToDocumentOperator(this DocumentPropertyTypeEnum value)
    {
      // The four fields of each role fall through to one return, for eight roles in all. The
      // result has the same role name as the member's prefix, so DrawnBy and DrawnDate both give
      // Drawn.
      switch (value)
      {
        case DocumentPropertyTypeEnum.CreatedBy:
        case DocumentPropertyTypeEnum.CreatedDate:
        case DocumentPropertyTypeEnum.CreatedCertification:
        case DocumentPropertyTypeEnum.CreatedSignature:
          return DocumentOperatorEnum.Created;
        case DocumentPropertyTypeEnum.DrawnBy:
        case DocumentPropertyTypeEnum.DrawnDate:
        case DocumentPropertyTypeEnum.DrawnCertification:
        case DocumentPropertyTypeEnum.DrawnSignature:
          return DocumentOperatorEnum.Drawn;
        case DocumentPropertyTypeEnum.CheckedBy:
        case DocumentPropertyTypeEnum.CheckedDate:
        case DocumentPropertyTypeEnum.CheckedCertification:
        case DocumentPropertyTypeEnum.CheckedSignature:
          return DocumentOperatorEnum.Checked;
        case DocumentPropertyTypeEnum.ApprovedBy:
        case DocumentPropertyTypeEnum.ApprovedDate:
        case DocumentPropertyTypeEnum.ApprovedCertification:
        case DocumentPropertyTypeEnum.ApprovedSignature:
          return DocumentOperatorEnum.Approved;
        case DocumentPropertyTypeEnum.DesignedBy:
        case DocumentPropertyTypeEnum.DesignedDate:
        case DocumentPropertyTypeEnum.DesignedCertification:
        case DocumentPropertyTypeEnum.DesignedSignature:
          return DocumentOperatorEnum.Designed;
        case DocumentPropertyTypeEnum.VerifiedBy:
        case DocumentPropertyTypeEnum.VerifiedDate:
        case DocumentPropertyTypeEnum.VerifiedCertification:
        case DocumentPropertyTypeEnum.VerifiedSignature:
          return DocumentOperatorEnum.Verified;
        case DocumentPropertyTypeEnum.DirectedBy:
        case DocumentPropertyTypeEnum.DirectedDate:
        case DocumentPropertyTypeEnum.DirectedCertification:
        case DocumentPropertyTypeEnum.DirectedSignature:
          return DocumentOperatorEnum.Directed;
        case DocumentPropertyTypeEnum.AuthorisedBy:
        case DocumentPropertyTypeEnum.AuthorisedDate:
        case DocumentPropertyTypeEnum.AuthorisedCertification:
        case DocumentPropertyTypeEnum.AuthorisedSignature:
          return DocumentOperatorEnum.Authorised;
      }
      // None is also returned for the None member, the deprecated members and every type outside
      // the roles. A caller therefore cannot use this result to tell an unknown value from an
      // ordinary field.
      return DocumentOperatorEnum.None;
    }

    /// <summary>
    /// True only for the four types that GetDataType maps to Text, the ones whose values may exceed
    /// 255 characters.
    /// </summary>
    public static bool IsMaxLengthGT255(this DocumentPropertyTypeEnum value)
    {
      // These are the same four members that form their own labelled group in GetDataType. All
      // four give Text there too, so their length, not their data type, is what marks them out.
      switch (value)
      {
        case DocumentPropertyTypeEnum.Cast:
        case DocumentPropertyTypeEnum.MultilineText:
        case DocumentPropertyTypeEnum.References:
        case DocumentPropertyTypeEnum.Summary:
          return true;
      }
      // Every other member, including None and values without a name, is reported as fitting in
      // 255 characters.
      return false;
    }
    #endregion
  }
}
