// Stand-in for AutoCAD: Autodesk.AutoCAD.DatabaseServices.Entity (common properties, transforms,
// extents, intersections, explode) and DBObjectCollection / ObjectIdCollection.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum Intersect
    {
        OnBothOperands = 0,
        ExtendThis = 1,
        ExtendArgument = 2,
        ExtendBoth = 3,
    }

    public enum LineWeight
    {
        ByLineWeightDefault = -3,
        ByBlock = -2,
        ByLayer = -1,
        LineWeight000 = 0,
        LineWeight005 = 5,
        LineWeight009 = 9,
        LineWeight013 = 13,
        LineWeight015 = 15,
        LineWeight018 = 18,
        LineWeight020 = 20,
        LineWeight025 = 25,
        LineWeight030 = 30,
        LineWeight035 = 35,
        LineWeight040 = 40,
        LineWeight050 = 50,
        LineWeight053 = 53,
        LineWeight060 = 60,
        LineWeight070 = 70,
        LineWeight080 = 80,
        LineWeight090 = 90,
        LineWeight100 = 100,
        LineWeight106 = 106,
        LineWeight120 = 120,
        LineWeight140 = 140,
        LineWeight158 = 158,
        LineWeight200 = 200,
        LineWeight211 = 211,
    }

    public abstract class Entity : DBObject
    {
        internal ObjectId _layerId;
        internal string _pendingLayer;
        internal Color _color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
        internal ObjectId _linetypeId;
        internal LineWeight _lineWeight = LineWeight.ByLayer;
        internal double _linetypeScale = 1;
        internal bool _visible = true;
        internal Transparency _transparency;
        internal string _plotStyleName = "ByLayer";
        internal ObjectId _materialId, _visualStyleId;
        [NonSerialized] internal bool _highlighted;

        /// <summary>A new entity gets the drawing's current layer, linetype and colour when appended without them.</summary>
        internal virtual void OnAppended()
        {
            if (_pendingLayer != null)
            {
                var table = _db.Get<LayerTable>(_db.LayerTableId);
                _layerId = table.Has(_pendingLayer) ? table[_pendingLayer] : _db.Clayer;
                _pendingLayer = null;
            }
            if (_layerId.IsNull || _layerId._db != _db)
                _layerId = _db.Clayer;
            if (_linetypeId.IsNull || _linetypeId._db != _db)
                _linetypeId = _db.Celtype;
        }

        public void SetDatabaseDefaults() => SetDatabaseDefaults(ApplicationServices.Core.Application.WorkingDatabaseOrNull ?? _db);
        public void SetDatabaseDefaults(Database database)
        {
            AssertWriteEnabled();
            if (database == null)
                return;
            _layerId = database.Clayer;
            _linetypeId = database.Celtype;
            _color = database.Cecolor;
            _lineWeight = database.Celweight;
            _linetypeScale = database.Celtscale;
        }

        public void SetPropertiesFrom(Entity entity)
        {
            AssertWriteEnabled();
            _layerId = entity._layerId;
            _pendingLayer = entity._pendingLayer;
            _color = entity._color;
            _linetypeId = entity._linetypeId;
            _lineWeight = entity._lineWeight;
            _linetypeScale = entity._linetypeScale;
            _visible = entity._visible;
            _transparency = entity._transparency;
        }

        private Database NameDatabase => _db ?? ApplicationServices.Core.Application.WorkingDatabaseOrNull;

        public string Layer
        {
            get
            {
                if (_pendingLayer != null) return _pendingLayer;
                return _layerId.IsNull ? "0" : ((LayerTableRecord)_layerId._db.Get(_layerId._handle))._name;
            }
            set
            {
                AssertWriteEnabled();
                var db = NameDatabase;
                if (db == null)
                {
                    _pendingLayer = value;
                    return;
                }
                var table = db.Get<LayerTable>(db.LayerTableId);
                if (!table.Has(value))
                    throw new Runtime.Exception(ErrorStatus.KeyNotFound, "No layer " + value);
                _layerId = table[value];
                _pendingLayer = null;
            }
        }

        public ObjectId LayerId
        {
            get => _layerId;
            set
            {
                AssertWriteEnabled();
                if (value.IsNull)
                    throw new Runtime.Exception(ErrorStatus.NullObjectId);
                _layerId = value;
                _pendingLayer = null;
            }
        }

        public Color Color { get => _color; set { AssertWriteEnabled(); _color = value ?? throw new ArgumentNullException(nameof(value)); } }
        public int ColorIndex
        {
            get => _color.ColorIndex;
            set { AssertWriteEnabled(); _color = Color.FromColorIndex(value == 256 ? ColorMethod.ByLayer : value == 0 ? ColorMethod.ByBlock : ColorMethod.ByAci, (short)value); }
        }
        public EntityColor EntityColor => new EntityColor(_color.ColorMethod, _color.ColorIndex);

        public string Linetype
        {
            get => _linetypeId.IsNull ? "ByLayer" : ((LinetypeTableRecord)_linetypeId._db.Get(_linetypeId._handle))._name;
            set
            {
                AssertWriteEnabled();
                var db = NameDatabase ?? throw new Runtime.Exception(ErrorStatus.NotInDatabase);
                var table = db.Get<LinetypeTable>(db.LinetypeTableId);
                _linetypeId = table[value];
            }
        }
        public ObjectId LinetypeId { get => _linetypeId; set { AssertWriteEnabled(); _linetypeId = value; } }
        public double LinetypeScale { get => _linetypeScale; set { AssertWriteEnabled(); _linetypeScale = value; } }
        public LineWeight LineWeight { get => _lineWeight; set { AssertWriteEnabled(); _lineWeight = value; } }
        public bool Visible { get => _visible; set { AssertWriteEnabled(); _visible = value; } }
        public Transparency Transparency { get => _transparency; set { AssertWriteEnabled(); _transparency = value; } }
        public string PlotStyleName { get => _plotStyleName; set { AssertWriteEnabled(); _plotStyleName = value; } }

        public ObjectId MaterialId { get => _materialId; set { AssertWriteEnabled(); _materialId = value; } }
        public ObjectId VisualStyleId { get => _visualStyleId; set { AssertWriteEnabled(); _visualStyleId = value; } }

        public ObjectId BlockId => _ownerId;
        public string BlockName => _ownerId.IsNull ? "" : ((SymbolTableRecord)_ownerId._db.Get(_ownerId._handle))._name;

        public bool IsHighlighted => _highlighted;
        /// <summary>
        /// Highlight and Unhighlight only set the flag that IsHighlighted reads; unlike AutoCAD,
        /// nothing is drawn highlighted on screen.
        /// </summary>
        public void Highlight() => _highlighted = true;
        public void Unhighlight() => _highlighted = false;

        // ---- geometry ----

        /// <summary>Applies the transform to the entity's geometry.</summary>
        public void TransformBy(Matrix3d transform)
        {
            AssertWriteEnabled();
            ApplyTransform(transform);
        }

        internal abstract void ApplyTransform(Matrix3d transform);

        public Entity GetTransformedCopy(Matrix3d transform)
        {
            var copy = (Entity)Clone();
            copy.ApplyTransform(transform);
            return copy;
        }

        internal abstract bool TryGetExtents(out Extents3d extents);

        public Extents3d GeometricExtents
        {
            get
            {
                if (!TryGetExtents(out var e))
                    throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidExtents");
                return e;
            }
        }

        public Extents3d? Bounds => TryGetExtents(out var e) ? e : (Extents3d?)null;

        /// <summary>The entity's pieces (curves as their segments) for intersections; empty for entities without edges.</summary>
        internal virtual IEnumerable<Curve3d> GePieces(bool extend) => Enumerable.Empty<Curve3d>();

        public virtual void Explode(DBObjectCollection entitySet) => throw new Runtime.Exception(ErrorStatus.NotApplicable, "eCannotExplodeEntity");

        public virtual Plane GetPlane() => throw new Runtime.Exception(ErrorStatus.NotApplicable, "eNotPlanar");
        public virtual bool IsPlanar => false;

        public virtual void JoinEntity(Entity secondaryEntity) => throw new Runtime.Exception(ErrorStatus.NotApplicable);
        public virtual int[] JoinEntities(Entity[] otherEntities)
        {
            var joined = new List<int>();
            for (int i = 0; i < otherEntities.Length; i++)
            {
                try { JoinEntity(otherEntities[i]); joined.Add(i); }
                catch (Runtime.Exception) { }
            }
            return joined.ToArray();
        }

        public void IntersectWith(Entity entityPointer, Intersect intersectType, Point3dCollection points, IntPtr thisGraphicSystemMarker, IntPtr otherGraphicSystemMarker)
        {
            bool extendThis = intersectType == Intersect.ExtendThis || intersectType == Intersect.ExtendBoth;
            bool extendOther = intersectType == Intersect.ExtendArgument || intersectType == Intersect.ExtendBoth;
            var mine = GePieces(extendThis).ToList();
            var theirs = entityPointer.GePieces(extendOther).ToList();
            foreach (var a in mine)
                foreach (var b in theirs)
                    foreach (var p in SegIntersect.Of(a, b))
                        AddUnique(points, p);
        }

        public void IntersectWith(Entity entityPointer, Intersect intersectType, Point3dCollection points, long thisGraphicSystemMarker, long otherGraphicSystemMarker) =>
            IntersectWith(entityPointer, intersectType, points, IntPtr.Zero, IntPtr.Zero);

        /// <summary>Intersections of both entities' projections on the plane; the points returned lie on this entity.</summary>
        public void IntersectWith(Entity entityPointer, Intersect intersectType, Plane projectionPlane, Point3dCollection points, IntPtr thisGraphicSystemMarker, IntPtr otherGraphicSystemMarker)
        {
            bool extendThis = intersectType == Intersect.ExtendThis || intersectType == Intersect.ExtendBoth;
            bool extendOther = intersectType == Intersect.ExtendArgument || intersectType == Intersect.ExtendBoth;
            var normal = projectionPlane.Normal;
            var project = Matrix3d.Projection(projectionPlane, normal);
            var mine = GePieces(extendThis).ToList();
            var theirs = entityPointer.GePieces(extendOther).Select(c => Flatten(c, project, normal)).ToList();
            foreach (var a in mine)
            {
                var flat = Flatten(a, project, normal);
                foreach (var b in theirs)
                    foreach (var p in SegIntersect.Of(flat, b))
                        // Projection keeps a piece's parameter: the point of the original piece there lies on this entity.
                        AddUnique(points, a.EvaluatePoint(flat.GetParameterOf(p)));
            }
        }

        public void IntersectWith(Entity entityPointer, Intersect intersectType, Plane projectionPlane, Point3dCollection points, long thisGraphicSystemMarker, long otherGraphicSystemMarker) =>
            IntersectWith(entityPointer, intersectType, projectionPlane, points, IntPtr.Zero, IntPtr.Zero);

        private static Curve3d Flatten(Curve3d c, Matrix3d project, Vector3d normal)
        {
            if (c is LinearEntity3d || (c is CircularArc3d arc && arc.Normal.IsParallelTo(normal)))
            {
                var copy = (Curve3d)c.Clone();
                copy.TransformBy(project);
                return copy;
            }
            var interval = c.GetInterval();
            return new FuncCurve3d(t => project * c.EvaluatePoint(t), interval.LowerBound, interval.UpperBound);
        }

        internal static void AddUnique(Point3dCollection points, Point3d p)
        {
            var tol = new Tolerance(1e-9, 1e-8);
            foreach (Point3d q in points)
                if (q.IsEqualTo(p, tol))
                    return;
            points.Add(p);
        }

        /// <summary>Extents of a set of points.</summary>
        internal static bool ExtentsOf(IEnumerable<Point3d> points, out Extents3d extents)
        {
            extents = new Extents3d();
            bool any = false;
            foreach (var p in points)
            {
                extents.AddPoint(p);
                any = true;
            }
            return any;
        }
    }

    public class DBObjectCollection : StandInCollection<DBObject>
    {
        public DBObjectCollection() { }
        public DBObjectCollection(DBObject[] objects) : base(objects) { }
    }

    public class ObjectIdCollection : StandInCollection<ObjectId>
    {
        public ObjectIdCollection() { }
        public ObjectIdCollection(ObjectId[] ids) : base(ids) { }
    }
}
