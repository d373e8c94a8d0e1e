using System;
using System.Linq;
using Csla;
using Csla.Data;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
  /// <summary>
  /// List of drawing titles for use in project specific lists 
  /// </summary>
  [Serializable]
  public class DrawingTitles : DrawingTitlesBase<DrawingTitles>
  {
    #region Factory Methods

    /// <summary>
    /// Factory method. Creates a new <see cref="DrawingTitles" /> collection (line 3).
    /// </summary>
    /// <returns>
    /// A reference to the created <see cref="DrawingTitles" /> collection.
    /// </returns>
    internal static DrawingTitles NewDrawingTitles3()
    {
      return DataPortal.CreateChild<DrawingTitles>((byte) 3);
    }

    /// <summary>
    /// Factory method. Creates a new <see cref="DrawingTitles" /> collection (line 4).
    /// </summary>
    /// <returns>
    /// A reference to the created <see cref="DrawingTitles" /> collection.
    /// </returns>
    internal static DrawingTitles NewDrawingTitles4()
    {
      return DataPortal.CreateChild<DrawingTitles>((byte) 4);
    }

    /// <summary>
    /// Factory method. Loads a <see cref="DrawingTitles" /> collection (line 3), based on given parameters.
    /// </summary>
    /// <param name="data">The drawing titles.</param>
    /// <returns>
    /// A reference to the fetched <see cref="DrawingTitles" /> collection.
    /// </returns>
    internal static DrawingTitles GetDrawingTitles3(DalEf.DrawingTitle[] data)
    {
      return GetDrawingTitles(3, data);
    }
    
    /// <summary>
    /// Factory method. Loads a <see cref="DrawingTitles" /> collection (line 4), based on given parameters.
    /// </summary>
    /// <param name="data">The drawing titles.</param>
    /// <returns>
    /// A reference to the fetched <see cref="DrawingTitles" /> collection.
    /// </returns>
    internal static DrawingTitles GetDrawingTitles4(DalEf.DrawingTitle[] data)
    {
      return GetDrawingTitles(4, data);
    }

    /// <summary>
    /// Factory method. Loads a <see cref="DrawingTitles" /> collection, based on given parameters.
    /// </summary>
    /// <param name="data">The drawing titles.</param>
    /// <returns>
    /// A reference to the fetched <see cref="DrawingTitles" /> collection.
    /// </returns>
    private static DrawingTitles GetDrawingTitles(byte line, DalEf.DrawingTitle[] data)
    {
      // The line is set after the fetch because Child_Fetch gets only the rows; until then Line is
      // still 0.
      var drawingTitles = DataPortal.FetchChild<DrawingTitles>((object)data);
      drawingTitles.Line = line;
      return drawingTitles;
    }

    #endregion

    #region Data Access

    /// <summary>
    /// Fills the new collection with copies of the default drawing titles of the given line.
    /// </summary>
    private void Child_Create(byte line)
    {
      Line = line;
      // Any line other than 3 gets the line 4 defaults.
      var defaultDrawingTitles = Line == 3 ? DefaultDrawingTitles.GetDrawingTitles3() : DefaultDrawingTitles.GetDrawingTitles4();
      // Each default is copied, not shared, so edits to a project's list never change the default
      // rows.
      foreach (var drawingTitle in defaultDrawingTitles)
        Add(DrawingTitle.NewDrawingTitle(drawingTitle));
    }

    /// <summary>
    /// Loads a collection of DrawingTitle objects from a list of given drawing titles.
    /// </summary>
    private void Child_Fetch(DalEf.DrawingTitle[] data)
    {
      // A null array leaves an empty list without an error.
      if (data == null)
        return;

      // Events are turned off during the load and back on after it, so no per-item events fire
      // while filling.
      this.RaiseListChangedEvents = false;

      foreach (var drawingTitle in data)
        Add(DrawingTitle.GetDrawingTitle(drawingTitle));

      this.RaiseListChangedEvents = true;
    }

    #endregion
  }
}
