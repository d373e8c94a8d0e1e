/*
 * Adds a Guid Id key to an editable category business object. The object gets a new Guid whenever
 * it is created, whether as a root through the data portal or as a child, and the key is mapped to
 * and from an IdDto.
 */
namespace Dravidor.Business.Csla;

using System;
using global::Csla;
using global::Csla.Core;

[Serializable]
public abstract class IdCategoryBusinessBaseMgd<T> :
	CategoryBusinessBaseMgd<T>,
	IHasId
	where T : IdCategoryBusinessBaseMgd<T>
{
	#region Properties
	/// <summary>
	/// Id Property
	/// </summary>
	[System.ComponentModel.DataObjectField(true, true)]
	public Guid Id
	{
		get => GetProperty(IdProperty);
		set => SetProperty(IdProperty, value);
	}
	public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(p => p.Id, StringsBiz.Id);
	#endregion

	#region Authorization Rules

	#endregion

	#region DataPortal methods

	protected override void DataPortal_Create()
	{
		// Id is assigned before the base create runs, so the key is already in place for the base
		// initialisation.
		Id = Guid.NewGuid();

		base.DataPortal_Create();
	}
	protected override void Child_Create()
	{
		Id = Guid.NewGuid();

		base.Child_Create();
	}

	protected void FromIdDto(IdDto dto)
	{
		Id = dto.Id;
	}
	protected void ToIdDto(IdDto dto)
	{
		// BypassPropertyChecks lets Id be read for the DTO without authorization checks.
		using (BypassPropertyChecks)
		{
			dto.Id = Id;
		}
	}
	#endregion
}
