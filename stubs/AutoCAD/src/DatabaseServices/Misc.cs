// Stand-in for AutoCAD: regions, 3D solids, raster images, host application services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum BooleanOperationType { BoolUnite = 0, BoolIntersect = 1, BoolSubtract = 2 }

    /// <summary>A region: closed planar loops of lines and arcs (other curves are kept as short lines).</summary>
    public class Region : Entity
    {
        internal List<RegionLoop> _loops = new List<RegionLoop>();
        internal Vector3d _normal = Vector3d.ZAxis;

        public Region() { }

        /// <summary>One region for each closed loop the curves make (a closed curve, or curves joined end to end).</summary>
        public static DBObjectCollection CreateFromCurves(DBObjectCollection curveSegments)
        {
            var result = new DBObjectCollection();
            var open = new List<List<Seg>>();
            foreach (DBObject obj in curveSegments)
            {
                if (!(obj is Curve curve))
                    continue;
                var segs = RegionLoop.Flatten(curve.Pieces().Select(p => p.Seg));
                if (curve.Closed || segs[0].Start.IsEqualTo(segs[segs.Count - 1].End))
                    result.Add(MakeRegion(segs, curve));
                else
                    open.Add(segs);
            }
            // Chain open curves into loops.
            while (open.Count > 0)
            {
                var chain = open[0];
                open.RemoveAt(0);
                bool grown = true;
                while (grown && !chain[0].Start.IsEqualTo(chain[chain.Count - 1].End))
                {
                    grown = false;
                    for (int i = 0; i < open.Count; i++)
                    {
                        var c = open[i];
                        var end = chain[chain.Count - 1].End;
                        if (c[0].Start.IsEqualTo(end)) chain.AddRange(c);
                        else if (c[c.Count - 1].End.IsEqualTo(end)) chain.AddRange(c.AsEnumerable().Reverse().Select(s => s.Reverse()));
                        else continue;
                        open.RemoveAt(i);
                        grown = true;
                        break;
                    }
                }
                if (chain[0].Start.IsEqualTo(chain[chain.Count - 1].End))
                    result.Add(MakeRegion(chain, null));
            }
            return result;
        }

        private static Region MakeRegion(List<Seg> segs, Entity from)
        {
            var loop = new RegionLoop { Segs = segs };
            var region = new Region { _normal = loop.Normal() };
            region._loops.Add(loop);
            if (from != null)
                region.SetPropertiesFrom(from);
            return region;
        }

        public Vector3d Normal => _normal;
        public double Area => Math.Abs(_loops.Sum(l => l.SignedArea(_normal)));
        public double Perimeter => _loops.Sum(l => l.Segs.Sum(s => s.Length));
        public bool IsNull => _loops.Count == 0;
        public int NumChanges => 0;

        public override Plane GetPlane() => new Plane(_loops[0].Segs[0].Start, _normal);
        public override bool IsPlanar => true;

        internal override void ApplyTransform(Matrix3d m)
        {
            foreach (var loop in _loops)
                loop.Segs = loop.Segs.Select(s => s.Transform(m)).ToList();
            var n = m * _normal;
            if (m.Determinant < 0) n = -n;
            _normal = n.GetNormal();
        }

        internal override bool TryGetExtents(out Extents3d extents)
        {
            var points = _loops.SelectMany(l => l.Segs).SelectMany(s => Enumerable.Range(0, 17).Select(i => s.At(i / 16.0)));
            return ExtentsOf(points, out extents);
        }

        internal override IEnumerable<Curve3d> GePieces(bool extend) => _loops.SelectMany(l => l.Segs).Select(s => s.Ge(false, false));

        /// <summary>The loops' edges as lines and arcs.</summary>
        public override void Explode(DBObjectCollection entitySet)
        {
            foreach (var seg in _loops.SelectMany(l => l.Segs))
            {
                Curve c = seg is ArcSeg a ? (Curve)Arc.FromArcSeg(a) : new Line(seg.Start, seg.End);
                c.SetPropertiesFrom(this);
                entitySet.Add(c);
            }
        }

        /// <summary>The stand-in has no solid modeller: region booleans are not available.</summary>
        public void BooleanOperation(BooleanOperationType operation, Region otherRegion) =>
            throw new Runtime.Exception(ErrorStatus.NotImplementedYet, "The AutoCAD stand-in has no modeller for region booleans.");
    }

    [Serializable]
    internal sealed class RegionLoop
    {
        public List<Seg> Segs = new List<Seg>();

        /// <summary>Lines and arcs as they are; other pieces as 64 short lines each.</summary>
        public static List<Seg> Flatten(IEnumerable<Seg> segs)
        {
            var result = new List<Seg>();
            foreach (var s in segs)
            {
                if (s is LineSeg || s is ArcSeg)
                    result.Add(s);
                else
                    for (int i = 0; i < 64; i++)
                        result.Add(new LineSeg(s.At(i / 64.0), s.At((i + 1) / 64.0)));
            }
            return result;
        }

        public Vector3d Normal()
        {
            var arc = Segs.OfType<ArcSeg>().FirstOrDefault();
            var pts = Segs.Select(s => s.Start).ToList();
            var n = new Vector3d();
            for (int i = 0; i < pts.Count; i++)
                n += pts[i].GetAsVector().CrossProduct(pts[(i + 1) % pts.Count].GetAsVector());
            if (n.IsZeroLength())
                return arc != null ? arc.N : Vector3d.ZAxis;
            // The plane's normal, taken on the side of the Z axis where that is defined.
            n = n.GetNormal();
            return n.Z < 0 || (n.Z == 0 && (n.Y < 0 || (n.Y == 0 && n.X < 0))) ? -n : n;
        }

        public double SignedArea(Vector3d normal)
        {
            double sum = 0;
            foreach (var s in Segs)
            {
                sum += 0.5 * s.Start.GetAsVector().CrossProduct(s.End.GetAsVector()).DotProduct(normal);
                if (s is ArcSeg a)
                {
                    double sweep = a.N.DotProduct(normal) >= 0 ? a.Sweep : -a.Sweep;
                    sum += 0.5 * a.R * a.R * (sweep - Math.Sin(sweep));
                }
            }
            return sum;
        }
    }

    /// <summary>A 3D solid. The stand-in has no solid modeller: modelling operations throw eNotImplementedYet.</summary>
    public class Solid3d : Entity
    {
        public Solid3d() { }

        private static Runtime.Exception NoModeller() =>
            new Runtime.Exception(ErrorStatus.NotImplementedYet, "The AutoCAD stand-in has no solid modeller.");

        public void Extrude(Region region, double height, double taperAngle) => throw NoModeller();
        public void ExtrudeAlongPath(Region region, Curve path, double taperAngle) => throw NoModeller();
        public void CreateRevolvedSolid(Entity revolveEntity, Point3d axisPoint, Vector3d axisDir, double revolveAngle, double startAngle, RevolveOptions revolveOptions) => throw NoModeller();
        public void Revolve(Region region, Point3d axisPoint, Vector3d axisDir, double angleOfRevolution) => throw NoModeller();
        public Solid3d Slice(Plane plane, bool getNegHalfToo) => throw NoModeller();
        public void Slice(Plane plane) => throw NoModeller();
        public void BooleanOperation(BooleanOperationType operation, Solid3d solid) => throw NoModeller();
        public void CreateBox(double xLen, double yLen, double zLen) => throw NoModeller();
        /// <summary>
        /// IsNull is always true in this stub, unlike AutoCAD, where a Solid3d reports false once
        /// it holds solid geometry.
        /// </summary>
        public bool IsNull => true;

        internal override void ApplyTransform(Matrix3d transform) { }
        internal override bool TryGetExtents(out Extents3d extents) { extents = new Extents3d(); return false; }
        public override void Explode(DBObjectCollection entitySet) => throw NoModeller();
    }

    public sealed class RevolveOptions
    {
        public double DraftAngle { get; set; }
        public double TwistAngle { get; set; }
    }

    /// <summary>An image file the drawing refers to; Load reads its pixel size.</summary>
    public class RasterImageDef : DBObject
    {
        internal string _sourceFileName = "", _activeFileName = "";
        internal double _width, _height;
        [NonSerialized] internal bool _loaded;

        private const string ImageDictionaryKey = "ACAD_IMAGE_DICT";

        public string SourceFileName { get => _sourceFileName; set { AssertWriteEnabled(); _sourceFileName = value ?? ""; } }
        public string ActiveFileName { get => _activeFileName; set { AssertWriteEnabled(); _activeFileName = value ?? ""; } }
        public bool IsLoaded => _loaded;
        public Vector2d Size => new Vector2d(_width, _height);
        public Vector2d ResolutionMMPerPixel => new Vector2d(1, 1);

        /// <summary>Reads the image's size in pixels; throws eFileNotFound when the file is not there.</summary>
        public void Load()
        {
            AssertWriteEnabled();
            var file = !string.IsNullOrEmpty(_activeFileName) ? _activeFileName : _sourceFileName;
            if (!File.Exists(file))
                throw new Runtime.Exception(ErrorStatus.FileNotFound, file);
            using (var image = System.Drawing.Image.FromFile(file))
            {
                _width = image.Width;
                _height = image.Height;
            }
            _loaded = true;
        }

        /// <summary>
        /// The modifyDatabase argument is ignored here and only the loaded flag is cleared; in
        /// AutoCAD it decides whether the unload is recorded in the drawing.
        /// </summary>
        public void Unload(bool modifyDatabase) { _loaded = false; }

        public static ObjectId GetImageDictionary(Database database)
        {
            var nod = database.Get<DBDictionary>(database.NamedObjectsDictionaryId);
            return nod.Contains(ImageDictionaryKey) ? nod.GetAt(ImageDictionaryKey) : ObjectId.Null;
        }

        public static ObjectId CreateImageDictionary(Database database)
        {
            var existing = GetImageDictionary(database);
            if (!existing.IsNull)
                return existing;
            var nod = database.Get<DBDictionary>(database.NamedObjectsDictionaryId);
            var dict = new DBDictionary();
            database.AddObject(dict, nod.ObjectId);
            nod._entries.Set(ImageDictionaryKey, dict.ObjectId);
            return dict.ObjectId;
        }
    }

    /// <summary>An image placed in the drawing: its origin and the two edge vectors.</summary>
    public class RasterImage : Entity
    {
        internal ObjectId _imageDefId;
        internal Point3d _origin;
        internal Vector3d _u = Vector3d.XAxis, _v = Vector3d.YAxis;
        internal bool _showImage = true, _imageTransparency;
        internal short _brightness = 50, _contrast = 50, _fade;

        private static bool _reactors = true;
        /// <summary>
        /// Here this only stores a private flag that no code in this class reads, so it has no
        /// effect; in AutoCAD it turns on the reactors that keep images tied to their definitions.
        /// </summary>
        public static void EnableReactors(bool enable) { _reactors = enable; }

        public ObjectId ImageDefId { get => _imageDefId; set { AssertWriteEnabled(); _imageDefId = value; } }
        public CoordinateSystem3d Orientation
        {
            get => new CoordinateSystem3d(_origin, _u, _v);
            set { AssertWriteEnabled(); _origin = value.Origin; _u = value.Xaxis; _v = value.Yaxis; }
        }
        public bool ShowImage { get => _showImage; set { AssertWriteEnabled(); _showImage = value; } }
        public bool ImageTransparency { get => _imageTransparency; set { AssertWriteEnabled(); _imageTransparency = value; } }
        public short Brightness { get => _brightness; set { AssertWriteEnabled(); _brightness = value; } }
        public short Contrast { get => _contrast; set { AssertWriteEnabled(); _contrast = value; } }
        public short Fade { get => _fade; set { AssertWriteEnabled(); _fade = value; } }
        public double Width => _u.Length;
        public double Height => _v.Length;

        public void AssociateRasterDef(RasterImageDef imageDef)
        {
            AssertWriteEnabled();
            _imageDefId = imageDef.ObjectId;
        }

        internal override void ApplyTransform(Matrix3d m)
        {
            _u = m * _u;
            _v = m * _v;
            _origin = m * _origin;
        }

        internal override bool TryGetExtents(out Extents3d extents) =>
            ExtentsOf(new[] { _origin, _origin + _u, _origin + _v, _origin + _u + _v }, out extents);
    }

    public enum FindFileHint
    {
        Default = 0,
        FontFile = 1,
        CompiledShapeFile = 2,
        TrueTypeFontFile = 3,
        EmbeddedImageFile = 4,
        XRefDrawing = 5,
        PatternFile = 6,
        ArxApplication = 7,
        FontMapFile = 8,
        UnderlayFile = 9,
    }

    /// <summary>Host services of the drawing database layer.</summary>
    public class HostApplicationServices
    {
        public static HostApplicationServices Current { get; } = new HostApplicationServices();

        protected HostApplicationServices() { }

        public static Database WorkingDatabase
        {
            get => ApplicationServices.Core.Application.WorkingDatabaseOrNull;
            set => ApplicationServices.Core.Application.SetWorkingDatabase(value);
        }

        /// <summary>Finds a file: as given, beside the drawing, then on the host's support path; throws eFileNotFound.</summary>
        public virtual string FindFile(string fileName, Database database, FindFileHint hint)
        {
            if (File.Exists(fileName))
                return Path.GetFullPath(fileName);
            if (database != null && !string.IsNullOrEmpty(database.Filename))
            {
                var beside = Path.Combine(Path.GetDirectoryName(database.Filename) ?? "", Path.GetFileName(fileName));
                if (File.Exists(beside))
                    return beside;
            }
            var found = ApplicationServices.Core.Application.FindFileOnSearchPath(fileName);
            if (found != null)
                return found;
            throw new Runtime.Exception(ErrorStatus.FileNotFound, fileName);
        }

        /// <summary>
        /// These four values are fixed strings in this stub; AutoCAD returns the registry root
        /// keys, product name and program name of the running product.
        /// </summary>
        public string UserRegistryProductRootKey => @"Software\Autodesk\AutoCAD\StandIn";
        public string MachineRegistryProductRootKey => @"Software\Autodesk\AutoCAD\StandIn";
        public string Product => "AutoCAD stand-in";
        public string Program => "acad";
        public LayoutManager LayoutManager => LayoutManager.Current;
    }
}
