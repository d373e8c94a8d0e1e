namespace Dravidor.Business.Csla
{
  using System;
  using System.Linq.Expressions;
  using global::Csla;

  /// <summary>
  ///   Simple BusinessBase class, without IdBase (id implemented by the inherited class) and with ISelectable.
  /// </summary>
  /// <typeparam name="T">The type of SelectableBusinessBase</typeparam>
  [Serializable]
  public abstract class SelectableBusinessBaseMgd<T> : BusinessBaseMgd<T>, ISelectable
    where T : SelectableBusinessBaseMgd<T>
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
      // SetProperty runs rules and notification and marks the object dirty, so selecting an item
      // counts as an edit to be saved.
      set { SetProperty(SelectedProperty, value); }
    }
  }
}
