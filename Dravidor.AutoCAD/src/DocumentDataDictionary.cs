/*
 * Keeps one T per open AutoCAD document, made on first request by GetData and bound to its
 * document through SetDocument. The constructor subscribes to the document manager: when a
 * document is created or activated, an entry is ensured for it, and when a document is about to be
 * destroyed, its entry is removed and disposed. Finish unsubscribes, disposes every value and
 * empties the dictionary, and the finalizer calls it.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Dravidor.AutoCAD;

public class DocumentDataDictionary<T>: Dictionary<Document, T> where T : IDocumentData, new()
{
	private DocumentCollection? m_documentManager;

	public DocumentDataDictionary() => Init();
	~DocumentDataDictionary()
	{
		Finish();

		m_documentManager = null;
	}

	protected void Init()
	{
		this.m_documentManager = Application.DocumentManager;

		// These handlers stay attached until Finish runs, and each one catches and dumps its own
		// exceptions so none escapes into the document manager's event call.
		m_documentManager.DocumentCreated += OnDocumentCreated;
		m_documentManager.DocumentToBeDestroyed += OnDocumentToBeDestroyed;
		m_documentManager.DocumentActivated += OnDocumentActivated;
	}
	public void Finish()
	{
		// A second call to Finish does nothing, because the first call sets the field to null.
		if (m_documentManager is null)
            return;

		try
        {
			if (m_documentManager is not null)
			{
				m_documentManager.DocumentCreated -= OnDocumentCreated;
				m_documentManager.DocumentToBeDestroyed -= OnDocumentToBeDestroyed;
				m_documentManager.DocumentActivated -= OnDocumentActivated;
			}

			// Values that implement IDisposable are disposed before Clear drops them, and other
			// values are just removed.
			foreach (var d in this)
			{
				var data = d.Value;
				var disposable = data as IDisposable;
				disposable?.Dispose();
			}
			Clear();
			m_documentManager = null;
		}
		catch (Exception ex)
        {
			ex.Dump();
        }

	}
	protected virtual void OnDocumentCreated(object sender, DocumentCollectionEventArgs e)
	{
		try
		{
			this.GetData(e.Document);
		}
		catch (Exception ex)
        {
			ex.Dump();
        }
	}
	protected virtual void OnDocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
	{
		try
		{
			if (TryGetValue(e.Document, out T? data))
			{
				// The entry is removed before disposal, so a later GetData for the same document
				// builds a new value instead of returning the disposed one.
				Remove(e.Document);
				var disposable = data as IDisposable;
				disposable?.Dispose();
			}
		}
		catch (Exception ex)
        {
			ex.Dump();
        }
	}
	protected virtual void OnDocumentActivated(object sender, DocumentCollectionEventArgs e)
	{
		try
		{
			this.GetData(e.Document);
		}
		catch (Exception ex)
        {
			ex.Dump();
        }
	}

	/// <summary>
	/// Null when no document is active, because GetData returns default for a null document.
	/// </summary>
	public T? Current => this.GetData(Application.DocumentManager.MdiActiveDocument);

	public T? GetData(Document? document)
	{
		if (document == null) return default(T);

		// For example, the first call for a drawing creates and stores a T, and every later call
		// returns that same instance.
		if (TryGetValue(document, out T? data)) return data;

		T? r = new T();
		r.SetDocument(document);
		Add(document, r);
		return r;
	}
	public T? GetData(string filename)
	{
		foreach (var kv in this)
        {
			var doc = kv.Key;
            // Only documents already in the dictionary are searched, names are compared ignoring
            // case under the current culture, no entry is created, and default is returned when
            // nothing matches.
            if (doc.Name.Equals(filename, StringComparison.CurrentCultureIgnoreCase))
				return kv.Value;
        }
		return default!;
	}
}
