/*
 * Holds an editable CSLA list of Document children tied to one document collection, or to none
 * when the collection is null. Factory methods wrap the collection and ids in Criteria and go
 * through the data portal to DataPortal_Fetch, which queries EF Core and adds the documents sorted
 * by number. Saving first drops items flagged IsRemoved in SaveAsync. DataPortal_Update then runs
 * the child updates and the batch save inside a transaction, and afterwards reloads last-changed
 * timestamps for the ids the children reported. The two Load methods walk bulk-fetched lists in
 * step with the documents, so they depend on matching order.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business.Csla;
using Dravidor.Business;
using RalnoVel.TelriRex.Business;
using Dravidor.Geometry;
using System.Collections.Generic;
using System.Linq;
using Dravidor.Office;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;

using System.Transactions;
using Dravidor.Data.Ef;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;
using DocumentRevision = RalnoVel.TelriRex.Business.DocumentRevision;

namespace RalnoVel.TelriRex.DocumentManagement
{
    [Serializable]
    public class Documents : CoreBusinessListBase<Documents, Document>
    {
        /// <summary>
        /// Culture-aware and case-insensitive: number and extension lookups and the fetch order
        /// treat a-101 and A-101 as equal.
        /// </summary>
        static StringComparer s_stringComparer = StringComparer.CurrentCultureIgnoreCase;

        public IDocumentCollection DocumentCollection { get; private set; }
        /// <summary>
        /// Guid.Empty when no collection is set; the fetch treats a null collection as any
        /// collection.
        /// </summary>
        public Guid DocumentCollectionId
        {
            get
            { 
                if (DocumentCollection != null)
                    return DocumentCollection.Id;
                else
                    return Guid.Empty;
            }
        }
        /// <summary>
        /// Linear search by id; returns the first match, or null.
        /// </summary>
        public Document GetDocument(Guid id)
        {
            foreach (Document documentDataChild in this)
            {
                if (documentDataChild.Id == id)
                    return documentDataChild;
            }
            return null;
        }
        /// <summary>
        /// Both the number and the revision extension must match under the case-insensitive
        /// comparer; the first such document is returned, or null.
        /// </summary>
        public Document GetDocument(string number, string extension)
        {
            foreach (Document document in this)
            {
                if (!s_stringComparer.Equals(document.Number, number))
                    continue;
                if (s_stringComparer.Equals(document.RevisionExtension, extension))
                    return document;
            }
            return null;
        }
        /// <summary>
        /// Called when a new item is added through the list itself; the new child is created for
        /// this list's collection and appended.
        /// </summary>
        protected override object AddNewCore()
        {
            Document doc = Document.NewDocumentChild(DocumentCollection);
            Add(doc);
            return doc;
        }
        /// <summary>
        /// Items flagged IsRemoved stay in the list until SaveAsync takes them out, so the count
        /// and dirty checks here leave them aside.
        /// </summary>
        public Document[] GetNonRemovedItems()
        {
            var items = new List<Document>();
            foreach (Document item in this)
            {
                if (!item.IsRemoved)
                    items.Add(item);
            }
            return items.ToArray();
        }
        public int GetCountForNonRemovedItems()
        {
            var items = GetNonRemovedItems();
            return items.Length;
        }
        public bool HasAnyDirtyNonRemovedItems
        {
            get
            {
                foreach (Document item in this)
                {
                    if (!item.IsRemoved)
                    {
                        if (item.IsDirty)
                            return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// True as soon as any revision of any document reports an identical file name.
        /// </summary>
        public bool HasMatchingFileName(string fileName)
        {
            foreach (Document document in this)
            {
                foreach (DocumentRevision revision in document.Revisions)
                {
                    if (revision.IsFileNameIdentical(fileName))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Keys are lower-cased with the current culture, so A.PDF and a.pdf give one entry, a.pdf.
        /// Key and value are equal, which makes the dictionary a set of names.
        /// </summary>
        public Dictionary<string, string> GetAllRevisionFileNames()
        {
            var strings = new Dictionary<string, string>();

            foreach (Document document in this)
            {
                foreach (DocumentRevision revision in document.Revisions)
                {
                    string fileName = revision.FileName.ToLower();
                    if (!strings.ContainsKey(fileName))
                        strings.Add(fileName, fileName);
                }
            }
            return strings;
        }
        /// <summary>
        /// Null or empty values are skipped. The dictionary uses the default case-sensitive
        /// comparer, so Draft and draft are both returned, while repeats of the same value appear
        /// once.
        /// </summary>
        public string[] GetDistinctStringValues(DocumentPropertyTypeEnum propertyType)
        {
            var strings = new Dictionary<string, string>();

            foreach (Document document in this)
            {
                var stringValue = document.GetStringValue(propertyType);
                if (string.IsNullOrEmpty(stringValue))
                    continue;
                strings[stringValue] = stringValue;
            }
            return strings.Keys.ToArray();
        }
        /// <summary>
        /// Ids come in list order, which the Load methods rely on when walking the fetched lists.
        /// </summary>
        private Guid[] GetIds()
        {
            var ids = new List<Guid>();
            foreach (Document document in this)
                ids.Add(document.Id);
            return ids.ToArray();
        }
        /// <summary>
        /// Each document takes the run of consecutive history items with its id, starting at the
        /// shared index n, so the fetched list must be grouped by document in this list's order.
        /// For documents D1, D2, D3 and items D1, D1, D3: D1 gets two, D2 stops at once on the D3
        /// item, and D3 gets one.
        /// </summary>
        public void LoadOutIssueHistoryLists(IProjectConfig project)
        {
            var ids = GetIds();
            OutIssueHistoryList list = OutIssueHistoryList.GetDocumentsHistories(project, ids);
            var n = 0;
            var lastN = list.Count - 1;
            foreach (Document document in this)
            {
                var id = document.Id;
                var items = new List<OutIssueHistoryItem>();
                for (; ; )
                {
                    if (n > lastN)
                        break;
                    var item = list[n];
                    if (item.DocumentId != id)
                        break;
                    items.Add(item);
                    ++n;
                }
                // Documents with no matching items get no load call.
                if (items.Count > 0)
                    document.LoadOutIssueHistoryItems(items);
            }
        }
        /// <summary>
        /// The same walk one level down: the index runs over each document's revisions ordered by
        /// SortOrder, so the fetched list must be grouped by revision in that combined order. A
        /// revision takes only the consecutive items with its id.
        /// </summary>
        public void LoadDocumentRevisionInTransmittalLists()
        {
            var ids = GetIds();
            DocumentRevisionInTransmittalList list = DocumentRevisionInTransmittalList.GetList(ids);
            var n = 0;
            var lastN = list.Count - 1;
            foreach (Document document in this)
            {
                var id = document.Id;
                var revisions = document.Revisions.OrderBy(r => r.SortOrder);
                foreach (DocumentRevision revision in revisions)
                {
                    var revId = revision.Id;
                    var items = new List<DocumentRevisionInTransmittalInfo>();
                    for (; ; )
                    {
                        if (n > lastN)
                            break;
                        var item = list[n];
                        if (item.DocumentRevisionId != revId)
                            break;
                        items.Add(item);
                        ++n;
                    }
                    if (items.Count > 0)
                        revision.LoadInTransmittalList(items);
                }
            }
        }
        /// <summary>
        /// Hands the list's own edit level to each document, so every document's check runs against
        /// it.
        /// </summary>
        public void CheckEditLevels(bool apply)
        {
            var pvl = this.EditLevel;
            foreach (Document document in this)
                document.CheckEditLevels(apply, pvl);

        }
        protected override Task<Documents> SaveAsync(object userState, bool isSync)
        {
            // Walks backwards so that RemoveAt does not shift the items still to be visited.
            // Removal goes through the CSLA list, which records existing children for deletion
            // during the save.
            for (var n = Count - 1; n >=0; --n)
            {
                var document = this[n];
                if (document.IsRemoved)
                    this.RemoveAt(n);
            }
                
            return base.SaveAsync(userState, isSync);;
        }

        #region Data Access

        #region Factory Methods

        /// <summary>
        /// No collection is given, so the fetch matches these ids in any collection.
        /// </summary>
        public static Documents GetDocuments(Guid[] documentIds)
        {
            Criteria criteria = new Criteria(null, documentIds);
            return DataPortal.Fetch<Documents>(criteria);
        }
        public async static Task<Documents> GetDocumentsAsync(Guid[] documentIds)
        {
            Criteria criteria = new Criteria(null, documentIds);
            return await DataPortal.FetchAsync<Documents>(criteria);
        }
        /// <summary>
        /// With ids left null, every document of the collection is loaded; if the collection is
        /// null too, every document is loaded.
        /// </summary>
        public static Documents GetDocuments(IDocumentCollection documentCollection, Guid[] documentIds = null)
        {
            Criteria criteria = new Criteria(documentCollection, documentIds);
            return DataPortal.Fetch<Documents>(criteria);
        }
        public async static Task<Documents> GetDocumentsAsync(IDocumentCollection documentCollection, Guid[] documentIds = null)
        {
            Criteria criteria = new Criteria(documentCollection, documentIds);
            return await DataPortal.FetchAsync<Documents>(criteria);
        }
        public static Documents NewDocuments(IDocumentCollection documentCollection)
        {
            CriteriaNew criteria = new CriteriaNew(documentCollection);
            return DataPortal.Create<Documents>(criteria);
        }
        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public IDocumentCollection DocumentCollection { get; private set; }
            public Guid[] DocumentIds { get; private set; }
            public Criteria(IDocumentCollection documentCollection, Guid[] documentIds)
            {
                DocumentCollection = documentCollection;

                // Null means no id filter. An empty array becomes a single Guid.Empty entry, so an
                // explicit empty request filters on that id instead of loading all documents.
                if (documentIds == null)
                    DocumentIds = new Guid[] { };
                else
                {
                    if (documentIds.Length == 0)
                        DocumentIds = new Guid[] { Guid.Empty };
                    else
                        DocumentIds = documentIds;
                }
            }
        }
        #endregion Factory Methods

        /// <summary>
        /// Only carries the collection for DataPortal_Create.
        /// </summary>
        [Serializable]
        private class CriteriaNew : CriteriaBase<Criteria>
        {
            public IDocumentCollection DocumentCollection { get; private set; }
            public CriteriaNew(IDocumentCollection documentCollection)
            {
                DocumentCollection = documentCollection;
            }
        }
        /// <summary>
        /// The documents of the collection (all of them when no ids are given) or the documents of
        /// those ids, in number order.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // List-changed events are switched off while adding and turned back on at the end, so
            // each Add does not notify bound views.
            RaiseListChangedEvents = false;
            DocumentCollection = criteria.DocumentCollection;
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = ctxManager.DbContext;
                Guid collectionId = DocumentCollectionId;
                // Captured as a local, so the query's Where reduces to true when there is no
                // collection instead of comparing with Guid.Empty.
                bool anyCollection = DocumentCollection == null;
                var query = ctx.Documents.Where(d => anyCollection || d.DocumentCollectionId == collectionId);
                var dtos = new List<DocumentDto>();
                if (criteria.DocumentIds.Length == 0)
                    dtos.AddRange(Document.GetDocumentDtos(ctx, query));
                else
                {
                    // The ids go through GuidArraySplitter, and each resulting group is queried
                    // separately with Contains; all groups are appended before sorting.
                    foreach (var ids in GuidArraySplitter.SplitIfGT2000(criteria.DocumentIds))
                        dtos.AddRange(Document.GetDocumentDtos(ctx, query.Where(d => ids.Contains(d.Id))));
                }
                // Sorting after all groups are in gives one order across the whole result, using
                // the case-insensitive comparer on Number.
                foreach (var dto in dtos.OrderBy(d => d.Document.Number, s_stringComparer))
                    Add(Document.GetDocument(dto));
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// RunLocal keeps creation on the calling side; nothing is read, and only the collection is
        /// stored.
        /// </summary>
        [Csla.RunLocal]
        private void DataPortal_Create(CriteriaNew criteria)
        {
            DocumentCollection = criteria.DocumentCollection;
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            var ids = new List<Guid>();

            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // The 15-minute scope matches the 900-second command timeout. Child_Update fills
                // ids, the batch processor writes the changes, and Complete commits, so an
                // exception before Complete rolls everything back.
                using (TransactionScope txScope = new TransactionScope(TransactionScopeOption.Required, TimeSpan.FromMinutes(15)))
                {
                    var ctx = ctxManager.DbContext;
                    ctx.Database.SetCommandTimeout(900);
                    Child_Update(ids);
                    ctx.BatchProcessor.SaveChanges();
                    txScope.Complete();
                }
            }

            // After the commit, the last-changed timestamps of the reported ids are read back by a
            // separate command and loaded into the matching documents. Documents absent from the
            // result are left as they are.
            if (ids.Count > 0)
            {
                Dictionary<Guid, DocumentLastChangedData> lastChangedDatas = GetDocumentLastChangedDatas(ids);
                foreach (var d in this)
                {
                    if (lastChangedDatas.TryGetValue(d.Id, out DocumentLastChangedData lastChangedData))
                        d.LoadLastChangedAndSnapshotMembers(lastChangedData);
                }
            }
        }

        private static Dictionary<Guid, DocumentLastChangedData> GetDocumentLastChangedDatas(List<Guid> ids)
        {
            return CommandGetDocumentLastChangedData.Execute(ids);
        }
        #region Command: GetDocumentLastChanged Command
        [Serializable]
        private class CommandGetDocumentLastChangedData : CslaCommandBase<CommandGetDocumentLastChangedData>
        {
            #region Factory Methods

            /// <summary>
            /// cmd is reassigned because the data portal returns the executed instance, whose
            /// Result is then read.
            /// </summary>
            public static Dictionary<Guid, DocumentLastChangedData> Execute(List<Guid> ids)
            {
                CommandGetDocumentLastChangedData cmd = new CommandGetDocumentLastChangedData(ids);
                cmd = Csla.DataPortal.Execute<CommandGetDocumentLastChangedData>(cmd);
                return cmd.Result;
            }
            #endregion Factory Methods

            public List<Guid> Ids { get; private set; }

            public Dictionary<Guid, DocumentLastChangedData> Result { get; private set; }

            #region Factory Methods

            private void Create(List<Guid> ids)
            {
                Ids = ids;
            }
            private CommandGetDocumentLastChangedData(List<Guid> ids)
            {
                Create(ids);
            }
            public CommandGetDocumentLastChangedData()
            {
            }
            #endregion Factory Methods

            #region Data Access
            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // The ids are grouped by GuidArraySplitter. Each group's rows are merged into
                    // Result with the indexer, so an id repeated across groups overwrites instead
                    // of throwing.
                    var idsList = GuidArraySplitter.SplitIfGT2000(Ids.ToArray());
                    Result = new Dictionary<Guid, DocumentLastChangedData>();
                    foreach (var ids in idsList)
                    {
                        // One projected row per document, reading LastChanged from the document
                        // and from each of its six related rows.
                        var part = ctx.Documents.Where(d => ids.Contains(d.Id))
                                .Select(d => new DocumentLastChangedData()
                                {
                                    Id = d.Id,
                                    LastChangedDocument = d.LastChanged,
                                    LastChangedOperator = d.DocumentOperator.LastChanged,
                                    LastChangedNumeric = d.DocumentNumeric.LastChanged,
                                    LastChangedDate = d.DocumentDate.LastChanged,
                                    LastChangedStringAD = d.DocumentStringAD.LastChanged,
                                    LastChangedStringEP = d.DocumentStringEP.LastChanged,
                                    LastChangedStringRZ = d.DocumentStringRZ.LastChanged
                                })
                             .ToDictionary(d => d.Id);
                        foreach (var pair in part)
                            Result[pair.Key] = pair.Value;
                    }
                }
            }
            #endregion DataAccess
        }
        #endregion Command: GetDocumentLastChanged Command

        #endregion Data Access
    }
}
