/*
 * Manager commands that act on the active AutoCAD drawing: sending plug-in commands, reading
 * model-space attribute definitions, creating layers, and copying what the steel detailer stores
 * in the drawing into the database. The update reads the steel detailer dictionary in one
 * transaction and parses each material Xrecord into a SteelDetailerMaterialList. It then
 * reconciles those lists with the drawing's saved material schedules, updates the bolts and adds
 * the NC and DXF file names to the current revision. Helpers return an Error, or null on success,
 * instead of throwing, and the caller gathers the errors and shows them once.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using RalnoVel.TelriRex.Business;
using Dravidor.AutoCAD;
using Dravidor.Business;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace RalnoVel.TelriRex.AutoCAD
{
    public partial class Manager
    {
        /// <summary>
        /// Attribute tags are compared as AutoCAD compares them, without case.
        /// </summary>
        private static readonly StringComparer s_comparer = StringComparer.CurrentCultureIgnoreCase;

        /// <summary>
        /// Runs a command of the plug-in in the active document once the current one has ended:
        /// whatever command is running is cancelled first, and the space ends the command name.
        /// </summary>
        public static void ExecuteCommand(string command)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            if (document == null)
                return;
            // The flags are activate, wrapUpInactiveDoc and echoCommand: the document is
            // activated, no inactive document is wrapped up, and the command is echoed on the
            // command line.
            document.SendStringToExecute(CLEARALL + command + SPACE, true, false, true);
        }

        /// <summary>
        /// The attribute definitions of the active drawing's model space (a border drawing),
        /// each tag once with its prompt, sorted by tag.
        /// </summary>
        public static AttributeList GetAttributes()
        {
            // The case-insensitive sorted dictionary both orders the tags and makes the first
            // definition of a tag win: a later TITLE after an earlier Title is skipped by
            // ContainsKey.
            var tagPrompts = new SortedDictionary<string, string>(s_comparer);
            Database database = HostApplicationServices.WorkingDatabase;
            using (var autoTransaction = new AutoTransaction(database))
            {
                Transaction transaction = autoTransaction.Transaction;
                BlockTableRecord modelSpace = autoTransaction.GetModelSpace(OpenMode.ForRead);
                // Only entities directly in model space are looked at; attribute definitions
                // inside block definitions are not found.
                foreach (ObjectId objectId in modelSpace)
                {
                    var attributeDefinition = transaction.GetObject(objectId, OpenMode.ForRead) as AttributeDefinition;
                    if (attributeDefinition != null && !tagPrompts.ContainsKey(attributeDefinition.Tag))
                        tagPrompts.Add(attributeDefinition.Tag, attributeDefinition.Prompt);
                }
            }
            return AttributeList.GetList(tagPrompts);
        }

        /// <summary>
        /// The layer of the name in the database, made (with the default properties) when the
        /// drawing does not have it; ObjectId.Null for an empty name.
        /// </summary>
        private static ObjectId AutoCreateLayer(Database database, string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
                return ObjectId.Null;
            using (var autoTransaction = new AutoTransaction(database))
            {
                Transaction transaction = autoTransaction.Transaction;
                var layerTable = (LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForRead);
                if (layerTable.Has(layerName))
                    return layerTable[layerName];
                // The table was opened for read so that Has could be tested; it must be upgraded
                // to write before Add, which fails on a table open only for read.
                layerTable.UpgradeOpen();
                var layer = new LayerTableRecord();
                layer.Name = layerName;
                ObjectId layerId = layerTable.Add(layer);
                // Registering the new record with the transaction ties its lifetime to the
                // transaction, as with every object added through AutoTransaction here.
                transaction.AddNewlyCreatedDBObject(layer, true);
                return layerId;
            }
        }

        #region Steel Detailer

        /// <summary>
        /// Turns DoMaterialDelete into an Error: null on PromptStatus.OK, and an Error with
        /// MaterialDeleteFailed on any other status or on an exception.
        /// </summary>
        private static Error DeleteSteelDetailerMaterials()
        {
            try
            {
                if (DoMaterialDelete() != PromptStatus.OK)
                    return new Error(StringsCta.MaterialDeleteFailed);
            }
            catch (Exception e)
            {
                return new Error(e, StringsCta.MaterialDeleteFailed);
            }
            return null;
        }

        /// <summary>
        /// Same pattern as the delete wrapper, for DoMaterialScan and MaterialScanFailed.
        /// </summary>
        private static Error ScanForSteelDetailerMaterials()
        {
            try
            {
                if (DoMaterialScan() != PromptStatus.OK)
                    return new Error(StringsCta.MaterialScanFailed);
            }
            catch (Exception e)
            {
                return new Error(e, StringsCta.MaterialScanFailed);
            }
            return null;
        }

        private static Error SteelDetailerReprocessAll()
        {
            try
            {
                // ReprocessAllLayouts returns an int, so it is compared with PromptStatus.OK cast
                // to int.
                if (ReprocessAllLayouts() != (int)PromptStatus.OK)
                    return new Error(StringsCta.ReprocessAllFailed);
            }
            catch (Exception e)
            {
                return new Error(e, StringsCta.ReprocessAllFailed);
            }
            return null;
        }

        /// <summary>
        /// CTRK_UpdateMaterialsAndBolts, and every drawing save when the user setting asks for it:
        /// the material lists, bolts and related files of the active drawing go to the database.
        /// </summary>
        public static void UpdateMaterialSchedulesBoltsAndRelatedFiles()
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            if (document == null)
                return;
            // When the Manager's Drawing property is null the update is skipped without a message.
            Drawing drawing = Drawing;
            if (drawing == null)
                return;
            UpdateMaterialSchedulesBoltsAndRelatedFiles(document, drawing);
        }

        /// <summary>
        /// What the steel detailer keeps in the drawing, in the named objects dictionary
        /// TSD_SteelDetailer, goes to the database for the drawing: each layout's material list
        /// (Materials), replaced when its version has changed and deleted when the layout's list
        /// is gone; the bolt blocks (BoltReader); and the NC and DXF files made for the drawing
        /// (Related_Files), added to the current revision's related files. Failures are shown,
        /// as BoltReader shows its own.
        /// </summary>
        private static void UpdateMaterialSchedulesBoltsAndRelatedFiles(Document document, Drawing drawing)
        {
            // Each step's failure is joined into error with Error.Append rather than returned at
            // once, so a failed read still lets the bolts be updated and every error is reported
            // together at the end.
            Error error = null;
            Dictionary<string, SteelDetailerMaterialList> materialLists = null;
            List<KeyValuePair<string, string>> relatedFiles = null;
            try
            {
                ReadSteelDetailerDictionary(document.Database, out materialLists, out relatedFiles);
            }
            catch (Exception e)
            {
                error = new Error(drawing.NumberAndPath, e, StringsCta.MaterialListReadFailed);
            }
            // materialLists stays null when the drawing has no TSD_SteelDetailer dictionary, and
            // then the saved schedules are left alone; an empty dictionary, when there is no
            // Materials entry, deletes all of them instead.
            if (materialLists != null)
                Error.Append(ref error, UpdateMaterialSchedules(drawing, materialLists));

            BoltReader.UpdateBolts(DocumentData.GetDocumentData(document));

            // With no related file names nothing is added and the drawing is not saved.
            if (relatedFiles != null && relatedFiles.Count > 0)
                Error.Append(ref error, AddRelatedFiles(ref drawing, relatedFiles));

            if (error != null)
            {
                CtlConsole.Instance.AddMessage(ConsoleMessageType.Warning, error.ToString());
                ShowError(error);
            }
        }

        /// <summary>
        /// A layout's material list as the steel detailer keeps it: an Xrecord in the Materials
        /// dictionary under the layout's path, holding its version (Int32) and then its items,
        /// each started by its line number (Int16) and followed by pairs of a MaterialScheduleItem
        /// property name (Text) and the property's value.
        /// </summary>
        private sealed class SteelDetailerMaterialList
        {
            /// <summary>
            /// Compared with MaterialScheduleInfo.Version to decide whether a saved schedule is
            /// kept.
            /// </summary>
            public int Version;
            /// <summary>
            /// Each entry pairs a line number with that item's property name and value pairs, in
            /// the order they were read.
            /// </summary>
            public readonly List<KeyValuePair<int, List<KeyValuePair<string, object>>>> Items = new List<KeyValuePair<int, List<KeyValuePair<string, object>>>>();
        }

        /// <summary>
        /// Reads everything in one transaction opened only for read. Both outputs stay null when
        /// the steel detailer dictionary is missing; otherwise both are non-null, possibly empty.
        /// </summary>
        private static void ReadSteelDetailerDictionary(Database database, out Dictionary<string, SteelDetailerMaterialList> materialLists,
            out List<KeyValuePair<string, string>> relatedFiles)
        {
            materialLists = null;
            relatedFiles = null;
            using (var autoTransaction = new AutoTransaction(database))
            {
                Transaction transaction = autoTransaction.Transaction;
                var namedObjects = (DBDictionary)transaction.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForRead);
                if (!namedObjects.Contains(TSD_DICTIONARY))
                    return;
                var steelDetailer = (DBDictionary)transaction.GetObject(namedObjects.GetAt(TSD_DICTIONARY), OpenMode.ForRead);

                // Keys are layout paths, later matched without case against
                // MaterialScheduleInfo.LayoutPath; a later entry with the same key overwrites an
                // earlier one.
                materialLists = new Dictionary<string, SteelDetailerMaterialList>(StringComparer.CurrentCultureIgnoreCase);
                if (steelDetailer.Contains(MATERIALS))
                {
                    var materials = (DBDictionary)transaction.GetObject(steelDetailer.GetAt(MATERIALS), OpenMode.ForRead);
                    foreach (DBDictionaryEntry entry in materials)
                    {
                        var xrecord = transaction.GetObject(entry.Value, OpenMode.ForRead) as Xrecord;
                        if (xrecord != null)
                            materialLists[entry.Key] = ReadMaterialList(xrecord.Data);
                    }
                }

                relatedFiles = new List<KeyValuePair<string, string>>();
                if (steelDetailer.Contains(RELATED_FILES))
                {
                    var related = (DBDictionary)transaction.GetObject(steelDetailer.GetAt(RELATED_FILES), OpenMode.ForRead);
                    // NC files are read before DXF files, and each pair keeps its code as the key
                    // so that the file gets that code on the revision.
                    foreach (string code in new[] { NC, DXF })
                    {
                        if (!related.Contains(code))
                            continue;
                        var files = (DBDictionary)transaction.GetObject(related.GetAt(code), OpenMode.ForRead);
                        foreach (DBDictionaryEntry entry in files)
                        {
                            var xrecord = transaction.GetObject(entry.Value, OpenMode.ForRead) as Xrecord;
                            if (xrecord == null || xrecord.Data == null)
                                continue;
                            // Only values of the RELATED_FILE_NAME type code that hold a non-empty
                            // string count, and one Xrecord may give several file names.
                            foreach (TypedValue typedValue in xrecord.Data)
                                if (typedValue.TypeCode == RELATED_FILE_NAME && typedValue.Value is string fileName && fileName.Length > 0)
                                    relatedFiles.Add(new KeyValuePair<string, string>(code, fileName));
                        }
                    }
                }
            }
        }

        private static SteelDetailerMaterialList ReadMaterialList(ResultBuffer data)
        {
            var materialList = new SteelDetailerMaterialList();
            if (data == null)
                return materialList;
            List<KeyValuePair<string, object>> item = null;
            string propertyName = null;
            foreach (TypedValue typedValue in data)
            {
                switch (typedValue.TypeCode)
                {
                    case (short)DxfCode.Int32:
                        // An Int32 before the first item is the version. After that it is a value
                        // only when a name is waiting for it, and otherwise it is dropped.
                        if (item == null)
                            materialList.Version = Convert.ToInt32(typedValue.Value);
                        else if (propertyName != null)
                        {
                            item.Add(new KeyValuePair<string, object>(propertyName, typedValue.Value));
                            propertyName = null;
                        }
                        break;
                    case (short)DxfCode.Int16:
                        // An Int16 with no waiting name starts a new item, its value being the
                        // line number; with a waiting name it is that property's value.
                        if (propertyName == null)
                        {
                            item = new List<KeyValuePair<string, object>>();
                            materialList.Items.Add(new KeyValuePair<int, List<KeyValuePair<string, object>>>(Convert.ToInt32(typedValue.Value), item));
                        }
                        else
                        {
                            item.Add(new KeyValuePair<string, object>(propertyName, typedValue.Value));
                            propertyName = null;
                        }
                        break;
                    case (short)DxfCode.Text:
                        // Text before the first item is ignored. After that, texts alternate
                        // between name and value, so a text value needs its name first.
                        if (item == null)
                            break;
                        if (propertyName == null)
                            propertyName = (string)typedValue.Value;
                        else
                        {
                            item.Add(new KeyValuePair<string, object>(propertyName, typedValue.Value));
                            propertyName = null;
                        }
                        break;
                    default:
                        // Any other type is a value only when a name is waiting; otherwise it is
                        // dropped.
                        if (item != null && propertyName != null)
                        {
                            item.Add(new KeyValuePair<string, object>(propertyName, typedValue.Value));
                            propertyName = null;
                        }
                        break;
                }
            }
            return materialList;
        }

        /// <summary>
        /// Reconciles the drawing's saved schedules with the lists read from the drawing, consuming
        /// materialLists as it goes. Example: saved A v2 and B v1, drawing A v2, B v3 and C v1: A
        /// is kept and removed from the dictionary, B is deleted, and then B v3 and C v1 are
        /// created. A saved schedule whose layout is no longer in the drawing is deleted.
        /// </summary>
        private static Error UpdateMaterialSchedules(Drawing drawing, Dictionary<string, SteelDetailerMaterialList> materialLists)
        {
            MaterialScheduleList materialScheduleList;
            Error error = GetMaterialScheduleList(drawing.Id, out materialScheduleList);
            if (error != null)
                return error;
            try
            {
                foreach (MaterialScheduleInfo info in materialScheduleList)
                {
                    SteelDetailerMaterialList materialList;
                    if (materialLists.TryGetValue(info.LayoutPath, out materialList) && materialList.Version == info.Version)
                    {
                        materialLists.Remove(info.LayoutPath);
                        continue;
                    }
                    // A changed version also falls through to the delete; its list stays in the
                    // dictionary and is created anew in the second loop.
                    MaterialSchedule.DeleteMaterialSchedule(info.Id);
                }
                foreach (KeyValuePair<string, SteelDetailerMaterialList> entry in materialLists)
                {
                    MaterialSchedule materialSchedule = MaterialSchedule.NewMaterialSchedule(drawing.Id, entry.Key);
                    materialSchedule.Version = entry.Value.Version;
                    foreach (var line in entry.Value.Items)
                    {
                        MaterialScheduleItem item = materialSchedule.Items.AddNew();
                        foreach (KeyValuePair<string, object> value in line.Value)
                        {
                            // Property names from the drawing are matched to MaterialScheduleItem
                            // by reflection, and unknown or read-only names are skipped. Values
                            // are converted to the property's type with the invariant culture, so
                            // "2400" becomes 2400 for an int property.
                            var property = typeof(MaterialScheduleItem).GetProperty(value.Key);
                            if (property != null && property.CanWrite)
                                property.SetValue(item, Convert.ChangeType(value.Value, property.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                    materialSchedule.Save();
                }
            }
            catch (Exception e)
            {
                // An exception anywhere in either loop ends the update with a single SaveFailed
                // error for the material list.
                return new Error(drawing.NumberAndPath, e, StringsBiz.SaveFailed, StringsCtb.MaterialList);
            }
            return null;
        }

        /// <summary>
        /// Adds to the current revision each file whose name it does not already list, compared
        /// without case, and saves the drawing only when something was added. drawing is passed by
        /// ref because SaveDrawing takes it by ref and may hand back another object.
        /// </summary>
        private static Error AddRelatedFiles(ref Drawing drawing, List<KeyValuePair<string, string>> relatedFiles)
        {
            try
            {
                DrawingRevisionRelatedFiles files = drawing.CurrentRevision.RelatedFiles;
                bool added = false;
                foreach (KeyValuePair<string, string> relatedFile in relatedFiles)
                {
                    if (files.ContainsIgnoreCase(relatedFile.Value))
                        continue;
                    DrawingRevisionRelatedFile file = files.AddNew();
                    file.Code = relatedFile.Key;
                    file.FileName = relatedFile.Value;
                    added = true;
                }
                if (!added)
                    return null;
            }
            catch (Exception e)
            {
                return new Error(drawing.NumberAndPath, e, StringsCta.RelatedFilesReadFailed);
            }
            return SaveDrawing(ref drawing);
        }

        #endregion
    }
}
