/*
 * Holds a person's name parts and an identifier as a CSLA mobile object, converting to and from
 * PersonNameDto. A DTO converts implicitly into a new instance by copying all five values, and
 * ToPersonNameDto copies them back through the generic ToDto. OnGetState and OnSetState write and
 * read the same five keys, so a field added to one must be added to the other.
 */
using Csla.Serialization.Mobile;
using System;
using Csla;
using Csla.Core;

namespace Dravidor.Business.Csla
{
    [Serializable]
    public class PersonName : global::Csla.Core.MobileObject, ISetId, IHasId, ISetPersonName, IHasPersonName
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Name parts start as empty strings, but the DTO constructor and OnSetState assign
        /// whatever values they receive, including null.
        /// </summary>
        public string Title { get; set; } = string.Empty;
        public string Surname { get; set; } = string.Empty;
        public string FirstName { get; set; } = string.Empty;
        public string Suffix { get; set; } = string.Empty;

        public PersonName()
        {
        }

        public PersonName(Guid id)
        {
            Id = id;
        }

        public PersonName(PersonNameDto dto)
        {
            Id = dto.Id;
            Title = dto.Title;
            Surname = dto.Surname;
            FirstName = dto.FirstName;
            Suffix = dto.Suffix;
        }
        public static implicit operator PersonName(PersonNameDto dto)
        {
            return new PersonName(dto);
        }
        public PersonNameDto ToPersonNameDto()
        {
            PersonNameDto dto = new PersonNameDto();
            ToDto(dto);
            return dto;
        }
        /// <summary>
        /// The constraint lets subclasses write these five values into any target implementing both
        /// setter interfaces before filling their own fields.
        /// </summary>
        protected void ToDto<D>(D dto) where D : ISetId, ISetPersonName
        {
            dto.Id = this.Id;
            dto.Title = this.Title;
            dto.Surname = this.Surname;
            dto.FirstName = this.FirstName;
            dto.Suffix = this.Suffix;
        }

        protected override void OnGetState(SerializationInfo info, StateMode mode)
        {
            // Keys come from nameof, so renaming a property changes the stored key; data written
            // under the old name would then not match on read.
            base.OnGetState(info, mode);
            info.AddValue(nameof(Id), Id);
            info.AddValue(nameof(Title), Title);
            info.AddValue(nameof(Surname), Surname);
            info.AddValue(nameof(FirstName), FirstName);
            info.AddValue(nameof(Suffix), Suffix);
        }

        protected override void OnSetState(SerializationInfo info, StateMode mode)
        {
            base.OnSetState(info, mode);
            Id = info.GetValue<Guid>(nameof(Id));
            Title = info.GetValue<string>(nameof(Title));
            Surname = info.GetValue<string>(nameof(Surname));
            FirstName = info.GetValue<string>(nameof(FirstName));
            Suffix = info.GetValue<string>(nameof(Suffix));
        }

        /// <summary>
        /// Display text is produced by PersonHelper, so formatting changes belong there.
        /// </summary>
        public override string ToString()
        {
            return PersonHelper.ToSurnameTitleFirstNameSuffix(this);
        }
    }
}
