/*
 * Locates, creates and removes a two-level dictionary chain in a drawing's Named Objects
 * Dictionary: an entry named AppName holding an entry named TableName. The constructor fixes the
 * target database once, falling back to the active document's database when none is given.
 * GetTableDictionary goes through GetAppNamedObjectsDictionary, so creating the table dictionary
 * also creates the app dictionary when it is absent. Methods taking a Transaction work inside the
 * caller's transaction, while the parameterless delete methods open their own AutoTransaction.
 * Errors are reported through MessageTools.ShowException and lead to a null result instead of an
 * exception.
 */
namespace Dravidor.AutoCAD
{
    using Autodesk.AutoCAD.ApplicationServices.Core;
    using Autodesk.AutoCAD.DatabaseServices;

    /// <summary>
    /// Stores application data in a table dictionary nested within an application
    /// dictionary of the AutoCAD Named Objects dictionary.
    /// </summary>
    public class AcadNamedObjectsDictionary
    {
        public string AppName { get; protected set; }

        public string TableName { get; protected set; }

        public Database Database { get; protected set; }

        /// <summary>
        /// Constructor to use if Table is the first nested dictionary, following the App dictionary 
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="tableName"></param>
        public AcadNamedObjectsDictionary(string appName, string tableName, Database database = null)
        {
            AppName = appName;
            TableName = tableName;
            Database = database;
            // Resolved once here, so later calls keep using this database even if the active
            // document changes.
            if (Database == null) Database = Application.DocumentManager.MdiActiveDocument.Database;
        }

        public DBDictionary GetAppNamedObjectsDictionary(Transaction tr, bool createIfNotFound = false)
        {
            try
            {
                // The Named Objects Dictionary is opened ForRead and upgraded only when an entry
                // must be added.
                if (tr.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForRead) is DBDictionary dBDictionary)
                {
                    try
                    {
                        // An existing app dictionary is returned opened ForRead, so callers that
                        // change it must upgrade it themselves, as GetTableDictionary does.
                        if (dBDictionary.Contains(AppName))
                            return tr.GetObject(dBDictionary.GetAt(AppName), OpenMode.ForRead) as DBDictionary;
                    }
                    catch (System.Exception ex)
                    {
                        MessageTools.ShowException(ex);
                    }

                    // Create new
                    if (createIfNotFound)
                    {
                        var dict = new DBDictionary();
                        // SetAt needs write access. The check skips the upgrade when the
                        // dictionary was already opened for write earlier in the same transaction.
                        if (!dBDictionary.IsWriteEnabled) dBDictionary.UpgradeOpen();
                        dBDictionary.SetAt(AppName, dict);
                        tr.AddNewlyCreatedDBObject(dict, true);
                        return dict;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageTools.ShowException(ex);
            }
            return null;
        }

        public void DeleteAppDictionary(Transaction tr)
        {
            try
            {
                if (tr.GetObject(
                    this.Database.NamedObjectsDictionaryId, OpenMode.ForRead) is DBDictionary dBDictionary)
                {
                    dBDictionary.RemoveFromDictionary(tr, AppName);
                }
            }
            catch (System.Exception ex)
            {
                MessageTools.ShowException(ex);
            }
        }

        public void DeleteAppDictionary()
        {
            // Opens a fresh AutoTransaction with no database argument and runs the transaction
            // overload inside it.
            using (var autoTrans = new AutoTransaction())
            {
                this.DeleteAppDictionary(autoTrans.Transaction);
            }
        }

        public DBDictionary GetTableDictionary(
            Transaction tr, bool createIfNotFound = false)
        {
            try
            {
                // Passing createIfNotFound through means that a missing app dictionary is also
                // created here when the table is to be created.
                DBDictionary dictApp = GetAppNamedObjectsDictionary(tr, createIfNotFound);
                if (dictApp != null)
                {
                    // Turn the DBDictionary pointer ObjectId into its DBDictionary pointer...
                    if (dictApp.Contains(this.TableName))
                    {
                        ObjectId dictID = dictApp.GetAt(this.TableName);

                        // If the TableName entry is not a dictionary, the method returns null and
                        // creates nothing.
                        if (tr.GetObject(dictID, OpenMode.ForRead) is DBDictionary dictTable)
                            return dictTable;
                    }
                    else
                    {
                        // Create new Dictionary
                        if (createIfNotFound)
                        {
                            if (!dictApp.IsWriteEnabled) dictApp.UpgradeOpen();
                            var dict = new DBDictionary();
                            dictApp.SetAt(this.TableName, dict);
                            tr.AddNewlyCreatedDBObject(dict, true);
                            return dict;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageTools.ShowException(ex);
            }

            return null;
        }

        public void DeleteTableDictionary(Transaction tr)
        {
            try
            {
                // Looks the app dictionary up without creating it, so deleting a table never adds
                // an empty app entry.
                DBDictionary dBDictionary = this.GetAppNamedObjectsDictionary(tr, false);
                if (dBDictionary != null)
                {
                    dBDictionary.RemoveFromDictionary(tr, TableName);
                }
            }
            catch (System.Exception ex)
            {
                MessageTools.ShowException(ex);
            }
        }

        public void DeleteTableDictionary()
        {
            using (var autoTrans = new AutoTransaction())
            {
                this.DeleteTableDictionary(autoTrans.Transaction);
            }
        }
    }
}
