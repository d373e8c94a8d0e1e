namespace Dravidor.Business.Csla
{
  using System;
  using System.Linq;

  /// <summary>
  ///   Base class for a read only list whose items can be selected.
  /// </summary>
  /// <typeparam name="T">The type of the inheriting class.</typeparam>
  /// <typeparam name="C">The type of the child item in the list.</typeparam>
  [Serializable]
  public abstract partial class SelectableReadOnlyListBase<T, C> : CoreReadOnlyListBase<T, C>
    where T : SelectableReadOnlyListBase<T, C>
    where C : ISelectableHasId
  {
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
    /// Items are read-only, so this changes only selection state and never makes anything dirty.
    /// </summary>
    public void SelectAll()
    {
      foreach (C item in this)
      {
        var selectable = (ISelectable) item;
        selectable.Selected = true;
      }
    }

    public void UnselectAll()
    {
      foreach (C item in this)
      {
        var selectable = (ISelectable) item;
        selectable.Selected = false;
      }
    }

    /// <summary>
    /// Returns the ticked items as plain objects for callers that do not know C.
    /// </summary>
    public object[] GetSelectedObjects()
    {
      return GetSelectedItems().Cast<object>().ToArray();
    }

    public int SelectedCount
    {
      // Counts by walking the whole list on each read.
      get { return this.Where(item => item.Selected).Count(); }
    }
  }
}
