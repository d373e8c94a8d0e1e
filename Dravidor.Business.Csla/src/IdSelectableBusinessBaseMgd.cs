namespace Dravidor.Business.Csla
{
  using System;
  using System.Linq.Expressions;
  using global::Csla;

  /// <summary>
  ///   Provides an equal name implementation of <see cref="ISelectable" /> for <see cref="BusinessBaseMgd{T}" />.
  /// </summary>
  /// <typeparam name="T">The type of <see cref="IdSelectableBusinessBaseMgd{T}" />.</typeparam>
  [Serializable]
  public abstract class IdSelectableBusinessBaseMgd<T> : IdBusinessBaseMgd<T>, ISelectable
    where T : IdSelectableBusinessBaseMgd<T>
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
      // Reads go through CSLA authorization, so a caller without read rights gets the property's
      // default rather than the stored value.
      get { return GetProperty(SelectedProperty); }
      // SetProperty runs authorization, business rules and change notification, and marks the
      // object dirty, so ticking an item makes it count as edited.
      set { SetProperty(SelectedProperty, value); }
    }
  }
}
