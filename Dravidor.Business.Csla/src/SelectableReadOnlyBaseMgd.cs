namespace Dravidor.Business.Csla
{
  using System;
  using System.Linq.Expressions;
  using global::Csla;

  /// <summary>
  ///   Provides an implementation of ISelectableHasId for the business layer.
  /// </summary>
  [Serializable]
  public abstract class SelectableReadOnlyBaseMgd<T> : IdReadOnlyBase<T>, ISelectableHasId
    where T : SelectableReadOnlyBaseMgd<T>
  {
    /// <summary>
    ///   The backing field for <see cref="Selected" /> property.
    /// </summary>
    public static readonly PropertyInfo<bool> SelectedProperty = RegisterProperty<bool>(p => p.Selected, StringsBiz.Selected);

    /// <summary>
    ///   Gets or sets a value indicating whether this instance is selected; otherwise, <c>false</c>.
    /// </summary>
    [DisplayBiz(DisplayBizAttribute.ResourceName.Selected)]
    public bool Selected
    {
      get { return GetProperty(SelectedProperty); }
      set
      {
        // LoadProperty skips authorization, rules and dirty tracking, so selecting never makes
        // this read-only object look edited.
        LoadProperty(SelectedProperty, value);
        // Raised by hand because LoadProperty does not notify bindings.
        OnPropertyChanged(SelectedProperty);
      }
    }
  }
}
