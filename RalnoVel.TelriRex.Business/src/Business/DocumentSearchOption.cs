/*
 * Holds the criteria for a document search as CSLA managed properties, most of them a Search*
 * switch paired with a value: a text value, a boolean to match, or a Minimum and Maximum over
 * dates, whole numbers or doubles. NewDocumentSearchOption creates the object through the
 * DataPortal, and DataPortal_Create, run locally, sets every one of the fifteen date ranges to the
 * month ending today. Query code reads date bounds through the *Param getters, which convert to
 * UTC and move maxima to the last second of their day, except for LastChanged, whose maximum keeps
 * its own kind. Each SetProperty change reaches OnPropertyChanged, which raises
 * IncludeAllDocuments again as SearchProperties. For the DateArchived, DateAccepted,
 * DateCopyrighted, DateReleased, DateSubmitted, DateTaken and LastChanged pairs, it also calls the
 * partner's Sanitise method, which pulls the other bound level when the two cross.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Csla.Core;
using Csla.Serialization;
using Dravidor.Business.Csla;
using System;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
  /// <summary>
  /// Each searchable field is a pair: a Search* switch and a value, or a Minimum and Maximum. The
  /// date *Param getters give the bounds in the form used for the query.
  /// </summary>
  [Serializable]
  public class DocumentSearchOption : BusinessBaseMgd<DocumentSearchOption>
  {
    #region Properties

    /// <summary>
    /// The display name comes from StringsCtb.IncludeAllDocuments. OnPropertyChanged raises a
    /// second notification, under SearchPropertiesProperty, only when this flag changes, because
    /// SearchProperties is worked out from this value and has no stored value of its own.
    /// </summary>
    public static readonly PropertyInfo<bool> IncludeAllDocumentsProperty
      = RegisterProperty<bool>(p => p.IncludeAllDocuments, StringsCtb.IncludeAllDocuments);
    /// <summary>
    /// DataPortal_Create does not set this flag, so a new object starts with false and
    /// SearchProperties reads true. Inside this class, only the SearchProperties getter reads the
    /// value.
    /// </summary>
    public bool IncludeAllDocuments
    {
      get { return GetProperty<bool>(IncludeAllDocumentsProperty); }
      // SetProperty stores the value. When the value differs from the old one, it leads to
      // OnPropertyChanged with IncludeAllDocumentsProperty, and that method then also raises the
      // notification for SearchPropertiesProperty.
      set { SetProperty<bool>(IncludeAllDocumentsProperty, value); }
    }

    /// <summary>
    /// This is registered only to give the UI a display name. Its getter does not read this
    /// property's stored value.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchPropertiesProperty
      = RegisterProperty<bool>(p => p.SearchProperties, StringsCtb.SearchForValuesInSelectedProperties);
    /// <summary>
    /// This is always the opposite of IncludeAllDocuments and cannot be set directly.
    /// </summary>
    public bool SearchProperties { get { return !IncludeAllDocuments; } } // This is just a check for the UI

    /// <summary>
    /// No display name is passed for this switch, unlike Category below. The switch and its value
    /// are separate managed fields, and setting one never changes the other.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCategoryProperty
      = RegisterProperty<bool>(p => p.SearchCategory);
    public bool SearchCategory
    {
      // Like every getter in this class, it reads through GetProperty with the registered
      // PropertyInfo. A binding that listens for change notifications therefore sees the same
      // value that query code reads.
      get { return GetProperty<bool>(SearchCategoryProperty); }
      set { SetProperty<bool>(SearchCategoryProperty, value); }
    }

    /// <summary>
    /// The display name comes from the shared Dravidor.Business.StringsBiz resources, not from
    /// StringsCtb. The category is held as free text, and this class does not trim, check or split
    /// it.
    /// </summary>
    public static readonly PropertyInfo<string> CategoryProperty
      = RegisterProperty<string>(p => p.Category, Dravidor.Business.StringsBiz.Category);
    public string Category
    {
      get { return GetProperty<string>(CategoryProperty); }
      // A change to Category reaches OnPropertyChanged, but no branch there names it, so nothing
      // beyond the base notification happens.
      set { SetProperty<string>(CategoryProperty, value); }
    }

    /// <summary>
    /// This switch only records whether Number takes part in the search. It has no effect on the
    /// stored Number value, which stays as set whether the switch is on or off.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchNumberProperty
      = RegisterProperty<bool>(p => p.SearchNumber);
    public bool SearchNumber
    {
      get { return GetProperty<bool>(SearchNumberProperty); }
      set { SetProperty<bool>(SearchNumberProperty, value); }
    }

    /// <summary>
    /// Number is a string and is kept exactly as typed, leading zeros and letters included. The
    /// ranged numeric fields, such as SheetNumber or IntegerNumber, are separate int and double
    /// pairs further down.
    /// </summary>
    public static readonly PropertyInfo<string> NumberProperty
      = RegisterProperty<string>(p => p.Number, Dravidor.Business.StringsBiz.Number);
    public string Number
    {
      get { return GetProperty<string>(NumberProperty); }
      set { SetProperty<string>(NumberProperty, value); }
    }

    /// <summary>
    /// This switch and AlternativeNumber form their own pair, separate from Number and from the
    /// Alternative text field further down, and each has its own switch.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchAlternativeNumberProperty
      = RegisterProperty<bool>(p => p.SearchAlternativeNumber);
    public bool SearchAlternativeNumber
    {
      get { return GetProperty<bool>(SearchAlternativeNumberProperty); }
      set { SetProperty<bool>(SearchAlternativeNumberProperty, value); }
    }

    /// <summary>
    /// No display name is passed, and no value is set at creation, so the value stays at the
    /// registered default until a caller assigns it.
    /// </summary>
    public static readonly PropertyInfo<string> AlternativeNumberProperty
      = RegisterProperty<string>(p => p.AlternativeNumber);
    public string AlternativeNumber
    {
      get { return GetProperty<string>(AlternativeNumberProperty); }
      set { SetProperty<string>(AlternativeNumberProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Type below. Like the other text switches, it triggers no correction
    /// in OnPropertyChanged.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchTypeProperty
      = RegisterProperty<bool>(p => p.SearchType);
    public bool SearchType
    {
      get { return GetProperty<bool>(SearchTypeProperty); }
      set { SetProperty<bool>(SearchTypeProperty, value); }
    }

    /// <summary>
    /// Type is an ordinary string property. The name does not clash with object.GetType, which is a
    /// method, so both can be used on an instance.
    /// </summary>
    public static readonly PropertyInfo<string> TypeProperty
      = RegisterProperty<string>(p => p.Type);
    public string Type
    {
      get { return GetProperty<string>(TypeProperty); }
      set { SetProperty<string>(TypeProperty, value); }
    }

    /// <summary>
    /// The four title fields are independent text pairs. Setting SearchTitle1 leaves SearchTitle2
    /// to SearchTitle4 and all four title values as they are.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchTitle1Property
      = RegisterProperty<bool>(p => p.SearchTitle1);
    public bool SearchTitle1
    {
      get { return GetProperty<bool>(SearchTitle1Property); }
      set { SetProperty<bool>(SearchTitle1Property, value); }
    }

    /// <summary>
    /// Title1 holds the text to match for the first title field and is stored as typed.
    /// </summary>
    public static readonly PropertyInfo<string> Title1Property
      = RegisterProperty<string>(p => p.Title1);
    public string Title1
    {
      get { return GetProperty<string>(Title1Property); }
      set { SetProperty<string>(Title1Property, value); }
    }

    /// <summary>
    /// This switch and Title2 form the second of the four title pairs.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchTitle2Property
      = RegisterProperty<bool>(p => p.SearchTitle2);
    public bool SearchTitle2
    {
      get { return GetProperty<bool>(SearchTitle2Property); }
      set { SetProperty<bool>(SearchTitle2Property, value); }
    }

    /// <summary>
    /// Title2 is set and read independently of Title1, Title3 and Title4.
    /// </summary>
    public static readonly PropertyInfo<string> Title2Property
      = RegisterProperty<string>(p => p.Title2);
    public string Title2
    {
      get { return GetProperty<string>(Title2Property); }
      set { SetProperty<string>(Title2Property, value); }
    }

    /// <summary>
    /// This switch and Title3 form the third title pair.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchTitle3Property
      = RegisterProperty<bool>(p => p.SearchTitle3);
    public bool SearchTitle3
    {
      get { return GetProperty<bool>(SearchTitle3Property); }
      set { SetProperty<bool>(SearchTitle3Property, value); }
    }

    /// <summary>
    /// Title3 stores its text unchanged. Any matching rule, such as case or partial matches, lies
    /// outside this class.
    /// </summary>
    public static readonly PropertyInfo<string> Title3Property
      = RegisterProperty<string>(p => p.Title3);
    public string Title3
    {
      get { return GetProperty<string>(Title3Property); }
      set { SetProperty<string>(Title3Property, value); }
    }

    /// <summary>
    /// This switch and Title4 form the fourth and last title pair.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchTitle4Property
      = RegisterProperty<bool>(p => p.SearchTitle4);
    public bool SearchTitle4
    {
      get { return GetProperty<bool>(SearchTitle4Property); }
      set { SetProperty<bool>(SearchTitle4Property, value); }
    }

    /// <summary>
    /// Title4 completes the title group, and nothing links it to the other three title values.
    /// </summary>
    public static readonly PropertyInfo<string> Title4Property
      = RegisterProperty<string>(p => p.Title4);
    public string Title4
    {
      get { return GetProperty<string>(Title4Property); }
      set { SetProperty<string>(Title4Property, value); }
    }

    /// <summary>
    /// This switch does not guard the DateArchived range. OnPropertyChanged keeps the two bounds in
    /// order whether the switch is on or off, and changing the switch triggers no correction.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDateArchivedProperty
      = RegisterProperty<bool>(p => p.SearchDateArchived);
    public bool SearchDateArchived
    {
      get { return GetProperty<bool>(SearchDateArchivedProperty); }
      set { SetProperty<bool>(SearchDateArchivedProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. A change to it makes
    /// OnPropertyChanged call SanitiseDateArchivedMaximum, which raises the maximum if the new
    /// minimum has passed it.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DateArchivedMinimumProperty
      = RegisterProperty<DateTime>(p => p.DateArchivedMinimum);
    /// <summary>
    /// Example: with a range from 1 March to 31 March, setting the minimum to 5 April also moves
    /// the maximum to 5 April. DateArchivedMaximumParam then extends that maximum to 23:59:59, so
    /// the range covers the single day 5 April.
    /// </summary>
    public DateTime DateArchivedMinimum
    {
      get { return GetProperty<DateTime>(DateArchivedMinimumProperty); }
      // CSLA's SetProperty raises the change path only when the new value differs from the stored
      // one. Assigning the same date again therefore does not run the partner check.
      set { SetProperty<DateTime>(DateArchivedMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime DateArchivedMinimumParam { get { return DateArchivedMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct DateArchivedMinimum if it is greater than DateArchivedMaximum. </summary>
    private void SanitiseDateArchivedMinimum()
    {
      // This only lowers the minimum to meet the maximum. Equal bounds are allowed and give a
      // single-day range.
      if (DateArchivedMinimum > DateArchivedMaximum) DateArchivedMinimum = DateArchivedMaximum;
    }

    /// <summary>
    /// A change to the maximum makes OnPropertyChanged call SanitiseDateArchivedMinimum, which
    /// lowers the minimum if the new maximum has fallen below it.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DateArchivedMaximumProperty
      = RegisterProperty<DateTime>(p => p.DateArchivedMaximum);
    /// <summary>
    /// The stored value is the chosen day. Query code reads DateArchivedMaximumParam, which moves
    /// it to the last second of that day and then converts it to UTC.
    /// </summary>
    public DateTime DateArchivedMaximum
    {
      get { return GetProperty<DateTime>(DateArchivedMaximumProperty); }
      // Setting a maximum below the minimum does not fail. The new maximum is kept and the minimum
      // is pulled down to it. Example: with a range from 10 to 20 June, setting the maximum to 4
      // June leaves both bounds at 4 June.
      set { SetProperty<DateTime>(DateArchivedMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime DateArchivedMaximumParam
    {
      // If DateArchivedMaximum falls on the last day DateTime can represent, AddDays(1) throws
      // ArgumentOutOfRangeException, so this getter fails instead of returning a bound.
      get
      {
        // The stored maximum is taken as a whole day, and the bound is moved to the last second of
        // that day so that a "less than or equal" filter includes the whole day. Example: a
        // maximum of midnight starting a day becomes 23:59:59 on that day. In a zone at UTC+2 it
        // then becomes 21:59:59 UTC.
        DateTime d = DateArchivedMaximum;
        // A day is added first and one second is then taken away. Doing these steps the other way
        // round would land on the previous day.
        d = d.AddDays(1);
        // The shift is applied to whatever time of day the value holds, and a time past midnight
        // is kept. Example: a maximum stored as 15:30 becomes 15:29:59 on the following day.
        d = d.AddSeconds(-1);
        // ToUniversalTime treats a value of Unspecified kind as local time. A value that is
        // already Utc is returned unchanged.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// OnPropertyChanged calls this after DateArchivedMinimum changes. If it raises the maximum,
    /// that assignment re-enters OnPropertyChanged as a maximum change and calls
    /// SanitiseDateArchivedMinimum. That call finds the bounds equal and stops, so the chain never
    /// goes deeper than two calls.
    /// </summary>
    private void SanitiseDateArchivedMaximum()
    {
      // This only raises the maximum to meet the minimum. The assignment goes back through
      // SetProperty, so change notification fires for the corrected value.
      if (DateArchivedMaximum < DateArchivedMinimum) DateArchivedMaximum = DateArchivedMinimum;
    }

    /// <summary>
    /// This switch pairs with Tags. It is independent of the tag text, so it can be on while Tags
    /// is empty.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchTagsProperty
      = RegisterProperty<bool>(p => p.SearchTags);
    public bool SearchTags
    {
      get { return GetProperty<bool>(SearchTagsProperty); }
      set { SetProperty<bool>(SearchTagsProperty, value); }
    }

    /// <summary>
    /// The display name comes from StringsBiz.Tags. This class stores all tags as one string and
    /// does not split them into separate tags.
    /// </summary>
    public static readonly PropertyInfo<string> TagsProperty
      = RegisterProperty<string>(p => p.Tags, Dravidor.Business.StringsBiz.Tags);
    public string Tags
    {
      get { return GetProperty<string>(TagsProperty); }
      set { SetProperty<string>(TagsProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Notes and triggers no correction or extra notification in
    /// OnPropertyChanged.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchNotesProperty
      = RegisterProperty<bool>(p => p.SearchNotes);
    public bool SearchNotes
    {
      get { return GetProperty<bool>(SearchNotesProperty); }
      set { SetProperty<bool>(SearchNotesProperty, value); }
    }

    /// <summary>
    /// The display name comes from StringsBiz.Notes. Notes is a separate field from the Comment and
    /// Remark text fields further down, and each has its own switch.
    /// </summary>
    public static readonly PropertyInfo<string> NotesProperty
      = RegisterProperty<string>(p => p.Notes, Dravidor.Business.StringsBiz.Notes);
    public string Notes
    {
      get { return GetProperty<string>(NotesProperty); }
      set { SetProperty<string>(NotesProperty, value); }
    }

    /// <summary>
    /// This switch pairs with SelectedDocumentCollectionIds, not with a property of matching name.
    /// The two are independent, so the switch can be on while the array is still null or has no
    /// elements.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchSelectedDocumentCollectionsOnlyProperty
      = RegisterProperty<bool>(p => p.SearchSelectedDocumentCollectionsOnly);
    /// <summary>
    /// Setting this flag does not fill or clear the id array. Callers set the two separately.
    /// </summary>
    public bool SearchSelectedDocumentCollectionsOnly
    {
      get { return GetProperty<bool>(SearchSelectedDocumentCollectionsOnlyProperty); }
      set { SetProperty<bool>(SearchSelectedDocumentCollectionsOnlyProperty, value); }
    }

    /// <summary>
    /// The array is stored by reference. Changing its elements in place does not go through
    /// SetProperty, so no change notification is raised.
    /// </summary>
    public static readonly PropertyInfo<Guid[]> DocumentCollectionIdsProperty
      = RegisterProperty<Guid[]>(p => p.SelectedDocumentCollectionIds);
    /// <summary>
    /// This can be null until it is assigned, because nothing in this class initialises it.
    /// </summary>
    public Guid[] SelectedDocumentCollectionIds
    {
      // The registered property name comes from the lambda, SelectedDocumentCollectionIds, not
      // from the field name DocumentCollectionIdsProperty. Notifications and bindings therefore
      // use the name SelectedDocumentCollectionIds.
      get { return GetProperty<Guid[]>(DocumentCollectionIdsProperty); }
      // Replacing the whole array through this setter is the way to have a new selection pass
      // through SetProperty and its change path.
      set { SetProperty<Guid[]>(DocumentCollectionIdsProperty, value); }
    }

    /// <summary>
    /// This switch pairs with CreatedBy. It is separate from the CreatedDate range and from the
    /// CreatedCertification and CreatedSignature fields that follow.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCreatedByProperty
      = RegisterProperty<bool>(p => p.SearchCreatedBy);
    public bool SearchCreatedBy
    {
      get { return GetProperty<bool>(SearchCreatedByProperty); }
      set { SetProperty<bool>(SearchCreatedByProperty, value); }
    }

    /// <summary>
    /// CreatedBy is plain text. This class does not look it up or check it against any list of
    /// users.
    /// </summary>
    public static readonly PropertyInfo<string> CreatedByProperty
      = RegisterProperty<string>(p => p.CreatedBy);
    public string CreatedBy
    {
      get { return GetProperty<string>(CreatedByProperty); }
      set { SetProperty<string>(CreatedByProperty, value); }
    }

    /// <summary>
    /// This switch pairs with the CreatedDate range that follows. It does not change either bound.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCreatedDateProperty
      = RegisterProperty<bool>(p => p.SearchCreatedDate);
    public bool SearchCreatedDate
    {
      get { return GetProperty<bool>(SearchCreatedDateProperty); }
      set { SetProperty<bool>(SearchCreatedDateProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. CreatedDateMinimumParam
    /// converts it to UTC for the query with no end-of-day shift, so the range starts at midnight
    /// local time on that day.
    /// </summary>
    public static readonly PropertyInfo<DateTime> CreatedDateMinimumProperty
      = RegisterProperty<DateTime>(p => p.CreatedDateMinimum);
    /// <summary>
    /// Example of the conversion: a minimum of 1 May 00:00 Local in a zone at UTC+2 is read through
    /// CreatedDateMinimumParam as 30 April 22:00 UTC.
    /// </summary>
    public DateTime CreatedDateMinimum
    {
      get { return GetProperty<DateTime>(CreatedDateMinimumProperty); }
      // SetProperty stores the value as given, including its DateTimeKind. That kind decides how
      // ToUniversalTime treats it when the *Param getter runs.
      set { SetProperty<DateTime>(CreatedDateMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime CreatedDateMinimumParam { get { return CreatedDateMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct CreatedDateMinimum if it is greater than CreatedDateMaximum. </summary>
    private void SanitiseCreatedDateMinimum()
    {
      // Equal bounds are left alone. Only a minimum strictly later than the maximum is pulled down
      // to it, and the assignment goes back through SetProperty. Example: with a minimum of 12
      // July and a maximum of 9 July, this leaves both at 9 July.
      if (CreatedDateMinimum > CreatedDateMaximum) CreatedDateMinimum = CreatedDateMaximum;
    }

    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight. Query code reads it through
    /// CreatedDateMaximumParam, which adds the end-of-day shift.
    /// </summary>
    public static readonly PropertyInfo<DateTime> CreatedDateMaximumProperty
      = RegisterProperty<DateTime>(p => p.CreatedDateMaximum);
    /// <summary>
    /// The stored maximum keeps the exact value assigned. The end-of-day shift exists only in the
    /// value returned by CreatedDateMaximumParam.
    /// </summary>
    public DateTime CreatedDateMaximum
    {
      get { return GetProperty<DateTime>(CreatedDateMaximumProperty); }
      set { SetProperty<DateTime>(CreatedDateMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime CreatedDateMaximumParam
    {
      // This uses the same end-of-day shift as DateArchivedMaximumParam: the stored date plus one
      // day, minus one second, then converted to UTC.
      get 
      {
        // The stored maximum is read once into a local variable. DateTime is a value type, so the
        // two adjustments below work on a copy and the stored property is not changed.
        DateTime d = CreatedDateMaximum;
        // Example: a stored maximum of 10 May 00:00 becomes 11 May 00:00 at this step.
        d = d.AddDays(1);
        // The same example becomes 10 May 23:59:59 here, which is the last whole second of the
        // chosen day.
        d = d.AddSeconds(-1);
        // In a zone at UTC-5, the example returns 11 May 04:59:59 UTC. A value that is already of
        // Utc kind would be returned as 10 May 23:59:59.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// This raises the maximum to the minimum when the two have crossed. Once it has run, both
    /// bounds are equal, and after the *Param getters are applied they still give a one-day range.
    /// </summary>
    private void SanitiseCreatedDateMaximum()
    {
      // Example: with a minimum of 3 August and a maximum of 1 August, the maximum becomes 3
      // August and the minimum is left as it is.
      if (CreatedDateMaximum < CreatedDateMinimum) CreatedDateMaximum = CreatedDateMinimum;
    }

    /// <summary>
    /// This switch pairs with CreatedCertification. It can be on while SearchCreatedBy is off, so a
    /// search can match the certification text alone.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCreatedCertificationProperty
      = RegisterProperty<bool>(p => p.SearchCreatedCertification);
    public bool SearchCreatedCertification
    {
      get { return GetProperty<bool>(SearchCreatedCertificationProperty); }
      set { SetProperty<bool>(SearchCreatedCertificationProperty, value); }
    }

    /// <summary>
    /// CreatedCertification is free text and is not tied to the CreatedBy value in this class.
    /// </summary>
    public static readonly PropertyInfo<string> CreatedCertificationProperty
      = RegisterProperty<string>(p => p.CreatedCertification);
    public string CreatedCertification
    {
      get { return GetProperty<string>(CreatedCertificationProperty); }
      set { SetProperty<string>(CreatedCertificationProperty, value); }
    }

    /// <summary>
    /// This switch pairs with CreatedSignature, the third text field of the Created group.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCreatedSignatureProperty
      = RegisterProperty<bool>(p => p.SearchCreatedSignature);
    public bool SearchCreatedSignature
    {
      get { return GetProperty<bool>(SearchCreatedSignatureProperty); }
      set { SetProperty<bool>(SearchCreatedSignatureProperty, value); }
    }

    /// <summary>
    /// CreatedSignature is stored as a string. This class does not read, check or compare it.
    /// </summary>
    public static readonly PropertyInfo<string> CreatedSignatureProperty
      = RegisterProperty<string>(p => p.CreatedSignature);
    public string CreatedSignature
    {
      get { return GetProperty<string>(CreatedSignatureProperty); }
      set { SetProperty<string>(CreatedSignatureProperty, value); }
    }

    /// <summary>
    /// This switch pairs with DrawnBy, which opens the Drawn group. That group has the same layout
    /// as the Created group: a name, a date range, a certification and a signature.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDrawnByProperty
      = RegisterProperty<bool>(p => p.SearchDrawnBy);
    public bool SearchDrawnBy
    {
      get { return GetProperty<bool>(SearchDrawnByProperty); }
      set { SetProperty<bool>(SearchDrawnByProperty, value); }
    }

    /// <summary>
    /// DrawnBy is plain text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> DrawnByProperty
      = RegisterProperty<string>(p => p.DrawnBy);
    public string DrawnBy
    {
      get { return GetProperty<string>(DrawnByProperty); }
      set { SetProperty<string>(DrawnByProperty, value); }
    }

    /// <summary>
    /// This switch pairs with the DrawnDate range. Turning it on or off leaves both bounds
    /// unchanged.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDrawnDateProperty
      = RegisterProperty<bool>(p => p.SearchDrawnDate);
    public bool SearchDrawnDate
    {
      get { return GetProperty<bool>(SearchDrawnDateProperty); }
      set { SetProperty<bool>(SearchDrawnDateProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. DrawnDateMinimumParam returns
    /// it converted to UTC, with no change to the time of day.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DrawnDateMinimumProperty
      = RegisterProperty<DateTime>(p => p.DrawnDateMinimum);
    /// <summary>
    /// Example: a minimum of 15 January 00:00 Local in a zone at UTC+1 is read through the Param
    /// getter as 14 January 23:00 UTC.
    /// </summary>
    public DateTime DrawnDateMinimum
    {
      get { return GetProperty<DateTime>(DrawnDateMinimumProperty); }
      // The value is stored with the DateTimeKind the caller gives it. Unspecified and Local
      // values are treated as local time by ToUniversalTime in the Param getter.
      set { SetProperty<DateTime>(DrawnDateMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime DrawnDateMinimumParam { get { return DrawnDateMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct DrawnDateMinimum if it is greater than DrawnDateMaximum. </summary>
    private void SanitiseDrawnDateMinimum()
    {
      // Only a minimum strictly later than the maximum is corrected, by copying the maximum into
      // it. Example: a minimum of 20 February against a maximum of 18 February becomes 18
      // February.
      if (DrawnDateMinimum > DrawnDateMaximum) DrawnDateMinimum = DrawnDateMaximum;
    }

    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight. DrawnDateMaximumParam moves it to
    /// the end of that day before converting it to UTC.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DrawnDateMaximumProperty
      = RegisterProperty<DateTime>(p => p.DrawnDateMaximum);
    /// <summary>
    /// This holds the day as chosen. Do not add the end-of-day time here as well, because the Param
    /// getter adds it on top of whatever is stored.
    /// </summary>
    public DateTime DrawnDateMaximum
    {
      get { return GetProperty<DateTime>(DrawnDateMaximumProperty); }
      set { SetProperty<DateTime>(DrawnDateMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime DrawnDateMaximumParam
    {
      // This has the same shape as the other maximum Param getters: the stored date plus one day,
      // minus one second, then converted to UTC.
      get
      {
        // The stored maximum is copied into a local variable, so the stored bound is never moved
        // to the end of the day.
        DateTime d = DrawnDateMaximum;
        // Example: a maximum of 28 February 00:00 in a non-leap year becomes 1 March 00:00.
        // AddDays handles the month boundary.
        d = d.AddDays(1);
        // The same example becomes 28 February 23:59:59, so the last day of the month is fully
        // included.
        d = d.AddSeconds(-1);
        // In a zone at UTC+1, the example returns 28 February 22:59:59 UTC.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// This raises DrawnDateMaximum to DrawnDateMinimum when it lies below it, and the assignment
    /// goes back through SetProperty.
    /// </summary>
    private void SanitiseDrawnDateMaximum()
    {
      // Example: with a minimum of 5 September and a maximum of 2 September, both end at 5
      // September. That is a single-day range once the Param getters are applied.
      if (DrawnDateMaximum < DrawnDateMinimum) DrawnDateMaximum = DrawnDateMinimum;
    }

    /// <summary>
    /// This switch pairs with DrawnCertification, independently of the DrawnBy switch.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDrawnCertificationProperty
      = RegisterProperty<bool>(p => p.SearchDrawnCertification);
    public bool SearchDrawnCertification
    {
      get { return GetProperty<bool>(SearchDrawnCertificationProperty); }
      set { SetProperty<bool>(SearchDrawnCertificationProperty, value); }
    }

    /// <summary>
    /// DrawnCertification is free text. This class does not relate it to DrawnBy or DrawnDate.
    /// </summary>
    public static readonly PropertyInfo<string> DrawnCertificationProperty
      = RegisterProperty<string>(p => p.DrawnCertification);
    public string DrawnCertification
    {
      get { return GetProperty<string>(DrawnCertificationProperty); }
      set { SetProperty<string>(DrawnCertificationProperty, value); }
    }

    /// <summary>
    /// This switch pairs with DrawnSignature, the last field of the Drawn group.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDrawnSignatureProperty
      = RegisterProperty<bool>(p => p.SearchDrawnSignature);
    public bool SearchDrawnSignature
    {
      get { return GetProperty<bool>(SearchDrawnSignatureProperty); }
      set { SetProperty<bool>(SearchDrawnSignatureProperty, value); }
    }

    /// <summary>
    /// DrawnSignature is stored as a string and only passed on through its getter.
    /// </summary>
    public static readonly PropertyInfo<string> DrawnSignatureProperty
      = RegisterProperty<string>(p => p.DrawnSignature);
    public string DrawnSignature
    {
      get { return GetProperty<string>(DrawnSignatureProperty); }
      set { SetProperty<string>(DrawnSignatureProperty, value); }
    }

    /// <summary>
    /// This switch pairs with CheckedBy, which opens the Checked group. That group has the same
    /// layout as the Created and Drawn groups.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCheckedByProperty
      = RegisterProperty<bool>(p => p.SearchCheckedBy);
    public bool SearchCheckedBy
    {
      get { return GetProperty<bool>(SearchCheckedByProperty); }
      set { SetProperty<bool>(SearchCheckedByProperty, value); }
    }

    /// <summary>
    /// CheckedBy is plain text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> CheckedByProperty
      = RegisterProperty<string>(p => p.CheckedBy);
    public string CheckedBy
    {
      get { return GetProperty<string>(CheckedByProperty); }
      set { SetProperty<string>(CheckedByProperty, value); }
    }

    /// <summary>
    /// This switch pairs with the CheckedDate range. It controls no correction of the bounds.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCheckedDateProperty
      = RegisterProperty<bool>(p => p.SearchCheckedDate);
    public bool SearchCheckedDate
    {
      get { return GetProperty<bool>(SearchCheckedDateProperty); }
      set { SetProperty<bool>(SearchCheckedDateProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. CheckedDateMinimumParam returns
    /// it converted to UTC.
    /// </summary>
    public static readonly PropertyInfo<DateTime> CheckedDateMinimumProperty
      = RegisterProperty<DateTime>(p => p.CheckedDateMinimum);
    /// <summary>
    /// Example: a minimum of 1 October 00:00 Local in a zone at UTC+10 is read through the Param
    /// getter as 30 September 14:00 UTC.
    /// </summary>
    public DateTime CheckedDateMinimum
    {
      get { return GetProperty<DateTime>(CheckedDateMinimumProperty); }
      set { SetProperty<DateTime>(CheckedDateMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime CheckedDateMinimumParam { get { return CheckedDateMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct CheckedDateMinimum if it is greater than CheckedDateMaximum. </summary>
    private void SanitiseCheckedDateMinimum()
    {
      // A minimum later than the maximum is brought down to the maximum, and equal bounds are left
      // as they are. Example: a minimum of 14 November against a maximum of 11 November becomes 11
      // November.
      if (CheckedDateMinimum > CheckedDateMaximum) CheckedDateMinimum = CheckedDateMaximum;
    }

    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight. CheckedDateMaximumParam adds the
    /// end-of-day shift.
    /// </summary>
    public static readonly PropertyInfo<DateTime> CheckedDateMaximumProperty
      = RegisterProperty<DateTime>(p => p.CheckedDateMaximum);
    /// <summary>
    /// The stored value stays as assigned. Only the Param getter applies the extra day and the
    /// one-second step back.
    /// </summary>
    public DateTime CheckedDateMaximum
    {
      get { return GetProperty<DateTime>(CheckedDateMaximumProperty); }
      set { SetProperty<DateTime>(CheckedDateMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime CheckedDateMaximumParam
    {
      // This is the same end-of-day conversion as for the other maxima, so a "less than or equal"
      // comparison includes the whole chosen day.
      get
      {
        // This copies the stored maximum into a local variable, leaving the property itself
        // unchanged.
        DateTime d = CheckedDateMaximum;
        // Example: a maximum of 31 December 00:00 becomes 1 January 00:00 of the next year at this
        // step.
        d = d.AddDays(1);
        // The same example becomes 31 December 23:59:59, back in the original year.
        d = d.AddSeconds(-1);
        // In a zone at UTC+10, the example returns 31 December 13:59:59 UTC.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// This raises CheckedDateMaximum to CheckedDateMinimum when the maximum lies below it.
    /// </summary>
    private void SanitiseCheckedDateMaximum()
    {
      // Example: with a minimum of 6 April and a maximum of 1 April, the maximum becomes 6 April.
      if (CheckedDateMaximum < CheckedDateMinimum) CheckedDateMaximum = CheckedDateMinimum;
    }

    /// <summary>
    /// This switch pairs with CheckedCertification. It can be set without SearchCheckedBy.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCheckedCertificationProperty
      = RegisterProperty<bool>(p => p.SearchCheckedCertification);
    public bool SearchCheckedCertification
    {
      get { return GetProperty<bool>(SearchCheckedCertificationProperty); }
      set { SetProperty<bool>(SearchCheckedCertificationProperty, value); }
    }

    /// <summary>
    /// CheckedCertification is free text and is kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> CheckedCertificationProperty
      = RegisterProperty<string>(p => p.CheckedCertification);
    public string CheckedCertification
    {
      get { return GetProperty<string>(CheckedCertificationProperty); }
      set { SetProperty<string>(CheckedCertificationProperty, value); }
    }

    /// <summary>
    /// This switch pairs with CheckedSignature, the last field of the Checked group.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCheckedSignatureProperty
      = RegisterProperty<bool>(p => p.SearchCheckedSignature);
    public bool SearchCheckedSignature
    {
      get { return GetProperty<bool>(SearchCheckedSignatureProperty); }
      set { SetProperty<bool>(SearchCheckedSignatureProperty, value); }
    }

    /// <summary>
    /// CheckedSignature is stored as a string. This class does not inspect it.
    /// </summary>
    public static readonly PropertyInfo<string> CheckedSignatureProperty
      = RegisterProperty<string>(p => p.CheckedSignature);
    public string CheckedSignature
    {
      get { return GetProperty<string>(CheckedSignatureProperty); }
      set { SetProperty<string>(CheckedSignatureProperty, value); }
    }

    /// <summary>
    /// This switch pairs with ApprovedBy, which opens the Approved group. That group has the same
    /// name, date, certification and signature layout as the groups above.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchApprovedByProperty
      = RegisterProperty<bool>(p => p.SearchApprovedBy);
    public bool SearchApprovedBy
    {
      get { return GetProperty<bool>(SearchApprovedByProperty); }
      set { SetProperty<bool>(SearchApprovedByProperty, value); }
    }

    /// <summary>
    /// ApprovedBy is plain text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> ApprovedByProperty
      = RegisterProperty<string>(p => p.ApprovedBy);
    public string ApprovedBy
    {
      get { return GetProperty<string>(ApprovedByProperty); }
      set { SetProperty<string>(ApprovedByProperty, value); }
    }

    /// <summary>
    /// This switch pairs with the ApprovedDate range and leaves both bounds unchanged.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchApprovedDateProperty
      = RegisterProperty<bool>(p => p.SearchApprovedDate);
    public bool SearchApprovedDate
    {
      get { return GetProperty<bool>(SearchApprovedDateProperty); }
      set { SetProperty<bool>(SearchApprovedDateProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. ApprovedDateMinimumParam
    /// returns it converted to UTC.
    /// </summary>
    public static readonly PropertyInfo<DateTime> ApprovedDateMinimumProperty
      = RegisterProperty<DateTime>(p => p.ApprovedDateMinimum);
    /// <summary>
    /// Example: a minimum of 8 June 00:00 Local in a zone at UTC-3 is read through the Param getter
    /// as 8 June 03:00 UTC. In zones behind UTC, the day does not change.
    /// </summary>
    public DateTime ApprovedDateMinimum
    {
      get { return GetProperty<DateTime>(ApprovedDateMinimumProperty); }
      set { SetProperty<DateTime>(ApprovedDateMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime ApprovedDateMinimumParam { get { return ApprovedDateMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct ApprovedDateMinimum if it is greater than ApprovedDateMaximum. </summary>
    private void SanitiseApprovedDateMinimum()
    {
      // Only a minimum strictly later than the maximum is corrected. Example: a minimum of 30 June
      // against a maximum of 29 June becomes 29 June.
      if (ApprovedDateMinimum > ApprovedDateMaximum) ApprovedDateMinimum = ApprovedDateMaximum;
    }

    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight. ApprovedDateMaximumParam adds the
    /// end-of-day shift.
    /// </summary>
    public static readonly PropertyInfo<DateTime> ApprovedDateMaximumProperty
      = RegisterProperty<DateTime>(p => p.ApprovedDateMaximum);
    /// <summary>
    /// The day is stored as chosen. The inclusive end-of-day time is derived only when the Param
    /// getter is read.
    /// </summary>
    public DateTime ApprovedDateMaximum
    {
      get { return GetProperty<DateTime>(ApprovedDateMaximumProperty); }
      set { SetProperty<DateTime>(ApprovedDateMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime ApprovedDateMaximumParam
    {
      // The stored date plus one day, minus one second, is converted to UTC, as for every other
      // maximum except LastChanged.
      get
      {
        // This copies the stored maximum into a local variable, so the property keeps its original
        // value.
        DateTime d = ApprovedDateMaximum;
        // Example: a maximum of 8 June 00:00 becomes 9 June 00:00 at this step.
        d = d.AddDays(1);
        // The same example becomes 8 June 23:59:59 at this step.
        d = d.AddSeconds(-1);
        // In a zone at UTC-3, the example returns 9 June 02:59:59 UTC, which is on the next
        // calendar day in UTC.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// This raises ApprovedDateMaximum to ApprovedDateMinimum when the two have crossed.
    /// </summary>
    private void SanitiseApprovedDateMaximum()
    {
      // Example: with a minimum of 19 March and a maximum of 12 March, the maximum becomes 19
      // March.
      if (ApprovedDateMaximum < ApprovedDateMinimum) ApprovedDateMaximum = ApprovedDateMinimum;
    }

    /// <summary>
    /// This switch pairs with ApprovedCertification, independently of the other Approved switches.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchApprovedCertificationProperty
      = RegisterProperty<bool>(p => p.SearchApprovedCertification);
    public bool SearchApprovedCertification
    {
      get { return GetProperty<bool>(SearchApprovedCertificationProperty); }
      set { SetProperty<bool>(SearchApprovedCertificationProperty, value); }
    }

    /// <summary>
    /// ApprovedCertification is free text, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> ApprovedCertificationProperty
      = RegisterProperty<string>(p => p.ApprovedCertification);
    public string ApprovedCertification
    {
      get { return GetProperty<string>(ApprovedCertificationProperty); }
      set { SetProperty<string>(ApprovedCertificationProperty, value); }
    }

    /// <summary>
    /// This switch pairs with ApprovedSignature, the last field of the Approved group.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchApprovedSignatureProperty
      = RegisterProperty<bool>(p => p.SearchApprovedSignature);
    public bool SearchApprovedSignature
    {
      get { return GetProperty<bool>(SearchApprovedSignatureProperty); }
      set { SetProperty<bool>(SearchApprovedSignatureProperty, value); }
    }

    /// <summary>
    /// ApprovedSignature is a plain string with no checks in this class.
    /// </summary>
    public static readonly PropertyInfo<string> ApprovedSignatureProperty
      = RegisterProperty<string>(p => p.ApprovedSignature);
    public string ApprovedSignature
    {
      get { return GetProperty<string>(ApprovedSignatureProperty); }
      set { SetProperty<string>(ApprovedSignatureProperty, value); }
    }

    /// <summary>
    /// This switch pairs with DesignedBy, which opens the Designed group. That group has the same
    /// layout as the other person-and-date groups.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDesignedByProperty
      = RegisterProperty<bool>(p => p.SearchDesignedBy);
    public bool SearchDesignedBy
    {
      get { return GetProperty<bool>(SearchDesignedByProperty); }
      set { SetProperty<bool>(SearchDesignedByProperty, value); }
    }

    /// <summary>
    /// DesignedBy is plain text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> DesignedByProperty
      = RegisterProperty<string>(p => p.DesignedBy);
    public string DesignedBy
    {
      get { return GetProperty<string>(DesignedByProperty); }
      set { SetProperty<string>(DesignedByProperty, value); }
    }

    /// <summary>
    /// This switch pairs with the DesignedDate range. The bounds are kept whether it is on or off.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDesignedDateProperty
      = RegisterProperty<bool>(p => p.SearchDesignedDate);
    public bool SearchDesignedDate
    {
      get { return GetProperty<bool>(SearchDesignedDateProperty); }
      set { SetProperty<bool>(SearchDesignedDateProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. DesignedDateMinimumParam
    /// returns it converted to UTC.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DesignedDateMinimumProperty
      = RegisterProperty<DateTime>(p => p.DesignedDateMinimum);
    /// <summary>
    /// Example: a minimum of 2 February 00:00 Local in a zone at UTC+5:30 is read through the Param
    /// getter as 1 February 18:30 UTC. Half-hour offsets carry through unchanged.
    /// </summary>
    public DateTime DesignedDateMinimum
    {
      get { return GetProperty<DateTime>(DesignedDateMinimumProperty); }
      set { SetProperty<DateTime>(DesignedDateMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime DesignedDateMinimumParam { get { return DesignedDateMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct DesignedDateMinimum if it is greater than DesignedDateMaximum. </summary>
    private void SanitiseDesignedDateMinimum()
    {
      // Equal bounds stay. Only a later minimum is pulled down. Example: a minimum of 27 May
      // against a maximum of 26 May becomes 26 May.
      if (DesignedDateMinimum > DesignedDateMaximum) DesignedDateMinimum = DesignedDateMaximum;
    }

    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight. DesignedDateMaximumParam adds the
    /// end-of-day shift.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DesignedDateMaximumProperty
      = RegisterProperty<DateTime>(p => p.DesignedDateMaximum);
    /// <summary>
    /// The stored maximum stays as assigned. Only the Param getter moves it to the end of the day.
    /// </summary>
    public DateTime DesignedDateMaximum
    {
      get { return GetProperty<DateTime>(DesignedDateMaximumProperty); }
      set { SetProperty<DateTime>(DesignedDateMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime DesignedDateMaximumParam
    {
      // This applies the same end-of-day shift and UTC conversion as the other maximum Param
      // getters.
      get
      {
        // This copies the stored maximum into a local variable.
        DateTime d = DesignedDateMaximum;
        // Example: a maximum of 2 February 00:00 becomes 3 February 00:00 at this step.
        d = d.AddDays(1);
        // The same example becomes 2 February 23:59:59 at this step.
        d = d.AddSeconds(-1);
        // In a zone at UTC+5:30, the example returns 2 February 18:29:59 UTC.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// This raises DesignedDateMaximum to DesignedDateMinimum when the maximum lies below it.
    /// </summary>
    private void SanitiseDesignedDateMaximum()
    {
      // Example: with a minimum of 11 December and a maximum of 1 December, the maximum becomes 11
      // December.
      if (DesignedDateMaximum < DesignedDateMinimum) DesignedDateMaximum = DesignedDateMinimum;
    }

    /// <summary>
    /// This switch pairs with DesignedCertification and can be used on its own.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDesignedCertificationProperty
      = RegisterProperty<bool>(p => p.SearchDesignedCertification);
    public bool SearchDesignedCertification
    {
      get { return GetProperty<bool>(SearchDesignedCertificationProperty); }
      set { SetProperty<bool>(SearchDesignedCertificationProperty, value); }
    }

    /// <summary>
    /// DesignedCertification is free text, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> DesignedCertificationProperty
      = RegisterProperty<string>(p => p.DesignedCertification);
    public string DesignedCertification
    {
      get { return GetProperty<string>(DesignedCertificationProperty); }
      set { SetProperty<string>(DesignedCertificationProperty, value); }
    }

    /// <summary>
    /// This switch pairs with DesignedSignature, the last field of the Designed group.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDesignedSignatureProperty
      = RegisterProperty<bool>(p => p.SearchDesignedSignature);
    public bool SearchDesignedSignature
    {
      get { return GetProperty<bool>(SearchDesignedSignatureProperty); }
      set { SetProperty<bool>(SearchDesignedSignatureProperty, value); }
    }

    /// <summary>
    /// DesignedSignature is a plain string with no checks in this class.
    /// </summary>
    public static readonly PropertyInfo<string> DesignedSignatureProperty
      = RegisterProperty<string>(p => p.DesignedSignature);
    public string DesignedSignature
    {
      get { return GetProperty<string>(DesignedSignatureProperty); }
      set { SetProperty<string>(DesignedSignatureProperty, value); }
    }

    /// <summary>
    /// This switch pairs with VerifiedBy, which opens the Verified group.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchVerifiedByProperty
      = RegisterProperty<bool>(p => p.SearchVerifiedBy);
    public bool SearchVerifiedBy
    {
      get { return GetProperty<bool>(SearchVerifiedByProperty); }
      set { SetProperty<bool>(SearchVerifiedByProperty, value); }
    }

    /// <summary>
    /// VerifiedBy is plain text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> VerifiedByProperty
      = RegisterProperty<string>(p => p.VerifiedBy);
    public string VerifiedBy
    {
      get { return GetProperty<string>(VerifiedByProperty); }
      set { SetProperty<string>(VerifiedByProperty, value); }
    }

    /// <summary>
    /// This switch pairs with the VerifiedDate range and does not alter either bound.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchVerifiedDateProperty
      = RegisterProperty<bool>(p => p.SearchVerifiedDate);
    public bool SearchVerifiedDate
    {
      get { return GetProperty<bool>(SearchVerifiedDateProperty); }
      set { SetProperty<bool>(SearchVerifiedDateProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. VerifiedDateMinimumParam
    /// returns it converted to UTC.
    /// </summary>
    public static readonly PropertyInfo<DateTime> VerifiedDateMinimumProperty
      = RegisterProperty<DateTime>(p => p.VerifiedDateMinimum);
    /// <summary>
    /// Example: a minimum of 4 March 00:00 Local in a zone at UTC+0 is read through the Param
    /// getter as 4 March 00:00 UTC.
    /// </summary>
    public DateTime VerifiedDateMinimum
    {
      get { return GetProperty<DateTime>(VerifiedDateMinimumProperty); }
      set { SetProperty<DateTime>(VerifiedDateMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime VerifiedDateMinimumParam { get { return VerifiedDateMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct VerifiedDateMinimum if it is greater than VerifiedDateMaximum. </summary>
    private void SanitiseVerifiedDateMinimum()
    {
      // Only a minimum strictly later than the maximum is corrected. Example: a minimum of 9
      // October against a maximum of 8 October becomes 8 October.
      if (VerifiedDateMinimum > VerifiedDateMaximum) VerifiedDateMinimum = VerifiedDateMaximum;
    }

    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight. VerifiedDateMaximumParam adds the
    /// end-of-day shift.
    /// </summary>
    public static readonly PropertyInfo<DateTime> VerifiedDateMaximumProperty
      = RegisterProperty<DateTime>(p => p.VerifiedDateMaximum);
    /// <summary>
    /// The stored day is kept as assigned. The end-of-day time exists only in the Param value.
    /// </summary>
    public DateTime VerifiedDateMaximum
    {
      get { return GetProperty<DateTime>(VerifiedDateMaximumProperty); }
      set { SetProperty<DateTime>(VerifiedDateMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime VerifiedDateMaximumParam
    {
      // This applies the same end-of-day shift and UTC conversion as the other maximum Param
      // getters.
      get
      {
        // This copies the stored maximum into a local variable.
        DateTime d = VerifiedDateMaximum;
        // Example: a maximum of 4 March 00:00 becomes 5 March 00:00 at this step.
        d = d.AddDays(1);
        // The same example becomes 4 March 23:59:59 at this step.
        d = d.AddSeconds(-1);
        // In a zone at UTC+0, the example returns 4 March 23:59:59 UTC.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// This raises VerifiedDateMaximum to VerifiedDateMinimum when the two have crossed.
    /// </summary>
    private void SanitiseVerifiedDateMaximum()
    {
      // Example: with a minimum of 22 January and a maximum of 20 January, the maximum becomes 22
      // January.
      if (VerifiedDateMaximum < VerifiedDateMinimum) VerifiedDateMaximum = VerifiedDateMinimum;
    }

    /// <summary>
    /// This switch pairs with VerifiedCertification.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchVerifiedCertificationProperty
      = RegisterProperty<bool>(p => p.SearchVerifiedCertification);
    public bool SearchVerifiedCertification
    {
      get { return GetProperty<bool>(SearchVerifiedCertificationProperty); }
      set { SetProperty<bool>(SearchVerifiedCertificationProperty, value); }
    }

    /// <summary>
    /// VerifiedCertification is free text, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> VerifiedCertificationProperty
      = RegisterProperty<string>(p => p.VerifiedCertification);
    public string VerifiedCertification
    {
      get { return GetProperty<string>(VerifiedCertificationProperty); }
      set { SetProperty<string>(VerifiedCertificationProperty, value); }
    }

    /// <summary>
    /// This switch pairs with VerifiedSignature, the last field of the Verified group.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchVerifiedSignatureProperty
      = RegisterProperty<bool>(p => p.SearchVerifiedSignature);
    public bool SearchVerifiedSignature
    {
      get { return GetProperty<bool>(SearchVerifiedSignatureProperty); }
      set { SetProperty<bool>(SearchVerifiedSignatureProperty, value); }
    }

    /// <summary>
    /// VerifiedSignature is a plain string with no checks in this class.
    /// </summary>
    public static readonly PropertyInfo<string> VerifiedSignatureProperty
      = RegisterProperty<string>(p => p.VerifiedSignature);
    public string VerifiedSignature
    {
      get { return GetProperty<string>(VerifiedSignatureProperty); }
      set { SetProperty<string>(VerifiedSignatureProperty, value); }
    }

    /// <summary>
    /// This switch pairs with DirectedBy, which opens the Directed group.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDirectedByProperty
      = RegisterProperty<bool>(p => p.SearchDirectedBy);
    public bool SearchDirectedBy
    {
      get { return GetProperty<bool>(SearchDirectedByProperty); }
      set { SetProperty<bool>(SearchDirectedByProperty, value); }
    }

    /// <summary>
    /// DirectedBy is plain text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> DirectedByProperty
      = RegisterProperty<string>(p => p.DirectedBy);
    public string DirectedBy
    {
      get { return GetProperty<string>(DirectedByProperty); }
      set { SetProperty<string>(DirectedByProperty, value); }
    }

    /// <summary>
    /// This switch pairs with the DirectedDate range and leaves the bounds alone.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDirectedDateProperty
      = RegisterProperty<bool>(p => p.SearchDirectedDate);
    public bool SearchDirectedDate
    {
      get { return GetProperty<bool>(SearchDirectedDateProperty); }
      set { SetProperty<bool>(SearchDirectedDateProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. DirectedDateMinimumParam
    /// returns it converted to UTC.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DirectedDateMinimumProperty
      = RegisterProperty<DateTime>(p => p.DirectedDateMinimum);
    /// <summary>
    /// Example: a minimum of 17 August 00:00 Local in a zone at UTC+9 is read through the Param
    /// getter as 16 August 15:00 UTC.
    /// </summary>
    public DateTime DirectedDateMinimum
    {
      get { return GetProperty<DateTime>(DirectedDateMinimumProperty); }
      set { SetProperty<DateTime>(DirectedDateMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime DirectedDateMinimumParam { get { return DirectedDateMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct DirectedDateMinimum if it is greater than DirectedDateMaximum. </summary>
    private void SanitiseDirectedDateMinimum()
    {
      // A minimum later than the maximum is set to the maximum. Example: a minimum of 5 May
      // against a maximum of 1 May becomes 1 May.
      if (DirectedDateMinimum > DirectedDateMaximum) DirectedDateMinimum = DirectedDateMaximum;
    }

    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight. DirectedDateMaximumParam adds the
    /// end-of-day shift.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DirectedDateMaximumProperty
      = RegisterProperty<DateTime>(p => p.DirectedDateMaximum);
    /// <summary>
    /// The stored day stays as assigned. The inclusive end of the day is added only when the bound
    /// is read as a parameter.
    /// </summary>
    public DateTime DirectedDateMaximum
    {
      get { return GetProperty<DateTime>(DirectedDateMaximumProperty); }
      set { SetProperty<DateTime>(DirectedDateMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime DirectedDateMaximumParam
    {
      // This applies the same end-of-day shift and UTC conversion as the other maximum Param
      // getters.
      get
      {
        // This copies the stored maximum into a local variable.
        DateTime d = DirectedDateMaximum;
        // Example: a maximum of 17 August 00:00 becomes 18 August 00:00 at this step.
        d = d.AddDays(1);
        // The same example becomes 17 August 23:59:59 at this step.
        d = d.AddSeconds(-1);
        // In a zone at UTC+9, the example returns 17 August 14:59:59 UTC.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// This raises DirectedDateMaximum to DirectedDateMinimum when the maximum lies below it.
    /// </summary>
    private void SanitiseDirectedDateMaximum()
    {
      // Example: with a minimum of 14 February and a maximum of 7 February, the maximum becomes 14
      // February.
      if (DirectedDateMaximum < DirectedDateMinimum) DirectedDateMaximum = DirectedDateMinimum;
    }

    /// <summary>
    /// This switch pairs with DirectedCertification.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDirectedCertificationProperty
      = RegisterProperty<bool>(p => p.SearchDirectedCertification);
    public bool SearchDirectedCertification
    {
      get { return GetProperty<bool>(SearchDirectedCertificationProperty); }
      set { SetProperty<bool>(SearchDirectedCertificationProperty, value); }
    }

    /// <summary>
    /// DirectedCertification is free text, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> DirectedCertificationProperty
      = RegisterProperty<string>(p => p.DirectedCertification);
    public string DirectedCertification
    {
      get { return GetProperty<string>(DirectedCertificationProperty); }
      set { SetProperty<string>(DirectedCertificationProperty, value); }
    }

    /// <summary>
    /// This switch pairs with DirectedSignature, the last field of the Directed group.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDirectedSignatureProperty
      = RegisterProperty<bool>(p => p.SearchDirectedSignature);
    public bool SearchDirectedSignature
    {
      get { return GetProperty<bool>(SearchDirectedSignatureProperty); }
      set { SetProperty<bool>(SearchDirectedSignatureProperty, value); }
    }

    /// <summary>
    /// DirectedSignature is a plain string with no checks in this class.
    /// </summary>
    public static readonly PropertyInfo<string> DirectedSignatureProperty
      = RegisterProperty<string>(p => p.DirectedSignature);
    public string DirectedSignature
    {
      get { return GetProperty<string>(DirectedSignatureProperty); }
      set { SetProperty<string>(DirectedSignatureProperty, value); }
    }

    /// <summary>
    /// This switch pairs with AuthorisedBy, which opens the last person-and-date group.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchAuthorisedByProperty
      = RegisterProperty<bool>(p => p.SearchAuthorisedBy);
    public bool SearchAuthorisedBy
    {
      get { return GetProperty<bool>(SearchAuthorisedByProperty); }
      set { SetProperty<bool>(SearchAuthorisedByProperty, value); }
    }

    /// <summary>
    /// AuthorisedBy is plain text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> AuthorisedByProperty
      = RegisterProperty<string>(p => p.AuthorisedBy);
    public string AuthorisedBy
    {
      get { return GetProperty<string>(AuthorisedByProperty); }
      set { SetProperty<string>(AuthorisedByProperty, value); }
    }

    /// <summary>
    /// This switch pairs with the AuthorisedDate range and does not change the bounds.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchAuthorisedDateProperty
      = RegisterProperty<bool>(p => p.SearchAuthorisedDate);
    public bool SearchAuthorisedDate
    {
      get { return GetProperty<bool>(SearchAuthorisedDateProperty); }
      set { SetProperty<bool>(SearchAuthorisedDateProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. AuthorisedDateMinimumParam
    /// returns it converted to UTC.
    /// </summary>
    public static readonly PropertyInfo<DateTime> AuthorisedDateMinimumProperty
      = RegisterProperty<DateTime>(p => p.AuthorisedDateMinimum);
    /// <summary>
    /// Example: a minimum of 30 November 00:00 Local in a zone at UTC-8 is read through the Param
    /// getter as 30 November 08:00 UTC.
    /// </summary>
    public DateTime AuthorisedDateMinimum
    {
      get { return GetProperty<DateTime>(AuthorisedDateMinimumProperty); }
      set { SetProperty<DateTime>(AuthorisedDateMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime AuthorisedDateMinimumParam { get { return AuthorisedDateMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct AuthorisedDateMinimum if it is greater than AuthorisedDateMaximum. </summary>
    private void SanitiseAuthorisedDateMinimum()
    {
      // Only a minimum strictly later than the maximum is corrected. Example: a minimum of 2
      // January against a maximum of 31 December becomes 31 December.
      if (AuthorisedDateMinimum > AuthorisedDateMaximum) AuthorisedDateMinimum = AuthorisedDateMaximum;
    }

    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight. AuthorisedDateMaximumParam adds the
    /// end-of-day shift.
    /// </summary>
    public static readonly PropertyInfo<DateTime> AuthorisedDateMaximumProperty
      = RegisterProperty<DateTime>(p => p.AuthorisedDateMaximum);
    /// <summary>
    /// The stored day is kept as assigned. Only the Param getter extends it.
    /// </summary>
    public DateTime AuthorisedDateMaximum
    {
      get { return GetProperty<DateTime>(AuthorisedDateMaximumProperty); }
      set { SetProperty<DateTime>(AuthorisedDateMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime AuthorisedDateMaximumParam
    {
      // This applies the same end-of-day shift and UTC conversion as the other maximum Param
      // getters.
      get
      {
        // This copies the stored maximum into a local variable.
        DateTime d = AuthorisedDateMaximum;
        // Example: a maximum of 30 November 00:00 becomes 1 December 00:00 at this step.
        d = d.AddDays(1);
        // The same example becomes 30 November 23:59:59 at this step.
        d = d.AddSeconds(-1);
        // In a zone at UTC-8, the example returns 1 December 07:59:59 UTC.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// This raises AuthorisedDateMaximum to AuthorisedDateMinimum when the two have crossed.
    /// </summary>
    private void SanitiseAuthorisedDateMaximum()
    {
      // Example: with a minimum of 16 July and a maximum of 15 July, the maximum becomes 16 July.
      if (AuthorisedDateMaximum < AuthorisedDateMinimum) AuthorisedDateMaximum = AuthorisedDateMinimum;
    }

    /// <summary>
    /// This switch pairs with AuthorisedCertification.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchAuthorisedCertificationProperty
      = RegisterProperty<bool>(p => p.SearchAuthorisedCertification);
    public bool SearchAuthorisedCertification
    {
      get { return GetProperty<bool>(SearchAuthorisedCertificationProperty); }
      set { SetProperty<bool>(SearchAuthorisedCertificationProperty, value); }
    }

    /// <summary>
    /// AuthorisedCertification is free text, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> AuthorisedCertificationProperty
      = RegisterProperty<string>(p => p.AuthorisedCertification);
    public string AuthorisedCertification
    {
      get { return GetProperty<string>(AuthorisedCertificationProperty); }
      set { SetProperty<string>(AuthorisedCertificationProperty, value); }
    }

    /// <summary>
    /// This switch pairs with AuthorisedSignature, the last field of the Authorised group.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchAuthorisedSignatureProperty
      = RegisterProperty<bool>(p => p.SearchAuthorisedSignature);
    public bool SearchAuthorisedSignature
    {
      get { return GetProperty<bool>(SearchAuthorisedSignatureProperty); }
      set { SetProperty<bool>(SearchAuthorisedSignatureProperty, value); }
    }

    /// <summary>
    /// AuthorisedSignature is a plain string with no checks in this class.
    /// </summary>
    public static readonly PropertyInfo<string> AuthorisedSignatureProperty
      = RegisterProperty<string>(p => p.AuthorisedSignature);
    public string AuthorisedSignature
    {
      get { return GetProperty<string>(AuthorisedSignatureProperty); }
      set { SetProperty<string>(AuthorisedSignatureProperty, value); }
    }

    /// <summary>
    /// This switch pairs with the SheetNumber range, the first of the ranges over whole numbers
    /// rather than dates.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchSheetNumberProperty
      = RegisterProperty<bool>(p => p.SearchSheetNumber);
    public bool SearchSheetNumber
    {
      get { return GetProperty<bool>(SearchSheetNumberProperty); }
      set { SetProperty<bool>(SearchSheetNumberProperty, value); }
    }

    /// <summary>
    /// These default to zero, because DataPortal_Create sets date ranges only.
    /// </summary>
    public static readonly PropertyInfo<int> SheetNumberMinimumProperty
      = RegisterProperty<int>(p => p.SheetNumberMinimum);
    /// <summary>
    /// With both bounds left at zero, the range covers only sheet number 0.
    /// </summary>
    public int SheetNumberMinimum
    {
      get { return GetProperty<int>(SheetNumberMinimumProperty); }
      // No sign check is applied, so a negative minimum is stored as given.
      set { SetProperty<int>(SheetNumberMinimumProperty, value); }
    }
    /// <summary> Method to correct SheetNumberMinimum if it is greater than SheetNumberMaximum. </summary>
    private void SanitiseSheetNumberMinimum()
    {
      // Sheet numbers are whole-number bounds, and equal values match exactly one sheet number.
      if (SheetNumberMinimum > SheetNumberMaximum) SheetNumberMinimum = SheetNumberMaximum;
    }

    /// <summary>
    /// The maximum is a plain int with no upper limit beyond int.MaxValue. Int ranges have no Param
    /// getter, so the stored values are the bounds.
    /// </summary>
    public static readonly PropertyInfo<int> SheetNumberMaximumProperty
      = RegisterProperty<int>(p => p.SheetNumberMaximum);
    /// <summary>
    /// Unlike the date maxima, nothing is added to this bound, so the range is inclusive only as
    /// far as the query compares it that way.
    /// </summary>
    public int SheetNumberMaximum
    {
      get { return GetProperty<int>(SheetNumberMaximumProperty); }
      set { SetProperty<int>(SheetNumberMaximumProperty, value); }
    }
    /// <summary> Method to correct SheetNumberMaximum if it is less than SheetNumberMinimum. </summary>
    private void SanitiseSheetNumberMaximum()
    {
      // Example: with a minimum of 7 and a maximum of 3, the maximum becomes 7 and the range is
      // the single sheet number 7.
      if (SheetNumberMaximum < SheetNumberMinimum) SheetNumberMaximum = SheetNumberMinimum;
    }

    /// <summary>
    /// This switch pairs with the SheetTotal range.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchSheetTotalProperty
      = RegisterProperty<bool>(p => p.SearchSheetTotal);
    public bool SearchSheetTotal
    {
      get { return GetProperty<bool>(SearchSheetTotalProperty); }
      set { SetProperty<bool>(SearchSheetTotalProperty, value); }
    }

    /// <summary>
    /// This bound defaults to zero, because DataPortal_Create sets only the date ranges.
    /// </summary>
    public static readonly PropertyInfo<int> SheetTotalMinimumProperty
      = RegisterProperty<int>(p => p.SheetTotalMinimum);
    /// <summary>
    /// No sign or size check is applied to this minimum.
    /// </summary>
    public int SheetTotalMinimum
    {
      get { return GetProperty<int>(SheetTotalMinimumProperty); }
      set { SetProperty<int>(SheetTotalMinimumProperty, value); }
    }
    /// <summary> Method to correct SheetTotalMinimum if it is greater than SheetTotalMaximum. </summary>
    private void SanitiseSheetTotalMinimum()
    {
      // Example: with a minimum of 12 and a maximum of 10, the minimum becomes 10.
      if (SheetTotalMinimum > SheetTotalMaximum) SheetTotalMinimum = SheetTotalMaximum;
    }

    /// <summary>
    /// This bound also defaults to zero, so an untouched SheetTotal range is 0 to 0.
    /// </summary>
    public static readonly PropertyInfo<int> SheetTotalMaximumProperty
      = RegisterProperty<int>(p => p.SheetTotalMaximum);
    /// <summary>
    /// The maximum is used as stored, with no derived Param value.
    /// </summary>
    public int SheetTotalMaximum
    {
      get { return GetProperty<int>(SheetTotalMaximumProperty); }
      set { SetProperty<int>(SheetTotalMaximumProperty, value); }
    }
    /// <summary> Method to correct SheetTotalMaximum if it is less than SheetTotalMinimum. </summary>
    private void SanitiseSheetTotalMaximum()
    {
      // Example: with a minimum of 5 and a maximum of 2, the maximum becomes 5.
      if (SheetTotalMaximum < SheetTotalMinimum) SheetTotalMaximum = SheetTotalMinimum;
    }

    /// <summary>
    /// This switch pairs with the Quantity range.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchQuantityProperty
      = RegisterProperty<bool>(p => p.SearchQuantity);
    public bool SearchQuantity
    {
      get { return GetProperty<bool>(SearchQuantityProperty); }
      set { SetProperty<bool>(SearchQuantityProperty, value); }
    }

    /// <summary>
    /// This bound defaults to zero and has no Param getter.
    /// </summary>
    public static readonly PropertyInfo<int> QuantityMinimumProperty
      = RegisterProperty<int>(p => p.QuantityMinimum);
    /// <summary>
    /// A negative quantity is stored as given, because this class sets no lower limit.
    /// </summary>
    public int QuantityMinimum
    {
      get { return GetProperty<int>(QuantityMinimumProperty); }
      set { SetProperty<int>(QuantityMinimumProperty, value); }
    }
    /// <summary> Method to correct QuantityMinimum if it is greater than QuantityMaximum. </summary>
    private void SanitiseQuantityMinimum()
    {
      // Example: with a minimum of 100 and a maximum of 50, the minimum becomes 50.
      if (QuantityMinimum > QuantityMaximum) QuantityMinimum = QuantityMaximum;
    }

    /// <summary>
    /// This bound defaults to zero. An untouched range therefore matches only a quantity of 0.
    /// </summary>
    public static readonly PropertyInfo<int> QuantityMaximumProperty
      = RegisterProperty<int>(p => p.QuantityMaximum);
    /// <summary>
    /// The maximum is read directly by callers, with no end-of-range adjustment.
    /// </summary>
    public int QuantityMaximum
    {
      get { return GetProperty<int>(QuantityMaximumProperty); }
      set { SetProperty<int>(QuantityMaximumProperty, value); }
    }
    /// <summary> Method to correct QuantityMaximum if it is less than QuantityMinimum. </summary>
    private void SanitiseQuantityMaximum()
    {
      // Example: with a minimum of 8 and a maximum of 6, the maximum becomes 8.
      if (QuantityMaximum < QuantityMinimum) QuantityMaximum = QuantityMinimum;
    }

    /// <summary>
    /// This switch pairs with the IntegerNumber range. That range is separate from the Number text
    /// field near the top.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchIntegerNumberProperty
      = RegisterProperty<bool>(p => p.SearchIntegerNumber);
    public bool SearchIntegerNumber
    {
      get { return GetProperty<bool>(SearchIntegerNumberProperty); }
      set { SetProperty<bool>(SearchIntegerNumberProperty, value); }
    }

    /// <summary>
    /// This bound defaults to zero and is a plain int bound.
    /// </summary>
    public static readonly PropertyInfo<int> IntegerNumberMinimumProperty
      = RegisterProperty<int>(p => p.IntegerNumberMinimum);
    /// <summary>
    /// Any int value, int.MinValue included, is accepted.
    /// </summary>
    public int IntegerNumberMinimum
    {
      get { return GetProperty<int>(IntegerNumberMinimumProperty); }
      set { SetProperty<int>(IntegerNumberMinimumProperty, value); }
    }
    /// <summary> Method to correct IntegerNumberMinimum if it is greater than IntegerNumberMaximum. </summary>
    private void SanitiseIntegerNumberMinimum()
    {
      // Example: with a minimum of 0 and a maximum of -4, the minimum becomes -4.
      if (IntegerNumberMinimum > IntegerNumberMaximum) IntegerNumberMinimum = IntegerNumberMaximum;
    }

    /// <summary>
    /// This bound defaults to zero.
    /// </summary>
    public static readonly PropertyInfo<int> IntegerNumberMaximumProperty
      = RegisterProperty<int>(p => p.IntegerNumberMaximum);
    /// <summary>
    /// Any int value, int.MaxValue included, is accepted with no overflow, because nothing is added
    /// to it.
    /// </summary>
    public int IntegerNumberMaximum
    {
      get { return GetProperty<int>(IntegerNumberMaximumProperty); }
      set { SetProperty<int>(IntegerNumberMaximumProperty, value); }
    }
    /// <summary> Method to correct IntegerNumberMaximum if it is less than IntegerNumberMinimum. </summary>
    private void SanitiseIntegerNumberMaximum()
    {
      // Example: with a minimum of 40 and a maximum of 39, the maximum becomes 40.
      if (IntegerNumberMaximum < IntegerNumberMinimum) IntegerNumberMaximum = IntegerNumberMinimum;
    }

    /// <summary>
    /// This switch pairs with the DecimalNumber range. Despite the name, the bounds are doubles,
    /// not decimals.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDecimalNumberProperty
      = RegisterProperty<bool>(p => p.SearchDecimalNumber);
    public bool SearchDecimalNumber
    {
      get { return GetProperty<bool>(SearchDecimalNumberProperty); }
      set { SetProperty<bool>(SearchDecimalNumberProperty, value); }
    }

    /// <summary>
    /// This bound defaults to 0.0, and values are stored with double precision.
    /// </summary>
    public static readonly PropertyInfo<double> DecimalNumberMinimumProperty
      = RegisterProperty<double>(p => p.DecimalNumberMinimum);
    /// <summary>
    /// Doubles are compared exactly, with no tolerance. A minimum computed as 0.1 + 0.2 is slightly
    /// greater than a maximum typed as 0.3, so the two count as crossed.
    /// </summary>
    public double DecimalNumberMinimum
    {
      get { return GetProperty<double>(DecimalNumberMinimumProperty); }
      set { SetProperty<double>(DecimalNumberMinimumProperty, value); }
    }
    /// <summary> Method to correct DecimalNumberMinimum if it is greater than DecimalNumberMaximum. </summary>
    private void SanitiseDecimalNumberMinimum()
    {
      // The comparison is on doubles. If either bound is NaN, both comparisons are false, so no
      // correction takes place.
      if (DecimalNumberMinimum > DecimalNumberMaximum) DecimalNumberMinimum = DecimalNumberMaximum;
    }

    /// <summary>
    /// This bound defaults to 0.0.
    /// </summary>
    public static readonly PropertyInfo<double> DecimalNumberMaximumProperty
      = RegisterProperty<double>(p => p.DecimalNumberMaximum);
    /// <summary>
    /// PositiveInfinity is accepted and compares above every finite minimum, so it acts as an open
    /// upper end.
    /// </summary>
    public double DecimalNumberMaximum
    {
      get { return GetProperty<double>(DecimalNumberMaximumProperty); }
      set { SetProperty<double>(DecimalNumberMaximumProperty, value); }
    }
    /// <summary> Method to correct DecimalNumberMaximum if it is less than DecimalNumberMinimum. </summary>
    private void SanitiseDecimalNumberMaximum()
    {
      // Example: with a minimum of 2.5 and a maximum of 1.5, the maximum becomes 2.5. As with the
      // minimum, a NaN on either side makes the comparison false and nothing changes.
      if (DecimalNumberMaximum < DecimalNumberMinimum) DecimalNumberMaximum = DecimalNumberMinimum;
    }

    /// <summary>
    /// This switch pairs with the Cost range, the first of several money ranges held as doubles.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCostProperty
      = RegisterProperty<bool>(p => p.SearchCost);
    public bool SearchCost
    {
      get { return GetProperty<bool>(SearchCostProperty); }
      set { SetProperty<bool>(SearchCostProperty, value); }
    }

    /// <summary>
    /// Money and decimal bounds default to 0.0, because no create-time default is given for them.
    /// </summary>
    public static readonly PropertyInfo<double> CostMinimumProperty
      = RegisterProperty<double>(p => p.CostMinimum);
    /// <summary>
    /// Cost bounds are doubles, so an amount such as 19.99 is stored as the nearest binary value,
    /// not an exact decimal.
    /// </summary>
    public double CostMinimum
    {
      get { return GetProperty<double>(CostMinimumProperty); }
      set { SetProperty<double>(CostMinimumProperty, value); }
    }
    /// <summary> Method to correct CostMinimum if it is greater than CostMaximum. </summary>
    private void SanitiseCostMinimum()
    {
      // The comparison is on doubles, so a NaN bound is never corrected here.
      if (CostMinimum > CostMaximum) CostMinimum = CostMaximum;
    }

    /// <summary>
    /// This bound defaults to 0.0, so an untouched Cost range is 0.0 to 0.0.
    /// </summary>
    public static readonly PropertyInfo<double> CostMaximumProperty
      = RegisterProperty<double>(p => p.CostMaximum);
    /// <summary>
    /// The maximum is used as stored. Money ranges have no Param getter.
    /// </summary>
    public double CostMaximum
    {
      get { return GetProperty<double>(CostMaximumProperty); }
      set { SetProperty<double>(CostMaximumProperty, value); }
    }
    /// <summary> Method to correct CostMaximum if it is less than CostMinimum. </summary>
    private void SanitiseCostMaximum()
    {
      // Example: with a minimum of 250.00 and a maximum of 99.95, the maximum becomes 250.00.
      if (CostMaximum < CostMinimum) CostMaximum = CostMinimum;
    }

    /// <summary>
    /// This switch pairs with the Price range.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchPriceProperty
      = RegisterProperty<bool>(p => p.SearchPrice);
    public bool SearchPrice
    {
      get { return GetProperty<bool>(SearchPriceProperty); }
      set { SetProperty<bool>(SearchPriceProperty, value); }
    }

    /// <summary>
    /// This bound defaults to 0.0.
    /// </summary>
    public static readonly PropertyInfo<double> PriceMinimumProperty
      = RegisterProperty<double>(p => p.PriceMinimum);
    /// <summary>
    /// Negative prices are stored as given, because this class sets no sign check.
    /// </summary>
    public double PriceMinimum
    {
      get { return GetProperty<double>(PriceMinimumProperty); }
      set { SetProperty<double>(PriceMinimumProperty, value); }
    }
    /// <summary> Method to correct PriceMinimum if it is greater than PriceMaximum. </summary>
    private void SanitisePriceMinimum()
    {
      // Example: with a minimum of 10.5 and a maximum of 7.25, the minimum becomes 7.25.
      if (PriceMinimum > PriceMaximum) PriceMinimum = PriceMaximum;
    }

    /// <summary>
    /// This bound defaults to 0.0.
    /// </summary>
    public static readonly PropertyInfo<double> PriceMaximumProperty
      = RegisterProperty<double>(p => p.PriceMaximum);
    /// <summary>
    /// The maximum is a plain double bound with no derived value.
    /// </summary>
    public double PriceMaximum
    {
      get { return GetProperty<double>(PriceMaximumProperty); }
      set { SetProperty<double>(PriceMaximumProperty, value); }
    }
    /// <summary> Method to correct PriceMaximum if it is less than PriceMinimum. </summary>
    private void SanitisePriceMaximum()
    {
      // Example: with a minimum of 12.0 and a maximum of 11.99, the maximum becomes 12.0.
      if (PriceMaximum < PriceMinimum) PriceMaximum = PriceMinimum;
    }

    /// <summary>
    /// This switch pairs with the Amount range. That range is separate from AmountPaid below.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchAmountProperty
      = RegisterProperty<bool>(p => p.SearchAmount);
    public bool SearchAmount
    {
      get { return GetProperty<bool>(SearchAmountProperty); }
      set { SetProperty<bool>(SearchAmountProperty, value); }
    }

    /// <summary>
    /// This bound defaults to 0.0 and is compared exactly as a double.
    /// </summary>
    public static readonly PropertyInfo<double> AmountMinimumProperty
      = RegisterProperty<double>(p => p.AmountMinimum);
    public double AmountMinimum
    {
      get { return GetProperty<double>(AmountMinimumProperty); }
      set { SetProperty<double>(AmountMinimumProperty, value); }
    }
    /// <summary> Method to correct AmountMinimum if it is greater than AmountMaximum. </summary>
    private void SanitiseAmountMinimum()
    {
      // Example: with a minimum of 500.0 and a maximum of 300.0, the minimum becomes 300.0.
      if (AmountMinimum > AmountMaximum) AmountMinimum = AmountMaximum;
    }

    /// <summary>
    /// This bound defaults to 0.0.
    /// </summary>
    public static readonly PropertyInfo<double> AmountMaximumProperty
      = RegisterProperty<double>(p => p.AmountMaximum);
    public double AmountMaximum
    {
      get { return GetProperty<double>(AmountMaximumProperty); }
      set { SetProperty<double>(AmountMaximumProperty, value); }
    }
    /// <summary> Method to correct AmountMaximum if it is less than AmountMinimum. </summary>
    private void SanitiseAmountMaximum()
    {
      // Example: with a minimum of 75.5 and a maximum of 60.0, the maximum becomes 75.5.
      if (AmountMaximum < AmountMinimum) AmountMaximum = AmountMinimum;
    }

    /// <summary>
    /// This switch pairs with the AmountPaid range.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchAmountPaidProperty
      = RegisterProperty<bool>(p => p.SearchAmountPaid);
    public bool SearchAmountPaid
    {
      get { return GetProperty<bool>(SearchAmountPaidProperty); }
      set { SetProperty<bool>(SearchAmountPaidProperty, value); }
    }

    /// <summary>
    /// This bound defaults to 0.0.
    /// </summary>
    public static readonly PropertyInfo<double> AmountPaidMinimumProperty
      = RegisterProperty<double>(p => p.AmountPaidMinimum);
    public double AmountPaidMinimum
    {
      get { return GetProperty<double>(AmountPaidMinimumProperty); }
      set { SetProperty<double>(AmountPaidMinimumProperty, value); }
    }
    /// <summary> Method to correct AmountPaidMinimum if it is greater than AmountPaidMaximum. </summary>
    private void SanitiseAmountPaidMinimum()
    {
      // Example: with a minimum of 1.0 and a maximum of 0.0, the minimum becomes 0.0.
      if (AmountPaidMinimum > AmountPaidMaximum) AmountPaidMinimum = AmountPaidMaximum;
    }

    /// <summary>
    /// This bound defaults to 0.0, so an untouched range matches only a paid amount of exactly 0.0.
    /// </summary>
    public static readonly PropertyInfo<double> AmountPaidMaximumProperty
      = RegisterProperty<double>(p => p.AmountPaidMaximum);
    public double AmountPaidMaximum
    {
      get { return GetProperty<double>(AmountPaidMaximumProperty); }
      set { SetProperty<double>(AmountPaidMaximumProperty, value); }
    }
    /// <summary> Method to correct AmountPaidMaximum if it is less than AmountPaidMinimum. </summary>
    private void SanitiseAmountPaidMaximum()
    {
      // Example: with a minimum of 40.0 and a maximum of 20.0, the maximum becomes 40.0.
      if (AmountPaidMaximum < AmountPaidMinimum) AmountPaidMaximum = AmountPaidMinimum;
    }

    /// <summary>
    /// This switch pairs with the Subtotal range.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchSubtotalProperty
      = RegisterProperty<bool>(p => p.SearchSubtotal);
    public bool SearchSubtotal
    {
      get { return GetProperty<bool>(SearchSubtotalProperty); }
      set { SetProperty<bool>(SearchSubtotalProperty, value); }
    }

    /// <summary>
    /// This bound defaults to 0.0.
    /// </summary>
    public static readonly PropertyInfo<double> SubtotalMinimumProperty
      = RegisterProperty<double>(p => p.SubtotalMinimum);
    public double SubtotalMinimum
    {
      get { return GetProperty<double>(SubtotalMinimumProperty); }
      set { SetProperty<double>(SubtotalMinimumProperty, value); }
    }
    /// <summary> Method to correct SubtotalMinimum if it is greater than SubtotalMaximum. </summary>
    private void SanitiseSubtotalMinimum()
    {
      // Example: with a minimum of 900.0 and a maximum of 850.0, the minimum becomes 850.0.
      if (SubtotalMinimum > SubtotalMaximum) SubtotalMinimum = SubtotalMaximum;
    }

    /// <summary>
    /// This bound defaults to 0.0.
    /// </summary>
    public static readonly PropertyInfo<double> SubtotalMaximumProperty
      = RegisterProperty<double>(p => p.SubtotalMaximum);
    public double SubtotalMaximum
    {
      get { return GetProperty<double>(SubtotalMaximumProperty); }
      set { SetProperty<double>(SubtotalMaximumProperty, value); }
    }
    /// <summary> Method to correct SubtotalMaximum if it is less than SubtotalMinimum. </summary>
    private void SanitiseSubtotalMaximum()
    {
      // Example: with a minimum of 15.0 and a maximum of 14.5, the maximum becomes 15.0.
      if (SubtotalMaximum < SubtotalMinimum) SubtotalMaximum = SubtotalMinimum;
    }

    /// <summary>
    /// This switch pairs with the Tax range.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchTaxProperty
      = RegisterProperty<bool>(p => p.SearchTax);
    public bool SearchTax
    {
      get { return GetProperty<bool>(SearchTaxProperty); }
      set { SetProperty<bool>(SearchTaxProperty, value); }
    }

    /// <summary>
    /// This bound defaults to 0.0.
    /// </summary>
    public static readonly PropertyInfo<double> TaxMinimumProperty
      = RegisterProperty<double>(p => p.TaxMinimum);
    public double TaxMinimum
    {
      get { return GetProperty<double>(TaxMinimumProperty); }
      set { SetProperty<double>(TaxMinimumProperty, value); }
    }
    /// <summary> Method to correct TaxMinimum if it is greater than TaxMaximum. </summary>
    private void SanitiseTaxMinimum()
    {
      // Example: with a minimum of 3.3 and a maximum of 2.2, the minimum becomes 2.2.
      if (TaxMinimum > TaxMaximum) TaxMinimum = TaxMaximum;
    }

    /// <summary>
    /// This bound defaults to 0.0.
    /// </summary>
    public static readonly PropertyInfo<double> TaxMaximumProperty
      = RegisterProperty<double>(p => p.TaxMaximum);
    public double TaxMaximum
    {
      get { return GetProperty<double>(TaxMaximumProperty); }
      set { SetProperty<double>(TaxMaximumProperty, value); }
    }
    /// <summary> Method to correct TaxMaximum if it is less than TaxMinimum. </summary>
    private void SanitiseTaxMaximum()
    {
      // Example: with a minimum of 8.8 and a maximum of 0.0, the maximum becomes 8.8.
      if (TaxMaximum < TaxMinimum) TaxMaximum = TaxMinimum;
    }

    /// <summary>
    /// This switch pairs with the Total range, the last of the money ranges.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchTotalProperty
      = RegisterProperty<bool>(p => p.SearchTotal);
    public bool SearchTotal
    {
      get { return GetProperty<bool>(SearchTotalProperty); }
      set { SetProperty<bool>(SearchTotalProperty, value); }
    }

    /// <summary>
    /// This bound defaults to 0.0. This class does not relate Total to Subtotal or Tax.
    /// </summary>
    public static readonly PropertyInfo<double> TotalMinimumProperty
      = RegisterProperty<double>(p => p.TotalMinimum);
    public double TotalMinimum
    {
      get { return GetProperty<double>(TotalMinimumProperty); }
      set { SetProperty<double>(TotalMinimumProperty, value); }
    }
    /// <summary> Method to correct TotalMinimum if it is greater than TotalMaximum. </summary>
    private void SanitiseTotalMinimum()
    {
      // Example: with a minimum of 1200.0 and a maximum of 1000.0, the minimum becomes 1000.0.
      if (TotalMinimum > TotalMaximum) TotalMinimum = TotalMaximum;
    }

    /// <summary>
    /// This bound defaults to 0.0.
    /// </summary>
    public static readonly PropertyInfo<double> TotalMaximumProperty
      = RegisterProperty<double>(p => p.TotalMaximum);
    public double TotalMaximum
    {
      get { return GetProperty<double>(TotalMaximumProperty); }
      set { SetProperty<double>(TotalMaximumProperty, value); }
    }
    /// <summary> Method to correct TotalMaximum if it is less than TotalMinimum. </summary>
    private void SanitiseTotalMaximum()
    {
      // Example: with a minimum of 64.0 and a maximum of 32.0, the maximum becomes 64.0.
      if (TotalMaximum < TotalMinimum) TotalMaximum = TotalMinimum;
    }

    /// <summary>
    /// This switch pairs with the IsAssigned value below. Together they form a three-way choice:
    /// off, on matching true, or on matching false.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchIsAssignedProperty
      = RegisterProperty<bool>(p => p.SearchIsAssigned);
    public bool SearchIsAssigned
    {
      get { return GetProperty<bool>(SearchIsAssignedProperty); }
      set { SetProperty<bool>(SearchIsAssignedProperty, value); }
    }

    /// <summary>
    /// This is the value to match and is used together with SearchIsAssigned. With both left false,
    /// the value to match is false.
    /// </summary>
    public static readonly PropertyInfo<bool> IsAssignedProperty
      = RegisterProperty<bool>(p => p.IsAssigned);
    /// <summary>
    /// Setting IsAssigned does not turn SearchIsAssigned on. A caller that wants this criterion
    /// sets both.
    /// </summary>
    public bool IsAssigned
    {
      get { return GetProperty<bool>(IsAssignedProperty); }
      set { SetProperty<bool>(IsAssignedProperty, value); }
    }

    /// <summary>
    /// This switch pairs with IsFlagged and works like the IsAssigned pair.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchIsFlaggedProperty
      = RegisterProperty<bool>(p => p.SearchIsFlagged);
    public bool SearchIsFlagged
    {
      get { return GetProperty<bool>(SearchIsFlaggedProperty); }
      set { SetProperty<bool>(SearchIsFlaggedProperty, value); }
    }

    /// <summary>
    /// IsFlagged is the value to match when SearchIsFlagged is on. Both default to false.
    /// </summary>
    public static readonly PropertyInfo<bool> IsFlaggedProperty
      = RegisterProperty<bool>(p => p.IsFlagged);
    /// <summary>
    /// Example: SearchIsFlagged true with IsFlagged false selects the criterion "not flagged". With
    /// SearchIsFlagged false, the value of IsFlagged plays no part in the criterion.
    /// </summary>
    public bool IsFlagged
    {
      get { return GetProperty<bool>(IsFlaggedProperty); }
      set { SetProperty<bool>(IsFlaggedProperty, value); }
    }

    /// <summary>
    /// This switch pairs with the IsReleased boolean. It is separate from SearchDateReleased and
    /// SearchYearReleased, which work on other fields.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchIsReleasedProperty
      = RegisterProperty<bool>(p => p.SearchIsReleased);
    public bool SearchIsReleased
    {
      get { return GetProperty<bool>(SearchIsReleasedProperty); }
      set { SetProperty<bool>(SearchIsReleasedProperty, value); }
    }

    /// <summary>
    /// IsReleased is the boolean to match and defaults to false.
    /// </summary>
    public static readonly PropertyInfo<bool> IsReleasedProperty
      = RegisterProperty<bool>(p => p.IsReleased);
    /// <summary>
    /// No code here keeps IsReleased in line with the DateReleased range. Each is set on its own.
    /// </summary>
    public bool IsReleased
    {
      get { return GetProperty<bool>(IsReleasedProperty); }
      set { SetProperty<bool>(IsReleasedProperty, value); }
    }

    /// <summary>
    /// This switch pairs with the DateAccepted range, one of the ranges that OnPropertyChanged
    /// keeps in order.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDateAcceptedProperty
      = RegisterProperty<bool>(p => p.SearchDateAccepted);
    public bool SearchDateAccepted
    {
      get { return GetProperty<bool>(SearchDateAcceptedProperty); }
      set { SetProperty<bool>(SearchDateAcceptedProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. A change to it makes
    /// OnPropertyChanged call SanitiseDateAcceptedMaximum.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DateAcceptedMinimumProperty
      = RegisterProperty<DateTime>(p => p.DateAcceptedMinimum);
    /// <summary>
    /// Example: with a range from 1 to 28 February, setting the minimum to 3 March moves the
    /// maximum to 3 March as well.
    /// </summary>
    public DateTime DateAcceptedMinimum
    {
      get { return GetProperty<DateTime>(DateAcceptedMinimumProperty); }
      // The setter itself does not compare bounds. The correction happens afterwards, in
      // OnPropertyChanged.
      set { SetProperty<DateTime>(DateAcceptedMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime DateAcceptedMinimumParam { get { return DateAcceptedMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct DateAcceptedMinimum if it is greater than DateAcceptedMaximum. </summary>
    private void SanitiseDateAcceptedMinimum()
    {
      if (DateAcceptedMinimum > DateAcceptedMaximum) DateAcceptedMinimum = DateAcceptedMaximum;
    }

    /// <summary>
    /// A change to this bound makes OnPropertyChanged call SanitiseDateAcceptedMinimum, which
    /// lowers the minimum if needed.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DateAcceptedMaximumProperty
      = RegisterProperty<DateTime>(p => p.DateAcceptedMaximum);
    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight. DateAcceptedMaximumParam extends it
    /// to the end of that day.
    /// </summary>
    public DateTime DateAcceptedMaximum
    {
      get { return GetProperty<DateTime>(DateAcceptedMaximumProperty); }
      set { SetProperty<DateTime>(DateAcceptedMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime DateAcceptedMaximumParam
    { 
      // This applies the same end-of-day shift and UTC conversion as DateArchivedMaximumParam.
      get
      {
        // This copies the stored maximum into a local variable, so the property is untouched.
        DateTime d = DateAcceptedMaximum;
        // Example: a maximum of 3 March 00:00 becomes 4 March 00:00 at this step.
        d = d.AddDays(1);
        // The same example becomes 3 March 23:59:59 at this step.
        d = d.AddSeconds(-1);
        // In a zone at UTC+2, the example returns 3 March 21:59:59 UTC.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// OnPropertyChanged calls this after DateAcceptedMinimum changes. Raising the maximum
    /// re-enters OnPropertyChanged, and the minimum check that follows finds the bounds equal.
    /// </summary>
    private void SanitiseDateAcceptedMaximum()
    {
      // Example: with a minimum of 3 March and a maximum of 28 February, the maximum becomes 3
      // March.
      if (DateAcceptedMaximum < DateAcceptedMinimum) DateAcceptedMaximum = DateAcceptedMinimum;
    }

    /// <summary>
    /// This switch pairs with the DateCopyrighted range, which OnPropertyChanged keeps in order.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDateCopyrightedProperty
      = RegisterProperty<bool>(p => p.SearchDateCopyrighted);
    public bool SearchDateCopyrighted
    {
      get { return GetProperty<bool>(SearchDateCopyrightedProperty); }
      set { SetProperty<bool>(SearchDateCopyrightedProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. A change to it makes
    /// OnPropertyChanged call SanitiseDateCopyrightedMaximum.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DateCopyrightedMinimumProperty
      = RegisterProperty<DateTime>(p => p.DateCopyrightedMinimum);
    /// <summary>
    /// DateCopyrightedMinimumParam returns this bound in UTC. Example: 1 April 00:00 Local at UTC+3
    /// becomes 31 March 21:00 UTC.
    /// </summary>
    public DateTime DateCopyrightedMinimum
    {
      get { return GetProperty<DateTime>(DateCopyrightedMinimumProperty); }
      set { SetProperty<DateTime>(DateCopyrightedMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime DateCopyrightedMinimumParam { get { return DateCopyrightedMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct DateCopyrightedMinimum if it is greater than DateCopyrightedMaximum. </summary>
    private void SanitiseDateCopyrightedMinimum()
    {
      if (DateCopyrightedMinimum > DateCopyrightedMaximum) DateCopyrightedMinimum = DateCopyrightedMaximum;
    }

    /// <summary>
    /// A change to this bound makes OnPropertyChanged call SanitiseDateCopyrightedMinimum.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DateCopyrightedMaximumProperty
      = RegisterProperty<DateTime>(p => p.DateCopyrightedMaximum);
    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight. The Param getter moves it to the
    /// last second of the day.
    /// </summary>
    public DateTime DateCopyrightedMaximum
    {
      get { return GetProperty<DateTime>(DateCopyrightedMaximumProperty); }
      set { SetProperty<DateTime>(DateCopyrightedMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime DateCopyrightedMaximumParam
    {
      // This applies the same end-of-day shift and UTC conversion as the other maxima.
      get
      {
        // This copies the stored maximum into a local variable.
        DateTime d = DateCopyrightedMaximum;
        // Example: a maximum of 1 April 00:00 becomes 2 April 00:00 at this step.
        d = d.AddDays(1);
        // The same example becomes 1 April 23:59:59 at this step.
        d = d.AddSeconds(-1);
        // In a zone at UTC+3, the example returns 1 April 20:59:59 UTC.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// OnPropertyChanged calls this after DateCopyrightedMinimum changes. The chain stops after one
    /// extra call, once the bounds are equal.
    /// </summary>
    private void SanitiseDateCopyrightedMaximum()
    {
      // Example: with a minimum of 9 April and a maximum of 1 April, the maximum becomes 9 April.
      if (DateCopyrightedMaximum < DateCopyrightedMinimum) DateCopyrightedMaximum = DateCopyrightedMinimum;
    }

    /// <summary>
    /// This switch pairs with the DateReleased range, which OnPropertyChanged keeps in order.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDateReleasedProperty
      = RegisterProperty<bool>(p => p.SearchDateReleased);
    public bool SearchDateReleased
    {
      get { return GetProperty<bool>(SearchDateReleasedProperty); }
      set { SetProperty<bool>(SearchDateReleasedProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. A change to it makes
    /// OnPropertyChanged call SanitiseDateReleasedMaximum.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DateReleasedMinimumProperty
      = RegisterProperty<DateTime>(p => p.DateReleasedMinimum);
    /// <summary>
    /// DateReleasedMinimumParam returns this bound in UTC without moving the time of day.
    /// </summary>
    public DateTime DateReleasedMinimum
    {
      get { return GetProperty<DateTime>(DateReleasedMinimumProperty); }
      set { SetProperty<DateTime>(DateReleasedMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime DateReleasedMinimumParam { get { return DateReleasedMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct DateReleasedMinimum if it is greater than DateReleasedMaximum. </summary>
    private void SanitiseDateReleasedMinimum()
    {
      if (DateReleasedMinimum > DateReleasedMaximum) DateReleasedMinimum = DateReleasedMaximum;
    }

    /// <summary>
    /// A change to this bound makes OnPropertyChanged call SanitiseDateReleasedMinimum.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DateReleasedMaximumProperty
      = RegisterProperty<DateTime>(p => p.DateReleasedMaximum);
    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight. The Param getter adds the end-of-day
    /// shift.
    /// </summary>
    public DateTime DateReleasedMaximum
    {
      get { return GetProperty<DateTime>(DateReleasedMaximumProperty); }
      set { SetProperty<DateTime>(DateReleasedMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime DateReleasedMaximumParam
    {
      // This applies the same end-of-day shift and UTC conversion as the other maxima.
      get
      {
        // This copies the stored maximum into a local variable.
        DateTime d = DateReleasedMaximum;
        // Example: a maximum of 29 February 00:00 in a leap year becomes 1 March 00:00 at this
        // step.
        d = d.AddDays(1);
        // The same example becomes 29 February 23:59:59 at this step.
        d = d.AddSeconds(-1);
        // In a zone at UTC-1, the example returns 1 March 00:59:59 UTC.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// OnPropertyChanged calls this after DateReleasedMinimum changes.
    /// </summary>
    private void SanitiseDateReleasedMaximum()
    {
      // Example: with a minimum of 20 May and a maximum of 10 May, the maximum becomes 20 May.
      if (DateReleasedMaximum < DateReleasedMinimum) DateReleasedMaximum = DateReleasedMinimum;
    }

    /// <summary>
    /// This switch pairs with the DateSubmitted range, which OnPropertyChanged keeps in order.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDateSubmittedProperty
      = RegisterProperty<bool>(p => p.SearchDateSubmitted);
    public bool SearchDateSubmitted
    {
      get { return GetProperty<bool>(SearchDateSubmittedProperty); }
      set { SetProperty<bool>(SearchDateSubmittedProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. A change to it makes
    /// OnPropertyChanged call SanitiseDateSubmittedMaximum.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DateSubmittedMinimumProperty
      = RegisterProperty<DateTime>(p => p.DateSubmittedMinimum);
    /// <summary>
    /// DateSubmittedMinimumParam returns this bound converted to UTC.
    /// </summary>
    public DateTime DateSubmittedMinimum
    {
      get { return GetProperty<DateTime>(DateSubmittedMinimumProperty); }
      set { SetProperty<DateTime>(DateSubmittedMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime DateSubmittedMinimumParam { get { return DateSubmittedMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct DateSubmittedMinimum if it is greater than DateSubmittedMaximum. </summary>
    private void SanitiseDateSubmittedMinimum()
    {
      if (DateSubmittedMinimum > DateSubmittedMaximum) DateSubmittedMinimum = DateSubmittedMaximum;
    }

    /// <summary>
    /// A change to this bound makes OnPropertyChanged call SanitiseDateSubmittedMinimum.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DateSubmittedMaximumProperty
      = RegisterProperty<DateTime>(p => p.DateSubmittedMaximum);
    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight. The Param getter adds the end-of-day
    /// shift.
    /// </summary>
    public DateTime DateSubmittedMaximum
    {
      get { return GetProperty<DateTime>(DateSubmittedMaximumProperty); }
      set { SetProperty<DateTime>(DateSubmittedMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime DateSubmittedMaximumParam
    {
      // This applies the same end-of-day shift and UTC conversion as the other maxima.
      get
      {
        // This copies the stored maximum into a local variable.
        DateTime d = DateSubmittedMaximum;
        // Example: a maximum of 14 October 00:00 becomes 15 October 00:00 at this step.
        d = d.AddDays(1);
        // The same example becomes 14 October 23:59:59 at this step.
        d = d.AddSeconds(-1);
        // In a zone at UTC+4, the example returns 14 October 19:59:59 UTC.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// OnPropertyChanged calls this after DateSubmittedMinimum changes.
    /// </summary>
    private void SanitiseDateSubmittedMaximum()
    {
      // Example: with a minimum of 18 October and a maximum of 14 October, the maximum becomes 18
      // October.
      if (DateSubmittedMaximum < DateSubmittedMinimum) DateSubmittedMaximum = DateSubmittedMinimum;
    }

    /// <summary>
    /// This switch pairs with the DateTaken range, which OnPropertyChanged keeps in order.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDateTakenProperty
      = RegisterProperty<bool>(p => p.SearchDateTaken);
    public bool SearchDateTaken
    {
      get { return GetProperty<bool>(SearchDateTakenProperty); }
      set { SetProperty<bool>(SearchDateTakenProperty, value); }
    }

    /// <summary>
    /// DataPortal_Create sets this bound to one month before today. A change to it makes
    /// OnPropertyChanged call SanitiseDateTakenMaximum.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DateTakenMinimumProperty
      = RegisterProperty<DateTime>(p => p.DateTakenMinimum);
    /// <summary>
    /// DateTakenMinimumParam returns this bound converted to UTC.
    /// </summary>
    public DateTime DateTakenMinimum
    {
      get { return GetProperty<DateTime>(DateTakenMinimumProperty); }
      set { SetProperty<DateTime>(DateTakenMinimumProperty, value); }
    }
    /// <summary> This gets the zero timezone equivalent of the DateTime. </summary>
    public DateTime DateTakenMinimumParam { get { return DateTakenMinimum.ToUniversalTime(); } }
    /// <summary> Method to correct DateTakenMinimum if it is greater than DateTakenMaximum. </summary>
    private void SanitiseDateTakenMinimum()
    {
      if (DateTakenMinimum > DateTakenMaximum) DateTakenMinimum = DateTakenMaximum;
    }

    /// <summary>
    /// A change to this bound makes OnPropertyChanged call SanitiseDateTakenMinimum.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DateTakenMaximumProperty
      = RegisterProperty<DateTime>(p => p.DateTakenMaximum);
    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight. The Param getter adds the end-of-day
    /// shift.
    /// </summary>
    public DateTime DateTakenMaximum
    {
      get { return GetProperty<DateTime>(DateTakenMaximumProperty); }
      set { SetProperty<DateTime>(DateTakenMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the zero timezone equivalent of the DateTime, adding 23 hours and 59 minutes,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime DateTakenMaximumParam
    {
      // This applies the same end-of-day shift and UTC conversion as the other maxima.
      get
      {
        // This copies the stored maximum into a local variable.
        DateTime d = DateTakenMaximum;
        // Example: a maximum of 6 June 00:00 becomes 7 June 00:00 at this step.
        d = d.AddDays(1);
        // The same example becomes 6 June 23:59:59 at this step.
        d = d.AddSeconds(-1);
        // In a zone at UTC-7, the example returns 7 June 06:59:59 UTC.
        return d.ToUniversalTime();
      }
    }
    /// <summary>
    /// OnPropertyChanged calls this after DateTakenMinimum changes.
    /// </summary>
    private void SanitiseDateTakenMaximum()
    {
      // Example: with a minimum of 8 June and a maximum of 6 June, the maximum becomes 8 June.
      if (DateTakenMaximum < DateTakenMinimum) DateTakenMaximum = DateTakenMinimum;
    }

    /// <summary>
    /// This switch pairs with the LastChanged range. It is separate from the Modified text field
    /// further down.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchLastChangedProperty
      = RegisterProperty<bool>(p => p.SearchLastChanged);
    public bool SearchLastChanged
    {
      get { return GetProperty<bool>(SearchLastChangedProperty); }
      set { SetProperty<bool>(SearchLastChangedProperty, value); }
    }

    /// <summary>
    /// LastChanged has no minimum *Param property. Callers use LastChangedMinimum directly, without
    /// converting it to UTC.
    /// </summary>
    public static readonly PropertyInfo<DateTime> LastChangedMinimumProperty
      = RegisterProperty<DateTime>(p => p.LastChangedMinimum, StringsCtb.DateFiledOrEditedMinimum);
    /// <summary>
    /// The display name comes from StringsCtb.DateFiledOrEditedMinimum. DataPortal_Create sets this
    /// bound to one month before today, and a change to it makes OnPropertyChanged call
    /// SanitiseLastChangedMaximum.
    /// </summary>
    public DateTime LastChangedMinimum
    {
      get { return GetProperty<DateTime>(LastChangedMinimumProperty); }
      set { SetProperty<DateTime>(LastChangedMinimumProperty, value); }
    }
    /// <summary> Method to correct LastChangedMinimum if it is greater than LastChangedMaximum. </summary>
    private void SanitiseLastChangedMinimum()
    {
      // This correction keeps the date and time parts exactly as stored. The end-of-day shift is
      // applied only in LastChangedMaximumParam.
      if (LastChangedMinimum > LastChangedMaximum) LastChangedMinimum = LastChangedMaximum;
    }

    /// <summary>
    /// The display name comes from StringsCtb.DateFiledOrEditedMaximum. A change to this bound
    /// makes OnPropertyChanged call SanitiseLastChangedMinimum.
    /// </summary>
    public static readonly PropertyInfo<DateTime> LastChangedMaximumProperty
      = RegisterProperty<DateTime>(p => p.LastChangedMaximum, StringsCtb.DateFiledOrEditedMaximum);
    /// <summary>
    /// DataPortal_Create sets this bound to today at midnight, as a Local value.
    /// LastChangedMaximumParam keeps that kind.
    /// </summary>
    public DateTime LastChangedMaximum
    {
      get { return GetProperty<DateTime>(LastChangedMaximumProperty); }
      set { SetProperty<DateTime>(LastChangedMaximumProperty, value); }
    }
    /// <summary>
    /// This gets the end of the day of the DateTime, adding a day and subtracting 1 second,
    /// so that filters intended to be inclusive continue to function as they should.
    /// </summary>
    public DateTime LastChangedMaximumParam
    {
      // If the stored maximum is on the last day DateTime can represent, AddDays(1) throws
      // ArgumentOutOfRangeException, as in the other maximum getters.
      get
      {
        // This bound is moved to the end of the day like the other maxima, but it is returned in
        // the value's own kind, with no conversion to UTC. Example: a maximum of midnight starting
        // a day is returned as 23:59:59 on that day, as it stands.
        var d = LastChangedMaximum;
        // Example: a maximum of 12 January 00:00 becomes 13 January 00:00 at this step.
        d = d.AddDays(1);
        // The same example is returned as 12 January 23:59:59 with its original DateTimeKind,
        // whatever the machine's time zone.
        return d.AddSeconds(-1);
      }
    }
    /// <summary> Method to correct LastChangedMaximum if it is less than LastChangedMinimum. </summary>
    private void SanitiseLastChangedMaximum()
    {
      // After this assignment the two bounds are equal, so the follow-up call made through
      // OnPropertyChanged leaves the minimum as it is.
      if (LastChangedMaximum < LastChangedMinimum) LastChangedMaximum = LastChangedMinimum;
    }

    /// <summary>
    /// The base call comes first, so the notification for the edited property is raised before any
    /// corrective change to its partner bound.
    /// </summary>
    protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
    {
      // Each Sanitise call below can assign the partner bound, which re-enters this method for
      // that partner. The base notification for the partner then runs before its own check, so
      // listeners see the edited bound first and the corrected partner second.
      base.OnPropertyChanged(propertyInfo);
      // SearchProperties has no stored value and is worked out from IncludeAllDocuments. A change
      // to IncludeAllDocuments is therefore raised again under SearchPropertiesProperty, so that
      // bound views refresh the derived flag. Only one branch runs for each change.
      if (propertyInfo == IncludeAllDocumentsProperty) OnPropertyChanged(SearchPropertiesProperty);
      else if (propertyInfo == DateArchivedMinimumProperty) SanitiseDateArchivedMaximum();
      else if (propertyInfo == DateArchivedMaximumProperty) SanitiseDateArchivedMinimum();
      else if (propertyInfo == DateAcceptedMinimumProperty) SanitiseDateAcceptedMaximum();
      else if (propertyInfo == DateAcceptedMaximumProperty) SanitiseDateAcceptedMinimum();
      else if (propertyInfo == DateCopyrightedMinimumProperty) SanitiseDateCopyrightedMaximum();
      else if (propertyInfo == DateCopyrightedMaximumProperty) SanitiseDateCopyrightedMinimum();
      else if (propertyInfo == DateReleasedMinimumProperty) SanitiseDateReleasedMaximum();
      else if (propertyInfo == DateReleasedMaximumProperty) SanitiseDateReleasedMinimum();
      else if (propertyInfo == DateSubmittedMinimumProperty) SanitiseDateSubmittedMaximum();
      else if (propertyInfo == DateSubmittedMaximumProperty) SanitiseDateSubmittedMinimum();
      else if (propertyInfo == DateTakenMinimumProperty) SanitiseDateTakenMaximum();
      else if (propertyInfo == DateTakenMaximumProperty) SanitiseDateTakenMinimum();
      else if (propertyInfo == LastChangedMinimumProperty) SanitiseLastChangedMaximum();
      else if (propertyInfo == LastChangedMaximumProperty) SanitiseLastChangedMinimum();
    }

    /// <summary>
    /// This switch pairs with Abstract. It is one of the text pairs that OnPropertyChanged passes
    /// to the base notification only.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchAbstractProperty
      = RegisterProperty<bool>(p => p.SearchAbstract);
    public bool SearchAbstract
    {
      get { return GetProperty<bool>(SearchAbstractProperty); }
      set { SetProperty<bool>(SearchAbstractProperty, value); }
    }

    /// <summary>
    /// Abstract holds the text to match, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> AbstractProperty
      = RegisterProperty<string>(p => p.Abstract);
    public string Abstract
    {
      get { return GetProperty<string>(AbstractProperty); }
      set { SetProperty<string>(AbstractProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Account.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchAccountProperty
      = RegisterProperty<bool>(p => p.SearchAccount);
    public bool SearchAccount
    {
      get { return GetProperty<bool>(SearchAccountProperty); }
      set { SetProperty<bool>(SearchAccountProperty, value); }
    }

    /// <summary>
    /// Account is free text. This class does not look up or check it.
    /// </summary>
    public static readonly PropertyInfo<string> AccountProperty
      = RegisterProperty<string>(p => p.Account);
    public string Account
    {
      get { return GetProperty<string>(AccountProperty); }
      set { SetProperty<string>(AccountProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Album.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchAlbumProperty
      = RegisterProperty<bool>(p => p.SearchAlbum);
    public bool SearchAlbum
    {
      get { return GetProperty<bool>(SearchAlbumProperty); }
      set { SetProperty<bool>(SearchAlbumProperty, value); }
    }

    /// <summary>
    /// Album holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> AlbumProperty
      = RegisterProperty<string>(p => p.Album);
    public string Album
    {
      get { return GetProperty<string>(AlbumProperty); }
      set { SetProperty<string>(AlbumProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Alternative. This is a separate field from AlternativeNumber near the
    /// top of the class.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchAlternativeProperty
      = RegisterProperty<bool>(p => p.SearchAlternative);
    public bool SearchAlternative
    {
      get { return GetProperty<bool>(SearchAlternativeProperty); }
      set { SetProperty<bool>(SearchAlternativeProperty, value); }
    }

    /// <summary>
    /// Alternative is free text and has no link to AlternativeNumber.
    /// </summary>
    public static readonly PropertyInfo<string> AlternativeProperty
      = RegisterProperty<string>(p => p.Alternative);
    public string Alternative
    {
      get { return GetProperty<string>(AlternativeProperty); }
      set { SetProperty<string>(AlternativeProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Artist.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchArtistProperty
      = RegisterProperty<bool>(p => p.SearchArtist);
    public bool SearchArtist
    {
      get { return GetProperty<bool>(SearchArtistProperty); }
      set { SetProperty<bool>(SearchArtistProperty, value); }
    }

    /// <summary>
    /// Artist holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> ArtistProperty
      = RegisterProperty<string>(p => p.Artist);
    public string Artist
    {
      get { return GetProperty<string>(ArtistProperty); }
      set { SetProperty<string>(ArtistProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Author.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchAuthorProperty
      = RegisterProperty<bool>(p => p.SearchAuthor);
    public bool SearchAuthor
    {
      get { return GetProperty<bool>(SearchAuthorProperty); }
      set { SetProperty<bool>(SearchAuthorProperty, value); }
    }

    /// <summary>
    /// Author is free text. It is not linked to CreatedBy or the other person fields.
    /// </summary>
    public static readonly PropertyInfo<string> AuthorProperty
      = RegisterProperty<string>(p => p.Author);
    public string Author
    {
      get { return GetProperty<string>(AuthorProperty); }
      set { SetProperty<string>(AuthorProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Available.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchAvailableProperty
      = RegisterProperty<bool>(p => p.SearchAvailable);
    public bool SearchAvailable
    {
      get { return GetProperty<bool>(SearchAvailableProperty); }
      set { SetProperty<bool>(SearchAvailableProperty, value); }
    }

    /// <summary>
    /// Available is a string, not a bool or a date, so it is kept exactly as typed.
    /// </summary>
    public static readonly PropertyInfo<string> AvailableProperty
      = RegisterProperty<string>(p => p.Available);
    public string Available
    {
      get { return GetProperty<string>(AvailableProperty); }
      set { SetProperty<string>(AvailableProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Cast.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCastProperty
      = RegisterProperty<bool>(p => p.SearchCast);
    public bool SearchCast
    {
      get { return GetProperty<bool>(SearchCastProperty); }
      set { SetProperty<bool>(SearchCastProperty, value); }
    }

    /// <summary>
    /// Cast holds the text to match, stored as one string.
    /// </summary>
    public static readonly PropertyInfo<string> CastProperty
      = RegisterProperty<string>(p => p.Cast);
    public string Cast
    {
      get { return GetProperty<string>(CastProperty); }
      set { SetProperty<string>(CastProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Classification.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchClassificationProperty
      = RegisterProperty<bool>(p => p.SearchClassification);
    public bool SearchClassification
    {
      get { return GetProperty<bool>(SearchClassificationProperty); }
      set { SetProperty<bool>(SearchClassificationProperty, value); }
    }

    /// <summary>
    /// Classification is free text, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> ClassificationProperty
      = RegisterProperty<string>(p => p.Classification);
    public string Classification
    {
      get { return GetProperty<string>(ClassificationProperty); }
      set { SetProperty<string>(ClassificationProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Client.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchClientProperty
      = RegisterProperty<bool>(p => p.SearchClient);
    public bool SearchClient
    {
      get { return GetProperty<bool>(SearchClientProperty); }
      set { SetProperty<bool>(SearchClientProperty, value); }
    }

    /// <summary>
    /// Client holds the text to match, with no lookup in this class.
    /// </summary>
    public static readonly PropertyInfo<string> ClientProperty
      = RegisterProperty<string>(p => p.Client);
    public string Client
    {
      get { return GetProperty<string>(ClientProperty); }
      set { SetProperty<string>(ClientProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Comment. That pair is separate from the Notes and Remark pairs.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCommentProperty
      = RegisterProperty<bool>(p => p.SearchComment);
    public bool SearchComment
    {
      get { return GetProperty<bool>(SearchCommentProperty); }
      set { SetProperty<bool>(SearchCommentProperty, value); }
    }

    /// <summary>
    /// Comment holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> CommentProperty
      = RegisterProperty<string>(p => p.Comment);
    public string Comment
    {
      get { return GetProperty<string>(CommentProperty); }
      set { SetProperty<string>(CommentProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Compilation.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCompilationProperty
      = RegisterProperty<bool>(p => p.SearchCompilation);
    public bool SearchCompilation
    {
      get { return GetProperty<bool>(SearchCompilationProperty); }
      set { SetProperty<bool>(SearchCompilationProperty, value); }
    }

    /// <summary>
    /// Compilation is a string, not a boolean, so any value is kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> CompilationProperty
      = RegisterProperty<string>(p => p.Compilation);
    public string Compilation
    {
      get { return GetProperty<string>(CompilationProperty); }
      set { SetProperty<string>(CompilationProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Composer.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchComposerProperty
      = RegisterProperty<bool>(p => p.SearchComposer);
    public bool SearchComposer
    {
      get { return GetProperty<bool>(SearchComposerProperty); }
      set { SetProperty<bool>(SearchComposerProperty, value); }
    }

    /// <summary>
    /// Composer holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> ComposerProperty
      = RegisterProperty<string>(p => p.Composer);
    public string Composer
    {
      get { return GetProperty<string>(ComposerProperty); }
      set { SetProperty<string>(ComposerProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Contact.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchContactProperty
      = RegisterProperty<bool>(p => p.SearchContact);
    public bool SearchContact
    {
      get { return GetProperty<bool>(SearchContactProperty); }
      set { SetProperty<bool>(SearchContactProperty, value); }
    }

    /// <summary>
    /// Contact is free text. This class does not parse or check it.
    /// </summary>
    public static readonly PropertyInfo<string> ContactProperty
      = RegisterProperty<string>(p => p.Contact);
    public string Contact
    {
      get { return GetProperty<string>(ContactProperty); }
      set { SetProperty<string>(ContactProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Contributor.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchContributorProperty
      = RegisterProperty<bool>(p => p.SearchContributor);
    public bool SearchContributor
    {
      get { return GetProperty<bool>(SearchContributorProperty); }
      set { SetProperty<bool>(SearchContributorProperty, value); }
    }

    /// <summary>
    /// Contributor holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> ContributorProperty
      = RegisterProperty<string>(p => p.Contributor);
    public string Contributor
    {
      get { return GetProperty<string>(ContributorProperty); }
      set { SetProperty<string>(ContributorProperty, value); }
    }

    public static readonly PropertyInfo<bool> SearchCopyrightProperty
      = RegisterProperty<bool>(p => p.SearchCopyright);
    public bool SearchCopyright
    {
      get { return GetProperty<bool>(SearchCopyrightProperty); }
      set { SetProperty<bool>(SearchCopyrightProperty, value); }
    }

    public static readonly PropertyInfo<string> CopyrightProperty
      = RegisterProperty<string>(p => p.Copyright);
    public string Copyright
    {
      get { return GetProperty<string>(CopyrightProperty); }
      set { SetProperty<string>(CopyrightProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Coverage.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchCoverageProperty
      = RegisterProperty<bool>(p => p.SearchCoverage);
    public bool SearchCoverage
    {
      get { return GetProperty<bool>(SearchCoverageProperty); }
      set { SetProperty<bool>(SearchCoverageProperty, value); }
    }

    /// <summary>
    /// Coverage holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> CoverageProperty
      = RegisterProperty<string>(p => p.Coverage);
    public string Coverage
    {
      get { return GetProperty<string>(CoverageProperty); }
      set { SetProperty<string>(CoverageProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Department.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDepartmentProperty
      = RegisterProperty<bool>(p => p.SearchDepartment);
    public bool SearchDepartment
    {
      get { return GetProperty<bool>(SearchDepartmentProperty); }
      set { SetProperty<bool>(SearchDepartmentProperty, value); }
    }

    /// <summary>
    /// Department is free text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> DepartmentProperty
      = RegisterProperty<string>(p => p.Department);
    public string Department
    {
      get { return GetProperty<string>(DepartmentProperty); }
      set { SetProperty<string>(DepartmentProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Description.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDescriptionProperty
      = RegisterProperty<bool>(p => p.SearchDescription);
    public bool SearchDescription
    {
      get { return GetProperty<bool>(SearchDescriptionProperty); }
      set { SetProperty<bool>(SearchDescriptionProperty, value); }
    }

    /// <summary>
    /// Description holds the text to match, stored as one string.
    /// </summary>
    public static readonly PropertyInfo<string> DescriptionProperty
      = RegisterProperty<string>(p => p.Description);
    public string Description
    {
      get { return GetProperty<string>(DescriptionProperty); }
      set { SetProperty<string>(DescriptionProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Discipline.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDisciplineProperty
      = RegisterProperty<bool>(p => p.SearchDiscipline);
    public bool SearchDiscipline
    {
      get { return GetProperty<bool>(SearchDisciplineProperty); }
      set { SetProperty<bool>(SearchDisciplineProperty, value); }
    }

    /// <summary>
    /// Discipline is free text, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> DisciplineProperty
      = RegisterProperty<string>(p => p.Discipline);
    public string Discipline
    {
      get { return GetProperty<string>(DisciplineProperty); }
      set { SetProperty<string>(DisciplineProperty, value); }
    }

    /// <summary>
    /// This switch pairs with DiscNumber.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDiscNumberProperty
      = RegisterProperty<bool>(p => p.SearchDiscNumber);
    public bool SearchDiscNumber
    {
      get { return GetProperty<bool>(SearchDiscNumberProperty); }
      set { SetProperty<bool>(SearchDiscNumberProperty, value); }
    }

    /// <summary>
    /// DiscNumber is a string, unlike the int SheetNumber range, so it is matched as text and has
    /// no Minimum or Maximum.
    /// </summary>
    public static readonly PropertyInfo<string> DiscNumberProperty
      = RegisterProperty<string>(p => p.DiscNumber);
    public string DiscNumber
    {
      get { return GetProperty<string>(DiscNumberProperty); }
      set { SetProperty<string>(DiscNumberProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Division.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchDivisionProperty
      = RegisterProperty<bool>(p => p.SearchDivision);
    public bool SearchDivision
    {
      get { return GetProperty<bool>(SearchDivisionProperty); }
      set { SetProperty<bool>(SearchDivisionProperty, value); }
    }

    /// <summary>
    /// Division is free text, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> DivisionProperty
      = RegisterProperty<string>(p => p.Division);
    public string Division
    {
      get { return GetProperty<string>(DivisionProperty); }
      set { SetProperty<string>(DivisionProperty, value); }
    }

    /// <summary>
    /// This switch pairs with EpisodeNumber. That pair is separate from EpisodeId below.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchEpisodeNumberProperty
      = RegisterProperty<bool>(p => p.SearchEpisodeNumber);
    public bool SearchEpisodeNumber
    {
      get { return GetProperty<bool>(SearchEpisodeNumberProperty); }
      set { SetProperty<bool>(SearchEpisodeNumberProperty, value); }
    }

    /// <summary>
    /// EpisodeNumber is held as text, not as a number range.
    /// </summary>
    public static readonly PropertyInfo<string> EpisodeNumberProperty
      = RegisterProperty<string>(p => p.EpisodeNumber);
    public string EpisodeNumber
    {
      get { return GetProperty<string>(EpisodeNumberProperty); }
      set { SetProperty<string>(EpisodeNumberProperty, value); }
    }

    /// <summary>
    /// This switch pairs with EpisodeId.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchEpisodeIdProperty
      = RegisterProperty<bool>(p => p.SearchEpisodeId);
    public bool SearchEpisodeId
    {
      get { return GetProperty<bool>(SearchEpisodeIdProperty); }
      set { SetProperty<bool>(SearchEpisodeIdProperty, value); }
    }

    /// <summary>
    /// EpisodeId is a string, not a Guid like the document collection ids, so it is stored as
    /// typed.
    /// </summary>
    public static readonly PropertyInfo<string> EpisodeIdProperty
      = RegisterProperty<string>(p => p.EpisodeId);
    public string EpisodeId
    {
      get { return GetProperty<string>(EpisodeIdProperty); }
      set { SetProperty<string>(EpisodeIdProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Event.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchEventProperty
      = RegisterProperty<bool>(p => p.SearchEvent);
    public bool SearchEvent
    {
      get { return GetProperty<bool>(SearchEventProperty); }
      set { SetProperty<bool>(SearchEventProperty, value); }
    }

    /// <summary>
    /// Event is an ordinary string property, not a C# event. It holds the text to match.
    /// </summary>
    public static readonly PropertyInfo<string> EventProperty
      = RegisterProperty<string>(p => p.Event);
    public string Event
    {
      get { return GetProperty<string>(EventProperty); }
      set { SetProperty<string>(EventProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Extent.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchExtentProperty
      = RegisterProperty<bool>(p => p.SearchExtent);
    public bool SearchExtent
    {
      get { return GetProperty<bool>(SearchExtentProperty); }
      set { SetProperty<bool>(SearchExtentProperty, value); }
    }

    /// <summary>
    /// Extent holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> ExtentProperty
      = RegisterProperty<string>(p => p.Extent);
    public string Extent
    {
      get { return GetProperty<string>(ExtentProperty); }
      set { SetProperty<string>(ExtentProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Format.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchFormatProperty
      = RegisterProperty<bool>(p => p.SearchFormat);
    public bool SearchFormat
    {
      get { return GetProperty<bool>(SearchFormatProperty); }
      set { SetProperty<bool>(SearchFormatProperty, value); }
    }

    /// <summary>
    /// Format is free text. This class does not check it against any list.
    /// </summary>
    public static readonly PropertyInfo<string> FormatProperty
      = RegisterProperty<string>(p => p.Format);
    public string Format
    {
      get { return GetProperty<string>(FormatProperty); }
      set { SetProperty<string>(FormatProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Genre.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchGenreProperty
      = RegisterProperty<bool>(p => p.SearchGenre);
    public bool SearchGenre
    {
      get { return GetProperty<bool>(SearchGenreProperty); }
      set { SetProperty<bool>(SearchGenreProperty, value); }
    }

    /// <summary>
    /// Genre holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> GenreProperty
      = RegisterProperty<string>(p => p.Genre);
    public string Genre
    {
      get { return GetProperty<string>(GenreProperty); }
      set { SetProperty<string>(GenreProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Grouping.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchGroupingProperty
      = RegisterProperty<bool>(p => p.SearchGrouping);
    public bool SearchGrouping
    {
      get { return GetProperty<bool>(SearchGroupingProperty); }
      set { SetProperty<bool>(SearchGroupingProperty, value); }
    }

    /// <summary>
    /// Grouping is free text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> GroupingProperty
      = RegisterProperty<string>(p => p.Grouping);
    public string Grouping
    {
      get { return GetProperty<string>(GroupingProperty); }
      set { SetProperty<string>(GroupingProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Identifier.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchIdentifierProperty
      = RegisterProperty<bool>(p => p.SearchIdentifier);
    public bool SearchIdentifier
    {
      get { return GetProperty<bool>(SearchIdentifierProperty); }
      set { SetProperty<bool>(SearchIdentifierProperty, value); }
    }

    /// <summary>
    /// Identifier is a string and is not parsed as a Guid or a number.
    /// </summary>
    public static readonly PropertyInfo<string> IdentifierProperty
      = RegisterProperty<string>(p => p.Identifier);
    public string Identifier
    {
      get { return GetProperty<string>(IdentifierProperty); }
      set { SetProperty<string>(IdentifierProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Importance.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchImportanceProperty
      = RegisterProperty<bool>(p => p.SearchImportance);
    public bool SearchImportance
    {
      get { return GetProperty<bool>(SearchImportanceProperty); }
      set { SetProperty<bool>(SearchImportanceProperty, value); }
    }

    /// <summary>
    /// Importance is held as text, not as a number, so any ordering is not applied here.
    /// </summary>
    public static readonly PropertyInfo<string> ImportanceProperty
      = RegisterProperty<string>(p => p.Importance);
    public string Importance
    {
      get { return GetProperty<string>(ImportanceProperty); }
      set { SetProperty<string>(ImportanceProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Issued.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchIssuedProperty
      = RegisterProperty<bool>(p => p.SearchIssued);
    public bool SearchIssued
    {
      get { return GetProperty<bool>(SearchIssuedProperty); }
      set { SetProperty<bool>(SearchIssuedProperty, value); }
    }

    /// <summary>
    /// Issued is a string, not a date range, so it has no Minimum, Maximum or Param getter.
    /// </summary>
    public static readonly PropertyInfo<string> IssuedProperty
      = RegisterProperty<string>(p => p.Issued);
    public string Issued
    {
      get { return GetProperty<string>(IssuedProperty); }
      set { SetProperty<string>(IssuedProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Label.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchLabelProperty
      = RegisterProperty<bool>(p => p.SearchLabel);
    public bool SearchLabel
    {
      get { return GetProperty<bool>(SearchLabelProperty); }
      set { SetProperty<bool>(SearchLabelProperty, value); }
    }

    /// <summary>
    /// Label holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> LabelProperty
      = RegisterProperty<string>(p => p.Label);
    public string Label
    {
      get { return GetProperty<string>(LabelProperty); }
      set { SetProperty<string>(LabelProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Language.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchLanguageProperty
      = RegisterProperty<bool>(p => p.SearchLanguage);
    public bool SearchLanguage
    {
      get { return GetProperty<bool>(SearchLanguageProperty); }
      set { SetProperty<bool>(SearchLanguageProperty, value); }
    }

    /// <summary>
    /// Language is free text and is not checked against any culture list.
    /// </summary>
    public static readonly PropertyInfo<string> LanguageProperty
      = RegisterProperty<string>(p => p.Language);
    public string Language
    {
      get { return GetProperty<string>(LanguageProperty); }
      set { SetProperty<string>(LanguageProperty, value); }
    }

    /// <summary>
    /// This switch pairs with License.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchLicenseProperty
      = RegisterProperty<bool>(p => p.SearchLicense);
    public bool SearchLicense
    {
      get { return GetProperty<bool>(SearchLicenseProperty); }
      set { SetProperty<bool>(SearchLicenseProperty, value); }
    }

    /// <summary>
    /// License holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> LicenseProperty
      = RegisterProperty<string>(p => p.License);
    public string License
    {
      get { return GetProperty<string>(LicenseProperty); }
      set { SetProperty<string>(LicenseProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Location.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchLocationProperty
      = RegisterProperty<bool>(p => p.SearchLocation);
    public bool SearchLocation
    {
      get { return GetProperty<bool>(SearchLocationProperty); }
      set { SetProperty<bool>(SearchLocationProperty, value); }
    }

    /// <summary>
    /// Location is free text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> LocationProperty
      = RegisterProperty<string>(p => p.Location);
    public string Location
    {
      get { return GetProperty<string>(LocationProperty); }
      set { SetProperty<string>(LocationProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Mediator.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchMediatorProperty
      = RegisterProperty<bool>(p => p.SearchMediator);
    public bool SearchMediator
    {
      get { return GetProperty<bool>(SearchMediatorProperty); }
      set { SetProperty<bool>(SearchMediatorProperty, value); }
    }

    /// <summary>
    /// Mediator holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> MediatorProperty
      = RegisterProperty<string>(p => p.Mediator);
    public string Mediator
    {
      get { return GetProperty<string>(MediatorProperty); }
      set { SetProperty<string>(MediatorProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Medium.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchMediumProperty
      = RegisterProperty<bool>(p => p.SearchMedium);
    public bool SearchMedium
    {
      get { return GetProperty<bool>(SearchMediumProperty); }
      set { SetProperty<bool>(SearchMediumProperty, value); }
    }

    /// <summary>
    /// Medium is free text, stored as one string.
    /// </summary>
    public static readonly PropertyInfo<string> MediumProperty
      = RegisterProperty<string>(p => p.Medium);
    public string Medium
    {
      get { return GetProperty<string>(MediumProperty); }
      set { SetProperty<string>(MediumProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Modified. That pair is separate from the LastChanged date range.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchModifiedProperty
      = RegisterProperty<bool>(p => p.SearchModified);
    public bool SearchModified
    {
      get { return GetProperty<bool>(SearchModifiedProperty); }
      set { SetProperty<bool>(SearchModifiedProperty, value); }
    }

    /// <summary>
    /// Modified is a string, so it is not shifted or converted the way the LastChanged bounds are.
    /// </summary>
    public static readonly PropertyInfo<string> ModifiedProperty
      = RegisterProperty<string>(p => p.Modified);
    public string Modified
    {
      get { return GetProperty<string>(ModifiedProperty); }
      set { SetProperty<string>(ModifiedProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Month.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchMonthProperty
      = RegisterProperty<bool>(p => p.SearchMonth);
    public bool SearchMonth
    {
      get { return GetProperty<bool>(SearchMonthProperty); }
      set { SetProperty<bool>(SearchMonthProperty, value); }
    }

    /// <summary>
    /// Month is held as text, and this class checks neither its range nor its format.
    /// </summary>
    public static readonly PropertyInfo<string> MonthProperty
      = RegisterProperty<string>(p => p.Month);
    public string Month
    {
      get { return GetProperty<string>(MonthProperty); }
      set { SetProperty<string>(MonthProperty, value); }
    }

    /// <summary>
    /// This switch pairs with MultilineText.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchMultilineTextProperty
      = RegisterProperty<bool>(p => p.SearchMultilineText);
    public bool SearchMultilineText
    {
      get { return GetProperty<bool>(SearchMultilineTextProperty); }
      set { SetProperty<bool>(SearchMultilineTextProperty, value); }
    }

    /// <summary>
    /// MultilineText may hold line breaks, and this class stores them unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> MultilineTextProperty
      = RegisterProperty<string>(p => p.MultilineText);
    public string MultilineText
    {
      get { return GetProperty<string>(MultilineTextProperty); }
      set { SetProperty<string>(MultilineTextProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Network.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchNetworkProperty
      = RegisterProperty<bool>(p => p.SearchNetwork);
    public bool SearchNetwork
    {
      get { return GetProperty<bool>(SearchNetworkProperty); }
      set { SetProperty<bool>(SearchNetworkProperty, value); }
    }

    /// <summary>
    /// Network holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> NetworkProperty
      = RegisterProperty<string>(p => p.Network);
    public string Network
    {
      get { return GetProperty<string>(NetworkProperty); }
      set { SetProperty<string>(NetworkProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Orientation.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchOrientationProperty
      = RegisterProperty<bool>(p => p.SearchOrientation);
    public bool SearchOrientation
    {
      get { return GetProperty<bool>(SearchOrientationProperty); }
      set { SetProperty<bool>(SearchOrientationProperty, value); }
    }

    /// <summary>
    /// Orientation is free text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> OrientationProperty
      = RegisterProperty<string>(p => p.Orientation);
    public string Orientation
    {
      get { return GetProperty<string>(OrientationProperty); }
      set { SetProperty<string>(OrientationProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Priority.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchPriorityProperty
      = RegisterProperty<bool>(p => p.SearchPriority);
    public bool SearchPriority
    {
      get { return GetProperty<bool>(SearchPriorityProperty); }
      set { SetProperty<bool>(SearchPriorityProperty, value); }
    }

    /// <summary>
    /// Priority is a string, so this class does not compare it numerically.
    /// </summary>
    public static readonly PropertyInfo<string> PriorityProperty
      = RegisterProperty<string>(p => p.Priority);
    public string Priority
    {
      get { return GetProperty<string>(PriorityProperty); }
      set { SetProperty<string>(PriorityProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Producer.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchProducerProperty
      = RegisterProperty<bool>(p => p.SearchProducer);
    public bool SearchProducer
    {
      get { return GetProperty<bool>(SearchProducerProperty); }
      set { SetProperty<bool>(SearchProducerProperty, value); }
    }

    /// <summary>
    /// Producer holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> ProducerProperty
      = RegisterProperty<string>(p => p.Producer);
    public string Producer
    {
      get { return GetProperty<string>(ProducerProperty); }
      set { SetProperty<string>(ProducerProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Provenance.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchProvenanceProperty
      = RegisterProperty<bool>(p => p.SearchProvenance);
    public bool SearchProvenance
    {
      get { return GetProperty<bool>(SearchProvenanceProperty); }
      set { SetProperty<bool>(SearchProvenanceProperty, value); }
    }

    /// <summary>
    /// Provenance is free text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> ProvenanceProperty
      = RegisterProperty<string>(p => p.Provenance);
    public string Provenance
    {
      get { return GetProperty<string>(ProvenanceProperty); }
      set { SetProperty<string>(ProvenanceProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Publisher.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchPublisherProperty
      = RegisterProperty<bool>(p => p.SearchPublisher);
    public bool SearchPublisher
    {
      get { return GetProperty<bool>(SearchPublisherProperty); }
      set { SetProperty<bool>(SearchPublisherProperty, value); }
    }

    /// <summary>
    /// Publisher holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> PublisherProperty
      = RegisterProperty<string>(p => p.Publisher);
    public string Publisher
    {
      get { return GetProperty<string>(PublisherProperty); }
      set { SetProperty<string>(PublisherProperty, value); }
    }

    /// <summary>
    /// This switch pairs with References. That pair is separate from the Relation pair below.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchReferencesProperty
      = RegisterProperty<bool>(p => p.SearchReferences);
    public bool SearchReferences
    {
      get { return GetProperty<bool>(SearchReferencesProperty); }
      set { SetProperty<bool>(SearchReferencesProperty, value); }
    }

    /// <summary>
    /// References is stored as one string. This class does not split it into separate references.
    /// </summary>
    public static readonly PropertyInfo<string> ReferencesProperty
      = RegisterProperty<string>(p => p.References);
    public string References
    {
      get { return GetProperty<string>(ReferencesProperty); }
      set { SetProperty<string>(ReferencesProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Relation.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchRelationProperty
      = RegisterProperty<bool>(p => p.SearchRelation);
    public bool SearchRelation
    {
      get { return GetProperty<bool>(SearchRelationProperty); }
      set { SetProperty<bool>(SearchRelationProperty, value); }
    }

    /// <summary>
    /// Relation holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> RelationProperty
      = RegisterProperty<string>(p => p.Relation);
    public string Relation
    {
      get { return GetProperty<string>(RelationProperty); }
      set { SetProperty<string>(RelationProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Remark. That pair is separate from the Notes and Comment pairs.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchRemarkProperty
      = RegisterProperty<bool>(p => p.SearchRemark);
    public bool SearchRemark
    {
      get { return GetProperty<bool>(SearchRemarkProperty); }
      set { SetProperty<bool>(SearchRemarkProperty, value); }
    }

    /// <summary>
    /// Remark holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> RemarkProperty
      = RegisterProperty<string>(p => p.Remark);
    public string Remark
    {
      get { return GetProperty<string>(RemarkProperty); }
      set { SetProperty<string>(RemarkProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Replaces.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchReplacesProperty
      = RegisterProperty<bool>(p => p.SearchReplaces);
    public bool SearchReplaces
    {
      get { return GetProperty<bool>(SearchReplacesProperty); }
      set { SetProperty<bool>(SearchReplacesProperty, value); }
    }

    /// <summary>
    /// Replaces is free text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> ReplacesProperty
      = RegisterProperty<string>(p => p.Replaces);
    public string Replaces
    {
      get { return GetProperty<string>(ReplacesProperty); }
      set { SetProperty<string>(ReplacesProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Rights. That pair is separate from RightsHolder below.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchRightsProperty
      = RegisterProperty<bool>(p => p.SearchRights);
    public bool SearchRights
    {
      get { return GetProperty<bool>(SearchRightsProperty); }
      set { SetProperty<bool>(SearchRightsProperty, value); }
    }

    /// <summary>
    /// Rights holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> RightsProperty
      = RegisterProperty<string>(p => p.Rights);
    public string Rights
    {
      get { return GetProperty<string>(RightsProperty); }
      set { SetProperty<string>(RightsProperty, value); }
    }

    /// <summary>
    /// This switch pairs with RightsHolder.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchRightsHolderProperty
      = RegisterProperty<bool>(p => p.SearchRightsHolder);
    public bool SearchRightsHolder
    {
      get { return GetProperty<bool>(SearchRightsHolderProperty); }
      set { SetProperty<bool>(SearchRightsHolderProperty, value); }
    }

    /// <summary>
    /// RightsHolder is free text with no link to the Rights value.
    /// </summary>
    public static readonly PropertyInfo<string> RightsHolderProperty
      = RegisterProperty<string>(p => p.RightsHolder);
    public string RightsHolder
    {
      get { return GetProperty<string>(RightsHolderProperty); }
      set { SetProperty<string>(RightsHolderProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Scale.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchScaleProperty
      = RegisterProperty<bool>(p => p.SearchScale);
    public bool SearchScale
    {
      get { return GetProperty<bool>(SearchScaleProperty); }
      set { SetProperty<bool>(SearchScaleProperty, value); }
    }

    /// <summary>
    /// Scale is a string, so a value written with a colon or a slash is kept exactly as typed.
    /// </summary>
    public static readonly PropertyInfo<string> ScaleProperty
      = RegisterProperty<string>(p => p.Scale);
    public string Scale
    {
      get { return GetProperty<string>(ScaleProperty); }
      set { SetProperty<string>(ScaleProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Screenwriter.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchScreenwriterProperty
      = RegisterProperty<bool>(p => p.SearchScreenwriter);
    public bool SearchScreenwriter
    {
      get { return GetProperty<bool>(SearchScreenwriterProperty); }
      set { SetProperty<bool>(SearchScreenwriterProperty, value); }
    }

    /// <summary>
    /// Screenwriter holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> ScreenwriterProperty
      = RegisterProperty<string>(p => p.Screenwriter);
    public string Screenwriter
    {
      get { return GetProperty<string>(ScreenwriterProperty); }
      set { SetProperty<string>(ScreenwriterProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Season.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchSeasonProperty
      = RegisterProperty<bool>(p => p.SearchSeason);
    public bool SearchSeason
    {
      get { return GetProperty<bool>(SearchSeasonProperty); }
      set { SetProperty<bool>(SearchSeasonProperty, value); }
    }

    /// <summary>
    /// Season is held as text, not as a number.
    /// </summary>
    public static readonly PropertyInfo<string> SeasonProperty
      = RegisterProperty<string>(p => p.Season);
    public string Season
    {
      get { return GetProperty<string>(SeasonProperty); }
      set { SetProperty<string>(SeasonProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Sensitivity.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchSensitivityProperty
      = RegisterProperty<bool>(p => p.SearchSensitivity);
    public bool SearchSensitivity
    {
      get { return GetProperty<bool>(SearchSensitivityProperty); }
      set { SetProperty<bool>(SearchSensitivityProperty, value); }
    }

    /// <summary>
    /// Sensitivity is free text, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> SensitivityProperty
      = RegisterProperty<string>(p => p.Sensitivity);
    public string Sensitivity
    {
      get { return GetProperty<string>(SensitivityProperty); }
      set { SetProperty<string>(SensitivityProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Show.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchShowProperty
      = RegisterProperty<bool>(p => p.SearchShow);
    public bool SearchShow
    {
      get { return GetProperty<bool>(SearchShowProperty); }
      set { SetProperty<bool>(SearchShowProperty, value); }
    }

    /// <summary>
    /// Show is an ordinary string property holding the text to match.
    /// </summary>
    public static readonly PropertyInfo<string> ShowProperty
      = RegisterProperty<string>(p => p.Show);
    public string Show
    {
      get { return GetProperty<string>(ShowProperty); }
      set { SetProperty<string>(ShowProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Subject.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchSubjectProperty
      = RegisterProperty<bool>(p => p.SearchSubject);
    public bool SearchSubject
    {
      get { return GetProperty<bool>(SearchSubjectProperty); }
      set { SetProperty<bool>(SearchSubjectProperty, value); }
    }

    /// <summary>
    /// Subject holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> SubjectProperty
      = RegisterProperty<string>(p => p.Subject);
    public string Subject
    {
      get { return GetProperty<string>(SubjectProperty); }
      set { SetProperty<string>(SubjectProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Source.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchSourceProperty
      = RegisterProperty<bool>(p => p.SearchSource);
    public bool SearchSource
    {
      get { return GetProperty<bool>(SearchSourceProperty); }
      set { SetProperty<bool>(SearchSourceProperty, value); }
    }

    /// <summary>
    /// Source is free text, kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> SourceProperty
      = RegisterProperty<string>(p => p.Source);
    public string Source
    {
      get { return GetProperty<string>(SourceProperty); }
      set { SetProperty<string>(SourceProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Spatial. That pair is separate from Location and Coverage.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchSpatialProperty
      = RegisterProperty<bool>(p => p.SearchSpatial);
    public bool SearchSpatial
    {
      get { return GetProperty<bool>(SearchSpatialProperty); }
      set { SetProperty<bool>(SearchSpatialProperty, value); }
    }

    /// <summary>
    /// Spatial holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> SpatialProperty
      = RegisterProperty<string>(p => p.Spatial);
    public string Spatial
    {
      get { return GetProperty<string>(SpatialProperty); }
      set { SetProperty<string>(SpatialProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Summary. That pair is separate from Abstract and Description.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchSummaryProperty
      = RegisterProperty<bool>(p => p.SearchSummary);
    public bool SearchSummary
    {
      get { return GetProperty<bool>(SearchSummaryProperty); }
      set { SetProperty<bool>(SearchSummaryProperty, value); }
    }

    /// <summary>
    /// Summary holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> SummaryProperty
      = RegisterProperty<string>(p => p.Summary);
    public string Summary
    {
      get { return GetProperty<string>(SummaryProperty); }
      set { SetProperty<string>(SummaryProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Temporal.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchTemporalProperty
      = RegisterProperty<bool>(p => p.SearchTemporal);
    public bool SearchTemporal
    {
      get { return GetProperty<bool>(SearchTemporalProperty); }
      set { SetProperty<bool>(SearchTemporalProperty, value); }
    }

    /// <summary>
    /// Temporal is a string, not a date range, so no UTC conversion applies.
    /// </summary>
    public static readonly PropertyInfo<string> TemporalProperty
      = RegisterProperty<string>(p => p.Temporal);
    public string Temporal
    {
      get { return GetProperty<string>(TemporalProperty); }
      set { SetProperty<string>(TemporalProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Time.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchTimeProperty
      = RegisterProperty<bool>(p => p.SearchTime);
    public bool SearchTime
    {
      get { return GetProperty<bool>(SearchTimeProperty); }
      set { SetProperty<bool>(SearchTimeProperty, value); }
    }

    /// <summary>
    /// Time is held as text, so this class neither parses it nor converts it between zones.
    /// </summary>
    public static readonly PropertyInfo<string> TimeProperty
      = RegisterProperty<string>(p => p.Time);
    public string Time
    {
      get { return GetProperty<string>(TimeProperty); }
      set { SetProperty<string>(TimeProperty, value); }
    }

    /// <summary>
    /// This switch pairs with TrackNumber.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchTrackNumberProperty
      = RegisterProperty<bool>(p => p.SearchTrackNumber);
    public bool SearchTrackNumber
    {
      get { return GetProperty<bool>(SearchTrackNumberProperty); }
      set { SetProperty<bool>(SearchTrackNumberProperty, value); }
    }

    /// <summary>
    /// TrackNumber is a string, like DiscNumber, and has no numeric range.
    /// </summary>
    public static readonly PropertyInfo<string> TrackNumberProperty
      = RegisterProperty<string>(p => p.TrackNumber);
    public string TrackNumber
    {
      get { return GetProperty<string>(TrackNumberProperty); }
      set { SetProperty<string>(TrackNumberProperty, value); }
    }

    /// <summary>
    /// This switch pairs with URL.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchURLProperty
      = RegisterProperty<bool>(p => p.SearchURL);
    public bool SearchURL
    {
      get { return GetProperty<bool>(SearchURLProperty); }
      set { SetProperty<bool>(SearchURLProperty, value); }
    }

    /// <summary>
    /// URL is stored as plain text. This class does not parse or check it as a Uri.
    /// </summary>
    public static readonly PropertyInfo<string> URLProperty
      = RegisterProperty<string>(p => p.URL);
    public string URL
    {
      get { return GetProperty<string>(URLProperty); }
      set { SetProperty<string>(URLProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Valid.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchValidProperty
      = RegisterProperty<bool>(p => p.SearchValid);
    public bool SearchValid
    {
      get { return GetProperty<bool>(SearchValidProperty); }
      set { SetProperty<bool>(SearchValidProperty, value); }
    }

    /// <summary>
    /// Valid is a string, not a bool, so any text is kept as typed.
    /// </summary>
    public static readonly PropertyInfo<string> ValidProperty
      = RegisterProperty<string>(p => p.Valid);
    public string Valid
    {
      get { return GetProperty<string>(ValidProperty); }
      set { SetProperty<string>(ValidProperty, value); }
    }

    /// <summary>
    /// This switch pairs with WorkflowStatus.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchWorkflowStatusProperty
      = RegisterProperty<bool>(p => p.SearchWorkflowStatus);
    public bool SearchWorkflowStatus
    {
      get { return GetProperty<bool>(SearchWorkflowStatusProperty); }
      set { SetProperty<bool>(SearchWorkflowStatusProperty, value); }
    }

    /// <summary>
    /// WorkflowStatus holds the text to match, stored unchanged.
    /// </summary>
    public static readonly PropertyInfo<string> WorkflowStatusProperty
      = RegisterProperty<string>(p => p.WorkflowStatus);
    public string WorkflowStatus
    {
      get { return GetProperty<string>(WorkflowStatusProperty); }
      set { SetProperty<string>(WorkflowStatusProperty, value); }
    }

    /// <summary>
    /// This switch pairs with Year, one of three year-related text fields.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchYearProperty
      = RegisterProperty<bool>(p => p.SearchYear);
    public bool SearchYear
    {
      get { return GetProperty<bool>(SearchYearProperty); }
      set { SetProperty<bool>(SearchYearProperty, value); }
    }

    /// <summary>
    /// Year is a string, so it is not compared as a number or checked for four digits.
    /// </summary>
    public static readonly PropertyInfo<string> YearProperty
      = RegisterProperty<string>(p => p.Year);
    public string Year
    {
      get { return GetProperty<string>(YearProperty); }
      set { SetProperty<string>(YearProperty, value); }
    }

    /// <summary>
    /// This switch pairs with YearMonth.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchYearMonthProperty
      = RegisterProperty<bool>(p => p.SearchYearMonth);
    public bool SearchYearMonth
    {
      get { return GetProperty<bool>(SearchYearMonthProperty); }
      set { SetProperty<bool>(SearchYearMonthProperty, value); }
    }

    /// <summary>
    /// YearMonth is held as one text value, separate from the Year and Month fields.
    /// </summary>
    public static readonly PropertyInfo<string> YearMonthProperty
      = RegisterProperty<string>(p => p.YearMonth);
    public string YearMonth
    {
      get { return GetProperty<string>(YearMonthProperty); }
      set { SetProperty<string>(YearMonthProperty, value); }
    }

    /// <summary>
    /// This switch pairs with YearReleased. That pair is separate from the DateReleased range and
    /// from the IsReleased flag.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchYearReleasedProperty
      = RegisterProperty<bool>(p => p.SearchYearReleased);
    public bool SearchYearReleased
    {
      get { return GetProperty<bool>(SearchYearReleasedProperty); }
      set { SetProperty<bool>(SearchYearReleasedProperty, value); }
    }

    /// <summary>
    /// YearReleased is a string and has no link to the DateReleased bounds or to IsReleased.
    /// </summary>
    public static readonly PropertyInfo<string> YearReleasedProperty
      = RegisterProperty<string>(p => p.YearReleased);
    /// <summary>
    /// This is the last property of the class. Only the creation code follows, and it sets none of
    /// these text fields.
    /// </summary>
    public string YearReleased
    {
      get { return GetProperty<string>(YearReleasedProperty); }
      set { SetProperty<string>(YearReleasedProperty, value); }
    }

    #endregion

    /// <summary> This is the factory method to generate a new DocumentSearchOption.
    /// </summary>
    public static DocumentSearchOption NewDocumentSearchOption()
    {
      // This goes through the CSLA DataPortal, so DataPortal_Create supplies the default date
      // ranges. Creating the object with the bare constructor leaves every DateTime at its default
      // value.
      return DataPortal.Create<DocumentSearchOption>();
    }

    /// <summary>
    /// This is a constructor method to generate a new DocumentSearchOption.
    /// </summary>
    public DocumentSearchOption()
    {
    }

    /// <summary>
    /// RunLocal makes the DataPortal build the object in the calling process. The defaults then
    /// come from that machine's clock and time zone.
    /// </summary>
    [RunLocal]
    protected override void DataPortal_Create()
    {
      // The default range runs from one month before today up to today. The DateTime.Today value
      // has no time part and is Local, so the *Param getters convert it to UTC from the machine's
      // zone.
      DateTime d1 = DateTime.Today;
      // AddMonths clamps the day to the length of the target month. Starting from the 31st and
      // going back to a 30-day month lands on the 30th. Starting from the 31st of March lands on
      // the last day of February.
      DateTime d2 = d1.AddMonths(-1);
      // The minima are all assigned before the maxima. Every minimum (one month back) is already
      // at or below its maximum (today), so the pairs start out in order whatever the property
      // checks would have done.
      using (BypassPropertyChecks)
      {
        // These assignments happen inside BypassPropertyChecks, so setting them is not held up by
        // property authorisation or rule checks.
        DateArchivedMinimum = d2;
        // Every minimum receives the same value, d2. DateTime is a value type, so each property
        // holds its own copy and the pairs share no state.
        CreatedDateMinimum = d2;
        // Example: if today is 15 May, this and every other minimum become 15 April 00:00 Local.
        DrawnDateMinimum = d2;
        // Because all minima are set before any maximum, a minimum set here is later than its
        // still-default maximum for a moment. That is why the existing note relies on the final
        // order, not on the property checks.
        CheckedDateMinimum = d2;
        // This follows the same pattern: one month before today, Local kind, midnight.
        ApprovedDateMinimum = d2;
        // The Designed minimum gets the same one-month-back default as the others.
        DesignedDateMinimum = d2;
        // The Verified minimum gets the same one-month-back default as the others.
        VerifiedDateMinimum = d2;
        // The Directed minimum gets the same one-month-back default as the others.
        DirectedDateMinimum = d2;
        // The Authorised minimum gets the same one-month-back default as the others.
        AuthorisedDateMinimum = d2;
        // DateAccepted is one of the pairs that OnPropertyChanged keeps in order once the object
        // is in use.
        DateAcceptedMinimum = d2;
        // DateCopyrighted's minimum gets the shared default d2.
        DateCopyrightedMinimum = d2;
        // DateReleased's minimum gets the shared default d2.
        DateReleasedMinimum = d2;
        // DateSubmitted's minimum gets the shared default d2.
        DateSubmittedMinimum = d2;
        // DateTaken's minimum gets the shared default d2.
        DateTakenMinimum = d2;
        // LastChanged's minimum gets d2 as well. Because it has no Param getter, callers use this
        // Local midnight value exactly as stored.
        LastChangedMinimum = d2;

        // Each maximum is today at midnight. The maximum Param getters turn it into 23:59:59
        // today, so documents from earlier today fall inside the default range.
        DateArchivedMaximum = d1;
        // Example: if today is 15 May, CreatedDateMaximumParam reads 15 May 23:59:59 local time,
        // converted to UTC.
        CreatedDateMaximum = d1;
        // The Drawn maximum gets d1, today at midnight.
        DrawnDateMaximum = d1;
        // The Checked maximum gets d1, today at midnight.
        CheckedDateMaximum = d1;
        // The Approved maximum gets d1, today at midnight.
        ApprovedDateMaximum = d1;
        // The Designed maximum gets d1, today at midnight.
        DesignedDateMaximum = d1;
        // The Verified maximum gets d1, today at midnight.
        VerifiedDateMaximum = d1;
        // The Directed maximum gets d1, today at midnight.
        DirectedDateMaximum = d1;
        // The Authorised maximum gets d1, today at midnight.
        AuthorisedDateMaximum = d1;
        // DateAccepted's maximum gets d1. Once both bounds are set, this pair is in order, with d2
        // no later than d1.
        DateAcceptedMaximum = d1;
        // DateCopyrighted's maximum gets d1.
        DateCopyrightedMaximum = d1;
        // DateReleased's maximum gets d1.
        DateReleasedMaximum = d1;
        // DateSubmitted's maximum gets d1.
        DateSubmittedMaximum = d1;
        // DateTaken's maximum gets d1.
        DateTakenMaximum = d1;
        // LastChanged's maximum gets d1. Its Param getter returns 23:59:59 today in Local kind,
        // not converted to UTC, unlike the fourteen other maxima.
        LastChangedMaximum = d1;
      }
    }

    /// <summary> Provide a friendly name for the (singular human-readable) object type. </summary>
    protected override string FriendlyNameSingular { get { return StringsCtb.DocumentSearchOptions; } }
    /// <summary> Provide a friendly name for the (plural human-readable) object type set. </summary>
    protected override string FriendlyNamePlural { get { return StringsCtb.DocumentSearchOptions; } }
  }
}
