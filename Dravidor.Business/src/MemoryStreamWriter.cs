/*
 * Encodes values into an owned MemoryStream in the record format MemoryStreamReader decodes. Each
 * WriteField call writes a one-byte type tag, the Int32 field id and the value through a
 * BinaryWriter. WriteChild brackets a child's fields between tags 250 and 251, with the child id
 * after the opening tag. Records are appended in call order; GetBytes copies what has been written
 * so far and ClearBuffer empties the stream for reuse.
 */
using System;
using System.IO;
using System.Linq;

namespace Dravidor.Business {
    public class MemoryStreamWriter : IStreamWriter {
        private MemoryStream m_stream;
        private BinaryWriter m_writer;

        public MemoryStreamWriter() {
            m_stream = new MemoryStream();
            m_writer = new BinaryWriter(m_stream);
        }

        /// <summary>
        /// ToArray copies the whole content regardless of the current position, and the copy does
        /// not change if more is written later.
        /// </summary>
        public byte[] GetBytes() {
            return m_stream.ToArray();
        }

        /// <summary>
        /// Truncates to zero length so the writer can be reused for a new set of records; arrays
        /// already returned by GetBytes are separate copies.
        /// </summary>
        public void ClearBuffer() {
            m_stream.SetLength(0);
        }

        public void WriteField(int fieldId, bool value) {            
            m_writer.Write((byte)0);
            m_writer.Write(fieldId);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, byte value) {            
            m_writer.Write((byte)1);
            m_writer.Write(fieldId);
            m_writer.Write(value);
        }

        /// <summary>
        /// The Int32 length prefix is what lets the reader call ReadBytes with the right count.
        /// </summary>
        public void WriteField(int fieldId, byte[] value) {
            m_writer.Write((byte)2);
            m_writer.Write(fieldId);
            m_writer.Write(value.Length);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, char value) {            
            m_writer.Write((byte)3);
            m_writer.Write(fieldId);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, char[] value) {            
            m_writer.Write((byte)4);
            m_writer.Write(fieldId);
            // The prefix is the character count; the bytes that follow depend on the writer's
            // encoding, UTF-8 by default, so the reader must decode characters rather than skip a
            // byte count.
            m_writer.Write(value.Length);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, decimal value) {
            m_writer.Write((byte)6);
            m_writer.Write(fieldId);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, double value) {            
            m_writer.Write((byte)7);
            m_writer.Write(fieldId);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, short value) {            
            m_writer.Write((byte)9);
            m_writer.Write(fieldId);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, int value) {            
            m_writer.Write((byte)10);
            m_writer.Write(fieldId);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, long value) {            
            m_writer.Write((byte)11);
            m_writer.Write(fieldId);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, sbyte value) {            
            m_writer.Write((byte)12);
            m_writer.Write(fieldId);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, float value) {            
            m_writer.Write((byte)13);
            m_writer.Write(fieldId);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, string value) {            
            m_writer.Write((byte)14);
            m_writer.Write(fieldId);
            // BinaryWriter prefixes the string with its encoded byte length in 7-bit groups.
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, ushort value) {            
            m_writer.Write((byte)15);
            m_writer.Write(fieldId);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, uint value) {            
            m_writer.Write((byte)16);
            m_writer.Write(fieldId);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, ulong value) {            
            m_writer.Write((byte)17);
            m_writer.Write(fieldId);
            m_writer.Write(value);
        }

        public void WriteField(int fieldId, Guid value) {            
            m_writer.Write((byte)8);
            m_writer.Write(fieldId);
            // Exactly 16 bytes and no prefix; the reader relies on that fixed size.
            byte[] val = value.ToByteArray();
            m_writer.Write(val);
        }

        public void WriteField(int fieldId, DateTime value) {
            m_writer.Write((byte)5);
            m_writer.Write(fieldId);
            // Only ticks are written, so DateTimeKind is not preserved.
            m_writer.Write(value.Ticks);            
        }

        public void WriteChild(int childId, IStreamable child) {            
            m_writer.Write((byte)250);
            m_writer.Write(childId);
            // The child writes its own fields through this same writer, so its own children nest
            // further. The closing 251 tag is what ends the reader's recursive loop for this
            // child.
            child.WriteFields(this);
            m_writer.Write((byte)251);
        }
    }
}
