using System;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Dravidor.AutoCAD;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// Follows the drawings being opened: every new database is held from its construction until a
    /// document is made for it. Its object events are then the reading of the file, not edits,
    /// and a database read on the side (ReadDwgFile without a document) stays held, so the
    /// trackers ignore both. The table holds its databases weakly.
    /// </summary>
    public static class DwgOpenReactor
    {
        private static ConditionalWeakTable<Database, object> s_openingDatabases;

        public static void Initialise()
        {
            if (s_openingDatabases != null)
                return;
            s_openingDatabases = new ConditionalWeakTable<Database, object>();
            Database.DatabaseConstructed += OnDatabaseConstructed;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentCreated += OnDocumentCreated;
        }

        public static void Terminate()
        {
            if (s_openingDatabases == null)
                return;
            Database.DatabaseConstructed -= OnDatabaseConstructed;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentCreated -= OnDocumentCreated;
            s_openingDatabases = null;
        }

        /// <summary>
        /// True while the database is being opened or is a side database without a document.
        /// </summary>
        public static bool HasDatabase(Database database)
        {
            object value;
            return database != null && s_openingDatabases != null && s_openingDatabases.TryGetValue(database, out value);
        }

        private static void OnDatabaseConstructed(object sender, EventArgs e)
        {
            try
            {
                var database = sender as Database;
                if (database != null && s_openingDatabases != null)
                    s_openingDatabases.GetValue(database, d => d);
            }
            catch (Exception ex)
            {
                ex.ShowException();
            }
        }

        private static void OnDocumentCreated(object sender, DocumentCollectionEventArgs e)
        {
            try
            {
                if (e.Document != null && s_openingDatabases != null)
                    s_openingDatabases.Remove(e.Document.Database);
            }
            catch (Exception ex)
            {
                ex.ShowException();
            }
        }
    }
}
