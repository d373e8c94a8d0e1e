// Stand-in for CSLA .NET (Csla.dll): the editable business object. Managed properties, dirty /
// new / deleted / child state, rules, n-level undo (IEditableObject for Windows Forms binding),
// child-changed events and Save through the local data portal. Own code written from the callers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Csla.Core;
using Csla.Rules;

namespace Csla.Core
{
    [Serializable]
    public abstract class BusinessBase : ManagedObjectBase, IEditableBusinessObject, IEditableChild, IDataPortalTarget,
        IEditableObject, IDataErrorInfo, ICloneable, ICheckRules, INotifyChildChanged
    {
        private bool _isNew = true;
        private bool _isDeleted;
        private bool _isDirty = true;
        [NotUndoable] private bool _isChild;
        [NotUndoable] private bool _neverCommitted = true;
        [NotUndoable] private int _editLevelAdded;
        [NotUndoable] private bool _bindingEdit;
        [NotUndoable, NonSerialized] private IParent _parent;
        [NotUndoable, NonSerialized] private Stack<UndoState> _states;
        [NotUndoable] private BusinessRules _businessRules;

        [NonSerialized] private PropertyChangedEventHandler _propertyChanged;
        [NonSerialized] private EventHandler<ChildChangedEventArgs> _childChanged;
        [NonSerialized] private EventHandler _validationComplete;

        protected BusinessBase()
        {
            _businessRules = new BusinessRules(this);
            BusinessRules.InitializeTypeRules(this, AddBusinessRules);
        }

        #region Status

        public bool IsNew => _isNew;
        public bool IsDeleted => _isDeleted;
        public bool IsChild => _isChild;
        public virtual bool IsSelfDirty => _isDirty;
        public virtual bool IsDirty => IsSelfDirty || Children.OfType<ITrackStatus>().Any(c => c.IsDirty);
        public virtual bool IsSelfValid => BusinessRules.IsValid;
        public virtual bool IsValid => IsSelfValid && Children.OfType<ITrackStatus>().All(c => c.IsValid);
        /// <summary>
        /// Authorization is not checked in this stub. CSLA's IsSavable also asks the authorization
        /// rules whether the user may create, edit or delete the object.
        /// </summary>
        public virtual bool IsSavable => IsDirty && IsValid && !IsBusy;
        public virtual bool IsBusy => BusinessRules.RunningAsyncRules || Children.OfType<ITrackStatus>().Any(c => c.IsBusy);

        /// <summary>The parent object or list, for a child.</summary>
        public IParent Parent => _parent;

        private IEnumerable<object> Children => FieldManager.Values.Values.Where(v => v is ITrackStatus);

        protected void MarkNew()
        {
            _isNew = true;
            _isDeleted = false;
            MarkDirty();
        }

        protected void MarkOld()
        {
            _isNew = false;
            MarkClean();
        }

        protected void MarkDeleted()
        {
            _isDeleted = true;
            MarkDirty();
        }

        protected void MarkAsChild() => _isChild = true;

        protected void MarkDirty() => MarkDirty(false);

        protected void MarkDirty(bool suppressEvent)
        {
            _isDirty = true;
            if (!suppressEvent) OnUnknownPropertyChanged();
        }

        protected void MarkClean()
        {
            _isDirty = false;
            OnUnknownPropertyChanged();
        }

        void IDataPortalTarget.MarkNew() => MarkNew();
        void IDataPortalTarget.MarkOld() => MarkOld();
        void IDataPortalTarget.MarkAsChild() => MarkAsChild();

        void IEditableChild.DeleteChild()
        {
            if (!IsChild) throw new NotSupportedException("Only a child object can be deleted from its list.");
            _bindingEdit = false;
            MarkDeleted();
        }

        void IEditableChild.SetParent(IParent parent) => _parent = parent;

        int IEditableChild.EditLevelAdded { get => _editLevelAdded; set => _editLevelAdded = value; }

        /// <summary>
        /// The id used for equality: objects of the same type with the same non-null id are equal.
        /// </summary>
        protected virtual object GetIdValue() => null;

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;
            object id = GetIdValue();
            return id != null && id.Equals(((BusinessBase)obj).GetIdValue());
        }

        public override int GetHashCode()
        {
            object id = GetIdValue();
            return id != null ? id.GetHashCode() : base.GetHashCode();
        }

        #endregion

        #region Properties

        protected P GetProperty<P>(PropertyInfo<P> property) => (P)ReadValue(property);

        protected object GetProperty(IPropertyInfo property) => ReadValue(property);

        /// <summary>A private-field property: the field holds the value.</summary>
        protected P GetProperty<P>(PropertyInfo<P> property, P field) => field;

        /// <summary>Loads the value the generator makes on first read.</summary>
        protected P LazyGetProperty<P>(PropertyInfo<P> property, Func<P> valueGenerator)
        {
            if (!FieldManager.FieldExists(property))
                LoadProperty(property, valueGenerator());
            return GetProperty(property);
        }

        protected void SetProperty<P>(PropertyInfo<P> property, P newValue)
        {
            if (IsBypassingPropertyChecks)
            {
                LoadValue(property, newValue);
                return;
            }
            object oldValue = ReadValue(property);
            if (!ValueChanges(oldValue, ref newValue)) return;
            StoreValue(property, newValue);
            PropertyHasChanged(property);
        }

        protected void SetProperty<P>(PropertyInfo<P> property, ref P field, P newValue)
        {
            if (IsBypassingPropertyChecks)
            {
                field = newValue;
                return;
            }
            if (!ValueChanges(field, ref newValue)) return;
            field = newValue;
            PropertyHasChanged(property);
        }

        protected void SetProperty(IPropertyInfo property, object newValue)
        {
            newValue = Coerce(property, newValue);
            if ((property.RelationshipType & RelationshipTypes.PrivateField) != 0)
            {
                GetClrProperty(property.Name)?.SetValue(this, newValue, null);
                return;
            }
            if (IsBypassingPropertyChecks)
            {
                StoreValue(property, newValue);
                return;
            }
            object oldValue = ReadValue(property);
            if (property.Type == typeof(string) && newValue == null) newValue = string.Empty;
            if (Equals(oldValue, newValue)) return;
            StoreValue(property, newValue);
            PropertyHasChanged(property);
        }

        /// <summary>A null string becomes empty; true when the value differs.</summary>
        private static bool ValueChanges<P>(object oldValue, ref P newValue)
        {
            if (typeof(P) == typeof(string) && newValue == null) newValue = (P)(object)string.Empty;
            return !Equals(oldValue, newValue);
        }

        /// <summary>Marks the object dirty, runs the property's rules and raises PropertyChanged.</summary>
        protected virtual void PropertyHasChanged(IPropertyInfo property)
        {
            MarkDirty(true);
            var affected = BusinessRules.CheckRules(property);
            if (ApplicationContext.PropertyChangedMode == ApplicationContext.PropertyChangedModes.Windows)
                OnPropertyChanged(property);
            else
                foreach (string name in affected) OnPropertyChanged(name);
        }

        /// <summary>Write authorization: every property may be written here.</summary>
        protected bool CanWriteProperty(IPropertyInfo property, bool throwOnFalse) => true;

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged
        {
            add => _propertyChanged += value;
            remove => _propertyChanged -= value;
        }

        public event EventHandler<ChildChangedEventArgs> ChildChanged
        {
            add => _childChanged += value;
            remove => _childChanged -= value;
        }

        /// <summary>Raised when a check of the rules ends with no async rule still running.</summary>
        public event EventHandler ValidationComplete
        {
            add => _validationComplete += value;
            remove => _validationComplete -= value;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(IPropertyInfo propertyInfo) => OnPropertyChanged(propertyInfo.Name);

        protected virtual void OnUnknownPropertyChanged() => OnPropertyChanged(string.Empty);

        protected virtual void OnChildChanged(ChildChangedEventArgs e) => _childChanged?.Invoke(this, e);

        protected virtual void OnValidationComplete() => _validationComplete?.Invoke(this, EventArgs.Empty);

        internal void RaiseValidationComplete() => OnValidationComplete();

        internal void RaisePropertyChanged(string propertyName) => OnPropertyChanged(propertyName);

        /// <summary>A rule's out value: loaded without rules; a changed value makes the object dirty.</summary>
        internal void LoadOutValue(IPropertyInfo property, object value)
        {
            if (Equals(ReadValue(property), value)) return;
            LoadValue(property, value);
            MarkDirty(true);
        }

        internal override void OnFieldReplaced(object oldValue, object newValue)
        {
            Unhook(oldValue);
            Hook(newValue);
        }

        private void Hook(object child)
        {
            if (child is IEditableChild editable)
            {
                editable.SetParent(this);
                if (editable.EditLevel < EditLevel) editable.CopyState(EditLevel, false);
            }
            if (child is IBindingList list) list.ListChanged += Child_ListChanged;
            else if (child is INotifyPropertyChanged npc) npc.PropertyChanged += Child_PropertyChanged;
            if (child is INotifyChildChanged cc) cc.ChildChanged += Child_Changed;
        }

        private void Unhook(object child)
        {
            if (child is IBindingList list) list.ListChanged -= Child_ListChanged;
            else if (child is INotifyPropertyChanged npc) npc.PropertyChanged -= Child_PropertyChanged;
            if (child is INotifyChildChanged cc) cc.ChildChanged -= Child_Changed;
        }

        private void Child_PropertyChanged(object sender, PropertyChangedEventArgs e) => OnChildChanged(new ChildChangedEventArgs(sender, e, null));

        private void Child_ListChanged(object sender, ListChangedEventArgs e)
        {
            // An item's own change arrives through the list's ChildChanged.
            if (e.ListChangedType != ListChangedType.ItemChanged)
                OnChildChanged(new ChildChangedEventArgs(sender, null, e));
        }

        private void Child_Changed(object sender, ChildChangedEventArgs e) => OnChildChanged(e);

        [OnDeserialized]
        private void OnDeserializedBusinessBase(StreamingContext context)
        {
            BusinessRules.SetTarget(this);
            // A Dictionary is filled only in its own deserialization callback, after the
            // [OnDeserialized] handlers: fill it now so the children can be hooked.
            ((IDeserializationCallback)FieldManager.Values).OnDeserialization(null);
            foreach (object value in FieldManager.Values.Values) Hook(value);
        }

        #endregion

        #region Rules

        protected BusinessRules BusinessRules => _businessRules;

        /// <summary>Adds the rules of the type: the DataAnnotations attributes of its properties.</summary>
        protected virtual void AddBusinessRules() => BusinessRules.AddDataAnnotations();

        public virtual BrokenRulesCollection BrokenRulesCollection => BusinessRules.GetBrokenRules();

        void ICheckRules.CheckRules() => BusinessRules.CheckRules();

        string IDataErrorInfo.Error => IsSelfValid ? string.Empty : BusinessRules.GetBrokenRules().ToString(RuleSeverity.Error);

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                var rule = BusinessRules.GetBrokenRules().FirstOrDefault(r => r.Property == columnName && r.Severity == RuleSeverity.Error);
                return rule?.Description ?? string.Empty;
            }
        }

        #endregion

        #region Undo

        /// <summary>How many snapshots BeginEdit (or binding) has taken.</summary>
        protected int EditLevel => _states?.Count ?? 0;

        /// <summary>True while Windows Forms binding has the object in an edit (IEditableObject).</summary>
        protected bool BindingEdit => _bindingEdit;

        public void BeginEdit() => CopyState(EditLevel + 1, _bindingEdit);

        public void CancelEdit()
        {
            UndoChanges(EditLevel - 1);
            _bindingEdit = false;
            OnUnknownPropertyChanged();
        }

        public void ApplyEdit()
        {
            _neverCommitted = false;
            AcceptChanges(EditLevel - 1);
            _bindingEdit = false;
        }

        void IEditableObject.BeginEdit()
        {
            if (_bindingEdit) return;
            _bindingEdit = true;
            BeginEdit();
        }

        void IEditableObject.CancelEdit()
        {
            if (!_bindingEdit) return;
            CancelEdit();
            // A new child whose first edit is cancelled leaves its list.
            if (IsNew && _neverCommitted && EditLevel <= _editLevelAdded && _parent is IChildParent parent)
                parent.RemoveChild(this);
        }

        void IEditableObject.EndEdit()
        {
            if (_bindingEdit) ApplyEdit();
        }

        int IUndoableObject.EditLevel => EditLevel;

        void IUndoableObject.CopyState(int editLevel, bool bindingEdit) => CopyState(editLevel, bindingEdit);
        void IUndoableObject.UndoChanges(int editLevel) => UndoChanges(editLevel);
        void IUndoableObject.AcceptChanges(int editLevel) => AcceptChanges(editLevel);

        [Serializable]
        private sealed class UndoState
        {
            public object[] Fields;
            public Dictionary<string, object> Managed;
            public bool IsNew, IsDeleted, IsDirty;
            public List<BrokenRule> BrokenRules;
        }

        private static readonly ConcurrentDictionary<Type, FieldInfo[]> s_undoableFields = new ConcurrentDictionary<Type, FieldInfo[]>();

        /// <summary>The fields of the business classes (outside this assembly) that undo restores.</summary>
        private FieldInfo[] UndoableFields => s_undoableFields.GetOrAdd(GetType(), type =>
        {
            var fields = new List<FieldInfo>();
            for (Type t = type; t != null && t.Assembly != typeof(BusinessBase).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsDefined(typeof(NotUndoableAttribute), false))
                        fields.Add(f);
            return fields.ToArray();
        });

        /// <summary>
        /// This stub takes as many snapshots as needed to reach editLevel and does nothing when the
        /// level is already there or above. CSLA instead throws an UndoException on an edit level
        /// mismatch.
        /// </summary>
        private void CopyState(int editLevel, bool bindingEdit)
        {
            while (EditLevel < editLevel)
            {
                var fields = UndoableFields;
                // The snapshot holds references. The field array and the copied dictionary keep
                // the same objects, so a mutable value changed in place is not restored by undo.
                // CSLA serializes the field values into its undo state.
                var state = new UndoState
                {
                    Fields = fields.Select(f => f.GetValue(this)).ToArray(),
                    Managed = new Dictionary<string, object>(FieldManager.Values),
                    IsNew = _isNew,
                    IsDeleted = _isDeleted,
                    IsDirty = _isDirty,
                    BrokenRules = BusinessRules.GetBrokenRules().ToList()
                };
                if (_states == null) _states = new Stack<UndoState>();
                _states.Push(state);
                // Children held in managed properties always follow; those in private fields only
                // when the edit is not Windows Forms binding (which edits each bound object itself).
                foreach (var child in state.Managed.Values.OfType<IUndoableObject>())
                    child.CopyState(EditLevel, false);
                if (!bindingEdit)
                    foreach (var child in state.Fields.OfType<IUndoableObject>())
                        child.CopyState(EditLevel, false);
            }
        }

        private void UndoChanges(int editLevel)
        {
            while (EditLevel > editLevel && EditLevel > 0)
            {
                var state = _states.Pop();
                var fields = UndoableFields;
                for (int i = 0; i < fields.Length; i++) fields[i].SetValue(this, state.Fields[i]);
                foreach (object value in FieldManager.Values.Values) Unhook(value);
                FieldManager.Values = new Dictionary<string, object>(state.Managed);
                foreach (object value in FieldManager.Values.Values) Hook(value);
                _isNew = state.IsNew;
                _isDeleted = state.IsDeleted;
                _isDirty = state.IsDirty;
                BusinessRules.RestoreBrokenRules(state.BrokenRules);
                foreach (var child in state.Managed.Values.Concat(state.Fields).OfType<IUndoableObject>())
                    if (child.EditLevel > EditLevel) child.UndoChanges(EditLevel);
            }
        }

        private void AcceptChanges(int editLevel)
        {
            while (EditLevel > editLevel && EditLevel > 0)
            {
                _states.Pop();
                foreach (var child in FieldManager.Values.Values.Concat(UndoableFields.Select(f => f.GetValue(this))).OfType<IUndoableObject>())
                    if (child.EditLevel > EditLevel) child.AcceptChanges(EditLevel);
            }
        }

        #endregion

        #region Clone

        object ICloneable.Clone() => GetClone();

        protected virtual object GetClone() => ObjectCloner.Clone(this);

        #endregion
    }
}

namespace Csla
{
    /// <summary>Base class of editable business objects.</summary>
    [Serializable]
    public abstract class BusinessBase<T> : Core.BusinessBase, IBusinessBase where T : BusinessBase<T>
    {
        object ISavable.Save() => Save();

        async Task<object> ISavable.SaveAsync() => await SaveAsync();

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> property)
            => PropertyRegistry.Register<T, P>(property, null, default(P), false, RelationshipTypes.None);

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> property, string friendlyName)
            => PropertyRegistry.Register<T, P>(property, friendlyName, default(P), false, RelationshipTypes.None);

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> property, RelationshipTypes relationship)
            => PropertyRegistry.Register<T, P>(property, null, default(P), false, relationship);

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> property, string friendlyName, P defaultValue)
            => PropertyRegistry.Register<T, P>(property, friendlyName, defaultValue, true, RelationshipTypes.None);

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> property, string friendlyName, RelationshipTypes relationship)
            => PropertyRegistry.Register<T, P>(property, friendlyName, default(P), false, relationship);

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> property, string friendlyName, P defaultValue, RelationshipTypes relationship)
            => PropertyRegistry.Register<T, P>(property, friendlyName, defaultValue, true, relationship);

        public virtual T Clone() => (T)GetClone();

        public T Save() => Save(false);

        public T Save(bool forceUpdate) => SaveAsync(forceUpdate, null, true).GetAwaiter().GetResult();

        public Task<T> SaveAsync() => SaveAsync(false, null, false);

        public Task<T> SaveAsync(bool forceUpdate) => SaveAsync(forceUpdate, null, false);

        /// <summary>
        /// Sends a dirty root object through the data portal (insert, update or delete) and returns
        /// the saved copy; an unchanged object comes back as it is.
        /// </summary>
        protected virtual Task<T> SaveAsync(bool forceUpdate, object userState, bool isSync)
        {
            try
            {
                if (IsChild) throw new NotSupportedException("A child object can not be saved directly; save its root.");
                if (EditLevel > 0) throw new InvalidOperationException("The object is still being edited (ApplyEdit first) and can not be saved.");
                // This stub throws InvalidOperationException for an invalid object. CSLA throws
                // its Csla.Rules.ValidationException here.
                if (!IsValid && !IsDeleted) throw new InvalidOperationException("The object is not valid and can not be saved: " + BrokenRulesCollection);
                if (IsBusy) throw new InvalidOperationException("The object is busy and can not be saved.");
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

        #region Data portal methods

        /// <summary>Runs the rules of the new object.</summary>
        protected virtual void DataPortal_Create() => BusinessRules.CheckRules();

        protected virtual void Child_Create() => BusinessRules.CheckRules();

        protected virtual void DataPortal_Insert() => throw new NotSupportedException(GetType().Name + ": DataPortal_Insert is not implemented.");

        protected virtual void DataPortal_Update() => throw new NotSupportedException(GetType().Name + ": DataPortal_Update is not implemented.");

        protected virtual void DataPortal_DeleteSelf() => throw new NotSupportedException(GetType().Name + ": DataPortal_DeleteSelf is not implemented.");

        #endregion
    }
}
