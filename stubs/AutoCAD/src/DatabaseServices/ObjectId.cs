// Stand-in for AutoCAD: Autodesk.AutoCAD.DatabaseServices.ObjectId and Handle (an id is the
// database plus the object's handle).
using System;
using System.Globalization;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct Handle : IEquatable<Handle>
    {
        private readonly long _value;
        public Handle(long value) { _value = value; }
        public long Value => _value;
        public bool Equals(Handle other) => _value == other._value;
        public override bool Equals(object obj) => obj is Handle h && h._value == _value;
        public override int GetHashCode() => _value.GetHashCode();
        public static bool operator ==(Handle a, Handle b) => a._value == b._value;
        public static bool operator !=(Handle a, Handle b) => a._value != b._value;
        public override string ToString() => _value.ToString("X", CultureInfo.InvariantCulture);
    }

    public struct ObjectId : IEquatable<ObjectId>, IComparable<ObjectId>
    {
        internal readonly Database _db;
        internal readonly long _handle;

        internal ObjectId(Database db, long handle) { _db = db; _handle = handle; }

        public static ObjectId Null => default(ObjectId);

        public bool IsNull => _db == null || _handle == 0;
        public bool IsValid => !IsNull && _db.TryGet(_handle, out _);
        public bool IsErased => !IsNull && _db.TryGet(_handle, out var o) && o._erased;
        /// <summary>Erased itself or through one of its owners.</summary>
        public bool IsEffectivelyErased
        {
            get
            {
                var id = this;
                for (int depth = 0; depth < 64 && !id.IsNull; depth++)
                {
                    if (!id._db.TryGet(id._handle, out var o))
                        return true;
                    if (o._erased)
                        return true;
                    id = o._ownerId;
                }
                return false;
            }
        }
        public bool IsResident => IsValid;
        public bool IsWellBehaved => IsValid;
        public Database Database => _db;
        /// <summary>
        /// This is always the same database as Database in this stub; in AutoCAD it can differ for
        /// objects brought in from an external reference.
        /// </summary>
        public Database OriginalDatabase => _db;
        public Handle Handle => new Handle(_handle);
        public RXClass ObjectClass => IsValid ? RXClass.GetClass(_db.Get(_handle).GetType()) : null;
        /// <summary>
        /// This stub builds the pointer from the handle value, unlike AutoCAD, where it is the
        /// address of the native object.
        /// </summary>
        public IntPtr OldIdPtr => new IntPtr(_handle);

        /// <summary>Opens the object in the database's top transaction.</summary>
        public DBObject GetObject(OpenMode mode) => GetObject(mode, false, false);
        public DBObject GetObject(OpenMode mode, bool openErased) => GetObject(mode, openErased, false);
        public DBObject GetObject(OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            if (IsNull)
                throw new Runtime.Exception(ErrorStatus.NullObjectId);
            var tr = _db.TransactionManager.TopTransaction;
            if (tr == null)
                throw new Runtime.Exception(ErrorStatus.NoActiveTransactions);
            return tr.GetObject(this, mode, openErased, forceOpenOnLockedLayer);
        }

        [Obsolete("Use a transaction.")]
        public DBObject Open(OpenMode mode) => Open(mode, false, false);
        [Obsolete("Use a transaction.")]
        public DBObject Open(OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            if (IsNull)
                throw new Runtime.Exception(ErrorStatus.NullObjectId);
            var o = _db.Get(_handle);
            if (o._erased && !openErased)
                throw new Runtime.Exception(ErrorStatus.WasErased);
            o.OpenOutsideTransaction(mode);
            return o;
        }

        public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);
        public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);
        public static bool operator <(ObjectId a, ObjectId b) => a.CompareTo(b) < 0;
        public static bool operator >(ObjectId a, ObjectId b) => a.CompareTo(b) > 0;
        public bool Equals(ObjectId other) => (IsNull && other.IsNull) || (ReferenceEquals(_db, other._db) && _handle == other._handle);
        public override bool Equals(object obj) => obj is ObjectId id && Equals(id);
        public override int GetHashCode() => IsNull ? 0 : _handle.GetHashCode() ^ _db.GetHashCode();
        public int CompareTo(ObjectId other) => _handle.CompareTo(other._handle);
        public override string ToString() => "(" + (IsNull ? 0 : _handle).ToString(CultureInfo.InvariantCulture) + ")";
    }
}
