/*
 * Builds a read-only, selectable list of one document's field values for a given set of property
 * types and their display names. The fetch reads each value from the document and can optionally
 * skip entries whose display text is empty. It can also append the extra revision properties,
 * leaving out None. Once entries are selected, AssignSelectedValues writes their values onto a
 * document.
 */
using System;
using Dravidor.Business.Csla;
using Csla;
using Csla.Data;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.Business
{
    [Serializable()]
    public class DocumentFieldTypeValueList : SelectableReadOnlyListBase<DocumentFieldTypeValueList, DocumentFieldTypeValueInfo>
    {
        #region Factory Methods

        public static DocumentFieldTypeValueList GetDocumentFieldTypeValueList(Document document, DocumentPropertyTypeDisplayNames types, bool includeEmptyValues = true, bool includeRevisionValues = true)
        {
            return DataPortal.Fetch<DocumentFieldTypeValueList>(new Criteria(document, types, includeEmptyValues, includeRevisionValues));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only selected items are written. The target document is whatever is passed in, so
        /// selected values can be copied onto a document other than the one they were read from.
        /// </summary>
        public void AssignSelectedValues(Document document)
        {
            foreach (var item in this)
            {
                if (!item.Selected) continue;
                document.SetValue((DocumentPropertyTypeEnum)item.Type, item.Value);
            }
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Bundles the document, the type set and the two flags so they reach DataPortal_Fetch as a
        /// single criteria object.
        /// </summary>
        [Serializable()]
        private class Criteria : CriteriaBase<Criteria>
        {
            public Document Document { get; private set; }
            public DocumentPropertyTypeDisplayNames Types { get; private set; }
            public bool IncludeEmptyValues { get; private set; }
            public bool IncludeRevisionValues { get; private set; }
            public Criteria(Document document, DocumentPropertyTypeDisplayNames types, bool includeEmptyValues, bool includeRevisionValues)
            {
                Document = document;
                Types = types;
                IncludeEmptyValues = includeEmptyValues;
                IncludeRevisionValues = includeRevisionValues;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            var document = criteria.Document;
            var types = criteria.Types;
            var includeEmptyValues = criteria.IncludeEmptyValues;

            foreach (var t in types)
            {
                var value = document.GetValue(t.Key);
                var i = DocumentFieldTypeValueInfo.GetInfo((DocumentFieldType)t.Key, t.Value, value);
                // Emptiness is judged from the display text, not the raw value. For example, a
                // null value gives an empty ValueDisplay and is skipped when includeEmptyValues is
                // false.
                if (!includeEmptyValues && string.IsNullOrEmpty(i.ValueDisplay))
                    continue;
                Add(i);
            }

            if (criteria.IncludeRevisionValues)
            {
                foreach (DocumentExtraPropertyType extra in Enum.GetValues(typeof(DocumentExtraPropertyType)))
                {
                    if (extra == DocumentExtraPropertyType.None)
                        continue;
                    // Extra properties are read through a different GetValue overload, which takes
                    // a second argument that is passed here as null.
                    var value = document.GetValue(extra, null);
                    var i = DocumentFieldTypeValueInfo.GetInfo((DocumentFieldType)extra, DocumentExtraPropertyTypeExtensions.GetFriendlyName(extra), value);
                    if (!includeEmptyValues && string.IsNullOrEmpty(i.ValueDisplay))
                        continue;
                    Add(i);
                }
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
