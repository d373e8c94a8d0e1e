/*
 * Wraps one database edit. The constructor resolves a database, pushes a TelriRexEvents state with
 * false for it, then creates a DocumentLocker and an AutoTransaction on it. Transaction, Database
 * and AutoCommit forward to that AutoTransaction, and fall back to null or false once it is gone.
 * Dispose undoes the setup in reverse order: the transaction, then the locker, then the event
 * state pop.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System;
using Dravidor.AutoCAD;

namespace RalnoVel.TelriRex.AutoCAD
{
    public class TelriRexTransaction
        : System.IDisposable
    {
        private DocumentLocker m_docLock;

        public Dravidor.AutoCAD.AutoTransaction AutoTransaction { get; protected set; }

        public Transaction Transaction
        {
            get
            {
                if (AutoTransaction != null)
                    return AutoTransaction.Transaction;
                return null;
            }
        }

        public Database Database
        {
            get
            {
                if (AutoTransaction != null)
                    return AutoTransaction.Database;
                return null;
            }
        }

        public bool AutoCommit
        {
            get
            {
                if (AutoTransaction != null)
                    return AutoTransaction.AutoCommit;
                return false;
            }
            // Setting the value is ignored when no AutoTransaction exists.
            set
            {
                if (AutoTransaction != null)
                    AutoTransaction.AutoCommit = value;
            }
        }

        /// <summary>
        /// An invalid ObjectId passes null, so the other constructor uses the active document's
        /// database.
        /// </summary>
        public TelriRexTransaction(Autodesk.AutoCAD.DatabaseServices.ObjectId objectId, bool isOpenClose = false)
            : this(objectId.IsValid ? objectId.Database : null, isOpenClose)
        {
        }

        private bool m_isDisposed = false;
        public TelriRexTransaction(Autodesk.AutoCAD.DatabaseServices.Database database = null, bool isOpenClose = false)
        {
            if (database == null)
                database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            // This is pushed first and popped last in Dispose, so the event state covers the whole
            // lifetime of the lock and the transaction.
            TelriRexEvents.PushState(database, false);
            m_docLock = new DocumentLocker(database);
            AutoTransaction = new AutoTransaction(database, isOpenClose);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (m_isDisposed)
                return;
            m_isDisposed = true;

            // The database is read before AutoTransaction is disposed and nulled, because the
            // Database property returns null after that. PopState receives it to match the push.
            Autodesk.AutoCAD.DatabaseServices.Database db = null;
            if (AutoTransaction != null)
            {
                db = AutoTransaction.Database;
                AutoTransaction.Dispose();
                AutoTransaction = null;
            }

            if (m_docLock != null)
            {
                m_docLock.Dispose();
                m_docLock = null;
            }

            TelriRexEvents.PopState(db);
        }
    }
}
