using System;
using Autodesk.AutoCAD.ApplicationServices;
using Dravidor.AutoCAD;
using CoreApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// Loads the model of each drawing that belongs to one, for the drawings open at Create and each
    /// one opened later. ModelCache.GetModel opens the model's edit level as it enters the cache: the
    /// document data's SaveModel applies that level when the drawing is saved and opens the next one.
    /// </summary>
    public static class ModelLoader
    {
        private static bool s_isCreated;

        public static void Create()
        {
            if (s_isCreated)
                return;
            s_isCreated = true;
            DocumentCollection documentManager = CoreApplication.DocumentManager;
            documentManager.DocumentCreated += OnDocumentCreated;
            foreach (Document document in documentManager)
                Load(document);
        }

        public static void Terminate()
        {
            if (!s_isCreated)
                return;
            s_isCreated = false;
            CoreApplication.DocumentManager.DocumentCreated -= OnDocumentCreated;
            TelriRexDocumentData.Terminate();
        }

        private static void OnDocumentCreated(object sender, DocumentCollectionEventArgs e)
        {
            try
            {
                Load(e.Document);
            }
            catch (Exception ex)
            {
                ex.ShowException();
            }
        }

        /// <summary>
        /// A drawing without a model id, or whose model is already loaded, is left as it is.
        /// </summary>
        private static void Load(Document document)
        {
            if (document == null)
                return;
            TelriRexDocumentData data = TelriRexDocumentData.GetData(document);
            if (data == null || data.IsModelLoaded)
                return;
            _ = data.Model;
        }
    }
}
