/*
 * Holds one ComponentDrawer per component id and draws them in one pass. AddDrawer merges a second
 * request for the same component into the existing drawer. DrawList draws every drawer not marked
 * DontDraw inside a single transaction with a progress bar. DrawComponentIds loads every component
 * xdata on first read and caches it.
 */
using Autodesk.AutoCAD.DatabaseServices;
using RalnoVel.TelriRex.Business;
using Dravidor.AutoCAD;
using System;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.AutoCAD
{
  public class ComponentDrawerList : Dictionary<Guid, ComponentDrawer>
  {
    #region Fields

    protected ComponentXDataDictionary m_drawnComponentIds;

    #endregion

    #region Constructors

    public ComponentDrawerList()
    {
    }

    #endregion

    #region Properties

    public ComponentXDataDictionary DrawComponentIds
    {
      get
      {
        // Loaded once and reused until the setter replaces it.
        if (m_drawnComponentIds == null)
        {
          m_drawnComponentIds = new ComponentXDataDictionary();
          m_drawnComponentIds.LoadAll();
        }
        return m_drawnComponentIds;
      }
      set
      {
        m_drawnComponentIds = value;
      }
    }

    #endregion

    #region Methods
    
    /// <summary>
    /// A failing drawer's exception is shown and the loop moves on to the rest. Valid ids of drawn
    /// entities are appended to objectIds when it is given. The progress range is the full Count,
    /// but skipped drawers do not advance it.
    /// </summary>
    public void DrawList(ObjectIdCollection objectIds = null)
    {
      if (Count == 0) return;
      
      using (TelriRexTransaction trans = new TelriRexTransaction())
      {
        using (ProgressBar progress = new ProgressBar())
        {
          progress.Start(StringsCta.DrawingComponents, 0, Count);
          foreach (KeyValuePair<Guid, ComponentDrawer> pair in this)
          {
            try
            {
              ComponentDrawer drawer = pair.Value;
              
              if (drawer.DontDraw)
              {
                continue;
              }

              progress.MeterProgress();
              ObjectId objectId = drawer.Draw();

              if (objectIds != null)
              {
                if (objectId.IsValid) objectIds.Add(objectId);
              }
            }
            catch (Exception e)
            {
              e.ShowException();
            }
          }
        }
      }
    }

    /// <summary>
    /// An id not in the list is ignored; isDrawn true clears DontDraw.
    /// </summary>
    public void SetIsDrawn(Guid id, bool isDrawn = true)
    {
      if (TryGetValue(id, out ComponentDrawer drawer)) drawer.DontDraw = !isDrawn;
    }

    /// <summary>
    /// Uses ComponentAcad.FindComponentXData, which loads all xdata on each call, not the cached
    /// DrawComponentIds.
    /// </summary>
    public void CheckObjectId(ComponentDrawer drawer)
    {
      if (drawer.ObjectId.IsNull)
      {
        ComponentXData xdata = ComponentAcad.FindComponentXData(drawer.Component);
        if (xdata != null) drawer.ObjectId = xdata.ObjectId;
      }
    }
    
    public ComponentDrawer AddDrawer(IComponent component)
    {
      return AddDrawer(component, ObjectId.Null);
    }

    public ComponentDrawer AddDrawer(IComponent component, ObjectId objectId, ComponentDrawerFlags flags = ComponentDrawerFlags.None, bool dontDraw = false)
    {
      ComponentDrawer drawer = new ComponentDrawer(component, objectId, flags, dontDraw);

      return AddDrawer(drawer);
    }

    /// <summary>
    /// For a component already present, flags are combined (A and B become A | B) and a null id is
    /// filled from the new drawer. DontDraw is reset from whether the component is erased, so the
    /// incoming drawer's DontDraw is dropped.
    /// </summary>
    public ComponentDrawer AddDrawer(ComponentDrawer drawer)
    {
      ComponentDrawer existingDrawer = GetDrawer(drawer.Component);

      if (existingDrawer == null)
      {
        CheckObjectId(drawer);
        Add(drawer.Component.Id, drawer);
        return drawer;
      }
      else
      {
        existingDrawer.Flags |= drawer.Flags;
        if (existingDrawer.ObjectId.IsNull) existingDrawer.ObjectId = drawer.ObjectId;
        existingDrawer.DontDraw = existingDrawer.Component.IsErased;

        return existingDrawer;
      }
    }

    public ComponentDrawer GetDrawer(IComponent component)
    {
      if (TryGetValue(component.Id, out ComponentDrawer drawer)) return drawer;
      
      return null;
    }

    public ComponentDrawer AddOptions(SiteDatumDrawerOptions options)
    {
      // ReSharper disable once UseObjectOrCollectionInitializer
      ComponentDrawer drawer = new ComponentDrawer(options.SiteDatum, options.ObjectId, options.Flags, false);

      return AddDrawer(drawer);
    }

    public ComponentDrawer AddOptions(SitePointDrawerOptions options)
    {
      // ReSharper disable once UseObjectOrCollectionInitializer
      ComponentDrawer drawer = new ComponentDrawer(options.SitePoint, options.ObjectId, options.Flags, false);

      return AddDrawer(drawer);
    }
    #endregion
  }
}
