/*
 * Adds a required Code to the Id and category business object and handles it in creation, copying,
 * DTO mapping and trimming. The DTO helpers first map Id through the Id-level methods and then map
 * Category and Code. SanitiseValues trims after the base version has run.
 */
namespace Dravidor.Business.Csla;

using System;
using System.ComponentModel.DataAnnotations;
using global::Csla;
using global::Csla.Core;

[Serializable]
public abstract class IdCategoryCodeBusinessBaseMgd<T> :
	IdCategoryBusinessBaseMgd<T>,
	IHasIdCategoryCode
	where T : IdCategoryCodeBusinessBaseMgd<T>
{
	#region Properties
	/// <summary>
	/// Code Property
	/// </summary>
	[Required]
	public string Code
	{
		get => GetProperty(CodeProperty);
		set => SetProperty(CodeProperty, value);
	}
	public static readonly PropertyInfo<string> CodeProperty = RegisterProperty<string>(p => p.Code, StringsBiz.Code);
	#endregion

	#region Authorization Rules

	#endregion

	#region CopyFrom / CopyTo
	/// <summary>
	/// Copies Category, and copies Code only when setCode is true. Id is never copied, so the
	/// target keeps its own key.
	/// </summary>
	public virtual void CopyFrom(T copyFrom, bool setCode)
	{
		Category = copyFrom.Category;
		if (setCode) Code = copyFrom.Code;
	}
	#endregion

	#region DataPortal methods
	[RunLocal]
	protected override void DataPortal_Create()
	{
		using (BypassPropertyChecks)
		{
			// Code starts as an empty string rather than null, so Trim in SanitiseValues has a
			// string to work on. Required treats an empty string as missing.
			Code = string.Empty;
		}
		base.DataPortal_Create();
	}
	protected override void Child_Create()
	{
		using (BypassPropertyChecks)
		{
			Code = string.Empty;
		}
		base.Child_Create();
	}

	protected void FromIdCategoryCodeDto(IdCategoryCodeDto dto)
	{
		FromIdDto(dto);
		// These assignments go through SetProperty, so business rules run, unlike the bypassed
		// writes in the To method.
		Category = dto.Category;
		Code = dto.Code;
	}
	protected void ToIdCategoryCodeDto(IdCategoryCodeDto dto)
	{
		ToIdDto(dto);
		using (BypassPropertyChecks)
		{
			dto.Category = Category;
			dto.Code = Code;
		}
	}
	protected override void SanitiseValues()
	{
		base.SanitiseValues();
		using (BypassPropertyChecks)
		{
			Category = Category.Trim();
			// Runs after base.SanitiseValues, so any cleanup in the base happens before Category
			// and Code are trimmed.
			Code = Code.Trim();
		}
	}
	#endregion
}
