/*
 * Decodes the tagged binary records that MemoryStreamWriter produces: each record is a type tag
 * byte, an Int32 field id and the value, and a child is bracketed by ChildStart with a child id
 * and ChildEnd. SetMemoryStream must be called before any read; reading starts at the stream's
 * current position and moves it forward. Read pushes every field into an IStreamable between its
 * BeginReadValues and EndReadValues calls and recurses into children through GetChild. GetValue
 * scans without loading anything and stops at the first field with the requested id.
 */
using System;
using System.IO;

namespace Dravidor.Business {
    public class MemoryStreamReader : IStreamReader, IDisposable {
        /// <summary>
        /// Both are set by SetMemoryStream and both are disposed by Dispose, so the reader disposes
        /// the stream it was handed.
        /// </summary>
        private MemoryStream m_stream;
        private BinaryReader m_reader;

        /// <summary>
        /// BaseStream is cast to MemoryStream, so any other stream type throws InvalidCastException
        /// here; the position is not reset.
        /// </summary>
        public void SetMemoryStream(BinaryReader binaryReader) {
            m_stream = (MemoryStream)binaryReader.BaseStream;
            m_reader = binaryReader;
        }

        /// <summary>
        /// A null streamable is allowed: records are still consumed but dropped, which is how
        /// children without a target are skipped. The controller returned by BeginReadValues is
        /// passed to every LoadField and GetChild call and then back to EndReadValues.
        /// </summary>
        public void Read(IStreamable streamable) {            
            object readController = null;

            if (streamable != null)
                readController = streamable.BeginReadValues();                

            Read(streamable, readController, null);
            
            if (streamable != null)
                streamable.EndReadValues(readController);
        }

        /// <summary>
        /// Only top-level fields can match, because children met on the way are read through
        /// Read(IStreamable), which does no searching. Returns null if the stream or the enclosing
        /// child ends first, and otherwise leaves the position just after the matching record.
        /// </summary>
        public object GetValue(IStreamable streamable, int fieldId) {
            return Read(streamable, null, fieldId);
        }

        /// <summary>
        /// Loops until the stream ends or a ChildEnd tag is met; returning on ChildEnd is what
        /// hands control back to the caller of a nested child read.
        /// </summary>
        private object Read(IStreamable streamable, object readController, int? searchFieldId) {
            // Sentinel id meaning no field has been read yet.
            int currentFieldId = int.MinValue;
            int arraySize;
            object currentFieldValue = null;
            while (m_stream.Position < m_stream.Length) {
                // Tag bytes must match those MemoryStreamWriter writes. A byte that matches no
                // case reads nothing more, so the following byte is taken as the next tag.
                FieldType fieldType = (FieldType)m_reader.ReadByte();

                switch (fieldType) {
                    case FieldType.Boolean:
                        currentFieldId = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadBoolean();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.Byte:
                        currentFieldId = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadByte();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.ByteArray:
                        currentFieldId = m_reader.ReadInt32();
                        // Int32 length prefix written by WriteField(int, byte[]); ReadBytes
                        // returns fewer bytes if the stream ends early.
                        arraySize = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadBytes(arraySize);
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.Char:
                        currentFieldId = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadChar();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.CharArray:
                        currentFieldId = m_reader.ReadInt32();
                        // The prefix counts characters, not bytes, so ReadChars decodes exactly
                        // that many characters with the reader's encoding.
                        arraySize = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadChars(arraySize);
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.DateTime:
                        currentFieldId = m_reader.ReadInt32();
                        // Only ticks are stored, so the rebuilt DateTime has Kind Unspecified.
                        long ticks = m_reader.ReadInt64();
                        currentFieldValue = new DateTime(ticks);
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.Decimal:
                        currentFieldId = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadDecimal();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.Double:
                        currentFieldId = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadDouble();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.Guid:
                        currentFieldId = m_reader.ReadInt32();
                        // Fixed 16 bytes in Guid.ToByteArray order, with no length prefix.
                        byte[] tmpGuid = m_reader.ReadBytes(16);
                        currentFieldValue = new Guid(tmpGuid);
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.Int16:
                        currentFieldId = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadInt16();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.Int32:
                        currentFieldId = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadInt32();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.Int64:
                        currentFieldId = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadInt64();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.SByte:
                        currentFieldId = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadSByte();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.Single:
                        currentFieldId = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadSingle();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.String:
                        currentFieldId = m_reader.ReadInt32();
                        // ReadString reads the length prefix that BinaryWriter.Write(string)
                        // emits.
                        currentFieldValue = m_reader.ReadString();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.UInt16:
                        currentFieldId = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadUInt16();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.UInt32:
                        currentFieldId = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadUInt32();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.UInt64:
                        currentFieldId = m_reader.ReadInt32();
                        currentFieldValue = m_reader.ReadUInt64();
                        LoadField(streamable, readController, currentFieldId, currentFieldValue);
                        break;
                    case FieldType.ChildStart:
                        // The child id lets the parent pick the target object. GetChild may return
                        // null, in which case the recursive Read consumes the child's records up
                        // to its ChildEnd and discards them. currentFieldId is left unchanged, so
                        // a search never matches inside a child.
                        int childId = m_reader.ReadInt32();
                        IStreamable child = null;
                        if (streamable != null)
                            child = streamable.GetChild(readController, childId);
                        // Read(child) makes the child's own BeginReadValues and EndReadValues
                        // calls, so each nested child gets its own controller.
                        Read(child);
                        break;
                    case FieldType.ChildEnd:
                        return null;
                }

                // Checked after each record, so the first match wins and the rest of the stream is
                // left unread.
                if (searchFieldId != null) {
                    if (searchFieldId == currentFieldId)
                        return currentFieldValue;
                }
            }
            return null;
        }

        /// <summary>
        /// The null check lets the same decoding loop serve both loading and pure scanning.
        /// </summary>
        private static void LoadField(IStreamable streamable, object readController, int fieldId, object value) {
            if (streamable != null)
                streamable.LoadField(readController, fieldId, value);
        }

        #region IDisposable Members
        private bool m_isDisposed = false;

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The reader and the stream are disposed on either path, since isDisposing is not
        /// consulted; the flag makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool isDisposing) {
            if (m_isDisposed)
                return;

            m_isDisposed = true;

            if (m_reader != null) {
                m_reader.Dispose();
                m_reader = null;
            }

            if (m_stream != null) {
                m_stream.Dispose();
                m_stream = null;
            }
        }

        #endregion

    }
}
