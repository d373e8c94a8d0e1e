// Stand-in for AutoCAD: Autodesk.AutoCAD.DatabaseServices.Transaction and TransactionManager. Objects
// opened for write are copied first, so Abort (or Dispose without Commit) restores them and drops the
// objects added meanwhile.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Transaction : DisposableWrapper
    {
        private readonly TransactionManager _manager;
        private readonly Dictionary<DBObject, OpenMode?> _previousMode = new Dictionary<DBObject, OpenMode?>();
        internal readonly Dictionary<DBObject, object[]> _snapshots = new Dictionary<DBObject, object[]>();
        internal readonly List<DBObject> _created = new List<DBObject>();
        private bool _ended;

        internal Transaction(TransactionManager manager) { _manager = manager; }

        public TransactionManager TransactionManager => _manager;

        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => GetObject(id, mode, openErased, false);
        /// <summary>
        /// forceOpenOnLockedLayer is ignored, and this stub never checks layer locks. AutoCAD
        /// refuses to open an entity on a locked layer for write unless that flag is true.
        /// </summary>
        public virtual DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            if (_ended)
                throw new Runtime.Exception(ErrorStatus.NoActiveTransactions);
            if (id.IsNull)
                throw new Runtime.Exception(ErrorStatus.NullObjectId);
            if (!id._db.TryGet(id._handle, out var obj))
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "Unknown object id " + id);
            if (obj._erased && !openErased)
                throw new Runtime.Exception(ErrorStatus.WasErased);
            OpenObject(obj, mode);
            return obj;
        }

        /// <summary>Starts tracking a database object in this transaction.</summary>
        internal void OpenObject(DBObject obj, OpenMode mode)
        {
            if (!_previousMode.ContainsKey(obj))
                _previousMode[obj] = obj._openedOutsideTransaction ? null : obj._openMode;
            obj._openedOutsideTransaction = false;
            if (mode == OpenMode.ForWrite && obj._openMode != OpenMode.ForWrite)
            {
                if (!_snapshots.ContainsKey(obj) && !_created.Contains(obj))
                    _snapshots[obj] = StandInFields.Snapshot(obj);
                obj._openMode = OpenMode.ForWrite;
                obj._db?.RaiseObjectOpenedForModify(obj);
            }
            else if (!obj._openMode.HasValue)
                obj._openMode = mode == OpenMode.ForWrite ? OpenMode.ForWrite : OpenMode.ForRead;
        }

        /// <summary>A database object made resident while this transaction is on top: dropped again by Abort.</summary>
        internal void RecordCreated(DBObject obj)
        {
            if (!_created.Contains(obj))
                _created.Add(obj);
            OpenObject(obj, OpenMode.ForWrite);
        }

        public virtual void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (obj._db == null)
                throw new Runtime.Exception(ErrorStatus.NotInDatabase, "Append the object to the database first.");
            // With add false this stub does nothing, whereas AutoCAD takes the object back out of
            // the transaction.
            if (add)
                RecordCreated(obj);
        }

        public virtual void Commit()
        {
            if (_ended)
                throw new Runtime.Exception(ErrorStatus.NoActiveTransactions);
            var outer = _manager.OuterOf(this);
            if (outer != null)
            {
                // Changes committed here are still undone if the outer transaction aborts.
                foreach (var pair in _snapshots)
                    if (!outer._snapshots.ContainsKey(pair.Key) && !outer._created.Contains(pair.Key))
                        outer._snapshots[pair.Key] = pair.Value;
                foreach (var created in _created)
                    if (!outer._created.Contains(created))
                        outer._created.Add(created);
            }
            Close(true);
        }

        public virtual void Abort()
        {
            if (_ended)
                return;
            foreach (var pair in _snapshots)
                StandInFields.Restore(pair.Key, pair.Value);
            foreach (var created in _created)
                created._db?.RemoveObject(created);
            Close(false);
        }

        private void Close(bool committed)
        {
            _ended = true;
            foreach (var created in _created)
                created._newUnclosed = false;
            foreach (var pair in _previousMode)
            {
                var obj = pair.Key;
                if (committed && obj._openMode == OpenMode.ForWrite && pair.Value != OpenMode.ForWrite && obj._db != null)
                    obj._db.RaiseObjectModified(obj);
                obj._openMode = pair.Value;
            }
            _manager.End(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (!_ended)
                Abort();
        }

        public DBObject[] GetAllObjects() => _previousMode.Keys.ToArray();
    }

    /// <summary>Opens and closes objects like a transaction, outside the transaction stack.</summary>
    public class OpenCloseTransaction : Transaction
    {
        internal OpenCloseTransaction(TransactionManager manager) : base(manager) { }
    }

    public class TransactionManager : RXObject
    {
        private readonly Database _db;
        private readonly List<Transaction> _stack = new List<Transaction>();
        private readonly List<Transaction> _openClose = new List<Transaction>();

        internal TransactionManager(Database db) { _db = db; }

        internal Database Database => _db;

        public Transaction TopTransaction => _stack.Count == 0 ? null : _stack[_stack.Count - 1];
        public int NumberOfActiveTransactions => _stack.Count;

        public Transaction StartTransaction()
        {
            var tr = new Transaction(this);
            _stack.Add(tr);
            return tr;
        }

        public OpenCloseTransaction StartOpenCloseTransaction()
        {
            var tr = new OpenCloseTransaction(this);
            _openClose.Add(tr);
            return tr;
        }

        internal Transaction OuterOf(Transaction tr)
        {
            int i = _stack.IndexOf(tr);
            return i > 0 ? _stack[i - 1] : null;
        }

        internal void End(Transaction tr)
        {
            if (tr is OpenCloseTransaction)
            {
                _openClose.Remove(tr);
                return;
            }
            if (TopTransaction != tr)
                throw new Runtime.Exception(ErrorStatus.NotTopTransaction);
            _stack.RemoveAt(_stack.Count - 1);
        }

        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => GetObject(id, mode, openErased, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            var tr = TopTransaction ?? throw new Runtime.Exception(ErrorStatus.NoActiveTransactions);
            return tr.GetObject(id, mode, openErased, forceOpenOnLockedLayer);
        }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            var tr = TopTransaction ?? throw new Runtime.Exception(ErrorStatus.NoActiveTransactions);
            tr.AddNewlyCreatedDBObject(obj, add);
        }

        // The drawing is not shown on a screen in the stand-in: graphics updates have nothing to do.
        public void QueueForGraphicsFlush() { }
        public void FlushGraphics() { }
        public void EnableGraphicsFlush(bool doIt) { }
    }
}
