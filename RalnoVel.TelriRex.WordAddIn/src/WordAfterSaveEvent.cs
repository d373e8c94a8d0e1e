using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WordAddIn
{
    public class WordAfterSaveEventArgs : EventArgs
    {
        /// <summary>
        /// Document that has just been saved
        /// </summary>
        public Microsoft.Office.Interop.Word.Document Document { get; private set; }

        /// <summary>
        /// Indicates if the document has just been save by a UI interaction or not
        /// </summary>
        public bool SaveAsUI { get; private set; }

        public WordAfterSaveEventArgs(Microsoft.Office.Interop.Word.Document document, bool saveAsUI)
        {
            Document = document;
            SaveAsUI = saveAsUI;
        }

    }

	/// <summary>
	/// Carries state from the before-save handler through the worker to its completion; only Mode
	/// changes along the way.
	/// </summary>
	public class WordAfterSaveData
	{
		public Microsoft.Office.Interop.Word.Document Document { get; private set; }
		public bool SaveAsUI { get; private set; }
		public bool PreviousBackgroundSave { get; private set; }
		public WordAfterSaveMode Mode { get; set; }

		public WordAfterSaveData(Microsoft.Office.Interop.Word.Document document, bool saveAsUI, bool previousBackgroundSave)
		{
			Document = document;
			SaveAsUI = saveAsUI;
			PreviousBackgroundSave = previousBackgroundSave;
			Mode = WordAfterSaveMode.None;
		}
	}

	/// <summary>
	/// Wrapper class which provide after save events for Word document.
	/// 
	/// The idea is to store current background save state (which can be in user mind have been enabled or not),
	/// disable background save while waiting for the save to be terminated, determine which case occurs
	/// and then restore the previous background save state
	/// </summary>
	public class WordAfterSaveEvent
	{
		/// <summary>
		/// Triggers when the document is saved following a UI interaction  (ex: SaveAs)
		/// </summary>
		public event EventHandler<WordAfterSaveEventArgs> AfterUISaveEvent;

		/// <summary>
		/// Triggers when the document is saved following an AutoSave (configured in Word options)
		/// </summary>
		public event EventHandler<WordAfterSaveEventArgs> AfterAutoSaveEvent;
		public event EventHandler<WordAfterSaveEventArgs> AfterSaveEvent;
		private Microsoft.Office.Interop.Word.Application m_application;
		private WindowsFormsSynchronizationContext m_context;

		/// <summary>
		/// Follows the application's saves from now on. Made on Word's main thread, on which the events are
		/// raised.
		/// </summary>
		public WordAfterSaveEvent(Microsoft.Office.Interop.Word.Application application)
		{
			m_application = application;
			m_context = new WindowsFormsSynchronizationContext();
			m_application.DocumentBeforeSave += OnDocumentBeforeSave;
		}

		private void OnDocumentBeforeSave(Microsoft.Office.Interop.Word.Document document, ref bool saveAsUI, ref bool cancel)
		{
			// Set explicitly the Main Thread context to use SynchronizationContext later
			SynchronizationContext.SetSynchronizationContext(m_context);  // OCI-61 Bug VBA "la saisie de lurlapi ne fonctionne pas parfois"

			// The current BackgroundSave setting is captured before it is overwritten, so
			// OnWorkerCompleted can put it back.
			WordAfterSaveData data = new WordAfterSaveData(document, saveAsUI, m_application.Options.BackgroundSave);

			// Disable background save because we do not want to use it
			m_application.Options.BackgroundSave = false;

			// BackgroundWorker captures the current SynchronizationContext when started, which is
			// why the context is set first: RunWorkerCompleted then runs on the main thread.
			BackgroundWorker bgw = new BackgroundWorker();
			// Main code to wait for the Save process to be terminated
			bgw.DoWork += OnDoWork;

			// Triggered when we are outside the working thread flow
			// And then can restore the Background Save state and trigger the event
			bgw.RunWorkerCompleted += OnWorkerCompleted;

			// The handler returns at once so Word can carry on saving while the worker polls.
			bgw.RunWorkerAsync(data);
		}

		private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// Result is always set because OnDoWork assigns it before any step that can throw,
				// and catches everything.
				WordAfterSaveData data = (WordAfterSaveData)e.Result;
				WordAfterSaveEventArgs args = new WordAfterSaveEventArgs(data.Document, data.SaveAsUI);

				// Restore the user mind state
				m_application.Options.BackgroundSave = data.PreviousBackgroundSave;

				// Trigger the final event which has the correct meaning
				switch(data.Mode)
				{
					// Mode None matches no case, so no event is raised, though BackgroundSave is
					// still restored.
					case WordAfterSaveMode.UI:
						AfterUISaveEvent(this, args);
						break;
					case WordAfterSaveMode.Auto:
						AfterAutoSaveEvent(this, args);
						break;
					case WordAfterSaveMode.Save:
						AfterSaveEvent(this, args);
						break;
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
		}

		/// <summary>
		/// Main code to understand what kind of saving operation just happend
		/// </summary>
		private void OnDoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				WordAfterSaveData data = (WordAfterSaveData)e.Argument;
				// Assigned before polling, so the completion handler still gets the data if a
				// later step throws.
				e.Result = data;

				// Wait until word stop being busy
				while (IsWordBusy())
					Thread.Sleep(1);

				// Wait until document is really save
				while (m_application.BackgroundSavingStatus > 0)
					Thread.Sleep(1);

				// OCI-60 BUG : "Le plugin word ou excel bloque le soft si un fichier bloqu√© (bug td.167m)"
				if (data.SaveAsUI)
				{
						// Save As UI
						if(data.Document.Saved)             // OCI - 143 Wrong document sent to SaveAs event 
							data.Mode = WordAfterSaveMode.UI;
				}
				else
				{
					// Without a UI save, a document still marked unsaved is classed as an
					// automatic save.
					if(data.Document.Saved)
						data.Mode = WordAfterSaveMode.Save;
					else
						data.Mode = WordAfterSaveMode.Auto;
				}
			}
			catch(Exception ex)
			{
				ex.Dump();
			}
		}
		/// <summary>
		/// Any exception from reading ActiveDocument counts as busy, so the wait loop continues until
		/// the call succeeds. When no document is open, Word is not busy.
		/// </summary>
		private bool IsWordBusy()
		{
			try
			{
				if (m_application.Documents.Count == 0)
					return false;

				Microsoft.Office.Interop.Word.Application WordApplication =
					m_application.ActiveDocument.Application;

				// Word is running
				// => Not Busy
				return false;
			}
			catch
			{
				// Word is busy 
				// => or not running
				return true;
			}
		}
	}
}
