/*
 * Orders items by comparing their SortOrder values, lowest first.
 */
namespace Dravidor.Business.Csla
{
  using System.Collections.Generic;

  public class SortOrderComparer<C> : IComparer<C>
    where C : ISortOrder
  {
    public int Compare(C x, C y)
    {
      return x.SortOrder.CompareTo(y.SortOrder);
    }
  }
}
