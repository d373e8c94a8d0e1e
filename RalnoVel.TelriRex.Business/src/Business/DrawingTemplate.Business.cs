/*
 * Holds one drawing template as an editable CSLA root, either global (empty project id) or tied to
 * a project, and maps it to the EF `DrawingTemplate` entity. The factory methods go through the
 * data portal to the matching `DataPortal_Create`, `DataPortal_Fetch` or `DataPortal_Delete`, and
 * saving reaches `DataPortal_Insert` or `DataPortal_Update`. Both of those write the row through
 * `SetData` and then save the lazily created `NameFormat` child in the same context. `SaveAsync`
 * normalizes the fields before any save. `CopyGlobalTemplates` clones global templates into a
 * project by matching drawing type names. Titles 1 and 2 are visible only while their override
 * flags are set, and those flags are derived from non-empty stored titles on fetch and copy.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;
using Dravidor.Poco;
using Dravidor.SqlClient.Csla;
using StringsBiz = Dravidor.Business.StringsBiz;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business;

/// <summary>
/// DrawingTemplate business object (editable root).
/// </summary>
[Serializable]
public class DrawingTemplate : CtBusinessBase<DrawingTemplate>, IHasId, IHasProjectId
{
    #region Constants

    /// <summary>
    /// Maximum length of `Name`, enforced by the `StringLength` attribute on that property.
    /// </summary>
    public const int NAME_MAX_LENGTH = 50;

    #endregion

    #region Business Methods

    /// <summary>
    /// Property metadata with friendly names; each getter and setter below pairs one of these with
    /// a private backing field.
    /// </summary>
    public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
    public static readonly PropertyInfo<Guid> ProjectIdProperty = RP<Guid>(p => p.ProjectId, StringsCtb.ProjectId);
    public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
    public static readonly PropertyInfo<string> CategoryProperty = RP<string>(p => p.Category, StringsBiz.Category);
    public static readonly PropertyInfo<Guid> DrawingTypeIdProperty = RP<Guid>(p => p.DrawingTypeId, StringsCtb.DrawingType);
    public static readonly PropertyInfo<string> Title1Property = RP<string>(p => p.Title1, StringsCtb.Title1);
    public static readonly PropertyInfo<string> Title2Property = RP<string>(p => p.Title2, StringsCtb.Title2);
    public static readonly PropertyInfo<string> Title3Property = RP<string>(p => p.Title3, StringsCtb.Title3);
    public static readonly PropertyInfo<string> Title4Property = RP<string>(p => p.Title4, StringsCtb.Title4);
    public static readonly PropertyInfo<Guid> DrawnByContactIdProperty = RP<Guid>(p => p.DrawnByContactId, StringsCtb.DrawnBy);
    public static readonly PropertyInfo<FolderTypePJ> FolderTypeProperty = RP<FolderTypePJ>(p => p.FolderType, StringsCtb.FolderType);
    public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);
    /// <summary>
    /// Registered as `LazyLoad`, so the field manager holds no `NameFormat` child until the
    /// `NameFormat` getter or `DataPortal_Fetch` loads one.
    /// </summary>
    public static readonly PropertyInfo<DrawingNameFormat> NameFormatProperty = RegisterProperty<DrawingNameFormat>(p => p.NameFormat, StringsCtb.DrawingNameFormat, RelationshipTypes.LazyLoad);

    /// <summary>
    /// Backing fields; the data access methods and `SaveAsync` write these directly, bypassing
    /// `SetProperty`, so those writes neither mark the object dirty nor re-run rules.
    /// </summary>
    private Guid m_id;
    private Guid m_projectId;
    private string m_name = string.Empty;
    private string m_category = string.Empty;
    private Guid m_drawingTypeId = Guid.Empty;
    private string m_title1 = string.Empty;
    private string m_title2 = string.Empty;
    private string m_title3 = string.Empty;
    private string m_title4 = string.Empty;
    private Guid m_drawnByContactId = Guid.Empty;
    private FolderTypePJ m_folderType = FolderTypePJ.Job;
    private string m_folder = string.Empty;
    /// <summary>
    /// Has no public property; it is filled from the row on fetch, sent back on update, and
    /// refreshed from the entity after each `SaveChanges`, so the next update carries the latest
    /// value.
    /// </summary>
    private DateTime m_lastChanged;
    /// <summary>
    /// Plain fields, not registered properties, so flipping a flag does not by itself mark the
    /// object dirty; only the title clear triggered by turning a flag off does.
    /// </summary>
    private bool m_overrideTitle1 = false;
    private bool m_overrideTitle2 = false;

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    public override string ToString()
    {
        // Falls back in order: trimmed name, then `NewName` for unsaved objects, then the generic
        // label; for example, a fetched template whose name is three spaces shows the generic
        // label.
        string name = m_name.Trim();
        if (name != string.Empty)
            return name;
        else if (IsNew)
            return NewName;
        else
            return StringsCtb.DrawingTemplate;
    }

    /// <summary>
    /// Gets the value of the <see cref="Id"/> property.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public Guid Id
    {
        get { return GetProperty(IdProperty, m_id); }
    }

    /// <summary>
    /// Gets the value of the <see cref="ProjectId"/> property.
    /// </summary>
    public Guid ProjectId
    {
        get { return GetProperty(ProjectIdProperty, m_projectId); }
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="Name"/> property.
    /// </summary>
    [Required, StringLength(NAME_MAX_LENGTH)]
    public string Name
    {
        get { return GetProperty(NameProperty, m_name); }
        set { SetProperty(NameProperty, ref m_name, value); }
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="Category"/> property.
    /// </summary>
    [StringLength(255)]
    public string Category
    {
        get { return GetProperty(CategoryProperty, m_category); }
        set { SetProperty(CategoryProperty, ref m_category, value); }
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="DrawingTypeId"/> property.
    /// </summary>
    public Guid DrawingTypeId
    {
        get { return GetProperty(DrawingTypeIdProperty, m_drawingTypeId); }
        set { SetProperty(DrawingTypeIdProperty, ref m_drawingTypeId, value); }
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="OverrideTitle1"/> property.
    /// </summary>
    public bool OverrideTitle1
    {
        get { return m_overrideTitle1; }
        set
        {
            // The early return keeps a repeated false from clearing the title again.
            if (m_overrideTitle1 == value)
                return;
            m_overrideTitle1 = value;
            // Turning the override off empties the stored title through its setter, so the change
            // is tracked and an empty title is what gets saved.
            if (!value)
                Title1 = string.Empty;
        }
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="Title1"/> property.
    /// </summary>
    [StringLength(255)]
    public string Title1
    {
        get
        {
            // While the override is off, the getter reports an empty title whatever `m_title1`
            // holds.
            if (m_overrideTitle1)
                return GetProperty(Title1Property, m_title1);
            return string.Empty;
        }
        set { SetProperty(Title1Property, ref m_title1, value); }
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="OverrideTitle2"/> property.
    /// </summary>
    public bool OverrideTitle2
    {
        // Same pattern as `OverrideTitle1`: a change to false clears `Title2` through its setter.
        get { return m_overrideTitle2; }
        set
        {
            if (m_overrideTitle2 == value)
                return;
            m_overrideTitle2 = value;
            if (!value)
                Title2 = string.Empty;
        }
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="Title2"/> property.
    /// </summary>
    [StringLength(255)]
    public string Title2
    {
        get
        {
            // Hidden title: empty unless `OverrideTitle2` is set.
            if (m_overrideTitle2)
                return GetProperty(Title2Property, m_title2);
            return string.Empty;
        }
        set { SetProperty(Title2Property, ref m_title2, value); }
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="Title3"/> property.
    /// </summary>
    [StringLength(255)]
    public string Title3
    {
        get { return GetProperty(Title3Property, m_title3); }
        set { SetProperty(Title3Property, ref m_title3, value); }
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="Title4"/> property.
    /// </summary>
    [StringLength(255)]
    public string Title4
    {
        get { return GetProperty(Title4Property, m_title4); }
        set { SetProperty(Title4Property, ref m_title4, value); }
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="DrawnByContactId"/> property.
    /// </summary>
    public Guid DrawnByContactId
    {
        get { return GetProperty(DrawnByContactIdProperty, m_drawnByContactId); }
        set { SetProperty(DrawnByContactIdProperty, ref m_drawnByContactId, value); }
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="FolderType"/> property.
    /// </summary>
    public FolderTypePJ FolderType
    {
        get { return GetProperty(FolderTypeProperty, m_folderType); }
        set { SetProperty(FolderTypeProperty, ref m_folderType, value); }
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="Folder"/> property.
    /// </summary>
    [StringLength(255)]
    public string Folder
    {
        get { return GetProperty(FolderProperty, m_folder); }
        set { SetProperty(FolderProperty, ref m_folder, value); }
    }

    /// <summary>
    /// Gets the value of the <see cref="NameFormat"/> property.
    /// </summary>
    public DrawingNameFormat NameFormat
    {
        get
        {
            // Creates a default child on first read with `LoadProperty`, which does not mark it
            // dirty; afterwards the same instance is returned.
            if (!FieldManager.FieldExists(NameFormatProperty))
                LoadProperty(NameFormatProperty, DrawingNameFormat.NewDrawingNameFormat());
            return GetProperty(NameFormatProperty);
        }
    }

    /// <summary>
    /// Called by `SaveAsync`, so the name format is stored without a trailing .dwg.
    /// </summary>
    private void CheckFileNameExtension()
    {
        // Eliminates trailing .dwg if included
        NameFormat.Value = PathHelper.RemoveDwgExtension(NameFormat.Value);
    }

    public override bool IsSelfDirty
    {
        get
        {
            // Counts a change made only inside `NameFormat` as a change to this object, so
            // `DataPortal_Update` still rewrites the row, whose `NameFormat` column comes from the
            // child. Reading `NameFormat` here also creates the child if it does not exist yet.
            return base.IsSelfDirty || NameFormat.IsDirty;
        }
    }

    /// <summary>
    /// Built from the `NewObject` format string with the lowercased template label; `ToString`
    /// shows it and copy creation assigns it as the initial name.
    /// </summary>
    public static string NewName
    {
        get { return string.Format(StringsBiz.NewObject, StringsCtb.DrawingTemplate.ToLower()); }
    }

    #endregion

    #region Factory Support

    /// <summary>
    /// Gives the base dirtiness without the `NameFormat` child that the `IsSelfDirty` override
    /// adds.
    /// </summary>
    private bool BaseIsSelfDirty
    {
        get { return base.IsSelfDirty; }
    }

    #endregion

    #region Save and Delete

    /// <summary>
    /// Runs before the base save: it removes the .dwg extension, then trims the text fields in
    /// place. For example, " Plan A " is stored as "Plan A". The trims write the fields directly,
    /// so they raise no change notifications and re-run no rules.
    /// </summary>
    protected override Task<DrawingTemplate> SaveAsync(bool forceUpdate, object userState, bool isSync)
    {
        CheckFileNameExtension();

        m_name = m_name.Trim();
        m_category = m_category.Trim();
        m_title1 = m_title1.Trim();
        m_title2 = m_title2.Trim();
        m_title3 = m_title3.Trim();
        m_title4 = m_title4.Trim();
        return base.SaveAsync(forceUpdate, userState, isSync);
    }

    ///<summary>
    /// Copy global templates to project.
    /// </summary>
    public static void CopyGlobalTemplates(Project project)
    {
        // The parameterless overload passes an empty project id, so this reads only global
        // templates.
        var list = DrawingTemplateList.GetList();

        if (list.Count == 0)
            return;

        // Clears the cache first so `Instance` reflects the global drawing types as they are now.
        DefaultDrawingTypes.InvalidateCache();

        var defaultDrawingTypes = DefaultDrawingTypes.Instance;
        var drawingTypes = project.DrawingTypes;

        foreach (var item in list)
        {
            // Each template is fetched in full because list items carry no drawing type id.
            var drawingTemplate = GetDrawingTemplate(item.Id);
            // A null result means the template's global drawing type no longer exists, so that
            // template is skipped.
            var defaultDrawingType = defaultDrawingTypes.GetDrawingType(drawingTemplate.DrawingTypeId);

            // Check if global drawing type was deleted
            if (defaultDrawingType == null)
                continue;

            // Find drawing type with the same name as the global one
            var drawingType = drawingTypes.GetDrawingType(defaultDrawingType.Name);

            // Check if drawing type with same name exists
            if (drawingType == null)
                continue;

            // Copy global template to the project and save it
            var newDrawingTemplate = NewDrawingTemplateCopy(drawingTemplate);
            // The copy factory sets the name to `NewName`, so the source name is restored here
            // through the setter.
            newDrawingTemplate.Name = drawingTemplate.m_name;
            // The project id and the drawing type id are set on fields, bypassing rules. The type
            // id is the project's own type with the same name, not the global one; for example, a
            // global type "Plans" maps to the project's type "Plans".
            newDrawingTemplate.m_projectId = project.Id;
            newDrawingTemplate.m_drawingTypeId = drawingType.Id;
            // Each copy is saved separately with its own `Save` call.
            newDrawingTemplate = newDrawingTemplate.Save();
        }
    }

    #endregion

    #region Validate Rules

    /// <summary>
    /// Asks the current folder type to validate the folder path and turns any non-null message into
    /// an error on `Folder`. Because `Folder` is the primary property, the rule runs when `Folder`
    /// changes or on a full `CheckRules`, not when `FolderType` changes.
    /// </summary>
    private class ValidateFolderRule : BusinessRule
    {
        protected override void Execute(IRuleContext context)
        {
            var drawingTemplate = (DrawingTemplate)context.Target;

            string message = drawingTemplate.m_folderType.ValidatePath(drawingTemplate.m_folder, FolderProperty.FriendlyName);
            if (message != null)
                context.AddErrorResult(message);
        }
    }

    protected override void AddBusinessRules()
    {
        base.AddBusinessRules();

        // An empty drawing type id breaks this rule, so every newly created template starts
        // invalid until a type is chosen.
        BusinessRules.AddRule(new GuidRequiredRule(DrawingTypeIdProperty));
        BusinessRules.AddRule(new ValidateFolderRule { PrimaryProperty = FolderProperty });
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Factory method. Creates a new <see cref="DrawingTemplate"/> object.
    /// </summary>
    /// <exception cref="DataPortalException">DataPortal.Create failed.</exception>
    public static DrawingTemplate NewDrawingTemplate()
    {
        // An empty project id creates a global template and skips the project name-format lookup
        // in `DataPortal_Create`.
        return NewDrawingTemplate(Guid.Empty);
    }

    /// <summary>
    /// Factory method. Creates a new <see cref="DrawingTemplate"/> object.
    /// </summary>
    /// <exception cref="DataPortalException">DataPortal.Create failed.</exception>
    public static DrawingTemplate NewDrawingTemplate(Guid projectId)
    {
        return DataPortal.Create<DrawingTemplate>(projectId);
    }

    /// <summary>
    /// Factory method. Creates a copy of <see cref="DrawingTemplate"/> object.
    /// </summary>
    /// <exception cref="DataPortalException">DataPortal.Create failed.</exception>
    public static DrawingTemplate NewDrawingTemplateCopy(DrawingTemplate copyFrom)
    {
        // Reaches the `RunLocal` `DataPortal_Create` overload, so the copy is built in the
        // caller's process with a fresh id and `NewName` as its name.
        return DataPortal.Create<DrawingTemplate>(copyFrom);
    }

    /// <summary>
    /// Factory method. Creates a copy of <see cref="DrawingTemplate"/> object.
    /// </summary>
    /// <exception cref="DataPortalException">DataPortal.Create failed.</exception>
    public static DrawingTemplate NewDrawingTemplateCopy(Guid projectId, DrawingTemplate copyFrom)
    {
        // Reuses the plain copy factory, then moves the copy to the given project and replaces
        // `NewName` with the source name. Rules were checked before the project id changed.
        var newDrawingTemplateCopy = NewDrawingTemplateCopy(copyFrom);
        newDrawingTemplateCopy.m_projectId = projectId;
        newDrawingTemplateCopy.Name = copyFrom.Name;
        return newDrawingTemplateCopy;
    }

    /// <summary>
    /// Factory method. Loads an existing <see cref="DrawingTemplate"/> object.
    /// </summary>
    public static DrawingTemplate GetDrawingTemplate(Guid id)
    {
        // `DataPortal_Fetch` uses `Single`, so an unknown id surfaces as an exception from the
        // data portal.
        return DataPortal.Fetch<DrawingTemplate>(id);
    }

    /// <summary>
    /// Factory method. Deletes a <see cref="DrawingTemplate"/> object.
    /// </summary>
    public static void DeleteDrawingTemplate(Guid id)
    {
        // Goes to the keyed `DataPortal_Delete` overload, which removes the row by primary key.
        DataPortal.Delete<DrawingTemplate>(id);
    }

    /// <summary>
    /// Factory method. Loads an existing <see cref="DrawingTemplate"/> object.
    /// </summary>
    public static async Task<DrawingTemplate> GetDrawingTemplateAsync(Guid id)
    {
        return await DataPortal.FetchAsync<DrawingTemplate>(id);
    }

    /// <summary>
    /// Factory method. Deletes a <see cref="DrawingTemplate"/> object.
    /// </summary>
    public static async Task DeleteDrawingTemplateAsync(Guid id)
    {
        await DataPortal.DeleteAsync<DrawingTemplate>(id);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// A project template seeds `NameFormat` from that project's stored drawing name format. If the
    /// lookup fails, for example because no project row matches and `Single` throws, the exception
    /// is swallowed and the default format stays.
    /// </summary>
    private void DataPortal_Create(Guid projectId)
    {
        m_id = Guid.NewGuid();
        m_projectId = projectId;

        if (!projectId.IsEmpty())
        {
            try
            {
                using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                {
                    var nameFormat = ctx.DbContext.Projects
                        .Where(p => p.Id == m_projectId)
                        .Select(p => p.DrawingNameFormat).Single();
                    // The first access to `NameFormat` creates the child, so this assignment sets
                    // the child's value.
                    NameFormat.Value = nameFormat;
                }
            }
            catch { }
        }

        // Runs all rules so a new object reports its broken rules, such as the empty drawing type,
        // right away.
        BusinessRules.CheckRules();
    }

    /// <summary>
    /// `RunLocal` keeps this on the client, so `copyFrom` is read directly without a server round
    /// trip.
    /// </summary>
    [RunLocal]
    private void DataPortal_Create(DrawingTemplate copyFrom)
    {
        m_id = Guid.NewGuid();
        // Everything is copied except the id, which is new, and the name, which is set to
        // `NewName` below.
        m_projectId = copyFrom.m_projectId;
        m_category = copyFrom.m_category;
        m_drawingTypeId = copyFrom.m_drawingTypeId;
        m_title1 = copyFrom.m_title1;
        m_title2 = copyFrom.m_title2;
        m_title3 = copyFrom.m_title3;
        m_title4 = copyFrom.m_title4;
        // The override flags are derived the same way as on fetch: a non-empty copied title turns
        // its override on.
        m_overrideTitle1 = m_title1 != string.Empty;
        m_overrideTitle2 = m_title2 != string.Empty;
        m_drawnByContactId = copyFrom.m_drawnByContactId;
        m_folderType = copyFrom.m_folderType;
        m_folder = copyFrom.m_folder;

        // DrawingNameFormat
        NameFormat.Value = copyFrom.NameFormat.Value;

        BusinessRules.CheckRules();
        // Assigned after `CheckRules`, directly to the field, so no rule re-runs for it; callers
        // such as `CopyGlobalTemplates` then replace it through the `Name` setter.
        m_name = NewName;
    }

    /// <summary>
    /// Loads the row with `Single`, which throws when no row matches. Fields are set directly, so
    /// the fetched object starts clean.
    /// </summary>
    private void DataPortal_Fetch(Guid id)
    {
        using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
        {
            var efDbContext = ctx.DbContext;
            var data = efDbContext.DrawingTemplates
                .Single(d => d.Id == id);

            m_id = data.Id;
            // The nullable project column becomes a `Guid`; `SetData` converts it back with
            // `ToNullable` on write.
            m_projectId = data.ProjectId.ToValue();
            m_name = data.Name;
            m_category = data.Category;
            m_drawingTypeId = data.DrawingTypeId;
            m_title1 = data.Title1;
            m_title2 = data.Title2;
            m_title3 = data.Title3;
            m_title4 = data.Title4;
            m_drawnByContactId = data.DrawnByContactId.ToValue();
            // The folder type is stored as a byte and cast back to the enum here; `SetData` does
            // the reverse.
            m_folderType = (FolderTypePJ)data.FolderType;
            m_folder = data.Folder;
            m_lastChanged = data.LastChanged;

            // A stored non-empty title means its override was on, so the getters show it again.
            // The child loaded next comes from the row's `NameFormat` column.
            m_overrideTitle1 = m_title1 != string.Empty;
            m_overrideTitle2 = m_title2 != string.Empty;

            // DrawingNameFormat
            LoadProperty(NameFormatProperty, DrawingNameFormat.GetDrawingNameFormat(data.NameFormat));
        }
    }

    /// <summary>
    /// Adds a new entity filled by `SetData`, saves it, copies `LastChanged` back, then saves the
    /// child, all inside one transaction scope.
    /// </summary>
    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Insert()
    {
        using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
        {
            var dbContext = ctx.DbContext;
            var data = new RalnoVel.TelriRex.DalEf.DrawingTemplate();
            SetData(data);

            dbContext.DrawingTemplates.Add(data);

            dbContext.SaveChanges();
            m_lastChanged = data.LastChanged;

            // `SetData` has already read `NameFormat`, which creates the child, so
            // `UpdateChildren` always finds one here.
            UpdateChildren();
        }
    }

    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Update()
    {
        using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
        {
            // The row is rewritten only when `IsSelfDirty` is true; a change made only in
            // `NameFormat` also makes it true. The child is updated in either case.
            if (IsSelfDirty)
            {
                var dbContext = ctx.DbContext;
                var data = new RalnoVel.TelriRex.DalEf.DrawingTemplate();
                SetData(data);
                // The `LastChanged` the object holds is sent along, and `AttachAsModified` marks
                // the new entity as modified so the update is written without reading the row
                // first.
                data.LastChanged = m_lastChanged;

                dbContext.AttachAsModified(data);

                dbContext.SaveChanges();
                m_lastChanged = data.LastChanged;
            }

            UpdateChildren();
        }
    }

    /// <summary>
    /// Shared by insert and update; every column is written from the backing fields. The enum
    /// becomes a byte, and the name format comes from the child's value.
    /// </summary>
    private void SetData(RalnoVel.TelriRex.DalEf.DrawingTemplate data)
    {
        data.Id = m_id;
        data.ProjectId = m_projectId.ToNullable();
        data.Name = m_name;
        data.Category = m_category;
        data.DrawingTypeId = m_drawingTypeId;
        data.Title1 = m_title1;
        data.Title2 = m_title2;
        data.Title3 = m_title3;
        data.Title4 = m_title4;
        data.DrawnByContactId = m_drawnByContactId.ToNullable();
        data.FolderType = (byte)m_folderType;
        data.Folder = m_folder;
        data.NameFormat = NameFormat.Value;
    }

    private void UpdateChildren()
    {
        // `ReadProperty` takes the child without authorization checks; `DataPortal.UpdateChild`
        // then saves it as part of the parent's save.
        DataPortal.UpdateChild(ReadProperty(NameFormatProperty));
    }

    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_DeleteSelf()
    {
        // Deleting a loaded object reuses the keyed delete with its own id.
        DataPortal_Delete(m_id);
    }

    [Transactional(TransactionalTypes.TransactionScope)]
    private void DataPortal_Delete(Guid id)
    {
        using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
        {
            var dbContext = ctx.DbContext;
            // Removes the row by primary key inside the transaction scope.
            dbContext.DeleteByPK<RalnoVel.TelriRex.DalEf.DrawingTemplate>(id);
        }
    }

    #endregion

    #region Friendly Names

    /// <summary>
    /// Label used by the base class for one template; the plural below is used for many.
    /// </summary>
    protected override string FriendlyNameSingular
    {
        get { return StringsCtb.DrawingTemplate; }
    }

    protected override string FriendlyNamePlural
    {
        get { return StringsCtb.DrawingTemplates; }
    }

    #endregion
}
