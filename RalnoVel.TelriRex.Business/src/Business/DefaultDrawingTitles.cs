using System.Linq;
using System.Threading.Tasks;
using Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;
using EfDbContextManager = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>;

namespace RalnoVel.TelriRex.Business
{
  /// <summary>
  ///   Provides default implementation of IDrawingTitles
  ///   for use when project specific titles are not set and
  ///   when reading / writing drawing titles to the database
  /// </summary>
  [System.Serializable]
  public class DefaultDrawingTitles : DrawingTitlesBase<DefaultDrawingTitles>
  {
    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      // Line tells apart the two default lists (3 or 4), so it is part of the display text.
      return StringsCtb.DrawingTitles + " " + Line;
    }

    /// <summary>
    /// Gets the default drawing titles list (line 3).
    /// </summary>
    /// <returns></returns>
    public static DefaultDrawingTitles GetDrawingTitles3()
    {
      return GetDrawingTitles(3);
    }

    /// <summary>
    /// Gets the default drawing titles list (line 3) asynchronously.
    /// </summary>
    /// <returns></returns>
    public static async Task<DefaultDrawingTitles> GetDrawingTitles3Async()
    {
      return await GetDrawingTitlesAsync(3);
    }

    /// <summary>
    /// Gets the default drawing titles list (line 4).
    /// </summary>
    /// <returns></returns>
    public static DefaultDrawingTitles GetDrawingTitles4()
    {
      return GetDrawingTitles(4);
    }

    /// <summary>
    /// Gets the default drawing titles list (line 4) asynchronously.
    /// </summary>
    /// <returns></returns>
    public static async Task<DefaultDrawingTitles> GetDrawingTitles4Async()
    {
      return await GetDrawingTitlesAsync(4);
    }

    /// <summary>
    /// Gets the default drawing titles list.
    /// </summary>
    /// <returns></returns>
    private static DefaultDrawingTitles GetDrawingTitles(byte line)
    {
      // The byte reaches DataPortal_Fetch(byte) as its criteria; it has to stay a byte or the
      // server-side fetch method will not match.
      return DataPortal.Fetch<DefaultDrawingTitles>(line);
    }

    /// <summary>
    /// Gets the default drawing titles list.
    /// </summary>
    /// <returns></returns>
    private static async Task<DefaultDrawingTitles> GetDrawingTitlesAsync(byte line)
    {
      return await DataPortal.FetchAsync<DefaultDrawingTitles>(line);
    }

    /// <summary>
    /// Loads the default drawing titles of the given line from the database.
    /// </summary>
    /// <param name="line">The line.</param>
    private void DataPortal_Fetch(byte line)
    {
      // Line is set before the query because the query filters on it; left at its default it would
      // load nothing.
      Line = line;
      using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
      {
        // Only rows with no project are defaults; ordering by SortOrder keeps the stored order
        // when loading.
        var data = from t in context.DrawingTitles
          where t.Line == Line && t.ProjectId == null
          orderby t.SortOrder
          select t;

        // Change events are turned off while filling so listeners see no per-item events during
        // the load; they must be turned back on afterwards or later edits go unreported.
        this.RaiseListChangedEvents = false;

        foreach (var drawingTitle in data)
          Add(DrawingTitle.GetDrawingTitle(drawingTitle));

        this.RaiseListChangedEvents = true;
      }
    }

    /// <summary>
    /// Saves drawing titles to the database.
    /// </summary>
    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Update()
    {
      // The base update runs first, then the children are written through one shared context
      // manager, so every insert, update and delete joins the same transaction scope.
      base.DataPortal_Update();
      using (EfDbContextManager.GetManager(ConnectionStringHelper.ConnectionString))
      {
        Child_Update(this);
      }
    }
  }
}
