/*
 * Holds a read-only view of one document property type, filled from a DocumentPropertyTypeInfoDto
 * by Child_Fetch. The stored Type drives several computed properties: the data type, its display
 * text, the text and number checks, and the friendly name. Child_Fetch reads OptionEnum and
 * OptionText differently depending on that data type. The DTO at the end carries one row's values,
 * plus a usage flag that the caller fills in separately.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;
using System.ComponentModel.DataAnnotations;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Every stored value is written with LoadProperty, which sets the field without running
    /// business rules. Type, FormatString, IsEnabled and IsUsedInAnyDocumentClass have private
    /// setters, so only code in this class can change them.
    /// </summary>
    [Serializable]
    public class DocumentPropertyTypeInfo : SelectableReadOnlyBaseMgd<DocumentPropertyTypeInfo>, IDocumentPropertyType
    {
        // ***** Business Properties and Methods *****
        // =============================================

        #region Business Properties and Methods

        [DisplayBiz(DisplayBizAttribute.ResourceName.Type)]
        public DocumentPropertyTypeEnum Type { get { return this.ReadProperty(TypeProperty); } private set { LoadProperty(TypeProperty, value); } }

        /// <summary>
        /// This is computed from Type on every read rather than stored, so it only means something
        /// once Type has been loaded.
        /// </summary>
        [DisplayBiz(DisplayBizAttribute.ResourceName.DataType)]
        public DataTypeEnum DataType { get { return Type.GetDataType(); } }

        [DisplayBiz(DisplayBizAttribute.ResourceName.DataType)]
        public string DataTypeDisplay { get { return DataType.GetFriendlyName(); } }
        /// <summary>
        /// Child_Fetch uses this and the next check to decide how to read OptionEnum. A type whose
        /// data type is neither text nor decimal or integer gets no drop-down flag, list values or
        /// format string.
        /// </summary>
        public bool IsDataTypeText { get { return DataType == DataTypeEnum.Text; } }
        public bool IsDataTypeDecimalOrInteger { get { return DataType.IsDecimalOrInteger(); } }

        [DisplayBiz(DisplayBizAttribute.ResourceName.Name)]
        public string Name { get { return Type.GetFriendlyName(); } }

        [DisplayCtb(DisplayCtbAttribute.ResourceName.DisplayName)]
        public string DisplayName { get { return this.ReadProperty(DisplayNameProperty); } set { LoadProperty(DisplayNameProperty, value); } }

        [DisplayCtb(DisplayCtbAttribute.ResourceName.DropDownList)]
        public bool IsDropDownList { get { return this.ReadProperty(IsDropDownListProperty); } set { LoadProperty(IsDropDownListProperty, value); } }

        public bool IsNotDropDownList { get { return !IsDropDownList; } }

        [DisplayBiz(DisplayBizAttribute.ResourceName.ListValues)]
        public string ListValues { get { return ReadProperty(ListValuesProperty); } set { LoadProperty(ListValuesProperty, value); } }

        public string[] GetListValuesArray()
        {
            // Splitting the stored string is left to ListValuesHelper. ListValues is only loaded
            // for text types.
            return ListValuesHelper.GetListValuesArray(ListValues);
        }
      
        /// <summary>
        /// This is only loaded for decimal or integer types, from the numeric format enum held in
        /// OptionEnum.
        /// </summary>
        public string FormatString { get { return ReadProperty(FormatStringProperty); } private set { LoadProperty(FormatStringProperty, value); } }

        [DisplayBiz(DisplayBizAttribute.ResourceName.Enabled)]
        public bool IsEnabled { get { return this.ReadProperty(IsEnabledProperty); } private set { LoadProperty(IsEnabledProperty, value); } }

        [DisplayCtb(DisplayCtbAttribute.ResourceName.UsedInAnyDocumentClass)]
          public bool IsUsedInAnyDocumentClass { get { return this.ReadProperty(IsUsedInAnyDocumentClassProperty); } private set { LoadProperty(IsUsedInAnyDocumentClassProperty, value); } }

        /// <summary>
        /// Type must be loaded first, because IsDataTypeText, IsDataTypeDecimalOrInteger and Name
        /// below are all computed from it.
        /// </summary>
        private void Child_Fetch(DocumentPropertyTypeInfoDto dto)
        {
            this.Type = dto.Type;
            this.DisplayName = dto.DisplayName;
            this.IsEnabled = dto.IsEnabled;

            // Only an empty string triggers the fallback to the enum's friendly name. A null
            // DisplayName from the row is kept as null.
            if (this.DisplayName == string.Empty)
                this.DisplayName = this.Name;

            if (IsDataTypeText)
            {
                // For text types OptionEnum acts as a flag. Any non-zero byte, for example 1 or 2,
                // makes the property a drop-down whose choices come from OptionText.
                this.IsDropDownList = dto.OptionEnum != 0;
                this.ListValues = dto.OptionText;
            }
            else if (IsDataTypeDecimalOrInteger)
            {
                // For numeric types the same byte is read as a NumericFormatEnum and turned into a
                // format string. A row with 0 therefore gets the format mapped to that enum's zero
                // value.
                NumericFormatEnum numericFormatEnum = (NumericFormatEnum)dto.OptionEnum;
                this.FormatString = numericFormatEnum.GetFormatString();
            }

            // This value is not read from the property type row. The list fetch sets it from the
            // document class properties before calling here, and the enum fallback sets it to
            // false.
            this.IsUsedInAnyDocumentClass = dto.IsUsedInAnyDocumentClass;
        }

     protected override string FriendlyNameSingular { get { return StringsCtb.DocumentPropertyType; } }

        protected override string FriendlyNamePlural { get { return StringsCtb.DocumentPropertyTypes; } }
        #endregion

        #region Property Registrations

        /// <summary>
        /// The registrations include the computed properties, but their getters derive values from
        /// Type instead of reading these entries.
        /// </summary>
        public static readonly PropertyInfo<DocumentPropertyTypeEnum> TypeProperty = RegisterProperty<DocumentPropertyTypeEnum>(p => p.Type, StringsBiz.Type);
        public static readonly PropertyInfo<DataTypeEnum> DataTypeProperty = RegisterProperty<DataTypeEnum>(p => p.DataType, StringsBiz.DataType);
        public static readonly PropertyInfo<string> DataTypeDisplayProperty = RegisterProperty<string>(p => p.DataTypeDisplay, StringsBiz.DataType);
        public static readonly PropertyInfo<bool> IsDataTypeTextProperty = RegisterProperty<bool>(p => p.IsDataTypeText);
        public static readonly PropertyInfo<bool> IsDataTypeDecimalOrIntegerProperty = RegisterProperty<bool>(p => p.IsDataTypeDecimalOrInteger);
        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(p => p.Name, StringsBiz.Name);
        public static readonly PropertyInfo<string> DisplayNameProperty = RegisterProperty<string>(p => p.DisplayName, StringsCtb.DisplayName);
        public static readonly PropertyInfo<bool> IsDropDownListProperty = RegisterProperty<bool>(p => p.IsDropDownList, StringsCtb.DropDownList);
        public static readonly PropertyInfo<bool> IsNotDropDownListProperty = RegisterProperty<bool>(p => p.IsNotDropDownList);
        public static readonly PropertyInfo<string> ListValuesProperty = RegisterProperty<string>(p => p.ListValues, StringsBiz.ListValues);
        public static readonly PropertyInfo<string> FormatStringProperty = RegisterProperty<string>(p => p.FormatString);
        public static readonly PropertyInfo<bool> IsEnabledProperty = RegisterProperty<bool>(p => p.IsEnabled, StringsBiz.Enabled);
        public static readonly PropertyInfo<bool> IsUsedInAnyDocumentClassProperty = RegisterProperty<bool>(p => p.IsUsedInAnyDocumentClass, StringsCtb.UsedInAnyDocumentClass);

        #endregion

        #region Factory Methods



        #endregion

      }
    /// <summary>
    /// Carries one row between the list fetch and Child_Fetch. OptionEnum and OptionText mean
    /// different things depending on the data type of Type. IsUsedInAnyDocumentClass is set by the
    /// caller rather than projected from the row.
    /// </summary>
    public class DocumentPropertyTypeInfoDto
    {
        public DocumentPropertyTypeEnum Type { get; set; }
        public string DisplayName { get; set; }
        public byte OptionEnum { get; set; }
        public string OptionText { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsUsedInAnyDocumentClass { get; set; }
    }

}
