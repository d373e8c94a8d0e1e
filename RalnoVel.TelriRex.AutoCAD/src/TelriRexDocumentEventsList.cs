/*
 * Maps each open AutoCAD document to its TelriRexDocumentEvents, starting with every document open
 * at construction. Lookups go by document or by database, and removal finishes an entry's tracking
 * before dropping it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;

namespace RalnoVel.TelriRex.AutoCAD
{
    public class TelriRexDocumentEventsList : Dictionary<Document, TelriRexDocumentEvents>
    {
        public TelriRexDocumentEventsList()
        {
            foreach (Document document in Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager)
            {
                this.Add(document, new TelriRexDocumentEvents(document));
            }
        }

        /// <summary>
        /// Linear scan comparing each document's Database with ==; returns the first match, or null
        /// when no tracked document owns the database.
        /// </summary>
        public TelriRexDocumentEvents GetDocumentEvents(Database database)
        {
            foreach (KeyValuePair<Document, TelriRexDocumentEvents> entry in this)
            {
                Document document = entry.Key;
                if (document.Database == database)
                    return entry.Value;
            }

            return null;
        }

        public void RemoveDocument(Document acadDoc)
        {
            // Unknown documents are ignored; a known one has Finish called before removal, so its
            // handlers are unhooked first.
            if (this.ContainsKey(acadDoc))
            {
                TelriRexDocumentEvents trackerDocument = this[acadDoc];
                trackerDocument.Finish();
                this.Remove(acadDoc);
            }
        }

        /// <summary>
        /// Finish is called on every entry before Clear, since Clear alone would leave the command
        /// handlers attached.
        /// </summary>
        public void Finish()
        {
            foreach (TelriRexDocumentEvents value in this.Values)
                value.Finish();

            this.Clear();
        }
    }
}
