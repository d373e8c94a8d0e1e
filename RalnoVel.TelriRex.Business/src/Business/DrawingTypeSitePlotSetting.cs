/*
 * Holds one pairing of a site name with a plot setting for a drawing type, as a CSLA editable
 * child that reads from and writes to the Entity Framework DrawingTypeSitePlotSetting entity. The
 * parent list builds it from an entity through Child_Fetch. On save, CSLA's child data portal
 * calls Child_Insert, Child_Update or Child_DeleteSelf, and the first two receive a DrawingType.
 * Insert and update both copy fields through SetData, call SaveChanges, then read LastChanged back
 * from the entity so the next update sends the latest value. DrawingTypeId has no setter: it comes
 * from the fetched entity or, at insert, from the DrawingType passed in.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business.Csla;
using Dravidor.Data.Ef;
using Csla.Data.EntityFrameworkCore;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;
using EfDrawingTypeSitePlotSetting = RalnoVel.TelriRex.DalEf.DrawingTypeSitePlotSetting;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Poco;

namespace RalnoVel.TelriRex.Business
{
  [Serializable]
  public class DrawingTypeSitePlotSetting : IdLastChangedBusinessBase<DrawingTypeSitePlotSetting>
  {
    #region Business Methods

    public static readonly PropertyInfo<Guid> DrawingTypeIdProperty = RP<Guid>(p => p.DrawingTypeId, StringsCtb.DrawingType);
    private Guid m_drawingTypeId;
    public Guid DrawingTypeId => GetProperty(DrawingTypeIdProperty, m_drawingTypeId);
    /// <summary>
    /// Reaches the drawing type through the containing list, and gives null while the object sits
    /// in no DrawingTypeSitePlotSettings list.
    /// </summary>
    internal DrawingType DrawingType
      => (Parent is DrawingTypeSitePlotSettings parent) ? parent.DrawingType : null;

    public static readonly PropertyInfo<string> SiteNameProperty = RP<string>(p => p.SiteName, StringsCtb.SiteName);
    /// <summary>
    /// Starts as an empty string so that SetData can call Trim on a newly created object that never
    /// had a site name assigned.
    /// </summary>
    private string m_siteName = string.Empty;
    [Required]
    [StringLength(50)]
    public string SiteName
    {
      get { return GetProperty(SiteNameProperty, m_siteName); }
      set { SetProperty(SiteNameProperty, ref m_siteName, value); }
    }

    public static readonly PropertyInfo<Guid> PlotSettingIdProperty = RP<Guid>(p => p.PlotSettingId, StringsCtb.PlotSetting);
    private Guid m_plotSettingId;
    public Guid PlotSettingId
    {
      get { return GetProperty(PlotSettingIdProperty, m_plotSettingId); }
      set { SetProperty(PlotSettingIdProperty, ref m_plotSettingId, value); }
    }

    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
      // base.AddBusinessRules runs first so its rules stay in force, and the plot setting rule is
      // added on top of them.
      BusinessRules.AddRule(new GuidRequiredRule(PlotSettingIdProperty));
    }

    #endregion

    #region Factory Methods

    internal static DrawingTypeSitePlotSetting NewDrawingTypeSitePlotSetting()
    {
      return DataPortal.CreateChild<DrawingTypeSitePlotSetting>();
    }

    internal static DrawingTypeSitePlotSetting GetDrawingTypeSitePlotSetting(EfDrawingTypeSitePlotSetting data)
    {
      return DataPortal.FetchChild<DrawingTypeSitePlotSetting>(data);
    }

    [RunLocal]
    protected override void Child_Create()
    {
      base.Child_Create();
    }

    private void Child_Fetch(EfDrawingTypeSitePlotSetting data)
    {
      m_id = data.Id;
      m_drawingTypeId = data.DrawingTypeId;
      m_siteName = data.SiteName;
      m_plotSettingId = data.PlotSettingId;
      m_lastChanged = data.LastChanged;
    }

    private void Child_Insert(DrawingType drawingType)
    {
      // A new child holds Guid.Empty here until this assignment, so the DrawingType passed in must
      // already carry its Id before its children are inserted.
      m_drawingTypeId = drawingType.Id;
      using (DbContextManager<EfDbContext> dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        EfDbContext ctx = dbContextManager.DbContext;
        EfDrawingTypeSitePlotSetting data = new EfDrawingTypeSitePlotSetting();
        SetData(data);
        ctx.DrawingTypeSitePlotSettings.Add(data);
        ctx.SaveChanges();
        // Copies back the LastChanged that the save left on the entity, so a later Child_Update
        // sends the current value rather than none.
        m_lastChanged = data.LastChanged;
      }
    }

    private void Child_Update(DrawingType drawingType)
    {
      using (DbContextManager<EfDbContext> dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        // A child whose own fields are unchanged returns without touching the database, even when
        // the surrounding object graph is being saved.
        if (!IsSelfDirty)
          return;
        EfDbContext ctx = dbContextManager.DbContext;
        EfDrawingTypeSitePlotSetting data = new EfDrawingTypeSitePlotSetting();
        SetData(data);
        // SetData does not copy LastChanged, so the value known from the fetch or from the last
        // save is set here on the entity before it is attached.
        data.LastChanged = m_lastChanged;
        // The entity is built fresh rather than loaded from the context, so it is attached and
        // marked modified in order to be written as an update of the row with the same Id.
        ctx.AttachAsModified(data);
        ctx.SaveChanges();
        m_lastChanged = data.LastChanged;
      }
    }

    private void SetData(EfDrawingTypeSitePlotSetting data)
    {
      data.Id = m_id;
      data.DrawingTypeId = m_drawingTypeId;
      // The trimmed value is written back to the field as well, so the object and the stored row
      // agree: " North " becomes "North" in both. The length rule checks the value before it is
      // trimmed.
      data.SiteName = m_siteName = m_siteName.Trim();
      data.PlotSettingId = m_plotSettingId;
    }

    private void Child_DeleteSelf()
    {
      using (DbContextManager<EfDbContext> dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        // Deletes by primary key alone, using the Id held since the fetch or insert.
        dbContextManager.DbContext.DeleteByPK<EfDrawingTypeSitePlotSetting>(m_id);
      }
    }

    #endregion

    #region Base Overrides

    protected override string FriendlyNameSingular => StringsCtb.DrawingTypeSitePlotSetting;
    protected override string FriendlyNamePlural => StringsCtb.DrawingTypeSitePlotSettings;

    #endregion
  }
}
