// Stand-in for AutoCAD: DBDictionary (named object dictionaries) and Xrecord.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Keeps a dictionary's names and object ids in parallel NamedIds lists, and uses LiveOrder to
    /// hide erased entries from Count, lookups and enumeration, listing the rest sorted
    /// case-insensitively by name. SetAt adds an object that is not yet in a database as owned by
    /// the dictionary, or else makes the dictionary its owner, and marks any different object it
    /// replaces as erased. Xrecord keeps its TypedValues in a plain list.
    /// </summary>
    public struct DBDictionaryEntry
    {
        public DBDictionaryEntry(string key, ObjectId value) { Key = key; Value = value; }
        public string Key { get; }
        public ObjectId Value { get; }
        public override string ToString() => "[" + Key + ", " + Value + "]";
    }

    public class DBDictionary : DBObject, IEnumerable<DBDictionaryEntry>
    {
        internal NamedIds _entries = new NamedIds();
        internal bool _treatElementsAsHard;

        private List<int> LiveOrder() =>
            Enumerable.Range(0, _entries.Names.Count)
                .Where(i => !_entries.Ids[i].IsErased)
                .OrderBy(i => _entries.Names[i], StringComparer.OrdinalIgnoreCase)
                .ToList();

        public int Count => LiveOrder().Count;

        public bool Contains(string entryName) => _entries.TryGet(entryName, out var id) && !id.IsErased;
        public bool Contains(ObjectId id) => _entries.Ids.Contains(id) && !id.IsErased;

        public ObjectId GetAt(string entryName)
        {
            if (_entries.TryGet(entryName, out var id) && !id.IsErased)
                return id;
            throw new Runtime.Exception(ErrorStatus.KeyNotFound, entryName);
        }

        public string NameAt(ObjectId id)
        {
            int i = _entries.IndexOf(id);
            if (i < 0)
                throw new Runtime.Exception(ErrorStatus.KeyNotFound);
            return _entries.Names[i];
        }

        /// <summary>Adds (or replaces) the entry; a new object becomes resident, owned by this dictionary.</summary>
        public ObjectId SetAt(string searchKey, DBObject newValue)
        {
            AssertWriteEnabled();
            if (string.IsNullOrEmpty(searchKey) || newValue == null)
                throw new Runtime.Exception(ErrorStatus.InvalidInput);
            if (_db == null)
                throw new Runtime.Exception(ErrorStatus.NotInDatabase);
            if (_entries.TryGet(searchKey, out var oldId) && oldId != newValue.ObjectId && oldId._db.TryGet(oldId._handle, out var old))
                old._erased = true;
            if (newValue._db == null)
                _db.AddObject(newValue, ObjectId);
            else
                newValue._ownerId = ObjectId;
            _entries.Set(searchKey, newValue.ObjectId);
            return newValue.ObjectId;
        }

        /// <summary>Renames an entry (the object stays the same).</summary>
        public void SetName(string oldName, string newName)
        {
            AssertWriteEnabled();
            if (!_entries.TryGet(oldName, out var id))
                throw new Runtime.Exception(ErrorStatus.KeyNotFound, oldName);
            if (!string.Equals(oldName, newName, StringComparison.OrdinalIgnoreCase) && _entries.TryGet(newName, out _))
                throw new Runtime.Exception(ErrorStatus.DuplicateKey, newName);
            _entries.Remove(oldName);
            _entries.Set(newName, id);
        }

        public ObjectId Remove(string key)
        {
            AssertWriteEnabled();
            if (!_entries.TryGet(key, out var id))
                throw new Runtime.Exception(ErrorStatus.KeyNotFound, key);
            _entries.Remove(key);
            return id;
        }

        public void Remove(ObjectId id)
        {
            AssertWriteEnabled();
            int i = _entries.IndexOf(id);
            if (i < 0)
                throw new Runtime.Exception(ErrorStatus.KeyNotFound);
            _entries.Names.RemoveAt(i);
            _entries.Ids.RemoveAt(i);
        }

        public bool TreatElementsAsHard { get => _treatElementsAsHard; set { AssertWriteEnabled(); _treatElementsAsHard = value; } }

        public DbDictionaryEnumerator GetEnumerator() =>
            new DbDictionaryEnumerator(LiveOrder().Select(i => new DBDictionaryEntry(_entries.Names[i], _entries.Ids[i])).ToList());
        IEnumerator<DBDictionaryEntry> IEnumerable<DBDictionaryEntry>.GetEnumerator() => GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal override IEnumerable<ObjectId> OwnedIds() => base.OwnedIds().Concat(_entries.Ids);

        internal override void OnErased(bool erasing)
        {
            base.OnErased(erasing);
            foreach (var id in _entries.Ids)
                if (id._db != null && id._db.TryGet(id._handle, out var o) && o._ownerId == ObjectId)
                {
                    o._erased = erasing;
                    o.OnErased(erasing);
                }
        }
    }

    public sealed class DbDictionaryEnumerator : IEnumerator<DBDictionaryEntry>
    {
        private readonly List<DBDictionaryEntry> _entries;
        private int _i = -1;
        internal DbDictionaryEnumerator(List<DBDictionaryEntry> entries) { _entries = entries; }
        public DBDictionaryEntry Current => _entries[_i];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++_i < _entries.Count;
        public void Reset() => _i = -1;
        public void Dispose() { }
    }

    public class Xrecord : DBObject
    {
        internal List<TypedValue> _data = new List<TypedValue>();
        internal bool _xlateReferences;

        public ResultBuffer Data
        {
            get => _data.Count == 0 ? null : new ResultBuffer(_data.ToArray());
            set
            {
                AssertWriteEnabled();
                _data = value == null ? new List<TypedValue>() : value.AsArray().ToList();
            }
        }

        public bool XlateReferences { get => _xlateReferences; set { AssertWriteEnabled(); _xlateReferences = value; } }
    }
}
