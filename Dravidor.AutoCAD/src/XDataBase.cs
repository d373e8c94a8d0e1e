using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD
{
    /// <summary>
    /// Base of the add-in's extended data. The data of an application is a list of packets, each
    /// one "{" (1002), its name (1000), its values, "}" (1002), so one packet can be found and
    /// replaced without touching the others.
    /// </summary>
    public abstract class XDataBase : IXData
    {
        private const string PACKET_START = "{";
        private const string PACKET_END = "}";

        public ObjectId ObjectId { get; set; }

        public abstract void SetXData(DBObject dbObject);

        /// <summary>
        /// True when the application name is registered in the working database; when asked, an
        /// unregistered name is registered first.
        /// </summary>
        public static bool IsRegistered(string appName, bool register)
        {
            var database = HostApplicationServices.WorkingDatabase;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var table = (RegAppTable)transaction.GetObject(database.RegAppTableId, OpenMode.ForRead);
                if (table.Has(appName))
                    return true;
                if (!register)
                    return false;
                var record = new RegAppTableRecord();
                record.Name = appName;
                table.UpgradeOpen();
                table.Add(record);
                transaction.AddNewlyCreatedDBObject(record, true);
                transaction.Commit();
                return true;
            }
        }

        /// <summary>
        /// Finds the packet of the application: startIndex is its "{", endIndex its "}".
        /// </summary>
        public static bool FindPacket(List<TypedValue> typedValues, string appName, string packetName, out int startIndex, out int endIndex)
        {
            startIndex = -1;
            endIndex = -1;
            if (typedValues == null)
                return false;
            int appStart, appEnd;
            if (!FindApplication(typedValues, appName, out appStart, out appEnd))
                return false;
            for (int i = appStart + 1; i < appEnd; i++)
            {
                if (!IsControl(typedValues[i], PACKET_START))
                    continue;
                int end = FindPacketEnd(typedValues, i, appEnd);
                if (i + 1 < end && typedValues[i + 1].TypeCode == (short)DxfCode.ExtendedDataAsciiString
                    && string.Equals(Convert.ToString(typedValues[i + 1].Value), packetName, StringComparison.OrdinalIgnoreCase))
                {
                    startIndex = i;
                    endIndex = end;
                    return true;
                }
                i = end;
            }
            return false;
        }

        /// <summary>
        /// The XData with the application's packet replaced by the given one (left out when it is
        /// null); the application's group is added when missing. Other packets and applications
        /// are kept.
        /// </summary>
        public static ResultBuffer UpdatePacket(ResultBuffer xdata, string appName, string packetName, List<TypedValue> packet)
        {
            var typedValues = xdata == null ? new List<TypedValue>() : xdata.AsArray().ToList();
            int appStart, appEnd;
            if (!FindApplication(typedValues, appName, out appStart, out appEnd))
            {
                typedValues.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, appName));
                appStart = typedValues.Count - 1;
                appEnd = typedValues.Count;
            }
            int startIndex, endIndex;
            if (FindPacket(typedValues, appName, packetName, out startIndex, out endIndex))
            {
                typedValues.RemoveRange(startIndex, endIndex - startIndex + 1);
                appEnd -= endIndex - startIndex + 1;
            }
            if (packet != null)
                typedValues.InsertRange(appEnd, packet);
            return new ResultBuffer(typedValues.ToArray());
        }

        /// <summary>
        /// The application's group: appStart is its 1001 name, appEnd the index after its last value.
        /// </summary>
        private static bool FindApplication(List<TypedValue> typedValues, string appName, out int appStart, out int appEnd)
        {
            appStart = typedValues.FindIndex(tv => tv.TypeCode == (short)DxfCode.ExtendedDataRegAppName
                && string.Equals(Convert.ToString(tv.Value), appName, StringComparison.OrdinalIgnoreCase));
            appEnd = -1;
            if (appStart < 0)
                return false;
            appEnd = appStart + 1;
            while (appEnd < typedValues.Count && typedValues[appEnd].TypeCode != (short)DxfCode.ExtendedDataRegAppName)
                appEnd++;
            return true;
        }

        /// <summary>
        /// The index of the "}" that closes the packet opened at start (nested packets included).
        /// </summary>
        private static int FindPacketEnd(List<TypedValue> typedValues, int start, int limit)
        {
            int depth = 0;
            for (int i = start; i < limit; i++)
            {
                if (IsControl(typedValues[i], PACKET_START)) depth++;
                else if (IsControl(typedValues[i], PACKET_END) && --depth == 0) return i;
            }
            return limit - 1;
        }

        private static bool IsControl(TypedValue typedValue, string value)
        {
            return typedValue.TypeCode == (short)DxfCode.ExtendedDataControlString && Convert.ToString(typedValue.Value) == value;
        }
    }
}
