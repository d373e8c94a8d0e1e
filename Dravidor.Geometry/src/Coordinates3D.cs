/*
 * Holds a coordinate system as an origin point and three axis vectors. It can be built from the
 * world axes, a matrix, a plane or normal, or another system, and it can be transformed, turned
 * into UCS/WCS matrices, matched axis by axis against vectors or another system, and written to
 * and read from text. Property setters store new instances built from the value, while getters
 * hand out the held instances, so CopyFrom, TransformBy and any change made to a returned axis
 * alter this system in place.
 */
using Dravidor.Business;
using Dravidor.Geometry;
using System;
using System.Linq;
using System.Text;

namespace Dravidor.Geometry
{
    /// <summary>
    /// Coordinates, which can also be arbitrary given two orthonormal vectors
    /// </summary>
    [Serializable]
    public class Coordinates3D
    {
        /// <summary>
        /// ToString writes these labels and the comma, and FromString splits on them, so changing
        /// any one changes both the text layout and what can be read back.
        /// </summary>
        public const string ORIGIN = "Origin ";
        public const string X_AXIS = "X Axis ";
        public const string Y_AXIS = "Y Axis ";
        public const string Z_AXIS = "Z Axis ";
        public const string COMMA = ", ";


        /// <summary>
        /// Axis indices shared by the indexer, ClosestAxis, ChooseClosestAxis and ShortestAxis: 0
        /// is X, 1 is Y and 2 is Z.
        /// </summary>
        public const int X = 0, Y = 1, Z = 2;
        Point3D m_origin; Vector3D m_xAxis; Vector3D m_yAxis; Vector3D m_zAxis;
        public Coordinates3D() { SetToWcs(); }
        /// <summary>
        /// Coordinate system
        /// </summary>
        public Coordinates3D(Point3D origin, Vector3D xAxis, Vector3D yAxis, Vector3D zAxis)
        {
            Origin = new Point3D(origin); XAxis = new Vector3D(xAxis); YAxis = new Vector3D(yAxis); ZAxis = new Vector3D(zAxis);
        }
        /// <summary>
        /// Coordinate system from the transformation matrix
        /// </summary>
        public Coordinates3D(Matrix3D xform) { xform.CoordinateSystem(out m_origin, out m_xAxis, out m_yAxis, out m_zAxis); }
        /// <summary>
        /// Coordinate system from the existing one
        /// </summary>
        public Coordinates3D(Coordinates3D rhs) { this.SetFrom(rhs); }
        /// <summary>
        /// Coordinate system from the plane
        /// </summary>
        public Coordinates3D(Plane3D plane) { this.SetFromPlane(plane); }
        /// <summary>
        /// Goes through the copy constructor and SetFrom, so the clone holds its own new instances
        /// for the origin and each axis.
        /// </summary>
        public Coordinates3D Clone() { return new Coordinates3D(this); }
        /// <summary>
        /// The getter returns the held point, so a caller who changes it changes this system.
        /// </summary>
        public Point3D Origin
        {
            get { return m_origin; }
            set { m_origin = new Point3D(value); }
        }
        public Vector3D XAxis
        {
            get { return m_xAxis; }
            set { m_xAxis = new Vector3D(value); }
        }
        public Vector3D YAxis
        {
            get { return m_yAxis; }
            set { m_yAxis = new Vector3D(value); }
        }
        public Vector3D ZAxis
        {
            get { return m_zAxis; }
            set { m_zAxis = new Vector3D(value); }
        }
        public void SetToWcs()
        {
            // Point3D.Origin and the axis properties give new instances on each read, so the
            // in-place CopyFrom and TransformBy change only this system.
            m_origin = Point3D.Origin;
            m_xAxis = Vector3D.XAxis;
            m_yAxis = Vector3D.YAxis;
            m_zAxis = Vector3D.ZAxis;
        }
        /// <summary>
        /// Unlike CopyFrom, this replaces each member through its setter, so objects taken earlier
        /// from the getters stop belonging to this system.
        /// </summary>
        public void SetFrom(Coordinates3D rhs)
        {
            this.Origin = rhs.Origin;
            this.XAxis = rhs.XAxis;
            this.YAxis = rhs.YAxis;
            this.ZAxis = rhs.ZAxis;
        }
        /// <summary>
        /// Writes into the instances already held, so references taken earlier from the getters
        /// stay attached and see the new values.
        /// </summary>
        public void CopyFrom(Coordinates3D rhs)
        {
            Origin.CopyFrom(rhs.Origin);
            XAxis.CopyFrom(rhs.XAxis);
            YAxis.CopyFrom(rhs.YAxis);
            ZAxis.CopyFrom(rhs.ZAxis);
        }
        public void SetFromNormal(Vector3D normal) 
        {
            SetFromPlane(Point3D.Origin, normal);
        }
        public void SetFromPlane(Plane3D plane)
        {
            SetFromPlane(plane.Point, plane.Normal);
        }
        public void SetFromPlane(Point3D pointOnPlane, Vector3D normal)
        {
            this.Origin = pointOnPlane;
            // ZAxis must be set first because ChooseXYaxis runs on the stored Z axis. Its out
            // parameters write straight into the fields and bypass the setters.
            this.ZAxis = normal; this.ZAxis.ChooseXYaxis(out m_xAxis, out m_yAxis);
        }
        public void TransformBy(Matrix3D xform)
        {
            // Moves the held instances in place. TransformedCopy clones first so that the original
            // stays unchanged.
            Origin.TransformBy(xform);
            XAxis.TransformBy(xform);
            YAxis.TransformBy(xform);
            ZAxis.TransformBy(xform);
        }
        public Coordinates3D TransformedCopy(Matrix3D xform) 
        {
            Coordinates3D that = new Coordinates3D(this);
            that.TransformBy(xform);
            return that;
        }
        public void TransformIfNotVisited(Matrix3D xform, VisitedHelper visited) 
        {
            // With a null helper the system is always transformed. Otherwise a system already
            // recorded is skipped, so one shared by several owners moves once, and the same helper
            // is handed on to each member.
            if (visited != null)
            {
                if (visited.Has(this)) return;
                visited.Add(this);
            }
            Origin.TransformIfNotVisited(xform, visited);
            XAxis.TransformIfNotVisited(xform, visited);
            YAxis.TransformIfNotVisited(xform, visited);
            ZAxis.TransformIfNotVisited(xform, visited);
        }
        public Matrix3D UcsToWcs() { return Matrix3D.UcsToWcs(Origin, XAxis, YAxis, ZAxis); }
        public Matrix3D WcsToUcs() { return Matrix3D.WcsToUcs(Origin, XAxis, YAxis, ZAxis); }
        public static Matrix3D MakeMatrix(Coordinates3D from, Coordinates3D to) { return Matrix3D.AlignCoordinateSystem(from, to); }
        /// <summary>
        /// For each axis (X, Y, Z) will choose the closest of the other set provided as argument. Result is An array in XX, YY, ZZ order
        /// </summary>
        public int[] ClosestAxis(Coordinates3D coords) 
        {
            // Each entry is an index into coords, not into this system: entry 0 is the axis of
            // coords closest to this X axis. Two entries may name the same axis.
            var sequence = new int[] { coords.ChooseClosestAxis(XAxis), coords.ChooseClosestAxis(YAxis), coords.ChooseClosestAxis(ZAxis)};
            return sequence;
        }
        /// <summary>
        /// Find the axis closest to the vector and not taking into account the sign of each axis
        /// </summary>
        public int ChooseClosestAxis(Vector3D vector)
        {
            double[] angles = new double[] { XAxis.AngleTo(vector), YAxis.AngleTo(vector), ZAxis.AngleTo(vector) };
            int selected = 0; double ang = double.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                // After Radians2PI, an angle above π/2 becomes π minus itself, so a vector nearly
                // opposite an axis still counts as close to it. For angles of 1.2, 1.5 and 3.1 to
                // X, Y and Z, Z folds to about 0.04 and index 2 wins. On a tie, strict less-than
                // keeps the earlier axis.
                double angle = angles[i]; angle = angle.Radians2PI();
                if (angle > System.Math.PI / 2.0) angle = System.Math.PI - angle;
                if (angle < ang) { selected = i; ang = angle; }
            }
            return selected;
        }
        /// <summary>
        /// Choose closest axis and return the actual vector on this coordinate system correlated
        /// </summary>
        public Vector3D ClosestVectorTo(Vector3D vector) { return this[ChooseClosestAxis(vector)]; }
        /// <summary>
        /// With a normal of a plane, find the axis of a coordinate system that is shorter
        /// </summary>
        public int ShortestAxis(Vector3D normal)
        {
            // Each axis is mapped by the WorldToPlane matrix for the normal and measured by its X
            // and Y parts only. The smallest length wins, and the earlier axis wins a tie.
            var wtpMatrix = Dravidor.Geometry.Matrix3D.WorldToPlane(normal);
            int index = 0; double len = double.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                Vector3D axis;
                switch (i)
                {
                    case 0: axis = this.XAxis; break;
                    case 1: axis = this.YAxis; break;
                    default: axis = this.ZAxis; break;
                }
                axis = axis.TransformedCopy(wtpMatrix);
                var l = System.Math.Sqrt(axis.X * axis.X + axis.Y * axis.Y);
                if (l < len) { index = i; len = l; }
            }
            return index;
        }
        /// <summary>
        /// Indices 0 to 2 map to X, Y and Z, and any other index throws IndexOutOfRangeException.
        /// The setter goes through the property setters.
        /// </summary>
        public Vector3D this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return this.XAxis;
                    case 1: return this.YAxis;
                    case 2: return this.ZAxis;
                    default: throw new System.IndexOutOfRangeException();
                }
            }
            set
            {
                switch (index)
                {
                    case 0: this.XAxis = value; break;
                    case 1: this.YAxis = value; break;
                    case 2: this.ZAxis = value; break;
                    default: throw new System.IndexOutOfRangeException();
                }
            }
        }
        public override string ToString()
        {
            // Writes four lines, each a label followed by three numbers joined by comma-space and
            // formatted in the current culture.
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("{0}{1}{2}{3}{4}{5}", ORIGIN, Origin.X, COMMA, Origin.Y, COMMA, Origin.Z); builder.AppendLine();
            builder.AppendFormat("{0}{1}{2}{3}{4}{5}", X_AXIS, this.XAxis.X, COMMA, this.XAxis.Y, COMMA, this.XAxis.Z); builder.AppendLine();
            builder.AppendFormat("{0}{1}{2}{3}{4}{5}", Y_AXIS, this.YAxis.X, COMMA, this.YAxis.Y, COMMA, this.YAxis.Z); builder.AppendLine();
            builder.AppendFormat("{0}{1}{2}{3}{4}{5}", Z_AXIS, this.ZAxis.X, COMMA, this.ZAxis.Y, COMMA, this.ZAxis.Z); builder.AppendLine();
            return builder.ToString();
        }
        public static Coordinates3D FromString(string values)
        {
            var delim = new string[] { ORIGIN, X_AXIS, Y_AXIS, Z_AXIS, COMMA, Environment.NewLine };
            // Every label follows an empty piece, so a full text splits into at least 16 pieces:
            // the origin at 1 to 3, X at 5 to 7, Y at 9 to 11 and Z at 13 to 15. Fewer pieces
            // return null.
            var strs = values.Split(delim, StringSplitOptions.None); if (strs.Length < 16) return null;
            Coordinates3D csys = new Coordinates3D();
            double x, y, z;
            // The TryParse results are not checked, so a piece that fails to parse leaves that
            // coordinate at 0.
            double.TryParse(strs[1], out x); double.TryParse(strs[2], out y); double.TryParse(strs[3], out z);
            csys.Origin = new Point3D(x, y, z);
            double.TryParse(strs[5], out x); double.TryParse(strs[6], out y); double.TryParse(strs[7], out z);
            csys.XAxis = new Vector3D(x, y, z);
            double.TryParse(strs[9], out x); double.TryParse(strs[10], out y); double.TryParse(strs[11], out z);
            csys.YAxis = new Vector3D(x, y, z);
            double.TryParse(strs[13], out x); double.TryParse(strs[14], out y); double.TryParse(strs[15], out z);
            csys.ZAxis = new Vector3D(x, y, z);
            return csys;
        }
    }
}
