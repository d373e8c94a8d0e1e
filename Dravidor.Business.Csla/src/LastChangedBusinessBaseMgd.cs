/*
 * Editable base without an id that adds a public LastChanged time. SetProperty sends each change
 * through rule checking and change tracking, and the display label comes from DisplayBiz.
 */
#region Using
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Serialization;
#endregion

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class LastChangedBusinessBaseMgd<T> : BusinessBaseMgd<T>
		where T : LastChangedBusinessBaseMgd<T>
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
