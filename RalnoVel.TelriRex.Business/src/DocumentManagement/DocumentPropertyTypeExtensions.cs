using Csla;
using Csla.Core;
using Dravidor.Cooperative.Business;
using System;

namespace RalnoVel.TelriRex.DocumentManagement
{
  /// <summary>
  /// All behaviour comes from the switch statements below. A value with no case in a method falls
  /// to that method's default: null, false, the Document tab, SingleLineString or None. A new
  /// DocumentPropertyType member therefore has to be checked against each switch.
  /// </summary>
  public static class DocumentPropertyTypeExtensions
  {
    #region Public Methods

    /// <summary>
    /// Returns true only for Deprecated1 and Deprecated2.
    /// </summary>
    public static bool IsDeprecated(this DocumentPropertyType value)
    {
      switch (value)
      {
        case DocumentPropertyType.Deprecated1:
        case DocumentPropertyType.Deprecated2:
          return true;
      }
      // Reached by every other member and by any numeric value that has no named member.
      return false;
    }

    /// <summary>
    /// Maps a value to the static CSLA IPropertyInfo declared on Document for that field.
    /// Deprecated1, Deprecated2 and any value without a case get null, so callers must check for
    /// null; GetFriendlyName does.
    /// </summary>
    public static IPropertyInfo GetPropertyInfo(this DocumentPropertyType value)
    {
      switch (value)
      {
        // Each case returns Document.<member>Property. The one spelling difference is URL, which
        // maps to UrlProperty.
        case DocumentPropertyType.Category:
          return Document.CategoryProperty;

        case DocumentPropertyType.Type:
          return Document.TypeProperty;

        case DocumentPropertyType.Number:
          return Document.NumberProperty;

        case DocumentPropertyType.AlternativeNumber:
          return Document.AlternativeNumberProperty;

        case DocumentPropertyType.Title1:
          return Document.Title1Property;

        case DocumentPropertyType.Title2:
          return Document.Title2Property;

        case DocumentPropertyType.Title3:
          return Document.Title3Property;

        case DocumentPropertyType.Title4:
          return Document.Title4Property;

        // This returns the plain date descriptor. The descriptors paired with it come from
        // GetHasDatePropertyInfo and GetNullableDatePropertyInfo.
        case DocumentPropertyType.DateArchived:
          return Document.DateArchivedProperty;

        case DocumentPropertyType.CreatedBy:
          return Document.CreatedByProperty;

        case DocumentPropertyType.CreatedDate:
          return Document.CreatedDateProperty;

        case DocumentPropertyType.CreatedCertification:
          return Document.CreatedCertificationProperty;

        case DocumentPropertyType.CreatedSignature:
          return Document.CreatedSignatureProperty;

        case DocumentPropertyType.DrawnBy:
          return Document.DrawnByProperty;

        case DocumentPropertyType.DrawnDate:
          return Document.DrawnDateProperty;

        case DocumentPropertyType.DrawnCertification:
          return Document.DrawnCertificationProperty;

        case DocumentPropertyType.DrawnSignature:
          return Document.DrawnSignatureProperty;

        case DocumentPropertyType.CheckedBy:
          return Document.CheckedByProperty;

        case DocumentPropertyType.CheckedDate:
          return Document.CheckedDateProperty;

        case DocumentPropertyType.CheckedCertification:
          return Document.CheckedCertificationProperty;

        case DocumentPropertyType.CheckedSignature:
          return Document.CheckedSignatureProperty;

        case DocumentPropertyType.ApprovedBy:
          return Document.ApprovedByProperty;

        case DocumentPropertyType.ApprovedDate:
          return Document.ApprovedDateProperty;

        case DocumentPropertyType.ApprovedCertification:
          return Document.ApprovedCertificationProperty;

        case DocumentPropertyType.ApprovedSignature:
          return Document.ApprovedSignatureProperty;

        case DocumentPropertyType.DesignedBy:
          return Document.DesignedByProperty;

        case DocumentPropertyType.DesignedDate:
          return Document.DesignedDateProperty;

        case DocumentPropertyType.DesignedCertification:
          return Document.DesignedCertificationProperty;

        case DocumentPropertyType.DesignedSignature:
          return Document.DesignedSignatureProperty;

        case DocumentPropertyType.VerifiedBy:
          return Document.VerifiedByProperty;

        case DocumentPropertyType.VerifiedDate:
          return Document.VerifiedDateProperty;

        case DocumentPropertyType.VerifiedCertification:
          return Document.VerifiedCertificationProperty;

        case DocumentPropertyType.VerifiedSignature:
          return Document.VerifiedSignatureProperty;

        case DocumentPropertyType.DirectedBy:
          return Document.DirectedByProperty;

        case DocumentPropertyType.DirectedDate:
          return Document.DirectedDateProperty;

        case DocumentPropertyType.DirectedCertification:
          return Document.DirectedCertificationProperty;

        case DocumentPropertyType.DirectedSignature:
          return Document.DirectedSignatureProperty;

        case DocumentPropertyType.AuthorisedBy:
          return Document.AuthorisedByProperty;

        case DocumentPropertyType.AuthorisedDate:
          return Document.AuthorisedDateProperty;

        case DocumentPropertyType.AuthorisedCertification:
          return Document.AuthorisedCertificationProperty;

        case DocumentPropertyType.AuthorisedSignature:
          return Document.AuthorisedSignatureProperty;

        case DocumentPropertyType.SheetNumber:
          return Document.SheetNumberProperty;

        case DocumentPropertyType.SheetTotal:
          return Document.SheetTotalProperty;

        case DocumentPropertyType.Quantity:
          return Document.QuantityProperty;

        case DocumentPropertyType.IntegerNumber:
          return Document.IntegerNumberProperty;

        case DocumentPropertyType.DecimalNumber:
          return Document.DecimalNumberProperty;

        case DocumentPropertyType.Cost:
          return Document.CostProperty;

        case DocumentPropertyType.Price:
          return Document.PriceProperty;

        case DocumentPropertyType.Amount:
          return Document.AmountProperty;

        case DocumentPropertyType.AmountPaid:
          return Document.AmountPaidProperty;

        case DocumentPropertyType.Subtotal:
          return Document.SubtotalProperty;

        case DocumentPropertyType.Tax:
          return Document.TaxProperty;

        case DocumentPropertyType.Total:
          return Document.TotalProperty;

        // These three flags have their own descriptors here, and GetDataType reports them as Bool.
        case DocumentPropertyType.IsAssigned:
          return Document.IsAssignedProperty;

        case DocumentPropertyType.IsFlagged:
          return Document.IsFlaggedProperty;

        case DocumentPropertyType.IsReleased:
          return Document.IsReleasedProperty;

        case DocumentPropertyType.DateAccepted:
          return Document.DateAcceptedProperty;

        case DocumentPropertyType.DateCopyrighted:
          return Document.DateCopyrightedProperty;

        case DocumentPropertyType.DateReleased:
          return Document.DateReleasedProperty;

        case DocumentPropertyType.DateSubmitted:
          return Document.DateSubmittedProperty;

        case DocumentPropertyType.DateTaken:
          return Document.DateTakenProperty;

        case DocumentPropertyType.Abstract:
          return Document.AbstractProperty;

        case DocumentPropertyType.Account:
          return Document.AccountProperty;

        case DocumentPropertyType.Album:
          return Document.AlbumProperty;

        case DocumentPropertyType.Alternative:
          return Document.AlternativeProperty;

        case DocumentPropertyType.Artist:
          return Document.ArtistProperty;

        case DocumentPropertyType.Author:
          return Document.AuthorProperty;

        case DocumentPropertyType.Available:
          return Document.AvailableProperty;

        case DocumentPropertyType.Cast:
          return Document.CastProperty;

        case DocumentPropertyType.Classification:
          return Document.ClassificationProperty;

        case DocumentPropertyType.Client:
          return Document.ClientProperty;

        case DocumentPropertyType.Comment:
          return Document.CommentProperty;

        case DocumentPropertyType.Compilation:
          return Document.CompilationProperty;

        case DocumentPropertyType.Composer:
          return Document.ComposerProperty;

        case DocumentPropertyType.Contact:
          return Document.ContactProperty;

        case DocumentPropertyType.Contributor:
          return Document.ContributorProperty;

        case DocumentPropertyType.Copyright:
          return Document.CopyrightProperty;

        case DocumentPropertyType.Coverage:
          return Document.CoverageProperty;

        case DocumentPropertyType.Department:
          return Document.DepartmentProperty;

        case DocumentPropertyType.Description:
          return Document.DescriptionProperty;

        case DocumentPropertyType.DiscNumber:
          return Document.DiscNumberProperty;

        case DocumentPropertyType.Discipline:
          return Document.DisciplineProperty;

        case DocumentPropertyType.Division:
          return Document.DivisionProperty;

        case DocumentPropertyType.EpisodeId:
          return Document.EpisodeIdProperty;

        case DocumentPropertyType.EpisodeNumber:
          return Document.EpisodeNumberProperty;

        case DocumentPropertyType.Event:
          return Document.EventProperty;

        case DocumentPropertyType.Extent:
          return Document.ExtentProperty;

        case DocumentPropertyType.Format:
          return Document.FormatProperty;

        case DocumentPropertyType.Genre:
          return Document.GenreProperty;

        case DocumentPropertyType.Grouping:
          return Document.GroupingProperty;

        case DocumentPropertyType.Identifier:
          return Document.IdentifierProperty;

        case DocumentPropertyType.Importance:
          return Document.ImportanceProperty;

        case DocumentPropertyType.Issued:
          return Document.IssuedProperty;

        case DocumentPropertyType.Label:
          return Document.LabelProperty;

        case DocumentPropertyType.Language:
          return Document.LanguageProperty;

        case DocumentPropertyType.License:
          return Document.LicenseProperty;

        case DocumentPropertyType.Location:
          return Document.LocationProperty;

        case DocumentPropertyType.Mediator:
          return Document.MediatorProperty;

        case DocumentPropertyType.Medium:
          return Document.MediumProperty;

        case DocumentPropertyType.Modified:
          return Document.ModifiedProperty;

        case DocumentPropertyType.Month:
          return Document.MonthProperty;

        case DocumentPropertyType.MultilineText:
          return Document.MultilineTextProperty;

        case DocumentPropertyType.Network:
          return Document.NetworkProperty;

        case DocumentPropertyType.Orientation:
          return Document.OrientationProperty;

        case DocumentPropertyType.Priority:
          return Document.PriorityProperty;

        case DocumentPropertyType.Producer:
          return Document.ProducerProperty;

        case DocumentPropertyType.Provenance:
          return Document.ProvenanceProperty;

        case DocumentPropertyType.Publisher:
          return Document.PublisherProperty;

        case DocumentPropertyType.References:
          return Document.ReferencesProperty;

        case DocumentPropertyType.Relation:
          return Document.RelationProperty;

        case DocumentPropertyType.Remark:
          return Document.RemarkProperty;

        case DocumentPropertyType.Replaces:
          return Document.ReplacesProperty;

        case DocumentPropertyType.Rights:
          return Document.RightsProperty;

        case DocumentPropertyType.RightsHolder:
          return Document.RightsHolderProperty;

        case DocumentPropertyType.Scale:
          return Document.ScaleProperty;

        case DocumentPropertyType.Screenwriter:
          return Document.ScreenwriterProperty;

        case DocumentPropertyType.Season:
          return Document.SeasonProperty;

        case DocumentPropertyType.Sensitivity:
          return Document.SensitivityProperty;

        case DocumentPropertyType.Show:
          return Document.ShowProperty;

        case DocumentPropertyType.Source:
          return Document.SourceProperty;

        case DocumentPropertyType.Spatial:
          return Document.SpatialProperty;

        case DocumentPropertyType.Subject:
          return Document.SubjectProperty;

        case DocumentPropertyType.Summary:
          return Document.SummaryProperty;

        case DocumentPropertyType.Temporal:
          return Document.TemporalProperty;

        case DocumentPropertyType.Time:
          return Document.TimeProperty;

        case DocumentPropertyType.TrackNumber:
          return Document.TrackNumberProperty;

        // The descriptor is named UrlProperty, but GetFieldName still yields "URL", because that
        // comes from the enum name and not from the descriptor.
        case DocumentPropertyType.URL:
          return Document.UrlProperty;

        case DocumentPropertyType.Valid:
          return Document.ValidProperty;

        case DocumentPropertyType.WorkflowStatus:
          return Document.WorkflowStatusProperty;

        case DocumentPropertyType.Year:
          return Document.YearProperty;

        case DocumentPropertyType.YearMonth:
          return Document.YearMonthProperty;

        case DocumentPropertyType.YearReleased:
          return Document.YearReleasedProperty;
      }
      // Reached for Deprecated1, Deprecated2 and any cast integer with no case above.
      return null;
    }

    /// <summary>
    /// For the fourteen date members (DateArchived, the eight role Date members and the five Date*
    /// members), returns a second Document descriptor paired with that date; every other value gets
    /// null. These are the same fourteen that GetDataType reports as DateTime.
    /// GetNullableDatePropertyInfo has the same keys, so for any given value both methods return
    /// null or both return a descriptor.
    /// </summary>
    public static IPropertyInfo GetHasDatePropertyInfo(this DocumentPropertyType value)
    {
      switch (value)
      {
        // DateArchived does not follow the Has... naming of the others and pairs with
        // IsArchivedProperty.
        case DocumentPropertyType.DateArchived:
          return Document.IsArchivedProperty;

        case DocumentPropertyType.CreatedDate:
          return Document.HasCreatedDateProperty;

        case DocumentPropertyType.DrawnDate:
          return Document.HasDrawnDateProperty;

        case DocumentPropertyType.CheckedDate:
          return Document.HasCheckedDateProperty;

        case DocumentPropertyType.ApprovedDate:
          return Document.HasApprovedDateProperty;

        case DocumentPropertyType.DesignedDate:
          return Document.HasDesignedDateProperty;

        case DocumentPropertyType.VerifiedDate:
          return Document.HasVerifiedDateProperty;

        case DocumentPropertyType.DirectedDate:
          return Document.HasDirectedDateProperty;

        case DocumentPropertyType.AuthorisedDate:
          return Document.HasAuthorisedDateProperty;

        case DocumentPropertyType.DateAccepted:
          return Document.HasDateAcceptedProperty;

        case DocumentPropertyType.DateCopyrighted:
          return Document.HasDateCopyrightedProperty;

        case DocumentPropertyType.DateReleased:
          return Document.HasDateReleasedProperty;

        case DocumentPropertyType.DateSubmitted:
          return Document.HasDateSubmittedProperty;

        case DocumentPropertyType.DateTaken:
          return Document.HasDateTakenProperty;
      }
      // Null for text, numeric, flag and all other non-date values.
      return null;
    }

    /// <summary>
    /// Uses the same fourteen keys as GetHasDatePropertyInfo and returns the OrNull counterpart of
    /// each date descriptor. Code that needs both the plain and the nullable form of a date can
    /// call this alongside GetPropertyInfo.
    /// </summary>
    public static IPropertyInfo GetNullableDatePropertyInfo(this DocumentPropertyType value)
    {
      switch (value)
      {
        case DocumentPropertyType.DateArchived:
          return Document.DateArchivedOrNullProperty;

        case DocumentPropertyType.CreatedDate:
          return Document.CreatedDateOrNullProperty;

        case DocumentPropertyType.DrawnDate:
          return Document.DrawnDateOrNullProperty;

        case DocumentPropertyType.CheckedDate:
          return Document.CheckedDateOrNullProperty;

        case DocumentPropertyType.ApprovedDate:
          return Document.ApprovedDateOrNullProperty;

        case DocumentPropertyType.DesignedDate:
          return Document.DesignedDateOrNullProperty;

        case DocumentPropertyType.VerifiedDate:
          return Document.VerifiedDateOrNullProperty;

        case DocumentPropertyType.DirectedDate:
          return Document.DirectedDateOrNullProperty;

        case DocumentPropertyType.AuthorisedDate:
          return Document.AuthorisedDateOrNullProperty;

        case DocumentPropertyType.DateAccepted:
          return Document.DateAcceptedOrNullProperty;

        case DocumentPropertyType.DateCopyrighted:
          return Document.DateCopyrightedOrNullProperty;

        case DocumentPropertyType.DateReleased:
          return Document.DateReleasedOrNullProperty;

        case DocumentPropertyType.DateSubmitted:
          return Document.DateSubmittedOrNullProperty;

        case DocumentPropertyType.DateTaken:
          return Document.DateTakenOrNullProperty;
      }
      // Null for every value that GetDataType does not classify as DateTime.
      return null;
    }

    /// <summary>
    /// Gets the display name from the descriptor that GetPropertyInfo returns. Deprecated1,
    /// Deprecated2 and unmapped values yield an empty string rather than null, so callers can show
    /// or concatenate the result without a null check.
    /// </summary>
    public static string GetFriendlyName(this DocumentPropertyType value)
    {
      // A friendly name exists only for members that GetPropertyInfo maps.
      var property = GetPropertyInfo(value);
      if (property != null)
      {
        return property.FriendlyName;
      }
      return String.Empty;
    }

    public static string GetFieldName(this DocumentPropertyType value)
    {
      return value.ToString();
    }

    /// <summary>
    /// Not an extension method. It parses a name such as "Field" or "Field.instance" back to an
    /// enum value: it scans every member and compares the text before the first dot with
    /// GetFieldName, ignoring case. For example, "checkeddate.3" gives CheckedDate with instance 3,
    /// "Title1" gives Title1 with instance null, "Title1.abc" gives Title1 with instance null, and
    /// "NoSuchField.2" returns null. A null name throws NullReferenceException from Split.
    /// </summary>
    public static DocumentPropertyType? ToDocumentPropertyType(string name, out int? instance)
    {
      // C# requires the out parameter to be assigned on every path. Setting it first covers the
      // no-match return and a suffix that is not a number.
      instance = null;
      // Split always returns at least one element, so parts[0] exists even for a name with no dot.
      // An empty name gives a single empty segment, which matches no member name.
      var parts = name.Split('.');
      var fieldType = parts[0];
      //
      foreach (DocumentPropertyType value in Enum.GetValues(typeof(DocumentPropertyType)))
      {
        var fieldName = value.GetFieldName();
        // String.Compare with ignoreCase set to true uses the current culture's casing rules, so
        // "URL", "url" and "Url" all match URL.
        if (String.Compare(fieldType, fieldName, true) == 0)
        {
          // Only the second segment is examined; "Total.2.9" gives instance 2 and ignores the
          // rest.
          if (parts.Length > 1)
          {
            int i;
            // int.TryParse accepts an optional sign, so "Title2.-1" gives instance -1. A suffix
            // that is not an integer, or that overflows int, leaves instance null, and the member
            // still matches.
            if (int.TryParse(parts[1], out i))
            {
              instance = i;
            }
          }
          return value;
        }
      }
      //
      return null;
    }

    /// <summary>
    /// Default visibility flag. Only Category, Type, Number, Title1, DateArchived, CreatedBy,
    /// CreatedDate, ApprovedBy and ApprovedDate return true. Every other value returns false,
    /// whether it has an explicit case below or none, like Album, Author, Cast, Year or the
    /// deprecated values.
    /// </summary>
    public static bool IsVisible(this DocumentPropertyType value)
    {
      switch (value)
      {
        case DocumentPropertyType.Category:
        case DocumentPropertyType.Type:
        case DocumentPropertyType.Number:
          return true;

        case DocumentPropertyType.AlternativeNumber:
          return false;

        case DocumentPropertyType.Title1:
          return true;

        case DocumentPropertyType.Title2:
        case DocumentPropertyType.Title3:
        case DocumentPropertyType.Title4:
          return false;

        case DocumentPropertyType.DateArchived:
          return true;

        // Roles differ here. Created and Approved show their By and Date fields but hide
        // Certification and Signature, while Drawn, Checked, Designed, Verified, Directed and
        // Authorised hide all four.
        case DocumentPropertyType.CreatedBy:
        case DocumentPropertyType.CreatedDate:
          return true;

        case DocumentPropertyType.CreatedCertification:
        case DocumentPropertyType.CreatedSignature:
          return false;

        case DocumentPropertyType.DrawnBy:
        case DocumentPropertyType.DrawnDate:
        case DocumentPropertyType.DrawnCertification:
        case DocumentPropertyType.DrawnSignature:
          return false;

        case DocumentPropertyType.CheckedBy:
        case DocumentPropertyType.CheckedDate:
        case DocumentPropertyType.CheckedCertification:
        case DocumentPropertyType.CheckedSignature:
          return false;

        case DocumentPropertyType.ApprovedBy:
        case DocumentPropertyType.ApprovedDate:
          return true;

        case DocumentPropertyType.ApprovedCertification:
        case DocumentPropertyType.ApprovedSignature:
          return false;

        case DocumentPropertyType.DesignedBy:
        case DocumentPropertyType.DesignedDate:
        case DocumentPropertyType.DesignedCertification:
        case DocumentPropertyType.DesignedSignature:
          return false;

        case DocumentPropertyType.VerifiedBy:
        case DocumentPropertyType.VerifiedDate:
        case DocumentPropertyType.VerifiedCertification:
        case DocumentPropertyType.VerifiedSignature:
          return false;

        case DocumentPropertyType.DirectedBy:
        case DocumentPropertyType.DirectedDate:
        case DocumentPropertyType.DirectedCertification:
        case DocumentPropertyType.DirectedSignature:
          return false;

        case DocumentPropertyType.AuthorisedBy:
        case DocumentPropertyType.AuthorisedDate:
        case DocumentPropertyType.AuthorisedCertification:
        case DocumentPropertyType.AuthorisedSignature:
          return false;

        // All integer and decimal members are hidden by default.
        case DocumentPropertyType.SheetNumber:
        case DocumentPropertyType.SheetTotal:
        case DocumentPropertyType.Quantity:
        case DocumentPropertyType.IntegerNumber:
        case DocumentPropertyType.DecimalNumber:
        case DocumentPropertyType.Cost:
        case DocumentPropertyType.Price:
        case DocumentPropertyType.Amount:
        case DocumentPropertyType.AmountPaid:
        case DocumentPropertyType.Subtotal:
        case DocumentPropertyType.Tax:
        case DocumentPropertyType.Total:
          return false;

        case DocumentPropertyType.IsAssigned:
        case DocumentPropertyType.IsFlagged:
        case DocumentPropertyType.IsReleased:
          return false;

        case DocumentPropertyType.DateAccepted:
        case DocumentPropertyType.DateCopyrighted:
        case DocumentPropertyType.DateReleased:
        case DocumentPropertyType.DateSubmitted:
        case DocumentPropertyType.DateTaken:
          return false;

        // These text members return false, which is the same result the final return gives to
        // members with no case.
        case DocumentPropertyType.Abstract:
        case DocumentPropertyType.Account:
        case DocumentPropertyType.Alternative:
        case DocumentPropertyType.Available:
        case DocumentPropertyType.Classification:
        case DocumentPropertyType.Comment:
        case DocumentPropertyType.Contact:
        case DocumentPropertyType.Contributor:
        case DocumentPropertyType.Copyright:
        case DocumentPropertyType.Coverage:
        case DocumentPropertyType.Department:
        case DocumentPropertyType.Description:
        case DocumentPropertyType.Discipline:
        case DocumentPropertyType.Division:
        case DocumentPropertyType.Event:
        case DocumentPropertyType.Extent:
        case DocumentPropertyType.Format:
        case DocumentPropertyType.Genre:
        case DocumentPropertyType.Identifier:
        case DocumentPropertyType.Importance:
        case DocumentPropertyType.Issued:
        case DocumentPropertyType.Label:
        case DocumentPropertyType.Language:
        case DocumentPropertyType.License:
        case DocumentPropertyType.Location:
        case DocumentPropertyType.Mediator:
        case DocumentPropertyType.Medium:
        case DocumentPropertyType.Modified:
        case DocumentPropertyType.MultilineText:
        case DocumentPropertyType.Orientation:
        case DocumentPropertyType.Priority:
        case DocumentPropertyType.Provenance:
        case DocumentPropertyType.Publisher:
        case DocumentPropertyType.References:
        case DocumentPropertyType.Relation:
        case DocumentPropertyType.Replaces:
        case DocumentPropertyType.Rights:
        case DocumentPropertyType.RightsHolder:
        case DocumentPropertyType.Scale:
        case DocumentPropertyType.Sensitivity:
        case DocumentPropertyType.Subject:
        case DocumentPropertyType.Source:
        case DocumentPropertyType.Spatial:
        case DocumentPropertyType.Summary:
        case DocumentPropertyType.Temporal:
        case DocumentPropertyType.URL:
        case DocumentPropertyType.Valid:
        case DocumentPropertyType.WorkflowStatus:
          return false;
      }
      // Covers every member without a case, such as the media fields Album, Artist and Season, as
      // well as undefined numeric values.
      return false;
    }

    public static DocumentPropertyTab GetTab(this DocumentPropertyType value)
    {
      switch (value)
      {
        case DocumentPropertyType.CreatedBy:
        case DocumentPropertyType.CreatedDate:
        case DocumentPropertyType.CreatedCertification:
        case DocumentPropertyType.CreatedSignature:
        case DocumentPropertyType.DrawnBy:
        case DocumentPropertyType.DrawnDate:
        case DocumentPropertyType.DrawnCertification:
        case DocumentPropertyType.DrawnSignature:
        case DocumentPropertyType.CheckedBy:
        case DocumentPropertyType.CheckedDate:
        case DocumentPropertyType.CheckedCertification:
        case DocumentPropertyType.CheckedSignature:
        case DocumentPropertyType.ApprovedBy:
        case DocumentPropertyType.ApprovedDate:
        case DocumentPropertyType.ApprovedCertification:
        case DocumentPropertyType.ApprovedSignature:
        case DocumentPropertyType.DesignedBy:
        case DocumentPropertyType.DesignedDate:
        case DocumentPropertyType.DesignedCertification:
        case DocumentPropertyType.DesignedSignature:
        case DocumentPropertyType.VerifiedBy:
        case DocumentPropertyType.VerifiedDate:
        case DocumentPropertyType.VerifiedCertification:
        case DocumentPropertyType.VerifiedSignature:
        case DocumentPropertyType.DirectedBy:
        case DocumentPropertyType.DirectedDate:
        case DocumentPropertyType.DirectedCertification:
        case DocumentPropertyType.DirectedSignature:
        case DocumentPropertyType.AuthorisedBy:
        case DocumentPropertyType.AuthorisedDate:
        case DocumentPropertyType.AuthorisedCertification:
        case DocumentPropertyType.AuthorisedSignature:
          return DocumentPropertyTab.Operator;
        default:
          return DocumentPropertyTab.Document;
      }
    }

    /// <summary>
    /// Reports the DataTypeEnum for each value. The fourteen date members are DateTime, the sheet
    /// and count members are Integer, the money members and DecimalNumber are Decimal, and the
    /// three Is flags are Bool. Four long text members are MultilineString, URL is Url, and
    /// everything else is SingleLineString.
    /// </summary>
    public static DataTypeEnum GetDataType(this DocumentPropertyType value)
    {
      switch (value)
      {
        case DocumentPropertyType.Category:
        case DocumentPropertyType.Number:
        case DocumentPropertyType.AlternativeNumber:
        case DocumentPropertyType.Title1:
        case DocumentPropertyType.Title2:
        case DocumentPropertyType.Title3:
        case DocumentPropertyType.Title4:
        case DocumentPropertyType.Type:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.DateArchived:
          return DataTypeEnum.DateTime;
        // Within each role block, the By, Certification and Signature members are single-line text
        // and only the Date member is DateTime.
        case DocumentPropertyType.CreatedBy:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.CreatedDate:
          return DataTypeEnum.DateTime;
        case DocumentPropertyType.CreatedCertification:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.CreatedSignature:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.DrawnBy:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.DrawnDate:
          return DataTypeEnum.DateTime;
        case DocumentPropertyType.DrawnCertification:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.DrawnSignature:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.CheckedBy:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.CheckedDate:
          return DataTypeEnum.DateTime;
        case DocumentPropertyType.CheckedCertification:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.CheckedSignature:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.ApprovedBy:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.ApprovedDate:
          return DataTypeEnum.DateTime;
        case DocumentPropertyType.ApprovedCertification:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.ApprovedSignature:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.DesignedBy:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.DesignedDate:
          return DataTypeEnum.DateTime;
        case DocumentPropertyType.DesignedCertification:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.DesignedSignature:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.VerifiedBy:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.VerifiedDate:
          return DataTypeEnum.DateTime;
        case DocumentPropertyType.VerifiedCertification:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.VerifiedSignature:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.DirectedBy:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.DirectedDate:
          return DataTypeEnum.DateTime;
        case DocumentPropertyType.DirectedCertification:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.DirectedSignature:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.AuthorisedBy:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.AuthorisedDate:
          return DataTypeEnum.DateTime;
        case DocumentPropertyType.AuthorisedCertification:
          return DataTypeEnum.SingleLineString;
        case DocumentPropertyType.AuthorisedSignature:
          return DataTypeEnum.SingleLineString;
        // These four count members are the only ones reported as Integer.
        case DocumentPropertyType.SheetNumber:
        case DocumentPropertyType.SheetTotal:
        case DocumentPropertyType.Quantity:
        case DocumentPropertyType.IntegerNumber:
          return DataTypeEnum.Integer;
        // The order of the labels does not matter; the money members, Tax, Total and DecimalNumber
        // all share the Decimal result.
        case DocumentPropertyType.Tax:
        case DocumentPropertyType.Total:
        case DocumentPropertyType.DecimalNumber:
        case DocumentPropertyType.Cost:
        case DocumentPropertyType.Price:
        case DocumentPropertyType.Amount:
        case DocumentPropertyType.AmountPaid:
        case DocumentPropertyType.Subtotal:
          return DataTypeEnum.Decimal;
        case DocumentPropertyType.IsAssigned:
        case DocumentPropertyType.IsFlagged:
        case DocumentPropertyType.IsReleased:
          return DataTypeEnum.Bool;
        case DocumentPropertyType.DateAccepted:
        case DocumentPropertyType.DateCopyrighted:
        case DocumentPropertyType.DateSubmitted:
        case DocumentPropertyType.DateReleased:
        case DocumentPropertyType.DateTaken:
          return DataTypeEnum.DateTime;
        case DocumentPropertyType.Abstract:
        case DocumentPropertyType.Account:
        case DocumentPropertyType.Alternative:
        case DocumentPropertyType.Available:
        case DocumentPropertyType.Classification:
        case DocumentPropertyType.Comment:
        case DocumentPropertyType.Contact:
        case DocumentPropertyType.Contributor:
        case DocumentPropertyType.Copyright:
        case DocumentPropertyType.Coverage:
        case DocumentPropertyType.Department:
        case DocumentPropertyType.Description:
        case DocumentPropertyType.Discipline:
        case DocumentPropertyType.Division:
        case DocumentPropertyType.Event:
        case DocumentPropertyType.Extent:
        case DocumentPropertyType.Format:
        case DocumentPropertyType.Genre:
        case DocumentPropertyType.Identifier:
        case DocumentPropertyType.Importance:
        case DocumentPropertyType.Issued:
        case DocumentPropertyType.Label:
        case DocumentPropertyType.Language:
        case DocumentPropertyType.License:
        case DocumentPropertyType.Location:
        case DocumentPropertyType.Mediator:
        case DocumentPropertyType.Medium:
        case DocumentPropertyType.Modified:
        case DocumentPropertyType.Orientation:
        case DocumentPropertyType.Priority:
        case DocumentPropertyType.Provenance:
        case DocumentPropertyType.Publisher:
        case DocumentPropertyType.Relation:
        case DocumentPropertyType.Replaces:
        case DocumentPropertyType.Rights:
        case DocumentPropertyType.RightsHolder:
        case DocumentPropertyType.Scale:
        case DocumentPropertyType.Sensitivity:
        case DocumentPropertyType.Subject:
        case DocumentPropertyType.Source:
        case DocumentPropertyType.Spatial:
        case DocumentPropertyType.Temporal:
        case DocumentPropertyType.Valid:
        case DocumentPropertyType.WorkflowStatus:
          return DataTypeEnum.SingleLineString;
        // These four are exactly the values for which IsMaxLengthGT255 returns true, so a change
        // to one list means checking the other.
        case DocumentPropertyType.Cast:
        case DocumentPropertyType.MultilineText:
        case DocumentPropertyType.References:
        case DocumentPropertyType.Summary:
          return DataTypeEnum.MultilineString;
        case DocumentPropertyType.URL:
          return DataTypeEnum.Url;
        // These members break out of the switch instead of returning, so they get SingleLineString
        // from the final return. Album, Artist, Author, Network, Producer, Remark, Screenwriter,
        // Season, Show, Time, TrackNumber, Year, YearMonth and YearReleased have no case at all
        // and end up with the same result.
        case DocumentPropertyType.Deprecated1:
        case DocumentPropertyType.Deprecated2:
        case DocumentPropertyType.Client:
        case DocumentPropertyType.Compilation:
        case DocumentPropertyType.Composer:
        case DocumentPropertyType.DiscNumber:
        case DocumentPropertyType.EpisodeNumber:
        case DocumentPropertyType.EpisodeId:
        case DocumentPropertyType.Grouping:
        case DocumentPropertyType.Month:
          break;
      }
      // Shared fallback for the break group, members with no case, and undefined numeric values.
      return DataTypeEnum.SingleLineString;
    }

    /// <summary>
    /// Groups each of the 32 role members under its DocumentOperator; for example, CheckedBy,
    /// CheckedDate, CheckedCertification and CheckedSignature all return Checked. Any other value
    /// returns None. Callers can test for None to tell operator fields from document fields, and
    /// the result matches the split made by GetTab.
    /// </summary>
    public static DocumentOperator ToDocumentOperator(this DocumentPropertyType value)
    {
      switch (value)
      {
        case DocumentPropertyType.CreatedBy:
        case DocumentPropertyType.CreatedDate:
        case DocumentPropertyType.CreatedCertification:
        case DocumentPropertyType.CreatedSignature:
          return DocumentOperator.Created;
        case DocumentPropertyType.DrawnBy:
        case DocumentPropertyType.DrawnDate:
        case DocumentPropertyType.DrawnCertification:
        case DocumentPropertyType.DrawnSignature:
          return DocumentOperator.Drawn;
        case DocumentPropertyType.CheckedBy:
        case DocumentPropertyType.CheckedDate:
        case DocumentPropertyType.CheckedCertification:
        case DocumentPropertyType.CheckedSignature:
          return DocumentOperator.Checked;
        case DocumentPropertyType.ApprovedBy:
        case DocumentPropertyType.ApprovedDate:
        case DocumentPropertyType.ApprovedCertification:
        case DocumentPropertyType.ApprovedSignature:
          return DocumentOperator.Approved;
        case DocumentPropertyType.DesignedBy:
        case DocumentPropertyType.DesignedDate:
        case DocumentPropertyType.DesignedCertification:
        case DocumentPropertyType.DesignedSignature:
          return DocumentOperator.Designed;
        case DocumentPropertyType.VerifiedBy:
        case DocumentPropertyType.VerifiedDate:
        case DocumentPropertyType.VerifiedCertification:
        case DocumentPropertyType.VerifiedSignature:
          return DocumentOperator.Verified;
        case DocumentPropertyType.DirectedBy:
        case DocumentPropertyType.DirectedDate:
        case DocumentPropertyType.DirectedCertification:
        case DocumentPropertyType.DirectedSignature:
          return DocumentOperator.Directed;
        case DocumentPropertyType.AuthorisedBy:
        case DocumentPropertyType.AuthorisedDate:
        case DocumentPropertyType.AuthorisedCertification:
        case DocumentPropertyType.AuthorisedSignature:
          return DocumentOperator.Authorised;
        // Covers all non-role members, the deprecated values and undefined numeric values.
        default:
          return DocumentOperator.None;
      }
    }

    /// <summary>
    /// Returns true only for Cast, MultilineText, References and Summary, the same four that
    /// GetDataType reports as MultilineString. All other values return false, including deprecated
    /// and undefined ones.
    /// </summary>
    public static bool IsMaxLengthGT255(this DocumentPropertyType value)
    {
      switch (value)
      {
        case DocumentPropertyType.Cast:
        case DocumentPropertyType.MultilineText:
        case DocumentPropertyType.References:
        case DocumentPropertyType.Summary:
          return true;
      }
      return false;
    }

    #endregion Public Methods
  }
}
