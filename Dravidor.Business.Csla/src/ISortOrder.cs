/*
 * Declares an editable object with an integer sort order, plus a constant holding that property's
 * name.
 */
using Csla.Core;

namespace Dravidor.Business.Csla
{
  public static class SortOrderBusinessBaseMgd
  {
    public const string SORT_ORDER = "SortOrder";
  }

  public interface ISortOrder : IEditableBusinessObject
  {
    int SortOrder { get; set; }
  }
}
