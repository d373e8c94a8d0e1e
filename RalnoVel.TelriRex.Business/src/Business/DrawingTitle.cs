using System;
using System.Linq;
using Csla;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.DalEf;
using System.ComponentModel.DataAnnotations;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using EfDbContextManager = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>;

namespace RalnoVel.TelriRex.Business
{
  /// <summary>
  /// Defines the base type for a drawing title
  /// </summary>
  /// <remarks>use <see cref="IProjectDrawingTitle"/> to obtain an instance</remarks>
  [System.Serializable]
  public class DrawingTitle : SortOrderBusinessBase<DrawingTitle>
  {
    #region Business Methods

    /// <summary>
    /// Maintains metadata about <see cref="Id"/> property.
    /// </summary>
    public static readonly PropertyInfo<System.Guid> IdProperty = RP<System.Guid>(p => p.Id, StringsBiz.Id);

    /// <summary>
    /// The Guid.Empty field values are kept until a create or fetch assigns real ones.
    /// </summary>
    Guid m_id = Guid.Empty;

    /// <summary>
    /// Gets the Id value
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public Guid Id
    {
      get { return GetProperty(IdProperty, m_id); }
    }

    /// <summary>
    /// Maintains metadata about <see cref="ProjectId"/> property.
    /// </summary>
    public static readonly PropertyInfo<System.Guid> ProjectIdProperty = RP<System.Guid>(p => p.ProjectId, StringsCtb.ProjectId);

    /// <summary>
    /// Guid.Empty here means the title belongs to no project; SetData writes it to the database as
    /// null.
    /// </summary>
    Guid m_projectId = Guid.Empty;

    /// <summary>
    /// Holds the stored LastChanged value, which an update sends back with the row and then
    /// refreshes from the saved data.
    /// </summary>
    DateTime m_lastChanged;

    /// <summary>
    /// Gets the ProjectId value
    /// </summary>
    public Guid ProjectId
    {
      get { return GetProperty(ProjectIdProperty, m_projectId); }
    }

    /// <summary>
    /// Maintains metadata about <see cref="Title"/> property.
    /// </summary>
    public static readonly PropertyInfo<string> TitleProperty = RP<string>(p => p.Title, StringsBiz.Title);

    /// <summary>
    /// Gets or sets the Title value
    /// </summary>
    [Required]
    [StringLength(100)]
    public string Title
    {
      get { return GetProperty(TitleProperty, m_title); }
      set { SetProperty(TitleProperty, ref m_title, value); }
    }

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      return m_title;
    }

    #endregion

    #region Validation Rules

/// <summary>
    /// Adds the business rules.
    /// </summary>
    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();

      // Title must be unique within the owning list, so the same title cannot be listed twice on
      // one line.
      BusinessRules.AddRule(new UniqueValueRule<string>(TitleProperty));
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Creates a new <see cref="DrawingTitle"/> object.
    /// </summary>
    /// <returns>A reference to the created <see cref="DrawingTitle"/>.</returns>
    internal static DrawingTitle NewDrawingTitle()
    {
      return DataPortal.CreateChild<DrawingTitle>();
    }

    /// <summary>
    /// Creates a new <see cref="DrawingTitle"/> object automatically copying all the properties from an instance.
    /// </summary>
    /// <returns>A reference to the created <see cref="DrawingTitle"/>.</returns>
    internal static DrawingTitle NewDrawingTitle(DrawingTitle copyFrom)
    {
      return DataPortal.CreateChild<DrawingTitle>(copyFrom);
    }

    /// <summary>
    /// Loads an instance from a drawing title.
    /// </summary>
    internal static DrawingTitle GetDrawingTitle(DalEf.DrawingTitle data)
    {
      return DataPortal.FetchChild<DrawingTitle>(data);
    }

    #endregion
    
    #region Data Access

    /// <summary>
    /// Initializes a new object.
    /// </summary>
    [RunLocal]
    protected override void Child_Create()
    {
      // A new id is made locally, so a fresh title has a key before it is ever saved.
      m_id = Guid.NewGuid();
      // Running the rules at once flags the empty Title as invalid until the user fills it in.
      BusinessRules.CheckRules();
    }

    /// <summary>
    /// Initializes a new object as a copy of the given one.
    /// </summary>
    [RunLocal]
    private void Child_Create(DrawingTitle copyFrom)
    {
      // A copy gets its own id and keeps no project or LastChanged from the source, so copying
      // defaults into a project adds new rows and leaves the default rows untouched.
      m_id = Guid.NewGuid();
      m_title = copyFrom.Title;
      m_sortOrder = copyFrom.SortOrder;
    }

    /// <summary>
    /// Loads a DrawingTitle object from the given data.
    /// </summary>
    private void Child_Fetch(DalEf.DrawingTitle data)
    {
      m_id = data.Id;
      // A null ProjectId in the database becomes Guid.Empty here.
      m_projectId = data.ProjectId.ToValue();
      m_title = data.Title;
      m_sortOrder = data.SortOrder;
      m_lastChanged = data.LastChanged;
    }

    /// <summary>
    /// Inserts a new DrawingTitle object in the database.
    /// </summary>
    private void Child_Insert(Project project, DrawingTitles drawingTitles)
    {
      // With no project the title keeps its current ProjectId, which for a default title is empty
      // and so saves as null.
      if (project != null)
        m_projectId = project.Id;
      Child_Insert(drawingTitles);
    }
    
    private void Child_Insert(IDrawingTitles drawingTitles)
    {
      using (var manager = EfDbContextManager.GetManager(ConnectionStringHelper.ConnectionString))
      {
        var context = manager.DbContext;
        var data = new DalEf.DrawingTitle();
        SetData(drawingTitles, data);

        context.DrawingTitles.Add(data);
        // Id and LastChanged are read back after the save because the database may have set them.
        context.SaveChanges();

        m_id = data.Id;
        m_lastChanged = data.LastChanged;
      }
    }

    /// <summary>
    /// Updates in the database all changes made to the DrawingTitle object.
    /// </summary>
    private void Child_Update(Project project, IDrawingTitles drawingTitles)
    {
      Child_Update(drawingTitles);
    }

    private void Child_Update(IDrawingTitles drawingTitles)
    {
      using (var manager = EfDbContextManager.GetManager(ConnectionStringHelper.ConnectionString))
      {
        var context = manager.DbContext;
        var data = new DalEf.DrawingTitle();
        SetData(drawingTitles, data);
        // The LastChanged value loaded earlier goes back with the row, so the database sees which
        // version this edit started from.
        data.LastChanged = m_lastChanged;
        context.AttachAsModified(data);
        context.SaveChanges();

        // Keeps the refreshed value so the next update starts from the newly saved version.
        m_lastChanged = data.LastChanged;
      }
    }

    private void SetData(IDrawingTitles drawingTitles, DalEf.DrawingTitle data)
    {
      data.Id = m_id;
      data.ProjectId = m_projectId.ToNullable();
      // Line comes from the owning list, not from the item, so a title always saves under its
      // list's line.
      data.Line = drawingTitles.Line;
      data.Title = m_title;
      data.SortOrder = m_sortOrder;
    }

    /// <summary>
    /// Self deletes the DrawingTitle object from database.
    /// </summary>
    private void Child_DeleteSelf()
    {
      using (var manager = EfDbContextManager.GetManager(ConnectionStringHelper.ConnectionString))
      {
        // The delete goes by primary key alone, so the row does not have to be loaded first.
        manager.DbContext.DeleteByPK<DalEf.DrawingTitle>(m_id);
      }
    }

    #endregion

    private string m_title = string.Empty;
    protected override string FriendlyNameSingular
    {
      get { return StringsCtb.DrawingTitle; }
    }

    protected override string FriendlyNamePlural
    {
      get { return StringsCtb.DrawingTitles; }
    }
  }
}
