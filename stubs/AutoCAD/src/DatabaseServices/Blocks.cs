// Stand-in for AutoCAD: block definitions (BlockTableRecord) and block references with attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed class BlockTableRecordEnumerator : IEnumerator<ObjectId>
    {
        private readonly List<ObjectId> _ids;
        private int _i = -1;
        internal BlockTableRecordEnumerator(List<ObjectId> ids) { _ids = ids; }
        public ObjectId Current => _ids[_i];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++_i < _ids.Count;
        public void Reset() => _i = -1;
        public void Dispose() { }
    }

    public class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";

        internal List<ObjectId> _entities = new List<ObjectId>();
        internal Point3d _origin;
        internal ObjectId _layoutId;
        internal string _comments = "", _pathName = "";
        internal bool _explodable = true;
        internal UnitsValue _units;

        public ObjectId AppendEntity(Entity entity)
        {
            AssertWriteEnabled();
            if (_db == null)
                throw new Runtime.Exception(ErrorStatus.NotInDatabase, "Add the block to the database first.");
            if (entity._db != null)
                throw new Runtime.Exception(ErrorStatus.AlreadyInDb);
            _db.AddObject(entity, ObjectId);
            _entities.Add(entity.ObjectId);
            return entity.ObjectId;
        }

        private List<ObjectId> Live => _entities.Where(id => !id.IsErased).ToList();

        public BlockTableRecordEnumerator GetEnumerator() => new BlockTableRecordEnumerator(Live);
        IEnumerator<ObjectId> IEnumerable<ObjectId>.GetEnumerator() => GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public IncludingErasedEnumerable IncludingErased => new IncludingErasedEnumerable(_entities);

        public Point3d Origin { get => _origin; set { AssertWriteEnabled(); _origin = value; } }
        public ObjectId LayoutId { get => _layoutId; set { AssertWriteEnabled(); _layoutId = value; } }
        public bool IsLayout => !_layoutId.IsNull;
        public bool IsAnonymous => _name != null && _name.StartsWith("*", StringComparison.Ordinal);
        public bool IsFromExternalReference => !string.IsNullOrEmpty(_pathName);
        /// <summary>
        /// These are fixed values here. AutoCAD reports them from the block itself, but this stub
        /// does not model overlays, dynamic blocks or unresolved references.
        /// </summary>
        public bool IsFromOverlayReference => false;
        public bool IsDynamicBlock => false;
        public bool IsResolved => true;
        public string Comments { get => _comments; set { AssertWriteEnabled(); _comments = value; } }
        public string PathName { get => _pathName; set { AssertWriteEnabled(); _pathName = value; } }
        public bool Explodable { get => _explodable; set { AssertWriteEnabled(); _explodable = value; } }
        public UnitsValue Units { get => _units; set { AssertWriteEnabled(); _units = value; } }
        public bool HasAttributeDefinitions => _db != null && Live.Any(id => _db.Get(id._handle) is AttributeDefinition);

        /// <summary>The references to this block in the drawing (not erased).</summary>
        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity)
        {
            // Both arguments are ignored. Only references that insert this record directly are
            // collected, wherever they sit and whatever directOnly says; AutoCAD also follows
            // nested insertions when directOnly is false.
            var result = new ObjectIdCollection();
            if (_db == null)
                return result;
            foreach (var obj in _db.AllObjects)
                if (obj is BlockReference br && !(obj is Vertex) && br._blockTableRecordId == ObjectId && !obj._erased && !br._ownerId.IsEffectivelyErased)
                    result.Add(obj.ObjectId);
            return result;
        }

        /// <summary>
        /// Always empty here, unlike AutoCAD, which returns the anonymous blocks made from a
        /// dynamic block definition.
        /// </summary>
        public ObjectIdCollection GetAnonymousBlockIds() => new ObjectIdCollection();

        internal override IEnumerable<ObjectId> OwnedIds() => base.OwnedIds().Concat(_entities);

        internal override void OnErased(bool erasing)
        {
            base.OnErased(erasing);
            foreach (var id in _entities)
                if (_db.TryGet(id._handle, out var e))
                    e._erased = erasing;
        }
    }

    /// <summary>The attribute references of a block reference.</summary>
    public sealed class AttributeCollection : IEnumerable
    {
        private readonly BlockReference _owner;
        internal AttributeCollection(BlockReference owner) { _owner = owner; }

        private List<ObjectId> Live => _owner._attributes.Where(id => !id.IsErased).ToList();

        public int Count => Live.Count;
        public ObjectId this[int index] => Live[index];

        /// <summary>Adds the attribute (made resident, owned by the reference).</summary>
        public ObjectId AppendAttribute(AttributeReference attributeToAdd)
        {
            _owner.AssertWriteEnabled();
            if (_owner._db == null)
                throw new Runtime.Exception(ErrorStatus.NotInDatabase, "Append the block reference to a block first.");
            _owner._db.AddObject(attributeToAdd, _owner.ObjectId);
            _owner._attributes.Add(attributeToAdd.ObjectId);
            return attributeToAdd.ObjectId;
        }

        public IEnumerator GetEnumerator() => Live.GetEnumerator();
    }

    public class BlockReference : Entity
    {
        internal ObjectId _blockTableRecordId;
        internal Point3d _position;
        internal Scale3d _scale = new Scale3d(1);
        internal double _rotation;
        internal Vector3d _normal = Vector3d.ZAxis;
        internal List<ObjectId> _attributes = new List<ObjectId>();

        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            _position = position;
            _blockTableRecordId = blockTableRecord;
        }

        private BlockTableRecord Definition => _blockTableRecordId.IsNull ? null : (BlockTableRecord)_blockTableRecordId._db.Get(_blockTableRecordId._handle);

        public string Name => Definition?._name ?? "";
        public ObjectId BlockTableRecord { get => _blockTableRecordId; set { AssertWriteEnabled(); _blockTableRecordId = value; } }
        public ObjectId DynamicBlockTableRecord => _blockTableRecordId;
        public ObjectId AnonymousBlockTableRecord => ObjectId.Null;
        public bool IsDynamicBlock => false;
        public Point3d Position { get => _position; set { AssertWriteEnabled(); _position = value; } }
        public Scale3d ScaleFactors { get => _scale; set { AssertWriteEnabled(); _scale = value; } }
        public double Rotation { get => _rotation; set { AssertWriteEnabled(); _rotation = value; } }
        public Vector3d Normal { get => _normal; set { AssertWriteEnabled(); _normal = value.GetNormal(); } }
        public AttributeCollection AttributeCollection => new AttributeCollection(this);
        public DynamicBlockReferencePropertyCollection DynamicBlockReferencePropertyCollection => new DynamicBlockReferencePropertyCollection();

        /// <summary>Block coordinates to world: origin moved to the position, scaled, rotated in the plane of the normal.</summary>
        public Matrix3d BlockTransform
        {
            get
            {
                var origin = Definition?._origin ?? Point3d.Origin;
                var ocs = Matrix3d.PlaneToWorld(_normal);
                var scale = new Matrix3d(new double[] { _scale.X, 0, 0, 0, 0, _scale.Y, 0, 0, 0, 0, _scale.Z, 0, 0, 0, 0, 1 });
                var rotation = Matrix3d.Rotation(_rotation, Vector3d.ZAxis, Point3d.Origin);
                var linear = ocs * rotation * scale;
                var m = Matrix3d.Displacement(_position.GetAsVector()) * RemoveTranslation(linear) * Matrix3d.Displacement(-origin.GetAsVector());
                return m;
            }
            set
            {
                AssertWriteEnabled();
                SetFromTransform(value);
            }
        }

        private static Matrix3d RemoveTranslation(Matrix3d m)
        {
            var a = m.ToArray();
            a[3] = a[7] = a[11] = 0;
            return new Matrix3d(a);
        }

        private void SetFromTransform(Matrix3d t)
        {
            var origin = Definition?._origin ?? Point3d.Origin;
            var cs = t.CoordinateSystem3d;
            var x = cs.Xaxis; var y = cs.Yaxis; var z = t * Vector3d.ZAxis;
            var normal = x.CrossProduct(y).GetNormal();
            double sx = x.Length, sy = y.Length, sz = z.Length * Math.Sign(z.DotProduct(normal) == 0 ? 1 : z.DotProduct(normal));
            _normal = normal;
            var ocsX = Matrix3d.PlaneToWorld(normal) * Vector3d.XAxis;
            _rotation = ocsX.GetAngleTo(x, normal);
            _scale = new Scale3d(sx, sy, sz);
            _position = t * origin;
        }

        internal override void ApplyTransform(Matrix3d m)
        {
            SetFromTransform(m * BlockTransform);
            if (_db != null)
                foreach (var id in _attributes)
                    if (_db.TryGet(id._handle, out var a) && a is Entity e)
                        e.ApplyTransform(m);
        }

        /// <summary>Copies of the block's entities placed by this reference.</summary>
        public override void Explode(DBObjectCollection entitySet)
        {
            var def = Definition ?? throw new Runtime.Exception(ErrorStatus.NullObjectId);
            var t = BlockTransform;
            foreach (var id in def._entities)
            {
                var e = def._db.Get(id._handle);
                if (e._erased || !(e is Entity entity))
                    continue;
                var copy = (Entity)entity.Clone();
                copy.ApplyTransform(t);
                entitySet.Add(copy);
            }
        }

        internal override bool TryGetExtents(out Extents3d extents)
        {
            extents = new Extents3d();
            bool any = false;
            var parts = new DBObjectCollection();
            try { Explode(parts); } catch (Runtime.Exception) { return false; }
            foreach (Entity e in parts)
                if (!(e is AttributeDefinition) && e.TryGetExtents(out var x)) { extents.AddExtents(x); any = true; }
            if (_db != null)
                foreach (var id in _attributes)
                    if (_db.TryGet(id._handle, out var a) && !a._erased && a is Entity ae && ae.TryGetExtents(out var x)) { extents.AddExtents(x); any = true; }
            return any;
        }

        internal override IEnumerable<Curve3d> GePieces(bool extend)
        {
            var parts = new DBObjectCollection();
            Explode(parts);
            foreach (Entity e in parts)
                foreach (var piece in e.GePieces(false))
                    yield return piece;
        }

        internal override IEnumerable<ObjectId> OwnedIds() => base.OwnedIds().Concat(_attributes);

        internal override void OnErased(bool erasing)
        {
            base.OnErased(erasing);
            foreach (var id in _attributes)
                if (_db.TryGet(id._handle, out var a))
                    a._erased = erasing;
        }
    }

    /// <summary>The stand-in has no dynamic blocks: the collection is always empty.</summary>
    public sealed class DynamicBlockReferencePropertyCollection : IEnumerable
    {
        public int Count => 0;
        public IEnumerator GetEnumerator() => Enumerable.Empty<object>().GetEnumerator();
    }
}
