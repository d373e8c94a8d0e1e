/*
 * Holds a ProtectedAutoWrite lock on a document for the lifetime of the object. The document is
 * either given directly, found by matching its Database, or taken as the active document. A static
 * dictionary records which documents are locked, so a nested locker on an already locked document
 * takes no second lock. Only the instance that created a lock owns it and releases it on disposal.
 * Lockers on the same document should therefore be disposed in reverse order of creation, since
 * the inner ones rely on the outer lock.
 */
using Autodesk.AutoCAD;
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;

namespace Dravidor.AutoCAD
{
    public class DocumentLocker : IDisposable
    {

        /// <summary>
        /// Shared by all instances; it is created on the first lock and reset to null when the last
        /// owned lock is released.
        /// </summary>
        private static Dictionary<Document, DocumentLock> s_lockDictionary;
        private Document m_document = null;
        /// <summary>
        /// True only for the instance that created the lock; an instance that found an existing
        /// entry never unlocks.
        /// </summary>
        private bool m_unlock = false;

        #region client methods

        public DocumentLocker()
        {
            this.LockDocument(Core.Application.DocumentManager.MdiActiveDocument);
        }

        /// <summary>
        /// If no open document has this database, nothing is locked and disposal does nothing.
        /// </summary>
        public DocumentLocker(Database database)
        {
            if (database == null)
                this.LockDocument(Core.Application.DocumentManager.MdiActiveDocument);
            else
            {
                foreach (Document document in Core.Application.DocumentManager)
                {
                    if (document.Database == database)
                    {
                        this.LockDocument(document);
                        break;
                    }
                }
            }
        }

        public DocumentLocker(Document document)
        {
            this.LockDocument(document);
        }

        /// <summary>
        /// A null document leaves the instance inert. A document that is already in the dictionary
        /// is remembered, but m_unlock stays false.
        /// </summary>
        private void LockDocument(Document document)
        {
            if (document != null)
            {
                m_document = document;
                DocumentLock lck;
                if (s_lockDictionary == null)
                    s_lockDictionary = new Dictionary<Document, DocumentLock>();

                if (!s_lockDictionary.TryGetValue(document, out lck))
                {
                    lck = document.LockDocument(DocumentLockMode.ProtectedAutoWrite, null, null, false);
                    s_lockDictionary[document] = lck;
                    m_unlock = true;
                }
            }
        }

#endregion client methods

        #region IDisposable
        protected bool m_isDisposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the owning instance removes the dictionary entry and disposes its DocumentLock.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (m_isDisposed)
                return;
            m_isDisposed = true;

            if (m_unlock)
            {
                if (s_lockDictionary!=null)
                {
                    DocumentLock lck;
                    if (s_lockDictionary.TryGetValue(m_document, out lck))
                    {
                        s_lockDictionary.Remove(m_document);
                        lck.Dispose();
                        if(s_lockDictionary.Count == 0)
                            s_lockDictionary = null;
                    }
                }
                m_document = null;
            }
        }
        #endregion IDisposable
    }
}
