using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using RalnoVel.TelriRex.Business;
using Dravidor.AutoCAD;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// The documents a batch command opened, closed without saving when it is done with them. Keyed
    /// by the document itself, like DocumentsToSave, so a document shared by several drawings is
    /// closed once.
    /// </summary>
    internal class DocumentsToClose : Dictionary<Document, Document>
    {
        public void Add(Document document)
        {
            this[document] = document;
        }

        /// <summary>
        /// A document that was open before the batch stays open. A drawing without a model id owns
        /// its document, which is closed at once; the document of a model's paper space drawing
        /// may hold further drawings of the batch, so it is queued for TryCloseAll.
        /// </summary>
        public void TryCloseOrAddIfIsPaperSpace(Document document, bool isDocumentAlreadyOpen, Drawing drawing)
        {
            if (document == null || isDocumentAlreadyOpen)
                return;

            if (drawing != null && drawing.HasModelId)
            {
                Add(document);
                return;
            }

            TryClose(document);
        }

        public void TryCloseAll()
        {
            foreach (Document document in Keys)
                TryClose(document);
            Clear();
        }

        private static void TryClose(Document document)
        {
            try
            {
                document.CloseAndDiscard();
                document.Dispose();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }
    }
}
