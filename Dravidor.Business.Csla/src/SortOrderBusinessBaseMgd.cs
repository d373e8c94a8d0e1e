/*
 * Managed-property form of the sort order base. SortOrder is held by CSLA's field manager rather
 * than a backing field, defaults to 0, and carries the DisplayBiz attribute for the SortOrder
 * resource.
 */
using System;
using System.Linq.Expressions;
using Csla;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class SortOrderBusinessBaseMgd<T> : BusinessBaseMgd<T>, ISortOrder 
        where T:SortOrderBusinessBaseMgd<T>
	{
		#region SortOrder
		public static readonly PropertyInfo<int> SortOrderProperty = RegisterProperty<int>(p => p.SortOrder, StringsBiz.SortOrder);
        [DisplayBiz(DisplayBizAttribute.ResourceName.SortOrder)]
        public int SortOrder
        {
            get { return GetProperty(SortOrderProperty); }
            set { SetProperty(SortOrderProperty, value); }
        }
		#endregion
	}
}
