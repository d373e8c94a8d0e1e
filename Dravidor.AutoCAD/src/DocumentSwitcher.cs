/*
 * Makes a given drawing the active document for the span of a using block, opening it if it is not
 * already open. It can also select model space or a named layout, and can lock the newly active
 * document. On construction it records the previously active document, that document's current
 * layout name, and whether paper space was active. On disposal it releases the lock and, unless
 * StayInNewDocument is set, reactivates the previous document if it is still open and restores its
 * layout and paper/model space state. It then posts a command prompt. The static helpers also work
 * on their own to find open documents, switch layouts and look up layout names and ids.
 */
using System;
using Dravidor.Windows;
using Dravidor.Business;
using Autodesk.AutoCAD;

using System.Linq;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;

namespace Dravidor.AutoCAD
{
    public class DocumentSwitcher : IAcadDocumentSwitcher, IDisposable
    {
        public const string SAVE_EXTENSION = ".sv$";

        #region Members

        /// <summary>
        /// The captured fields describe the caller's document as it was before switching; Dispose
        /// uses them to go back.
        /// </summary>
        private DocumentCollection m_documentManager = null;
        private Document m_currentDocument = null;
        private DocumentLocker m_documentLocker = null;
        private string m_layoutName = null;
        private bool m_isPaperSpace = false;
        /// <summary>
        /// True when the target drawing was found among the open documents, false when it had to be
        /// opened.
        /// </summary>
        private bool m_wasAlreadyOpen = false;

        #endregion Members

        #region Properties

        public Document CurrentDocument
        {
            get { return m_currentDocument; }
        }
        public string LayoutName
        {
            get { return m_layoutName; }
        }
        public bool WasAlreadyOpen
        {
            get { return m_wasAlreadyOpen; }
        }
        /// <summary>
        /// When true, disposal leaves the switched-to document active and skips restoring the
        /// previous layout.
        /// </summary>
        public bool StayInNewDocument 
        { 
            get; set; 
        }
        #endregion Properties

        #region client methods

        /// <summary>
        /// Defaults to LayoutTab.ModelSpaceInPaperSpace with no specific layout name.
        /// </summary>
        public DocumentSwitcher(string fileName, bool forReadOnly, bool lockDocument)
        {
            this.SwitchTo(fileName, forReadOnly, lockDocument, LayoutTab.ModelSpaceInPaperSpace, null);
        }

        public DocumentSwitcher(string fileName, bool forReadOnly, bool lockDocument, LayoutTab toSelect, string layoutNameToSelect)
        {
            this.SwitchTo(fileName, forReadOnly, lockDocument, toSelect, layoutNameToSelect);
        }

        /// <summary>
        /// The drawing is taken from the document that owns objectId's database, and a null id
        /// means the active document. If no open document owns the database, fileName stays empty
        /// and is passed on as is.
        /// </summary>
        public DocumentSwitcher(ObjectId objectId, bool forReadOnly = false, bool lockDocument = true, LayoutTab toSelect = LayoutTab.ModelSpaceInPaperSpace, string layoutNameToSelect = null)
        {
            string fileName = string.Empty;
            var document = FindExistingDocument(objectId);
            if (document != null)
                fileName = document.Name;
            this.SwitchTo(fileName, forReadOnly, lockDocument, toSelect, layoutNameToSelect);
        }

        /// <summary>
        /// Writes to the active document's command line when there is one, otherwise shows the
        /// error in a message form.
        /// </summary>
        private static void ShowException(Exception ex)
        {
            var document = Core.Application.DocumentManager.MdiActiveDocument;
            if (document != null)
            {
                document.Editor.WriteMessage(Environment.NewLine);
                document.Editor.WriteMessage(ex.ToString());
                document.Editor.WriteMessage(Environment.NewLine);
            }
            else
                FormMessage.ShowError(ex);
        }

        /// <summary>
        /// Paper space counts as active only when TILEMODE is 0 (a layout tab is shown) and CVPORT
        /// is 1, the paper space viewport itself. Working inside a floating viewport on a layout
        /// gives a larger CVPORT, so the result is false.
        /// </summary>
        public static bool IsPaperSpace()
        {
            short tileMode = Convert.ToInt16(Core.Application.GetSystemVariable("TILEMODE"));
            short cvport = Convert.ToInt16(Core.Application.GetSystemVariable("CVPORT"));
            return tileMode == 0 && cvport == 1;
        }

        #endregion client methods

        #region Helpers

        /// <summary>
        /// The caller's state is captured before switching so Dispose can restore it. The lock is
        /// taken after the switch, so the parameterless DocumentLocker locks the document that is
        /// active by then. The currentLayoutName output is not used.
        /// </summary>
        private void SwitchTo(string fileName, bool forReadOnly, bool lockDocument, LayoutTab toSelect, string layoutNameToSelect)
        {
            m_documentManager = Core.Application.DocumentManager;
            m_currentDocument = m_documentManager.MdiActiveDocument;
            m_isPaperSpace = DocumentSwitcher.IsPaperSpace();
            m_layoutName = LayoutManager.Current.CurrentLayout;

            string currentLayoutName;
            SwitchToFileOrTab(fileName, forReadOnly, toSelect, layoutNameToSelect, out currentLayoutName, out m_wasAlreadyOpen);

            if (lockDocument)
                this.LockDocument();
        }

        /// <summary>
        /// The same switch with both outputs discarded.
        /// </summary>
        public static void SwitchToFileOrTab(string fileName, bool forReadOnly, LayoutTab toSelect, string layoutNameToSelect)
        {
            string currentLayoutName;
            bool isDocumentAlreadyOpen;
            SwitchToFileOrTab(fileName, forReadOnly, toSelect, layoutNameToSelect, out currentLayoutName, out isDocumentAlreadyOpen);
        }
        /// <summary>
        /// Each open document's Name is compared with fileName through PathHelper.IsSameFile. A
        /// null or empty name returns null without searching.
        /// </summary>
        public static Document FindExistingDocument(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                var mgr = Core.Application.DocumentManager;
                foreach (Document doc in mgr)
                {
                    string name = doc.Name;
                    if (PathHelper.IsSameFile(name, fileName))
                        return doc;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches by Database reference and returns null when no open document owns the database.
        /// </summary>
        public static Document FindExistingDocument(ObjectId objectId)
        {
            if (objectId.IsNull)
                return Core.Application.DocumentManager.MdiActiveDocument;
            var searchDatabase = objectId.Database;
            var mgr = Core.Application.DocumentManager;
            foreach (Document doc in mgr)
            {
                var database = doc.Database;
                if (database == searchDatabase)
                    return doc;
            }
            return null;
        }
        /// <summary>
        /// An already-open drawing is made active only if it is not already active; otherwise
        /// mgr.Open opens it, passing forReadOnly through. The layout is then selected.
        /// currentLayoutName is null only when no document was obtained.
        /// </summary>
        public static void SwitchToFileOrTab(string fileName, bool forReadOnly, LayoutTab toSelect, string layoutNameToSelect, out string currentLayoutName, out bool isDocumentAlreadyOpen)
        {
            Document document;
            var mgr = Core.Application.DocumentManager;
            Document currentDocument = mgr.MdiActiveDocument;
            // If the file is already open, switch to it
            document = FindExistingDocument(fileName);
            if (document != null)
            {
                if (document != currentDocument)
                    mgr.MdiActiveDocument = document;
                isDocumentAlreadyOpen = true;
            }
            // Otherwise, open the file
            else
            {
                isDocumentAlreadyOpen = false;
                document = mgr.Open(fileName, forReadOnly);
            }

            if (document != null)
                currentLayoutName = DocumentSwitcher.SelectLayoutTab(toSelect, layoutNameToSelect, document);
            else
                currentLayoutName = null;
        }

        /// <summary>
        /// None changes nothing and returns layoutName as passed. ModelSpaceInPaperSpace does
        /// nothing on the Model tab; on a layout tab it calls SwitchToModelSpace, and if that
        /// throws it falls back to selecting the Model tab. It returns the layout name read before
        /// the switch. ModelSpace makes the Model tab current. Specific makes layoutName current
        /// and then switches the editor to paper space. LayoutManager.Current and the parameterless
        /// lockers act on the active document, which is expected to be the document argument.
        /// </summary>
        public static string SelectLayoutTab(LayoutTab toSelect, string layoutName, Document document)
        {
            switch (toSelect)
            {
                case LayoutTab.ModelSpaceInPaperSpace:
                    string found = FindModelSpaceLayoutName(document.Database);
                    layoutName = LayoutManager.Current.CurrentLayout;
                    if (layoutName != found)
                    {
                        using (new DocumentLocker()) //- eAutoCADLockRequired
                        {
                            try
                            {
                                document.Editor.SwitchToModelSpace();
                            }
                            catch (Exception ex)
                            {
                                ex.Dump();
                                return DocumentSwitcher.SelectModelSpace(document);
                            }
                        }
                    }
                    break;
                    
                case LayoutTab.ModelSpace:
                    return DocumentSwitcher.SelectModelSpace(document);

                case LayoutTab.Specific:
                    DocumentSwitcher.SelectLayoutTab(layoutName);
                    using (new DocumentLocker()) //- eAutoCADLockRequired
                    {
                        document.Editor.SwitchToPaperSpace();  
                    }
                    break;
            }
            return layoutName;
        }

        public static void SelectLayoutTab(string layoutName)
        {
            DocumentSwitcher.SelectLayoutTab(layoutName, true);
        }
        /// <summary>
        /// An empty name, or one equal to the current name ignoring case, succeeds with no change.
        /// Errors are reported through ShowException and give false.
        /// </summary>
        public static bool SelectLayoutTab(string layoutName, bool regen)
        {
            try
            {
                if (string.IsNullOrEmpty(layoutName))
                    return true;
                var mgr = LayoutManager.Current;
                var currentName = mgr.CurrentLayout;

                if (currentName.Equals(layoutName, StringComparison.CurrentCultureIgnoreCase))
                    return true;
                using (new DocumentLocker()) //- eAutoCADLockRequired
                {
                    mgr.CurrentLayout = layoutName;
                }
                    // The regen runs after the lock is released and acts on the active document.
                    if (regen)
                        Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
                    return true;
            }
            catch (Exception ex)
            {
                DocumentSwitcher.ShowException(ex);
            }
            return false;
        }

        /// <summary>
        /// The model-space layout is looked up in document's database but made current through
        /// LayoutManager.Current. If the lookup fails, the null name makes SelectLayoutTab return
        /// without change.
        /// </summary>
        public static string SelectModelSpace(Document document)
        {
            var layoutName = DocumentSwitcher.FindModelSpaceLayoutName(document.Database);
            DocumentSwitcher.SelectLayoutTab(layoutName);
            return layoutName;
        }

        /// <summary>
        /// The layout name is read by following block table → model-space record → its LayoutId, so
        /// the drawing's own name for it is used. The transaction still commits when the return
        /// leaves the using block, because AutoCommit defaults to true. Any exception is reported
        /// and gives null.
        /// </summary>
        public static string FindModelSpaceLayoutName(Database database)
        {
            try
            {
                using (var trn = new AutoTransaction(database))
                {
                    var transaction = trn.Transaction;
                    var blockTable = (BlockTable)transaction.GetObject(trn.Database.BlockTableId, OpenMode.ForRead);
                    var modelSpace = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                    var layout = (Layout)transaction.GetObject(modelSpace.LayoutId, OpenMode.ForRead);
                    string layoutName = layout.LayoutName;
                    return layoutName;
                }
            }
            catch (Exception ex)
            {
                DocumentSwitcher.ShowException(ex);
            }
            return null;
        }
        /// <summary>
        /// The layout dictionary is keyed by layout name; ObjectId.Null comes back when the name is
        /// absent. A null database means the active document's database.
        /// </summary>
        public static ObjectId GetLayoutId(string layoutName, Database database = null)
        {
            using (var trn = new AutoTransaction(database))
            {
                var transaction = trn.Transaction;
                Database db = trn.Database;
                // Access the Layout Dictionary
                DBDictionary layoutDict = (DBDictionary)transaction.GetObject(db.LayoutDictionaryId, OpenMode.ForRead);
                if (layoutDict.Contains(layoutName))
                    return layoutDict.GetAt(layoutName);
            }
            return ObjectId.Null;
        }
        /// <summary>
        /// The id is opened in its own database, and null is returned when the object is not a
        /// Layout.
        /// </summary>
        public static string GetLayoutName(ObjectId layoutId)
        {
            using (var trn = new AutoTransaction(layoutId.Database))
            {
                var transaction = trn.Transaction;
                var layout = transaction.GetObject(layoutId, OpenMode.ForRead) as Layout;
                if (layout != null)
                    return layout.LayoutName;
            }
            return null;
        }
        #endregion Helpers

        #region IDisposable

        public enum LayoutTab
        {
            None,
            ModelSpace,
            ModelSpaceInPaperSpace,
            Specific
        }

        /// <summary>
        /// Locks whichever document is active once the switch is done.
        /// </summary>
        private void LockDocument()
        {
            m_documentLocker = new DocumentLocker();
        }

        protected bool m_isDisposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The lock is released before the previous document is reactivated. A document no longer
        /// in the manager is left alone, but the fields are still cleared. Once it is active again,
        /// the recorded layout is restored without regen. If the paper/model state then differs
        /// from the recorded one, the editor switches back under a fresh lock.
        /// acedPostCommandPrompt runs on the first disposal in every case.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (m_isDisposed)
                return;
            m_isDisposed = true;

            if (m_documentLocker != null)
            {
                m_documentLocker.Dispose();
                m_documentLocker = null;
            }

            if (m_currentDocument != null)
            {
                if (!this.StayInNewDocument)
                {

                    // mgrReset ends up true only when the original document is the active one
                    // again.
                    bool mgrReset = m_documentManager.MdiActiveDocument == m_currentDocument;

                    if (!mgrReset)
                    {
                        foreach (Document doc in m_documentManager)
                        {
                            if (doc == m_currentDocument)
                            {
                                m_documentManager.MdiActiveDocument = m_currentDocument;
                                mgrReset = true;
                                break;
                            }
                        }
                    }
                    if (mgrReset)
                    {
                        if (!String.IsNullOrEmpty(m_layoutName))
                        {
                            if (DocumentSwitcher.SelectLayoutTab(m_layoutName, false))
                            {
                                if (DocumentSwitcher.IsPaperSpace() != m_isPaperSpace)
                                {
                                    using (new DocumentLocker())
                                    {
                                        if (m_isPaperSpace)
                                            m_currentDocument.Editor.SwitchToPaperSpace();
                                        else
                                            m_currentDocument.Editor.SwitchToModelSpace();
                                    }
                                }
                            }
                        }
                    }
                }
                m_currentDocument = null;
                m_layoutName = null;
            }

            ArxAPI.acedPostCommandPrompt();
        }

        #endregion IDisposable
    }
}
