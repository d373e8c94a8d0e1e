/*
 * Keeps per-drawing identity data in an Xrecord named "Identity" inside the cooperative dictionary
 * of a drawing database, and exposes it through a cache that is read on first use. The identity
 * data holds project, job, model and drawing Guids, plus pairs of paper-space layouts and
 * drawings. Static members route lookups through one shared DocumentDataDictionary, which is
 * created on first access and released by Finish. Reading parses the record by type code and
 * translates older integer ids through IdentityMap. It drops pairs it cannot use and rewrites the
 * record when it drops any. Adding, editing and job-id correction each write the whole
 * IdentityData back through AddIdentityDataToResultBuffer inside a locked transaction.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;

using Dravidor.AutoCAD;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;

namespace Dravidor.Cooperative.AutoCAD
{
	/// <summary>
	/// Document is assigned only through IdentityDocumentData.SetDocument, and it must be set
	/// before IdentityData or the write methods are used, because they dereference it.
	/// </summary>
	public class DocumentData : IDocumentData
	{
		#region static members

		static DocumentDataDictionary s_dictionary = null;

		public const string IDENTITY = "Identity";

		/// <summary>
		/// These are the new-format type codes; each value is stored as the Guid's string form.
		/// </summary>
		const int CODE_PROJECT_ID = 300;
		const int CODE_JOB_ID = 301;
		const int CODE_MODEL_ID = 302;
		const int CODE_MODELSPACE_DRAWING_ID = 303;
		const int CODE_PAPERSPACE_DRAWING_ID = 304;
		/// <summary>
		/// A layout entry holds the layout's handle as text and is paired with the paper-space
		/// drawing entry read just before it.
		/// </summary>
		const int CODE_PAPERSPACE_LAYOUT_ID = 5;

		/// <summary>
		/// These are the older-format codes; their integer values are translated to Guids through
		/// IdentityMap when read.
		/// </summary>
		const int CODE_OLD_PROJECT_ID = 90;
		const int CODE_OLD_JOB_ID = 91;
		const int CODE_OLD_MODEL_ID = 92;
		const int CODE_OLD_MODELSPACE_DRAWING_ID = 93;
		const int CODE_OLD_PAPERSPACE_DRAWING_ID = 94;

		/// <summary>
		/// Finish clears this field, so the next access creates a fresh dictionary.
		/// </summary>
		public static DocumentDataDictionary Dictionary
		{
			get
			{
				if (s_dictionary == null)
					s_dictionary = new DocumentDataDictionary();

				return s_dictionary;
			}
		}

		public static DocumentData Current
		{
			get
			{
				return Dictionary.Current;
			}
		}

		public static DocumentData GetDocumentData(Document document)
		{
			return Dictionary.GetData(document);
		}

		public static DocumentData GetDocumentData(string fileName)
		{
			return Dictionary.GetData(fileName);
		}

		/// <summary>
		/// Does nothing if the dictionary was never created.
		/// </summary>
		public static void Finish()
		{
			if (s_dictionary != null)
			{
				s_dictionary.Finish();
				s_dictionary = null;
			}
		}

		#endregion

		public Document Document { get; private set; }

		void IDocumentData.SetDocument(Document document)
		{
			Document = document;
		}

		#region data members

		/// <summary>
		/// This stays null if the first read threw, so the next access to IdentityData tries again.
		/// </summary>
		IdentityData m_identityData = null;

		public DocumentData()
		{
		}

		#endregion

		#region IdentityData members

		/// <summary>
		/// The record is read once, then the job id is corrected from the model or drawing.
		/// Exceptions are logged to the console, and the getter then returns null rather than
		/// throwing, so reading this property can also write to the drawing.
		/// </summary>
		public IdentityData IdentityData
		{
			get
			{
				if (m_identityData == null)
				{
					try
					{
						m_identityData = ReadIdentityData(Document);
						TryUpdateJobId();
					}
					catch (Exception exc)
					{
						CtlConsole.Instance.AddMessage(exc);
					}
				}

				return m_identityData;
			}
		}

		/// <summary>
		/// Each id property returns Guid.Empty when the identity data could not be read.
		/// </summary>
		public Guid ProjectId
		{
			get
			{
				IdentityData identityData = IdentityData;

				if (identityData == null)
					return Guid.Empty;

				return identityData.ProjectId;
			}
		}

		public Guid JobId
		{
			get
			{
				IdentityData identityData = IdentityData;

				if (identityData == null)
					return Guid.Empty;

				return identityData.JobId;
			}
		}

		public Guid ModelId
		{
			get
			{
				IdentityData identityData = IdentityData;

				if (identityData == null)
					return Guid.Empty;

				return identityData.ModelId;
			}
		}

		/// <summary>
		/// A model-space drawing id wins. Otherwise the id paired with the current paper-space
		/// layout is returned. Example: with DrawingId Empty and pairs (A, L1) and (B, L2), a
		/// current layout of L2 gives B. There is no pair, no current layout or no match, it gives
		/// Empty.
		/// </summary>
		public Guid DrawingId
		{
			get
			{
				IdentityData identityData = IdentityData;

				if (identityData == null)
					return Guid.Empty;

				if (identityData.DrawingId.IsNotEmpty())
					return identityData.DrawingId;

				PaperSpaceDrawings paperSpaceDrawings = identityData.PaperSpaceDrawings;

				if (paperSpaceDrawings.Count == 0)
				  return Guid.Empty;

				ObjectId layoutId = AutoCADUtilities.TryGetCurrentPaperSpaceLayoutId();

				if (layoutId == ObjectId.Null)
					return Guid.Empty;

				PaperSpaceDrawing paperSpaceDrawing = paperSpaceDrawings.GetPaperSpaceDrawing(layoutId);

				if (paperSpaceDrawing == null)
					return Guid.Empty;

				return paperSpaceDrawing.DrawingId;
			}
		}

		/// <summary>
		/// Returns null when the identity data is unavailable.
		/// </summary>
		public PaperSpaceDrawing[] GetPaperSpaceDrawings()
		{
			IdentityData identityData = IdentityData;

			if (identityData == null)
				return null;

			return identityData.PaperSpaceDrawings.ToArray();
		}

		#endregion

		#region Read IdentityData

		public static IdentityData ReadIdentityData(Document document)
		{
			return ReadIdentityData(document.Database);
		}

		/// <summary>
		/// When no cooperative dictionary is returned, empty identity data is used. Otherwise the
		/// Identity Xrecord is read, or created, inside the transaction, and the parser may rewrite
		/// it there.
		/// </summary>
		public static IdentityData ReadIdentityData(Database database)
		{
			using (DocumentLocker documentLocker = new DocumentLocker(database))
			{
				IdentityData identityData = null;

				using (AutoTransaction autoTransaction = new AutoTransaction(database))
				{
					Transaction transaction = autoTransaction.Transaction;

					DBDictionary dictionary = CooperativeDictionary.GetCooperativeDictionary(database, transaction, false, false);

					if (dictionary == null)
						identityData = new IdentityData();
					else
					{
						Xrecord xRecord = AutoCADUtilities.ReadOrCreateXrecord(transaction, dictionary, IDENTITY);
						identityData = ReadIdentityData(database, xRecord);
					}
				}

				return identityData;
			}
		}

		/// <summary>
		/// Codes 304 and 94 set a pending paper-space drawing id, which the next code-5 handle uses
		/// up, so a handle without a drawing id before it is ignored. Example: 304 A, 5 h1, 5 h2
		/// pairs A with h1 and skips h2.
		/// </summary>
		static IdentityData ReadIdentityData(Database database, Xrecord xRecord)
		{
			IdentityData identityData = new IdentityData();
			ResultBuffer resultBuffer = null;

			try
			{
				resultBuffer = xRecord.Data;
			}
			catch (InvalidOperationException)
			{
				// "resultlist" is null object and not Xrecord object. Access the Xrecord.Data failed.
			}

			// An empty or unreadable record yields default identity data and no rewrite.
			if (resultBuffer == null)
				return identityData;

			Guid paperSpaceDrawingId = Guid.Empty;
			PaperSpaceDrawings paperSpaceDrawings = identityData.PaperSpaceDrawings;
			bool needsRewrite = false;

			foreach (TypedValue typedValue in resultBuffer)
			{
				switch (typedValue.TypeCode)
				{
					case CODE_PROJECT_ID:
						// A malformed string makes new Guid throw. The exception leaves this
						// method, and the IdentityData getter logs it.
						identityData.ProjectId = new Guid(typedValue.Value.ToString());
						break;

					case CODE_JOB_ID:
						identityData.JobId = new Guid(typedValue.Value.ToString());
						break;

					case CODE_MODEL_ID:
						identityData.ModelId = new Guid(typedValue.Value.ToString());
						break;

					case CODE_MODELSPACE_DRAWING_ID:
						identityData.DrawingId = new Guid(typedValue.Value.ToString());
						break;

					case CODE_PAPERSPACE_DRAWING_ID:
						paperSpaceDrawingId = new Guid(typedValue.Value.ToString());
						break;

					case CODE_OLD_PROJECT_ID:
						// The old value is unboxed as int, and a failed map lookup yields
						// Guid.Empty.
						identityData.ProjectId = TryGetNewId(IdentityMapType.Project, (int)typedValue.Value);
						break;

					case CODE_OLD_JOB_ID:
						identityData.JobId = TryGetNewId(IdentityMapType.Job, (int)typedValue.Value);
						break;

					case CODE_OLD_MODEL_ID:
						identityData.ModelId = TryGetNewId(IdentityMapType.Model, (int)typedValue.Value);
						break;

					case CODE_OLD_MODELSPACE_DRAWING_ID:  // modelspace drawing
						identityData.DrawingId = TryGetNewId(IdentityMapType.Drawing, (int)typedValue.Value);
						break;

					case CODE_OLD_PAPERSPACE_DRAWING_ID:
						paperSpaceDrawingId = TryGetNewId(IdentityMapType.Drawing, (int)typedValue.Value);
						break;

					case CODE_PAPERSPACE_LAYOUT_ID:  // paperspace layout id
						if (paperSpaceDrawingId.IsNotEmpty())
						{
							ObjectId layoutId = AutoCADUtilities.GetObjectId(database, typedValue.Value.ToString());

							// A handle that no longer resolves drops the pair and forces a
							// rewrite, so the stale handle is not stored again.
							if (layoutId == ObjectId.Null)
								needsRewrite = true;
							else
								paperSpaceDrawings.Add(paperSpaceDrawingId, layoutId);

							paperSpaceDrawingId = Guid.Empty;
						}
						break;
				}
			}

			// The loop runs backwards so that RemoveAt does not shift entries still to be visited.
			// Pairs whose drawing id is Empty are removed.
			for (int index = paperSpaceDrawings.Count - 1; index >= 0; index--)
			{
				PaperSpaceDrawing paperSpaceDrawing = paperSpaceDrawings[index];

				if (paperSpaceDrawing.DrawingId.IsEmpty())
				{
					paperSpaceDrawings.RemoveAt(index);
					needsRewrite = true;
				}
			}

			// The rewrite stores the cleaned data in the new format, replacing any old integer
			// codes. The record is upgraded to write mode first, because it may have been opened
			// for read.
			if (needsRewrite)
			{
				resultBuffer = new ResultBuffer();
				AddIdentityDataToResultBuffer(resultBuffer, identityData);

				if (!xRecord.IsWriteEnabled)
					xRecord.UpgradeOpen();

				xRecord.Data = resultBuffer;
			}

			return identityData;
		}

		/// <summary>
		/// Failures are logged and give Guid.Empty, so one bad old id does not stop parsing the
		/// rest.
		/// </summary>
		static Guid TryGetNewId(IdentityMapType idType, int oldId)
		{
			try
			{
				return IdentityMap.GetNewId(idType, oldId);
			}
			catch (Exception exc)
			{
				CtlConsole.Instance.AddMessage(exc);
			}

			return Guid.Empty;
		}

		#endregion Read IdentityData

		#region Add IdentityData

		/// <summary>
		/// No drawing id is passed, so no paper-space pair is added and the model-space drawing id
		/// is cleared.
		/// </summary>
		public Error AddNewIdentityData(Guid projectId, Guid jobId, Guid modelId)
		{
			return AddNewIdentityData(projectId, jobId, modelId, Guid.Empty, false);
		}

		/// <summary>
		/// Overwrites the ids in the cached identity data, then writes the whole record. Returns
		/// null on success, otherwise an Error wrapping the exception, including one thrown when
		/// the identity data could not be read.
		/// </summary>
		public Error AddNewIdentityData(Guid projectId, Guid jobId, Guid? modelId, Guid drawingId, bool isPaperSpace)
		{
			Database database = Document.Database;

			try
			{
				IdentityData identityData = IdentityData;

				using (DocumentLocker documentLocker = new DocumentLocker())
				{
					using (Transaction transaction = database.TransactionManager.StartTransaction())
					{
						// Unlike the read path, both flags are true here.
						DBDictionary dictionary = CooperativeDictionary.GetCooperativeDictionary(Document, transaction, true, true);
						Xrecord xRecord = AutoCADUtilities.ReadOrCreateXrecord(transaction, dictionary, IDENTITY);
						ResultBuffer resultBuffer = new ResultBuffer();

						identityData.ProjectId = projectId;
						identityData.JobId = jobId;
						identityData.ModelId = modelId.ToValue();
						// Example: (P, J, M, D, false) stores M, clears the model-space drawing id
						// and pairs D with the current layout. (P, J, null, D, false) stores D as
						// the model-space drawing and adds no pair.
						identityData.DrawingId = modelId.HasValue ? Guid.Empty : drawingId;

						if (drawingId.IsNotEmpty())
						{
							if (modelId.HasValue || isPaperSpace)
							{
								// Pairs are appended without checking for an existing entry for
								// this layout.
								ObjectId layoutId = AutoCADUtilities.GetCurrentPaperSpaceLayoutId(database, transaction);

								identityData.PaperSpaceDrawings.Add(drawingId, layoutId);
							}
						}

						AddIdentityDataToResultBuffer(resultBuffer, identityData);

						if (!xRecord.IsWriteEnabled)
							xRecord.UpgradeOpen();

						xRecord.Data = resultBuffer;

						transaction.Commit();
					}
				}
			}
			catch (Exception exc)
			{
				return new Error(exc, StringsSca.IdentityDataAddFailed, AutoCADUtilities.DwgFileName);
			}

			return null;
		}

		/// <summary>
		/// Writes in the order the reader expects: the four ids, then a 304 and 5 entry for each
		/// paper-space drawing. The layout is stored as handle text so that GetObjectId can resolve
		/// it when read.
		/// </summary>
		static void AddIdentityDataToResultBuffer(ResultBuffer resultBuffer, IdentityData identityData)
		{
			resultBuffer.Add(new TypedValue(CODE_PROJECT_ID, identityData.ProjectId.ToString()));
			resultBuffer.Add(new TypedValue(CODE_JOB_ID, identityData.JobId.ToString()));
			resultBuffer.Add(new TypedValue(CODE_MODEL_ID, identityData.ModelId.ToString()));

			resultBuffer.Add(new TypedValue(CODE_MODELSPACE_DRAWING_ID, identityData.DrawingId.ToString()));

			foreach (PaperSpaceDrawing paperSpaceDrawing in identityData.PaperSpaceDrawings)
			{
				resultBuffer.Add(new TypedValue(CODE_PAPERSPACE_DRAWING_ID, paperSpaceDrawing.DrawingId.ToString()));
				resultBuffer.Add(new TypedValue(CODE_PAPERSPACE_LAYOUT_ID, paperSpaceDrawing.LayoutId.Handle.ToString()));
			}
		}

		#endregion Add IdentityData

		#region Delete IdentityData

		/// <summary>
		/// Acts on the active document's database, not necessarily this instance's Document.
		/// </summary>
		public bool DeleteIdentityData()
		{
			return DeleteIdentityData(Application.DocumentManager.MdiActiveDocument.Database);
		}

		/// <summary>
		/// Deletes the whole cooperative dictionary, and on failure shows an error dialog and
		/// returns false. On success the cache is replaced with empty data rather than null, so the
		/// getter does not read the deleted record again.
		/// </summary>
		public static bool DeleteIdentityData(Database database)
		{
			try
			{
				using (DocumentLocker documentLocker = new DocumentLocker(database))
				{
					CooperativeDictionary dictionary = new CooperativeDictionary();
					dictionary.Delete(database);
				}
			}
			catch (Exception exc)
			{
				FormMessage.ShowError(StringsSca.IdentityDataDeleteFailed, exc);
				return false;
			}

			// invalidate the cache for the calling document data only, not for other input databases
			if (Application.DocumentManager.MdiActiveDocument.Database == database)
				Current.m_identityData = new IdentityData();

			return true;
		}

		#endregion Delete IdentityData

		#region Edit IdentityData

		/// <summary>
		/// Shows the edit dialog filled with the current ids, and saves nothing unless it returns
		/// OK.
		/// </summary>
		public void EditIdentityData()
		{
			IdentityData identityData = IdentityData;
			IdentityDataEdit identityDataEdit = IdentityDataEdit.GetIdentityDataEdit(identityData.ProjectId, identityData.JobId, identityData.ModelId, DrawingId);

			FormIdentityDataEdit form = new FormIdentityDataEdit(identityDataEdit);

			if (AutoCADUtilities.ShowDialog(form) != System.Windows.Forms.DialogResult.OK)
				return;

			identityData.ProjectId = identityDataEdit.GetProjectId();
			identityData.JobId = identityDataEdit.GetJobId();
			identityData.ModelId = identityDataEdit.GetModelId();
			Guid drawingId = identityDataEdit.GetDrawingId();

			// With no current paper-space layout, the new drawing id goes to the model-space slot.
			ObjectId layoutId = AutoCADUtilities.TryGetCurrentPaperSpaceLayoutId();

			// modelspace
			if (layoutId == ObjectId.Null)
				identityData.DrawingId = drawingId;
			else
			{
				// Clearing the model-space id lets DrawingId fall through to the pair for the
				// current layout.
				identityData.DrawingId = Guid.Empty;

				PaperSpaceDrawings paperSpaceDrawings = identityData.PaperSpaceDrawings;

				PaperSpaceDrawing paperSpaceDrawing = paperSpaceDrawings.GetPaperSpaceDrawing(layoutId);

				if (paperSpaceDrawing != null)
					paperSpaceDrawings.Remove(paperSpaceDrawing);

				// Any old pair for this layout is removed first, so each layout keeps at most one
				// pair through this edit.
				paperSpaceDrawing = paperSpaceDrawings.Add(drawingId, layoutId);
			}

			TrySaveIdentityData(identityData);
		}

		/// <summary>
		/// This writes to Document, the drawing this data belongs to. Errors are shown to the user
		/// rather than returned.
		/// </summary>
		void TrySaveIdentityData(IdentityData identityData)
		{
			try
			{
				Document document = Document;
				Database database = document.Database;

				using (DocumentLocker documentLocker = new DocumentLocker(database))
				{
					using (Transaction transaction = database.TransactionManager.StartTransaction())
					{
						// Rewrites the entire record from identityData, creating the dictionary
						// and Xrecord when needed.
						DBDictionary dictionary = CooperativeDictionary.GetCooperativeDictionary(document, transaction, true, true);
						Xrecord xRecord = AutoCADUtilities.ReadOrCreateXrecord(transaction, dictionary, IDENTITY);

						ResultBuffer resultBuffer = new ResultBuffer();
						AddIdentityDataToResultBuffer(resultBuffer, identityData);

						if (!xRecord.IsWriteEnabled)
							xRecord.UpgradeOpen();

						xRecord.Data = resultBuffer;

						transaction.Commit();
					}
				}
			}
			catch (Exception exc)
			{
				FormMessage.ShowError(exc);
			}
		}

		#endregion Edit IdentityData

		#region private utility methods

		/// <summary>
		/// Returns early when neither a model id nor a drawing id is set. Otherwise it asks for the
		/// job id by model, or by drawing if there is no model. It stores and saves that job id
		/// only when it is not Empty and differs from the current one. This relies on
		/// m_identityData being non-null, which holds right after a successful read.
		/// </summary>
		void TryUpdateJobId()
		{
			if (m_identityData.ModelId.IsEmpty() && m_identityData.DrawingId.IsEmpty())
				return;

			try
			{
				Guid jobId;

				if (m_identityData.ModelId.IsNotEmpty())
					jobId = ModelBase.GetJobId(m_identityData.ModelId);
				else
					jobId = DrawingBase.GetJobId(m_identityData.DrawingId);

				if (jobId.IsNotEmpty() && m_identityData.JobId != jobId)
				{
					m_identityData.JobId = jobId;
					TrySaveIdentityData(m_identityData);
				}
			}
			catch (Exception exc)
			{
				CtlConsole.Instance.AddMessage(exc);
			}
		}

		#endregion private utility methods
	}
}
