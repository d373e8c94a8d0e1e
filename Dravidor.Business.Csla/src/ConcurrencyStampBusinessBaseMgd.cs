/*
 * Adds a byte-array concurrency stamp as a managed property to the editable base, with helpers
 * that read the stamp from a DTO during load and write it back to a DTO before persisting. The
 * property setter is protected, so only derived classes and these helpers can change it.
 */
#region UsingDirectives

using System;
using System.Linq.Expressions;
using global::Csla;

#endregion UsingDirectives

namespace Dravidor.Business.Csla
{
    [System.Serializable]
    public abstract class ConcurrencyStampBusinessBaseMgd<T> : BusinessBaseMgd<T> where T : ConcurrencyStampBusinessBaseMgd<T>
    {
        #region Properties

        public static readonly PropertyInfo<byte[]> ConcurrencyStampProperty = RegisterProperty<byte[]>(p => p.ConcurrencyStamp);
        public byte[] ConcurrencyStamp { get { return GetProperty(ConcurrencyStampProperty); } protected set { SetProperty(ConcurrencyStampProperty, value); } }

        #endregion Properties

        #region Methods

        protected void FromConcurrencyStampDto(IHasConcurrencyStamp dto)
        {
            // Goes through the protected setter, so SetProperty and its rule checks run.
            ConcurrencyStamp = dto.ConcurrencyStamp;
        }

        /// <summary>
        /// Generic over the DTO type so any type implementing ISetConcurrencyStamp can receive the
        /// stamp.
        /// </summary>
        protected void ToConcurrencyStampDto<D>(D dto) where D : ISetConcurrencyStamp
        {
            dto.ConcurrencyStamp = ConcurrencyStamp;
        }

        #endregion Methods
    }
}
