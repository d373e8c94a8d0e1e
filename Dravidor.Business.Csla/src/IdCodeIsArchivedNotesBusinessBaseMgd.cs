/*
 * Adds an archived flag and free-text notes to the id-and-code editable base, and carries them
 * through copying, creation, DTO mapping and sanitising. Each override calls the base first and
 * then handles these two properties, so the base's id and code work comes before them. Notes
 * begins as an empty string on both root and child creation.
 */
#region Using
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
#endregion

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class IdCodeIsArchivedNotesBusinessBaseMgd<T> : IdCodeBusinessBaseMgd<T>, IHasIdCodeIsArchivedNotes where T : IdCodeIsArchivedNotesBusinessBaseMgd<T>
	{
        #region Contract

        public static readonly PropertyInfo<bool> IsArchivedProperty =
            RegisterProperty<bool>(p => p.IsArchived, StringsBiz.Archived);
        public bool IsArchived
        {
            get { return GetProperty(IsArchivedProperty); }
            set { SetProperty(IsArchivedProperty, value); }
        }

        public static readonly PropertyInfo<string> NotesProperty =
            RegisterProperty<string>(p => p.Notes, StringsBiz.Notes);
        public string Notes
        {
            get { return GetProperty(NotesProperty); }
            set { SetProperty(NotesProperty, value); }
        }

        #endregion

        #region Framework Management

        public override void CopyFrom(T copyFrom, bool setCode)
        {
            base.CopyFrom(copyFrom, setCode);

            // copyFrom is cast to this base type to reach the two properties. setCode only affects
            // what the base copies.
            IsArchived = ((IdCodeIsArchivedNotesBusinessBaseMgd<T>)copyFrom).IsArchived;
            Notes = ((IdCodeIsArchivedNotesBusinessBaseMgd<T>)copyFrom).Notes;
        }

		#endregion

        #region Factory Methods

        [RunLocal]
        protected override void DataPortal_Create()
        {
            // The bypass sets the default without authorisation or rule checks, before the base
            // create runs.
            using (BypassPropertyChecks)
            {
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

        #endregion

        #region DTOs

        protected void FromIdCodeIsArchivedNotesDto(IdCodeIsArchivedNotesDto dto)
        {
            FromIdCodeDto(dto);

            // ToValue and ToStringEmpty turn the DTO's values into the non-nullable property
            // types.
            IsArchived = dto.IsArchived.ToValue();
            Notes = dto.Notes.ToStringEmpty();
        }

        protected void ToIdCodeIsArchivedNotesDto(IdCodeIsArchivedNotesDto dto)
        {
            ToIdCodeDto(dto);

			using (BypassPropertyChecks)
			{
            // Inside the bypass block the properties are read without authorisation checks while
            // being copied out.
            dto.IsArchived = IsArchived.ToNullable();
            dto.Notes = Notes.ToNullable();
			}
        }

        #endregion

		#region Sanitise

		protected override void SanitiseValues()
		{
			base.SanitiseValues();

			using (BypassPropertyChecks)
			{
				// Trimming inside the bypass block replaces Notes without rerunning rules or
				// authorisation.
				Notes = Notes.Trim();
			}
		}

		#endregion
	}
}
