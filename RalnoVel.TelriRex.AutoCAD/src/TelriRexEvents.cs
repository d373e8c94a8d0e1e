using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Dravidor.AutoCAD;
using CoreApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// The component trackers of all open documents (one TelriRexDocumentEvents each, made for the
    /// documents open at Create and for each one opened later), the global switch and the
    /// suspend states that commands and saves push on a document's tracker.
    /// </summary>
    public static class TelriRexEvents
    {
        private static TelriRexDocumentEventsList s_documents;

        /// <summary>
        /// The global switch: while false no document tracks its components.
        /// </summary>
        public static bool IsActive { get; set; } = true;

        /// <summary>
        /// True while a block or xref is edited in place (REFEDIT): its objects are not the
        /// drawing's components.
        /// </summary>
        public static bool IsInRefEdit
        {
            get
            {
                object refEditName = CoreApplication.GetSystemVariable("REFEDITNAME");
                return refEditName is string name && name.Length > 0;
            }
        }

        public static void Create()
        {
            if (s_documents != null)
                return;
            s_documents = new TelriRexDocumentEventsList();
            DocumentCollection documentManager = CoreApplication.DocumentManager;
            documentManager.DocumentCreated += OnDocumentCreated;
            documentManager.DocumentToBeDestroyed += OnDocumentToBeDestroyed;
        }

        public static void Terminate()
        {
            if (s_documents == null)
                return;
            DocumentCollection documentManager = CoreApplication.DocumentManager;
            documentManager.DocumentCreated -= OnDocumentCreated;
            documentManager.DocumentToBeDestroyed -= OnDocumentToBeDestroyed;
            s_documents.Finish();
            s_documents = null;
        }

        private static void OnDocumentCreated(object sender, DocumentCollectionEventArgs e)
        {
            try
            {
                if (e.Document != null && !s_documents.ContainsKey(e.Document))
                    s_documents.Add(e.Document, new TelriRexDocumentEvents(e.Document));
            }
            catch (Exception ex)
            {
                ex.ShowException();
            }
        }

        private static void OnDocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
        {
            try
            {
                s_documents.RemoveDocument(e.Document);
            }
            catch (Exception ex)
            {
                ex.ShowException();
            }
        }

        /// <summary>
        /// The tracker of the active document; null before Create or without a document.
        /// </summary>
        private static TelriRexDocumentEvents Current
        {
            get
            {
                Document document = CoreApplication.DocumentManager.MdiActiveDocument;
                TelriRexDocumentEvents documentEvents;
                if (s_documents == null || document == null || !s_documents.TryGetValue(document, out documentEvents))
                    return null;
                return documentEvents;
            }
        }

        /// <summary>
        /// Suspends (false) or resumes (true) tracking in the active document until PopState.
        /// </summary>
        public static void PushState(bool state)
        {
            TelriRexDocumentEvents documentEvents = Current;
            if (documentEvents != null)
                documentEvents.PushState(state);
        }

        public static void PopState()
        {
            TelriRexDocumentEvents documentEvents = Current;
            if (documentEvents != null)
                documentEvents.PopState();
        }

        /// <summary>
        /// As PushState, on the document of the database (a database without a document has no
        /// tracker).
        /// </summary>
        public static void PushState(Database database, bool state)
        {
            TelriRexDocumentEvents documentEvents = s_documents == null ? null : s_documents.GetDocumentEvents(database);
            if (documentEvents != null)
                documentEvents.PushState(state);
        }

        public static void PopState(Database database)
        {
            TelriRexDocumentEvents documentEvents = s_documents == null ? null : s_documents.GetDocumentEvents(database);
            if (documentEvents != null)
                documentEvents.PopState();
        }

        /// <summary>
        /// Writes a line to the command line of the active document.
        /// </summary>
        public static void WriteMessage(string message)
        {
            Document document = CoreApplication.DocumentManager.MdiActiveDocument;
            if (document != null)
                document.Editor.WriteMessage(Environment.NewLine + message);
        }
    }
}
