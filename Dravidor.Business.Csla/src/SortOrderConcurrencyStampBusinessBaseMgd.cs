/*
 * Adds a managed byte-array ConcurrencyStamp property, registered without a friendly name, to the
 * sortable managed base. This class only stores the value and never sets or compares it.
 */
using System;
using System.Linq.Expressions;
using Csla;

namespace Dravidor.Business.Csla
{
    [Serializable]
    public abstract class SortOrderConcurrencyStampBusinessBaseMgd<T> : SortOrderBusinessBaseMgd<T>
              where T : SortOrderConcurrencyStampBusinessBaseMgd<T>
    {
        #region ConcurrencyStamp
        public static readonly PropertyInfo<byte[]> ConcurrencyStampProperty = RegisterProperty<byte[]>(p => p.ConcurrencyStamp);
        public byte[] ConcurrencyStamp
        {
            get { return GetProperty(ConcurrencyStampProperty); }
            set { SetProperty(ConcurrencyStampProperty, value); }
        }

        #endregion

    }
}
