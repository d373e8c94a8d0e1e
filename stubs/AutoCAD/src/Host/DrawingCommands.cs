// Stand-in for AutoCAD: the few drawing commands of the host itself (not an AutoCAD API), so drawings
// of the stand-in's format can be made from the command line: LINE, PLINE, CIRCLE, TEXT, ATTDEF,
// INSERT, LAYER, MVIEW, CUILOAD, CUIUNLOAD. Their prompts take the answers like any other command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace AcadStandIn
{
    public static partial class Host
    {
        private static readonly string[] _drawingCommands = { "LINE", "PLINE", "CIRCLE", "TEXT", "ATTDEF", "INSERT", "LAYER", "MVIEW", "CUILOAD", "CUIUNLOAD" };
        private static readonly List<string> _loadedMenus = new List<string>();

        /// <summary>The menu groups loaded with CUILOAD (the stand-in keeps their files).</summary>
        public static IReadOnlyList<string> LoadedMenus => _loadedMenus;

        private static bool IsBuiltIn(string name) =>
            _drawingCommands.Contains(name.ToUpperInvariant()) || new[] { "QUIT", "EXIT", "QSAVE", "SAVE", "SAVEAS", "CLOSE" }.Contains(name.ToUpperInvariant());

        private static bool DrawingCommand(Document doc, string name)
        {
            var upper = name.ToUpperInvariant();
            if (!_drawingCommands.Contains(upper))
                return false;
            // CUILOAD here only records the full path of an existing file, and CUIUNLOAD drops the
            // entries whose file name matches the group name given; AutoCAD instead loads the
            // customization into its interface and unloads it by group name.
            if (upper == "CUILOAD" || upper == "CUIUNLOAD")
            {
                var value = NextAnswer(upper == "CUILOAD" ? "Customization file" : "Menu group");
                if (string.IsNullOrEmpty(value))
                    return true;
                value = value.Trim('"');
                if (upper == "CUIUNLOAD")
                    _loadedMenus.RemoveAll(m => string.Equals(Path.GetFileNameWithoutExtension(m), value, StringComparison.OrdinalIgnoreCase));
                else if (File.Exists(value))
                    _loadedMenus.Add(Path.GetFullPath(value));
                else
                    WriteLine("Cannot find " + value);
                return true;
            }
            if (doc == null)
                return false;
            var ed = doc.Editor;
            var db = doc.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                void Add(Entity e)
                {
                    space.AppendEntity(e);
                    tr.AddNewlyCreatedDBObject(e, true);
                    // This stub prints a line for each new entity; AutoCAD's drawing commands
                    // print no such report.
                    WriteLine("Added " + e.GetType().Name + " " + e.Handle);
                }
                switch (upper)
                {
                    // This LINE offers no Undo or Close options, which AutoCAD's LINE offers at
                    // the next-point prompt.
                    case "LINE":
                    {
                        var first = ed.GetPoint("Specify first point");
                        if (first.Status != PromptStatus.OK) break;
                        var last = first.Value;
                        while (true)
                        {
                            var next = ed.GetPoint(new PromptPointOptions("Specify next point") { AllowNone = true });
                            if (next.Status != PromptStatus.OK) break;
                            Add(new Line(last, next.Value));
                            last = next.Value;
                        }
                        break;
                    }
                    case "PLINE":
                    {
                        var pl = new Polyline();
                        while (true)
                        {
                            var options = new PromptPointOptions(pl.NumberOfVertices == 0 ? "Specify start point" : "Specify next point") { AllowNone = true };
                            options.Keywords.Add("Close");
                            var next = ed.GetPoint(options);
                            if (next.Status == PromptStatus.Keyword) { pl.Closed = true; break; }
                            if (next.Status != PromptStatus.OK) break;
                            if (pl.NumberOfVertices == 0) pl.Elevation = next.Value.Z;
                            pl.AddVertexAt(pl.NumberOfVertices, new Point2d(next.Value.X, next.Value.Y), 0, 0, 0);
                        }
                        if (pl.NumberOfVertices > 1) Add(pl);
                        break;
                    }
                    // This CIRCLE takes only a center and a radius, without the diameter, 2P, 3P
                    // or Ttr forms of AutoCAD's CIRCLE.
                    case "CIRCLE":
                    {
                        var center = ed.GetPoint("Specify center point");
                        if (center.Status != PromptStatus.OK) break;
                        var radius = ed.GetDistance("Specify radius");
                        if (radius.Status != PromptStatus.OK) break;
                        Add(new Circle(center.Value, Vector3d.ZAxis, radius.Value));
                        break;
                    }
                    case "TEXT":
                    case "ATTDEF":
                    {
                        string tag = null, prompt = null;
                        if (upper == "ATTDEF")
                        {
                            var t = ed.GetString("Enter attribute tag");
                            if (t.Status != PromptStatus.OK) break;
                            tag = t.StringResult;
                            var p = ed.GetString(new PromptStringOptions("Enter attribute prompt") { AllowSpaces = true });
                            if (p.Status != PromptStatus.OK) break;
                            prompt = p.StringResult;
                        }
                        // No rotation angle or justification is asked for, unlike AutoCAD's TEXT,
                        // which prompts for a rotation angle after the height.
                        var at = ed.GetPoint("Specify start point of text");
                        if (at.Status != PromptStatus.OK) break;
                        var height = ed.GetDistance(new PromptDistanceOptions("Specify height") { UseDefaultValue = true, DefaultValue = db.Textsize });
                        if (height.Status != PromptStatus.OK) break;
                        var text = ed.GetString(new PromptStringOptions(upper == "ATTDEF" ? "Enter default value" : "Enter text") { AllowSpaces = true });
                        if (text.Status != PromptStatus.OK) break;
                        DBText entity = upper == "ATTDEF" ? new AttributeDefinition { Tag = tag, Prompt = prompt } : new DBText();
                        entity.Position = at.Value;
                        entity.Height = height.Value;
                        entity.TextString = text.StringResult;
                        Add(entity);
                        break;
                    }
                    case "INSERT":
                    {
                        var nameResult = ed.GetString(new PromptStringOptions("Enter block name or drawing file") { AllowSpaces = true });
                        if (nameResult.Status != PromptStatus.OK) break;
                        var blockId = FindOrReadBlock(db, tr, nameResult.StringResult);
                        if (blockId.IsNull) { WriteLine("Block " + nameResult.StringResult + " not found."); break; }
                        var at = ed.GetPoint("Specify insertion point");
                        if (at.Status != PromptStatus.OK) break;
                        // One uniform scale is asked for here, where AutoCAD's -INSERT asks for
                        // the X and Y scale factors separately.
                        var scale = ed.GetDouble(new PromptDoubleOptions("Enter scale factor") { UseDefaultValue = true, DefaultValue = 1, AllowNone = true });
                        var rotation = ed.GetAngle(new PromptAngleOptions("Specify rotation angle") { UseDefaultValue = true, AllowNone = true });
                        var reference = new BlockReference(at.Value, blockId)
                        {
                            ScaleFactors = new Scale3d(scale.Status == PromptStatus.OK ? scale.Value : 1),
                            Rotation = rotation.Status == PromptStatus.OK ? rotation.Value : 0,
                        };
                        Add(reference);
                        var definition = (BlockTableRecord)tr.GetObject(blockId, OpenMode.ForRead);
                        foreach (ObjectId id in definition)
                        {
                            if (!(tr.GetObject(id, OpenMode.ForRead) is AttributeDefinition ad) || ad.Constant)
                                continue;
                            var ar = new AttributeReference();
                            ar.SetAttributeFromBlock(ad, reference.BlockTransform);
                            var value = ed.GetString(new PromptStringOptions(ad.Prompt.Length > 0 ? ad.Prompt : ad.Tag) { AllowSpaces = true, UseDefaultValue = true, DefaultValue = ad.TextString });
                            if (value.Status == PromptStatus.OK) ar.TextString = value.StringResult;
                            reference.AttributeCollection.AppendAttribute(ar);
                            tr.AddNewlyCreatedDBObject(ar, true);
                        }
                        break;
                    }
                    case "LAYER":
                    {
                        // Only making a layer current (created if missing) is offered here, while
                        // AutoCAD's -LAYER command has many other options.
                        var layerName = ed.GetString("Enter layer name to make current");
                        if (layerName.Status != PromptStatus.OK) break;
                        var layers = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                        if (!layers.Has(layerName.StringResult))
                        {
                            layers.UpgradeOpen();
                            var record = new LayerTableRecord { Name = layerName.StringResult };
                            layers.Add(record);
                            tr.AddNewlyCreatedDBObject(record, true);
                        }
                        db.Clayer = layers[layerName.StringResult];
                        break;
                    }
                    case "MVIEW":
                    {
                        if (db.TileMode) { WriteLine("MVIEW works in a paper space layout."); break; }
                        var a = ed.GetPoint("Specify first corner");
                        if (a.Status != PromptStatus.OK) break;
                        var b = ed.GetPoint("Specify opposite corner");
                        if (b.Status != PromptStatus.OK) break;
                        var scale = ed.GetDouble(new PromptDoubleOptions("Enter scale (paper units per model unit)") { UseDefaultValue = true, DefaultValue = 1, AllowNone = true });
                        var vp = new Viewport
                        {
                            CenterPoint = new Point3d((a.Value.X + b.Value.X) / 2, (a.Value.Y + b.Value.Y) / 2, 0),
                            Width = Math.Abs(b.Value.X - a.Value.X),
                            Height = Math.Abs(b.Value.Y - a.Value.Y),
                        };
                        // A layout's first viewport is its paper space view (number 1).
                        var layout = (Layout)tr.GetObject(space.LayoutId, OpenMode.ForRead);
                        if (layout.GetViewports().Count == 0)
                        {
                            var overall = new Viewport { CenterPoint = new Point3d(layout.LimitsMax.X / 2, layout.LimitsMax.Y / 2, 0), Width = layout.LimitsMax.X, Height = layout.LimitsMax.Y };
                            Add(overall);
                        }
                        vp.CustomScale = scale.Status == PromptStatus.OK ? scale.Value : 1;
                        vp.ViewCenter = new Point2d(vp.CenterPoint.X / vp.CustomScale, vp.CenterPoint.Y / vp.CustomScale);
                        Add(vp);
                        break;
                    }
                }
                tr.Commit();
            }
            return true;
        }

        private static ObjectId FindOrReadBlock(Database db, Transaction tr, string name)
        {
            var blocks = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
            if (blocks.Has(name))
                return blocks[name];
            var file = File.Exists(name) ? name : File.Exists(name + ".dwg") ? name + ".dwg" : Autodesk.AutoCAD.ApplicationServices.Core.Application.FindFileOnSearchPath(name);
            if (file == null)
                return ObjectId.Null;
            var blockName = Path.GetFileNameWithoutExtension(file);
            if (blocks.Has(blockName))
                return blocks[blockName];
            using (var source = new Database(false, true))
            {
                source.ReadDwgFile(file, FileShare.Read, true, null);
                return db.Insert(blockName, source, true);
            }
        }
    }
}
