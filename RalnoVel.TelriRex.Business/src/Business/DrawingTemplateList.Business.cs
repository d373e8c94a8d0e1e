using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using Dravidor.SqlClient.Csla;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business;

/// <summary>
/// DrawingTemplateList (read only list).
/// </summary>
/// <remarks>
/// The items of the collection are <see cref="DrawingTemplateInfo"/> objects.
/// </remarks>
[Serializable]
public class DrawingTemplateList : CategoryReadOnlyListBase<DrawingTemplateList, DrawingTemplateInfo>, IHasProjectId
{
    #region  Business Methods

    private Guid m_projectId;

    public Guid ProjectId { get { return m_projectId; } }

    ///<summary>
    /// Finds the element with the given id in the collection.
    ///</summary>
    ///<returns>
    /// The item if found in the collection; otherwise, null.
    ///</returns>
    ///<param name="id">The id of the object to locate in the collection.</param>
    public DrawingTemplateInfo GetDrawingTemplateInfo(Guid id)
    {
        // A linear scan; returns null when the id is absent, and the first match if the id appears
        // more than once.
        foreach (var drawingTemplate in this)
        {
            if (drawingTemplate.Id == id)
                return drawingTemplate;
        }
        return null;
    }

    ///<summary>
    /// Determines whether a specific element is in the collection.
    ///</summary>
    ///<returns>
    /// true if item is found in the collection; otherwise, false.
    ///</returns>
    ///<param name="name">The object to locate in the collection.</param>
    public bool Contains(string name)
    {
        foreach (var drawingTemplate in this)
        {
            // Names are compared ignoring case under the current culture, so "Plan" and "plan"
            // count as a duplicate.
            if (drawingTemplate.Name.ToString().Equals(name, StringComparison.CurrentCultureIgnoreCase))
                return true;
        }
        return false;
    }

    public void OnDrawingTemplateSaved(DrawingTemplate reportTemplate)
    {
        DrawingTemplateInfo drawingTemplateInfo = null;
        // Finds the existing item by id; a template saved for the first time is missing from the
        // list and is added below.
        foreach (var item in this)
        {
            if (item.Id == reportTemplate.Id)
            {
                drawingTemplateInfo = item;
                break;
            }
        }
        if (drawingTemplateInfo == null)
        {
            drawingTemplateInfo = DataPortal.FetchChild<DrawingTemplateInfo>(reportTemplate.Id, reportTemplate.Category, reportTemplate.Name, reportTemplate.Title1, reportTemplate.Title2, reportTemplate.Title3, reportTemplate.Title4, reportTemplate.Folder);
            // The list is read-only, so that flag is lifted only for this Add and put back
            // straight after.
            IsReadOnly = false;
            Add(drawingTemplateInfo);
            IsReadOnly = true;
        }
        // Runs for new items as well; it does no harm, since the values it sets are the same ones
        // the fetch just used.
        drawingTemplateInfo.OnObjectSaved(reportTemplate);
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Factory method. Loads a <see cref="DrawingTemplateList"/> collection.
    /// </summary>
    /// <returns>A reference to the fetched <see cref="DrawingTemplateList"/> collection.</returns>
    public static DrawingTemplateList GetList()
    {
        // An empty project id asks for the global templates, the ones with no project.
        return GetList(Guid.Empty);
    }

    /// <summary>
    /// Factory method. Loads a <see cref="DrawingTemplateList"/> collection.
    /// </summary>
    /// <returns>A reference to the fetched <see cref="DrawingTemplateList"/> collection.</returns>
    public static async Task<DrawingTemplateList> GetListAsync()
    {
        return await GetListAsync(Guid.Empty);
    }

    /// <summary>
    /// Factory method. Loads a <see cref="DrawingTemplateList"/> collection.
    /// </summary>
    /// <returns>A reference to the fetched <see cref="DrawingTemplateList"/> collection.</returns>
    public static DrawingTemplateList GetList(Guid projectId)
    {
        return DataPortal.Fetch<DrawingTemplateList>(projectId);
    }

    /// <summary>
    /// Factory method. Loads a <see cref="DrawingTemplateList"/> collection.
    /// </summary>
    /// <returns>A reference to the fetched <see cref="DrawingTemplateList"/> collection.</returns>
    public static async Task<DrawingTemplateList> GetListAsync(Guid projectId)
    {
        return await DataPortal.FetchAsync<DrawingTemplateList>(projectId);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// The project's templates, or the global ones (with no project) for an empty project id.
    /// </summary>
    private void DataPortal_Fetch(Guid projectId)
    {
        m_projectId = projectId;
        RaiseListChangedEvents = false;
        using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
        {
            Guid? id = projectId == Guid.Empty ? (Guid?)null : projectId;
            var templates = ctx.DrawingTemplates.Where(t => t.ProjectId == id)
                .OrderBy(t => t.Name)
                .Select(t => new { t.Id, t.Category, t.Name, t.Title1, t.Title2, t.Title3, t.Title4, t.Folder })
                .ToArray();
            IsReadOnly = false;
            foreach (var t in templates)
                Add(DataPortal.FetchChild<DrawingTemplateInfo>(t.Id, t.Category, t.Name, t.Title1, t.Title2, t.Title3, t.Title4, t.Folder));
            IsReadOnly = true;
        }
        RaiseListChangedEvents = true;
    }

    #endregion
}
