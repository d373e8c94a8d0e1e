/*
 * Converts an ObjectId to and from a comma-separated string of hexadecimal handles that can locate
 * an entity through nested external references. Encoding climbs from the entity to each block
 * reference that inserts its xref database, prepending ids until the host database is reached. The
 * string therefore lists the host-level reference first and the entity last. Decoding walks the
 * handles in that order, switching to an xref's database whenever a handle resolves to a reference
 * to an external block. The String property and ToString run these conversions on the stored id,
 * each in its own transaction.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using BlockTable = Autodesk.AutoCAD.DatabaseServices.BlockTable;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Dravidor.AutoCAD
{
	public class XRefString
	{
		/// <summary>
		/// Null until set; an empty or unresolvable string decodes back to ObjectId.Null.
		/// </summary>
		private ObjectId m_xrefId;

		public XRefString()
		{
		}

		public XRefString(ObjectId id)
		{
			m_xrefId = id;
		}

		public XRefString(string xrefString)
		{
			String = xrefString;
		}

		public ObjectId XRefId
		{
			get => m_xrefId;
			set => m_xrefId = value;
		}

		public string String
		{
			get => ToString();
			// Setting decodes through DecodeString with the default database argument; reading
			// re-encodes from the host database on every call.
			set => m_xrefId = DecodeString(value);
		}

		public override string ToString() => EncodeString(m_xrefId);

		public static void FindEntityPath(ObjectId id, ObjectIdCollection idPath)
		{
			using (var trans = new AutoTransaction())
			{
				// Convenience overload that runs the search inside a new AutoTransaction, using
				// that transaction's database as the host.
				FindEntityPath(id, idPath, trans.Database, trans.Transaction);
			}
		}

		/// <summary>
		///     Gets the full path block references for an entity in a database
		/// </summary>
		/// <param name="objectId">The object to find</param>
		/// <param name="objectIdPath">The generated ObjectIdCollection of block references</param>
		/// <param name="database">The host database</param>
		/// <param name="tr">The current transaction</param>
		public static void FindEntityPath(ObjectId objectId, ObjectIdCollection objectIdPath, Database database, Transaction tr)
		{
			try
			{
				// Prepending before the lookup keeps the path ordered host-first as the recursion
				// climbs outward.
				objectIdPath.Insert(0, objectId);

				var dbObj = tr.GetObject(objectId, OpenMode.ForRead, true);
				Database objectDb = dbObj.Database;
				if (objectDb != database)
				{
					// For an object inside an xref, the host's xref graph gives that xref's block
					// definition, and its first reference becomes the next id up. The recursion
					// checks that reference's database again, so nested xrefs add one id per
					// level.
					using (var xGraph = database.GetHostDwgXrefGraph(true))
					{
						var xGraphNode = xGraph.GetXrefNode(objectDb);
						var btr = (BlockTableRecord)tr.GetObject(xGraphNode.BlockTableRecordId, OpenMode.ForRead, true);
						var blkRefIds = btr.GetBlockReferenceIds(true, false);
						if (blkRefIds.Count > 0)
						{
							// Should only be one
							FindEntityPath(blkRefIds[0], objectIdPath, database, tr);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are reported and swallowed, leaving whatever path was built so far.
				ex.ShowException();
			}
		}

		public static string EncodeString(ObjectId objId, Database database, Transaction tr)
		{
			using (ObjectIdCollection idPath = new ObjectIdCollection())
			{
				FindEntityPath(objId, idPath, database, tr);
				var sb = new StringBuilder();
				for (int i = 0, n = idPath.Count; i < n; i++)
				{
					ObjectId id = idPath[i];
					// Handles print as hex. For example, an entity 2F inside an xref inserted by
					// reference 1A3 encodes as "1A3,2F".
					sb.Append(id.Handle.ToString());
					if (i + 1 < n)
						sb.Append(",");
				}

				return sb.ToString();
			}
		}

		public static string EncodeString(ObjectId objectId)
		{
			if (objectId.IsNull) return string.Empty;

			Database hostDb = objectId.Database;
			// Climbs XrefBlockId until a database with no xref block is reached, so the path is
			// built relative to the outermost host.
			while (!hostDb.XrefBlockId.IsNull)
				hostDb = hostDb.XrefBlockId.Database;
			using (var autoTrans = new AutoTransaction(hostDb))
			{
				using (new ObjectIdCollection())
				{
					return EncodeString(objectId, autoTrans.Database, autoTrans.Transaction);
				}
			}
		}

		public static ObjectId DecodeString(string idStr, Database database, Transaction tr, XrefGraph xrefGraph)
		{
			if (string.IsNullOrEmpty(idStr))
				return ObjectId.Null;

			try
			{
				// Each handle is resolved in the database scoped by the previous ones. For
				// "1A3,2F", 1A3 is found in the host; if it references an xref block, 2F is looked
				// up in that xref's database.
				string[] handles = idStr.Split(",".ToCharArray());
				Database scopedDatabase = database;
				ObjectId id = ObjectId.Null;
				foreach (string handle in handles)
				{
					id = AsObjectId(handle, scopedDatabase);
					// A handle that does not resolve is skipped and leaves the scope unchanged; if
					// it is the last one, the result is Null.
					if (id == ObjectId.Null)
					{
						continue;
					}

					DBObject dbObj = tr.GetObject(id, OpenMode.ForRead, true);
					if (dbObj is BlockReference blkRef)
					{
						var blkTblRec = (BlockTableRecord)tr.GetObject(blkRef.BlockTableRecord, OpenMode.ForRead);
						if (blkTblRec.IsFromExternalReference)
						{
							// The xref is found by its block definition name in the host graph; an
							// unknown name keeps the current scope.
							XrefGraphNode node = xrefGraph.GetXrefNode(blkTblRec.Name);
							if (node != null)
								scopedDatabase = node.Database;
						}
					}
				}

				return id;
			}
			catch (Exception ex)
			{
				ex.ShowException();
			}

			return ObjectId.Null;
		}

		public static ObjectId DecodeString(string idStr, Database database = null)
		{
			if (string.IsNullOrEmpty(idStr))
				return ObjectId.Null;

			try
			{
				// Opens its own transaction and xref graph; autoTrans.Database then replaces the
				// argument, including when it was null.
				using (var autoTrans = new AutoTransaction(database))
				{
					// Start in current database
					database = autoTrans.Database;
					using (XrefGraph xrefGraph = database.GetHostDwgXrefGraph(true))
					{
						return DecodeString(idStr, database, autoTrans.Transaction, xrefGraph);
					}
				}
			}
			catch (Exception ex)
			{
				ex.ShowException();
			}

			return ObjectId.Null;
		}

		public static ObjectId DecodeString(string idStr, AutoTransaction autoTrans)
		{
			if (string.IsNullOrEmpty(idStr))
				return ObjectId.Null;

			try
			{
				// Start in current database
				Database database = autoTrans.Database;
				using (XrefGraph xrefGraph = database.GetHostDwgXrefGraph(true))
				{
					// Same lookup as the overload above, but inside the caller's transaction
					// instead of a new one.
					return DecodeString(idStr, database, autoTrans.Transaction, xrefGraph);
				}
			}
			catch (Exception ex)
			{
				ex.ShowException();
			}

			return ObjectId.Null;
		}

		/// <summary>
		///     Converts the handle in string form to an ObjectId
		/// </summary>
		/// <param name="str"></param>
		/// <param name="db"></param>
		/// <returns></returns>
		public static ObjectId AsObjectId(string str, Database db)
		{
			try
			{
				// Handles are hexadecimal, so "1A3" becomes 419. Blank text or 0 yields Null. Text
				// that is not hex throws, is reported with the database file name, and also yields
				// Null.
				var hValue = str.IsNullOrWhiteSpace() ? 0 : Convert.ToInt64(str, 16);
				if (hValue == 0) return ObjectId.Null;
				var handle = new Handle(hValue);

				// The false argument asks GetObjectId not to create an id for a handle the
				// database does not know.
				return db.GetObjectId(false, handle, 0);
			}
			catch (Exception ex)
			{
				string msg = $"Invalid handle {str} in \"{db.Filename}\"";
				ex.ShowException(msg);
			}

			return ObjectId.Null;
		}

		public static ObjectId AsObjectId(string str) => AsObjectId(str, Application.DocumentManager.MdiActiveDocument.Database);

		public static ObjectId AsObjectId(TypedValue value, Database db) => AsObjectId(value.Value.ToString(), db);

		public static ObjectId AsObjectId(TypedValue value) => AsObjectId(value, Application.DocumentManager.MdiActiveDocument.Database);

		public static void AsObjectIds(List<string> handles, ObjectIdCollection ids, Database db)
		{
			// Blank or unresolvable handles are dropped, so ids can gain fewer entries than
			// handles has.
			foreach (string handle in handles)
			{
				ObjectId id = AsObjectId(handle, db);
				if (!id.IsNull)
					ids.Add(id);
			}
		}

		public static void AsObjectIds(List<string> handles, ObjectIdCollection ids) => AsObjectIds(handles, ids, Application.DocumentManager.MdiActiveDocument.Database);
	}
}
