/*
 * Wraps one AutoCAD database transaction so that a using block starts it on construction and, on
 * disposal, commits it unless AutoCommit was cleared, then disposes it. The database comes from
 * the caller or, when none is given, from the active document. The model-space helpers all work
 * through the held Transaction. GetModelSpace opens the block table for read and the model-space
 * record in the requested mode. AddToBlock appends a new entity and registers it with the
 * transaction, so it is kept when the transaction commits.
 */
using System;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using HostApplicationServices = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Dravidor.AutoCAD
{
    public class AutoTransaction : IDisposable
    {
        private Database m_database = null;
        private Transaction m_transaction = null;

        public AutoTransaction()
            : this(null)
        {
        }
        public AutoTransaction(Database database)
            : this(database, false)
        {
        }
        /// <summary>
        /// A null database falls back to the active document's database, which needs a document to
        /// be open. isOpenClose selects StartOpenCloseTransaction instead of a normal
        /// StartTransaction.
        /// </summary>
        public AutoTransaction(Database database, bool isOpenClose)
        {
            if (database != null)
                m_database = database;
            else
                m_database = HostApplicationServices.DocumentManager.MdiActiveDocument.Database;
            if (isOpenClose)
                m_transaction = m_database.TransactionManager.StartOpenCloseTransaction();
            else
                m_transaction = m_database.TransactionManager.StartTransaction();
            // The default is to commit on disposal; set AutoCommit to false before Dispose and
            // Commit is skipped, so the transaction is only disposed.
            this.AutoCommit = true;
        }

        #region Properties

        public Database Database
        {
            get { return m_database; }
        }
        public Transaction Transaction
        {
            get { return m_transaction; }
        }
        public bool AutoCommit { get; set; }

        #endregion Properties

        #region Methods

        public BlockTableRecord GetModelSpace(OpenMode mode)
        {
            var blockTable = (BlockTable)Transaction.GetObject(Database.BlockTableId, OpenMode.ForRead);
            var modelSpace = (BlockTableRecord)Transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], mode);
            return modelSpace;
        }
        /// <summary>
        /// Only an entity that is not yet in a database (its ObjectId is null) is appended. A null
        /// entity or record, or an entity that already has an id, returns ObjectId.Null and changes
        /// nothing. A record opened for read is upgraded to write first, and
        /// AddNewlyCreatedDBObject ties the new entity to this transaction.
        /// </summary>
        public ObjectId AddToBlock(BlockTableRecord blkRec, Entity entity)
        {
            ObjectId objectId = ObjectId.Null;
            if (entity != null && entity.ObjectId.IsNull && blkRec != null)
            {
                if (!blkRec.IsWriteEnabled)
                    blkRec.UpgradeOpen();
                objectId = blkRec.AppendEntity(entity);
                Transaction.AddNewlyCreatedDBObject(entity, true);
            }
            return objectId;
        }
        public ObjectId AddToModelSpace(Entity entity)
        {
            var modelSpace = GetModelSpace(OpenMode.ForWrite);
            var objectId = AddToBlock(modelSpace, entity);
            return objectId;
        }
        public ObjectIdCollection AddToModelSpace(DBObjectCollection entities)
        {
            var objectIds = new ObjectIdCollection();
            AddToModelSpace(entities, objectIds);
            return objectIds;
        }
        /// <summary>
        /// Every entity goes through AddToBlock against one write-opened model space. Only valid
        /// ids are collected, so entities that already belonged to a database leave no entry. A
        /// null objectIds discards the ids. Each item is cast to Entity by the foreach.
        /// </summary>
        public void AddToModelSpace(DBObjectCollection entities, ObjectIdCollection objectIds)
        {
            var modelSpace = GetModelSpace(OpenMode.ForWrite);
            foreach (Entity entity in entities)
            {
                var objectId = AddToBlock(modelSpace, entity);
                if (objectIds != null)
                    if (objectId.IsValid)
                        objectIds.Add(objectId);
            }
        }
        #endregion Methods

        #region IDisposable

        protected bool m_isDisposed = false;

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// m_isDisposed turns repeated calls into no-ops, and the disposing flag is not read. After
        /// disposal the Transaction and Database properties return null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_isDisposed)
                return;
            m_isDisposed = true;

            if (m_transaction != null)
            {
                if (this.AutoCommit)
                    m_transaction.Commit();
                m_transaction.Dispose();
                m_transaction = null;
                m_database = null;
            }
        }
        #endregion IDisposable
    }
}
