using System;
using System.Linq;
using Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;
using EfDbContextManager = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>;

namespace RalnoVel.TelriRex.Business
{
  /// <summary>
  /// Provides a default implementation of IDrawingTypes
  /// for use when project specific types are not set and
  /// when reading / writing drawing types to the database
  /// </summary>
  [System.Serializable]
  public class DefaultDrawingTypes : DrawingTypesBase<DefaultDrawingTypes>
  {
    #region Singleton

    /// <summary>Holds a reference to Singleton Instance</summary>
    [NotUndoable]
    static DefaultDrawingTypes s_instance;

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      return StringsCtb.DrawingTypes;
    }
    #endregion

    #region Factory Methods

    /// <summary>
    /// Holds the default drawing types
    /// </summary>
    /// <value></value>
    public static DefaultDrawingTypes Instance
    {
      get
      {
        // The first read loads from the database and later reads reuse that list until
        // InvalidateCache is called.
        if (s_instance == null)
          s_instance = GetDrawingTypes();
        return s_instance;
      }
    }

    /// <summary>
    /// Invalidate the singleton
    /// </summary>
    public static void InvalidateCache()
    {
      // Clearing the reference makes the next Instance read load the list again, so call it after
      // the defaults are saved.
      s_instance = null;
    }

    #endregion

    /// <summary>
    /// Gets the default drawing types list.
    /// </summary>
    /// <returns></returns>
    public static DefaultDrawingTypes GetDrawingTypes()
    {
      return DataPortal.Fetch<DefaultDrawingTypes>();
    }

    /// <summary>
    /// Gets the default drawing types list.
    /// </summary>
    /// <returns></returns>
    public static async System.Threading.Tasks.Task<DefaultDrawingTypes> GetDrawingTypesAsync()
    {
      return await DataPortal.FetchAsync<DefaultDrawingTypes>();
    }

    private void DataPortal_Fetch()
    {
      using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
      {
        var drawingTypes = from t in context.DrawingTypes
          where t.ProjectId == null
          orderby t.SortOrder
          select t;

        // All default site plot settings are loaded in one query, ordered by type and then site
        // name, so each type's settings keep that order when they are matched in the loop.
        var drawingTypeSitePlotSettings = (context.DrawingTypeSitePlotSettings.Select(s => new {s, t = s.DrawingType}).Where(h => h.t.ProjectId == null).OrderBy(h => h.t.SortOrder).ThenBy(h => h.s.SiteName)
          .Select(h => h.s)).ToArray();

        RaiseListChangedEvents = false;
        foreach (var drawingType in drawingTypes)
        {
          var dalEfDrawingType = new DalEfDrawingType(drawingType);
          // Each type scans the whole settings array; a setting whose type matches no loaded type
          // is never added.
          foreach (var drawingTypeSitePlotSetting in drawingTypeSitePlotSettings)
          {
            if (drawingTypeSitePlotSetting.DrawingTypeId == dalEfDrawingType.DrawingType.Id)
              dalEfDrawingType.SitePlotSettings.Add(drawingTypeSitePlotSetting);
          }

          Add(DrawingType.GetDrawingType(dalEfDrawingType));
        }
        RaiseListChangedEvents = true;
      }
    }

    /// <summary>
    /// The whole save runs in one transaction scope, so if one child fails nothing is written.
    /// </summary>
    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Update()
    {
      base.DataPortal_Update();
      using(EfDbContextManager.GetManager(ConnectionStringHelper.ConnectionString))
      {
        Child_Update();
      }
    }
  }
}
