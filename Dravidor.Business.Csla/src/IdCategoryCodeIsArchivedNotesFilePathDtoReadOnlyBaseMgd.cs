/*
 * A read-only object loaded from a DTO that also carries an archived flag and notes. FromDto loads
 * Id, Category, Code and the derived category fields through the base, and then sets these two.
 */
namespace Dravidor.Business.Csla;

using System;
using global::Csla;

[Serializable]
public abstract class IdCategoryCodeIsArchivedNotesFilePathDtoReadOnlyBaseMgd<T, D> :
	IdCategoryCodeFilePathDtoReadOnlyBaseMgd<T, D>,
	IHasIsArchived,
	IHasNotes
	where T : IdCategoryCodeIsArchivedNotesFilePathDtoReadOnlyBaseMgd<T, D>
	where D : IHasId, IHasCategory, IHasCode, IHasIsArchived, IHasNotes
{
	#region Properties
	/// <summary>
	/// IsArchived Property
	/// </summary>
	public bool IsArchived
	{
		// ReadProperty skips the read authorization check that GetProperty makes. The private
		// LoadProperty setters mean that only FromDto here can assign IsArchived and Notes.
		get => ReadProperty(IsArchivedProperty);
		private set => LoadProperty(IsArchivedProperty, value);
	}
	public static readonly PropertyInfo<bool> IsArchivedProperty = RegisterProperty<bool>(p => p.IsArchived, StringsBiz.Archived);

	/// <summary>
	/// Notes Property
	/// </summary>
	public string Notes
	{
		get => ReadProperty(NotesProperty);
		private set => LoadProperty(NotesProperty, value);
	}
	public static readonly PropertyInfo<string> NotesProperty = RegisterProperty<string>(p => p.Notes, StringsBiz.Notes);
	#endregion

	#region Factory Methods
	protected override void FromDto(D dto)
	{
		base.FromDto(dto);

		IsArchived = dto.IsArchived;
		Notes = dto.Notes.ToStringEmpty();
	}
	#endregion
}
