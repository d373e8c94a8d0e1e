namespace Dravidor.Business.Csla
{
  using System;
  using System.Linq.Expressions;
  using global::Csla;
  using global::Csla.Core;

  /// <summary>
  ///   Provides an implementation of ISelectable for business layer.
  /// </summary>
  [Serializable]
  public abstract class SelectableBusinessBase<T> : CoreBusinessBase<T>, ISelectable
    where T : SelectableBusinessBase<T>
  {
    /// <summary>
    ///   The backing field for <see cref="Selected" /> property.
    /// </summary>
    public static readonly PropertyInfo<bool> SelectedProperty = RP<bool>(p => p.Selected, StringsBiz.Selected);

    /// <summary>
    ///   Holds the selected state of this instance.
    /// </summary>
    protected bool m_selected;

    /// <summary>
    ///   Indicates whether or not this instance is selected.
    /// </summary>
    public bool Selected
    {
      // The selection lives in m_selected rather than the field manager; GetProperty only applies
      // read authorization to it.
      get { return GetProperty(SelectedProperty, m_selected); }
      set
      {
        // The true argument makes this throw when writing is denied instead of silently ignoring
        // the assignment.
        CanWriteProperty(SelectedProperty, true);

        // Notifies only on a real change, so setting the same value twice raises nothing.
        if (m_selected != value)
        {
          m_selected = value;
          // Passing false keeps the object clean: selection is treated as view state, not as data
          // to save.
          PropertyHasChanged(SelectedProperty, false);
        }
      }
    }

    /// <summary>
    /// Runs the rules for the property and raises change events without necessarily marking the
    /// object dirty.
    /// </summary>
    protected void PropertyHasChanged(IPropertyInfo property, bool markDirty)
    {
      if (markDirty)
        MarkDirty(true);

      var propertiesAffected = BusinessRules.CheckRules(property);
      // Windows mode raises a single event for the changed property; other modes raise one for
      // each property the rules report as affected.
      if (ApplicationContext.PropertyChangedMode == ApplicationContext.PropertyChangedModes.Windows)
        OnPropertyChanged(property.Name);
      else
      {
        foreach (string p in propertiesAffected)
          OnPropertyChanged(p);
      }
    }
  }
}
