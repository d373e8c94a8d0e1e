namespace Dravidor.Business.Csla
{
  using System;
  using System.Linq.Expressions;
  using global::Csla;

  /// <summary>
  ///   Provides an implementation of ISelectableHasId for read only objects of the business layer.
  /// </summary>
  [Serializable]
  public abstract class SelectableReadOnlyBase<T> : ReadOnlyBaseHasId<T>, ISelectableHasId
    where T : SelectableReadOnlyBase<T>
  {
    /// <summary>
    ///   The backing field for <see cref="Selected" /> property.
    /// </summary>
    public static readonly PropertyInfo<bool> SelectedProperty = RP<bool>(p => p.Selected, StringsBiz.Selected);

    /// <summary>
    ///   Gets or sets a value indicating whether this instance is selected; otherwise, <c>false</c>.
    /// </summary>
    public virtual bool Selected
    {
      // The selection is kept in a plain field, so it skips CSLA authorization and never marks the
      // object dirty.
      get { return m_selected; }
      set
      {
        // Raises a change notification only when the value really changes.
        if (m_selected != value)
        {
          m_selected = value;
          OnPropertyChanged(SelectedProperty);
        }
      }
    }

    private bool m_selected = false;
  }
}
