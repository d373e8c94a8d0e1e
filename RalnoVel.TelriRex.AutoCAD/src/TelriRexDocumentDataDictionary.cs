/*
 * Holds TelriRex data for each open AutoCAD document and adds a lookup by model id. When a
 * document becomes active, messages buffered in its data are written to that document's editor.
 * Before a document is destroyed, its data is told the document is closing. Handler failures are
 * logged when a logger exists, shown, and not rethrown.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Dravidor.AutoCAD;
using System;
using RalnoVel.TelriRex.Business;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.AutoCAD
{
	public class TelriRexDocumentDataDictionary : DocumentDataDictionary<TelriRexDocumentData>
	{
        /// <summary>
        /// A linear scan that skips entries with no Model and returns the first entry whose model
        /// id matches, or null when none does.
        /// </summary>
        public TelriRexDocumentData GetDataByModelId(Guid modelId)
        {
            foreach (KeyValuePair<Document, TelriRexDocumentData> kvp in this)
            {
                TelriRexDocumentData data = kvp.Value;
                Model model = data.Model;
                if (model == null)
                    continue;
                if (model.Id == modelId)
                    return data;
            }
            return null;
        }

		protected override void OnDocumentActivated(object sender, DocumentCollectionEventArgs e)
		{
			try
			{
				// The base handler runs first, and then the queued messages are written.
				base.OnDocumentActivated(sender, e);
				Document doc = e.Document;
				if (doc != null)
				{
					if (this.TryGetValue(e.Document, out TelriRexDocumentData data))
					{
						Editor editor = data.Document.Editor;
						List<string> outputs = data.EditorOutputQueue;
						foreach (string output in outputs)
							editor.WriteLine(output);
						// Clearing after writing stops the same messages from printing again on
						// the next activation.
						outputs.Clear();
					}
				}
			}
			catch (Exception e1)
			{
				if (TelriRexPlugin.TelriRexLogger != null)
					TelriRexPlugin.TelriRexLogger.Error(e1);
				e1.ShowException();
			}
		}
		protected override void OnDocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
		{
			try
			{
				// OnDocumentClosed is called before the base handler runs. Documents with no entry
				// go straight to the base handler.
				if (this.TryGetValue(e.Document, out TelriRexDocumentData data))
					data.OnDocumentClosed();
				base.OnDocumentToBeDestroyed(sender, e);
			}
			catch (Exception e1)
			{
				if (TelriRexPlugin.TelriRexLogger != null)
					TelriRexPlugin.TelriRexLogger.Error(e1);
				e1.ShowException();
			}
		}
    }
}
