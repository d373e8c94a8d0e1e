namespace Dravidor.Business.Csla
{
  using System;

  /// <summary>
  /// Base class for a BusinessListBase that has the possibility to Selected a or more items, 
  /// and with helpers properties and methods to access the selected items.
  /// </summary>
  /// <typeparam name="C">The type of the child item in the list.</typeparam>
  [Serializable]
  public class SelectableBusinessListBase<T, C> : CoreBusinessListBase<T, C>
    where T : SelectableBusinessListBase<T, C>
    where C : SelectableBusinessBase<C>, IHasId
  {
    /// <summary>
    /// True when at least one item is ticked; an empty list gives false.
    /// </summary>
    public bool IsAnySelected
    {
      get
      {
        foreach (C item in this)
        {
          var selectable = (ISelectable) item;
          if (selectable.Selected)
            return true;
        }

        return false;
      }
    }

    /// <summary>
    /// An empty list gives true, since no item is unticked.
    /// </summary>
    public bool IsAllSelected
    {
      get
      {
        foreach (C item in this)
        {
          var selectable = (ISelectable) item;
          if (!selectable.Selected)
            return false;
        }

        return true;
      }
    }

    /// <summary>
    /// Ticks every item through SelectableBusinessBase.Selected, which leaves items clean and
    /// raises an event only for those that change.
    /// </summary>
    public void SelectAll()
    {
      foreach (C item in this)
      {
        var selectable = (ISelectable) item;
        selectable.Selected = true;
      }
    }
  }
}
