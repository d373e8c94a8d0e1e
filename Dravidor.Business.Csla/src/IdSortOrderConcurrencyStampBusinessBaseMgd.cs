/*
 * Adds a Guid Id managed property on top of the sort order and the concurrency stamp. A fresh Guid
 * is assigned whenever an object is created, either at root level through DataPortal_Create or as
 * a child through Child_Create. DataObjectField marks Id as the key and identity column for data
 * binding.
 */
using System;
using Csla;
using System.ComponentModel;

namespace Dravidor.Business.Csla
{
    [Serializable]
    public abstract class IdSortOrderConcurrencyStampBusinessBaseMgd<T> : SortOrderConcurrencyStampBusinessBaseMgd<T>, IHasId
        where T : IdSortOrderConcurrencyStampBusinessBaseMgd<T>
    {
        #region Id
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(p => p.Id, StringsBiz.Id);
        [DataObjectField(true, true)]
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        #endregion

        #region State Fields

        #endregion

        #region Factory Methods

        #endregion

        #region Data Access

        // called to create a new object

        #region Synchronous

        protected override void DataPortal_Create()
        {
            // The Id is set before the base create runs, so any rule check made there already sees
            // a non-empty Id.
            Id = Guid.NewGuid();
            base.DataPortal_Create();
        }

        /// <summary>
        /// Called when a new object is created in a child collection.
        /// </summary>
        protected override void Child_Create()
        {
            Id = Guid.NewGuid();
            base.Child_Create();
        }

        #endregion

        #endregion
    }
}
