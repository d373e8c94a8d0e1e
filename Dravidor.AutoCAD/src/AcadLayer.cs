/*
 * Static helpers that look up, list and create layers and linetypes in an AutoCAD drawing
 * database. Most methods open their own AutoTransaction to read the layer or linetype table.
 * GetLineType is the exception: it reads inside a transaction supplied by its caller. The copy
 * path runs from AutoCopyLayer through GetLayerId to test whether the target layer exists. It then
 * reads the source layer's properties and passes them to the property-taking AutoCreateLayer,
 * which resolves the linetype by name through GetLineType. Most methods report failures through
 * MessageTools.ShowException and return ObjectId.Null, null or a partial list. GetLayerId,
 * GetLayerName and GetLineTypeName do not catch.
 */
namespace Dravidor.AutoCAD
{
    using Autodesk.AutoCAD.ApplicationServices.Core;
    using Autodesk.AutoCAD.Colors;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provides some static tools to manage layers in a AutoCAD database objects.
    /// </summary>
    public class AcadLayer
    {
        /// <summary>
        /// Creates the layer if it does not exist yet and returns its ObjectId.
        /// </summary>
        public static ObjectId AutoCreateLayer(string layerName,
            Database database = null)
        {
            // Stays ObjectId.Null if anything in the try throws, so callers get Null instead of an
            // exception.
            ObjectId layerId = ObjectId.Null;

            LayerTableRecord ltr = null;

            try
            {
                // The database actually used is read back from autoTrans.Database on the next
                // line, so a caller passing null relies on AutoTransaction to choose it.
                using (var autoTrans = new AutoTransaction(database))
                {
                    Database db = autoTrans.Database;
                    Transaction trans = autoTrans.Transaction;

                    // Opened ForRead first so that looking up an existing layer needs no write
                    // access; the table is upgraded only when a record must be added.
                    var layerTable = (LayerTable)trans.GetObject(db.LayerTableId, OpenMode.ForRead);
                    if (!layerTable.Has(layerName))
                    {
                        // The new layer gets only a name, and color, linetype and other properties
                        // keep the LayerTableRecord defaults. The name is not trimmed, unlike in
                        // the other overload.
                        ltr = new LayerTableRecord();
                        ltr.Name = layerName;

                        // Add needs the table opened for write, and AddNewlyCreatedDBObject
                        // follows Add so the transaction takes the new record into its commit or
                        // abort.
                        layerTable.UpgradeOpen();
                        layerId = layerTable.Add(ltr);
                        trans.AddNewlyCreatedDBObject(ltr, true);
                    }
                    else
                    {
                        // An existing layer is returned as it is, and nothing about it is changed.
                        layerId = layerTable[layerName];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageTools.ShowException(ex);
            }
            finally
            {
                ltr.DisposeOf();
            }

            return layerId;
        }

        /// <summary>
        /// Create a new layer in the DXF database
        /// </summary>
        /// <param name="database"></param>
        /// <param name="layerName"></param>
        /// <param name="linetypeName"></param>
        /// <param name="lineWeight"></param>
        /// <param name="color"></param>
        /// <param name="isPlottable"></param>
        /// <returns></returns>
        public static ObjectId AutoCreateLayer(Database database, string layerName,
            string linetypeName, LineWeight lineWeight, Color color, bool isPlottable
            )
        {
            ObjectId layerId = ObjectId.Null;

            // Trim runs before the try, so layerName must not be null. A padded name such as "
            // Walls " is both tested and stored as "Walls".
            layerName = layerName.Trim();

            try
            {
                using (var autoTrans = new AutoTransaction(database))
                {
                    Transaction trans = autoTrans.Transaction;

                    var layerTable = (LayerTable)trans.GetObject(database.LayerTableId, OpenMode.ForRead);

                    if (!layerTable.Has(layerName))
                    {
                        var ltr = new LayerTableRecord();
                        try
                        {
                            // A null or empty linetypeName leaves the record's default linetype in
                            // place. A name that is given must already exist in this database.
                            if (!string.IsNullOrEmpty(linetypeName))
                            {
                                ObjectId linetypeId = GetLineType(autoTrans, linetypeName);
                                if (linetypeId.IsNull)
                                {
                                    // Thrown before Add, so no layer is created; the outer catch
                                    // reports it and the method returns ObjectId.Null.
                                    throw new Exception("Line type \"" + linetypeName + "\" not found for layer \"" + layerName + "\".");
                                }

                                ltr.LinetypeObjectId = linetypeId;

                            }
                            // Every property is set on the record before Add, so the layer enters
                            // the table already configured.
                            ltr.LineWeight = lineWeight;
                            ltr.Color = color;
                            ltr.Name = layerName;
                            ltr.IsPlottable = isPlottable;

                            layerTable.UpgradeOpen();
                            layerId = layerTable.Add(ltr);
                            trans.AddNewlyCreatedDBObject(ltr, true);
                        }
                        finally
                        {
                            ltr.DisposeOf();
                        }
                    }
                    else
                    {
                        // An existing layer keeps its own properties, and the linetype, weight,
                        // color and plot arguments are ignored in this case.
                        layerId = layerTable[layerName];
                        return layerId;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageTools.ShowException(ex);
            }
            return layerId;
        }

        /// <summary>
        /// Looks the linetype up inside the caller's transaction, so it sees records that
        /// transaction has added but not yet committed. Returns ObjectId.Null when the name is
        /// absent or the lookup throws.
        /// </summary>
        public static ObjectId GetLineType(AutoTransaction autoTrans, string linetypeName)
        {
            try
            {
                Transaction trans = autoTrans.Transaction;
                Database db = autoTrans.Database;
                var linetypeTable = (LinetypeTable)trans.GetObject(db.LinetypeTableId, OpenMode.ForRead);

                if (linetypeTable.Has(linetypeName))
                    return linetypeTable[linetypeName];
            }
            catch (Exception ex)
            {
                MessageTools.ShowException(ex);
            }
            return ObjectId.Null;
        }

        /// <summary>
        /// Checks the layer name of the specified ObjectId.
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns>Return the name of the layer or null if not found</returns>
        public static string GetLayerName(ObjectId objectId)
        {
            // An invalid id returns null without opening a transaction.
            if (objectId.IsValid)
            {
                using (var autoTrans = new AutoTransaction(objectId.Database))
                {
                    Transaction trans = autoTrans.Transaction;

                    var dbObject = trans.GetObject(objectId, OpenMode.ForRead);

                    // A layer record yields its own name, and an entity yields the name of the
                    // layer it sits on. Any other object type gives null.
                    if (dbObject is LayerTableRecord ltr)
                        return ltr.Name;

                    if (dbObject is Entity entity)
                        return entity.Layer;
                }
            }
            return null;
        }

        public static List<string> GetLayerNames(
            Database database = null, bool includeXRefLayers = false)
        {
            var names = new List<string>();
            try
            {
                using (var autoTrans = new AutoTransaction(database))
                {
                    Database db = autoTrans.Database;
                    Transaction trans = autoTrans.Transaction;

                    var layerTable = (LayerTable)trans.GetObject(db.LayerTableId, OpenMode.ForRead);

                    foreach (ObjectId ltrId in layerTable)
                    {
                        var ltr = (LayerTableRecord)trans.GetObject(ltrId, OpenMode.ForRead);
                        string name = ltr.Name;
                        // Layers from attached xrefs are named "xref|layer", so any name
                        // containing a pipe is treated as xref-dependent. For "0", "Walls" and
                        // "Site|Road", only "0" and "Walls" are kept.
                        if (!includeXRefLayers)
                        {
                            if (name.Contains("|")) continue;
                        }
                        names.Add(name);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageTools.ShowException(ex);
            }

            // Sorted after the catch, so a partial list gathered before an exception is still
            // returned sorted.
            names.Sort();
            return names;
        }

        /// <summary>
        /// Gets the type of the line of the specified ObjectId. 
        /// </summary>
        /// <param name="lineTypeId"></param>
        /// <returns>Returns the line type name.</returns>
        public static string GetLineTypeName(ObjectId lineTypeId)
        {
            using (var autoTrans = new AutoTransaction(lineTypeId.Database))
            {
                Transaction trans = autoTrans.Transaction;

                // Returns null when the id refers to something other than a linetype record.
                if (trans.GetObject(lineTypeId, OpenMode.ForRead) is LinetypeTableRecord ltt)
                    return ltt.Name;
            }

            return null;
        }


        /// <summary>
        /// Gets the ObjectId of existing layer. 
        /// </summary>
        /// <param name="layerName"></param>
        /// <returns>Return the ObjectId of the layer or ObjectId.Null if not found</returns>
        public static ObjectId GetLayerId(string layerName)
        {
            return GetLayerId(layerName, null);
        }

        /// <summary>
        /// Gets the ObjectId of existing layer. 
        /// </summary>
        /// <param name="layerName"></param>
        /// <param name="database"></param>
        /// <returns>Return the ObjectId of the layer or ObjectId.Null if not found</returns>
        public static ObjectId GetLayerId(string layerName, Database database)
        {
            // A null database falls back to the active document's database. This method does not
            // catch, so lookup errors reach the caller.
            if (database == null) database = Application.DocumentManager.MdiActiveDocument.Database;

            using (var autoTrans = new AutoTransaction(database))
            {
                Transaction trans = autoTrans.Transaction;
                var layerTable = (LayerTable)trans.GetObject(database.LayerTableId, OpenMode.ForRead);

                if (layerTable.Has(layerName))
                    return layerTable[layerName];

                return ObjectId.Null;
            }
        }

        public static bool HasLayer(string layerName)
        {
            // Always checks the active document, because it calls the overload with a null
            // database. A missing layer gives ObjectId.Null, whose IsValid is false.
            return GetLayerId(layerName).IsValid;
        }

        public static ObjectId AutoCopyLayer(Entity entity, string layerName)
        {
            // Targets the active document and copies the source layer's linetype, because both
            // linetypeName and database are null.
            return AutoCopyLayer(entity, layerName, null, null);
        }

        public static ObjectId AutoCopyLayer(Entity entity, string layerName, string linetypeName, Database database)
        {
            // The entity is used only for its LayerId; linetypeName and database keep their
            // meanings from the ObjectId overload.
            return AutoCopyLayer(entity.LayerId, layerName, linetypeName, database);
        }

        public static ObjectId AutoCopyLayer(
            ObjectId sourceLayerId, string layerName, string linetypeName, Database database)
        {
            ObjectId layerId = ObjectId.Null;

            // A null or empty target name returns ObjectId.Null and creates nothing.
            if (!String.IsNullOrEmpty(layerName))
            {
                // Find if layer already exists
                if (database == null) database = Application.DocumentManager.MdiActiveDocument.Database;
                layerId = AcadLayer.GetLayerId(layerName, database);

                // An existing target layer is returned unchanged, even when its properties differ
                // from the source.
                if (layerId.IsNull)
                {
                    try
                    {
                        // Load from DXF database
                        LineWeight lineWeight = LineWeight.ByLineWeightDefault;
                        // These defaults are used when the source cannot be read or is not a layer
                        // record.
                        Color color = new Color();
                        bool isPlottable = true;

                        // The source is read in its own database, which can differ from the
                        // target, so only values and not ObjectIds are carried over and the
                        // linetype travels by name. If the target has no linetype of that name,
                        // AutoCreateLayer reports it and returns ObjectId.Null.
                        using (var autoTrans = new AutoTransaction(sourceLayerId.Database))
                        {
                            try
                            {
                                Transaction trans = autoTrans.Transaction;

                                // A null source id falls back to layer 0 of the transaction's
                                // database.
                                if (sourceLayerId.IsNull) sourceLayerId = autoTrans.Database.LayerZero;

                                if (trans.GetObject(sourceLayerId, OpenMode.ForRead) is LayerTableRecord layerTableRecord)
                                {
                                    // Only a null linetypeName copies the source linetype. An
                                    // empty string is kept as it is, and AutoCreateLayer then
                                    // leaves the default linetype.
                                    if (linetypeName == null)
                                    {
                                        // Copy linetype from source layer
                                        if (trans.GetObject(layerTableRecord.LinetypeObjectId, OpenMode.ForRead) is LinetypeTableRecord ltt)
                                            linetypeName = ltt.Name;
                                    }

                                    lineWeight = layerTableRecord.LineWeight;
                                    color = layerTableRecord.Color;
                                    isPlottable = layerTableRecord.IsPlottable;
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageTools.ShowException(ex);
                            }
                        }

                        // Create a new layer with specific properties
                        layerId = AutoCreateLayer(database, layerName, linetypeName, lineWeight, color,
                            isPlottable);
                    }
                    catch (Exception ex)
                    {
                        MessageTools.ShowException(ex);
                    }
                }
            }

            return layerId;
        }

    }
}
