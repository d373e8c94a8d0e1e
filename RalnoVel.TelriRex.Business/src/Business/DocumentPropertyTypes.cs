/*
 * Keeps the editable list of document property types for one tab, loaded from the stored rows and
 * completed from the enum. Child_Fetch sets Tab first, then adds a child for each row on that tab
 * and removes deprecated ones straight away. Afterwards, AddPropertyTypes adds every remaining
 * non-deprecated enum value of the tab that has no row yet. GetPropertyType is the lookup that
 * AddNew relies on to avoid duplicates.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentPropertyTypes : CoreBusinessListBase<DocumentPropertyTypes, DocumentPropertyType>
    {
        #region Child

        public DocumentPropertyTab Tab { get; private set; }

        protected override bool CheckRulesOnInsertRemoveOrSetItemIfRaiseListChangedEvents
        {
            get { return true; }
        }

        /// <summary>
        /// Returns the existing item when the type is already present, so repeated calls never add
        /// a second entry for one type. A new item gets the enum's default enabled state and keeps
        /// its own display name unless a non-empty one is passed.
        /// </summary>
        private DocumentPropertyType AddNew(DocumentPropertyTypeEnum type, string displayName = "")
        {
            var propertyType = GetPropertyType(type);
            if (propertyType != null)
                return propertyType;

            propertyType = DocumentPropertyType.NewDocumentPropertyType(type);
            propertyType.IsEnabled = type.IsEnabledByDefault();
            if (displayName != string.Empty)
                propertyType.DisplayName = displayName;

            Add(propertyType);
            return propertyType;
        }
        #endregion

        #region Business Methods

        public DocumentPropertyType GetPropertyType(DocumentPropertyTypeEnum type)
        {
            foreach (DocumentPropertyType documentPropertyType in this)
            {
                if (documentPropertyType.Type == type)
                    return documentPropertyType;
            }
            return null;
        }

        /// <summary>
        /// Depends on Tab already being set, because only enum values on this list's tab are added.
        /// </summary>
        private void AddPropertyTypes()
        {


            foreach (DocumentPropertyTypeEnum documentPropertyType in Enum.GetValues(typeof(DocumentPropertyTypeEnum)))
            {
                if (documentPropertyType.IsNoneOrDeprecated())
                    continue;

                if (documentPropertyType.GetTab() != Tab)
                    continue;

                if (documentPropertyType.IsDeprecated())
                    continue;

                AddNew(documentPropertyType);
            }
        }
        #endregion

        #region

        public override string ToString()
        {
            // Any tab other than Operator, including None, returns the document-tab text.
            if (Tab == DocumentPropertyTab.Operator)
                return StringsCtb.DocumentPropertyTypesOperatorTab;
            else
                return StringsCtb.DocumentPropertyTypesDocumentTab;
        }
        #endregion


        #region Factory Methods

        public static DocumentPropertyTypes GetDocumentPropertyTypes(RalnoVel.TelriRex.DalEf.DocumentPropertyType[] data, DocumentPropertyTab tab, UsedDocumentPropertyTypes usedDocumentPropertyTypes)
        {
            return DataPortal.FetchChild<DocumentPropertyTypes>(data, tab, usedDocumentPropertyTypes);
        }
    

        private void Child_Fetch(RalnoVel.TelriRex.DalEf.DocumentPropertyType[] data, DocumentPropertyTab tab, UsedDocumentPropertyTypes usedDocumentPropertyTypes)
        {
            Tab = tab;
            // List-changed events stay off until loading is finished, including the defaults added
            // at the end.
            this.RaiseListChangedEvents = false;

            if (data != null)
            {
                foreach (var documentPropertyTypeDalEf in data)
                {
                    DocumentPropertyTypeEnum type = (DocumentPropertyTypeEnum)documentPropertyTypeDalEf.Type;

                    // Rows that belong to another tab are ignored, because this list holds one tab
                    // only.
                    var t = type.GetTab();
                    if (t != tab)
                        continue;

                    List<string> usedInDocuments;
                    // The documents that already use this type, if the map has an entry for it,
                    // are passed to the child fetch along with the row.
                    usedDocumentPropertyTypes.TryGetValue(type, out usedInDocuments);

                    var documentPropertyType = DataPortal.FetchChild<DocumentPropertyType>(documentPropertyTypeDalEf, usedInDocuments);
                    Add(documentPropertyType);

                    // A deprecated row is added and then removed at once, so it does not stay
                    // among the items. AddPropertyTypes also skips deprecated values, so no
                    // deprecated type ends up in the list.
                    if (type.IsDeprecated())
                        Remove(documentPropertyType);
                }
            }
            // This runs after the rows, so stored types are found by GetPropertyType and kept as
            // they were loaded, and only missing types get defaults. For example, with null data
            // or no rows on this tab, every non-deprecated value on the tab is added with
            // defaults.
            AddPropertyTypes();
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }


}
