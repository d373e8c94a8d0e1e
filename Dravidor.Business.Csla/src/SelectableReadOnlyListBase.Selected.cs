namespace Dravidor.Business.Csla
{
  using System;
  using System.Collections.Generic;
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

    /// <summary>
    /// Ticks exactly the items whose ids are given and unticks the rest.
    /// </summary>
    public void SelectItems(Guid[] ids)
    {
      var idSet = new HashSet<Guid>(ids ?? new Guid[0]);
      foreach (C item in this)
        item.Selected = idSet.Contains(item.Id);
    }

    /// <summary>
    /// Carries the ticks of another (e.g. the previously loaded) list over by id; a null list
    /// changes nothing.
    /// </summary>
    public void SelectItems(T otherList)
    {
      if (otherList == null) return;
      SelectItems(otherList.GetSelectedIds());
    }

    /// <summary>
    /// The ticked items as text, comma separated; with none ticked, "(None)" when noneIfEmpty,
    /// else an empty string.
    /// </summary>
    public string ToStringSelected(bool noneIfEmpty)
    {
      var selected = GetSelectedItems();
      if (selected.Length == 0) return noneIfEmpty ? StringsBiz.None : string.Empty;
      return string.Join(", ", selected.Select(item => item.ToString()));
    }
  }
}
