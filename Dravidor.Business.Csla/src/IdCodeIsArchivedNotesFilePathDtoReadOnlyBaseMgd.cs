/*
 * Read-only counterpart of the archived-and-notes base. It loads those two values from a DTO after
 * the base has loaded its own data. Both setters are private and use LoadProperty, so the values
 * change only through FromDto.
 */
#region Using
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
#endregion

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class IdCodeIsArchivedNotesFilePathDtoReadOnlyBaseMgd<T, D> : IdCodeFilePathDtoReadOnlyBaseMgd<T, D>, IHasIsArchived, IHasNotes
		where T : IdCodeIsArchivedNotesFilePathDtoReadOnlyBaseMgd<T, D>
		where D : IHasId, IHasCode, IHasIsArchived, IHasNotes
	{
		#region Contract

		public static readonly PropertyInfo<bool> IsArchivedProperty =
			RegisterProperty<bool>(p => p.IsArchived, StringsBiz.Archived);
		public bool IsArchived
		{
			get { return ReadProperty(IsArchivedProperty); }
			private set { LoadProperty(IsArchivedProperty, value); }
		}

		public static readonly PropertyInfo<string> NotesProperty =
			RegisterProperty<string>(p => p.Notes, StringsBiz.Notes);
		public string Notes
		{
			get { return ReadProperty(NotesProperty); }
			private set { LoadProperty(NotesProperty, value); }
		}

		#endregion

		#region DTOs

		protected override void FromDto(D dto)
		{
			base.FromDto(dto);

			IsArchived = dto.IsArchived;
			// IsArchived is copied unchanged, while Notes passes through ToStringEmpty.
			Notes = dto.Notes.ToStringEmpty();
		}

		#endregion
	}
}
