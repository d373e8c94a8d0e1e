/*
 * Describes one document field type as a read-only, selectable item holding its enum value, a
 * friendly name taken from that type, a display name and an enabled flag. Instances are created
 * through GetInfo, which goes through the CSLA child data portal into Child_Fetch.
 */
using System;
using Dravidor.Business.Csla;
using Csla;
using System.Linq.Expressions;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.Business
{
    [Serializable()]
    public class DocumentFieldTypeInfo : SelectableReadOnlyBase<DocumentFieldTypeInfo>
    {
        #region Properties

        public static readonly PropertyInfo<DocumentFieldType> TypeProperty =
            RP<DocumentFieldType>(p => p.Type, Dravidor.Business.StringsBiz.Type);
        public DocumentFieldType Type { get; private set; }

        public static readonly PropertyInfo<string> NameProperty =
            RP<string>(p => p.Name, Dravidor.Business.StringsBiz.Name);
        public string Name { get; private set; }

        public static readonly PropertyInfo<string> DisplayNameProperty =
            RP<string>(p => p.DisplayName, StringsCtb.DisplayName);
        public string DisplayName { get; private set; }

        /// <summary>
        /// Unlike Type, Name and DisplayName, this flag has no registered CSLA property.
        /// </summary>
        public bool IsEnabled { get; private set; }

        #endregion

        #region Methods

        internal static DocumentFieldTypeInfo GetInfo(DocumentFieldType type, string displayName, bool isEnabled)
        {
            return DataPortal.FetchChild<DocumentFieldTypeInfo>(type, displayName, isEnabled);
        }

        /// <summary>
        /// Name is always taken from the type's friendly name, and a null or empty displayName
        /// falls back to that Name. For example, an empty string gives a DisplayName equal to Name,
        /// while a non-empty custom label is kept as given.
        /// </summary>
        private new void Child_Fetch(DocumentFieldType type, string displayName, bool isEnabled)
        {
            Type = type;
            Name = type.GetFriendlyName();
            IsEnabled = isEnabled;
            if (string.IsNullOrEmpty(displayName))
                DisplayName = Name;
            else
                DisplayName = displayName;
        }

        #endregion

        #region Constructors

        public DocumentFieldTypeInfo() { }

        #endregion

        #region Static Accessors

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.DocumentProperty; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.DocumentProperties; }
        }

        #endregion
    }
}
