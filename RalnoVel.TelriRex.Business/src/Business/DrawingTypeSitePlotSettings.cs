/*
 * Holds the site plot settings of one drawing type as a CSLA child list, and its parent is
 * expected to be a DrawingType. GetDrawingTypeSitePlotSettings hands the entity array to
 * Child_Fetch, which builds one child per entity. AddNewCore creates blank children when the list
 * adds new items for binding.
 */
using System;
using Csla;
using RalnoVel.TelriRex.DalEf;
using EfDrawingTypeSitePlotSetting = RalnoVel.TelriRex.DalEf.DrawingTypeSitePlotSetting;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
  [Serializable]
  public class DrawingTypeSitePlotSettings : CoreBusinessListBase<DrawingTypeSitePlotSettings, DrawingTypeSitePlotSetting>
  {
    #region  Properties

    /// <summary>
    /// Gives null when the list's parent is not a DrawingType.
    /// </summary>
    public DrawingType DrawingType => Parent as DrawingType;

    #endregion  
    
    #region Factory Methods

    internal static DrawingTypeSitePlotSettings NewDrawingTypeSitePlotSettings()
    {
      return DataPortal.CreateChild<DrawingTypeSitePlotSettings>();
    }

    internal static DrawingTypeSitePlotSettings GetDrawingTypeSitePlotSettings(EfDrawingTypeSitePlotSetting[] data)
    {
      // Wrapping is needed because an entity array converts to object[] and would otherwise be
      // taken as the params array itself, so each entity would arrive as a separate argument.
      object[] parameters = new object[] { data };
      return DataPortal.FetchChild<DrawingTypeSitePlotSettings>(parameters);
    }

    private void Child_Fetch(EfDrawingTypeSitePlotSetting[] data)
    {
      // A null array leaves the list empty instead of failing.
      if (data == null) return;
      // List-changed events are off while loading, so the list raises no event for each added
      // item, and they are turned back on at the end.
      RaiseListChangedEvents = false;
      foreach (EfDrawingTypeSitePlotSetting drawingTypeSitePlotSetting in data)
      {
        DrawingTypeSitePlotSetting item =
          DrawingTypeSitePlotSetting.GetDrawingTypeSitePlotSetting(drawingTypeSitePlotSetting);
        Add(item);
      }

      RaiseListChangedEvents = true;
    }

    #endregion

    #region Add New

    protected override object AddNewCore()
    {
      DrawingTypeSitePlotSetting item = DrawingTypeSitePlotSetting.NewDrawingTypeSitePlotSetting();
      Add(item);
      return item;
    }

    #endregion
  }
}
