// Stand-in for AutoCAD: Autodesk.AutoCAD.DatabaseServices.DBObject (identity, ownership, open
// state, XData, extension dictionary).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Models an object's database identity, open state, ownership, XData and extension dictionary.
    /// Every change goes through AssertWriteEnabled, which passes for objects that are not in a
    /// database and otherwise needs ForWrite. Erase runs OnErased so that owned objects, such as
    /// the extension dictionary, are erased along with their owner.
    /// </summary>
    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1,
        ForNotify = 2,
    }

    /// <summary>The XData of one registered application.</summary>
    [Serializable]
    internal sealed class XDataApp
    {
        public string App;
        public List<TypedValue> Items = new List<TypedValue>();
    }

    public abstract class DBObject : GraphicsInterface.Drawable, IStandInInit
    {
        [NonSerialized] internal Database _db;
        [NonSerialized] internal long _handle;
        [NonSerialized] internal OpenMode? _openMode;
        [NonSerialized] internal bool _openedOutsideTransaction;
        [NonSerialized] internal bool _newUnclosed;
        internal ObjectId _ownerId;
        internal bool _erased;
        internal ObjectId _extDict;
        internal List<XDataApp> _xdata;

        protected DBObject() { }

        void IStandInInit.InitTransient() { _db = null; _handle = 0; _openMode = null; }

        public ObjectId ObjectId => _db == null ? ObjectId.Null : new ObjectId(_db, _handle);
        public ObjectId Id => ObjectId;
        public ObjectId OwnerId
        {
            get => _ownerId;
            set { AssertWriteEnabled(); _ownerId = value; }
        }
        public Handle Handle => new Handle(_handle);
        public Database Database => _db;
        public bool IsErased => _erased;
        public bool IsNewObject => _db == null || _newUnclosed;
        public bool IsPersistent => _db != null;
        public bool IsReadEnabled => _db == null || _openMode.HasValue;
        public bool IsWriteEnabled => _db == null || _openMode == OpenMode.ForWrite;
        /// <summary>
        /// This stub always returns false, unlike AutoCAD, which reports whether the object is
        /// actually open for notify.
        /// </summary>
        public bool IsNotifyEnabled => false;
        public bool IsModified => IsWriteEnabled;
        public bool IsTransactionResident => _openMode.HasValue && !_openedOutsideTransaction;
        /// <summary>
        /// These three properties are fixed at false in this stub, while AutoCAD reports the
        /// object's real proxy, cancel and undo state.
        /// </summary>
        public bool IsAProxy => false;
        public bool IsCancelling => false;
        public bool IsUndoing => false;
        public virtual bool HasSaveVersionOverride => false;

        public ObjectId ExtensionDictionary => _extDict;

        /// <summary>Throws eNotOpenForWrite when a database object is changed without being opened for write.</summary>
        protected internal void AssertWriteEnabled()
        {
            if (!IsWriteEnabled)
                throw new Runtime.Exception(ErrorStatus.NotOpenForWrite);
        }
        /// <summary>
        /// The body is empty in this stub, so a read never fails; AutoCAD throws eNotOpenForRead
        /// when the object is not open.
        /// </summary>
        protected internal void AssertReadEnabled() { }

        public void UpgradeOpen()
        {
            if (_db == null || _openMode == OpenMode.ForWrite)
                return;
            var tr = _db.TransactionManager.TopTransaction;
            if (tr != null && !_openedOutsideTransaction)
                tr.OpenObject(this, OpenMode.ForWrite);
            else
                _openMode = OpenMode.ForWrite;
        }

        public void DowngradeOpen()
        {
            if (_db != null && _openMode == OpenMode.ForWrite)
            {
                _db.RaiseObjectModified(this);
                _openMode = OpenMode.ForRead;
            }
        }

        internal void OpenOutsideTransaction(OpenMode mode)
        {
            _openMode = mode;
            _openedOutsideTransaction = true;
        }

        /// <summary>Closes an object opened with ObjectId.Open.</summary>
        [Obsolete("Use a transaction.")]
        public void Close()
        {
            if (_openMode == OpenMode.ForWrite && _db != null)
                _db.RaiseObjectModified(this);
            _openMode = null;
            _openedOutsideTransaction = false;
        }

        [Obsolete("Use a transaction.")]
        public void Cancel() => Close();

        public void Erase() => Erase(true);
        public void Erase(bool erasing)
        {
            if (_erased == erasing)
                return;
            AssertWriteEnabled();
            if (_db == null)
                throw new Runtime.Exception(ErrorStatus.NotInDatabase);
            _erased = erasing;
            OnErased(erasing);
            _db.RaiseObjectErased(this, erasing);
        }

        /// <summary>Erases what this object owns along with it.</summary>
        internal virtual void OnErased(bool erasing)
        {
            if (!_extDict.IsNull && _db.TryGet(_extDict._handle, out var dict))
                dict._erased = erasing;
        }

        // ---- XData ----

        /// <summary>All XData, each application's group led by its 1001 name; setting replaces the groups it names.</summary>
        public ResultBuffer XData
        {
            get
            {
                if (_xdata == null || _xdata.Count == 0)
                    return null;
                var rb = new ResultBuffer();
                foreach (var app in _xdata)
                {
                    rb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, app.App));
                    foreach (var tv in app.Items)
                        rb.Add(tv);
                }
                return rb;
            }
            set
            {
                AssertWriteEnabled();
                if (value == null)
                    return;
                XDataApp current = null;
                var groups = new List<XDataApp>();
                foreach (TypedValue tv in value)
                {
                    if (tv.TypeCode == (short)DxfCode.ExtendedDataRegAppName)
                    {
                        current = new XDataApp { App = Convert.ToString(tv.Value) };
                        groups.Add(current);
                    }
                    else
                    {
                        if (current == null)
                            throw new Runtime.Exception(ErrorStatus.InvalidInput, "XData must begin with a registered application name (1001).");
                        if (tv.TypeCode < 1000 || tv.TypeCode > 1071)
                            throw new Runtime.Exception(ErrorStatus.InvalidInput, "Not an XData group code: " + tv.TypeCode);
                        current.Items.Add(tv);
                    }
                }
                foreach (var g in groups)
                {
                    if (_db != null && !_db.IsRegAppRegistered(g.App))
                        throw new Runtime.Exception(ErrorStatus.InvalidInput, "Application " + g.App + " is not registered (eRegappIdNotFound).");
                    if (_xdata == null)
                        _xdata = new List<XDataApp>();
                    _xdata.RemoveAll(a => string.Equals(a.App, g.App, StringComparison.OrdinalIgnoreCase));
                    if (g.Items.Count > 0)
                        _xdata.Add(g);
                }
            }
        }

        public ResultBuffer GetXDataForApplication(string applicationName)
        {
            var app = _xdata?.FirstOrDefault(a => string.Equals(a.App, applicationName, StringComparison.OrdinalIgnoreCase));
            if (app == null)
                return null;
            var rb = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, app.App));
            foreach (var tv in app.Items)
                rb.Add(tv);
            return rb;
        }

        // ---- extension dictionary ----

        public void CreateExtensionDictionary()
        {
            AssertWriteEnabled();
            if (!_extDict.IsNull)
                return;
            if (_db == null)
                throw new Runtime.Exception(ErrorStatus.NotInDatabase);
            var dict = new DBDictionary();
            _db.AddObject(dict, ObjectId);
            _extDict = dict.ObjectId;
        }

        public bool ReleaseExtensionDictionary()
        {
            AssertWriteEnabled();
            if (_extDict.IsNull)
                return false;
            var dict = (DBDictionary)_db.Get(_extDict._handle);
            if (dict.Count > 0)
                return false;
            dict._erased = true;
            _extDict = ObjectId.Null;
            return true;
        }

        /// <summary>Takes the stored state of another object of the same kind (not its identity or owner).</summary>
        public void CopyFrom(Runtime.RXObject source)
        {
            AssertWriteEnabled();
            if (source == null || source.GetType() != GetType())
                throw new Runtime.Exception(ErrorStatus.WrongObjectType);
            var owner = _ownerId; var extDict = _extDict; var erased = _erased;
            StandInFields.Restore(this, StandInFields.Snapshot(source));
            _ownerId = owner; _extDict = extDict; _erased = erased;
        }

        public override object Clone()
        {
            var copy = StandInFields.CloneObject(this);
            copy._ownerId = ObjectId.Null;
            copy._extDict = ObjectId.Null;
            copy._erased = false;
            return copy;
        }

        /// <summary>Objects this one owns (cloned and erased along with it).</summary>
        internal virtual IEnumerable<ObjectId> OwnedIds()
        {
            if (!_extDict.IsNull)
                yield return _extDict;
        }

        public event ObjectEventHandler Modified;
        public event ObjectErasedEventHandler Erased;
        public event EventHandler Goodbye;

        internal void RaiseModified() => Modified?.Invoke(this, new ObjectEventArgs(this));
        internal void RaiseErased(bool erased) => Erased?.Invoke(this, new ObjectErasedEventArgs(this, erased));

        public override string ToString() => GetType().Name + ObjectId;
    }
}
