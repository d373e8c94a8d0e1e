/*
 * Holds one document revision listed in an incoming transmittal as a CSLA child object. It stores
 * a snapshot of the document's number, titles, revision code and file name next to a key made of
 * the transmittal id and the revision id. Objects come either from caller values through
 * NewInTransmittalDocumentRevision and Child_Create, or from a loaded
 * InTransmittalDocumentRevisionData through Child_Fetch. Saving writes only the two ids as a link
 * row, and UpdateData refreshes the snapshot from a live Document.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    [Serializable]
    public class InTransmittalDocumentRevision : CtBusinessBase<InTransmittalDocumentRevision>
    {
        #region Public static data

        /// <summary>
        /// Each PropertyInfo pairs a property with its display label; the properties below are
        /// plain auto-properties with private setters and are not read or written through these
        /// fields.
        /// </summary>
        public static readonly PropertyInfo<SortValueItem> NumberProperty = RP<SortValueItem>(p => p.Number, StringsBiz.Number);
        public static readonly PropertyInfo<SortValueItem> AlternativeNumberProperty = RP<SortValueItem>(p => p.AlternativeNumber, StringsCtb.AlternativeNumber);
        public static readonly PropertyInfo<string> CodeProperty = RP<string>(p => p.Code, StringsBiz.Code);
        public static readonly PropertyInfo<string> Title1Property = RP<string>(p => p.Title1, StringsCtb.Title1);
        public static readonly PropertyInfo<string> Title2Property = RP<string>(p => p.Title2, StringsCtb.Title2);
        public static readonly PropertyInfo<string> Title3Property = RP<string>(p => p.Title3, StringsCtb.Title3);
        public static readonly PropertyInfo<string> Title4Property = RP<string>(p => p.Title4, StringsCtb.Title4);
        public static readonly PropertyInfo<string> FileNameProperty = RP<string>(p => p.FileName, StringsBiz.FileName);
        public static readonly PropertyInfo<string> FilePathProperty = RP<string>(p => p.FilePath, StringsBiz.FileName);

        public static readonly PropertyInfo<Guid> InTransmittalIdProperty = RP<Guid>(p => p.InTransmittalId, StringsCtb.InTransmittal);
        public static readonly PropertyInfo<Guid> DocumentRevisionIdProperty = RP<Guid>(p => p.DocumentRevisionId, StringsCtb.DocumentRevision);
        
        #endregion

        /// <summary>
        /// The two key ids live in plain fields behind read-only properties, so only the Child_
        /// methods can assign them.
        /// </summary>
        private Guid m_inTransmittalId;
        private Guid m_documentRevisionId;
        
        public Guid DocumentId { get; private set; }
        public SortValueItem Number { get; private set; }
        public SortValueItem AlternativeNumber { get; private set; }
        public string Code { get; private set; }
        public string Title1 { get; private set; }
        public string Title2 { get; private set; }
        public string Title3 { get; private set; }
        public string Title4 { get; private set; }
        public string FileName { get; private set; }
        public PathDataProject PathData { get; private set; }

        /// <summary>
        /// Both ids are marked as key fields for data binding, so the pair, not either id alone,
        /// identifies an entry.
        /// </summary>
        [DataObjectField(true)]
        public Guid InTransmittalId { get { return m_inTransmittalId; } }

        [DataObjectField(true)]
        public Guid DocumentRevisionId { get { return m_documentRevisionId; } }
        
        
        /// <summary>
        /// Reaches the owning transmittal through the parent list, and returns null while the item
        /// is not inside an InTransmittalDocumentRevisions list.
        /// </summary>
        internal InTransmittal InTransmittal
        {
            get
            {
                var list = Parent as InTransmittalDocumentRevisions;
                return list != null ? list.InTransmittal : null;
            }
        }
        /// <summary>
        /// Computed on each read, so the path follows FileName after UpdateData changes it;
        /// PathData is assigned only in Child_Create and Child_Fetch.
        /// </summary>
        public string FilePath { get { return PathData.GetFilePath(FileName); } }
        
        /// <summary>
        /// Number and the four titles are always replaced from the document, but Code and FileName
        /// change only when the document still holds a revision with this DocumentRevisionId;
        /// AlternativeNumber keeps its current value.
        /// </summary>
        internal void UpdateData(Document document)
        {
            Number = new SortValueItem(document.Number);
            Title1 = document.Title1;
            Title2 = document.Title2;
            Title3 = document.Title3;
            Title4 = document.Title4;
            
            var revision = document.Revisions.GetDocumentRevision(DocumentRevisionId);
            if (revision == null)
                return;

            Code = revision.Code;
            FileName = revision.FileName;
        }
        
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }
        
        
        /// <summary>
        /// Goes through the data portal as a child call, which leads to Child_Create with the same
        /// arguments in the same order.
        /// </summary>
        internal static InTransmittalDocumentRevision NewInTransmittalDocumentRevision(Guid InTransmittalId, Guid documentId, Guid documentRevisionId, 
            string number, string alternativeNumber, string code, string title1, string title2, string title3, string title4, string fileName,
            PathDataProject pathData)
        {
            return DataPortal.CreateChild<InTransmittalDocumentRevision>(InTransmittalId, documentId, documentRevisionId, number, alternativeNumber, code, 
                title1, title2, title3, title4, fileName, pathData);
        }

        internal static InTransmittalDocumentRevision GetInTransmittalDocumentRevision(InTransmittalDocumentRevisionData data)
        {
            return DataPortal.FetchChild<InTransmittalDocumentRevision>(data);
        }
        

        /// <summary>
        /// RunLocal keeps creation on the calling side, since the method only copies arguments and
        /// needs no database.
        /// </summary>
        [RunLocal]
        private void Child_Create(Guid InTransmittalId, Guid documentId, Guid documentRevisionId, 
            string number, string alternativeNumber, string code, string title1, string title2, string title3, string title4, string fileName, PathDataProject pathData)
        {
            m_inTransmittalId = InTransmittalId;
            m_documentRevisionId = documentRevisionId;
            DocumentId = documentId;
            Number = new SortValueItem(number);
            AlternativeNumber = new SortValueItem(alternativeNumber);
            Code = code;
            Title1 = title1;
            Title2 = title2;
            Title3 = title3;
            Title4 = title4;
            FileName = fileName;
            PathData = pathData;
        }

        /// <summary>
        /// AlternativeNumber and Title2 to Title4 pass through ToStringEmpty, while Number, Code
        /// and Title1 are taken as stored.
        /// </summary>
        private void Child_Fetch(InTransmittalDocumentRevisionData data)
        {
            m_inTransmittalId = data.InTransmittalId;
            m_documentRevisionId = data.DocumentRevisionId;
            DocumentId = data.DocumentId;
            Number = new SortValueItem(data.Number);
            AlternativeNumber = new SortValueItem(data.AlternativeNumber.ToStringEmpty());
            Code = data.Code;
            Title1 = data.Title1;
            Title2 = data.Title2.ToStringEmpty();
            Title3 = data.Title3.ToStringEmpty();
            Title4 = data.Title4.ToStringEmpty();
            FileName = data.FileName;
            PathData = data.PathData;
        }

        /// <summary>
        /// The transmittal id is read from the parent at insert time, so a transmittal that gets
        /// its Id during its own insert still links correctly; only the two ids are written, as a
        /// new link row.
        /// </summary>
        private void Child_Insert(InTransmittal inTransmittal)
        {
            m_inTransmittalId = inTransmittal.Id;
            using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = ctx.DbContext;
                var rev = new DalEf.InTransmittalDocumentRevision();
                rev.InTransmittalId = m_inTransmittalId;
                rev.DocumentRevisionId = m_documentRevisionId;
                dbContext.InTransmittalDocumentRevisions.Add(rev);
                dbContext.SaveChanges();
            }
        }

        private void Child_DeleteSelf()
        {
            // Removes the link row identified by the transmittal id and revision id pair.
            using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                ctx.DbContext.InTransmittalDocumentRevisionDelete(m_inTransmittalId, m_documentRevisionId);
            }
        }
        
        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.DocumentRevision; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.DocumentRevisions; }
        }
        
    }
}
