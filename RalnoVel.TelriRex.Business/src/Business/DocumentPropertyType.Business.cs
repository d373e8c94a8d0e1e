/*
 * Holds one document property type as a CSLA child business object whose identity is its `Type`
 * enum value. The name, the data type and the data-type flags are all worked out from `Type` on
 * each read rather than stored. Fetch copies an EF row into the properties, and insert and update
 * both build a row through `SetData`. The same `OptionEnum` and `OptionText` columns carry
 * different settings depending on whether the data type is text, numeric or other. A static cache,
 * filled by a nested command on first request, lists which types are used by any document class
 * property.
 */
using System;
using Csla;
using System.ComponentModel.DataAnnotations;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Data.Ef;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentPropertyType : LastChangedBusinessBaseMgd<DocumentPropertyType>, IDocumentPropertyType
    {
        #region Business Properties

        /// <summary>
        /// `Type` has a private setter and is assigned only during create and fetch; it is also the
        /// byte primary key used by delete.
        /// </summary>
        public static readonly PropertyInfo<DocumentPropertyTypeEnum> TypeProperty =
            RegisterProperty<DocumentPropertyTypeEnum>(p => p.Type, StringsBiz.Type);
        [DisplayBiz(DisplayBizAttribute.ResourceName.Type)]
        public DocumentPropertyTypeEnum Type
        {
            get { return GetProperty(TypeProperty); }
            private set { SetProperty(TypeProperty, value); }
        }

        public static readonly PropertyInfo<DataTypeEnum> DataTypeProperty =
            RegisterProperty<DataTypeEnum>(p => p.DataType, StringsBiz.DataType);
        [DisplayBiz(DisplayBizAttribute.ResourceName.DataType)]
        public DataTypeEnum DataType
        {
            // Not stored: it is recomputed from `Type` on every read, so it changes only when
            // `Type` does.
            get { return Type.GetDataType(); }
        }

        public static readonly PropertyInfo<string> DataTypeDisplayProperty =
            RegisterProperty<string>(p => p.DataTypeDisplay, StringsBiz.DataType);
        [DisplayBiz(DisplayBizAttribute.ResourceName.DataType)]
        public string DataTypeDisplay
        {
            get { return DataType.GetFriendlyName(); }
        }

        public static readonly PropertyInfo<bool> IsDataTypeTextProperty =
            RegisterProperty<bool>(p => p.IsDataTypeText);
        public bool IsDataTypeText
        {
            // Together with `IsDataTypeDecimalOrInteger`, this chooses how the option columns are
            // read in `Child_Fetch` and written in `SetData`.
            get { return (DataType == DataTypeEnum.Text); }
        }

        public static readonly PropertyInfo<bool> IsDataTypeDecimalOrIntegerProperty =
            RegisterProperty<bool>(p => p.IsDataTypeDecimalOrInteger);
        public bool IsDataTypeDecimalOrInteger
        {
            get { return DataType.IsDecimalOrInteger(); }
        }

        public static readonly PropertyInfo<string> NameProperty =
            RegisterProperty<string>(p => p.Name, StringsBiz.Name);
        [DisplayBiz(DisplayBizAttribute.ResourceName.Name)]
        public string Name
        {
            // The friendly name of `Type`, used as the default `DisplayName` and as the baseline
            // for `IsCustomDisplayName`.
            get { return Type.GetFriendlyName(); }
        }

        public static readonly PropertyInfo<string> DisplayNameProperty =
            RegisterProperty<string>(p => p.DisplayName, StringsCtb.DisplayName);
        [StringLength(50)]
        [DisplayCtb(DisplayCtbAttribute.ResourceName.DisplayName)]
        public string DisplayName
        {
            get { return GetProperty(DisplayNameProperty); }
            set { SetProperty(DisplayNameProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsCustomDisplayNameProperty =
            RegisterProperty<bool>(p => p.IsCustomDisplayName);
        public bool IsCustomDisplayName
        {
            // This is an exact string comparison. For example, `DisplayName` "Amount " against
            // `Name` "Amount" counts as custom until `SetData` trims the space.
            get { return (DisplayName != Name); }
        }

        /// <summary>
        /// After this call `IsCustomDisplayName` is false, so the next save stores an empty display
        /// name.
        /// </summary>
        public void UseDefaultDisplayName()
        {
            DisplayName = Name;
        }

        public static readonly PropertyInfo<bool> IsDropDownListProperty =
            RegisterProperty<bool>(p => p.IsDropDownList, StringsCtb.DropDownList);
        [DisplayCtb(DisplayCtbAttribute.ResourceName.DropDownList)]
        public bool IsDropDownList
        {
            get { return GetProperty(IsDropDownListProperty); }
            set { SetProperty(IsDropDownListProperty, value); }
        }
        public static readonly PropertyInfo<bool> IsNotDropDownListProperty =
            RegisterProperty<bool>(p => p.IsNotDropDownList);
        public bool IsNotDropDownList
        {
            get { return !IsDropDownList; }
        }

        public static readonly PropertyInfo<string> ListValuesProperty =
            RegisterProperty<string>(p => p.ListValues, StringsBiz.ListValues);
        [DisplayBiz(DisplayBizAttribute.ResourceName.ListValues)]
        public string ListValues
        {
            get { return GetProperty(ListValuesProperty); }
            set { SetProperty(ListValuesProperty, value); }
        }
        /// <summary>
        /// Splits the single stored `ListValues` string through `ListValuesHelper`, the same helper
        /// that sanitises it before saving.
        /// </summary>
        public string[] GetListValuesArray() { return ListValuesHelper.GetListValuesArray(ListValues); }
        public static readonly PropertyInfo<NumericFormatEnum> NumericFormatProperty =
            RegisterProperty<NumericFormatEnum>(p => p.NumericFormat, StringsBiz.NumericFormat);
        [DisplayBiz(DisplayBizAttribute.ResourceName.NumericFormat)]
        public NumericFormatEnum NumericFormat
        {
            get { return GetProperty(NumericFormatProperty); }
            set { SetProperty(NumericFormatProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsEnabledProperty =
            RegisterProperty<bool>(p => p.IsEnabled, StringsBiz.Enabled);
        [DisplayBiz(DisplayBizAttribute.ResourceName.Enabled)]
        public bool IsEnabled
        {
            get { return GetProperty(IsEnabledProperty); }
            set { SetProperty(IsEnabledProperty, value); }
        }

        public static readonly PropertyInfo<TagsValueItem> UsedInDocumentClassNamesProperty = RegisterProperty<TagsValueItem>(p => p.UsedInDocumentClassNames, StringsCtb.UsedInDocumentClasses);
        public TagsValueItem UsedInDocumentClassNames
        {
            // `ReadProperty` and `LoadProperty` skip authorization and rule checks, and
            // `LoadProperty` does not mark the object dirty; the value is set only while fetching.
            get { return ReadProperty(UsedInDocumentClassNamesProperty); }
            private set { LoadProperty(UsedInDocumentClassNamesProperty, value); }
        }

        #endregion

        #region Overrides

        protected override void OnPropertyChanged(Csla.Core.IPropertyInfo propertyInfo)
        {
            base.OnPropertyChanged(propertyInfo);

            // `IsCustomDisplayName` is derived from `DisplayName`, so a change notification is
            // raised for it as well, letting bound views refresh the flag.
            if (propertyInfo == DisplayNameProperty)
                OnPropertyChanged(IsCustomDisplayNameProperty);
        }

        public override string ToString() { return DisplayName; }

        #region Friendly Names

        protected override string FriendlyNameSingular { get { return StringsCtb.DocumentPropertyType; } }
        protected override string FriendlyNamePlural { get { return StringsCtb.DocumentPropertyTypes; } }
        #endregion


        #endregion

        #region Factory Methods


        internal static DocumentPropertyType NewDocumentPropertyType(DocumentPropertyTypeEnum type)
        {
            // The child data portal runs `Child_Create` with the given type; the new object is
            // saved later through its parent.
            return DataPortal.CreateChild<DocumentPropertyType>(type);
        }

        #endregion

        #region Data Access

        [RunLocal]
        private void Child_Create(DocumentPropertyTypeEnum type)
        {
            // `BypassPropertyChecks` lets the private `Type` setter and `DisplayName` be assigned
            // without running rules during initialisation.
            using (BypassPropertyChecks)
            {
                Type = type;

                // Starts with the default name, so a new object is not custom and saves an empty
                // display name.
                DisplayName = Name;
            }
        }

        private void Child_Fetch(RalnoVel.TelriRex.DalEf.DocumentPropertyType data, List<string> usedInDocumentClassNames)
        {
            using (BypassPropertyChecks)
            {
                Type = (DocumentPropertyTypeEnum)data.Type;

                DisplayName = data.DisplayName;
                IsEnabled = data.IsEnabled;
                LastChanged = data.LastChanged;
                // The caller's list is sorted in place, so names appear alphabetically; a null
                // list gives an empty tag value instead.
                if (usedInDocumentClassNames != null)
                {
                    usedInDocumentClassNames.Sort();
                    UsedInDocumentClassNames = usedInDocumentClassNames.ToArray();
                }
                else UsedInDocumentClassNames = string.Empty;

                // An empty stored name means "use the default", which mirrors `SetData`. For
                // example, `Name` "Amount" is saved as "" and comes back as "Amount".
                if (DisplayName == string.Empty) DisplayName = Name;

                // Text types read `OptionEnum` as the drop-down flag (any nonzero value means
                // true) plus `OptionText` as the list. Decimal and integer types cast `OptionEnum`
                // to a `NumericFormat`. Other types ignore both columns.
                if (IsDataTypeText)
                {
                    IsDropDownList = (data.OptionEnum != 0);
                    ListValues = data.OptionText;
                }
                else if (IsDataTypeDecimalOrInteger)
                    NumericFormat = (NumericFormatEnum)data.OptionEnum;
            }
        }

        private void Child_Insert()
        {
            // Uses the CSLA context manager so that calls sharing the connection string reuse one
            // `DbContext`; the manager is released when the using block ends.
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx2 = ctx.DbContext;
                RalnoVel.TelriRex.DalEf.DocumentPropertyType data = new RalnoVel.TelriRex.DalEf.DocumentPropertyType();

                SetData(data);

                ctx2.DocumentPropertyTypes.Add(data);
                ctx2.SaveChanges();

                using (BypassPropertyChecks)
                {
                    // `LastChanged` is read back from the entity after `SaveChanges` so the object
                    // holds the value the save left there.
                    LastChanged = data.LastChanged;
                }
            }
        }

        private void Child_Update()
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx2 = ctx.DbContext;
                // The update builds a new entity rather than loading the row, and
                // `AttachAsModified` marks it changed. The `LastChanged` value from fetch goes on
                // that entity, so the update carries it.
                RalnoVel.TelriRex.DalEf.DocumentPropertyType data = new RalnoVel.TelriRex.DalEf.DocumentPropertyType();
                SetData(data);
                using (BypassPropertyChecks)
                {
                    data.LastChanged = LastChanged;
                }
                ((DbContextBase)ctx2).AttachAsModified(data);
                ctx2.SaveChanges();

                using (BypassPropertyChecks)
                {
                    LastChanged = data.LastChanged;
                }
            }
        }

        private void SetData(RalnoVel.TelriRex.DalEf.DocumentPropertyType data)
        {
            using (BypassPropertyChecks)
            {
                // Trimming happens before the custom check, so surrounding spaces alone never make
                // a name custom; the trimmed value is also kept on the object.
                DisplayName = DisplayName.Trim(); 
                ListValues = ListValuesHelper.SanitiseListValues(ListValues);

                // Only a custom name is persisted; otherwise an empty string is stored, which
                // `Child_Fetch` turns back into `Name`.
                if (IsCustomDisplayName)
                    data.DisplayName = DisplayName;
                else
                    data.DisplayName = string.Empty;

                data.Type = (byte)Type;

                // Both option columns are reset first, so types that are neither text nor numeric
                // always save 0 and an empty string.
                data.OptionEnum = 0;
                data.OptionText = string.Empty;
                data.IsEnabled = IsEnabled;

                if (IsDataTypeText)
                {
                    // Text types store the drop-down flag as byte 1 or 0 together with the
                    // sanitised list values.
                    data.OptionEnum = IsDropDownList ? (byte)1 : (byte)0;
                    data.OptionText = ListValues;
                }
                else if (IsDataTypeDecimalOrInteger)
                    data.OptionEnum = (byte)NumericFormat;

            }
        }
        private void Child_DeleteSelf()
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Deletes by primary key, which is `Type` cast to a byte.
                ctx.DbContext.DeleteByPK<RalnoVel.TelriRex.DalEf.DocumentPropertyType, byte>((byte)Type);
            }
        }

        /// <summary>
        /// Shared across all instances for the life of the process. It stays null until first
        /// requested and is never refreshed after being filled.
        /// </summary>
        private static DocumentPropertyTypeEnum[] s_usedPropertyTypes = null;

        public static DocumentPropertyTypeEnum[] GetUsedPropertyTypes()
        {
            if (s_usedPropertyTypes == null)
                s_usedPropertyTypes = CommandGetUsedPropertyTypes.Execute();

            return s_usedPropertyTypes;
        }
        /// <summary>
        /// The async path shares the same cache, so whichever path runs first fills it for both.
        /// </summary>
        public static async Task<DocumentPropertyTypeEnum[]> GetUsedPropertyTypesAsync()
        {
            if (s_usedPropertyTypes == null)
                s_usedPropertyTypes = await CommandGetUsedPropertyTypes.ExecuteAsync();

            return s_usedPropertyTypes;
        }

        #endregion

        #region Commands

        [Serializable()]
        private class CommandGetUsedPropertyTypes : CslaCommandBase<CommandGetUsedPropertyTypes>
        {
            public static DocumentPropertyTypeEnum[] Execute()
            {
                CommandGetUsedPropertyTypes cmd = new CommandGetUsedPropertyTypes();
                // `DataPortal.Execute` returns the executed command, which may be a different
                // instance than the one passed in, so `Result` is read from the returned object.
                cmd = DataPortal.Execute(cmd);
                return cmd.Result;
            }
            public static async Task<DocumentPropertyTypeEnum[]> ExecuteAsync()
            {
                CommandGetUsedPropertyTypes cmd = new CommandGetUsedPropertyTypes();
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }

            public DocumentPropertyTypeEnum[] Result { get; private set; }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Collects the distinct `Type` values referenced by any
                    // `DocumentClassProperties` row. An empty table gives an empty array, which is
                    // still non-null and so is cached.
                    Result = ctx.DocumentClassProperties.Select(p => (DocumentPropertyTypeEnum)p.Type).Distinct().ToArray();
                }
            }

        }

        #endregion

    }
}
