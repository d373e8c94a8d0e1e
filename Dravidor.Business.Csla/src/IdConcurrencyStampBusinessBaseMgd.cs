/*
 * Three layered editable bases sit on the id base, adding in turn a concurrency stamp, a creation
 * time and an update time. Each has methods to fill them from a DTO and copy them back. Every
 * richer method chains to simpler ones, so a top-level call also maps id and stamp. Dates become
 * local time when read and universal time when written, and display properties format them as
 * text.
 */
#region Using
using System;
using Csla;
#endregion

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class IdConcurrencyStampBusinessBaseMgd<T> : IdBusinessBaseMgd<T>
		where T : IdConcurrencyStampBusinessBaseMgd<T>
	{
		public static readonly PropertyInfo<byte[]> ConcurrencyStampProperty =
			RegisterProperty<byte[]>(p => p.ConcurrencyStamp);
		/// <summary>
		/// The stamp is taken from a DTO and written back unchanged by ToIdConcurrencyStampDto.
		/// </summary>
		public byte[] ConcurrencyStamp { get => GetProperty(ConcurrencyStampProperty); protected set => SetProperty(ConcurrencyStampProperty, value); }

		#region DTOs

		/// <summary>
		/// The constraint lets one DTO object serve both the id and stamp steps in a single call.
		/// </summary>
		protected void FromIdConcurrencyStampDto<D>(D dto)
			where D : IHasId, IHasConcurrencyStamp
		{
			FromIdDto(dto);
			FromConcurrencyStampDto(dto);
		}

		protected void FromConcurrencyStampDto(IHasConcurrencyStamp dto)
		{
			ConcurrencyStamp = dto.ConcurrencyStamp;
		}

		protected void ToIdConcurrencyStampDto<D>(D dto)
			where D : ISetId, ISetConcurrencyStamp
		{
			ToIdDto(dto);
			dto.ConcurrencyStamp = ConcurrencyStamp;
		}

		#endregion
	}



	[Serializable]
	public abstract class IdDateCreatedConcurrencyStampBusinessBase<T> : IdConcurrencyStampBusinessBaseMgd<T>, IHasDateCreated
		where T : IdDateCreatedConcurrencyStampBusinessBase<T>
	{
		public static readonly PropertyInfo<DateTime?> DateCreatedProperty =
			RegisterProperty<DateTime?>(p => p.DateCreated, StringsBiz.DateCreated);
		/// <summary>
		/// Nullable, so a missing DTO date stays null and DateCreatedDisplay shows an empty string.
		/// </summary>
		public DateTime? DateCreated { get => GetProperty(DateCreatedProperty); protected set => SetProperty(DateCreatedProperty, value); }

		public static readonly PropertyInfo<string> DateCreatedDisplayProperty =
			RegisterProperty<string>(p => p.DateCreatedDisplay, StringsBiz.DateCreated);
		public string DateCreatedDisplay
		{
			get
			{
				// Day, month and four-digit year, then a 12-hour time with the current culture's
				// AM/PM designator.
				if (DateCreated.HasValue) return DateCreated.Value.ToString("dd/MM/yyyy hh:mm tt");
				else return string.Empty;
			}
		}

		#region DTOs

		protected void FromIdDateCreatedConcurrencyStampDto<D>(D dto)
			where D : IHasId, IHasDateCreated, IHasConcurrencyStamp
		{
			FromIdConcurrencyStampDto(dto);
			FromDateCreatedDto(dto);
		}

		/// <summary>
		/// Same as the method above but without the id, for DTOs that carry no id.
		/// </summary>
		protected void FromDateCreatedConcurrencyStampDto<D>(D dto)
			where D : IHasDateCreated, IHasConcurrencyStamp
		{
			FromConcurrencyStampDto(dto);
			FromDateCreatedDto(dto);
		}

		protected void FromDateCreatedDto<D>(D dto)
			where D : IHasDateCreated
		{
			DateCreated = dto.DateCreated.ToNullableLocalTime();
		}

		protected void ToIdDateCreatedConcurrencyStampDto<D>(D dto)
			where D : ISetId, ISetDateCreated, ISetConcurrencyStamp
		{
			ToIdConcurrencyStampDto(dto);
			// Id and stamp are written first, then the creation time is converted to universal
			// time, the reverse of FromDateCreatedDto.
			dto.DateCreated = DateCreated.ToNullableUniversalTime();
		}

		#endregion
	}



	[Serializable]
	public abstract class IdDateCreatedDateUpdatedConcurrencyStampBusinessBase<T> : IdDateCreatedConcurrencyStampBusinessBase<T>, IHasDateUpdated
		where T : IdDateCreatedDateUpdatedConcurrencyStampBusinessBase<T>
	{
		public static readonly PropertyInfo<DateTime?> DateUpdatedProperty =
			RegisterProperty<DateTime?>(p => p.DateUpdated, StringsBiz.DateUpdated);
		public DateTime? DateUpdated { get => GetProperty(DateUpdatedProperty); protected set => SetProperty(DateUpdatedProperty, value); }

		public static readonly PropertyInfo<string> DateUpdatedDisplayProperty =
			RegisterProperty<string>(p => p.DateUpdatedDisplay, StringsBiz.DateUpdated);
		public string DateUpdatedDisplay
		{
			get
			{
				if (DateUpdated.HasValue) return DateUpdated.Value.ToString("dd/MM/yyyy hh:mm tt");
				else return string.Empty;
			}
		}

		#region DTOs

		protected void FromIdDateCreatedDateUpdatedConcurrencyStampDto<D>(D dto)
			where D : IHasId, IHasDateCreated, IHasDateUpdated, IHasConcurrencyStamp
		{
			// This goes through FromDateCreatedDateUpdatedDto instead of the parent's combined
			// method, so each value is loaded once.
			FromIdConcurrencyStampDto(dto);
			FromDateCreatedDateUpdatedDto(dto);
		}

		protected void FromDateCreatedDateUpdatedConcurrencyStampDto<D>(D dto)
			where D : IHasDateCreated, IHasDateUpdated, IHasConcurrencyStamp
		{
			FromConcurrencyStampDto(dto);
			FromDateCreatedDateUpdatedDto(dto);
		}

		protected void FromDateCreatedDateUpdatedDto<D>(D dto)
			where D : IHasDateCreated, IHasDateUpdated
		{
			FromDateCreatedDto(dto);
			DateUpdated = dto.DateUpdated.ToNullableLocalTime();
		}

		protected void ToIdDateCreatedDateUpdatedConcurrencyStampDto<D>(D dto)
			where D : ISetId, ISetDateCreated, ISetDateUpdated, ISetConcurrencyStamp
		{
			ToIdDateCreatedConcurrencyStampDto(dto);
			// The parent writes id, stamp and creation time first; the update time is added last,
			// also as universal time.
			dto.DateUpdated = DateUpdated.ToNullableUniversalTime();
		}

		#endregion
	}
}
