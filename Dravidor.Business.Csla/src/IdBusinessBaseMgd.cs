/*
 * Editable base that gives each object a Guid Id as a managed property, assigns a fresh Guid
 * whenever a root or child object is created, and copies the Id to and from DTOs.
 */
#region UsingDirectives

using System;
using global::Csla;
using System.Linq.Expressions;
using System.ComponentModel;

#endregion UsingDirectives

namespace Dravidor.Business.Csla
{
    [System.Serializable]
    public abstract class IdBusinessBaseMgd<T> : BusinessBaseMgd<T>, IHasId where T : IdBusinessBaseMgd<T>
    {
        #region Properties

        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(p => p.Id, StringsBiz.Id);
        /// <summary>
        /// Marks Id as the primary key and identity column for data-binding designers that read
        /// DataObjectField.
        /// </summary>
        [DataObjectField(true, true)]
        public Guid Id {
             get { return GetProperty(IdProperty); }
             set { SetProperty(IdProperty, value); }
        }

        #endregion Properties

        #region Overrides

        protected override object GetIdValue()
        {
            return Id;
        }

        protected override void DataPortal_Create()
        {
            // The Guid is assigned before the base create runs, so a derived create that calls
            // base already sees a non-empty Id.
            Id = Guid.NewGuid();
            base.DataPortal_Create();
        }

        /// <summary>
        /// Same as the root create, for objects created as children.
        /// </summary>
        protected override void Child_Create()
        {
            Id = Guid.NewGuid();
            base.Child_Create();
        }

        #endregion Overrides

        #region Methods

        protected void FromIdDto(IHasId dto)
        {
            Id = dto.Id;
        }

        /// <summary>
        /// ISetId is the writable counterpart of IHasId used by FromIdDto.
        /// </summary>
        protected void ToIdDto(ISetId dto)
        {
            dto.Id = Id;
        }

        #endregion Methods
    }
}
