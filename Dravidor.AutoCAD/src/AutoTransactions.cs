/*
 * Keeps one AutoTransaction per Database, created lazily the first time an object from that
 * database is requested, so objects from several drawings can be opened together and finished as a
 * group. Each entry takes the IsOpenClose value current when it is created. Disposing the
 * dictionary disposes every entry, which commits those whose AutoCommit is still true, and then
 * empties it.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD
{
    public class AutoTransactions : Dictionary<Database, AutoTransaction>, IDisposable
    {
        public bool IsOpenClose { get; set; }

        public AutoTransactions()
        { }
        public AutoTransactions(bool isOpenClose) 
        {
            this.IsOpenClose = isOpenClose;
        }
        /// <summary>
        /// Returns the stored entry for database, or starts a new transaction with the current
        /// IsOpenClose and stores it. Changing IsOpenClose later affects only transactions created
        /// afterwards.
        /// </summary>
        public AutoTransaction FindOrAdd(Database database)
        {
            AutoTransaction autoTransaction;
            if (this.TryGetValue(database, out autoTransaction))
                return autoTransaction;
            autoTransaction = new AutoTransaction(database, this.IsOpenClose);
            this[database] = autoTransaction;
            return autoTransaction;
        }
        /// <summary>
        /// A null id returns null without creating a transaction. Otherwise the id's own database
        /// picks the transaction, so ids from different drawings are opened in separate
        /// transactions.
        /// </summary>
        public DBObject GetObject(ObjectId objectId, OpenMode mode)
        {
            if (objectId.IsNull)
                return null;
            var database = objectId.Database;
            var autoTransaction = this.FindOrAdd(database);
            var dbObject = autoTransaction.Transaction.GetObject(objectId, mode);
            return dbObject;
        }
        /// <summary>
        /// Reaches only transactions already in the dictionary; ones FindOrAdd creates later still
        /// start with AutoCommit true.
        /// </summary>
        public void SetAutoCommitForAll(bool autoCommit)
        {
            foreach (KeyValuePair<Database, AutoTransaction> pair in this)
            {
                var autoTransaction = pair.Value;
                autoTransaction.AutoCommit = autoCommit;
            }
        }
        #region IDisposable

        protected bool m_isDisposed = false;

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void Dispose(bool disposing)
        {
            if (m_isDisposed)
                return;
            m_isDisposed = true;
            foreach (var kvp in this)
            {
                kvp.Value.Dispose();
            } 
            this.Clear();
        }
        #endregion IDisposable
    }
}
