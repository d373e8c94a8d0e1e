using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Operator (read only object).<br />
    /// This is a generated <see cref="OperatorInfo"/> business object.
    /// This class is a child object.
    /// </summary>
    [Serializable]
    public class OperatorInfo : ContactInfoBase<OperatorInfo>
    {
        #region Business Methods
        public static readonly PropertyInfo<string> UserNameProperty = RP<string>(p => p.UserName, StringsBiz.UserName);
        public String UserName { get; private set; }
        public static readonly PropertyInfo<string> DisplayNameProperty = RP<string>(p => p.DisplayName, StringsCtb.DisplayName);
        public String DisplayName { get; private set; }
        public static readonly PropertyInfo<string> InitialsProperty = RP<string>(p => p.Initials, StringsBiz.Initials);
        public String Initials { get; private set; }
        public static readonly PropertyInfo<string> CertificationProperty = RP<string>(p => p.Certification, StringsCtb.Certification);
        public String Certification { get; private set; }
        public static readonly PropertyInfo<string> SignatureProperty = RP<string>(p => p.Signature, StringsBiz.Signature);
        public String Signature { get; private set; }
        public static readonly PropertyInfo<TagsValueItem> RolesProperty = RP<TagsValueItem>(p => p.Roles, StringsCtb.Roles);
        public TagsValueItem Roles { get; private set; }
        #endregion

        /// <summary>
        /// Gets a value indicating whether the Id is set.
        /// True if Id is not empty; otherwise False.
        /// </summary>
        private bool HasId { get { return Id.IsNotEmpty(); } }
        /// <summary>
        /// Gets a value indicating whether a certification exists.
        /// True if <see cref="Certification"/> is not empty; otherwise False.
        /// </summary>
        public bool HasCertification { get { return Certification != string.Empty; } }
        /// <summary>
        /// Gets a value indicating whether a signature exists.
        /// True if <see cref="Signature"/> is not empty; otherwise False.
        /// </summary>
        public bool HasSignature { get { return Signature != string.Empty; } }

        /// <summary>
        /// Converts to string using FormatSurnameFirstName combining Surname and FirstName.
        /// </summary>
        /// <returns>Text representing [Surname] FirstName.</returns>
        public override string ToString()
        {
            // Formats the name surname first, using the static helper on ContactBase<Contact>.
            return ContactBase<Contact>.FormatSurnameFirstName(Surname, FirstName);
        }

        /// <summary>
        /// Called after instance is saved using data portal.
        /// </summary>
        /// <param name="instance">Instance saved using data portal.</param>
        public void OnObjectSaved(Operator instance)
        {
            // The base contact fields are copied first, then the operator fields, so this info
            // object matches the saved editable Operator without fetching it again.
            OnContactSaved(instance);

            UserName = instance.UserName;
            DisplayName = instance.DisplayName;
            Initials = instance.Initials;
            Certification = instance.Certification;
            Signature = instance.Signature;
            // Roles holds the role names sorted by GetNames, so the order matches across saves
            // whatever order the roles were added in.
            Roles = (TagsValueItem) instance.Roles.GetNames();
        }
        #region Data Access & Factory

        /// <summary>
        /// Called by the data portal for each row of an OperatorList fetch. Base contact fields are
        /// filled by Fetch before the operator fields.
        /// </summary>
        private void Child_Fetch(OperatorInfoDto dto)
        {
            Fetch(dto);

            UserName = dto.UserName;
            DisplayName = dto.DisplayName;
            Initials = dto.Initials;
            Certification = dto.Certification;
            Signature = dto.Signature;
            // An empty Roles array on the dto gives an empty tag value rather than null.
            Roles = (TagsValueItem) dto.Roles;
        }

        #endregion

        //Friendly names are added to the user interface sense.
        protected override string FriendlyNameSingular { get { return StringsBiz.Operator; } }
        protected override string FriendlyNamePlural { get { return StringsBiz.Operators; } }
    }
}
