/*
 * Extends the category-and-code business object with an archived flag and free-text notes.
 * Creation, copying, DTO mapping and trimming each handle the two new fields and also call the
 * matching base step, so Id, Category and Code are still covered.
 */
namespace Dravidor.Business.Csla;

using System;
using global::Csla;

[Serializable]
public abstract class IdCategoryCodeIsArchivedNotesBusinessBaseMgd<T> :
	IdCategoryCodeBusinessBaseMgd<T>,
	IHasIdCategoryCodeIsArchivedNotes
    where T : IdCategoryCodeIsArchivedNotesBusinessBaseMgd<T>
{
	#region Properties
	/// <summary>
	/// IsArchived Property
	/// </summary>
	public bool IsArchived
	{
		get => GetProperty(IsArchivedProperty);
		set => SetProperty(IsArchivedProperty, value);
	}
	public static readonly PropertyInfo<bool> IsArchivedProperty = RegisterProperty<bool>(p => p.IsArchived, StringsBiz.Archived);

	/// <summary>
	/// Notes Property
	/// </summary>
	public string Notes
	{
		get => GetProperty(NotesProperty);
		set => SetProperty(NotesProperty, value);
	}
	public static readonly PropertyInfo<string> NotesProperty = RegisterProperty<string>(p => p.Notes, StringsBiz.Notes);
	#endregion

	#region CopyFrom / CopyTo
	/// <summary>
	/// The base copies Category and, depending on setCode, Code. IsArchived and Notes are always
	/// copied through SetProperty.
	/// </summary>
	public override void CopyFrom(T copyFrom, bool setCode)
	{
		base.CopyFrom(copyFrom, setCode);
		IsArchived = copyFrom.IsArchived;
		Notes = copyFrom.Notes;
	}
	#endregion

	#region DataPortal methods
	[RunLocal]
	protected override void DataPortal_Create()
	{
		using (BypassPropertyChecks)
		{
			// Notes starts empty so that SanitiseValues can trim it. IsArchived keeps the default
			// false of a bool property.
			Notes = string.Empty;
		}
		base.DataPortal_Create();
	}
	protected override void Child_Create()
	{
		using (BypassPropertyChecks)
		{
			Notes = string.Empty;
		}
		base.Child_Create();
	}

	protected void FromIdCategoryCodeIsArchivedNotesDto(IdCategoryCodeIsArchivedNotesDto dto)
	{
		FromIdCategoryCodeDto(dto);
		// The DTO holds nullable values. ToValue and ToNullable convert between them and the
		// non-nullable properties here.
		IsArchived = dto.IsArchived.ToValue();
		Notes = dto.Notes.ToStringEmpty();
	}
	protected void ToIdCategoryCodeIsArchivedNotesDto(IdCategoryCodeIsArchivedNotesDto dto)
	{
		ToIdCategoryCodeDto(dto);
		using (BypassPropertyChecks)
		{
			dto.IsArchived = IsArchived.ToNullable();
			dto.Notes = Notes.ToNullable();
		}
	}
	protected override void SanitiseValues()
	{
		base.SanitiseValues();
		using (BypassPropertyChecks)
		{
			// Runs after base.SanitiseValues, which trims Category and Code, so all three text
			// fields end up trimmed.
			Notes = Notes.Trim();
		}
	}
	#endregion
}
