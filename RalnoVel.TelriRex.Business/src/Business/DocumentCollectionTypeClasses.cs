using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Ordered list of class links for one document collection type; each document class should
    /// appear at most once.
    /// </summary>
    [Serializable] 
    public class DocumentCollectionTypeClasses
        : SortOrderListBase<DocumentCollectionTypeClasses, DocumentCollectionTypeClass>
    {
        #region Business Properties

        public DocumentCollectionType DocumentCollectionType
        {
            get
            {
                return this.Parent as DocumentCollectionType;
            }
        }

        #endregion
        #region Business Methods

        /// <summary>
        /// Add a new class, sorted at the end for new all classes of the Document Collection Type.
        /// Used by UI and Saving Code.
        /// </summary>
        /// <param name="documentClass"></param>
        /// <returns></returns>
        public DocumentCollectionTypeClass AddNew(IDocumentClass documentClass)
        {
            // check if this Document Collection Type already has this class.  If so, return it.
            var c = GetClass(documentClass.Id);
            // Adding a class that is already present returns the existing entry, so repeated adds
            // never create duplicate links.
            if (c != null)
                return c;

            // get new class or add existing
            c = DocumentCollectionTypeClass.NewClass(documentClass);

            // sort at the end of all classes of this Document Collection Type
            c.SortOrder = NextSortOrder;

            // add to collection
            Add(c);

            // return new class
            return c;
        }

        /// <summary>
        /// Used for validation, UI.
        /// </summary>
        public DocumentCollectionTypeClass GetClass(Guid documentClassId)
        {
            foreach (DocumentCollectionTypeClass c in this)
            {
                if (c.DocumentClassId == documentClassId)
                    return c;
            }
            return null;
        }

        /// <summary>
        /// This is used for the Validation rule 
        /// and for the AddToList on the UI
        /// </summary>
        public bool HasProperty(Guid documentClassId)
        {
            return GetClass(documentClassId) != null;
        }

        /// <summary>
        /// Specifically for the UI code, which can't have a RemoveChild call in it.
        /// </summary>
        public void RemoveClass(Guid documentClassId)
        {
            // Removes only the first match found from the end; given the no-duplicate rule in
            // AddNew that is the only one.
            for (int index = Count - 1; index >= 0; index--)
            {
                DocumentCollectionTypeClass c = this[index];
                if (c.DocumentClassId == documentClassId)
                {
                    RemoveAt(index);
                    break;
                }
            }
        }

        public Guid[] GetDocumentClassIds()
        {
            return 
                (from c in this
                 select c.DocumentClassId).ToArray();
        }

        /// <summary>
        /// Called when the Document Collection Type is saved after changes are made
        /// to it.  We need to insert new classes and update changed classes.
        /// </summary>
        internal void CopyFrom(DocumentCollectionTypeClasses classes)
        {
            // Adds and reorders only; classes missing from the source list are not removed here.
            foreach (DocumentCollectionTypeClass c in classes)
            {
                // see if an existing class
                var dtc = this.GetClass(c.DocumentClassId);

                // if not existing class, add it
                if (dtc == null)
                    dtc = AddNew(c);

                // set remaining properties
                dtc.SortOrder = c.SortOrder;
            }
        }

        /// <summary>
        /// for the Document Management module, used to generate a Document Class listing.
        /// </summary>
        public DocumentClassDto[] ToDtos()
        {
            var dtos = new List<DocumentClassDto>();
            // Output follows sort order rather than list position.
            var list = GetSortedItems();
            foreach (var c in list)
            {
                var dto = new DocumentClassDto(c);
                dtos.Add(dto);
            }
            return dtos.ToArray();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method.  Creates a new <see cref="DocumentCollectionTypeClasses"/> collection.
        /// </summary>
        internal static DocumentCollectionTypeClasses NewClasses()
        {
            return DataPortal.CreateChild<DocumentCollectionTypeClasses>();
        }

        internal static DocumentCollectionTypeClasses GetClasses(DocumentCollectionTypeClassDto[] data)
        {
            // The array is passed as a single object so the data portal hands it to Child_Fetch as
            // one argument instead of spreading its items as separate parameters.
            object[] args = new object[] { data };
            return DataPortal.FetchChild<DocumentCollectionTypeClasses>(args);
        }

        #endregion

        /// <summary>
        /// A null array leaves the list empty.
        /// </summary>
        private void Child_Fetch(DocumentCollectionTypeClassDto[] data)
        {
            if (data == null)
                return;

            // List change events are off while filling so bindings see one refresh, not one per
            // row.
            RaiseListChangedEvents = false;
            foreach (DocumentCollectionTypeClassDto dto in data)
            {
                var c = DocumentCollectionTypeClass.GetClass(dto);
                Add(c);
            }
            // Stored sort orders may have gaps or repeats; normalising after loading gives a clean
            // sequence before NextSortOrder is used.
            NormaliseSortOrder();
            RaiseListChangedEvents = true;
        }
    }
}
