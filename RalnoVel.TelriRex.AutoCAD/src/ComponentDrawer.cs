/*
 * Draws one site datum or site point into the drawing, or only refreshes the stream data on its
 * existing entity. Draw fills a missing ObjectId from the component's xdata, then passes the
 * component, id and flags to SiteDatumDrawer or SitePointDrawer under a document lock and returns
 * the id they give back. CloneEntity stamps an existing entity with a component's id and model id,
 * moves the component to the entity's position and rewrites its stream xrecord.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using RalnoVel.TelriRex.Business;
using Dravidor.AutoCAD;
using System;

namespace RalnoVel.TelriRex.AutoCAD
{
  public class ComponentDrawer
  {
    #region Constructors

    public ComponentDrawer()
    {
    }

    public ComponentDrawer(IComponent component)
    {
      Component = component;
    }

    
    public ComponentDrawer(IComponent component, ObjectId objectId, ComponentDrawerFlags flags = ComponentDrawerFlags.None, bool dontDraw = false)
    {
      Component = component;
      ObjectId = objectId;
      Flags = flags;
      DontDraw = dontDraw;
    }

    #endregion

    #region Properties

    public IComponent Component { get; set; }

    public ObjectId ObjectId { get; set; }

    public ComponentDrawerFlags Flags { get; set; }

    public bool DontDraw { get; set; }

    #endregion

    #region Methods
    
    public static ObjectId Draw(IComponent component, ObjectId objectId = default, ComponentDrawerFlags flags = ComponentDrawerFlags.None, bool dontDraw = false)
    {
      ComponentDrawer drawer = new ComponentDrawer(component, objectId, flags, dontDraw);

      return drawer.Draw();
    }

    /// <summary>
    /// The stored ObjectId comes back unchanged for a null or erased component, a skipped drawer,
    /// or a type other than SiteDatum and SitePoint. A skipped drawer rewrites stream data only
    /// when Flags includes UpdateStream.
    /// </summary>
    public ObjectId Draw()
    {
      ObjectId objectId = ObjectId;

      if (Component != null && !Component.IsErased)
      {
        using (new TelriRexEventsScope(false))
        {
          if (!DontDraw)
          {
            using (new DocumentLocker())
            {
              // Looks up the existing entity first, so the type drawer gets its id rather than a
              // null one.
              CheckObjectId();
              switch (Component.ComponentType)
              {
                case ComponentType.SiteDatum:
                  objectId = SiteDatumDrawer.Draw((SiteDatum) Component, ObjectId, Flags);
                  break;

                case ComponentType.SitePoint:
                  objectId = SitePointDrawer.Draw((SitePoint) Component, ObjectId, Flags);
                  break;
              }
            }
          }
          else if (Flags.IsFlagged(ComponentDrawerFlags.UpdateStream)) UpdateStream();
        }
      }

      return objectId;
    }

    public void CheckObjectId()
    {
      if (ObjectId.IsNull)
      {
        ComponentXData xdata = ComponentAcad.FindComponentXData(Component);
        if (xdata != null) ObjectId = xdata.ObjectId;
      }
    }

    /// <summary>
    /// Turns an empty flag set into All, the only value GetDefaultFlags returns; Draw does not call
    /// this.
    /// </summary>
    public void CheckFlags()
    {
      if (Flags == ComponentDrawerFlags.None)
      {
        Flags = GetDefaultFlags();
      }
    }

    public ComponentDrawerFlags GetDefaultFlags()
    {
      return ComponentDrawerFlags.All;
    }

    public static bool CloneEntity(ObjectId objectId, IComponent component)
    {
      return CloneEntity(objectId, component, out var _);
    }

    /// <summary>
    /// Opens the entity even if erased. Returns true once all steps finish, even when
    /// RefreshPosition gives null changeInfo; an exception is shown and gives false.
    /// </summary>
    public static bool CloneEntity(ObjectId objectId, IComponent component, out ComponentChangeInfo changeInfo)
    {
      changeInfo = null;
      try
      {
        using (TelriRexTransaction trans = new TelriRexTransaction())
        {
          Transaction transaction = trans.Transaction;
          DBObject dbObject = transaction.GetObject(objectId, OpenMode.ForRead, true);
          BlockReference blkRef = dbObject as BlockReference;

          ComponentXData xdata = new ComponentXData(dbObject)
          {
            Id = component.Id,
            ModelId = component.Model.Id
          };

          // The entity was opened for read, so it is upgraded before its xdata is written.
          if (!dbObject.IsWriteEnabled) dbObject.UpgradeOpen();

          xdata.SetXData(dbObject);
          changeInfo = ComponentAcad.RefreshPosition(component, xdata);

          StreamDictionary streamDictionary = new StreamDictionary(component);
          streamDictionary.SetXRecord(transaction, dbObject);
        }

        return true;
      }
      catch (Exception e)
      {
        e.ShowException();
      }

      return false;
    }

    public void UpdateStreamIfNotDrawn()
    {
      if (DontDraw) UpdateStream();
    }
    
    public void UpdateStream()
    {
      UpdateStream(ObjectId, Component);
    }

    /// <summary>
    /// Does nothing for an invalid id. The transaction runs on the entity's own database.
    /// </summary>
    public static void UpdateStream(ObjectId objectId, IComponent component)
    {
      if (objectId.IsValid)
      {
        using (TelriRexTransaction trans = new TelriRexTransaction(objectId.Database))
        {
          StreamDictionary streamDictionary = new StreamDictionary(component);
          Transaction transaction = trans.Transaction;
          DBObject dbObject = transaction.GetObject(objectId, OpenMode.ForWrite);
          streamDictionary.SetXRecord(transaction, dbObject);
        }
      }
    }

    #endregion
  }
}
