/*
 * Reads and writes a component's Id, model Id, type and placement as AutoCAD extended data under
 * the CTRK_SITE application name, with each value in its own brace-delimited packet. The Load
 * methods read each packet from an object's XData into the protected fields, and the DBObject and
 * ObjectId overloads of RefreshFrom call them. Another RefreshFrom overload fills the same fields
 * from a business component instead. The Make methods build packets from the fields, UpdateXData
 * merges them into the existing buffer through XDataBase.UpdatePacket, and SetXData assigns the
 * result back to the object. A value that is not set produces a null packet rather than an empty
 * one.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq ;
using Microsoft.Win32;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

using Dravidor.AutoCAD;

namespace RalnoVel.TelriRex.AutoCAD
{
    public class ComponentXData : Dravidor.AutoCAD.XDataBase
    {
        /// <summary>
        /// These strings are the keys passed to FindPacket and UpdatePacket, with CTRK_SITE
        /// grouping the four packet names, so renaming any of them stops packets already in
        /// drawings from being found.
        /// </summary>
        public const string CTRK_SITE = "CTRK_SITE";
        public const string CTRK_COMPONENT_TYPE = "CTRK_ComponentType";
        public const string CTRK_ID = "CTRK_Id";
        public const string CTRK_COORDINATES = "CTRK_Coordinates";
        public const string CTRK_MODEL = "CTRK_Model";

        protected Guid m_id;
        protected Guid m_modelId;
        protected RalnoVel.TelriRex.Business.ComponentType m_componentType;
        /// <summary>
        /// Controls the four placement fields below: when false, Coordinates and
        /// MakeCoordinatesPacket ignore their contents.
        /// </summary>
        protected bool m_hasCoordinates;
        protected Point3d m_insertionPoint;
        protected Vector3d m_xAxis;
        protected Vector3d m_yAxis;
        protected Vector3d m_zAxis;

        public ComponentXData()
        {
        }

        public ComponentXData(DBObject dbObject)
        {
            RefreshFrom(dbObject);
        }

        public ComponentXData(ObjectId objectId)
        {
            RefreshFrom(objectId);
        }

        public ComponentXData(RalnoVel.TelriRex.Business.IComponent component)
        {
            RefreshFrom(component);
        }

        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Setting true has no effect; only false changes state, by clearing the Guid to empty.
        /// </summary>
        public Boolean HasId
        {
            get { return m_id.IsNotEmpty(); }
            set { if (!value) m_id = Guid.Empty; }
        }

        public Guid ModelId
        {
            get { return m_modelId; }
            set { m_modelId = value; }
        }

        public Boolean HasModelId
        {
            get { return m_modelId.IsNotEmpty(); }
            set { if (!value) m_modelId = Guid.Empty; }
        }

        public RalnoVel.TelriRex.Business.ComponentType ComponentType
        {
            get { return m_componentType; }
            set { m_componentType = value; }
        }

        public Boolean HasCoordinates
        {
            get { return m_hasCoordinates; }
            set { m_hasCoordinates = value; }
        }

        public Point3d InsertionPoint
        {
            get { return m_insertionPoint; }
            set { m_insertionPoint = value; }
        }

        public Vector3d XAxis
        {
            get { return m_xAxis; }
            set { m_xAxis = value; }
        }

        public Vector3d YAxis
        {
            get { return m_yAxis; }
            set { m_yAxis = value; }
        }

        public Vector3d ZAxis
        {
            get { return m_zAxis; }
            set { m_zAxis = value; }
        }

        /// <summary>
        /// The getter builds a new Coordinates on every call, or returns null when no placement is
        /// flagged. The setter given null only clears the flag and leaves the stored point and axes
        /// as they were.
        /// </summary>
        public Coordinates Coordinates
        {
            get 
            { 
                if(!HasCoordinates)
                    return null;
                return new Coordinates (InsertionPoint, XAxis, YAxis, ZAxis);
            }
            set 
            {
                if(value == null)
                    HasCoordinates = false;
                else
                {
                    HasCoordinates = true;
                    InsertionPoint = value.Origin;
                    XAxis = value.XAxis;
                    YAxis = value.YAxis;
                    ZAxis = value.ZAxis;
                }
            }
        }

        /// <summary>
        /// Resets to Guid.Empty first, so a missing buffer, a missing packet, a wrong type code or
        /// text that cannot be parsed all leave HasId false.
        /// </summary>
        protected void LoadId(DBObject dbObject)
        {
            m_id = Guid.Empty;

            ResultBuffer resultBuffer = dbObject.XData;
            if (resultBuffer != null)
            {
                Int32 startIndex;
                Int32 endIndex;
                List<TypedValue> typedValues;

                typedValues = resultBuffer.ToList();
                if (XDataBase.FindPacket(typedValues, CTRK_SITE, CTRK_ID, out startIndex, out endIndex))
                {
                    // Skips the opening brace and the packet name, which matches the layout
                    // MakeIdPacket writes ("{", name, value, "}"). The endIndex check covers a
                    // packet that ends before any value.
                    Int32 n = startIndex + 2;
                    if (n <= endIndex)
                    {
                        TypedValue typedValue = typedValues[n++];
                        // When the text does not parse, Guid.TryParse sets m_id to Guid.Empty.
                        if (typedValue.TypeCode == (Int32)DxfCode.ExtendedDataAsciiString)
                            Guid.TryParse(typedValue.Value.ToString(), out m_id);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as LoadId, but for the model Guid.
        /// </summary>
        protected void LoadModel(DBObject dbObject)
        {
            m_modelId = Guid.Empty;

            ResultBuffer resultBuffer = dbObject.XData;
            if (resultBuffer != null)
            {
                Int32 startIndex;
                Int32 endIndex;
                List<TypedValue> typedValues;

                typedValues = resultBuffer.ToList();
                if (XDataBase.FindPacket(typedValues, CTRK_SITE, CTRK_MODEL, out startIndex, out endIndex))
                {
                    Int32 n = startIndex + 2;
                    if (n <= endIndex)
                    {
                        TypedValue typedValue = typedValues[n++];
                        if (typedValue.TypeCode == (Int32)DxfCode.ExtendedDataAsciiString)
                            Guid.TryParse(typedValue.Value.ToString(), out m_modelId);
                    }
                }
            }
        }

        /// <summary>
        /// The Int32 entry is cast to the enum without a range check, so an integer that has no
        /// matching member is still stored as the type.
        /// </summary>
        protected void LoadComponentType(DBObject dbObject)
        {
            m_componentType = RalnoVel.TelriRex.Business.ComponentType.None;

            ResultBuffer resultBuffer = dbObject.XData;
            if (resultBuffer != null)
            {
                Int32 startIndex;
                Int32 endIndex;
                List<TypedValue> typedValues;

                typedValues = resultBuffer.ToList();
                if (XDataBase.FindPacket(typedValues, CTRK_SITE, CTRK_COMPONENT_TYPE, out startIndex, out endIndex))
                {
                    Int32 n = startIndex + 2;
                    if (n <= endIndex)
                    {
                        TypedValue typedValue = typedValues[n++];
                        if (typedValue.TypeCode == (Int32)DxfCode.ExtendedDataInteger32)
                            m_componentType = (RalnoVel.TelriRex.Business.ComponentType)System.Convert.ToInt32(typedValue.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Reads four entries in a fixed order: the insertion point as a world coordinate, then the
        /// X, Y and Z axes, each a world direction stored as a point. A missing entry or an
        /// unexpected type code returns early with m_hasCoordinates still false, but any fields
        /// read before that point keep their new values.
        /// </summary>
        protected void LoadCoordinates(DBObject dbObject)
        {
            m_hasCoordinates = false;

            ResultBuffer resultBuffer = dbObject.XData;
            if (resultBuffer != null)
            {
                Int32 startIndex;
                Int32 endIndex;
                List<TypedValue> typedValues;

                typedValues = resultBuffer.ToList();
                if (XDataBase.FindPacket(typedValues, CTRK_SITE, CTRK_COORDINATES, out startIndex, out endIndex))
                {
                    if (startIndex + 2 <= endIndex)
                    {
                        Int32 n = startIndex + 2;
                        TypedValue typedValue;

                        typedValue = typedValues[n++];
                        if (typedValue.TypeCode != (Int32)DxfCode.ExtendedDataWorldXCoordinate)
                            return;
                        m_insertionPoint = (Point3d)typedValue.Value;

                        if (n > endIndex)
                            return;
                        typedValue = typedValues[n++];
                        if (typedValue.TypeCode != (Int32)DxfCode.ExtendedDataWorldXDir)
                            return;
                        // Directions are stored in XData as Point3d, so GetAsVector turns them
                        // back into vectors, and MakeCoordinatesPacket reverses this with
                        // AsPoint3d.
                        m_xAxis = ((Point3d)typedValue.Value).GetAsVector();

                        if (n > endIndex)
                            return;
                        typedValue = typedValues[n++];
                        if (typedValue.TypeCode != (Int32)DxfCode.ExtendedDataWorldXDir)
                            return;
                        m_yAxis = ((Point3d)typedValue.Value).GetAsVector();

                        if (n > endIndex)
                            return;
                        typedValue = typedValues[n++];
                        if (typedValue.TypeCode != (Int32)DxfCode.ExtendedDataWorldXDir)
                            return;
                        m_zAxis = ((Point3d)typedValue.Value).GetAsVector();

                        // This flag is reached only when all four entries have been read in order.
                        m_hasCoordinates = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when there is no Id, and UpdateXData passes that null on for the CTRK_ID
        /// packet.
        /// </summary>
        protected List<TypedValue> MakeIdPacket()
        {
            if (!HasId)
                return null;
            List<TypedValue> typedValues = new List<TypedValue>();
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataControlString, "{"));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataAsciiString, CTRK_ID));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataAsciiString, m_id.ToString ()));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataControlString, "}"));
            return typedValues;
        }

        protected List<TypedValue> MakeModelPacket()
        {
            if (!HasModelId)
                return null;
            List<TypedValue> typedValues = new List<TypedValue>();
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataControlString, "{"));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataAsciiString, CTRK_MODEL));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataAsciiString, m_modelId.ToString()));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataControlString, "}"));
            return typedValues;
        }

        /// <summary>
        /// ComponentType.None means "not set": a None type is never written, and LoadComponentType
        /// returns None when the packet is absent.
        /// </summary>
        protected List<TypedValue> MakeComponentTypePacket()
        {
            if (m_componentType == RalnoVel.TelriRex.Business.ComponentType.None)
                return null;
            List<TypedValue> typedValues = new List<TypedValue>();
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataControlString, "{"));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataAsciiString, CTRK_COMPONENT_TYPE));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataInteger32, m_componentType));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataControlString, "}"));
            return typedValues;
        }

        /// <summary>
        /// Emits seven entries (brace, name, point, three axis directions, brace) in exactly the
        /// order LoadCoordinates expects to read them.
        /// </summary>
        protected List<TypedValue> MakeCoordinatesPacket()
        {
            if (!HasCoordinates)
                return null;
            List<TypedValue> typedValues = new List<TypedValue>();
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataControlString, "{"));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataAsciiString, CTRK_COORDINATES));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataWorldXCoordinate, m_insertionPoint));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataWorldXDir, m_xAxis.AsPoint3d()));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataWorldXDir, m_yAxis.AsPoint3d()));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataWorldXDir, m_zAxis.AsPoint3d()));
            typedValues.Add(new TypedValue((Int32)DxfCode.ExtendedDataControlString, "}"));
            return typedValues;
        }

        /// <summary>
        /// An invalid id leaves all current values unchanged. The object is opened for read inside
        /// an AutoTransaction, which is disposed once loading is done.
        /// </summary>
        public virtual void RefreshFrom(ObjectId objectId)
        {
            if (objectId.IsValid)
            {
                using (Dravidor.AutoCAD.AutoTransaction autoTransaction = new Dravidor.AutoCAD.AutoTransaction())
                {
                    DBObject dbObject = autoTransaction.Transaction.GetObject(objectId, OpenMode.ForRead);
                    RefreshFrom(dbObject);
                }
            }
        }

        /// <summary>
        /// Each Load method resets its own field before reading, so values from an earlier object
        /// do not carry over. Any exception, including one from a null dbObject, goes to
        /// AutoCADUtilities.ShowException instead of propagating, and fields loaded before it keep
        /// their values.
        /// </summary>
        public virtual void RefreshFrom(DBObject dbObject)
        {
            try
            {
                ObjectId = dbObject.ObjectId;
                LoadId(dbObject);
                LoadModel(dbObject);
                LoadComponentType(dbObject);
                LoadCoordinates(dbObject);
            }
            catch (Exception e)
            {
                AutoCADUtilities.ShowException(e);
            }
        }

        /// <summary>
        /// Only the in-memory fields are filled, and SetXData must be called afterwards to store
        /// them on an object. When the component has no coordinates, HasCoordinates and the
        /// placement fields keep their earlier values. component.Model is dereferenced directly, so
        /// it must not be null.
        /// </summary>
        public virtual void RefreshFrom(RalnoVel.TelriRex.Business.IComponent component)
        {
            Id = component.Id;
            ModelId = component.Model.Id;
            ComponentType = component.ComponentType;
            var coordinates = component.Coordinates;
            if (coordinates != null)
            {
                HasCoordinates = true;
                InsertionPoint = coordinates.Origin.AsAcadPoint3d();
                XAxis = coordinates.XAxis.AsAcadVector3d();
                YAxis = coordinates.YAxis.AsAcadVector3d();
                ZAxis = coordinates.ZAxis.AsAcadVector3d();
            }
        }

        /// <summary>
        /// Each call handles one named packet and feeds the buffer it returns into the next call;
        /// for any value that is not set, a null packet is passed. Overrides can add their own
        /// packets at this point.
        /// </summary>
        protected virtual ResultBuffer UpdateXData(ResultBuffer xdata)
        {
            xdata = XDataBase.UpdatePacket(xdata, CTRK_SITE, CTRK_ID, MakeIdPacket());
            xdata = XDataBase.UpdatePacket(xdata, CTRK_SITE, CTRK_MODEL, MakeModelPacket());
            xdata = XDataBase.UpdatePacket(xdata, CTRK_SITE, CTRK_COMPONENT_TYPE, MakeComponentTypePacket());
            xdata = XDataBase.UpdatePacket(xdata, CTRK_SITE, CTRK_COORDINATES, MakeCoordinatesPacket());
            return xdata;
        }

        /// <summary>
        /// Registration runs before any XData is assigned. The buffer is read and merged while the
        /// object may still be open for read, because only the assignment needs write mode, which
        /// UpgradeOpen provides.
        /// </summary>
        public override void SetXData(DBObject dbObject)
        {
            TelriRexXData.RegisterAll();
            ObjectId = dbObject.ObjectId;

            ResultBuffer xdata = dbObject.XData;
            xdata = UpdateXData(xdata);
            if (!dbObject.IsWriteEnabled)
                dbObject.UpgradeOpen();
            dbObject.XData = xdata;
        }
    }
}
