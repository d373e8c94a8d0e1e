using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD
{
    public static class DBDictionaryExtensions
    {
        /// <summary>
        /// Removes the entry and erases the object it held; a missing key does nothing.
        /// </summary>
        public static void RemoveFromDictionary(this DBDictionary dictionary, Transaction transaction, string key)
        {
            if (!dictionary.Contains(key))
                return;
            var objectId = dictionary.GetAt(key);
            if (!dictionary.IsWriteEnabled)
                dictionary.UpgradeOpen();
            dictionary.Remove(key);
            var dbObject = transaction.GetObject(objectId, OpenMode.ForWrite);
            dbObject.Erase();
        }
    }
}
