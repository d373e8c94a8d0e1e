/*
 * Holds the switches and values of an email search, each a CSLA managed property, plus two date
 * ranges whose bounds keep each other in order. NewEmailSearchOption goes through the data portal,
 * which runs DataPortal_Create locally and sets both ranges to the month up to today. After that,
 * every property change passes through OnPropertyChanged. It re-raises a change of
 * IncludeAllEmails as a change of the derived SearchProperties. When a date bound is set past its
 * partner, it moves the partner to match. The Param properties stretch the upper bounds to the
 * last second of their day for use in a filter.
 */
using System;
using Csla;
using Csla.Core;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
  /// <summary>
  /// The criteria of an email search: each field is a Search* switch with a value, or a minimum
  /// and maximum date; SearchSelectedEmailBoxesOnly limits it to SelectedEmailBoxIds.
  /// </summary>
  [Serializable]
  public class EmailSearchOption : BusinessBaseMgd<EmailSearchOption>
  {
    #region Properties

    public static readonly PropertyInfo<bool> IncludeAllEmailsProperty
      = RegisterProperty<bool>(p => p.IncludeAllEmails);
    public bool IncludeAllEmails
    {
      get { return GetProperty<bool>(IncludeAllEmailsProperty); }
      set { SetProperty<bool>(IncludeAllEmailsProperty, value); }
    }

    /// <summary>
    /// Registered only to give the UI a display name; always the opposite of IncludeAllEmails.
    /// </summary>
    public static readonly PropertyInfo<bool> SearchPropertiesProperty
      = RegisterProperty<bool>(p => p.SearchProperties, StringsCtb.SearchForValuesInSelectedProperties);
    /// <summary>
    /// Nothing is stored for this property, so its change notice comes only from OnPropertyChanged
    /// re-raising the change of IncludeAllEmails.
    /// </summary>
    public bool SearchProperties { get { return !IncludeAllEmails; } }

    public static readonly PropertyInfo<bool> SearchCategoryProperty
      = RegisterProperty<bool>(p => p.SearchCategory);
    public bool SearchCategory
    {
      get { return GetProperty<bool>(SearchCategoryProperty); }
      set { SetProperty<bool>(SearchCategoryProperty, value); }
    }

    public static readonly PropertyInfo<string> CategoryProperty
      = RegisterProperty<string>(p => p.Category, Dravidor.Business.StringsBiz.Category);
    public string Category
    {
      get { return GetProperty<string>(CategoryProperty); }
      set { SetProperty<string>(CategoryProperty, value); }
    }

    public static readonly PropertyInfo<bool> SearchSubjectProperty
      = RegisterProperty<bool>(p => p.SearchSubject);
    public bool SearchSubject
    {
      get { return GetProperty<bool>(SearchSubjectProperty); }
      set { SetProperty<bool>(SearchSubjectProperty, value); }
    }

    public static readonly PropertyInfo<string> SubjectProperty
      = RegisterProperty<string>(p => p.Subject, Dravidor.Business.StringsBiz.Subject);
    public string Subject
    {
      get { return GetProperty<string>(SubjectProperty); }
      set { SetProperty<string>(SubjectProperty, value); }
    }

    public static readonly PropertyInfo<bool> SearchFromAddressProperty
      = RegisterProperty<bool>(p => p.SearchFromAddress);
    public bool SearchFromAddress
    {
      get { return GetProperty<bool>(SearchFromAddressProperty); }
      set { SetProperty<bool>(SearchFromAddressProperty, value); }
    }

    public static readonly PropertyInfo<string> FromAddressProperty
      = RegisterProperty<string>(p => p.FromAddress, StringsCtb.FromAddress);
    public string FromAddress
    {
      get { return GetProperty<string>(FromAddressProperty); }
      set { SetProperty<string>(FromAddressProperty, value); }
    }

    public static readonly PropertyInfo<bool> SearchFromNameProperty
      = RegisterProperty<bool>(p => p.SearchFromName);
    public bool SearchFromName
    {
      get { return GetProperty<bool>(SearchFromNameProperty); }
      set { SetProperty<bool>(SearchFromNameProperty, value); }
    }

    public static readonly PropertyInfo<string> FromNameProperty
      = RegisterProperty<string>(p => p.FromName, StringsCtb.FromName);
    public string FromName
    {
      get { return GetProperty<string>(FromNameProperty); }
      set { SetProperty<string>(FromNameProperty, value); }
    }

    public static readonly PropertyInfo<bool> SearchBodyProperty
      = RegisterProperty<bool>(p => p.SearchBody);
    public bool SearchBody
    {
      get { return GetProperty<bool>(SearchBodyProperty); }
      set { SetProperty<bool>(SearchBodyProperty, value); }
    }

    public static readonly PropertyInfo<string> BodyProperty
      = RegisterProperty<string>(p => p.Body, StringsCtb.Body);
    public string Body
    {
      get { return GetProperty<string>(BodyProperty); }
      set { SetProperty<string>(BodyProperty, value); }
    }

    public static readonly PropertyInfo<bool> SearchTagsProperty
      = RegisterProperty<bool>(p => p.SearchTags);
    public bool SearchTags
    {
      get { return GetProperty<bool>(SearchTagsProperty); }
      set { SetProperty<bool>(SearchTagsProperty, value); }
    }

    public static readonly PropertyInfo<string> TagsProperty
      = RegisterProperty<string>(p => p.Tags, Dravidor.Business.StringsBiz.Tags);
    public string Tags
    {
      get { return GetProperty<string>(TagsProperty); }
      set { SetProperty<string>(TagsProperty, value); }
    }

    public static readonly PropertyInfo<bool> SearchNotesProperty
      = RegisterProperty<bool>(p => p.SearchNotes);
    public bool SearchNotes
    {
      get { return GetProperty<bool>(SearchNotesProperty); }
      set { SetProperty<bool>(SearchNotesProperty, value); }
    }

    public static readonly PropertyInfo<string> NotesProperty
      = RegisterProperty<string>(p => p.Notes, Dravidor.Business.StringsBiz.Notes);
    public string Notes
    {
      get { return GetProperty<string>(NotesProperty); }
      set { SetProperty<string>(NotesProperty, value); }
    }

    public static readonly PropertyInfo<bool> SearchSelectedEmailBoxesOnlyProperty
      = RegisterProperty<bool>(p => p.SearchSelectedEmailBoxesOnly);
    public bool SearchSelectedEmailBoxesOnly
    {
      get { return GetProperty<bool>(SearchSelectedEmailBoxesOnlyProperty); }
      set { SetProperty<bool>(SearchSelectedEmailBoxesOnlyProperty, value); }
    }

    /// <summary>
    /// Null until assigned.
    /// </summary>
    public static readonly PropertyInfo<Guid[]> SelectedEmailBoxIdsProperty
      = RegisterProperty<Guid[]>(p => p.SelectedEmailBoxIds);
    public Guid[] SelectedEmailBoxIds
    {
      get { return GetProperty<Guid[]>(SelectedEmailBoxIdsProperty); }
      set { SetProperty<Guid[]>(SelectedEmailBoxIdsProperty, value); }
    }

    public static readonly PropertyInfo<bool> SearchDateReceivedProperty
      = RegisterProperty<bool>(p => p.SearchDateReceived);
    public bool SearchDateReceived
    {
      get { return GetProperty<bool>(SearchDateReceivedProperty); }
      set { SetProperty<bool>(SearchDateReceivedProperty, value); }
    }

    /// <summary>
    /// The minimum and maximum share the StringsCtb.DateReceived display name, so both bounds show
    /// under the same label.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DateReceivedMinimumProperty
      = RegisterProperty<DateTime>(p => p.DateReceivedMinimum, StringsCtb.DateReceived);
    public DateTime DateReceivedMinimum
    {
      get { return GetProperty<DateTime>(DateReceivedMinimumProperty); }
      set { SetProperty<DateTime>(DateReceivedMinimumProperty, value); }
    }

    public static readonly PropertyInfo<DateTime> DateReceivedMaximumProperty
      = RegisterProperty<DateTime>(p => p.DateReceivedMaximum, StringsCtb.DateReceived);
    public DateTime DateReceivedMaximum
    {
      get { return GetProperty<DateTime>(DateReceivedMaximumProperty); }
      set { SetProperty<DateTime>(DateReceivedMaximumProperty, value); }
    }

    /// <summary>The end of the maximum's day, so the filter includes that whole day.</summary>
    public DateTime DateReceivedMaximumParam
    {
      // For a maximum at midnight, AddDays(1) gives the next midnight and AddSeconds(-1) steps
      // back to 23:59:59 of the same day. A maximum within a day of DateTime.MaxValue makes
      // AddDays throw ArgumentOutOfRangeException.
      get { return DateReceivedMaximum.AddDays(1).AddSeconds(-1); }
    }

    /// <summary>
    /// Runs after the maximum changes. If the maximum is moved to a day before the minimum, the
    /// minimum is set to that same day, so the range shrinks to one day and is never inverted.
    /// </summary>
    private void SanitiseDateReceivedMinimum()
    {
      if (DateReceivedMinimum > DateReceivedMaximum) DateReceivedMinimum = DateReceivedMaximum;
    }

    /// <summary>
    /// Runs after the minimum changes and mirrors the method above: a maximum below the new minimum
    /// is raised to equal it.
    /// </summary>
    private void SanitiseDateReceivedMaximum()
    {
      if (DateReceivedMaximum < DateReceivedMinimum) DateReceivedMaximum = DateReceivedMinimum;
    }

    public static readonly PropertyInfo<bool> SearchLastChangedProperty
      = RegisterProperty<bool>(p => p.SearchLastChanged);
    public bool SearchLastChanged
    {
      get { return GetProperty<bool>(SearchLastChangedProperty); }
      set { SetProperty<bool>(SearchLastChangedProperty, value); }
    }

    public static readonly PropertyInfo<DateTime> LastChangedMinimumProperty
      = RegisterProperty<DateTime>(p => p.LastChangedMinimum, StringsCtb.DateFiledOrEditedMinimum);
    public DateTime LastChangedMinimum
    {
      get { return GetProperty<DateTime>(LastChangedMinimumProperty); }
      set { SetProperty<DateTime>(LastChangedMinimumProperty, value); }
    }

    public static readonly PropertyInfo<DateTime> LastChangedMaximumProperty
      = RegisterProperty<DateTime>(p => p.LastChangedMaximum, StringsCtb.DateFiledOrEditedMaximum);
    public DateTime LastChangedMaximum
    {
      get { return GetProperty<DateTime>(LastChangedMaximumProperty); }
      set { SetProperty<DateTime>(LastChangedMaximumProperty, value); }
    }

    /// <summary>The end of the maximum's day, so the filter includes that whole day.</summary>
    public DateTime LastChangedMaximumParam
    {
      // This is the same stretch as DateReceivedMaximumParam: a midnight maximum becomes 23:59:59
      // of that day.
      get { return LastChangedMaximum.AddDays(1).AddSeconds(-1); }
    }

    private void SanitiseLastChangedMinimum()
    {
      // Runs after LastChangedMaximum changes and pulls the minimum down to it when the minimum is
      // later.
      if (LastChangedMinimum > LastChangedMaximum) LastChangedMinimum = LastChangedMaximum;
    }

    private void SanitiseLastChangedMaximum()
    {
      // Runs after LastChangedMinimum changes and pushes the maximum up to it when the maximum is
      // earlier.
      if (LastChangedMaximum < LastChangedMinimum) LastChangedMaximum = LastChangedMinimum;
    }

    /// <summary>
    /// A change to IncludeAllEmails is raised again for SearchProperties; a date bound moved past
    /// its partner pulls the partner along.
    /// </summary>
    protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
    {
      // The base call comes first, so the normal notice for the changed property goes out before
      // any extra handling.
      base.OnPropertyChanged(propertyInfo);
      // Each Sanitise call sets the partner through its setter. If that change comes back here,
      // the partner's own check finds the pair already in order and changes nothing, so the chain
      // stops after one step.
      if (propertyInfo == IncludeAllEmailsProperty) OnPropertyChanged(SearchPropertiesProperty);
      else if (propertyInfo == DateReceivedMinimumProperty) SanitiseDateReceivedMaximum();
      else if (propertyInfo == DateReceivedMaximumProperty) SanitiseDateReceivedMinimum();
      else if (propertyInfo == LastChangedMinimumProperty) SanitiseLastChangedMaximum();
      else if (propertyInfo == LastChangedMaximumProperty) SanitiseLastChangedMinimum();
    }

    #endregion

    public static EmailSearchOption NewEmailSearchOption()
    {
      // DataPortal.Create runs DataPortal_Create. Because that method is marked RunLocal, the
      // defaults are set in this process.
      return DataPortal.Create<EmailSearchOption>();
    }

    /// <summary>
    /// An object built directly skips DataPortal_Create, so all four date bounds keep the DateTime
    /// default, DateTime.MinValue.
    /// </summary>
    public EmailSearchOption()
    {
    }

    /// <summary>
    /// The date ranges default to the month up to today.
    /// </summary>
    [RunLocal]
    protected override void DataPortal_Create()
    {
      // DateTime.Today has no time part, so the maximums sit at midnight and the Param properties
      // reach 23:59:59 of today. AddMonths(-1) clamps to the last day of a shorter month, so on
      // the 31st the minimum lands on the previous month's last day.
      DateTime d1 = DateTime.Today;
      DateTime d2 = d1.AddMonths(-1);
      // BypassPropertyChecks sets the defaults without the checks of a normal property set.
      using (BypassPropertyChecks)
      {
        DateReceivedMinimum = d2;
        LastChangedMinimum = d2;
        DateReceivedMaximum = d1;
        LastChangedMaximum = d1;
      }
    }

    /// <summary>
    /// Singular and plural use the same string.
    /// </summary>
    protected override string FriendlyNameSingular { get { return StringsCtb.EmailSearchOptions; } }
    protected override string FriendlyNamePlural { get { return StringsCtb.EmailSearchOptions; } }
  }
}
