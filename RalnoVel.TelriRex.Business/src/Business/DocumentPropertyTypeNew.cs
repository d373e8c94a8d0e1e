/*
 * Wraps one document property type as an editable child business object, loaded from a
 * DocumentPropertyType through the data portal. Type is fixed after loading. DisplayName (at most
 * 50 characters), IsDropDownList and ListValues use SetProperty, so changes to them go through the
 * normal property checks. The data type, the name and the custom-name flag are recomputed from
 * Type and DisplayName on each read. DocumentPropertyTypeNews uses the factory method to build one
 * of these for each disabled type.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;
using System.ComponentModel.DataAnnotations;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentPropertyTypeNew : BusinessBaseMgd<DocumentPropertyTypeNew>
    {
        // ***** Child *****
        // ================

        #region Child

        #endregion

        // ***** Business Properties and Methods *****
        // =============================================

        #region Business Properties and Methods

        [DisplayBiz(DisplayBizAttribute.ResourceName.Type)]
      public DocumentPropertyTypeEnum Type { get { return GetProperty(TypeProperty); } private set { SetProperty(TypeProperty, value); } }
      
      [DisplayBiz(DisplayBizAttribute.ResourceName.DataType)]
        public DataTypeEnum DataType { get { return Type.GetDataType(); } }

        [DisplayBiz(DisplayBizAttribute.ResourceName.DataType)]
        public string DataTypeDisplay { get { return DataType.GetFriendlyName(); } }
        public bool IsDataTypeText { get { return DataType == DataTypeEnum.Text; } }

        [DisplayBiz(DisplayBizAttribute.ResourceName.Name)]
        public string Name { get { return Type.GetFriendlyName(); } }

        [StringLength(50)]
        [DisplayCtb(DisplayCtbAttribute.ResourceName.DisplayName)]
        public string DisplayName { get { return GetProperty(DisplayNameProperty); } set { SetProperty(DisplayNameProperty, value); } }
        /// <summary>
        /// A DisplayName equal to the enum's friendly Name gives false, and any other text,
        /// including an empty string, gives true.
        /// </summary>
        public bool IsCustomDisplayName { get { return DisplayName != Name; } }
 
        [DisplayCtb(DisplayCtbAttribute.ResourceName.DropDownList)]
        public bool IsDropDownList { get { return GetProperty(IsDropDownListProperty); } set { SetProperty(IsDropDownListProperty, value); } }

        public bool IsNotDropDownList { get { return !IsDropDownList; } }

        [DisplayBiz(DisplayBizAttribute.ResourceName.ListValues)]
        public string ListValues { get { return GetProperty(ListValuesProperty); } set { SetProperty(ListValuesProperty, value); } }

        /// <summary>
        /// Computed properties are registered here as well, but their getters derive their values
        /// instead of reading these entries.
        /// </summary>
        public static readonly PropertyInfo<DocumentPropertyTypeEnum> TypeProperty = RegisterProperty<DocumentPropertyTypeEnum>(p => p.Type, StringsBiz.Type);
        public static readonly PropertyInfo<DataTypeEnum> DataTypeProperty = RegisterProperty<DataTypeEnum>(p => p.DataType, StringsBiz.DataType);
        public static readonly PropertyInfo<string> DataTypeDisplayProperty = RegisterProperty<string>(p => p.DataTypeDisplay, StringsBiz.DataType);
        public static readonly PropertyInfo<bool> IsDataTypeTextProperty = RegisterProperty<bool>(p => p.IsDataTypeText);
        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(p => p.Name, StringsBiz.Name);
        public static readonly PropertyInfo<string> DisplayNameProperty = RegisterProperty<string>(p => p.DisplayName, StringsCtb.DisplayName);
        public static readonly PropertyInfo<bool> IsCustomDisplayNameProperty = RegisterProperty<bool>(p => p.IsCustomDisplayName);
        public static readonly PropertyInfo<bool> IsDropDownListProperty = RegisterProperty<bool>(p => p.IsDropDownList, StringsCtb.DropDownList);
        public static readonly PropertyInfo<bool> IsNotDropDownListProperty = RegisterProperty<bool>(p => p.IsNotDropDownList);
        public static readonly PropertyInfo<string> ListValuesProperty = RegisterProperty<string>(p => p.ListValues, StringsBiz.ListValues);

        #endregion

        #region Factory Methods

        /// <summary>
        /// Because this is internal, only code in this assembly creates these objects. It passes
        /// the source object to Child_Fetch through the data portal's child fetch.
        /// </summary>
        internal static DocumentPropertyTypeNew GetDocumentPropertyTypeNew(DocumentPropertyType documentPropertyType)
        {
            return DataPortal.FetchChild<DocumentPropertyTypeNew>(documentPropertyType);
        }

        [RunLocal]
        private void Child_Fetch(DocumentPropertyType documentPropertyType)
        {
            // BypassPropertyChecks lets the private setter and SetProperty write values during
            // loading without running business rules or authorization checks.
            using (BypassPropertyChecks)
            {
                this.Type = documentPropertyType.Type;
                // DisplayName is taken from the source object's Name, not its DisplayName.
                // IsCustomDisplayName then compares it with this class's own Name.
                this.DisplayName = documentPropertyType.Name;
            }
        }

        protected override string FriendlyNameSingular { get { return StringsCtb.DocumentPropertyType; } }

        protected override string FriendlyNamePlural { get { return StringsCtb.DocumentPropertyTypes; } }
        #endregion
    }
}
