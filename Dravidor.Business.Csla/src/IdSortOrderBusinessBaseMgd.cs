namespace Dravidor.Business.Csla
{
  using System;
  using System.ComponentModel;
  using System.Linq.Expressions;
  using global::Csla;

  /// <summary>
  ///   Provides an Id-based implementation of <see cref="SortOrderBusinessBaseMgd{T}" />.
  /// </summary>
  /// <typeparam name="T">The type of the class that implements this abstract base class.</typeparam>
  [Serializable]
  public abstract class IdSortOrderBusinessBaseMgd<T> : SortOrderBusinessBaseMgd<T>, IHasId
    where T : IdSortOrderBusinessBaseMgd<T>
  {
    /// <summary>
    ///   The backing field for <see cref="Id" /> property.
    /// </summary>
    public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(p => p.Id, StringsBiz.Id);

    /// <summary>
    ///   Gets or sets the Id.
    /// </summary>
    [DataObjectField(true, true)]
    public Guid Id
    {
      get { return GetProperty(IdProperty); }
      set { SetProperty(IdProperty, value); }
    }

    /// <summary>
    /// A new Guid is assigned before the base create so the base code already sees the object's Id.
    /// </summary>
    protected override void DataPortal_Create()
    {
      // Setting Id here goes through SetProperty, so authorization and rules apply to it.
      Id = Guid.NewGuid();
      base.DataPortal_Create();
    }

    /// <summary>
    /// Child objects get their Guid the same way as root objects, so every new instance has a
    /// distinct Id.
    /// </summary>
    protected override void Child_Create()
    {
      Id = Guid.NewGuid();
      base.Child_Create();
    }
  }
}
