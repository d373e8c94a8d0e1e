/*
 * Gives a business object an int SortOrder, kept in a protected backing field that defaults to 0,
 * so lists of ISortOrder items can reorder it. The non-generic class only exposes the property's
 * name as a constant.
 */
using System;
using Csla;

namespace Dravidor.Business.Csla
{
    [Serializable]
    public abstract class SortOrderBusinessBase<T> : CoreBusinessBase<T>,
                                                   ISortOrder
        where T : SortOrderBusinessBase<T>
    {
        protected int m_sortOrder = 0;
        public static readonly PropertyInfo<int> SortOrderProperty = RP<int>(p => p.SortOrder, StringsBiz.SortOrder);
        public int SortOrder
        {
            get { return GetProperty(SortOrderProperty, m_sortOrder); }
            set { SetProperty(SortOrderProperty, ref m_sortOrder, value); }
        }
    }

    #region Previous version

    public class SortOrderBusinessBase
    {
        public const string SORT_ORDER_PROPERTY_NAME = "SortOrder";
    }

    #endregion
}
