/*
 * Declares moves of one item up, down, to first or to last, each returning a bool, and ascending
 * or descending sorts.
 */
namespace Dravidor.Business.Csla
{
  public interface ISortOrderList
  {
    bool MoveUp(ISortOrder item);
    bool MoveDown(ISortOrder item);
    bool MoveToFirst(ISortOrder item);
    bool MoveToLast(ISortOrder item);

    void SortAscending();
    void SortDescending();
  }
}
