namespace Dravidor.Business.Csla
{
    using System;
    using System.Linq.Expressions;
    using global::Csla;
    using global::Csla.Core;
    using global::Csla.Serialization;

    /// <summary>
    /// Provides an implementation of ISelectable for business layer.
    /// </summary>
    [Serializable]
    public class SelectableFlag<T> : BusinessBaseMgd<SelectableFlag<T>>, ISelectableFlag where T : struct, IComparable, IConvertible
    {
        ///<summary>
        /// The backing field for <see cref="Flag"/> property.
        ///</summary>
        public static readonly PropertyInfo<T> FlagProperty = RegisterProperty<T>(p => p.Flag);

        /// <summary>
        /// The flag's numeric value; the setter is private so it is set only by the factory
        /// methods.
        /// </summary>
        public T Flag
        {
            get { return ReadProperty(FlagProperty); }
            private set { LoadProperty(FlagProperty, value); }
        }

        /// <summary>
        /// Maps T to a size: byte, short and int map directly; every other T, long included,
        /// reports Long.
        /// </summary>
        public SelectableFlagSize Size
        {
            get
            {
                var type = typeof (T);
                if (type == typeof(byte))
                    return SelectableFlagSize.Byte;
                if (type == typeof(short))
                    return SelectableFlagSize.Short;
                return type == typeof (int) ? SelectableFlagSize.Int : SelectableFlagSize.Long;
            }
        }

        /// <summary>
        /// The backing field for <see cref="Name"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(p => p.Name, StringsBiz.Name);

        public string Name
        {
            get { return ReadProperty(NameProperty); }
            private set { LoadProperty(NameProperty, value); }
        }

        /// <summary>
        /// The backing field for <see cref="Selected"/> property.
        /// </summary>
        public static readonly PropertyInfo<bool> SelectedProperty = RegisterProperty<bool>(p => p.Selected, StringsBiz.Selected);

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected; otherwise, <c>false</c>.
        /// </summary>
        public bool Selected
        {
            get { return GetProperty(SelectedProperty);}
            set { SetProperty(SelectedProperty, value); }
        }

        /// <summary>
        /// Re-ticks this flag when clearing it would leave none of its exclusive group ticked; a
        /// flag without a SelectableFlags parent is never forced back.
        /// </summary>
        private void ValidateSelected()
        {
            if (Selected)
                return;

            // Parent is the containing list only while this flag is one of its children.
            var selectableFlags = Parent as SelectableFlags<T>;
            if (selectableFlags == null)
                return;

            if (!selectableFlags.CanBeNotSelected(this))
                Selected = true;
        }

        public static readonly PropertyInfo<bool> IsVisibleProperty = RegisterProperty<bool>(p => p.IsVisible, StringsBiz.Visible);

        public bool IsVisible
        {
            get
            {
                return GetProperty(IsVisibleProperty);
            }
            set
            {
                SetProperty(IsVisibleProperty, value);
            }
        }

        /// <summary>
        /// Provides additional behavior when a property value changes.
        /// </summary>
        /// <param name="propertyInfo">
        /// <see cref="IPropertyInfo"/> object identifying the property
        /// that has changed.
        /// </param>
        protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
        {
            base.OnPropertyChanged(propertyInfo);

            // Checked after the base call so bindings have already seen the cleared value before
            // it may be restored.
            if (propertyInfo == SelectedProperty)
                ValidateSelected();
        }

        /// <summary>
        /// Allows the set up of validation rules for this object.
        /// </summary>
        /// <remarks>
        /// Validation rules encapsulate small units of business logic that
        /// can be shared between classes. Validation rules are associated with
        /// object properties, and are automatically run when the property value
        /// changes.
        /// </remarks>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        /// <summary>
        /// CreateChild runs Child_Create, so the initial selection passes through rules and the
        /// exclusive-group check.
        /// </summary>
        public static SelectableFlag<T> NewSelectableFlag(T flag, string name, bool selected = false)
        {
            return DataPortal.CreateChild<SelectableFlag<T>>(flag, name, selected);
        }

        internal static SelectableFlag<T> GetSelectableFlag(T flag, string name, bool selected)
        {
            return DataPortal.FetchChild<SelectableFlag<T>>(flag, name, selected);
        }

        /// <summary>
        /// Runs in the calling process without going through a remote data portal.
        /// </summary>
        [RunLocal]
        protected void Child_Create(T flag, string name, bool selected)
        {
            Flag = flag;
            Name = name;
            Selected = selected;
        }

        protected void Child_Fetch(T flag, string name, bool selected)
        {
            // Loading inside BypassPropertyChecks sets values without authorization checks or rule
            // runs.
            using (BypassPropertyChecks)
            {
                Flag = flag;
                Name = name;
                Selected = selected;
            }
        }

        /// <summary>
        /// Flags are not saved on their own, so the persistence hooks do nothing.
        /// </summary>
        protected virtual void Child_Insert()
        {
        }

        protected virtual void Child_Update()
        {
        }

        protected virtual void Child_DeleteSelf()
        {
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Flag; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Flags; }
        }
    }
}
