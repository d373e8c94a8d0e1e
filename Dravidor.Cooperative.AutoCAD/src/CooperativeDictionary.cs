using System;
using System.Linq;
using AcCoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Dravidor.AutoCAD;
using Dravidor.Windows;

namespace Dravidor.Cooperative.AutoCAD
{
    /// <summary>
    /// Finds or creates the nested dictionary Dravidor/Cooperative in the drawing's named objects
    /// dictionary.
    /// </summary>
    public class CooperativeDictionary
    {
        #region Constants
        private const string TELDALINAUSTRALIA = "TeldaLinAustralia", RALNOVEL = "RalnoVel", 
            TELRIREX = "TelriRex";
        public const string DRAVIDOR = "Dravidor", COOPERATIVE = "Cooperative";
        #endregion
        #region Dictionary accessors
        /// <summary>In the drawing database look for Dravidor/Cooperative. If not found return null. 
        /// If found then return the ObjectId or create if asked to.</summary>
        public ObjectId GetTableId(Document document, bool createTableIfNotFound) { 
            return GetTableId(document.Database, createTableIfNotFound); }
        public ObjectId GetTableId(Database database, bool createTableIfNotFound) {
			try
			{
				using (var at = new AutoTransaction(database))
				{
					var tr = at.Transaction;
					var ddId = GetDictionaryObjectId(at.Database, createTableIfNotFound);
					if (ddId.IsValid)
					{
						var dd = (DBDictionary)tr.GetObject(ddId, OpenMode.ForRead);
						var tableId = ObjectId.Null;
						// TelriRex is now Cooperative
						try
						{
							if (dd.Contains(TELRIREX))
							{
								dd.UpgradeOpen();
								dd.SetName(TELRIREX, COOPERATIVE);
							}
							if (dd.Contains(COOPERATIVE)) tableId = dd.GetAt(COOPERATIVE);
						}
						catch (Exception ex) { ex.Dump(); }
						// The Cooperative sub-dictionary is created only on request. Otherwise the
						// result is ObjectId.Null.
						if (tableId.IsNull & createTableIfNotFound)
						{
							var dbDict = new DBDictionary();
							dd.UpgradeOpen();
							dd.SetAt(COOPERATIVE, dbDict);
							tr.AddNewlyCreatedDBObject(dbDict, true);
							tableId = dbDict.ObjectId;
						}
						return tableId;
					}
				}
			}
            catch (Exception ex) { FormMessage.ShowError(ex); }
            // Reached when the Dravidor root is missing and not created, or after an error has
            // been shown.
            return ObjectId.Null;
        }
        /// <summary>In the drawing database look for Dravidor. If not found return null. 
        /// If found then return the ObjectId or create if asked to.</summary>
        public ObjectId GetDictionaryObjectId(Document document, bool createMainTableIfNotFound) { 
            return GetDictionaryObjectId(document.Database, createMainTableIfNotFound); }
        public ObjectId GetDictionaryObjectId(Database database, bool createMainTableIfNotFound)
        {
			try
			{
				using (var at = new AutoTransaction(database))
				{
					var tr = at.Transaction;
					var namedDict = (DBDictionary)tr.GetObject(at.Database.NamedObjectsDictionaryId, OpenMode.ForRead);
					// Older root names are renamed to Dravidor even when nothing is to be created,
					// so a plain lookup can still modify the drawing.
					if (namedDict.Contains(TELDALINAUSTRALIA)) { namedDict.UpgradeOpen(); namedDict.SetName(TELDALINAUSTRALIA, DRAVIDOR); }
					if (namedDict.Contains(RALNOVEL)) { namedDict.UpgradeOpen(); namedDict.SetName(RALNOVEL, DRAVIDOR); }
					if (namedDict.Contains(DRAVIDOR)) { var ddId = namedDict.GetAt(DRAVIDOR); return ddId; }
					if (createMainTableIfNotFound)
					{
						var dbDict = new DBDictionary();
						namedDict.UpgradeOpen();
						namedDict.SetAt(DRAVIDOR, dbDict);
						tr.AddNewlyCreatedDBObject(dbDict, true);
						return dbDict.ObjectId;
					}
				}
			}
			catch (Exception ex) { FormMessage.ShowError(ex); }
            return ObjectId.Null;
        }
        #endregion
        #region Delete methods
        public void Delete() { Delete(AcCoreApp.DocumentManager.MdiActiveDocument); }
        public void Delete(Document document) { Delete(document.Database); }
        public void Delete(Database database)
        {
            try
            {
                // Passing false means a drawing without the Dravidor root is left untouched. Only
                // the Cooperative entry is removed, and the root stays.
                var ddId = GetDictionaryObjectId(database, false);
                if (ddId.IsValid)
                {
                    using (var at = new AutoTransaction(database))
                    {
                        var tr = at.Transaction;
                        var dd = (DBDictionary)tr.GetObject(ddId, OpenMode.ForWrite);
                        RemoveFromDictionary(tr, dd, COOPERATIVE);
                    }
                }
            }
            catch (Exception ex) { FormMessage.ShowError(ex); }
        }
        #endregion
        #region Static methods
        /// <summary>
        /// Returns true only when the key was present and removed. The removed object is erased as
        /// well, not just unlinked.
        /// </summary>
        public static bool RemoveFromDictionary(Transaction tr, DBDictionary dictionary, string key)
        { 
            try
			{
				if (dictionary.Contains(key))
				{
					if (!dictionary.IsWriteEnabled) dictionary.UpgradeOpen();
					var objectId = dictionary.Remove(key);
					if (objectId.IsValid) 
					{
						// An entry that is already erased is not opened again, since it is only
						// unlinked here.
						if (!objectId.IsErased)
						{
							var dbo = tr.GetObject(objectId, OpenMode.ForWrite);
							dbo.Erase();
						}
						return true;
					}
				}
			}
			catch (Exception ex) { FormMessage.ShowError(ex); }
			return false;
        }
        public static DBDictionary GetCooperativeDictionary(Document document, Transaction tr, bool createIfNotFound, bool forWrite) {
            return GetCooperativeDictionary(document.Database, tr, createIfNotFound, forWrite); }
        /// <summary>
        /// The id is found in a separate transaction, but the dictionary is opened in the caller's
        /// tr. Returns null when it is missing and createIfNotFound is false.
        /// </summary>
        public static DBDictionary GetCooperativeDictionary(Database database, Transaction tr, bool createIfNotFound, bool forWrite)
        {
            var cd = new CooperativeDictionary();
            var tableId = cd.GetTableId(database, createIfNotFound);
            return tableId.IsNull ? null : (DBDictionary)tr.GetObject(tableId, forWrite ? OpenMode.ForWrite : OpenMode.ForRead);
        }
        #endregion
    }
}
