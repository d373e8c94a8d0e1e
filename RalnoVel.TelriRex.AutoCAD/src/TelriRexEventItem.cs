/*
 * Describes one pending change to one drawing object: the kind of change, the object's extended
 * data, and the document tracker that queued it. The component id, type and group key are derived
 * from the extended data, falling back to empty values or the object handle when the data is not
 * component data. A stopwatch starts when the item is created.
 */
using System;
using System.Diagnostics;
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
    public class TelriRexEventItem
    {
        /// <summary>
        /// The declaration order is a rank: the queue keeps the highest value seen for an object,
        /// so Erased replaces an earlier Modified, but a later Modified does not replace Erased.
        /// </summary>
        public enum Type
        {
            Modified,    // modify entity
            Erased,      // erase entity
            Appended,    // append entity
            Reappended,  // re-append entity
            Unappended,  // un-append entity
            Unerased,    // un-erase entity
            Cloned
        }

        public Type EventType { get; set; }
        public Dravidor.AutoCAD.IXData XData { get; set; }
        /// <summary>
        /// Read through XData on each access, so an item with null XData throws here.
        /// </summary>
        public ObjectId ObjectId { get { return XData.ObjectId; } }
        public TelriRexDocumentEvents Owner { get; set; }
        public Stopwatch Stopwatch { get; protected set; }

        /// <summary>
        /// True for Erased and Unappended, the same two types the queue sends to its erase
        /// handling.
        /// </summary>
        public bool IsErased
        {
            get
            {
                switch (this.EventType)
                {
                    case TelriRexEventItem.Type.Erased:
                    case TelriRexEventItem.Type.Unappended:
                        return true;
                }

                return false;
            }
        }

        public Guid ComponentId
        {
            get
            {
                ComponentXData componentXData = this.XData as ComponentXData;
                if (componentXData != null)
                    return componentXData.Id;

                return Guid.Empty;
            }
        }

        public ComponentType ComponentType
        {
            get
            {
                ComponentXData componentXData = this.XData as ComponentXData;
                if (componentXData != null)
                    return componentXData.ComponentType;

                return ComponentType.None;
            }
        }

        /// <summary>
        /// Guid.Empty unless the component type is SitePoint; SiteDatumId below follows the same
        /// rule for SiteDatum.
        /// </summary>
        public Guid SitePointId
        {
            get
            {
                if (ComponentType == ComponentType.SitePoint)
                    return ComponentId;

                return Guid.Empty;
            }
        }

        public Guid SiteDatumId
        {
            get
            {
                if (ComponentType == ComponentType.SiteDatum)
                    return ComponentId;

                return Guid.Empty;
            }
        }

        /// <summary>
        /// Key used to group related items: the component Guid as text when it is not empty,
        /// otherwise the drawing object's handle as text.
        /// </summary>
        public string GroupId
        {
            get
            {
                Guid id = this.ComponentId;
                if (id.IsNotEmpty())
                    return id.ToString();

                return this.ObjectId.Handle.ToString();
            }
        }

        public TelriRexEventItem(TelriRexEventItem.Type type, Dravidor.AutoCAD.IXData xdata, TelriRexDocumentEvents owner)
        {
            EventType = type;
            Owner = owner;
            XData = xdata;
            Stopwatch = new Stopwatch();
            Stopwatch.Start();
        }
    }
}
