/*
 * Represents one drawing's membership in a drawing group as a CSLA child object. Its own state is
 * the group id and a DrawingLite, and every drawing property, explicit interface member included,
 * reads through that DrawingLite without holding a copy. Items come from NewDrawingGroupItem,
 * which routes to Child_Create with only the drawing, or from GetDrawingGroupItem, which routes to
 * Child_Fetch with a DrawingGroupItemData pair. On save, Child_Insert takes the group id from the
 * parent DrawingGroup and appends a link row, and Child_DeleteSelf removes the row keyed by group
 * id and drawing id.
 */
using System;
using System.ComponentModel;
using RalnoVel.TelriRex.DalEf;
using Csla;
using Csla.Data.EF6;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
  [Serializable]
  public class DrawingGroupItem : SelectableBusinessBase<DrawingGroupItem>, IDrawing
  {
    #region Properties

    #region CoreProperties

    #region Type properties

    /// <summary>
    /// Assigned only in Child_Fetch and Child_Insert, so a newly created item has no group id until
    /// it is inserted; Child_DeleteSelf uses it with the drawing id to find the link row.
    /// </summary>
    private Guid m_drawingGroupId;

    /// <summary>
    /// Drawing group id
    /// </summary>
    [DataObjectField(true, true)]
    public Guid DrawingGroupId
    {
      // The backing field is passed in, so the value comes from m_drawingGroupId rather than
      // CSLA's managed field store.
      get { return GetProperty(DrawingGroupIdProperty, m_drawingGroupId); }
    }

    /// <summary>
    /// Drawing group id
    /// </summary>
    public static readonly PropertyInfo<Guid> DrawingGroupIdProperty =
      RP<Guid>(p => p.DrawingGroupId, StringsCtb.DrawingGroupId);

    #endregion

    #endregion



    public Guid ProjectId
    {
      get { return m_drawingLite.ProjectId; }
    }

    /// <summary>
    /// Set once by Child_Create or Child_Fetch and never replaced; every drawing getter
    /// dereferences it, so it must not be null when either factory runs.
    /// </summary>
    private DrawingLite m_drawingLite;
    public Guid DrawingId
    {
      get { return m_drawingLite.Id; }
    }

    /// <summary>
    /// The IHasId identity is the drawing id, not the group id, so two items linking the same
    /// drawing into different groups share an Id.
    /// </summary>
    Guid IHasId.Id
    {
      get { return DrawingId; }
    }

    public Guid JobId
    {
      get { return m_drawingLite.JobId; }
    }

    public DrawingLite DrawingLite
    {
      get { return m_drawingLite; }
    }

    public MultiValueSortItem CategorySort
    {
      get { return m_drawingLite.CategorySort; }
    }

    public SortValueItem Number
    {
      get { return m_drawingLite.Number; }
    }

    /// <summary>
    /// The string-typed interface members flatten sort items differently: numbers return the item's
    /// Value, while revision codes below use ToString on the multi-value item.
    /// </summary>
    string IDrawingBase.Number
    {
      get { return Number.Value; }
    }

    public MultiValueSortItem CurrentRevisionCode
    {
      get { return m_drawingLite.CurrentRevisionCode; }
    }

    string IDrawing.CurrentRevisionCode
    {
      get { return CurrentRevisionCode.ToString(); }
    }

    public SortValueItem AlternativeNumber
    {
      get { return m_drawingLite.AlternativeNumber; }
    }

    string IDrawing.AlternativeNumber
    {
      get { return AlternativeNumber.Value; }
    }

    public MultiValueSortItem RevisionAlternativeCode
    {
      get { return m_drawingLite.RevisionAlternativeCode; }
    }

    string IDrawing.RevisionAlternativeCode
    {
      get { return RevisionAlternativeCode.ToString(); }
    }

    public bool IsRedundant
    {
      get { return m_drawingLite.IsRedundant; }
    }


    public string Title1
    {
      get { return m_drawingLite.Title1; }
    }

    public string Title2
    {
      get { return m_drawingLite.Title2; }
    }

    public string Title3
    {
      get { return m_drawingLite.Title3; }
    }

    public string Title4
    {
      get { return m_drawingLite.Title4; }
    }


    public string DrawingTypeName
    {
      get { return m_drawingLite.DrawingTypeName; }
    }

    public TagsValueItem OutIssueNumbers
    {
      get { return m_drawingLite.OutIssueNumbers; }
    }

    public string Classification
    {
      get { return m_drawingLite.Classification; }
    }

    public string Client
    {
      get { return m_drawingLite.Client; }
    }

    public string Comment
    {
      get { return m_drawingLite.Comment; }
    }

    public string Description
    {
      get { return m_drawingLite.Description; }
    }

    public string Identifier
    {
      get { return m_drawingLite.Identifier; }
    }

    public string Label
    {
      get { return m_drawingLite.Label; }
    }

    public string MultilineText
    {
      get { return m_drawingLite.MultilineText; }
    }

    public string Remark
    {
      get { return m_drawingLite.Remark; }
    }

    public string Subject
    {
      get { return m_drawingLite.Subject; }
    }

    public string WorkflowStatus
    {
      get { return m_drawingLite.WorkflowStatus; }
    }
    #endregion

    #region Validation and Business Rules

    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// CreateChild marks the item as new, so the parent list's update calls Child_Insert for it.
    /// </summary>
    internal static DrawingGroupItem NewDrawingGroupItem(DrawingLite drawingLite)
    {
      return DataPortal.CreateChild<DrawingGroupItem>(drawingLite);
    }

    /// <summary>
    /// FetchChild marks the item as existing, so a later save does not insert its row again.
    /// </summary>
    internal static DrawingGroupItem GetDrawingGroupItem(DrawingGroupItemData data)
    {
      return DataPortal.FetchChild<DrawingGroupItem>(data);
    }

    #endregion

    #region DataPortal

    private void Child_Create(DrawingLite drawingLite)
    {
      m_drawingLite = drawingLite;
    }

    private void Child_Fetch(DrawingGroupItemData data)
    {
      m_drawingGroupId = data.DrawingGroupId;
      m_drawingLite = data.DrawingLite;
    }

    /// <summary>
    /// The DrawingGroup argument is supplied by the parent's child update; its Id overwrites any
    /// group id held so far, so the in-memory item matches the row being written.
    /// </summary>
    private void Child_Insert(DrawingGroup drawingGroup)
    {
      m_drawingGroupId = drawingGroup.Id;

      // The row is appended to the context's batch processor instead of being saved through the
      // context here, so it is written together with the other commands queued on that processor.
      using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        ctx.DbContext.BatchProcessor.AppendInsertCommand(new DalEf.DrawingGroupItem
        {
          DrawingGroupId = m_drawingGroupId,
          DrawingId = m_drawingLite.Id
        });
      }
    }

    private void Child_DeleteSelf()
    {
      using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        // The link row is found by the pair of group id and drawing id.
        ctx.DbContext.DrawingGroupItemDelete(m_drawingGroupId, m_drawingLite.Id);
      }
    }

    #endregion

    #region NamingConventions

    protected override string FriendlyNameSingular { get { return StringsCtb.DrawingGroup; } }

    protected override string FriendlyNamePlural { get { return StringsCtb.DrawingGroups; } }

    /// <summary>
    /// Registers CategorySort with the Category display name; the CategorySort getter reads
    /// DrawingLite directly and does not use this field.
    /// </summary>
    public static readonly PropertyInfo<MultiValueSortItem> CategorySortProperty =
      RP<MultiValueSortItem>(p => p.CategorySort, StringsBiz.Category);

    #endregion
  }

  /// <summary>
  /// Carries the group id and drawing for one fetched item into Child_Fetch; the private setters
  /// leave the pair fixed after construction.
  /// </summary>
  [Serializable]
  internal class DrawingGroupItemData
  {
    public Guid DrawingGroupId { get; private set; }
    public DrawingLite DrawingLite { get; private set; }

    public DrawingGroupItemData(Guid drawingGroupId, DrawingLite drawingLite)
    {
      DrawingGroupId = drawingGroupId;
      DrawingLite = drawingLite;
    }
  }
}
