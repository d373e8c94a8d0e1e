/*
 * Editable id base with a LastChanged time kept in framework property storage. SetProperty sends
 * changes through rule checking and change tracking, and the display label comes from DisplayBiz.
 */
#region Using
using System;
using Csla;
#endregion

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class IdLastChangedBusinessBaseMgd<T> : IdBusinessBaseMgd<T>
		where T : IdLastChangedBusinessBaseMgd<T>
	{
		#region Contract

		public static readonly PropertyInfo<DateTime> LastChangedProperty =
			RegisterProperty<DateTime>(p => p.LastChanged, StringsBiz.LastChanged);
		[DisplayBiz(DisplayBizAttribute.ResourceName.LastChanged)]
		public DateTime LastChanged
		{
			get { return GetProperty(LastChangedProperty); }
			set { SetProperty(LastChangedProperty, value); }
		}

		#endregion
	}
}
