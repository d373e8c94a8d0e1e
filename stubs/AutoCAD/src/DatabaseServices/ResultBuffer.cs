// Stand-in for AutoCAD: ResultBuffer, TypedValue and the DXF group codes the code uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Only a subset of AutoCAD's DxfCode members is defined in this stub, so code that names any
    /// other member will not compile against it.
    /// </summary>
    public enum DxfCode
    {
        Invalid = -9999,
        Start = 0,
        Text = 1,
        BlockName = 2,
        AttributeTag = 2,
        AttributePrompt = 3,
        CLShapeText = 3,
        Handle = 5,
        LinetypeName = 6,
        TextStyleName = 7,
        LayerName = 8,
        XCoordinate = 10,
        YCoordinate = 20,
        ZCoordinate = 30,
        Real = 40,
        Angle = 50,
        Color = 62,
        Int16 = 70,
        Int32 = 90,
        BinaryChunk = 310,
        SoftPointerId = 330,
        HardPointerId = 340,
        SoftOwnershipId = 350,
        HardOwnershipId = 360,
        ExtendedDataAsciiString = 1000,
        ExtendedDataRegAppName = 1001,
        ExtendedDataControlString = 1002,
        ExtendedDataLayerName = 1003,
        ExtendedDataBinaryChunk = 1004,
        ExtendedDataHandle = 1005,
        ExtendedDataXCoordinate = 1010,
        ExtendedDataWorldXCoordinate = 1011,
        ExtendedDataWorldXDisp = 1012,
        ExtendedDataWorldXDir = 1013,
        ExtendedDataReal = 1040,
        ExtendedDataDist = 1041,
        ExtendedDataScale = 1042,
        ExtendedDataInteger16 = 1070,
        ExtendedDataInteger32 = 1071,
    }

    public struct TypedValue : IEquatable<TypedValue>
    {
        private readonly short _typeCode;
        private readonly object _value;

        public TypedValue(int typeCode) : this(typeCode, null) { }
        public TypedValue(int typeCode, object value) { _typeCode = (short)typeCode; _value = value; }

        public short TypeCode => _typeCode;
        public object Value => _value;

        public bool Equals(TypedValue other) => _typeCode == other._typeCode && Equals(_value, other._value);
        public override bool Equals(object obj) => obj is TypedValue tv && Equals(tv);
        public override int GetHashCode() => _typeCode ^ (_value?.GetHashCode() ?? 0);
        public static bool operator ==(TypedValue a, TypedValue b) => a.Equals(b);
        public static bool operator !=(TypedValue a, TypedValue b) => !a.Equals(b);
        public override string ToString() => "(" + _typeCode + "," + Convert.ToString(_value, CultureInfo.CurrentCulture) + ")";
    }

    /// <summary>A list of typed values (XData, Xrecord data, LISP arguments and results).</summary>
    public sealed class ResultBuffer : DisposableWrapper, IEnumerable<TypedValue>, IEquatable<ResultBuffer>
    {
        private List<TypedValue> _values = new List<TypedValue>();
        [NonSerialized] private System.Runtime.InteropServices.GCHandle _native;

        /// <summary>A token for native code (the stand-in's native entry points hand it back to the host).</summary>
        public override IntPtr UnmanagedObject
        {
            // In AutoCAD this returns a pointer to a native resbuf chain. Here it returns a
            // GCHandle to this managed object, created on first read and reused afterwards, and it
            // can only be turned back into the buffer through FromUnmanaged.
            get
            {
                if (!_native.IsAllocated)
                    _native = System.Runtime.InteropServices.GCHandle.Alloc(this);
                return System.Runtime.InteropServices.GCHandle.ToIntPtr(_native);
            }
        }

        internal static ResultBuffer FromUnmanaged(IntPtr token) =>
            token == IntPtr.Zero ? null : System.Runtime.InteropServices.GCHandle.FromIntPtr(token).Target as ResultBuffer;

        /// <summary>
        /// In this stub, disposing only frees that GCHandle, since there is no native resbuf chain
        /// to release as there is in AutoCAD.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_native.IsAllocated)
                _native.Free();
        }

        public ResultBuffer() { }
        public ResultBuffer(params TypedValue[] values) { if (values != null) _values.AddRange(values); }

        public void Add(TypedValue value) => _values.Add(value);
        public void Add(object value)
        {
            if (value is TypedValue tv)
                _values.Add(tv);
            else
                throw new ArgumentException("A ResultBuffer holds TypedValues.");
        }
        public TypedValue[] AsArray() => _values.ToArray();
        internal int Count => _values.Count;

        public ResultBufferEnumerator GetEnumerator() => new ResultBufferEnumerator(_values);
        IEnumerator<TypedValue> IEnumerable<TypedValue>.GetEnumerator() => _values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _values.GetEnumerator();

        public bool Equals(ResultBuffer other)
        {
            if (other == null || other._values.Count != _values.Count)
                return false;
            for (int i = 0; i < _values.Count; i++)
                if (!_values[i].Equals(other._values[i]))
                    return false;
            return true;
        }
        public override bool Equals(object obj) => obj is ResultBuffer rb && Equals(rb);
        public override int GetHashCode() => _values.Count;
        public override string ToString() => "(" + string.Join(",", _values) + ")";
    }

    public sealed class ResultBufferEnumerator : IEnumerator<TypedValue>
    {
        private readonly List<TypedValue> _values;
        private int _index = -1;
        internal ResultBufferEnumerator(List<TypedValue> values) { _values = values; }
        public TypedValue Current => _values[_index];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++_index < _values.Count;
        public void Reset() => _index = -1;
        public void Dispose() { }
    }
}
