/*
 * Builds a read-only, selectable list of document field types. The fetch first adds one entry for
 * each cached document property type, carrying its display name and enabled flag. When asked, it
 * then appends each extra revision property type except None, marked as enabled. Callers can look
 * up an entry by type or select the entries that belong to a document class.
 */
using System;
using Dravidor.Business.Csla;
using Csla;
using Csla.Data;
using System.ComponentModel;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.Business
{
    [Serializable()]
    public class DocumentFieldTypeList : SelectableReadOnlyListBase<DocumentFieldTypeList, DocumentFieldTypeInfo>
    {
        #region Accessors

        public DocumentFieldTypeInfo GetDocumentFieldTypeInfo(DocumentFieldType type)
        {
            foreach (var i in this)
            {
                if (i.Type == type)
                    return i;
            }
            return null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the selection on every entry, to true where the entry's property type is a key in
        /// the class's property dictionary and to false elsewhere. Repeated calls therefore replace
        /// the selection rather than adding to it.
        /// </summary>
        public void SelectDocumentClassProperties(DocumentClass documentClass)
        {
            var dictionary = documentClass.ToPropertyDictionary();
            foreach (var i in this)
            {
                i.Selected = dictionary.ContainsKey(i.Type.DocumentPropertyType);
            }
        }

        [RunLocal]
        private void DataPortal_Fetch(bool includeRevisionProperties)
        {
            // Change notifications are switched off and the list is unlocked while items are
            // added. Both are restored at the end, so consumers only see the finished, read-only
            // list.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            foreach (var p in DocumentPropertyTypeList.GetCachedList())
            {
                var i = DocumentFieldTypeInfo.GetInfo((DocumentFieldType)p.Type, p.DisplayName, p.IsEnabled);
                Add(i);
            }

            if (includeRevisionProperties)
            {
                foreach (DocumentExtraPropertyType extra in Enum.GetValues(typeof(DocumentExtraPropertyType)))
                {
                    if (extra == DocumentExtraPropertyType.None)
                        continue;
                    var i = DocumentFieldTypeInfo.GetInfo((DocumentFieldType)extra, DocumentExtraPropertyTypeExtensions.GetFriendlyName(extra), true);
                    Add(i);
                }
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion

        #region Factory Methods

        public static DocumentFieldTypeList GetDocumentFieldTypeList(bool includeRevisionProperties = true)
        {
            return DataPortal.Fetch<DocumentFieldTypeList>(includeRevisionProperties);
        }

        #endregion
    }
}
