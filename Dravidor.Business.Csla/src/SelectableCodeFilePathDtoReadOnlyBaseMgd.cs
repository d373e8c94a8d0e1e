namespace Dravidor.Business.Csla
{
  using System;
  using System.Linq.Expressions;
  using global::Csla;

  /// <summary>
  ///   Provides an implementation of <see cref="IdCodeFilePathDtoReadOnlyBaseMgd{T, D}" />.
  /// </summary>
  /// <typeparam name="T">The type of the inheriting class.</typeparam>
  /// <typeparam name="D">The type of the DTO class.</typeparam>
  [Serializable]
  public abstract class SelectableCodeFilePathDtoReadOnlyBaseMgd<T, D> : IdCodeFilePathDtoReadOnlyBaseMgd<T, D>,
    IHasFilePath, ISelectableHasId
    where T : SelectableCodeFilePathDtoReadOnlyBaseMgd<T, D>
    where D : IHasId, IHasCode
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
        // LoadProperty skips authorization, rules and dirty tracking, which lets a read-only
        // object be ticked without becoming edited.
        LoadProperty(SelectedProperty, value);
        // LoadProperty raises no notification by itself, so this call is what lets bound views see
        // the new selection.
        OnPropertyChanged(SelectedProperty);
      }
    }
  }
}
