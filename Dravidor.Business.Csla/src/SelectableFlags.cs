namespace Dravidor.Business.Csla
{
    using System;
    using System.Linq;
    using global::Csla;
    using global::Csla.Core;

    /// <summary>
    /// Provides the BusinessBase level (here) and other BusinessListBase levels (inheriting) using <see cref="SelectableFlag{T}"/> based objects.
    /// </summary>
    /// <remarks>
    /// Is used to enable the validation of the selected items, because each object keeps its own state (Selected and Name)
    /// and the list provides the next property "Flags" as sum of all the piecies of information of each object.
    /// </remarks>
    [Serializable]
	public class SelectableFlags<T> : CoreBusinessListBase<SelectableFlags<T>, SelectableFlag<T>> where T : struct, IComparable, IConvertible
	{
        /// <summary>
        /// Returns the first item whose Flag equals the value, or null when there is none.
        /// </summary>
        public SelectableFlag<T> Get(T flag)
        {
            foreach (var item in this)
            {
                if (item.Flag.Equals(flag))
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Adds a new Flag to the list
        /// </summary>
        /// <param name="value">The flag</param>
        /// <param name="name">The name</param>
        public SelectableFlag<T> Add(T value, string name)
        {
            SelectableFlag<T> newSelectableFlag = SelectableFlag<T>.NewSelectableFlag(value, name);
            Add(newSelectableFlag);
            return newSelectableFlag;
        }
        
        /// <summary>
        /// Loads Items into list. Provides the flags to use.
        /// </summary>
        public void Load(FlagsDictionary<T> flags, T flagsSelected)
		{
		    // Load replaces the current items; a null dictionary leaves the list empty.
		    Clear();

            if (flags == null)
                return;

		    foreach (var pair in flags)
		    {
		        var flag = pair.Key;
		        var name = pair.Value;

		        // Each option starts ticked when its bits are set in flagsSelected.
		        var selected = flagsSelected.IsFlagged(flag);
                
                var option = SelectableFlag<T>.GetSelectableFlag(flag, name, selected);
		        Add(option);
		    }

            // Loaded after the items because the earlier Add calls may already raise child events
            // that read ExclusiveFlags.
            LoadExclusiveFlags(flags.ExclusiveFlags);
		}

        /// <summary>
        /// Gets the combined value of the selected flags.
        /// </summary>
	    public T Flags
	    {
	        get
	        {
	            // Accumulated in a long so flags of any size fit; for example, ticked 1 and 4 give
	            // 5, then narrowed back to T.
	            long result = 0;
	            foreach (var option in this)
	            {
	                if (option.Selected)
                        result |= Convert.ToInt64(option.Flag);
	            }
	            var type = typeof (T);
                    
                if (type == typeof(byte))
                    return (T)(object)((byte)result);

                if (type == typeof(short))
	                return (T) (object) ((short) result);

	            // Any T other than byte, short or int is returned as the long itself, so a
	            // different T fails the cast here.
	            return type == typeof (int) ? (T) (object) ((int) result) : (T) (object) result;
	        }
	    }

        public T[] ExclusiveFlags { get; private set; }

	    private void LoadExclusiveFlags(T[] exclusiveFlags)
	    {
	        if (exclusiveFlags == null)
	            ExclusiveFlags = new T[0];
	        else
	            ExclusiveFlags = exclusiveFlags;
	    }

        /// <summary>
        /// Returns true when clearing the flag still leaves another exclusive flag ticked, or when
        /// the flag is not exclusive; false means it must stay ticked.
        /// </summary>
        internal bool CanBeNotSelected(SelectableFlag<T> selectableFlag)
        {
            if (ExclusiveFlags == null)
                return true;

            if (!ExclusiveFlags.Contains(selectableFlag.Flag))
                return true;

            foreach (T exclusiveFlag in ExclusiveFlags)
            {
                if (exclusiveFlag.Equals(selectableFlag.Flag))
                    continue;

                var f = Get(exclusiveFlag);
                if (f == null)
                    continue;

                if (f.Selected)
                    return true;
            }
            return false;
        }

        protected override void OnChildChanged(ChildChangedEventArgs e)
		{
			base.OnChildChanged(e);

		    var selectableFlag = e.ChildObject as SelectableFlag<T>;
            if (selectableFlag == null)
				return;

            // Only ticking triggers the check; clearing is handled by
            // SelectableFlag.ValidateSelected.
            if (!selectableFlag.Selected)
				return;

            CheckExclusiveFlags(selectableFlag);
		}

		/// <summary>
		/// Ticking one exclusive flag unticks the other flags of the group, so at most one stays
		/// ticked.
		/// </summary>
		private void CheckExclusiveFlags(SelectableFlag<T> selectableFlag)
		{
            if (ExclusiveFlags == null)
                return;

            if (!ExclusiveFlags.Contains(selectableFlag.Flag))
                return;

		    foreach (T exclusiveFlag in ExclusiveFlags)
		    {
		        if (exclusiveFlag.Equals(selectableFlag.Flag))
		            continue;

                var f = Get(exclusiveFlag);
		        if (f == null)
		            continue;

		        if (f.Selected)
		            f.Selected = false;
            }
		}

        /// <summary>
        /// Changes only the first matching flag; an unknown flag is ignored.
        /// </summary>
        public void SetIsVisible(T flag, bool isVisible)
        {
            foreach (var item in this)
            {
                if (item.Flag.Equals(flag))
                {
                    item.IsVisible = isVisible;
                    return;
                }
            }
        }

        public static SelectableFlags<T> NewSelectableFlags()
        {
            return new SelectableFlags<T>();
        }

		public static SelectableFlags<T> GetSelectableFlags(FlagsDictionary<T> flags, T flagsSelected)
		{
			return DataPortal.FetchChild<SelectableFlags<T>>(flags, flagsSelected);
		}

		public SelectableFlags()
		{
			// use factory methods and do not use direct creation.
		}

		private void Child_Fetch(FlagsDictionary<T> flags, T flagsSelected)
		{
			// Notifications are suppressed during the bulk load so bound controls refresh once at
			// the end.
			RaiseListChangedEvents = false;
            // ExclusiveFlags is set before Load so the exclusive group is known while the items
            // are being added.
            LoadExclusiveFlags(flags.ExclusiveFlags);
			Load(flags, flagsSelected);
			RaiseListChangedEvents = true;
		}
	}
}
