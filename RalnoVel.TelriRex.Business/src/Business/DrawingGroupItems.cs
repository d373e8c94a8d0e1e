/*
 * Holds the DrawingGroupItem children of one drawing group, at most one per drawing id through Add
 * and SetItems. Items arrive from Child_Fetch, from Add, which skips a drawing already present, or
 * from SetItems, which reshapes the list to match a given set of drawings. The InsertItem,
 * RemoveItem and SetItem overrides keep m_index in step with the list, and Child_Update rebuilds
 * it after a save.
 */
using System;
using System.Collections.Generic;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
  [Serializable]
  public class DrawingGroupItems : SelectableBusinessListBase<DrawingGroupItems, DrawingGroupItem>
  {
    /// <summary>
    /// Maps drawing id to item; written by the three item overrides and rebuilt in Child_Update.
    /// </summary>
    private Dictionary<Guid, DrawingGroupItem> m_index = new Dictionary<Guid, DrawingGroupItem>();
    #region Factory methods

    internal static DrawingGroupItems NewDrawingGroupItems()
    {
      return new DrawingGroupItems();
    }

    internal static DrawingGroupItems GetDrawingGroupItems(DrawingGroupItemData[] data)
    {
      // Passing the array as a single object keeps DataPortal from expanding it as a params list,
      // so Child_Fetch receives the whole array as one argument.
      object[] importParameters = data;
      return DataPortal.FetchChild<DrawingGroupItems>((object)importParameters);
    }

    #endregion

    #region DataPortal

    private DrawingGroupItems()
    {
      /* require use of factory methods */
    }

    private void Child_Fetch(DrawingGroupItemData[] data)
    {
      if (data == null) return;

      // Suppresses one ListChanged event per Add during the bulk load.
      RaiseListChangedEvents = false;

      foreach (var descItemData in data)
        Add(DrawingGroupItem.GetDrawingGroupItem(descItemData));

      RaiseListChangedEvents = true;
    }

    /// <summary>
    /// After the base update saves the children, the index is rebuilt from the remaining items; Add
    /// throws if two items share a drawing id.
    /// </summary>
    protected override void Child_Update(params object[] parameters)
    {
      base.Child_Update(parameters);
      m_index.Clear();
      foreach (var item in this)
        m_index.Add(item.DrawingId, item);
    }

    #endregion

    public DrawingGroupItem Add(DrawingLite drawingLite)
    {
      // A drawing already in the list returns null and adds nothing, which callers must check.
      if (GetDrawingGroupItem(drawingLite.Id) != null) return null;
      var item = DrawingGroupItem.NewDrawingGroupItem(drawingLite);
      base.Add(item);
      return item;
    }

    public void SetItems(IEnumerable<DrawingLite> drawingLites)
    {
      // Dictionary.Add throws if the input holds the same drawing id twice.
      var drawingLiteItems = new Dictionary<Guid, DrawingLite>();
      foreach (var item in drawingLites)
        drawingLiteItems.Add(item.Id, item);

      // Walks backwards so RemoveAt does not shift indices still to be visited. Example: list {A,
      // B}, input {B, C}: B is kept and dropped from the dictionary, A is removed, and C, the only
      // entry left, is added.
      for (var i = Count - 1; i >= 0; i--)
      {
        var item = this[i];
        var drawingId = item.DrawingId;
        if (drawingLiteItems.ContainsKey(drawingId))
        {
          drawingLiteItems.Remove(drawingId);
        }
        else
          RemoveAt(i);
      }

      foreach (var drawingLiteItem in drawingLiteItems)
        Add(drawingLiteItem.Value);
    }


    public void RemoveRange(DrawingGroupItem[] items)
    {
      foreach (var item in items)
        Remove(item);
    }

    public DrawingGroupItem GetDrawingGroupItem(Guid drawingId)
    {
      // A linear scan of the list, not an m_index lookup.
      foreach (var item in this)
      {
        if (item.DrawingId == drawingId) return item;
      }
      return null;
    }


    protected override void InsertItem(int index, DrawingGroupItem item)
    {
      base.InsertItem(index, item);
      m_index[item.DrawingId] = item;
    }

    protected override void RemoveItem(int index)
    {
      // Read before the base removal, which shifts the item out of this index.
      var existing = this[index];
      m_index.Remove(existing.DrawingId);
      base.RemoveItem(index);
    }

    protected override void SetItem(int index, DrawingGroupItem item)
    {
      base.SetItem(index, item);
      m_index[item.DrawingId] = item;
    }
  }
}
