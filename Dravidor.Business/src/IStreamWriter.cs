/*
 * Write side of a field-based streaming contract: IStreamable.WriteFields receives a writer and
 * records each value under an integer field id. There is one WriteField overload for each
 * primitive, string, byte or char array, Guid and DateTime, so the compiler picks the overload
 * from the value's static type.
 */
using System;

namespace Dravidor.Business {
    public interface IStreamWriter {
        void WriteField(int fieldId, bool value);
        void WriteField(int fieldId, byte value);
        void WriteField(int fieldId, byte[] value);
        void WriteField(int fieldId, char value);
        void WriteField(int fieldId, char[] value);
        void WriteField(int fieldId, decimal value);
        void WriteField(int fieldId, double value);
        void WriteField(int fieldId, short value);
        void WriteField(int fieldId, int value);
        void WriteField(int fieldId, long value);
        void WriteField(int fieldId, sbyte value);
        void WriteField(int fieldId, float value);
        void WriteField(int fieldId, string value);
        void WriteField(int fieldId, ushort value);
        void WriteField(int fieldId, uint value);
        void WriteField(int fieldId, ulong value);
        void WriteField(int fieldId, Guid value);
        void WriteField(int fieldId, DateTime value);

        /// <summary>
        /// Nests another IStreamable under a child id rather than writing a flat value.
        /// </summary>
        void WriteChild(int childId, IStreamable child);
    }
}
