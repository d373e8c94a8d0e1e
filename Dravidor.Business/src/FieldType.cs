/*
 * Byte-sized codes for field data types, numbered 0 to 17, plus two markers, ChildStart at 250 and
 * ChildEnd at 251.
 */
using System;

namespace Dravidor.Business
{
    public enum FieldType : byte
    {
        Boolean = 0,
        Byte = 1,
        ByteArray = 2,
        Char = 3,
        CharArray = 4,
        DateTime = 5,
        Decimal = 6,
        Double = 7,
        Guid = 8,
        Int16 = 9,
        Int32 = 10,
        Int64 = 11,
        SByte = 12,
        Single = 13,
        String = 14,
        UInt16 = 15,
        UInt32 = 16,
        UInt64 = 17,

        ChildStart = 250,
        ChildEnd = 251,
    }
}
