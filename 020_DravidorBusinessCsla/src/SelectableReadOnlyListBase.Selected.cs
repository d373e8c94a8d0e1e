namespace Dravidor.Business.Csla
{
  using System;
  using System.Linq;

  /// <summary>
  ///   The ticked items of a selectable read only list.
  /// </summary>
  public abstract partial class SelectableReadOnlyListBase<T, C>
  {
    /// <summary>
    /// Returns a snapshot in list order; later ticking does not change the returned array.
    /// </summary>
    public C[] GetSelectedItems()
    {
      return this.Where(item => item.Selected).ToArray();
    }

    public Guid[] GetSelectedIds()
    {
      return this.Where(item => item.Selected).Select(item => item.Id).ToArray();
    }
  }
}
