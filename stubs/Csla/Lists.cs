// Stand-in for CSLA .NET (Csla.dll): editable and read-only binding lists of business objects.
// Own code written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Csla.Core;

namespace Csla
{
    /// <summary>
    /// Editable list of child business objects: removed children wait in DeletedList until the
    /// list is saved; n-level undo cascades to the children and brings back removed ones.
    /// </summary>
    [Serializable]
    public abstract class BusinessBindingListBase<T, C> : BindingList<C>, IEditableCollection, IEditableChild, IDataPortalTarget,
        IChildParent, INotifyChildChanged, ICloneable where T : BusinessBindingListBase<T, C> where C : IEditableBusinessObject
    {
        private List<C> _deletedList = new List<C>();
        private bool _isChild;
        [NonSerialized] private int _editLevel;
        private int _editLevelAdded;
        [NonSerialized] private IParent _parent;
        [NonSerialized] private bool _completelyRemove;
        [NonSerialized] private EventHandler<ChildChangedEventArgs> _childChanged;

        protected BusinessBindingListBase()
        {
            AllowNew = true;
        }

        /// <summary>Children removed from the list and not yet deleted in the database.</summary>
        protected List<C> DeletedList => _deletedList;

        public IParent Parent => _parent;
        public bool IsChild => _isChild;
        public virtual bool IsDirty => _deletedList.Count > 0 || this.Any(c => c.IsDirty);
        public virtual bool IsValid => IsSelfValid;
        /// <summary>True when every child is valid.</summary>
        protected virtual bool IsSelfValid => this.All(c => c.IsValid);
        public virtual bool IsSavable => IsDirty && IsValid && !IsBusy;
        public virtual bool IsBusy => this.Any(c => c.IsBusy);

        protected int EditLevel => _editLevel;

        protected void MarkAsChild() => _isChild = true;

        void IDataPortalTarget.MarkAsChild() => MarkAsChild();
        void IDataPortalTarget.MarkNew() { }
        void IDataPortalTarget.MarkOld() { }

        void IEditableChild.SetParent(IParent parent) => _parent = parent;
        int IEditableChild.EditLevelAdded { get => _editLevelAdded; set => _editLevelAdded = value; }
        void IEditableChild.DeleteChild() { }

        #region List changes

        public void AddRange(IEnumerable<C> items)
        {
            foreach (C item in items) Add(item);
        }

        protected override object AddNewCore()
        {
            C item = DataPortal.CreateChild<C>();
            Add(item);
            return item;
        }

        protected override void InsertItem(int index, C item)
        {
            Attach(item);
            if (item is IEditableChild child) child.EditLevelAdded = _editLevel;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, C item)
        {
            C old = this[index];
            Attach(item);
            if (item is IEditableChild child) child.EditLevelAdded = _editLevel;
            base.SetItem(index, item);
            Detach(old);
            ToDeletedList(old);
        }

        protected override void RemoveItem(int index)
        {
            C item = this[index];
            base.RemoveItem(index);
            Detach(item);
            if (!_completelyRemove) ToDeletedList(item);
        }

        protected override void ClearItems()
        {
            while (Count > 0) RemoveItem(0);
        }

        /// <summary>
        /// A removed child is marked deleted and kept, unless it is new and undo could not bring it
        /// back: then nothing needs deleting.
        /// </summary>
        private void ToDeletedList(C item)
        {
            var child = (IEditableChild)item;
            if (item.IsNew && child.EditLevelAdded >= _editLevel) return;
            child.DeleteChild();
            if (!_deletedList.Contains(item)) _deletedList.Add(item);
        }

        void IChildParent.RemoveChild(object child)
        {
            int index = Count - 1;
            while (index >= 0 && !ReferenceEquals(this[index], child)) index--;
            if (index < 0) return;
            _completelyRemove = true;
            try { RemoveAt(index); }
            finally { _completelyRemove = false; }
        }

        /// <summary>An item of the list is its child.</summary>
        private void Attach(C item)
        {
            (item as IDataPortalTarget)?.MarkAsChild();
            if (item is IEditableChild child)
            {
                child.SetParent(this);
                if (child.EditLevel < _editLevel) child.CopyState(_editLevel, false);
            }
            item.PropertyChanged += Item_PropertyChanged;
            if (item is INotifyChildChanged cc) cc.ChildChanged += Item_ChildChanged;
        }

        private void Detach(C item)
        {
            item.PropertyChanged -= Item_PropertyChanged;
            if (item is INotifyChildChanged cc) cc.ChildChanged -= Item_ChildChanged;
        }

        public event EventHandler<ChildChangedEventArgs> ChildChanged
        {
            add => _childChanged += value;
            remove => _childChanged -= value;
        }

        protected virtual void OnChildChanged(ChildChangedEventArgs e) => _childChanged?.Invoke(this, e);

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e) => OnChildChanged(new ChildChangedEventArgs(sender, e, null));

        private void Item_ChildChanged(object sender, ChildChangedEventArgs e) => OnChildChanged(e);

        [OnDeserialized]
        private void OnDeserializedList(StreamingContext context)
        {
            foreach (C item in this) Attach(item);
            foreach (C item in _deletedList) ((IEditableChild)item).SetParent(this);
        }

        #endregion

        #region Undo

        public void BeginEdit() => CopyState(_editLevel + 1);

        public void CancelEdit() => UndoChanges(_editLevel - 1);

        public void ApplyEdit() => AcceptChanges(_editLevel - 1);

        int IUndoableObject.EditLevel => _editLevel;
        void IUndoableObject.CopyState(int editLevel, bool bindingEdit) => CopyState(editLevel);
        void IUndoableObject.UndoChanges(int editLevel) => UndoChanges(editLevel);
        void IUndoableObject.AcceptChanges(int editLevel) => AcceptChanges(editLevel);

        private void CopyState(int editLevel)
        {
            while (_editLevel < editLevel)
            {
                _editLevel++;
                foreach (var child in this.Concat(_deletedList).Cast<IUndoableObject>())
                    child.CopyState(_editLevel, false);
            }
        }

        private void UndoChanges(int editLevel)
        {
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                while (_editLevel > editLevel && _editLevel > 0)
                {
                    _editLevel--;
                    for (int i = Count - 1; i >= 0; i--)
                    {
                        var child = (IEditableChild)this[i];
                        if (child.EditLevel > _editLevel) child.UndoChanges(_editLevel);
                        // Added after this level: undo takes it out again.
                        if (child.EditLevelAdded > _editLevel) ((IChildParent)this).RemoveChild(child);
                    }
                    for (int i = _deletedList.Count - 1; i >= 0; i--)
                    {
                        C item = _deletedList[i];
                        var child = (IEditableChild)item;
                        if (child.EditLevel > _editLevel) child.UndoChanges(_editLevel);
                        if (child.EditLevelAdded > _editLevel)
                            _deletedList.RemoveAt(i);
                        else if (!item.IsDeleted)
                        {
                            // Removed after this level: undo brings it back.
                            _deletedList.RemoveAt(i);
                            Attach(item);
                            base.InsertItem(Count, item);
                        }
                    }
                }
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }
            ResetBindings();
        }

        private void AcceptChanges(int editLevel)
        {
            while (_editLevel > editLevel && _editLevel > 0)
            {
                _editLevel--;
                foreach (C item in this)
                {
                    var child = (IEditableChild)item;
                    if (child.EditLevel > _editLevel) child.AcceptChanges(_editLevel);
                    if (child.EditLevelAdded > _editLevel) child.EditLevelAdded = _editLevel;
                }
                for (int i = _deletedList.Count - 1; i >= 0; i--)
                {
                    var child = (IEditableChild)_deletedList[i];
                    if (child.EditLevel > _editLevel) child.AcceptChanges(_editLevel);
                    if (child.EditLevelAdded > _editLevel) _deletedList.RemoveAt(i);
                }
            }
        }

        #endregion

        #region Save and data portal methods

        public virtual T Clone() => (T)ObjectCloner.Clone(this);

        object ICloneable.Clone() => Clone();

        public T Save() => SaveAsync(null, true).GetAwaiter().GetResult();

        public Task<T> SaveAsync() => SaveAsync(null, false);

        /// <summary>Sends a dirty root list through the data portal and returns the saved copy.</summary>
        protected virtual Task<T> SaveAsync(object userState, bool isSync)
        {
            try
            {
                // A child list is refused here with NotSupportedException, whereas CSLA refuses it
                // with InvalidOperationException, so callers that catch a specific type see a
                // different exception in this stub.
                if (IsChild) throw new NotSupportedException("A child list can not be saved directly; save its root.");
                if (_editLevel > 0) throw new InvalidOperationException("The list is still being edited (ApplyEdit first) and can not be saved.");
                if (!IsValid) throw new InvalidOperationException("The list is not valid and can not be saved.");
                if (IsBusy) throw new InvalidOperationException("The list is busy and can not be saved.");
                // The async path does its work at once in this stub: it calls the synchronous
                // DataPortal.Update on the caller's thread, ignores userState, and hands back an
                // already finished task (or an already faulted one from the catch below). CSLA
                // instead awaits DataPortal.UpdateAsync when isSync is false.
                T result = IsDirty ? DataPortal.Update((T)this) : (T)this;
                return Task.FromResult(result);
            }
            catch (Exception ex)
            {
                var failed = new TaskCompletionSource<T>();
                failed.SetException(ex);
                return failed.Task;
            }
        }

        protected virtual void Child_Create()
        {
        }

        protected virtual void DataPortal_Update() => throw new NotSupportedException(GetType().Name + ": DataPortal_Update is not implemented.");

        /// <summary>Deletes the removed children, then inserts or updates the changed ones.</summary>
        protected virtual void Child_Update(params object[] parameters)
        {
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                foreach (C child in _deletedList) DataPortal.UpdateChild(child, parameters);
                _deletedList.Clear();
                foreach (C child in this)
                    if (child.IsDirty) DataPortal.UpdateChild(child, parameters);
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }
        }

        #endregion
    }

    /// <summary>Read-only binding list: adding and removing is refused while IsReadOnly is set.</summary>
    [Serializable]
    public abstract class ReadOnlyBindingListBase<T, C> : BindingList<C>, ICloneable where T : ReadOnlyBindingListBase<T, C>
    {
        protected ReadOnlyBindingListBase()
        {
            AllowNew = false;
            AllowEdit = false;
            AllowRemove = false;
            IsReadOnly = true;
        }

        public bool IsReadOnly { get; protected set; }

        public void AddRange(IEnumerable<C> items)
        {
            foreach (C item in items) Add(item);
        }

        protected override void InsertItem(int index, C item)
        {
            CheckNotReadOnly();
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, C item)
        {
            CheckNotReadOnly();
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            CheckNotReadOnly();
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            CheckNotReadOnly();
            base.ClearItems();
        }

        private void CheckNotReadOnly()
        {
            if (IsReadOnly) throw new NotSupportedException("The list is read-only.");
        }

        public virtual T Clone() => (T)ObjectCloner.Clone(this);

        object ICloneable.Clone() => Clone();
    }

    /// <summary>Read-only list (here the same as the binding list).</summary>
    [Serializable]
    public abstract class ReadOnlyListBase<T, C> : ReadOnlyBindingListBase<T, C> where T : ReadOnlyListBase<T, C>
    {
    }
}
