using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Read Write Child of DocumentCollectionType.
    /// </summary>
    [Serializable]
    public class DocumentCollectionTypeProperties :
        SortOrderListBase<DocumentCollectionTypeProperties, DocumentCollectionTypeProperty>
    {
        /// <summary>
        /// Parent <see cref="DocumentCollectionType"/>.
        /// </summary>
        public DocumentCollectionType DocumentCollectionType
        {
            get { return this.Parent as DocumentCollectionType; }
        }

        #region Add A New Property

        /// <summary>
        /// Adds a new Property as a New Object,
        /// returns the existing Property if one with the same type exists.
        /// Will track its SortOrder.
        /// </summary>
        public DocumentCollectionTypeProperty AddNew(IDocumentPropertyType propertyType)
        {
            // Lookup is by Type only, so the list never holds two properties of the same type
            // through this method; a duplicate request returns the existing item and leaves its
            // SortOrder alone.
            DocumentCollectionTypeProperty existingProperty = this.GetProperty(propertyType.Type);

            // Already exists?
            if (existingProperty != null) return existingProperty;

            // Return new.
            existingProperty = DocumentCollectionTypeProperty.NewProperty(propertyType);
            // Taking NextSortOrder before Add places the new property after every existing one.
            existingProperty.SortOrder = this.NextSortOrder;
            this.Add(existingProperty);

            return existingProperty;
        }

        #endregion

        #region Get A Property

        /// <summary>
        /// Gets a Property of specified type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DocumentCollectionTypeProperty GetProperty(DocumentPropertyTypeEnum type)
        {
            foreach (DocumentCollectionTypeProperty p in this)
            {
                if (p.Type == type) return p;
            }

            return null;
        }

        /// <summary>
        /// Returns true if this List contains a specified type.
        /// </summary>
        public bool HasProperty(DocumentPropertyTypeEnum type)
        {
            return this.GetProperty(type) != null;
        }

        /// <summary>
        /// Gets the Name of a type. Otherwise empty string.
        /// </summary>
        public string GetPropertyName(DocumentPropertyTypeEnum type)
        {
            DocumentCollectionTypeProperty p = this.GetProperty(type);
            if (p != null) return p.Name;
            return string.Empty;
        }

        #endregion

        #region Remove A Property

        /// <summary>
        /// Removes a specific property from the collection.
        /// </summary>
        public void RemoveProperty(DocumentPropertyTypeEnum type)
        {
            // Walks backwards so RemoveAt cannot shift an index still to be visited; only the
            // first match from the end is removed, then it returns.
            for (Int32 i = this.Count - 1; i >= 0; i--)
            {
                DocumentCollectionTypeProperty item = this[i];
                if (item.Type == type)
                {
                    this.RemoveAt(i);
                    return;
                }
            }
        }

        #endregion

        #region ToDictionary

        /// <summary>
        /// Returns the Properties as a dictionary.
        /// </summary>
        public Dictionary<DocumentPropertyTypeEnum, DocumentCollectionTypeProperty> ToDictionary()
        {
            Dictionary<DocumentPropertyTypeEnum, DocumentCollectionTypeProperty> list =
                new Dictionary<DocumentPropertyTypeEnum, DocumentCollectionTypeProperty>();
            foreach (DocumentCollectionTypeProperty p in this)
            {
                // Indexer assignment rather than Add, so a repeated Type overwrites instead of
                // throwing; the later item in list order wins.
                list[p.Type] = p;
            }

            return list;
        }

        #endregion

        #region CopyFrom

        /// <summary>
        /// Copies another DocumentCollectionTypeProperties object to this.
        /// </summary>
        internal void CopyFrom(DocumentCollectionTypeProperties properties)
        {
            // Merges only: properties present here but absent from the source are kept, and
            // existing ones take the source SortOrder without being re-added.
            foreach (DocumentCollectionTypeProperty pnew in properties)
            {
                DocumentCollectionTypeProperty current = this.GetProperty(pnew.Type);

                // Add new.
                if (current == null) current = this.AddNew(pnew);

                // Set properties.
                current.SortOrder = pnew.SortOrder;
            }
        }

        #endregion

        #region FactoryMethods

        internal static DocumentCollectionTypeProperties NewProperties()
        {
            return Csla.DataPortal.CreateChild<DocumentCollectionTypeProperties>();
        }

        /// <summary>
        /// FetchChild takes criteria as params object[], so the array is passed as one argument
        /// rather than spread.
        /// </summary>
        internal static DocumentCollectionTypeProperties GetProperties(DocumentCollectionTypePropertyDto[] data)
        {
            // Csla requires an object[] ! 
            return Csla.DataPortal.FetchChild<DocumentCollectionTypeProperties>((object)data);
        }

        #endregion

        #region Data Access

        private void Child_Fetch(DocumentCollectionTypePropertyDto[] data)
        {
            // A null array leaves the list empty rather than failing.
            if (data == null) return;

            // Suppresses list change notifications while loading so bound views see one refresh,
            // not one per item; it must be switched back on at the end.
            this.RaiseListChangedEvents = false;

            foreach (DocumentCollectionTypePropertyDto d in data)
            {
                DocumentPropertyTypeEnum type = (DocumentPropertyTypeEnum) d.Type;
                DocumentPropertyTab tab = type.GetTab();

                DocumentCollectionTypeProperty p = DocumentCollectionTypeProperty.GetProperty(d);
                // Deprecated types are still created from the row, then dropped right away, so
                // they never appear in the loaded list.
                this.Add(p);

                // Ignore deprecated props.
                if (p.IsDeprecated) this.Remove(p);
            }

            // Deprecated removals leave gaps in SortOrder; for example stored orders 1, 2, 3 with
            // 2 deprecated leave 1 and 3, which normalising closes up.
            this.NormaliseSortOrder();

            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
