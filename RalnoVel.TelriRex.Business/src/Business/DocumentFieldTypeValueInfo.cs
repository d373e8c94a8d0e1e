/*
 * Pairs one document field type with a value as a read-only, selectable item: the type, its
 * friendly name, a display name, the raw value and a text form of the value for display. GetInfo
 * creates instances through the CSLA child data portal, and Child_Fetch fills them in and computes
 * the display text with GetValueDisplay.
 */
using System;
using Dravidor.Business.Csla;
using Csla;
using System.Linq.Expressions;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.Business
{
    [Serializable()]
    public class DocumentFieldTypeValueInfo : SelectableReadOnlyBase<DocumentFieldTypeValueInfo>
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

        public object Value { get; private set; }

        public static readonly PropertyInfo<string> ValueDisplayProperty =
            RP<string>(p => p.ValueDisplay, Dravidor.Business.StringsBiz.Value);
        public string ValueDisplay { get; private set; }

        #endregion

        #region Methods

        internal static DocumentFieldTypeValueInfo GetInfo(DocumentFieldType type, string displayName, object value)
        {
            return DataPortal.FetchChild<DocumentFieldTypeValueInfo>(type, displayName, value);
        }

        /// <summary>
        /// When no display name is given, DisplayName falls back to the type's friendly name.
        /// </summary>
        private new void Child_Fetch(DocumentFieldType type, string displayName, object value)
        {
            Type = type;
            Value = value;
            Name = type.GetFriendlyName();
            if (string.IsNullOrEmpty(displayName))
                DisplayName = Name;
            else
                DisplayName = displayName;
            ValueDisplay = GetValueDisplay(value);
        }

        /// <summary>
        /// A date is shown as a short date without its time part, null becomes an empty string, and
        /// any other value uses its own ToString. The value list uses an empty result to decide
        /// whether a value is empty, so a value whose ToString returns an empty string is treated
        /// as empty too.
        /// </summary>
        public static string GetValueDisplay(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToShortDateString();
            else if (value != null)
                return value.ToString();
            else
                return string.Empty;
        }

        #endregion

        #region Constructors

        public DocumentFieldTypeValueInfo() { }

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
