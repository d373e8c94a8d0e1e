/*
 * Keeps per-document data for AutoCAD drawings in one shared, lazily created dictionary, and
 * updates material schedules, bolts and related files whenever a document's database starts
 * saving. Static members route lookups through that dictionary. Finish shuts the dictionary down.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using RalnoVel.TelriRex.Business;
using Dravidor.AutoCAD;
using Database = Autodesk.AutoCAD.DatabaseServices.Database;

namespace RalnoVel.TelriRex.AutoCAD
{
    public class SdDocumentData : IDocumentData
    {
        private static SdDocumentDataDictionary s_dictionary;

        public static SdDocumentDataDictionary Dictionary
        {
            get
            {
                if (s_dictionary == null)
                    s_dictionary = new SdDocumentDataDictionary();
                return s_dictionary;
            }
        }

        public static SdDocumentData Current { get { return Dictionary.Current; } }

        public static SdDocumentData GetSdDocumentData(Document document)
        {
            return Dictionary.GetData(document);
        }

        public static SdDocumentData GetSdDocumentData(string fileName)
        {
            return Dictionary.GetData(fileName);
        }

        public static void Finish()
        {
            if (s_dictionary != null)
            {
                s_dictionary.Finish();
                // Clearing the field makes the next Dictionary access build a fresh dictionary.
                s_dictionary = null;
            }
        }

        public Document Document { get; private set; }

        void IDocumentData.SetDocument(Document document)
        {
            Document = document;
            // Each call adds another handler, so setting a document twice would run the update
            // twice per save.
            Document.Database.BeginSave += OnBeginSave;
        }
        

        private void OnBeginSave(object sender, DatabaseIOEventArgs e)
        {
            OnBeginSave(e);
        }

        private void OnBeginSave(DatabaseIOEventArgs e)
        {
            try
            {
                if (!CtSettings.Default.UpdateItemsOnDwgSave)
                    return;

                // A null FileName gives a null extension, so the Equals call throws; the catch
                // logs it and the update still runs.
                var ext = System.IO.Path.GetExtension(e.FileName);
                if (ext.Equals(".sv$", StringComparison.CurrentCultureIgnoreCase))
                    return;

            }
            catch (Exception ex)
            {
                Dravidor.Windows.CtlConsole.Instance.AddMessage(ex);
            }            
            // This sits outside the try, so it runs after a logged exception and is skipped only
            // by the two early returns.
            Manager.UpdateMaterialSchedulesBoltsAndRelatedFiles();
        }
    }
    public class SdDocumentDataDictionary : DocumentDataDictionary<SdDocumentData>
    {

    }

}
