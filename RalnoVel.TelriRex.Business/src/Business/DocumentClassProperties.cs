/*
 * Sort-ordered child list of the properties a document class shows on one tab. Its parent is the
 * owning DocumentClass. Child_Fetch receives the DTOs for a class's properties and keeps only
 * those whose type belongs to this list's tab. It takes deprecated types out and then normalises
 * the sort order. Lookup, removal and CopyFrom all match entries by Type, and AddNew returns an
 * existing entry instead of adding a second one of the same type.
 */
using System;
using Csla;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentClassProperties : SortOrderListBase<DocumentClassProperties, DocumentClassProperty>
    {
        #region [ Properties ]

        public DocumentPropertyTab Tab { get; private set; }

        /// <summary>
        /// Null when the list has no parent or the parent is not a DocumentClass.
        /// </summary>
        public DocumentClass DocumentClass { get { return Parent as DocumentClass; } }

        public DocumentClassProperty AddNew(IDocumentPropertyType propertyType)
        {
            // Repeated calls with one type return the same entry, with its sort order unchanged.
            var propertyValue = GetProperty(propertyType.Type);
            if (propertyValue != null)
                return propertyValue;

            propertyValue = DocumentClassProperty.NewProperty(propertyType);
            // New entries go after the current ones through NextSortOrder from the base list.
            propertyValue.SortOrder = NextSortOrder;
            Add(propertyValue);
            return propertyValue;
        }

        public DocumentClassProperty GetProperty(DocumentPropertyTypeEnum type)
        {
            foreach (var propertyValue in this)
                if (propertyValue.Type == type)
                    return propertyValue;

            return null;
        }

        public bool HasProperty(DocumentPropertyTypeEnum type)
        {
            return GetProperty(type) != null;
        }

        public void RemoveProperty(DocumentPropertyTypeEnum type)
        {
            // Walks backwards and stops at the first match, so only the last entry of that type is
            // removed. An absent type removes nothing.
            for (int i = Count - 1; i >= 0; i--)
            {
                var propertyValue = this[i];
                if (propertyValue.Type == type)
                {
                    RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Merges another list into this one. Types missing here are added through AddNew, taking
        /// the source's display name. Every type in the source takes the source's sort order.
        /// Entries absent from the source are kept.
        /// </summary>
        internal void CopyFrom(DocumentClassProperties properties)
        {
            foreach (var property in properties)
            {
                var propertyValue = GetProperty(property.Type);
                if (propertyValue == null)
                    propertyValue = AddNew(property);
                propertyValue.SortOrder = property.SortOrder;
            }
        }

        #endregion

        #region [ Factory ]

        internal static DocumentClassProperties NewProperties(DocumentPropertyTab tab)
        {
            return DataPortal.CreateChild<DocumentClassProperties>(tab);
        }

        internal static DocumentClassProperties GetProperties(DocumentClassPropertyDto[] dtos, DocumentPropertyTab tab)
        {
            return DataPortal.FetchChild<DocumentClassProperties>(dtos, tab);
        }

        #endregion

        #region [ Data Portal ]

        #region Create (even though this is not actually a child)

        [RunLocal]
        private void Child_Create(DocumentPropertyTab tab)
        {
            Tab = tab;
            Child_Create();
        }

        #endregion

        #region Fetch

        private void Child_Fetch(DocumentClassPropertyDto[] dtos, DocumentPropertyTab tab)
        {
            Tab = tab;
            // With null DTOs the list stays empty but still records its tab.
            if (dtos == null) return;

            RaiseListChangedEvents = false;
            foreach (var dto in dtos)
            {
                var type = (DocumentPropertyTypeEnum)dto.Type;
                // GetTab maps each property type to its tab. Types from other tabs are skipped, so
                // each tab's list holds only its own.
                var pTab = type.GetTab();

                if (pTab != tab)
                    continue;

                var propertyValue = DocumentClassProperty.GetProperty(dto);
                Add(propertyValue);
                // A deprecated type is added and immediately removed again, so it does not stay
                // among the list's entries.
                if (propertyValue.IsDeprecated) Remove(propertyValue);
            }

            // Runs once, after filtering, so the renumbering covers only the entries that were
            // kept.
            NormaliseSortOrder();
            RaiseListChangedEvents = true;
        }

        #endregion

        #endregion
    }
}
