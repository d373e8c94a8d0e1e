using System;
using System.Text;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Dravidor.Business;
using Dravidor.Geometry;

namespace Dravidor.AutoCAD
{
    public class Coordinates
    {
        #region Common Coordinate Systems
        /// <summary>
        /// The world coordinate system.
        /// </summary>
        public static Coordinates WCS
        {
            get
            {
                // A new instance on every get, so a caller can change it without affecting other
                // callers.
                return new Coordinates();
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The origin point of this coordinate system.
        /// </summary>
        public Point3d Origin { get; set; }

        /// <summary>
        /// Unit vector on the X axis.
        /// </summary>
        public Vector3d XAxis { get; set; }

        /// <summary>
        /// Unit vector on the Y axis.
        /// </summary>
        public Vector3d YAxis { get; set; }

        /// <summary>
        /// Unit vector on the Z axis.
        /// </summary>
        public Vector3d ZAxis { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor creates the WCS.
        /// </summary>
        public Coordinates()
        {
            SetToWCS();
        }

        /// <summary>
        /// Construct from the specified axes.
        /// </summary>
        /// <param name="origin">The origin of the coordinate system in world coordinates.</param>
        /// <param name="xAxis">Unit vector in the X direction.</param>
        /// <param name="yAxis">Unit vector in the Y direction.</param>
        /// <param name="zAxis">Unit vector in the Z direction.</param>
        public Coordinates(Point3d origin, Vector3d xAxis, Vector3d yAxis, Vector3d zAxis)
        {
            Origin = origin;
            XAxis = xAxis;
            YAxis = yAxis;
            ZAxis = zAxis;
        }
        public Coordinates(Point3D origin, Vector3D xAxis, Vector3D yAxis, Vector3D zAxis = null)
        {
            Origin = origin.AsAcadPoint3d();
            XAxis = xAxis.AsAcadVector3d();
            YAxis = yAxis.AsAcadVector3d();
            // With no Z given, Z is X cross Y and is not normalized, so its length is the product
            // of the X and Y lengths times the sine of the angle between them.
            if (zAxis != null)
                ZAxis = zAxis.AsAcadVector3d();
            else
                ZAxis = XAxis.CrossProduct(YAxis);
        }

        /// <summary>
        /// Construct from origin and points on XAxis and YAxis.
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="pointOnX"></param>
        /// <param name="pointOnY"></param>
        public Coordinates(Point3d origin, Point3d pointOnX, Point3d pointOnY)
        {
            SetFrom(origin, pointOnX, pointOnY);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="rhs"></param>
        public Coordinates(Coordinates rhs)
        {
            SetFrom(rhs);
        }

        /// <summary>
        /// Construct from a transformation matrix.
        /// </summary>
        /// <param name="xform"></param>
        public Coordinates(Matrix3d xform)
        {
            SetFromMatrix(xform, normalize: true);
        }

        /// <summary>
        /// Construct from a normal vector. Think of normal vector 
        /// as normal to XY plane and resulting Z axis.
        /// </summary>
        /// <param name="normal"></param>
        public Coordinates(Vector3d normal)
        {
            SetFromNormal(normal);
        }

        /// <summary>
        /// Construct from plane at origin. Our plane is a normal vector
        /// and a distance from origin.
        /// </summary>
        /// <param name="plane"></param>
        public Coordinates(Plane plane)
        {
            SetFromPlane(plane);
        }

        /// <summary>
        /// Construct from a point and normal vector. Plane is ComputerGraphics
        /// format (not ObjectARX format)
        /// </summary>
        /// <param name="pointOnPlane"></param>
        /// <param name="normal"></param>
        public Coordinates(Point3d pointOnPlane, Vector3d normal)
        {
            SetFromPlane(pointOnPlane, normal);
        }

        /// <summary>
        /// Construct from new runtime coordinate class
        /// </summary>
        /// <param name="coords3D"></param>
        public Coordinates(Coordinates3D coords3D)
        {
            SetFrom(coords3D);
        }
        #endregion

        /// <summary>
        /// Establish coords from Coordinates3D.
        /// </summary>
        /// <param name="coords3D"></param>
        public void SetFrom(Coordinates3D coords3D)
        {
            Origin = coords3D.Origin.AsAcadPoint3d();
            XAxis = coords3D.XAxis.AsAcadVector3d();
            YAxis = coords3D.YAxis.AsAcadVector3d();
            ZAxis = coords3D.ZAxis.AsAcadVector3d();
        }

        /// <summary>
        /// Establish this class from another.
        /// </summary>
        /// <param name="rhs">the class we are copying from</param>
        public void SetFrom(Coordinates rhs)
        {
            Origin = rhs.Origin;
            XAxis = rhs.XAxis;
            YAxis = rhs.YAxis;
            ZAxis = rhs.ZAxis;
        }

        /// <summary>
        /// Build from incoming points. Resulting Z axis is normal
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="pointOnX"></param>
        /// <param name="pointOnY"></param>
        public void SetFrom(Point3d origin, Point3d pointOnX, Point3d pointOnY)
        {
            Origin = origin;
            // Axis lengths come from the distances to the picked points, so they are normalized
            // here. Y need not be at right angles to X; the ortho step below squares it up.
            XAxis = (pointOnX - origin).GetNormal();
            YAxis = (pointOnY - origin).GetNormal();
            // Z is derived from X and Y, so this frame is never mirrored on entry. Coincident or
            // collinear points give a zero-length Z, which the ortho step replaces with world Z.
            ZAxis = XAxis.CrossProduct(YAxis).GetNormal();
            EnsureUniScaledOrtho();
        }

        /// <summary>
        /// Reset the instance to be the world coordinate system
        /// </summary>
        public void SetToWCS()
        {
            Origin = Point3d.Origin;
            XAxis = Vector3d.XAxis;
            YAxis = Vector3d.YAxis;
            ZAxis = Vector3d.ZAxis;
        }

        public void SetUcs()
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            // Needs an active document. The editor's current UCS matrix maps the UCS to world,
            // which is the form this method expects.
            SetFromMatrix(ed.CurrentUserCoordinateSystem);
        }

        /// <summary>
        /// Make the instace CS from the argument. Transform assumed to
        /// be from a UCS (those are by definition, coming from WCS.
        /// </summary>
        /// <param name="xform"></param>
        public void SetFromMatrix(Matrix3d xform, bool normalize = true)
        {
            // Origin and axes are read straight from the matrix columns. Without normalizing, any
            // scale in the matrix stays in the axis lengths.
            CoordinateSystem3d cs = xform.CoordinateSystem3d;
            Origin = cs.Origin;
            XAxis = cs.Xaxis;
            YAxis = cs.Yaxis;
            ZAxis = cs.Zaxis;
            if (normalize)
                Normalize();
        }

        /// <summary>
        /// Set us from a normal vector to a plane
        /// </summary>
        /// <param name="normal"></param>
        public void SetFromNormal(Vector3d normal)
        {
            // The in-plane X and Y are picked by the library's arbitrary-axis rule for this
            // normal, so only Z is set by the caller.
            Matrix3d xform = Matrix3d.PlaneToWorld(normal.GetNormal());
            SetFromMatrix(xform, normalize: true);
        }

        /// <summary>
        /// Set us from an AutoCAD ObjectARX plane.
        /// </summary>
        /// <param name="plane"></param>
        public void SetFromPlane(Plane plane)
        {
            Matrix3d xform = Matrix3d.PlaneToWorld(plane);
            SetFromMatrix(xform, normalize: true);
        }

        /// <summary>
        /// Set us from a Plane-like components in ComputerGraphics format
        /// </summary>
        /// <param name="pointOnPlane"></param>
        /// <param name="normal"></param>
        public void SetFromPlane(Point3d pointOnPlane, Vector3d normal)
        {
            // Plane holds a native object, so it is disposed after use. The normal is normalized
            // before it is passed in.
            using (Plane plane = new Plane(pointOnPlane, normal.GetNormal()))
                SetFromPlane(plane);
        }

        /// <summary>
        /// Make sure our normals are normal
        /// </summary>
        public void Normalize()
        {
            XAxis = XAxis.GetNormal();
            YAxis = YAxis.GetNormal();
            ZAxis = ZAxis.GetNormal();
        }

        /// <summary>
        /// If we are not UniScaledOrtho, ReBuild us into an orthagoned
        /// coordinate system. (MakeUniScaledOrtho is better known as MakeOrtho)
        /// Make us more orthonormal: Force any violation to be consistent
        /// with our Z axis.  Scale and shear and mirror are preserved.
        /// Mirror is entirely in X.
        /// </summary>
        public void EnsureUniScaledOrtho()
        {
            if (!IsUniScaledOrtho)
                MakeUniScaledOrtho();
        }

        /// <summary>
        /// This version respects zAxis, so mirror is indicated in XAxis.
        /// Ensure us to be an orthonormalized UCS.  We are UcsOrtho by nature.
        /// XAxis is negated for mirror image. Because here, we always
        /// adjust only the X axis because a mirror image must be pure z
        /// for AutoCAD to recognize it. We are generally dealing with a
        /// CS that is not true WCS (with mirror), but AutoCAD will be
        /// choking on the Z axis, not X, so the test for the mirror must
        /// negate any Z axis contribution.
        /// </summary>
        public void MakeUniScaledOrtho()
        {
            // Z is normalized first because the X and Y rebuild below cross against it; a
            // zero-length Z falls back to world Z so the cross products below are not zero.
            ZAxis = ZAxis.GetNormal();
            if (ZAxis.IsZeroLength())
                ZAxis = Vector3d.ZAxis;

            // A zero-length X, such as when pointOnX equals the origin, falls back to world X. If
            // X is parallel to Z, the cross products below become zero-length.
            XAxis = XAxis.GetNormal();
            if (XAxis.IsZeroLength())
                XAxis = Vector3d.XAxis;

            // Y is rebuilt as Z cross X, so it is perpendicular to both; Z is taken as the fixed
            // reference and is never altered past this point.
            Vector3d newY = ZAxis.CrossProduct(XAxis).GetNormal();
            // Z cross X with Y first gives a vector perpendicular to Y and Z, which is the X
            // direction. It is stored in newZ but ends up assigned to XAxis.
            Vector3d newZ = newY.CrossProduct(ZAxis).GetNormal();

            // these next two lines due to log-6140
            if (Vector3dExtensions.DotProductRounded(newY, YAxis) < 0)
                YAxis = -newY;
            else
                YAxis = newY;

            // If the old X pointed against the rebuilt one, the sign is kept, so a mirrored frame
            // stays mirrored and the mirror is carried only in X.
            if (Vector3dExtensions.DotProductRounded(XAxis, newZ) < 0)  // log 3128
                XAxis = -newZ;
            else
                XAxis = newZ;
        }


        /// <summary>
        /// true if we build axes as if they were (mostly)
        /// the world coordinate system.
        /// </summary>
        public bool IsUniScaledOrtho
        {
            get
            {
                // Builds the world-to-this-frame matrix so the library test checks for equal axis
                // lengths and right angles; mirror and translation are allowed through it.
                Matrix3d xform = Matrix3d.AlignCoordinateSystem(
                    Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                    Origin, XAxis, YAxis, ZAxis);
                return xform.IsUniscaledOrtho();
            }
        }

        /// <summary>
        /// Needed to work with object managers
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            Coordinates rhs = obj as Coordinates;
            // When the argument is not a Coordinates, this falls back to reference equality.
            if (rhs == null)
                return base.Equals(obj);
            else
                return IsSame(rhs);
        }

        public override int GetHashCode()
        {
            // The hash combines the exact component values, while IsSame compares within the
            // library's default tolerance. Two frames that count as the same can therefore hash
            // differently.
            return Origin.GetHashCode() + XAxis.GetHashCode() + YAxis.GetHashCode() + ZAxis.GetHashCode();
        }

        public bool IsSame(Coordinates rhs)
        {
            // Every part is compared within the library's default tolerance. Direction matters, so
            // a flipped axis is not the same.
            if (Origin.IsEqualTo(rhs.Origin))
                if (XAxis.IsEqualTo(rhs.XAxis))
                    if (YAxis.IsEqualTo(rhs.YAxis))
                        return ZAxis.IsEqualTo(rhs.ZAxis);
            return false;
        }

        /// <summary>
        /// Readable form of the arguments as components (x,y,z points
        /// and vectors).  Different letters in front of each to aid
        /// legibility for developers.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Output looks like "O0,0,0;X1,0,0;Y0,1,0;Z0,0,1;" for world coordinates, with numbers
            // formatted in the current culture.
            string template = "{0}{1},{2},{3};";
            StringBuilder buffer = new StringBuilder();
            buffer.AppendFormat(template, 'O', Origin.X, Origin.Y, Origin.Z);
            buffer.AppendFormat(template, 'X', XAxis.X, XAxis.Y, XAxis.Z);
            buffer.AppendFormat(template, 'Y', YAxis.X, YAxis.Y, YAxis.Z);
            buffer.AppendFormat(template, 'Z', ZAxis.X, ZAxis.Y, ZAxis.Z);
            return buffer.ToString();
        }

        #region Transforming and utility functions
        
        /// <summary>
        /// Create the transformation matrix to get from one coords to another.
        /// The matrix is OCS/ECS only - i.e. only affects a planar X,Y
        /// Output Matrix only is used for aligning the coordinate axes (LUCS)
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public static Matrix3d MakeMatrix(Coordinates from, Coordinates to)
        {
            // The matrix maps the frame "from" onto the frame "to". Parameter order sets the
            // direction, as UcsToWcs and WcsToUcs show with the same call and the arguments
            // swapped.
            return Matrix3dExtensions.AlignOrtho(
                from.Origin, from.XAxis, from.YAxis, from.ZAxis,
                to.Origin, to.XAxis, to.YAxis, to.ZAxis);
        }
        
        /// <summary>
        /// Create the transformation matrix to get from us
        /// to the world coordinate system.
        /// </summary>
        /// <returns></returns>
        public Matrix3d UcsToWcs()
        {
            return Matrix3dExtensions.AlignOrtho(
                Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                Origin, XAxis, YAxis, ZAxis);
        }

        /// <summary>
        /// Create the transformation matrix to get from the
        /// world coordinate system to us.
        /// </summary>
        /// <returns></returns>
        public Matrix3d WcsToUcs()
        {
            return Matrix3dExtensions.AlignOrtho(
                Origin, XAxis, YAxis, ZAxis,
                Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis);
        }

        /// <summary>
        /// Recompute us according to this transform
        /// </summary>
        /// <param name="xform"></param>
        public void TransformBy(Matrix3d xform)
        {
            Origin = Origin.TransformBy(xform);
            // Axes are transformed as vectors, so translation does not affect them but scale and
            // shear do. Axes may stop being unit length after this.
            XAxis = XAxis.TransformBy(xform);
            YAxis = YAxis.TransformBy(xform);
            ZAxis = ZAxis.TransformBy(xform);
        }

        /// <summary>
        /// Get a stand-alone copy of us that has been transformed.
        /// </summary>
        /// <param name="xform"></param>
        /// <returns></returns>
        public Coordinates GetTransformedCopy(Matrix3d xform)
        {
            // Works on a copy, so this instance is left unchanged.
            Coordinates ret = new Coordinates(this);
            ret.TransformBy(xform);
            return ret;
        }

        /// <summary>
        /// Create an array of integers from the
        /// closest axes indeces for each of our
        /// axes.
        /// </summary>
        /// <param name="coords"></param>
        /// <returns></returns>
        public int[] ClosestAxis(Coordinates coords)
        {
            // Each entry is the index of the axis in coords that lies nearest to this frame's X, Y
            // and Z in turn. Two entries can share the same index.
            int[] ret = new int[3] { 
                coords.ChooseClosestAxis(XAxis),  //0
                coords.ChooseClosestAxis(YAxis),  //1
                coords.ChooseClosestAxis(ZAxis)}; //2
            return ret;
        }

        /// <summary>
        /// For equality, they do not
        /// have to point the same way. but parallel
        /// is algined, 
        /// </summary>
        /// <param name="vector"></param>
        /// <returns></returns>
        public int ChooseClosestAxis(Vector3d vector)
        {
            // Picks which of this frame's axes lies closest to the vector, returning 0, 1 or 2 for
            // X, Y or Z.
            double[] angles = new double[3] {
                XAxis.GetAngleTo(vector),
                YAxis.GetAngleTo(vector),
                ZAxis.GetAngleTo(vector)};
            double testf;
            int ret = 0;
            double leastAngle = Double.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                testf = angles[i];
                // Angles are folded so that an axis pointing opposite the vector counts as
                // aligned. For example, 170 degrees becomes 10 degrees and beats an axis at 30
                // degrees.
                testf = GeometryHelper.Radians2PI(testf);
                if (testf > Math.PI / 2)
                    testf = Math.PI - testf;
                // Strict less-than means that on a tie the lower index wins, so X is preferred
                // over Y and Y over Z.
                if (testf < leastAngle)
                {
                    ret = i;
                    leastAngle = testf;
                }
            }
            return ret;
        }

        /// <summary>
        /// Find the axis that the arguement vector projects
        /// along the shortest or narrowest view vector. The axis that is most
        /// nearly pointing along the argument vector. Lower numbers here
        /// generate better results for determining the elevation value
        /// because the viewlength is smaller
        /// </summary>
        /// <param name="normal"></param>
        /// <returns></returns>
        public int ShortestAxis(Vector3d normal)
        {
            // start with our own CS, then transform to that CS.
            Matrix3d xform = Matrix3d.WorldToPlane(normal);
            int ret = 0;
            double narrowLength = Double.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                Vector3d axis;
                switch (i)
                {
                    case 0:
                        axis = XAxis;
                        break;
                    case 1:
                        axis = YAxis;
                        break;
                    default:
                        axis = ZAxis;
                        break;
                }
                // Projects each axis into a plane whose normal is the argument. The axis with the
                // shortest projected XY length is the one most nearly along the normal; a length
                // of 0 means it is exactly parallel.
                axis = axis.TransformBy(xform);
                Vector2d view = new Vector2d(axis.X, axis.Y);
                double viewLength = view.Length;
                // With strict less-than, equal lengths keep the lower axis index.
                if (viewLength < narrowLength)
                {
                    ret = i;
                    narrowLength = viewLength;
                }
            }
            return ret;
        }


        #endregion

        /// <summary>
        /// Array indexer
        /// </summary>
        public Vector3d this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return XAxis;
                    case 1: return YAxis;
                    case 2: return ZAxis;
                }
                // Only indices 0 to 2 are valid; anything else throws.
                throw new IndexOutOfRangeException();
            }
            set
            {
                switch (index)
                {
                    case 0: XAxis = value; break;
                    case 1: YAxis = value; break;
                    case 2: ZAxis = value; break;
                    default: throw new IndexOutOfRangeException();
                }
            }
        }
        #region Calculating rotations
        public double GetRotationOnPlaneToWorld()
        {
            // Plane holds a native object and is not disposed here.
            Plane plane = new Plane(Origin, ZAxis);
            Matrix3d worldToPlane = Matrix3d.PlaneToWorld(plane);
            CoordinateSystem3d cs = worldToPlane.CoordinateSystem3d;
            // The result is the angle, measured about Z, from the plane's default in-plane X to
            // this frame's X axis.
            return Trig.AngleOnPlane(XAxis, cs.Xaxis, cs.Zaxis);
        }
        #endregion

        #region Boolean queries

        public bool IsMirrored
        {
            get
            {
                Vector3d normal = XAxis.CrossProduct(YAxis);
                // Rounded dot product against X cross Y: a negative value means the stored Z
                // points opposite the right-handed normal. Rounding keeps near-zero noise from
                // flipping the result.
                return (Vector3dExtensions.DotProductRounded(normal, ZAxis) < 0.0); 
            }
        }
        #endregion

        #region New Coordinate Conversions
        public CoordinateSystem3d ToCoordinateSystem3d()
        {
            // Only origin, X and Y are passed; the stored Z is dropped and the library builds its
            // own. A mirrored frame therefore loses its mirror here.
            return new CoordinateSystem3d(Origin, XAxis, YAxis);
        }
        public static implicit operator CoordinateSystem3d (Coordinates coords)
        {
            return coords.ToCoordinateSystem3d();
        }
        #endregion

        #region Old Conversion Code (new preferred)
        public static implicit operator Coordinates(Coordinates3D coords3D)
        {
            return new Coordinates(coords3D);
        }

        public static implicit operator Coordinates3D(Coordinates coords)
        {
            return new Coordinates3D(
                coords.Origin.AsPoint3D(),
                coords.XAxis.AsVector3D(),
                coords.YAxis.AsVector3D(),
                coords.ZAxis.AsVector3D());
        }
        #endregion
    }
}
