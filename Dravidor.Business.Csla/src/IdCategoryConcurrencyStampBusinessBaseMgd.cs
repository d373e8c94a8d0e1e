/*
 * Adds a byte-array ConcurrencyStamp to the Id and category business object. The stamp is set
 * through SetProperty, and create assigns no value to it here.
 */
namespace Dravidor.Business.Csla;

using System;
using global::Csla;

[Serializable]
public abstract class IdCategoryConcurrencyStampBusinessBaseMgd<T> :
	IdCategoryBusinessBaseMgd<T>,
	IHasId
	where T : IdCategoryConcurrencyStampBusinessBaseMgd<T>
{
	#region Properties
	/// <summary>
	/// ConcurrencyStamp Property
	/// </summary>
	public byte[] ConcurrencyStamp
	{
		get => GetProperty(ConcurrencyStampProperty);
		set => SetProperty(ConcurrencyStampProperty, value);
	}
	public static readonly PropertyInfo<byte[]> ConcurrencyStampProperty = RegisterProperty<byte[]>(p => p.ConcurrencyStamp);
	#endregion
}
