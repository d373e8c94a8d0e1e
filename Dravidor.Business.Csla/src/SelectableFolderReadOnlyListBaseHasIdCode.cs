namespace Dravidor.Business.Csla
{
  using System;
  using System.Linq;

  /// <summary>
  ///   Provides a selectable read only list that belongs to a folder and whose items have a code.
  /// </summary>
  /// <typeparam name="T">The type of the inheriting class.</typeparam>
  /// <typeparam name="C">The type of the child item in the list.</typeparam>
  [Serializable]
  public abstract class SelectableFolderReadOnlyListBaseHasIdCode<T, C> : SelectableReadOnlyListBase<T, C>, IHasFolder
    where T : SelectableFolderReadOnlyListBaseHasIdCode<T, C>
    where C : ISelectableHasId, IHasCode
  {
    /// <summary>
    ///   Gets the folder of the list.
    /// </summary>
    public string Folder { get; protected set; }

    /// <summary>
    ///   Gets the codes of all the items in the list.
    /// </summary>
    public string[] GetCodes()
    {
      // Codes are in list order; an empty list gives an empty array.
      return this.Select(item => item.Code).ToArray();
    }
  }
}
