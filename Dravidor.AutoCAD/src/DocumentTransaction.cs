/*
 * Pairs a lock on the active document with a transaction on that document's database, both started
 * in the constructor, so one using block edits the active drawing under a lock. Disposal ends the
 * transaction first, committing it unless AutoTransaction.AutoCommit was cleared. It releases the
 * lock afterwards, so the commit happens while the document is still locked.
 */
namespace Dravidor.AutoCAD
{
    using System;
    public class DocumentTransaction : IDisposable
    {
        protected DocumentLocker m_documentLocker ;
        protected AutoTransaction m_autoTransaction;
        
        public AutoTransaction AutoTransaction
        {
            get { return m_autoTransaction; }
        }
        
        public Autodesk.AutoCAD.DatabaseServices.Transaction Transaction
        {
            get { return this.AutoTransaction.Transaction; }
        }

        /// <summary>
        /// The lock is taken before the transaction starts; both act on whichever document is
        /// active at construction time.
        /// </summary>
        public DocumentTransaction()
        {
            m_documentLocker = new DocumentLocker();
            m_autoTransaction = new AutoTransaction();
        }

        #region IDisposable

        protected bool m_isDisposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_isDisposed)
                return;
            m_isDisposed = true;

            if (m_autoTransaction != null)
            {
                m_autoTransaction.Dispose();
                m_autoTransaction = null;
            }
           
            if (m_documentLocker != null)
            {
                m_documentLocker.Dispose();
                m_documentLocker = null;
            }
        }
        #endregion IDisposable
    }
}
