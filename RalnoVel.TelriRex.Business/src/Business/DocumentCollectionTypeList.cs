/*
 * A read-only, selectable list of DocumentCollectionTypeInfo items, loaded from the database in
 * name order, with an optional placeholder entry first. DataPortal_Fetch unlocks the list only
 * while it adds items. OnDocumentCollectionTypeSaved does the same to append an item for a newly
 * saved collection type, then lets the matching item copy the saved values.
 */
using System;
using System.Threading.Tasks;
using Csla;
using Csla.Data;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System.Linq;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{

    [Serializable]
    public class DocumentCollectionTypeList
        : SelectableReadOnlyListBase<DocumentCollectionTypeList, DocumentCollectionTypeInfo>
    {

        #region Business Methods

        /// <summary>
        /// This method is used to add a new Info object to the list when a new document collection type occurs, so this
        /// collects all saved document collection types..
        /// </summary>
        public void OnDocumentCollectionTypeSaved(DocumentCollectionType instance)
        {
            // Linear search by Id; the first match is used.
            DocumentCollectionTypeInfo info = null;
            foreach (DocumentCollectionTypeInfo i in this)
            {
                if (i.Id == instance.Id)
                {
                    info = i;
                    break;
                }
            }

            if (info == null)
            {
                // The list is unlocked just long enough to append. The new item goes at the end,
                // not in name order, and OnObjectSaved below then copies the same values onto it
                // again.
                IsReadOnly = false;
                info = DataPortal.FetchChild<DocumentCollectionTypeInfo>(
                    instance.Id, instance.Name, instance.Description, instance.Icon, instance.Folder);
                this.Add(info);
                IsReadOnly = true;
            }

            // defer to the other class
            info.OnObjectSaved(instance);
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Return a list that contains all the Document Collection Types.
        /// </summary>
        public static DocumentCollectionTypeList GetList(bool includeNone = false)
        {
            // includeNone is passed through to DataPortal_Fetch.
            return DataPortal.Fetch<DocumentCollectionTypeList>(includeNone);
        }

        public static async Task<DocumentCollectionTypeList> GetListAsync(bool includeNone = false)
        {
            return await DataPortal.FetchAsync<DocumentCollectionTypeList>(includeNone);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Load a list of all Document Collection Type Infos
        /// </summary>
        private void DataPortal_Fetch(bool includeNone)
        {
            // Suppresses a change notification for each Add during the load; notifications are
            // turned back on at the end.
            RaiseListChangedEvents = false;
            using (EfDbContext ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                IsReadOnly = false;
                // Ordering and column selection run in the database. The query executes when it is
                // enumerated in the loop below.
                var query = ctx.DocumentCollectionTypes.OrderBy(d => d.Name).Select(d =>
                    new { d.Id, d.Name, d.Description, d.Icon, d.Folder });
                if (includeNone)
                {
                    // With includeNone, the placeholder is added before the loop, so it sits
                    // first, ahead of the name-ordered rows.
                    var ditem = DataPortal.FetchChild<DocumentCollectionTypeInfo>(
                        DocumentCollectionType.ID_NONE, StringsBiz.NoneBrackets, String.Empty, CommonIcon16.None, String.Empty);
                    this.Add(ditem);
                }

                foreach (var d in query)
                {
                    // Icon is stored as a number and cast to CommonIcon16 before being handed to
                    // Child_Fetch.
                    var info = DataPortal.FetchChild<DocumentCollectionTypeInfo>(
                        d.Id, d.Name, d.Description, (CommonIcon16)d.Icon, d.Folder);
                    this.Add(info);
                }
                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }
        #endregion
    }
}
