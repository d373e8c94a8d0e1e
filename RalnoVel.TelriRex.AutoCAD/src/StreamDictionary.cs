using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Dravidor.AutoCAD;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// A component's full data (its stream) kept with the entity that draws it, in an Xrecord of
    /// the entity's extension dictionary, so a copied entity carries its component into another
    /// drawing or model. The bytes are stored as binary chunks of at most 127 bytes.
    /// </summary>
    public class StreamDictionary : IXrecord
    {
        public const string CTRK_STREAM = "CTRK_Stream";
        private const int CHUNK_SIZE = 127;

        /// <summary>
        /// The stream of the component (a site datum or a site point).
        /// </summary>
        public StreamDictionary(IComponent component)
        {
            if (component is SiteDatum siteDatum)
                StreamData = siteDatum.GetStreamBytes();
            else if (component is SitePoint sitePoint)
                StreamData = sitePoint.GetStreamBytes();
        }

        /// <summary>
        /// The stream stored with the entity; StreamData is null when it has none.
        /// </summary>
        public StreamDictionary(ObjectId objectId)
        {
            if (objectId.IsNull || objectId.IsErased)
                return;
            using (var autoTransaction = new AutoTransaction(objectId.Database))
            {
                Transaction transaction = autoTransaction.Transaction;
                DBObject dbObject = transaction.GetObject(objectId, OpenMode.ForRead);
                if (dbObject.ExtensionDictionary.IsNull)
                    return;
                var dictionary = (DBDictionary)transaction.GetObject(dbObject.ExtensionDictionary, OpenMode.ForRead);
                if (!dictionary.Contains(CTRK_STREAM))
                    return;
                var xrecord = (Xrecord)transaction.GetObject(dictionary.GetAt(CTRK_STREAM), OpenMode.ForRead);
                StreamData = ReadChunks(xrecord.Data);
            }
        }

        public byte[] StreamData { get; private set; }

        /// <summary>
        /// Writes the stream into the host object's extension dictionary (made when it has none);
        /// a stream already there is replaced. The host is open for write.
        /// </summary>
        public void SetXRecord(Transaction tr, DBObject hostObject)
        {
            if (StreamData == null)
                return;
            if (hostObject.ExtensionDictionary.IsNull)
                hostObject.CreateExtensionDictionary();
            var dictionary = (DBDictionary)tr.GetObject(hostObject.ExtensionDictionary, OpenMode.ForWrite);
            Xrecord xrecord = AutoCADUtilities.ReadOrCreateXrecord(tr, dictionary, CTRK_STREAM);
            xrecord.Data = WriteChunks(StreamData);
        }

        private static ResultBuffer WriteChunks(byte[] data)
        {
            var resultBuffer = new ResultBuffer();
            resultBuffer.Add(new TypedValue((int)DxfCode.Int32, data.Length));
            for (int offset = 0; offset < data.Length; offset += CHUNK_SIZE)
            {
                var chunk = new byte[Math.Min(CHUNK_SIZE, data.Length - offset)];
                Array.Copy(data, offset, chunk, 0, chunk.Length);
                resultBuffer.Add(new TypedValue((int)DxfCode.BinaryChunk, chunk));
            }
            return resultBuffer;
        }

        private static byte[] ReadChunks(ResultBuffer resultBuffer)
        {
            if (resultBuffer == null)
                return null;
            var stream = new MemoryStream();
            int length = -1;
            foreach (TypedValue typedValue in resultBuffer)
            {
                if (typedValue.TypeCode == (int)DxfCode.Int32)
                    length = Convert.ToInt32(typedValue.Value);
                else if (typedValue.TypeCode == (int)DxfCode.BinaryChunk && typedValue.Value is byte[] chunk)
                    stream.Write(chunk, 0, chunk.Length);
            }
            // A record cut short is no stream.
            if (length < 0 || stream.Length != length)
                return null;
            return stream.ToArray();
        }
    }
}
