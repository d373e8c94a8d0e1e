// Stand-in for AutoCAD: Autodesk.AutoCAD.DatabaseServices.Database, an in-memory drawing database.
// A drawing file of the stand-in is an XML document of the objects' fields (format "AcadStandInDrawing"),
// stored under the .dwg name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DwgVersion
    {
        Current = 0,
        AC1024 = 29,
        AC1027 = 31,
        AC1032 = 33,
        Newest = 33,
        MC0To0 = 34,
    }

    public enum FileOpenMode
    {
        OpenForReadAndWriteNoShare = 1,
        OpenForReadAndReadShare = 2,
        OpenForReadAndWriteShare = 3,
        OpenForReadAndAllShare = 4,
        OpenTryForReadShare = 5,
    }

    public enum DuplicateRecordCloning
    {
        NotApplicable = 0,
        Ignore = 1,
        Replace = 2,
        XrefMangleName = 3,
        MangleName = 4,
    }

    public struct SecurityParameters { }

    /// <summary>The drawing's header variables (stored with the drawing).</summary>
    [Serializable]
    internal sealed class DatabaseHeader
    {
        public ObjectId BlockTable, LayerTable, LinetypeTable, TextStyleTable, RegAppTable, DimStyleTable, ViewTable, UcsTable, ViewportTable;
        public ObjectId NamedObjects, LayoutDictionary, PlotSettingsDictionary, GroupDictionary;
        public ObjectId Clayer, Celtype, Textstyle, Dimstyle;
        public Color Cecolor = Color.FromColorIndex(ColorMethod.ByLayer, 256);
        public LineWeight Celweight = LineWeight.ByLayer;
        public double Dimscale = 1, Ltscale = 1, Celtscale = 1, Pdsize, Textsize = 2.5;
        public int Pdmode;
        public bool TileMode = true;
        public bool PaperSpaceViewportActive;
        public string CurrentLayout = "Model";
        public UnitsValue Insunits = UnitsValue.Millimeters;
        public Point3d Extmin = new Point3d(1e20, 1e20, 1e20), Extmax = new Point3d(-1e20, -1e20, -1e20);
        public Point3d Pextmin = new Point3d(1e20, 1e20, 1e20), Pextmax = new Point3d(-1e20, -1e20, -1e20);
        public Point2d Limmin, Limmax = new Point2d(420, 297);
        public Point3d Ucsorg;
        public Vector3d Ucsxdir = Vector3d.XAxis, Ucsydir = Vector3d.YAxis;
        public bool Measurement = true;
        public int Lunits = 2, Luprec = 4, Aunits, Auprec;
    }

    public sealed class Database : DisposableWrapper
    {
        private readonly Dictionary<long, DBObject> _objects = new Dictionary<long, DBObject>();
        private long _nextHandle = 1;
        internal DatabaseHeader _header = new DatabaseHeader();
        private readonly TransactionManager _transactionManager;
        private string _fileName = "";
        private string _originalFileName = "";

        public Database() : this(true, false) { }

        /// <summary>
        /// The noDocument flag is ignored here; in AutoCAD it decides whether the new database is
        /// tied to the current document.
        /// </summary>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            _transactionManager = new ApplicationServices.TransactionManager(this);
            if (buildDefaultDrawing)
                BuildDefaultDrawing();
            DatabaseConstructed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised by every new database (before a file is read into it).</summary>
        public static event EventHandler DatabaseConstructed;

        // ---- object table ----

        internal bool TryGet(long handle, out DBObject obj) => _objects.TryGetValue(handle, out obj);

        internal DBObject Get(long handle)
        {
            if (!_objects.TryGetValue(handle, out var obj))
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "Unknown handle " + handle.ToString("X"));
            return obj;
        }

        internal T Get<T>(ObjectId id) where T : DBObject => (T)Get(id._handle);

        internal IEnumerable<DBObject> AllObjects => _objects.Values;

        /// <summary>Makes an object resident in this database, owned by the given owner.</summary>
        internal void AddObject(DBObject obj, ObjectId ownerId) => AddObject(obj, ownerId, true);

        internal void AddObject(DBObject obj, ObjectId ownerId, bool applyDefaults)
        {
            if (obj._db != null)
                throw new Runtime.Exception(ErrorStatus.AlreadyInDb);
            obj._db = this;
            obj._handle = _nextHandle++;
            obj._ownerId = ownerId;
            obj._newUnclosed = true;
            _objects[obj._handle] = obj;
            var tr = _transactionManager.TopTransaction;
            if (tr != null)
                tr.RecordCreated(obj);
            else
                obj._openMode = OpenMode.ForWrite;
            if (applyDefaults && obj is Entity entity)
                entity.OnAppended();
            ObjectAppended?.Invoke(this, new ObjectEventArgs(obj));
        }

        /// <summary>Drops an object added by an aborted transaction.</summary>
        internal void RemoveObject(DBObject obj)
        {
            if (obj._db != this)
                return;
            _objects.Remove(obj._handle);
            ObjectUnappended?.Invoke(this, new ObjectEventArgs(obj));
            obj._db = null;
            obj._handle = 0;
            obj._openMode = null;
        }

        public ObjectId AddDBObject(DBObject obj)
        {
            AddObject(obj, ObjectId.Null);
            return obj.ObjectId;
        }

        /// <summary>
        /// The createIfNotFound flag and the identifier are ignored, so an unknown handle always
        /// throws, whereas AutoCAD makes a new id for it when createIfNotFound is true.
        /// </summary>
        public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int identifier)
        {
            if (_objects.ContainsKey(objHandle.Value))
                return new ObjectId(this, objHandle.Value);
            throw new Runtime.Exception(ErrorStatus.InvalidInput, "Unknown handle " + objHandle);
        }

        public bool TryGetObjectId(Handle objHandle, out ObjectId id)
        {
            id = _objects.ContainsKey(objHandle.Value) ? new ObjectId(this, objHandle.Value) : ObjectId.Null;
            return !id.IsNull;
        }

        // ---- default drawing ----

        private T AddRoot<T>(T obj) where T : DBObject
        {
            AddObject(obj, ObjectId.Null);
            obj._openMode = null;
            return obj;
        }

        private ObjectId AddRecord(SymbolTable table, SymbolTableRecord record)
        {
            AddObject(record, table.ObjectId);
            record._openMode = null;
            table._records.Set(record._name, record.ObjectId);
            return record.ObjectId;
        }

        private void BuildDefaultDrawing()
        {
            var h = _header;
            var blocks = AddRoot(new BlockTable());
            var layers = AddRoot(new LayerTable());
            var styles = AddRoot(new TextStyleTable());
            var linetypes = AddRoot(new LinetypeTable());
            var views = AddRoot(new ViewTable());
            var ucss = AddRoot(new UcsTable());
            var viewports = AddRoot(new ViewportTable());
            var regapps = AddRoot(new RegAppTable());
            var dimstyles = AddRoot(new DimStyleTable());
            var nod = AddRoot(new DBDictionary());
            h.BlockTable = blocks.ObjectId; h.LayerTable = layers.ObjectId; h.TextStyleTable = styles.ObjectId;
            h.LinetypeTable = linetypes.ObjectId; h.ViewTable = views.ObjectId; h.UcsTable = ucss.ObjectId;
            h.ViewportTable = viewports.ObjectId; h.RegAppTable = regapps.ObjectId; h.DimStyleTable = dimstyles.ObjectId;
            h.NamedObjects = nod.ObjectId;

            AddRecord(linetypes, new LinetypeTableRecord { _name = "ByBlock" });
            h.Celtype = AddRecord(linetypes, new LinetypeTableRecord { _name = "ByLayer" });
            var continuous = AddRecord(linetypes, new LinetypeTableRecord { _name = "Continuous", _asciiDescription = "Solid line" });
            h.Clayer = AddRecord(layers, new LayerTableRecord { _name = "0", _linetypeId = continuous });
            h.Textstyle = AddRecord(styles, new TextStyleTableRecord { _name = "Standard", _fileName = "arial.ttf" });
            AddRecord(regapps, new RegAppTableRecord { _name = "ACAD" });
            h.Dimstyle = AddRecord(dimstyles, new DimStyleTableRecord { _name = "Standard" });
            AddRecord(viewports, new ViewportTableRecord { _name = "*Active" });

            var layoutDict = AddChildDictionary(nod, "ACAD_LAYOUT");
            h.LayoutDictionary = layoutDict.ObjectId;
            h.PlotSettingsDictionary = AddChildDictionary(nod, "ACAD_PLOTSETTINGS").ObjectId;
            h.GroupDictionary = AddChildDictionary(nod, "ACAD_GROUP").ObjectId;

            var modelSpace = new BlockTableRecord { _name = BlockTableRecord.ModelSpace };
            AddRecord(blocks, modelSpace);
            var paperSpace = new BlockTableRecord { _name = BlockTableRecord.PaperSpace };
            AddRecord(blocks, paperSpace);
            AddLayoutRecord(layoutDict, "Model", modelSpace, 0, true);
            AddLayoutRecord(layoutDict, "Layout1", paperSpace, 1, false);
        }

        private DBDictionary AddChildDictionary(DBDictionary parent, string name)
        {
            var child = new DBDictionary();
            AddObject(child, parent.ObjectId);
            child._openMode = null;
            parent._entries.Set(name, child.ObjectId);
            return child;
        }

        internal Layout AddLayoutRecord(DBDictionary layoutDict, string name, BlockTableRecord btr, int tabOrder, bool model)
        {
            var layout = new Layout { _layoutName = name, _blockTableRecordId = btr.ObjectId, _tabOrder = tabOrder, _modelType = model };
            layout.InitDefaultPlotSettings(model);
            AddObject(layout, layoutDict.ObjectId);
            layout._openMode = null;
            layoutDict._entries.Set(name, layout.ObjectId);
            btr._layoutId = layout.ObjectId;
            return layout;
        }

        // ---- tables and header ----

        public ObjectId BlockTableId => _header.BlockTable;
        public ObjectId LayerTableId => _header.LayerTable;
        public ObjectId LinetypeTableId => _header.LinetypeTable;
        public ObjectId TextStyleTableId => _header.TextStyleTable;
        public ObjectId RegAppTableId => _header.RegAppTable;
        public ObjectId DimStyleTableId => _header.DimStyleTable;
        public ObjectId ViewTableId => _header.ViewTable;
        public ObjectId UcsTableId => _header.UcsTable;
        public ObjectId ViewportTableId => _header.ViewportTable;
        public ObjectId NamedObjectsDictionaryId => _header.NamedObjects;
        public ObjectId LayoutDictionaryId => _header.LayoutDictionary;
        public ObjectId PlotSettingsDictionaryId => _header.PlotSettingsDictionary;
        public ObjectId GroupDictionaryId => _header.GroupDictionary;

        public ObjectId LayerZero => _header.LayerTable.IsNull ? ObjectId.Null : Get<LayerTable>(_header.LayerTable)["0"];
        public ObjectId ContinuousLinetype => Get<LinetypeTable>(_header.LinetypeTable)["Continuous"];
        public ObjectId ByLayerLinetype => Get<LinetypeTable>(_header.LinetypeTable)["ByLayer"];
        public ObjectId ByBlockLinetype => Get<LinetypeTable>(_header.LinetypeTable)["ByBlock"];

        internal BlockTableRecord ModelSpace => Get<BlockTableRecord>(Get<BlockTable>(_header.BlockTable)[BlockTableRecord.ModelSpace]);

        /// <summary>Model space when the Model tab or a model-space viewport is current, else the current layout's block.</summary>
        public ObjectId CurrentSpaceId
        {
            get
            {
                var blocks = Get<BlockTable>(_header.BlockTable);
                if (_header.TileMode || _header.PaperSpaceViewportActive)
                    return blocks[BlockTableRecord.ModelSpace];
                var layout = CurrentLayoutObject();
                return layout != null ? layout._blockTableRecordId : blocks[BlockTableRecord.PaperSpace];
            }
        }

        /// <summary>
        /// Always null, even when a layout is current, where AutoCAD gives the paper-space
        /// viewport's id.
        /// </summary>
        public ObjectId PaperSpaceVportId => ObjectId.Null;

        internal Layout CurrentLayoutObject()
        {
            var dict = Get<DBDictionary>(_header.LayoutDictionary);
            return dict._entries.TryGet(_header.CurrentLayout, out var id) && !id.IsErased ? Get<Layout>(id) : null;
        }

        public ObjectId Clayer { get => _header.Clayer; set => _header.Clayer = value; }
        public ObjectId Celtype { get => _header.Celtype; set => _header.Celtype = value; }
        public Color Cecolor { get => _header.Cecolor; set => _header.Cecolor = value; }
        public LineWeight Celweight { get => _header.Celweight; set => _header.Celweight = value; }
        public ObjectId Textstyle { get => _header.Textstyle; set => _header.Textstyle = value; }
        public ObjectId Dimstyle { get => _header.Dimstyle; set => _header.Dimstyle = value; }
        public double Dimscale { get => _header.Dimscale; set => _header.Dimscale = value; }
        public double Ltscale { get => _header.Ltscale; set => _header.Ltscale = value; }
        public double Celtscale { get => _header.Celtscale; set => _header.Celtscale = value; }
        public double Textsize { get => _header.Textsize; set => _header.Textsize = value; }
        public int Pdmode { get => _header.Pdmode; set => _header.Pdmode = value; }
        public double Pdsize { get => _header.Pdsize; set => _header.Pdsize = value; }
        public bool TileMode
        {
            get => _header.TileMode;
            set
            {
                _header.TileMode = value;
                if (value)
                    _header.CurrentLayout = "Model";
                else if (string.Equals(_header.CurrentLayout, "Model", StringComparison.OrdinalIgnoreCase))
                    _header.CurrentLayout = LayoutManager.FirstPaperLayoutName(this) ?? "Layout1";
            }
        }
        public UnitsValue Insunits { get => _header.Insunits; set => _header.Insunits = value; }
        public bool Measurement => _header.Measurement;
        public Point3d Extmin => _header.Extmin;
        public Point3d Extmax => _header.Extmax;
        public Point3d Pextmin => _header.Pextmin;
        public Point3d Pextmax => _header.Pextmax;
        public Point2d Limmin { get => _header.Limmin; set => _header.Limmin = value; }
        public Point2d Limmax { get => _header.Limmax; set => _header.Limmax = value; }
        public Point3d Ucsorg => _header.Ucsorg;
        public Vector3d Ucsxdir => _header.Ucsxdir;
        public Vector3d Ucsydir => _header.Ucsydir;
        public int Lunits { get => _header.Lunits; set => _header.Lunits = value; }
        public int Luprec { get => _header.Luprec; set => _header.Luprec = value; }
        public SecurityParameters SecurityParameters => new SecurityParameters();
        public bool UndoRecording { get; set; } = true;
        public bool IsBeingDestroyed { get; private set; }

        /// <summary>Recomputes the model (and paper) space extents from the entities.</summary>
        public void UpdateExt(bool bBestFit)
        {
            _header.Extmin = new Point3d(1e20, 1e20, 1e20);
            _header.Extmax = new Point3d(-1e20, -1e20, -1e20);
            var ms = ModelSpace;
            var ext = new Extents3d();
            bool any = false;
            foreach (var id in ms._entities)
            {
                if (!TryGet(id._handle, out var o) || o._erased || !(o is Entity e))
                    continue;
                if (e.TryGetExtents(out var x)) { ext.AddExtents(x); any = true; }
            }
            if (any)
            {
                _header.Extmin = ext.MinPoint;
                _header.Extmax = ext.MaxPoint;
            }
            var layout = CurrentLayoutObject();
            if (layout != null && !layout._modelType)
            {
                var ps = Get<BlockTableRecord>(layout._blockTableRecordId);
                var pext = new Extents3d();
                bool anyPs = false;
                foreach (var id in ps._entities)
                    if (TryGet(id._handle, out var o) && !o._erased && o is Entity e && e.TryGetExtents(out var x)) { pext.AddExtents(x); anyPs = true; }
                if (anyPs)
                {
                    _header.Pextmin = pext.MinPoint;
                    _header.Pextmax = pext.MaxPoint;
                }
            }
        }

        public TransactionManager TransactionManager => _transactionManager;

        internal bool IsRegAppRegistered(string app) =>
            !_header.RegAppTable.IsNull && Get<RegAppTable>(_header.RegAppTable).Has(app);

        // ---- files ----

        public string Filename => _fileName;
        public string OriginalFileName => _originalFileName;
        public bool Retain { get; set; }

        internal const string FileFormat = "AcadStandInDrawing";

        /// <summary>
        /// The open mode is dropped and read-share is used in its place, so every mode opens the
        /// file the same way.
        /// </summary>
        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password) =>
            ReadDwgFile(fileName, FileShare.Read, allowCPConversion, password);

        /// <summary>
        /// Reads only this stub's XML drawing format, never a DWG file as AutoCAD does; the share
        /// mode, the code-page conversion flag and the password have no effect.
        /// </summary>
        public void ReadDwgFile(string fileName, FileShare shareMode, bool allowCPConversion, string password)
        {
            if (!File.Exists(fileName))
                throw new Runtime.Exception(ErrorStatus.FileNotFound, fileName);
            XDocument doc;
            try
            {
                doc = XDocument.Load(fileName);
            }
            catch (System.Xml.XmlException ex)
            {
                throw new Runtime.Exception(ErrorStatus.InvalidDwgVersion, fileName + " is not a drawing of the AutoCAD stand-in (" + ex.Message + ").");
            }
            var root = doc.Root;
            if (root == null || root.Name != FileFormat)
                throw new Runtime.Exception(ErrorStatus.InvalidDwgVersion, fileName + " is not a drawing of the AutoCAD stand-in.");
            _objects.Clear();
            var header = new DatabaseHeader();
            StandInFields.Read(root.Element("Header"), header, this);
            var loaded = new List<DBObject>();
            foreach (var e in root.Elements("Object"))
            {
                var type = typeof(Database).Assembly.GetType((string)e.Attribute("type"), true);
                var obj = (DBObject)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
                StandInFields.Read(e, obj, this);
                ((IStandInInit)obj).InitTransient();
                obj._db = this;
                obj._handle = long.Parse((string)e.Attribute("h"), System.Globalization.NumberStyles.HexNumber);
                _objects[obj._handle] = obj;
                loaded.Add(obj);
            }
            _nextHandle = long.Parse((string)root.Attribute("nextHandle"), System.Globalization.NumberStyles.HexNumber);
            _header = header;
            _fileName = Path.GetFullPath(fileName);
            _originalFileName = _fileName;
        }

        /// <summary>
        /// Empty here, whereas AutoCAD loads every object of the file into memory and, when asked,
        /// releases the file.
        /// </summary>
        public void CloseInput(bool closeFile) { }

        public void SaveAs(string fileName, DwgVersion version) => SaveAs(fileName, false, version, SecurityParameters);

        /// <summary>
        /// The version and the security parameters are ignored and the file is always written in
        /// this stub's XML format, not as a DWG of the version asked for.
        /// </summary>
        public void SaveAs(string fileName, bool bBakAndRename, DwgVersion version, SecurityParameters security)
        {
            var fullPath = Path.GetFullPath(fileName);
            BeginSave?.Invoke(this, new DatabaseIOEventArgs(fullPath));
            try
            {
                var root = new XElement(FileFormat, new XAttribute("version", 1), new XAttribute("nextHandle", _nextHandle.ToString("X")));
                root.Add(StandInFields.Write("Header", _header));
                foreach (var obj in _objects.Values.OrderBy(o => o._handle))
                {
                    var e = StandInFields.Write("Object", obj);
                    e.Add(new XAttribute("h", obj._handle.ToString("X")), new XAttribute("type", obj.GetType().FullName));
                    root.Add(e);
                }
                var dir = Path.GetDirectoryName(fullPath);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    throw new Runtime.Exception(ErrorStatus.FileAccessErr, "No folder " + dir);
                if (bBakAndRename && File.Exists(fullPath))
                {
                    var bak = Path.ChangeExtension(fullPath, ".bak");
                    File.Copy(fullPath, bak, true);
                }
                new XDocument(root).Save(fullPath);
                _fileName = fullPath;
                // The document of this database now stands for the saved file.
                ApplicationServices.Core.Application.DocumentManager.GetDocument(this)?.SetName(fullPath);
            }
            catch (System.Exception)
            {
                AbortSave?.Invoke(this, EventArgs.Empty);
                throw;
            }
            SaveComplete?.Invoke(this, new DatabaseIOEventArgs(fullPath));
        }

        // ---- cloning between databases ----

        /// <summary>Copies the source drawing's model space into a new (or replaced) block definition of this drawing.</summary>
        public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
        {
            // The preserveSourceDatabase flag is ignored: the source's entities are always copied
            // and the source left as it was, whereas AutoCAD may move objects out of the source
            // when the flag is false.
            BeginInsert?.Invoke(this, new BeginInsertEventArgs(dataBase, blockName));
            try
            {
                var blocks = Get<BlockTable>(_header.BlockTable);
                BlockTableRecord target;
                if (blocks.Has(blockName))
                {
                    target = Get<BlockTableRecord>(blocks[blockName]);
                    foreach (var id in target._entities.ToList())
                        if (TryGet(id._handle, out var old))
                            old._erased = true;
                    target._entities.Clear();
                }
                else
                {
                    target = new BlockTableRecord { _name = blockName };
                    AddObject(target, blocks.ObjectId);
                    blocks._records.Set(blockName, target.ObjectId);
                }
                var source = dataBase.ModelSpace;
                var mapping = new IdMapping();
                BeginDeepClone?.Invoke(this, new IdMappingEventArgs(mapping));
                target._origin = source._origin;
                foreach (var id in source._entities)
                {
                    var e = dataBase.Get(id._handle);
                    if (e._erased)
                        continue;
                    var copy = CloneInto(e, target.ObjectId, mapping);
                    target._entities.Add(copy.ObjectId);
                }
                FinishClone(mapping);
                DeepCloneEnded?.Invoke(this, EventArgs.Empty);
                InsertEnded?.Invoke(this, EventArgs.Empty);
                return target.ObjectId;
            }
            catch
            {
                InsertAborted?.Invoke(this, EventArgs.Empty);
                throw;
            }
        }

        /// <summary>Copies objects of this database into the owner (of this or another database).</summary>
        public void WblockCloneObjects(ObjectIdCollection identifiers, ObjectId id, IdMapping mapping, DuplicateRecordCloning cloning, bool deferTranslation)
        {
            var dest = id._db;
            var owner = dest.Get(id._handle);
            foreach (ObjectId source in identifiers)
            {
                var obj = Get(source._handle);
                if (obj is SymbolTableRecord record && owner is SymbolTable table && table.Has(record._name))
                {
                    var existing = table[record._name];
                    // Only Ignore is treated apart: any other setting, MangleName and
                    // XrefMangleName included, clones the record and points the table's name at
                    // the copy, so no name is ever mangled as AutoCAD does.
                    if (cloning == DuplicateRecordCloning.Ignore)
                    {
                        mapping.Add(new IdPair(source, existing, true));
                        continue;
                    }
                }
                var copy = dest.CloneInto(obj, id, mapping);
                dest.AttachToOwner(owner, copy);
            }
            if (!deferTranslation)
                dest.FinishClone(mapping);
        }

        /// <summary>
        /// Nothing checks that the owner is in this database, so this clones across databases just
        /// as WblockCloneObjects does, whereas AutoCAD's deep clone works within one database.
        /// </summary>
        public void DeepCloneObjects(ObjectIdCollection identifiers, ObjectId id, IdMapping mapping, bool deferTranslation) =>
            WblockCloneObjects(identifiers, id, mapping, DuplicateRecordCloning.Ignore, deferTranslation);

        private void AttachToOwner(DBObject owner, DBObject copy)
        {
            switch (owner)
            {
                case BlockTableRecord btr when copy is Entity: btr._entities.Add(copy.ObjectId); break;
                case SymbolTable table when copy is SymbolTableRecord r: table._records.Set(r._name, copy.ObjectId); break;
                case DBDictionary dict: dict._entries.Set("*A" + copy._handle, copy.ObjectId); break;
            }
        }

        /// <summary>Copies one object (and what it owns) into this database; references are translated in FinishClone.</summary>
        internal DBObject CloneInto(DBObject source, ObjectId ownerId, IdMapping mapping)
        {
            var copy = StandInFields.CloneObject(source);
            AddObject(copy, ownerId, false);
            mapping.Add(new IdPair(source.ObjectId, copy.ObjectId, true));
            // Owned objects (attributes, vertices, extension dictionaries, records) come along.
            foreach (var owned in source.OwnedIds().ToList())
            {
                if (owned.IsNull || owned._db != source._db || !source._db.TryGet(owned._handle, out var ownedObj))
                    continue;
                if (mapping.Lookup(owned, out _))
                    continue;
                CloneInto(ownedObj, copy.ObjectId, mapping);
            }
            return copy;
        }

        /// <summary>Points the copies' references at the copies, or at same-named records of this database.</summary>
        internal void FinishClone(IdMapping mapping)
        {
            foreach (var pair in mapping.Pairs.ToList())
            {
                if (!pair.IsCloned || pair.Value._db != this)
                    continue;
                var copy = Get(pair.Value._handle);
                StandInFields.MapIds(copy, id => TranslateId(id, mapping));
            }
        }

        private ObjectId TranslateId(ObjectId id, IdMapping mapping)
        {
            if (id.IsNull || id._db == this)
                return id;
            if (mapping.Lookup(id, out var mapped))
                return mapped;
            // A reference to a symbol table record of the source: the same name here, or a copy of it.
            var source = id._db.Get(id._handle);
            if (source is SymbolTableRecord record)
            {
                var sourceTable = id._db.Get(record._ownerId._handle);
                var table = TableOfType(sourceTable.GetType());
                if (table != null)
                {
                    if (table.Has(record._name))
                    {
                        var existing = table[record._name];
                        mapping.Add(new IdPair(id, existing, false));
                        return existing;
                    }
                    var copy = CloneInto(record, table.ObjectId, mapping);
                    table._records.Set(((SymbolTableRecord)copy)._name, copy.ObjectId);
                    StandInFields.MapIds(copy, x => TranslateId(x, mapping));
                    if (copy is BlockTableRecord btr)
                    {
                        var sourceBtr = (BlockTableRecord)record;
                        btr._entities.Clear();
                        foreach (var eid in sourceBtr._entities)
                        {
                            var e = id._db.Get(eid._handle);
                            if (e._erased) continue;
                            var ec = CloneInto(e, btr.ObjectId, mapping);
                            btr._entities.Add(ec.ObjectId);
                            StandInFields.MapIds(ec, x => TranslateId(x, mapping));
                        }
                    }
                    return copy.ObjectId;
                }
            }
            return ObjectId.Null;
        }

        private SymbolTable TableOfType(Type tableType)
        {
            foreach (var id in new[] { _header.BlockTable, _header.LayerTable, _header.LinetypeTable, _header.TextStyleTable, _header.RegAppTable, _header.DimStyleTable })
                if (!id.IsNull && Get(id._handle).GetType() == tableType)
                    return (SymbolTable)Get(id._handle);
            return null;
        }

        /// <summary>A new database holding a copy of the given block's entities in its model space.</summary>
        public Database Wblock(ObjectId blockId)
        {
            var result = new Database(true, true);
            var btr = Get<BlockTableRecord>(blockId);
            var ids = new ObjectIdCollection(btr._entities.Where(id => !id.IsErased).ToArray());
            var mapping = new IdMapping();
            WblockCloneObjects(ids, result.ModelSpace.ObjectId, mapping, DuplicateRecordCloning.Ignore, false);
            return result;
        }

        public Database Wblock() => Wblock(ModelSpace.ObjectId);

        /// <summary>Removes from the collection the ids that other objects still reference (what is left can be erased).</summary>
        public void Purge(ObjectIdCollection ids)
        {
            var referenced = new HashSet<ObjectId>();
            foreach (var obj in _objects.Values)
                if (!obj._erased)
                    StandInFields.CollectIds(obj, referenced);
            StandInFields.CollectIds(_header, referenced);
            foreach (var id in ids.ToArray())
                if (referenced.Contains(id) || IsFixedRecord(id))
                    ids.Remove(id);
        }

        private bool IsFixedRecord(ObjectId id)
        {
            if (!TryGet(id._handle, out var o) || !(o is SymbolTableRecord r))
                return false;
            return r._name == "0" || r._name == "Standard" || r._name == "Continuous" || r._name == "ByLayer" || r._name == "ByBlock"
                || r._name.StartsWith("*", StringComparison.Ordinal) || r._name == "ACAD";
        }

        /// <summary>The viewports of the current layout; the overall paper viewport (number 1) only when asked.</summary>
        public ObjectIdCollection GetViewports(bool bGetPaperspaceVports)
        {
            var result = new ObjectIdCollection();
            var layout = CurrentLayoutObject();
            if (layout == null || layout._modelType)
                return result;
            foreach (ObjectId id in layout.GetViewports())
                if (bGetPaperspaceVports || Get<Viewport>(id)._number != 1)
                    result.Add(id);
            return result;
        }

        public XrefGraph GetHostDwgXrefGraph(bool includeGhosts) => new XrefGraph(this);
        /// <summary>The host's block of an xref database; the stand-in attaches no xrefs, so every database is a host (null).</summary>
        public ObjectId XrefBlockId => ObjectId.Null;

        protected override void Dispose(bool disposing)
        {
            IsBeingDestroyed = true;
        }

        // ---- events ----

        public event ObjectEventHandler ObjectAppended;
        public event ObjectEventHandler ObjectUnappended;
        /// <summary>
        /// Never raised by this stub, whereas AutoCAD raises it when undo or redo brings an object
        /// back into the database.
        /// </summary>
        public event ObjectEventHandler ObjectReappended;
        public event ObjectEventHandler ObjectModified;
        public event ObjectEventHandler ObjectOpenedForModify;
        public event ObjectErasedEventHandler ObjectErased;
        public event IdMappingEventHandler BeginDeepClone;
        /// <summary>
        /// Never raised by this stub, although AutoCAD raises it before the references of the
        /// copies are translated.
        /// </summary>
        public event IdMappingEventHandler BeginDeepCloneTranslation;
        /// <summary>
        /// Never raised, not even when Insert fails (only InsertAborted is), whereas AutoCAD raises
        /// it when a deep clone is cut short.
        /// </summary>
        public event EventHandler DeepCloneAborted;
        public event EventHandler DeepCloneEnded;
        public event BeginInsertEventHandler BeginInsert;
        public event EventHandler InsertAborted;
        public event EventHandler InsertEnded;
        /// <summary>
        /// Never raised by this stub, whereas AutoCAD raises it during an insert once the id
        /// mapping is available.
        /// </summary>
        public event IdMappingEventHandler InsertMappingAvailable;
        public event DatabaseIOEventHandler BeginSave;
        public event DatabaseIOEventHandler SaveComplete;
        public event EventHandler AbortSave;

        internal void RaiseObjectModified(DBObject obj)
        {
            ObjectModified?.Invoke(this, new ObjectEventArgs(obj));
            obj.RaiseModified();
        }

        internal void RaiseObjectOpenedForModify(DBObject obj) => ObjectOpenedForModify?.Invoke(this, new ObjectEventArgs(obj));

        internal void RaiseObjectErased(DBObject obj, bool erased)
        {
            ObjectErased?.Invoke(this, new ObjectErasedEventArgs(obj, erased));
            obj.RaiseErased(erased);
        }

        public override string ToString() => "Database(" + (_fileName ?? "") + ")";
    }

    public enum UnitsValue
    {
        Undefined = 0,
        Inches = 1,
        Feet = 2,
        Millimeters = 4,
        Centimeters = 5,
        Meters = 6,
    }

    public sealed class IdPair
    {
        public IdPair(ObjectId key, ObjectId value, bool isCloned) { Key = key; Value = value; IsCloned = isCloned; }
        public IdPair(ObjectId key, ObjectId value, bool isCloned, bool isPrimary, bool isOwnerTranslated) : this(key, value, isCloned) { IsPrimary = isPrimary; IsOwnerXlated = isOwnerTranslated; }
        public ObjectId Key { get; }
        public ObjectId Value { get; }
        public bool IsCloned { get; }
        public bool IsPrimary { get; }
        public bool IsOwnerXlated { get; }
    }

    /// <summary>Source id to copy id, filled while cloning.</summary>
    public sealed class IdMapping : System.Collections.IEnumerable, IDisposable
    {
        private readonly Dictionary<ObjectId, IdPair> _pairs = new Dictionary<ObjectId, IdPair>();
        internal IEnumerable<IdPair> Pairs => _pairs.Values;
        public void Add(IdPair pair) => _pairs[pair.Key] = pair;
        public IdPair this[ObjectId key] => _pairs[key];
        public bool Contains(ObjectId key) => _pairs.ContainsKey(key);
        internal bool Lookup(ObjectId key, out ObjectId value)
        {
            value = _pairs.TryGetValue(key, out var p) ? p.Value : ObjectId.Null;
            return _pairs.ContainsKey(key);
        }
        public System.Collections.IEnumerator GetEnumerator() => _pairs.Values.GetEnumerator();
        public void Dispose() { }
    }

    /// <summary>The drawing's external reference graph (the stand-in keeps no external references: the host drawing alone).</summary>
    public sealed class XrefGraph : IDisposable
    {
        private readonly Database _db;
        internal XrefGraph(Database db) { _db = db; }
        public int NumNodes => 1;
        public XrefGraphNode HostDrawing => new XrefGraphNode(_db, "*", XrefStatus.Resolved);
        public XrefGraphNode GetXrefNode(int index) => index == 0 ? HostDrawing : throw new ArgumentOutOfRangeException(nameof(index));
        public XrefGraphNode GetXrefNode(string name) => name == "*" ? HostDrawing : null;
        public XrefGraphNode GetXrefNode(Database db) => db == _db ? HostDrawing : null;
        public bool IsEmpty => false;
        public void Dispose() { }
    }

    public enum XrefStatus
    {
        NotAnXref = 0,
        Resolved = 1,
        Unloaded = 2,
        Unreferenced = 3,
        FileNotFound = 4,
        Unresolved = 5,
    }

    public sealed class XrefGraphNode
    {
        internal XrefGraphNode(Database db, string name, XrefStatus status) { Database = db; Name = name; XrefStatus = status; }
        public Database Database { get; }
        public string Name { get; }
        public XrefStatus XrefStatus { get; }
        public ObjectId BlockTableRecordId => ObjectId.Null;
        public bool IsNested => false;
        public int NumIn => 0;
        public int NumOut => 0;
        public XrefGraphNode In(int index) => throw new ArgumentOutOfRangeException(nameof(index));
        public XrefGraphNode Out(int index) => throw new ArgumentOutOfRangeException(nameof(index));
    }
}
