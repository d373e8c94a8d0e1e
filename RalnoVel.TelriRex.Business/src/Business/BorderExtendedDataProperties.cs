using System;
using Csla;
using Csla.Data;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// The BorderExtendedDataProperties class is a collection of <see cref="BorderExtendedDataProperty"/> business objects.
	/// </summary>
	[Serializable]
	public class BorderExtendedDataProperties : CoreBusinessListBase<BorderExtendedDataProperties, BorderExtendedDataProperty>
	{
		#region Business Properties

		/// <summary>
		/// Gets the type of the generic object.
		/// </summary>
		public GenericObjectType GenericObjectType { get; private set; }
		#endregion

		#region Parent

		/// <summary>
		/// Gets the parent <see cref="Border"/> business object.
		/// </summary>
		public Border Border => Parent as Border;

		#endregion

		#region Methods

        /// <summary>
        /// Gets the <see cref="BorderExtendedDataProperty"/> business object with the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns><see cref="BorderExtendedDataProperty"/> business object with the specified id.</returns>
        public BorderExtendedDataProperty GetBorderExtendedDataProperty(Guid id)
		{
			// Linear scan in list order; returns the first match, or null when no item has this
			// id.
			foreach (var borderExtendedDataProperty in this)
				if (borderExtendedDataProperty.Id == id) return borderExtendedDataProperty;
			return null;
		}

        /// <summary>
        /// Gets the <see cref="BorderExtendedDataProperty"/> business object with the specified generic class property id.
        /// </summary>
        /// <param name="genericClassPropertyId">The id of the generic class property.</param>
        /// <returns><see cref="BorderExtendedDataProperty"/> business object with the specified generic class property id.</returns>
        public BorderExtendedDataProperty GetBorderExtendedDataPropertyByGenericClassPropertyId(Guid genericClassPropertyId)
		{
			// Each item is created from one configured class property, so at most one match is
			// expected; returns null when that property has no item here.
			foreach (var borderExtendedDataProperty in this)
                if (borderExtendedDataProperty.GenericClassPropertyId == genericClassPropertyId) return borderExtendedDataProperty;
			return null;
		}
		#endregion

		#region New BorderExtendedDataProperties

		/// <summary>
		/// Returns new <see cref="BorderExtendedDataProperties"/> business object.
		/// </summary>
        /// <param name="genericObjectType">The generic object type.</param>
        /// <param name="genericClassProperties">The generic class properties.</param>
        /// <returns>new <see cref="BorderExtendedDataProperties"/> business object.</returns>
        internal static BorderExtendedDataProperties NewBorderExtendedDataProperties(GenericObjectType genericObjectType, GenericClassProperties genericClassProperties)
		{
            // The created list holds one new item per class property in genericClassProperties, in
            // the order they are enumerated.
            return DataPortal.CreateChild<BorderExtendedDataProperties>(genericObjectType, genericClassProperties);
		}
		#endregion

		#region Get BorderExtendedDataProperties

		/// <summary>
		/// Gets the borderExtendedDataProperty with its related business objects.
		/// </summary>
        /// <param name="genericObjectType">The generic object type.</param>
        /// <param name="data">The data.</param>
		/// <param name="propertyDatas">The property datas.</param>
        /// <returns><see cref="BorderExtendedDataProperties"/> with its related business objects.</returns>
        internal static BorderExtendedDataProperties GetBorderExtendedDataProperties(GenericObjectType genericObjectType, DalEf.BorderExtendedDataProperty[] data, GenericClassPropertyTinyData[] propertyDatas)
		{
            // The class property list, not the stored rows, decides which items the fetched list
            // holds.
            return DataPortal.FetchChild<BorderExtendedDataProperties>(genericObjectType, data, propertyDatas);
		}
		#endregion

		#region Data Access - Create

		/// <summary>
		/// Creates this instance.
		/// </summary>
		/// <param name="genericObjectType">Type of the generic object.</param>
		/// <param name="genericClassProperties">The generic class properties.</param>
		private void Child_Create(GenericObjectType genericObjectType, GenericClassProperties genericClassProperties)
		{
			// Runs the base create first so the list is initialised before items are added to it.
			Child_Create();
            // Events stay off while the list is filled so bound views and the parent see one
            // change, not one per item; they are restored at the end.
            RaiseListChangedEvents = false;
			GenericObjectType = genericObjectType;
            foreach (var genericClassProperty in genericClassProperties)
            {
                var borderExtendedData = BorderExtendedDataProperty.NewBorderExtendedDataProperty(genericClassProperty);
                Add(borderExtendedData);
            }
            // The item set mirrors the configured class properties, so callers may not add or
            // remove items once it is built.
            AllowNew = false;
            AllowRemove = false;
            RaiseListChangedEvents = true;
		}

        #endregion

        #region Data Access - Fetch

        #region Fetch

        /// <summary>
        /// Fetches the specified borderExtendedDataProperty data.
        /// </summary>
        /// <param name="genericObjectType">Type of the generic object.</param>
        /// <param name="data">The data.</param>
		/// <param name="propertyDatas">The property datas.</param>
		private void Child_Fetch(GenericObjectType genericObjectType, DalEf.BorderExtendedDataProperty[] data, GenericClassPropertyTinyData[] propertyDatas)
		{
            // A null row array leaves the list empty and keeps AllowNew and AllowRemove at their
            // defaults, so only a null check on data guards this path; propertyDatas must be
            // non-null.
            if (data == null) return;

			RaiseListChangedEvents = false;
			GenericObjectType = genericObjectType;
			// Every class property gets an item: a stored row is loaded when one exists, otherwise
			// a new blank item is made, so a property added after the border was saved still shows
			// up here.
			foreach (var propertyData in propertyDatas)
			{
				var borderExtendedDataProperty = GetBorderExtendedDataProperty(propertyData.Id, data);
                    if(borderExtendedDataProperty != null)
						Add(BorderExtendedDataProperty.GetBorderExtendedDataProperty(borderExtendedDataProperty, propertyData));
				else
					Add(BorderExtendedDataProperty.NewBorderExtendedDataProperty(propertyData));
            }
            AllowNew = false;
            AllowRemove = false;
            RaiseListChangedEvents = true;
        }
        /// <summary>
        /// Finds the stored row for a class property; returns the first match, or null when the
        /// border has no row for it yet.
        /// </summary>
        private DalEf.BorderExtendedDataProperty GetBorderExtendedDataProperty(Guid genericClassPropertyId, DalEf.BorderExtendedDataProperty[] data)
		{
			foreach (var borderExtendedDataProperty in data)
                if (borderExtendedDataProperty.GenericClassPropertyId == genericClassPropertyId) return borderExtendedDataProperty;
			return null;
		}

        #endregion
        #endregion
    }
}
