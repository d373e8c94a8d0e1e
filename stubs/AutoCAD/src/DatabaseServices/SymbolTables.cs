// Stand-in for AutoCAD: symbol tables and their records (blocks, layers, linetypes, text styles,
// registered applications, dimension styles, views, UCSs, viewports).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Names to ids in the order added, names compared without case (stand-in helper).</summary>
    [Serializable]
    internal sealed class NamedIds
    {
        public List<string> Names = new List<string>();
        public List<ObjectId> Ids = new List<ObjectId>();

        public int IndexOf(string name) => Names.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        public bool TryGet(string name, out ObjectId id)
        {
            int i = IndexOf(name);
            id = i < 0 ? ObjectId.Null : Ids[i];
            return i >= 0;
        }
        public void Set(string name, ObjectId id)
        {
            int i = IndexOf(name);
            if (i >= 0) { Ids[i] = id; Names[i] = name; }
            else { Names.Add(name); Ids.Add(id); }
        }
        public bool Remove(string name)
        {
            int i = IndexOf(name);
            if (i < 0) return false;
            Names.RemoveAt(i); Ids.RemoveAt(i);
            return true;
        }
        public int IndexOf(ObjectId id) => Ids.IndexOf(id);
    }

    public abstract class SymbolTable : DBObject, IEnumerable
    {
        internal NamedIds _records = new NamedIds();

        internal abstract Type RecordType { get; }

        private IEnumerable<ObjectId> Live() =>
            _records.Ids.Where(id => id._db != null && id._db.TryGet(id._handle, out var o) && !o._erased);

        public bool Has(string key) => _records.TryGet(key, out var id) && !id.IsErased;
        public bool Has(ObjectId id) => _records.Ids.Contains(id) && !id.IsErased;

        public ObjectId this[string key]
        {
            get
            {
                if (_records.TryGet(key, out var id) && !id.IsErased)
                    return id;
                throw new Runtime.Exception(ErrorStatus.KeyNotFound, key);
            }
        }

        public ObjectId Add(SymbolTableRecord record)
        {
            AssertWriteEnabled();
            if (record == null || !RecordType.IsInstanceOfType(record))
                throw new Runtime.Exception(ErrorStatus.WrongObjectType);
            if (string.IsNullOrEmpty(record._name) && !(record is BlockTableRecord))
                throw new Runtime.Exception(ErrorStatus.InvalidSymbolTableName);
            // An empty name, or "*U" alone, asks for a new anonymous block name.
            if (string.IsNullOrEmpty(record._name) || string.Equals(record._name, "*U", StringComparison.OrdinalIgnoreCase))
            {
                int n = 1;
                while (Has("*U" + n)) n++;
                record._name = "*U" + n;
            }
            if (Has(record._name))
                throw new Runtime.Exception(ErrorStatus.DuplicateRecordName, record._name);
            _db.AddObject(record, ObjectId);
            _records.Set(record._name, record.ObjectId);
            return record.ObjectId;
        }

        internal void Rename(string oldName, string newName, ObjectId id)
        {
            _records.Remove(oldName);
            _records.Set(newName, id);
        }

        public IncludingErasedEnumerable IncludingErased => new IncludingErasedEnumerable(_records.Ids);
        public SymbolTableEnumerator GetEnumerator() => new SymbolTableEnumerator(Live().ToList());
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal override IEnumerable<ObjectId> OwnedIds() => base.OwnedIds().Concat(_records.Ids);
    }

    public sealed class IncludingErasedEnumerable : IEnumerable
    {
        private readonly List<ObjectId> _ids;
        internal IncludingErasedEnumerable(List<ObjectId> ids) { _ids = ids.ToList(); }
        public SymbolTableEnumerator GetEnumerator() => new SymbolTableEnumerator(_ids);
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class SymbolTableEnumerator : IEnumerator<ObjectId>
    {
        private readonly List<ObjectId> _ids;
        private int _i = -1;
        internal SymbolTableEnumerator(List<ObjectId> ids) { _ids = ids; }
        public ObjectId Current => _ids[_i];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++_i < _ids.Count;
        public void Reset() => _i = -1;
        public void Dispose() { }
    }

    public abstract class SymbolTableRecord : DBObject
    {
        internal string _name;

        public string Name
        {
            get => _name;
            set
            {
                AssertWriteEnabled();
                // Only an empty name is rejected in this stub; AutoCAD also rejects names
                // containing characters that are not allowed in symbol names, and those pass
                // through here unchecked.
                if (string.IsNullOrEmpty(value))
                    throw new Runtime.Exception(ErrorStatus.InvalidSymbolTableName);
                if (_db != null && !_ownerId.IsNull && _db.TryGet(_ownerId._handle, out var owner) && owner is SymbolTable table)
                {
                    if (!string.Equals(value, _name, StringComparison.OrdinalIgnoreCase) && table.Has(value))
                        throw new Runtime.Exception(ErrorStatus.DuplicateRecordName, value);
                    table.Rename(_name, value, ObjectId);
                }
                _name = value;
            }
        }

        public bool IsDependent => _name != null && _name.Contains("|");
        public bool IsResolved => true;
    }

    public sealed class BlockTable : SymbolTable
    {
        internal override Type RecordType => typeof(BlockTableRecord);
    }

    public sealed class LayerTable : SymbolTable
    {
        internal override Type RecordType => typeof(LayerTableRecord);
    }

    public sealed class LinetypeTable : SymbolTable
    {
        internal override Type RecordType => typeof(LinetypeTableRecord);
    }

    public sealed class TextStyleTable : SymbolTable
    {
        internal override Type RecordType => typeof(TextStyleTableRecord);
    }

    public sealed class RegAppTable : SymbolTable
    {
        internal override Type RecordType => typeof(RegAppTableRecord);
    }

    public sealed class DimStyleTable : SymbolTable
    {
        internal override Type RecordType => typeof(DimStyleTableRecord);
    }

    public sealed class ViewTable : SymbolTable
    {
        internal override Type RecordType => typeof(ViewTableRecord);
    }

    public sealed class UcsTable : SymbolTable
    {
        internal override Type RecordType => typeof(UcsTableRecord);
    }

    public sealed class ViewportTable : SymbolTable
    {
        internal override Type RecordType => typeof(ViewportTableRecord);
    }

    public sealed class LayerTableRecord : SymbolTableRecord
    {
        internal Color _color = Color.FromColorIndex(ColorMethod.ByAci, 7);
        internal ObjectId _linetypeId;
        internal LineWeight _lineWeight = LineWeight.ByLineWeightDefault;
        internal bool _isOff, _isFrozen, _isLocked, _isHidden;
        internal bool _isPlottable = true;
        internal string _description;
        internal Transparency _transparency;

        public Color Color { get => _color; set { AssertWriteEnabled(); _color = value; } }
        public ObjectId LinetypeObjectId { get => _linetypeId; set { AssertWriteEnabled(); _linetypeId = value; } }
        public LineWeight LineWeight { get => _lineWeight; set { AssertWriteEnabled(); _lineWeight = value; } }
        public bool IsOff { get => _isOff; set { AssertWriteEnabled(); _isOff = value; } }
        public bool IsFrozen { get => _isFrozen; set { AssertWriteEnabled(); _isFrozen = value; } }
        public bool IsLocked { get => _isLocked; set { AssertWriteEnabled(); _isLocked = value; } }
        public bool IsHidden { get => _isHidden; set { AssertWriteEnabled(); _isHidden = value; } }
        public bool IsPlottable { get => _isPlottable; set { AssertWriteEnabled(); _isPlottable = value; } }
        public string Description { get => _description; set { AssertWriteEnabled(); _description = value; } }
        public Transparency Transparency { get => _transparency; set { AssertWriteEnabled(); _transparency = value; } }
        /// <summary>
        /// Both properties give true for every layer in this stub, while AutoCAD reports whether
        /// the layer is actually referenced, and IsUsed there is only meaningful after
        /// Database.GenerateUsageData has run.
        /// </summary>
        public bool IsUsed => true;
        public bool IsInUse => true;
    }

    /// <summary>
    /// No dash pattern is held here, unlike AutoCAD, whose record also has NumDashes, DashLengthAt,
    /// ShapeStyleAt and the other per-dash members; PatternLength is just a stored number, tied to
    /// no dashes.
    /// </summary>
    public sealed class LinetypeTableRecord : SymbolTableRecord
    {
        internal string _asciiDescription = "";
        internal double _patternLength;
        public string AsciiDescription { get => _asciiDescription; set { AssertWriteEnabled(); _asciiDescription = value; } }
        public string Comments { get => _asciiDescription; set => AsciiDescription = value; }
        public double PatternLength { get => _patternLength; set { AssertWriteEnabled(); _patternLength = value; } }
    }

    /// <summary>
    /// Only file name, size, width and oblique angle are kept in this stub, while AutoCAD's record
    /// also has BigFontFileName, Font, IsShapeFile, IsVertical and other members.
    /// </summary>
    public sealed class TextStyleTableRecord : SymbolTableRecord
    {
        internal string _fileName = "txt";
        internal double _textSize, _xScale = 1, _obliquingAngle;
        public string FileName { get => _fileName; set { AssertWriteEnabled(); _fileName = value; } }
        public double TextSize { get => _textSize; set { AssertWriteEnabled(); _textSize = value; } }
        public double XScale { get => _xScale; set { AssertWriteEnabled(); _xScale = value; } }
        public double ObliquingAngle { get => _obliquingAngle; set { AssertWriteEnabled(); _obliquingAngle = value; } }
    }

    public sealed class RegAppTableRecord : SymbolTableRecord { }

    /// <summary>
    /// The class is empty in this stub, unlike AutoCAD, where the record carries every dimension
    /// variable (Dimscale, Dimtxt, Dimasz and the rest) as a property.
    /// </summary>
    public sealed class DimStyleTableRecord : SymbolTableRecord { }

    public sealed class UcsTableRecord : SymbolTableRecord
    {
        internal Point3d _origin;
        internal Vector3d _xAxis = Vector3d.XAxis, _yAxis = Vector3d.YAxis;
        public Point3d Origin { get => _origin; set { AssertWriteEnabled(); _origin = value; } }
        public Vector3d XAxis { get => _xAxis; set { AssertWriteEnabled(); _xAxis = value; } }
        public Vector3d YAxis { get => _yAxis; set { AssertWriteEnabled(); _yAxis = value; } }
    }

    /// <summary>Common view data of views and viewport records.</summary>
    public abstract class AbstractViewTableRecord : SymbolTableRecord
    {
        internal Point2d _centerPoint;
        internal double _height = 10, _width = 10, _viewTwist, _lensLength = 50;
        internal Point3d _target;
        internal Vector3d _viewDirection = Vector3d.ZAxis;

        public Point2d CenterPoint { get => _centerPoint; set { AssertWriteEnabled(); _centerPoint = value; } }
        public double Height { get => _height; set { AssertWriteEnabled(); _height = value; } }
        public double Width { get => _width; set { AssertWriteEnabled(); _width = value; } }
        public Point3d Target { get => _target; set { AssertWriteEnabled(); _target = value; } }
        public Vector3d ViewDirection { get => _viewDirection; set { AssertWriteEnabled(); _viewDirection = value; } }
        public double ViewTwist { get => _viewTwist; set { AssertWriteEnabled(); _viewTwist = value; } }
        public double LensLength { get => _lensLength; set { AssertWriteEnabled(); _lensLength = value; } }

        internal Point3d _ucsOrigin;
        internal Vector3d _ucsXAxis = Vector3d.XAxis, _ucsYAxis = Vector3d.YAxis;
        public Point3d UcsOrigin => _ucsOrigin;
        public Vector3d UcsXAxis => _ucsXAxis;
        public Vector3d UcsYAxis => _ucsYAxis;

        public void SetUcs(Point3d origin, Vector3d xAxis, Vector3d yAxis)
        {
            AssertWriteEnabled();
            _ucsOrigin = origin; _ucsXAxis = xAxis; _ucsYAxis = yAxis;
        }

        public void SetUcsToWorld() => SetUcs(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis);
    }

    public class ViewTableRecord : AbstractViewTableRecord
    {
        internal bool _isPaperspaceView;
        public bool IsPaperspaceView { get => _isPaperspaceView; set { AssertWriteEnabled(); _isPaperspaceView = value; } }
    }

    /// <summary>
    /// The class is empty in this stub, unlike AutoCAD, where the record also holds the viewport's
    /// grid, snap and other display settings.
    /// </summary>
    public sealed class ViewportTableRecord : AbstractViewTableRecord { }
}
