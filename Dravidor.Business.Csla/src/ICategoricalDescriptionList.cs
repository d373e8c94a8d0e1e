namespace Dravidor.Business.Csla
{
  /// <summary>
  /// A sort-ordered list of ICategoricalDescription items.
  /// </summary>
  public interface ICategoricalDescriptionList : ISortOrderList
  {
  }
}
