using System;
using Csla;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
  /// <summary>
  ///   Provides an implementation of IDrawingTitles
  /// </summary>
  [Serializable]
  public abstract class DrawingTitlesBase<T> : SortOrderListBase<T, DrawingTitle>, IDrawingTitles
    where T : DrawingTitlesBase<T>
  {
    /// <summary>
    /// Gets the line number (3 or 4).
    /// </summary>
    public byte Line { get; protected set; }

    /// <summary>
    /// Returns True if rules should be checked.
    /// </summary>
    protected override bool CheckRulesOnInsertRemoveOrSetItemIfRaiseListChangedEvents
    {
        // Returning true makes the rules run again on insert, remove and replace, which the
        // uniqueness rule on Title needs.
        get { return true; }
    }

    protected override object AddNewCore()
    {
      // A new row from a bound grid gets the next sort order, so it lands at the end of the list.
      var item = DrawingTitle.NewDrawingTitle();
      item.SortOrder = NextSortOrder;
      Add(item);
      return item;
    }


    /// <summary>
    /// Gets the drawing title (by id).
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <returns>
    /// the drawing title
    /// </returns>
    public DrawingTitle GetDrawingTitle(Guid id)
    {
      foreach (var drawingTitle in this)
      {
        if (drawingTitle.Id == id)
          return drawingTitle;
      }
      return null;
    }

    /// <summary>
    /// Gets the drawing title.
    /// </summary>
    /// <param name="title">The title.</param>
    /// <returns>The drawing title.</returns>
    public DrawingTitle GetDrawingTitle(string title)
    {
      foreach (var drawingTitle in this)
      {
        // This is an exact, case-sensitive match that returns the first hit; it returns null when
        // nothing matches or the list is empty.
        if (drawingTitle.Title == title)
          return drawingTitle;
      }
      return null;
    }

    /// <summary>
    /// Determines if an item title is contained in the list
    /// </summary>
    /// <param name="title">The title.</param>
    /// <returns>True if the item is contained in the collection</returns>
    public bool Contains(string title)
    {
      DrawingTitle drawingTitle = GetDrawingTitle(title);
      return drawingTitle != null;
    }
  }
}
