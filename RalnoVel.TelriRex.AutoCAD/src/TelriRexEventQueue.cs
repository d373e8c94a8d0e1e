/*
 * Collects drawing object events for a document, keyed by ObjectId so that each object has at most
 * one pending item whose type is the highest ranked change reported for it. ProcessQueue groups
 * the items, flattens them into one list sorted by component type, and dispatches each item by
 * event type and component type (site datums and site points) to a handler. The handlers update
 * the in-memory model and queue redraws in the draw list; clones are paired with their originals
 * in the copy list. After the loop, the copy list resolves relationships and the draw list draws
 * and is cleared. Everything runs inside one transaction with a progress bar.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;

namespace RalnoVel.TelriRex.AutoCAD
{
    public class TelriRexEventQueue : Dictionary<ObjectId, TelriRexEventItem>
    {
        /// <summary>
        /// Change flags checked after a modified component's position is refreshed: when they are
        /// not flagged, the drawer is marked not to draw.
        /// </summary>
        public const WhatChanged WHAT_CHANGED_REDRAW = (WhatChanged.Insertion | WhatChanged.Shape);
        /// <summary>
        /// Drawers gathered during one ProcessQueue pass; they are drawn and the list is cleared at
        /// the end of the pass.
        /// </summary>
        protected ComponentDrawerList m_drawList;
        /// <summary>
        /// Pairs each clone with its original during appends; it is built over the draw list, and
        /// its relationships are processed after all items are handled.
        /// </summary>
        protected ComponentCopyList m_copyList;

        public TelriRexEventQueue()
        {
            m_drawList = new ComponentDrawerList();
            m_copyList = new ComponentCopyList(m_drawList);
        }

        /// <summary>
        /// Merges into an existing entry by raising its type to the higher ranked one, while
        /// keeping that entry's original XData and owner; for example, Modified then Erased leaves
        /// one Erased item.
        /// </summary>
        public void ToQueue(TelriRexEventItem.Type type, Dravidor.AutoCAD.IXData xdata, TelriRexDocumentEvents owner)
        {
            TelriRexEventItem item;
            this.TryGetValue(xdata.ObjectId, out item);
            if (item != null)
            {
                if (item.EventType < type)
                    item.EventType = type;
            }
            else
            {
                this[xdata.ObjectId] = new TelriRexEventItem(type, xdata, owner);
            }
        }

        /// <summary>
        /// Like ToQueue but never creates an entry; returns whether the object was already queued.
        /// </summary>
        public bool UpdateQueue(TelriRexEventItem.Type type, ObjectId objectId)
        {
            TelriRexEventItem item;
            this.TryGetValue(objectId, out item);
            if (item != null)
            {
                if (item.EventType < type)
                    item.EventType = type;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Items whose GroupId is null or empty are left out, so they are never processed and stay
        /// in the queue.
        /// </summary>
        public TelriRexEventItemListByGroupId GroupItems()
        {
            TelriRexEventItemListByGroupId itemGroup = new TelriRexEventItemListByGroupId();

            foreach (KeyValuePair<ObjectId, TelriRexEventItem> kvp in this)
            {
                TelriRexEventItem item = kvp.Value;
                string groupId = item.GroupId;
                if (string.IsNullOrEmpty(groupId))
                    continue;

                itemGroup.FindOrAdd(item);
            }

            return itemGroup;
        }

        protected ObjectIdCollection GetObjectIds()
        {
            ObjectIdCollection result = new ObjectIdCollection();

            foreach (TelriRexEventItem item in this.Values)
                result.Add(item.ObjectId);

            return result;
        }

        /// <summary>
        /// Grouping does not affect order: all buckets are merged into one list and sorted only by
        /// component type rank.
        /// </summary>
        protected TelriRexEventItemList SortQueue(TelriRexEventItemListByGroupId itemGroup)
        {
            TelriRexEventItemList list = new TelriRexEventItemList();
            foreach (KeyValuePair<string, TelriRexEventItemList> kvp in itemGroup)
            {
                TelriRexEventItemList itemList = kvp.Value;
                list.AddRange(itemList);
            }

            list.SortByProcessOrder();
            return list;
        }

        public void ProcessQueue()
        {
            try
            {
                // Nothing is set up for an empty queue: no transaction, no progress bar and no
                // drawing.
                if (this.Count == 0)
                    return;

                TelriRexEventItemListByGroupId itemGroup = GroupItems();
                TelriRexEventItemList eventItemList = SortQueue(itemGroup);

                if (eventItemList.Count > 0)
                {
                    using (new TelriRexTransaction(null, false))
                    {
                        using (Dravidor.AutoCAD.ProgressBar progress = new Dravidor.AutoCAD.ProgressBar())
                        {
                            progress.Start(StringsCta.ProcessingEvents, 0, eventItemList.Count);
                            foreach (TelriRexEventItem eventItem in eventItemList)
                            {
                                progress.MeterProgress();
                                // An item that is no longer in the queue is skipped; since the
                                // list was built from the queue, this happens only when it was
                                // removed during this loop.
                                if (this.ContainsKey(eventItem.ObjectId) == false)
                                    continue;

                                // Removed before dispatch, so the object is not handled again on a
                                // later pass even if its handler throws and swallows the error.
                                this.Remove(eventItem.ObjectId);
                                switch (eventItem.EventType)
                                {
                                    case TelriRexEventItem.Type.Appended:
                                    case TelriRexEventItem.Type.Cloned:
                                        ProcessAppend(eventItem, itemGroup);
                                        break;

                                    case TelriRexEventItem.Type.Erased:
                                    case TelriRexEventItem.Type.Unappended:
                                        ProcessErased(eventItem, itemGroup);
                                        break;

                                    case TelriRexEventItem.Type.Reappended:
                                    case TelriRexEventItem.Type.Unerased:
                                        ProcessUnerased(eventItem, itemGroup);
                                        break;

                                    case TelriRexEventItem.Type.Modified:
                                        ProcessModified(eventItem, itemGroup);
                                        break;
                                }
                            }
                        }

                        // Runs only after every item is handled, so each clone and original pair
                        // added during appends is available.
                        m_copyList.ProcessRelationships();
                        m_drawList.DrawList(null);
                        m_drawList.Clear();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
            }
        }

        /// <summary>
        /// Only component data of type SiteDatum or SitePoint is handled; any other data is dropped
        /// silently. The next three dispatchers follow the same rule.
        /// </summary>
        private void ProcessAppend(TelriRexEventItem item, TelriRexEventItemListByGroupId itemGroup)
        {
            ComponentXData xdata = item.XData as ComponentXData;
            if (xdata != null)
            {
                switch (xdata.ComponentType)
                {
                    case ComponentType.SiteDatum:
                        this.ProcessAppendSiteDatum(item, itemGroup);
                        break;

                    case ComponentType.SitePoint:
                        this.ProcessAppendSitePoint(item, itemGroup);
                        break;
                }
            }
        }

        private void ProcessErased(TelriRexEventItem item, TelriRexEventItemListByGroupId itemGroup)
        {
            ComponentXData xdata = item.XData as ComponentXData;
            if (xdata != null)
            {
                switch (xdata.ComponentType)
                {
                    case ComponentType.SiteDatum:
                        this.ProcessErasedSiteDatum(item, itemGroup);
                        break;

                    case ComponentType.SitePoint:
                        this.ProcessErasedSitePoint(item, itemGroup);
                        break;
                }
            }
        }

        private void ProcessUnerased(TelriRexEventItem item, TelriRexEventItemListByGroupId itemGroup)
        {
            ComponentXData xdata = item.XData as ComponentXData;
            if (xdata != null)
            {
                switch (xdata.ComponentType)
                {
                    case ComponentType.SiteDatum:
                        this.ProcessUnerasedSiteDatum(item, itemGroup);
                        break;

                    case ComponentType.SitePoint:
                        this.ProcessUnerasedSitePoint(item, itemGroup);
                        break;
                }
            }
        }

        private void ProcessModified(TelriRexEventItem item, TelriRexEventItemListByGroupId itemGroup)
        {
            ComponentXData xdata = item.XData as ComponentXData;
            if (xdata != null)
            {
                switch (xdata.ComponentType)
                {
                    case ComponentType.SiteDatum:
                        this.ProcessModifiedSiteDatum(item, itemGroup);
                        break;

                    case ComponentType.SitePoint:
                        this.ProcessModifiedSitePoint(item, itemGroup);
                        break;
                }
            }
        }

        /// <summary>
        /// An exception from the drawer is shown and swallowed instead of propagating to the
        /// caller.
        /// </summary>
        protected void UpdateStreamIfNotDrawn(ComponentDrawer drawer)
        {
            try
            {
                drawer.UpdateStreamIfNotDrawn();
            }
            catch (System.Exception ex)
            {
                Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the entity for write in a transaction on the entity's own database, copies the
        /// component's values into the extended data, writes that data to the entity, then stores
        /// the component's stream in the entity's stream dictionary.
        /// </summary>
        protected void UpdateXDataAndStream(IComponent component, ComponentXData xdata)
        {
            TelriRexTransaction transaction = new TelriRexTransaction(xdata.ObjectId.Database, false);
            try
            {
                Autodesk.AutoCAD.DatabaseServices.Transaction tr = transaction.Transaction;
                DBObject acadObj = tr.GetObject(xdata.ObjectId, OpenMode.ForWrite);

                xdata.RefreshFrom(component);
                xdata.SetXData(acadObj);

                StreamDictionary streamDict = new StreamDictionary(component);
                streamDict.SetXRecord(tr, acadObj);
            }
            finally
            {
                if (transaction != null)
                    transaction.Dispose();
            }
        }

        /// <summary>
        /// Builds a model copy for an appended or cloned entity, inside a TelriRexEventsScope
        /// opened with false, and points the entity at that copy.
        /// </summary>
        private void ProcessAppendSiteDatum(TelriRexEventItem item, TelriRexEventItemListByGroupId itemGroup)
        {
            using (new TelriRexEventsScope(false))
            {
                SiteDatum cloneSiteDatum = null;
                SiteDatum originalSiteDatum = null;

                try
                {
                    StreamDictionary streamDict = new StreamDictionary(item.ObjectId);
                    // When the entity carries stream data, the copy is created in the current
                    // model from that stream and the original is looked up in any model by
                    // component id; otherwise the site datum manager copies by id and returns the
                    // original through the out parameter.
                    if (streamDict.StreamData != null)
                    {
                        originalSiteDatum = SiteDatumManager.GetSiteDatumFromAnyModel(item.ComponentId, false);
                        Model model = TelriRexDocumentData.Current.Model;
                        if (model != null)
                            cloneSiteDatum = model.CopySiteDatum(streamDict.StreamData);
                    }
                    else
                    {
                        cloneSiteDatum = SiteDatumManager.CopySiteDatum(item.ComponentId, out originalSiteDatum);
                    }

                }
                catch (System.Exception ex)
                {
                    Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
                }

                // Also reached after a caught exception; the failure is written as a message with
                // the component id, and the entity is left unchanged.
                if (cloneSiteDatum == null)
                {
                    string message = Environment.NewLine + string.Format("siteDatum clone failed: ID = {0}", item.ComponentId);
                    TelriRexEvents.WriteMessage(message);
                    return;
                }

                ComponentXData xdata = item.XData as ComponentXData;
                if (xdata != null)
                {
                    // Reads the entity's current position into the data first, so the clone takes
                    // its position from the drawing before the entity is rewritten to refer to the
                    // clone.
                    xdata.RefreshFrom(item.ObjectId);
                    cloneSiteDatum.RefreshPosition(xdata);
                    this.UpdateXDataAndStream(cloneSiteDatum, xdata);
                }

                // Only clones with a known original are paired; ProcessRelationships handles the
                // pairs after the loop.
                if (originalSiteDatum != null)
                    m_copyList.AddData(cloneSiteDatum, originalSiteDatum);
            }
        }

        /// <summary>
        /// Looks up the datum in the current model by SiteDatumId; when none is found, nothing
        /// happens.
        /// </summary>
        private void ProcessErasedSiteDatum(TelriRexEventItem item, TelriRexEventItemListByGroupId itemGroup)
        {
            try
            {
                Guid siteDatumId = item.SiteDatumId;
                SiteDatum siteDatum = SiteDatumManager.GetSiteDatumFromCurrentModel(siteDatumId);
                if (siteDatum != null)
                {
                    // The drawer is added before EraseComponent, while the datum is still in the
                    // model.
                    ComponentDrawer drawer = this.m_drawList.AddDrawer(siteDatum, item.ObjectId, ComponentDrawerFlags.None, true);
                    TelriRexDocumentData.Current.Model.EraseComponent(siteDatum);
                }
            }
            catch (System.Exception ex)
            {
                Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
            }
        }

        private void ProcessUnerasedSiteDatum(TelriRexEventItem item, TelriRexEventItemListByGroupId itemGroup)
        {
            try
            {
                StreamDictionary streamDict = new StreamDictionary(item.ObjectId);
                SiteDatum siteDatum = null;
                // With stream data, the datum is rebuilt or updated from the stream and no drawer
                // is added; otherwise an existing datum is unerased in the current model and
                // queued for drawing.
                if (streamDict.StreamData != null)
                {
                    siteDatum = TelriRexDocumentData.Current.Model.AddOrUpdateComponent(ComponentType.SiteDatum, streamDict.StreamData) as SiteDatum;
                }
                else
                {
                    siteDatum = SiteDatumManager.GetSiteDatumFromCurrentModel(item.SiteDatumId);
                    if (siteDatum != null)
                    {
                        TelriRexDocumentData.Current.Model.UneraseComponent(siteDatum);
                        this.m_drawList.AddDrawer(siteDatum, item.ObjectId, ComponentDrawerFlags.None, false);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
            }
        }

        private void ProcessModifiedSiteDatum(TelriRexEventItem item, TelriRexEventItemListByGroupId itemGroup)
        {
            // Runs inside a TelriRexEventsScope opened with false and with the document locked.
            using (new TelriRexEventsScope(false))
            {
                using (new Dravidor.AutoCAD.DocumentLocker())
                {
                    try
                    {
                        // The dispatcher has already checked that the data is component data of
                        // type SiteDatum, so this id is not empty and xdata is not null.
                        Guid componentId = item.SiteDatumId;
                        ComponentXData xdata = item.XData as ComponentXData;
                        xdata.RefreshFrom(item.ObjectId);
                        // The id is reset after RefreshFrom, so the id read back from the entity
                        // does not replace the queued component id.
                        xdata.Id = componentId;

                        StreamDictionary streamDict = new StreamDictionary(item.ObjectId);
                        SiteDatum siteDatum = null;
                        if (streamDict.StreamData != null)
                            siteDatum = TelriRexDocumentData.Current.Model.AddOrUpdateComponent(ComponentType.SiteDatum, streamDict.StreamData) as SiteDatum;
                        else
                            siteDatum = SiteDatumManager.GetSiteDatumFromCurrentModel(componentId);

                        if (siteDatum != null)
                        {
                            ComponentChangeInfo changeInfo = siteDatum.RefreshPosition(xdata);

                            SiteDatumDrawerOptions options = new SiteDatumDrawerOptions(siteDatum, xdata.ObjectId, ComponentDrawerFlags.All);
                            ComponentDrawer drawer = this.m_drawList.AddOptions(options);
                            // The drawer is marked not to draw unless RefreshPosition reports
                            // changes flagged by WHAT_CHANGED_REDRAW.
                            drawer.DontDraw = !changeInfo.WhatChanged.IsFlagged(TelriRexEventQueue.WHAT_CHANGED_REDRAW);
                            // Called after DontDraw is set, and errors are handled inside the
                            // call.
                            this.UpdateStreamIfNotDrawn(drawer);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as ProcessAppendSiteDatum, using site point managers and copies.
        /// </summary>
        private void ProcessAppendSitePoint(TelriRexEventItem item, TelriRexEventItemListByGroupId itemGroup)
        {
            using (new TelriRexEventsScope(false))
            {
                SitePoint cloneSitePoint = null;
                SitePoint originalSitePoint = null;

                try
                {
                    StreamDictionary streamDict = new StreamDictionary(item.ObjectId);
                    if (streamDict.StreamData != null)
                    {
                        originalSitePoint = SitePointManager.GetSitePointFromAnyModel(item.ComponentId, false);
                        Model model = TelriRexDocumentData.Current.Model;
                        if (model != null)
                            cloneSitePoint = model.CopySitePoint(streamDict.StreamData);
                    }
                    else
                    {
                        cloneSitePoint = SitePointManager.CopySitePoint(item.ComponentId, out originalSitePoint);
                    }
                }
                catch (System.Exception ex)
                {
                    Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
                }

                // Also reached when the copy threw; the message names the component id, and the
                // entity keeps its previous data and stream.
                if (cloneSitePoint == null)
                {
                    string message = Environment.NewLine + string.Format("sitePoint clone failed: ID = {0}", item.ComponentId);
                    TelriRexEvents.WriteMessage(message);
                    return;
                }

                ComponentXData xdata = item.XData as ComponentXData;
                if (xdata != null)
                {
                    xdata.RefreshFrom(item.ObjectId);
                    cloneSitePoint.RefreshPosition(xdata);
                    this.UpdateXDataAndStream(cloneSitePoint, xdata);
                }

                // Pairs the clone with its original for ProcessRelationships; when no original was
                // found, the clone stands alone.
                if (originalSitePoint != null)
                    m_copyList.AddData(cloneSitePoint, originalSitePoint);
            }
        }

        /// <summary>
        /// Same as the site datum case: the drawer is queued before the point is erased from the
        /// current model, and an unknown id does nothing.
        /// </summary>
        private void ProcessErasedSitePoint(TelriRexEventItem item, TelriRexEventItemListByGroupId itemGroup)
        {
            try
            {
                Guid sitePointId = item.SitePointId;
                SitePoint sitePoint = SitePointManager.GetSitePointFromCurrentModel(sitePointId);
                if (sitePoint != null)
                {
                    ComponentDrawer drawer = this.m_drawList.AddDrawer(sitePoint, item.ObjectId, ComponentDrawerFlags.None, true);
                    TelriRexDocumentData.Current.Model.EraseComponent(sitePoint);
                }
            }
            catch (System.Exception ex)
            {
                Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
            }
        }

        private void ProcessUnerasedSitePoint(TelriRexEventItem item, TelriRexEventItemListByGroupId itemGroup)
        {
            try
            {
                StreamDictionary streamDict = new StreamDictionary(item.ObjectId);
                SitePoint sitePoint = null;
                // Stream data wins: the point is added or updated from the stream without a
                // drawer; otherwise an existing point is unerased and a drawer is queued.
                if (streamDict.StreamData != null)
                {
                    sitePoint = TelriRexDocumentData.Current.Model.AddOrUpdateComponent(ComponentType.SitePoint, streamDict.StreamData) as SitePoint;
                }
                else
                {
                    sitePoint = SitePointManager.GetSitePointFromCurrentModel(item.SitePointId);
                    if (sitePoint != null)
                    {
                        TelriRexDocumentData.Current.Model.UneraseComponent(sitePoint);
                        this.m_drawList.AddDrawer(sitePoint, item.ObjectId, ComponentDrawerFlags.None, false);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
            }
        }

        /// <summary>
        /// Mirrors ProcessModifiedSiteDatum for site points, inside the same events scope and
        /// document lock.
        /// </summary>
        private void ProcessModifiedSitePoint(TelriRexEventItem item, TelriRexEventItemListByGroupId itemGroup)
        {
            using (new TelriRexEventsScope(false))
            {
                using (new Dravidor.AutoCAD.DocumentLocker())
                {
                    try
                    {
                        Guid componentId = item.SitePointId;
                        ComponentXData xdata = item.XData as ComponentXData;
                        xdata.RefreshFrom(item.ObjectId);
                        // Keeps the queued component id after RefreshFrom reads the entity's data.
                        xdata.Id = componentId;

                        StreamDictionary streamDict = new StreamDictionary(item.ObjectId);
                        SitePoint sitePoint = null;
                        if (streamDict.StreamData != null)
                            sitePoint = TelriRexDocumentData.Current.Model.AddOrUpdateComponent(ComponentType.SitePoint, streamDict.StreamData) as SitePoint;
                        else
                            sitePoint = SitePointManager.GetSitePointFromCurrentModel(componentId);

                        if (sitePoint != null)
                        {
                            ComponentChangeInfo changeInfo = sitePoint.RefreshPosition(xdata);

                            SitePointDrawerOptions options = new SitePointDrawerOptions(sitePoint, xdata.ObjectId, ComponentDrawerFlags.All);
                            ComponentDrawer drawer = this.m_drawList.AddOptions(options);
                            // Left undrawn unless the refreshed position reports changes flagged
                            // by WHAT_CHANGED_REDRAW.
                            drawer.DontDraw = !changeInfo.WhatChanged.IsFlagged(TelriRexEventQueue.WHAT_CHANGED_REDRAW);

                            this.UpdateStreamIfNotDrawn(drawer);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
                    }
                }
            }
        }
    }
}
