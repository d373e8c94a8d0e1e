namespace Dravidor.AutoCAD;

/// <summary>
/// Utility class for trigonometric and coordinate transformation calculations for AutoCAD applications.
/// </summary>
public class Trig
{
    /// <summary>
    /// Creates a transformation matrix to convert coordinates from a line's local coordinate system to WCS.
    /// </summary>
    /// <param name="pt1">The starting point of the line.</param>
    /// <param name="pt2">The ending point of the line.</param>
    /// <returns>
    /// A Matrix3d that transforms points from the line's local coordinate system to World Coordinate System (WCS).
    /// If input points are identical, the X axis is used as the line direction.
    /// </returns>
    /// <remarks>
    /// Creates an orthogonal basis where the first axis (X) follows the line direction,
    /// with remaining axes (Y, Z) determined by right-hand rule. Handles special case where
    /// the line is parallel to Y-axis by using cross product from Z-axis.
    /// </remarks>
    public static Matrix3d Line2Wcs(Point3d pt1, Point3d pt2)
    {
        var vecX = pt2 - pt1;
        if (vecX.IsZeroLength())
            vecX = Vector3d.XAxis;
        else
            vecX = vecX.GetNormal();
        Vector3d vecY,
            vecZ;
        // Crossing with Y fails when the direction is parallel to Y, so Z is used as the fallback
        // reference.
        if (vecX.IsParallelTo(Vector3d.YAxis))
            vecY = vecX.CrossProduct(Vector3d.ZAxis);
        else
            vecY = vecX.CrossProduct(Vector3d.YAxis);
        vecY = vecY.GetNormal();
        vecZ = vecY.CrossProduct(vecX);
        // The second and third axes are passed as vecZ and then vecY, so the local Y axis is the
        // one perpendicular to the reference axis crossing.
        return Matrix3dExtensions.AlignOrtho(
            Point3d.Origin,
            Vector3d.XAxis,
            Vector3d.YAxis,
            Vector3d.ZAxis,
            pt1,
            vecX,
            vecZ,
            vecY
        );
    }

    /// <summary>
    /// Creates a transformation matrix to convert coordinates from a plane's local coordinate system to WCS.
    /// </summary>
    /// <param name="pt1">The first point defining the plane's origin.</param>
    /// <param name="pt2">The second point defining the first direction vector of the plane.</param>
    /// <param name="pt3">The third point defining the second direction vector of the plane.</param>
    /// <returns>A Matrix3d that transforms points from the plane's local coordinate system to World Coordinate System (WCS).</returns>
    /// <remarks>
    /// Creates an orthogonal basis where:
    /// - The first axis (X) follows the vector from pt1 to pt2
    /// - The second axis is calculated as the cross product of (pt1 to pt2) and (pt1 to pt3)
    /// - The third axis completes the right-handed system
    /// </remarks>
    public static Matrix3d Plane2Wcs(Point3d pt1, Point3d pt2, Point3d pt3)
    {
        // If pt3 lies on the line through pt1 and pt2, the cross product is zero and the basis
        // cannot be built; callers must pass three non-collinear points.
        var vecX = (pt2 - pt1).GetNormal();
        var vecTmp = (pt3 - pt1).GetNormal();
        var vecY = vecX.CrossProduct(vecTmp).GetNormal();
        var vecZ = vecY.CrossProduct(vecX);
        // As in Line2Wcs, the plane normal is passed as the third axis, so local Z is
        // perpendicular to the plane.
        return Matrix3dExtensions.AlignOrtho(
            Point3d.Origin,
            Vector3d.XAxis,
            Vector3d.YAxis,
            Vector3d.ZAxis,
            pt1,
            vecX,
            vecZ,
            vecY
        );
    }

    /// <summary>
    /// Calculates the angle in the XY plane between two 3D points.
    /// </summary>
    /// <param name="start">The starting point of the line.</param>
    /// <param name="end">The ending point of the line.</param>
    /// <returns>
    /// The angle in radians between the positive X-axis and the line connecting the two points,
    /// measured in the XY plane. The angle ranges from -π to π radians.
    /// </returns>
    /// <remarks>
    /// This method uses Math.Atan2 to determine the angle between the line and the X-axis,
    /// taking into account the quadrant of the resulting angle. The Z coordinates
    /// of the points are ignored in the calculation.
    /// </remarks>
    public static double XYangle(Point3d start, Point3d end)
    {
        var x = end.X - start.X;
        var y = end.Y - start.Y;
        // Unlike the Point2d overload, this one is not normalized, so results fall in -π..π. For
        // example (0,0) to (0,-1) gives -π/2, not 3π/2.
        var angle = Math.Atan2(y, x);
        return angle;
    }

    /// <summary>
    /// Calculates the angle between two 2D points with respect to the X-axis.
    /// </summary>
    /// <param name="start">The starting point of the line.</param>
    /// <param name="end">The ending point of the line.</param>
    /// <returns>
    /// The angle in radians (0 to 2π) between the positive X-axis and the line from start to end point.
    /// </returns>
    /// <remarks>
    /// This method uses Math.Atan2 for angle calculation and normalizes the result using Radians2PI()
    /// to ensure the angle is within the range of [0, 2π] radians.
    /// </remarks>
    public static double XYangle(Point2d start, Point2d end)
    {
        var x = end.X - start.X;
        var y = end.Y - start.Y;
        var angle = Math.Atan2(y, x);
        return angle.Radians2PI();
    }

    /// <summary>
    /// Calculates the angle between a 3D line and the XY plane.
    /// </summary>
    /// <param name="start">The starting point of the line.</param>
    /// <param name="end">The ending point of the line.</param>
    /// <returns>
    /// The angle in radians between the line and the XY plane, normalized to the range [0, 2π].
    /// </returns>
    public static double AngleToXYPlane(Point3d start, Point3d end)
    {
        var x = end.X - start.X;
        var y = end.Y - start.Y;
        var z = end.Z - start.Z;
        // Length of the run in the XY plane; the rise over this run gives the elevation angle.
        var sqRoot = Math.Sqrt(x * x + y * y);
        if (sqRoot.IsEqualToZero())
            return z < 0 ? 3 * Math.PI / 2 : Math.PI / 2;
        // Downward slopes map into the upper range. For example, a 45° drop gives -π/4, which
        // becomes 7π/4.
        return Math.Atan(z / sqRoot).Radians2PI();
    }

    /// <summary>
    /// Calculates the angle between a vector's projection in the XY plane and the positive X-axis.
    /// </summary>
    /// <param name="vec">The 3D vector to calculate the angle for.</param>
    /// <returns>
    /// The angle in radians between the vector's XY projection and the positive X-axis.
    /// Returns 0 if the vector's X and Y components are both zero.
    /// </returns>
    /// <remarks>
    /// The angle is normalized to be in the range [0, 2π].
    /// For vectors with zero X and Y components, returns 0.
    /// </remarks>
    public static double XYangle(Vector3d vec)
    {
        // Atan2(0, 0) is 0 anyway, but the explicit check also catches near-zero components within
        // tolerance.
        if (vec.X.IsEqualToZero() && vec.Y.IsEqualToZero())
            return 0;
        return Math.Atan2(vec.Y, vec.X).Radians2PI();
    }

    /// <summary>
    /// Calculates the angle between a vector's projection in the XZ plane and the XY plane.
    /// </summary>
    /// <param name="vec">The vector to calculate the angle for.</param>
    /// <returns>
    /// The angle in radians between the vector's XZ plane projection and the XY plane.
    /// </returns>
    /// <remarks>
    /// For vectors perpendicular to the XY plane (where X=0, Y=0), returns:
    /// - 3π/2 (270°) if Z is negative
    /// - π/2 (90°) if Z is zero or positive
    /// For normal vectors, returns the angle normalized to [0, 2π].
    /// </remarks>
    public static double XZPlaneAngle(Vector3d vec)
    {
        var sqRoot = Math.Sqrt(vec.X * vec.X + vec.Y * vec.Y);
        if (sqRoot.IsEqualToZero())
            return vec.Z < 0 ? 3 * Math.PI / 2 : Math.PI / 2;
        return Math.Atan(vec.Z / sqRoot).Radians2PI();
    }

    /// <summary>
    /// Calculates the angle of reflection when an angle is mirrored across a specified angle.
    /// </summary>
    /// <param name="mirrorAngle">The angle of the mirror line in radians.</param>
    /// <param name="angle">The angle to be reflected in radians.</param>
    /// <returns>The reflected angle in radians.</returns>
    public static double MirrorAngle(double mirrorAngle, double angle)
    {
        // Reflects across the mirror line. For example, mirroring π/6 across π/4 gives π/3. The
        // result is not normalized and may be negative or above 2π.
        return 2 * mirrorAngle - angle;
    }

    #region Vector methods

    /// <summary>
    /// Defines the possible spatial relationships between two 3D vectors.
    /// </summary>
    public enum VectorDirection
    {
        Same,
        Opposite,
        SameHemisphere,
        OppositeHemisphere,
    }

    /// <summary>
    /// Compares two 3D vectors and determines their directional relationship.
    /// </summary>
    /// <param name="vector1">The first vector to compare.</param>
    /// <param name="vector2">The second vector to compare.</param>
    /// <returns>
    /// VectorDirection indicating the relationship between vectors:
    /// - Same: vectors are parallel and pointing in the same direction
    /// - Opposite: vectors are parallel but pointing in opposite directions
    /// - SameHemisphere: vectors are not parallel and have an angle of at most 90 degrees between them
    /// - OppositeHemisphere: vectors are not parallel and have an angle greater than 90 degrees between them
    /// </returns>
    /// <remarks>
    /// Uses a tolerance of 1e-10 for parallel comparison and DotProductRounded for angular comparison.
    /// </remarks>
    public static VectorDirection VectorCompare(Vector3d vector1, Vector3d vector2)
    {
        // This tolerance is much tighter than the library default, so only nearly exact parallels
        // count as Same or Opposite.
        var tol = new Tolerance(1e-10, 1e-10);
        if (vector1.IsParallelTo(vector2, tol))
        {
            if (vector1.IsCodirectionalTo(vector2, tol))
                return VectorDirection.Same;
            return VectorDirection.Opposite;
        }
        // Rounding the dot product means nearly perpendicular vectors count as SameHemisphere, not
        // OppositeHemisphere.
        if (vector1.DotProductRounded(vector2) < 0)
            return VectorDirection.OppositeHemisphere;
        return VectorDirection.SameHemisphere;
    }

    /// <summary>
    /// Calculates the angle between a vector and two axis vectors on a plane.
    /// </summary>
    /// <param name="vector">The vector to calculate the angle for.</param>
    /// <param name="xVec">The vector representing the X axis.</param>
    /// <param name="zVec">The vector to use for calculating the third axis through cross product.</param>
    /// <returns>
    /// The angle in radians between the vector and the X axis, ranging from 0 to 2π radians.
    /// The angle is measured in the plane defined by the X axis and its perpendicular.
    /// </returns>
    /// <remarks>
    /// This method normalizes the input vectors and uses the cross product of zVec and xVec
    /// to establish the perpendicular direction. The angle calculation uses Math.Atan2 and
    /// normalizes the result to the range [0, 2π].
    /// </remarks>
    public static double AngleOnPlane(Vector3d vector, Vector3d xVec, Vector3d zVec)
    {
        // Only the axes are normalized and not the vector being measured, which is fine because
        // Atan2 depends only on the ratio of the two components.
        var uvec = xVec.GetNormal();
        var wvec = zVec.GetNormal();
        // The V axis is Z × U, so positive angles turn counterclockwise when seen from the zVec
        // side.
        var vvec = wvec.CrossProduct(uvec);
        var cosa = vector.DotProduct(uvec);
        var cosb = vector.DotProduct(vvec);
        var angle = Math.Atan2(cosb, cosa);
        return angle.Radians2PI();
    }

    /// <summary>
    /// Calculates the angle between two points projected onto a plane defined by a normal vector.
    /// </summary>
    /// <param name="startPoint">The starting point of the line.</param>
    /// <param name="endPoint">The ending point of the line.</param>
    /// <param name="normal">The normal vector defining the plane.</param>
    /// <returns>The angle in radians between the two projected points.</returns>
    /// <remarks>
    /// The method transforms the points to a plane coordinate system based on the normal vector,
    /// where the normal becomes the Z-axis. The resulting angle is calculated between the
    /// X-axis and the line connecting the transformed points.
    /// </remarks>
    public static double AngleOnPlane(Point3d startPoint, Point3d endPoint, Vector3d normal)
    {
        // Both points go through the same plane matrix, so any offset along the normal does not
        // affect the angle in the plane.
        var xform = Matrix3d.WorldToPlane(normal);
        var pt1 = startPoint.TransformBy(xform);
        var pt2 = endPoint.TransformBy(xform);
        var angle = XYangle(pt1, pt2);
        return angle;
    }

    /// <summary>
    /// Determines whether a transformation matrix represents a mirrored transformation.
    /// </summary>
    /// <param name="xform">The transformation matrix to check.</param>
    /// <returns>True if the transformation is mirrored; otherwise, false.</returns>
    /// <remarks>
    /// A transformation is considered mirrored if the transformed Z axis is opposite to
    /// the cross product of the transformed X and Y axes.
    /// </remarks>
    public static bool IsMirrored(Matrix3d xform)
    {
        var xVec = Vector3d.XAxis.TransformBy(xform);
        var yVec = Vector3d.YAxis.TransformBy(xform);
        var zVec = Vector3d.ZAxis.TransformBy(xform);
        // A right-handed transform keeps Z codirectional with X × Y. Shears that are not parallel
        // fall through as neither Same nor Opposite and count as not mirrored.
        return VectorCompare(zVec, xVec.CrossProduct(yVec)) == VectorDirection.Opposite;
    }

    /// <summary>
    /// Calculates the cosine of the angle between two 3D vectors.
    /// </summary>
    /// <param name="vec1">The first vector.</param>
    /// <param name="vec2">The second vector.</param>
    /// <returns>
    /// The cosine of the angle between the two vectors, clamped to the range [-1, 1].
    /// Returns 0 if either vector has zero length.
    /// </returns>
    /// <remarks>
    /// The result is clamped between -1 and 1 to handle floating-point arithmetic errors
    /// that might result in values slightly outside this range.
    /// </remarks>
    public static double CosineTo(Vector3d vec1, Vector3d vec2)
    {
        var denom = vec1.Length * vec2.Length;
        // An exact zero check; very short but non-zero vectors still divide.
        if (denom == 0)
            return 0;
        var angle = vec1.DotProduct(vec2) / denom;
        // Rounding can push the ratio just past ±1, and Math.Acos would then return NaN.
        if (angle > 1)
            angle = 1;
        else if (angle < -1)
            angle = -1;
        return angle;
    }
    #endregion

    #region Line methods

    /// <summary>
    /// Projects a point onto a line defined by two points.
    /// </summary>
    /// <param name="pt">The point to project onto the line.</param>
    /// <param name="lineStart">The start point of the line.</param>
    /// <param name="lineEnd">The end point of the line.</param>
    /// <returns>The point on the line closest to the input point.</returns>
    public static Point3d SnapToLine(Point3d pt, Point3d lineStart, Point3d lineEnd)
    {
        return SnapToLine(pt, lineStart, lineEnd - lineStart);
    }

    /// <summary>
    /// Projects a point onto an infinite line defined by a point and a direction vector.
    /// </summary>
    /// <param name="pt">The point to project onto the line.</param>
    /// <param name="linePt">A point on the line.</param>
    /// <param name="direction">The direction vector of the line.</param>
    /// <returns>The closest point on the line to the input point.</returns>
    /// <remarks>
    /// This method performs an orthogonal projection of the point onto the line by:
    /// 1. Creating a vector from the line point to the input point
    /// 2. Projecting this vector onto the normalized direction vector
    /// 3. Adding the projection to the line point to get the snapped point
    /// </remarks>
    public static Point3d SnapToLine(Point3d pt, Point3d linePt, Vector3d direction)
    {
        var delta = pt - linePt;
        // The direction must not be zero length; it is normalized, so its magnitude does not scale
        // the result.
        var unit = direction.GetNormal();
        var dist = delta.DotProduct(unit);
        var snapped = linePt + unit * dist;
        return snapped;
    }

    /// <summary>
    /// Calculates the shortest distance from a point to a line defined by two points.
    /// </summary>
    /// <param name="pt">The point from which to measure the distance.</param>
    /// <param name="lineStart">The starting point of the line.</param>
    /// <param name="lineEnd">The ending point of the line.</param>
    /// <returns>The shortest distance from the point to the line.</returns>
    public static double DistanceToLine(Point3d pt, Point3d lineStart, Point3d lineEnd)
    {
        return DistanceToLine(pt, lineStart, lineEnd - lineStart);
    }

    /// <summary>
    /// Calculates the shortest distance from a point to an infinite line defined by a point and direction vector.
    /// </summary>
    /// <param name="pt">The point for which to calculate the distance.</param>
    /// <param name="linePt">A point on the line.</param>
    /// <param name="direction">The direction vector of the line.</param>
    /// <returns>The shortest distance from the point to the line.</returns>
    public static double DistanceToLine(Point3d pt, Point3d linePt, Vector3d direction)
    {
        var snapped = SnapToLine(pt, linePt, direction);
        return pt.DistanceTo(snapped);
    }

    /// <summary>
    /// Determines if a point lies on the line through two points within the specified tolerance.
    /// </summary>
    /// <param name="pt">The point to check.</param>
    /// <param name="lineStart">The first point on the line.</param>
    /// <param name="lineEnd">The second point on the line.</param>
    /// <param name="tolerance">The maximum allowed distance between the point and the line.</param>
    /// <returns>True if the point lies on the line within the specified tolerance; otherwise, false.</returns>
    public static bool IsOnLine(Point3d pt, Point3d lineStart, Point3d lineEnd, double tolerance)
    {
        return DistanceToLine(pt, lineStart, lineEnd) <= tolerance;
    }

    /// <summary>
    /// Determines if a point lies on the line through two points with a tolerance of 1e-10.
    /// </summary>
    /// <param name="pt">The point to check.</param>
    /// <param name="lineStart">The first point on the line.</param>
    /// <param name="lineEnd">The second point on the line.</param>
    /// <returns>True if the point lies on the line within a tolerance of 1e-10; otherwise, false.</returns>
    public static bool IsOnLine(Point3d pt, Point3d lineStart, Point3d lineEnd)
    {
        return IsOnLine(pt, lineStart, lineEnd, 1e-10);
    }

    /// <summary>
    /// Determines if a point lies on a line defined by a point and direction vector, within a specified tolerance.
    /// </summary>
    /// <param name="pt">The point to test.</param>
    /// <param name="linePt">A point on the line.</param>
    /// <param name="direction">The direction vector of the line.</param>
    /// <param name="tolerance">The maximum allowed distance between the point and the line.</param>
    /// <returns>True if the point lies on the line within the specified tolerance; otherwise, false.</returns>
    public static bool IsOnLine(Point3d pt, Point3d linePt, Vector3d direction, double tolerance)
    {
        return DistanceToLine(pt, linePt, direction) <= tolerance;
    }

    /// <summary>
    /// Determines if a point lies on a line defined by a point and direction vector (within default tolerance).
    /// </summary>
    /// <param name="pt">The point to test.</param>
    /// <param name="linePt">A point on the line.</param>
    /// <param name="direction">The direction vector of the line.</param>
    /// <returns>True if the point lies on the line within the default tolerance of 1e-10; otherwise, false.</returns>
    public static bool IsOnLine(Point3d pt, Point3d linePt, Vector3d direction)
    {
        return IsOnLine(pt, linePt, direction, 1e-10);
    }

    /// <summary>
    /// Determines if a point lies between two points on a line.
    /// </summary>
    /// <param name="point">The point to check.</param>
    /// <param name="lineStart">The starting point of the line.</param>
    /// <param name="lineEnd">The ending point of the line.</param>
    /// <returns>True if the point lies between lineStart and lineEnd (within a tolerance of 1e-10), false otherwise.</returns>
    /// <remarks>
    /// This method first projects the point onto the line, then verifies that the sum of distances
    /// from the projected point to both endpoints equals the total line length (within tolerance).
    /// </remarks>
    public static bool IsBetween(Point3d point, Point3d lineStart, Point3d lineEnd)
    {
        var snapped = SnapToLine(point, lineStart, lineEnd);
        var dist1 = lineStart.DistanceTo(snapped);
        var dist2 = lineEnd.DistanceTo(snapped);
        var distance = lineStart.DistanceTo(lineEnd);
        // The distances add up to the segment length only when the projection falls between the
        // endpoints; past either end the sum is larger.
        return dist1 + dist2 < distance + 1e-10;
    }

    /// <summary>
    /// Calculates the signed distance from a line to a point.
    /// </summary>
    /// <param name="origin">The origin of the line.</param>
    /// <param name="axis">The direction vector of the line.</param>
    /// <param name="point">The point to calculate the distance to.</param>
    /// <returns>The signed distance from the line to the point. Negative if the point is on the opposite side of the line direction.</returns>
    public static double SignedDistance(Point3d origin, Vector3d axis, Point3d point)
    {
        var snapped = SnapToLine(point, origin, axis);
        var distance = origin.DistanceTo(snapped);
        // Near zero, the distance is returned without a sign so the dot-product test is not run on
        // a vector that is only noise.
        if (distance < 1e-10)
            return distance;
        // Only the part along the axis is measured here, not the perpendicular offset; the sign
        // shows whether the projection lies before or after the origin.
        if ((axis.DotProductRounded(snapped - origin)) < 0)
            distance = -distance;
        return distance;
    }

    /// <summary>
    /// Determines which of two points is closest to a given point.
    /// </summary>
    /// <param name="point">The reference point.</param>
    /// <param name="point1">The first candidate point.</param>
    /// <param name="point2">The second candidate point.</param>
    /// <returns>The point that is closer to the reference point.</returns>
    /// <remarks>
    /// If the distances are equal, the second point (point2) will be returned.
    /// </remarks>
    public static Point3d ClosestPointTo(Point3d point, Point3d point1, Point3d point2)
    {
        var dist1 = point.DistanceTo(point1);
        var dist2 = point.DistanceTo(point2);
        if (dist1 < dist2)
            return point1;
        return point2;
    }

    /// <summary>
    /// Converts an angle in radians to a 3D vector in the XY plane.
    /// </summary>
    /// <param name="radians">The angle in radians to convert.</param>
    /// <returns>A 3D vector representing the unit vector at the specified angle in the XY plane.</returns>
    public static Vector3d AngleAsVector3d(double radians)
    {
        return new Vector3d(Math.Cos(radians), Math.Sin(radians), 0);
    }

    /// <summary>
    /// Converts an angle in radians to a 2D vector representing the corresponding unit vector.
    /// </summary>
    /// <param name="radians">The angle in radians to convert.</param>
    /// <returns>A 2D vector representing the unit vector at the specified angle.</returns>
    public static Vector2d AngleAsVector2d(double radians)
    {
        return new Vector2d(Math.Cos(radians), Math.Sin(radians));
    }

    /// <summary>
    /// Calculates the angle between a line segment and a specified plane.
    /// </summary>
    /// <param name="startPoint">The starting point of the line segment.</param>
    /// <param name="endPoint">The ending point of the line segment.</param>
    /// <param name="normal">The normal vector of the plane.</param>
    /// <returns>The angle in radians between the line and the plane. Returns 0 if the signed distance is zero.</returns>
    /// <remarks>
    /// The angle is calculated using the arcsine of the signed distance between the plane and the line's end point
    /// divided by the line length. The result is in the range [-π/2, π/2] radians.
    /// </remarks>
    public static double AngleToPlane(Point3d startPoint, Point3d endPoint, Vector3d normal)
    {
        // This uses the offset along the normal, so Asin of offset over length gives the elevation
        // above the plane. For example, offset 1 over length 2 gives π/6.
        var sdist = SignedDistance(startPoint, normal, endPoint);
        if (sdist.IsEqualToZero())
            return 0;
        var len = startPoint.DistanceTo(endPoint);
        return Math.Asin(sdist / len);
    }

    /// <summary>
    /// Transforms a 3D point from one coordinate system to another using a transformation matrix.
    /// </summary>
    /// <param name="pt">The point to transform.</param>
    /// <param name="xform">The transformation matrix to apply.</param>
    /// <returns>The transformed point.</returns>
    public static Point3D TransformBy(Point3D pt, Matrix3d xform)
    {
        return pt.AsAcadPoint3d().TransformBy(xform).AsPoint3D();
    }

    /// <summary>
    /// Transforms a 3D vector using a transformation matrix.
    /// </summary>
    /// <param name="vec">The vector to transform.</param>
    /// <param name="xform">The transformation matrix to apply.</param>
    /// <returns>The transformed vector.</returns>
    public static Vector3D TransformBy(Vector3D vec, Matrix3d xform)
    {
        return vec.AsAcadVector3d().TransformBy(xform).AsVector3D();
    }

    /// <summary>
    /// Calculates the shortest line segment connecting two 3D line segments, each defined by two endpoints.
    /// </summary>
    /// <param name="p1">The first endpoint of the first line segment.</param>
    /// <param name="p2">The second endpoint of the first line segment.</param>
    /// <param name="p3">The first endpoint of the second line segment.</param>
    /// <param name="p4">The second endpoint of the second line segment.</param>
    /// <param name="Pa">When this method returns, contains the point on the first line segment closest to the second.</param>
    /// <param name="Pb">When this method returns, contains the point on the second line segment closest to the first.</param>
    /// <param name="mua">When this method returns, contains the parametric value of Pa on the first line segment.</param>
    /// <param name="mub">When this method returns, contains the parametric value of Pb on the second line segment.</param>
    /// <returns>True if a valid shortest line segment was found; false if the lines are parallel or if one of the line segments has zero length.</returns>
    /// <remarks>
    /// Uses the parametric closest-approach formulation for two lines.
    /// </remarks>
    public static bool ShortestLine(
        Point3d p1,
        Point3d p2,
        Point3d p3,
        Point3d p4,
        out Point3d Pa,
        out Point3d Pb,
        out double mua,
        out double mub)
    {
        // The out values are set first so that every early return leaves defined results.
        Pa = Pb = Point3d.Origin;
        mua = mub = 0.0;
        var v43 = p4 - p3;
        if (v43.IsZeroLength())
            return false;
        var v21 = p2 - p1;
        if (v21.IsZeroLength())
            return false;
        var v13 = p1 - p3;
        var d1343 = v13.DotProduct(v43);
        var d4321 = v43.DotProduct(v21);
        var d1321 = v13.DotProduct(v21);
        var d4343 = v43.DotProduct(v43);
        var d2121 = v21.DotProduct(v21);
        // This is |v21|²|v43|² − (v43·v21)², which is zero only for parallel lines.
        var denom = d2121 * d4343 - d4321 * d4321;
        if (Math.Abs(denom) < 1e-10)
            return false;
        var numer = d1343 * d4321 - d1321 * d4343;
        // The parameter values are not clamped to 0..1, so Pa and Pb can lie beyond the segment
        // ends; callers that need segment limits must check them.
        mua = numer / denom;
        mub = (d1343 + d4321 * mua) / d4343;
        Pa = p1 + v21 * mua;
        Pb = p3 + v43 * mub;
        return true;
    }

    /// <summary>
    /// Calculates the shortest line segment connecting two 3D lines, each defined by a point and a direction vector.
    /// </summary>
    /// <param name="point1">A point on the first line.</param>
    /// <param name="direction1">The direction vector of the first line.</param>
    /// <param name="point2">A point on the second line.</param>
    /// <param name="direction2">The direction vector of the second line.</param>
    /// <param name="onLine1">When this method returns, contains the point on the first line closest to the second line.</param>
    /// <param name="onLine2">When this method returns, contains the point on the second line closest to the first line.</param>
    /// <returns>True if a valid shortest line segment was found; false if the lines are parallel or if there is no valid solution.</returns>
    public static bool ShortestLine(
        Point3d point1,
        Vector3d direction1,
        Point3d point2,
        Vector3d direction2,
        out Point3d onLine1,
        out Point3d onLine2)
    {
        // The end points are built from the directions, so mua and mub are measured in multiples
        // of each direction vector.
        return ShortestLine(
            point1,
            point1 + direction1,
            point2,
            point2 + direction2,
            out onLine1,
            out onLine2,
            out _,
            out _
        );
    }

    /// <summary>
    /// Determines if two 3D lines intersect.
    /// </summary>
    /// <param name="p1">Start point of first line</param>
    /// <param name="p2">End point of first line</param>
    /// <param name="p3">Start point of second line</param>
    /// <param name="p4">End point of second line</param>
    /// <param name="inters">Resulting intersection point if lines intersect</param>
    /// <param name="onSegment">If true, only consider intersection if it lies within both line segments</param>
    /// <param name="tolerance">Tolerance for determining if lines are close enough to intersect</param>
    /// <returns>True if lines intersect within the specified tolerance, false otherwise</returns>
    public static bool LineIntersect(
        Point3d p1,
        Point3d p2,
        Point3d p3,
        Point3d p4,
        out Point3d inters,
        bool onSegment = false,
        double tolerance = 1e-10)
    {
        return LineIntersect(p1, p2, p3, p4, out inters, out var _, onSegment, tolerance);
    }

    /// <summary>
    /// Determines if two 3D lines intersect
    /// </summary>
    /// <param name="p1">Start point of first line</param>
    /// <param name="p2">End point of first line</param>
    /// <param name="p3">Start point of second line</param>
    /// <param name="p4">End point of second line</param>
    /// <param name="onLine1">Resulting point of first line if lines intersect</param>
    /// <param name="onLine2">Resulting point of second line if lines intersect</param>
    /// <param name="onSegment">If true, only consider intersection if it lies within both line segments</param>
    /// <param name="tolerance">Tolerance for determining if lines are close enough to intersect</param>
    /// <returns>True if lines intersect within the specified tolerance, false otherwise</returns>
    public static bool LineIntersect(
        Point3d p1,
        Point3d p2,
        Point3d p3,
        Point3d p4,
        out Point3d onLine1,
        out Point3d onLine2,
        bool onSegment = false,
        double tolerance = 1e-10)
    {
        if (!ShortestLine(p1, p2, p3, p4, out onLine1, out onLine2, out var m1, out var m2))
            return false;
        var distAB = onLine1.DistanceTo(onLine2);
        if (distAB > tolerance)
            return false;
        if (onSegment)
        {
            var dist1 = p1.DistanceTo(p2);
            var dist2 = p3.DistanceTo(p4);
            // Multiplying by segment length turns the parameter into a distance, so the tolerance
            // is in drawing units at both ends.
            var dm1 = dist1 * m1;
            var dm2 = dist2 * m2;
            return dm1 >= -tolerance
                && dm1 <= dist1 + tolerance
                && dm2 >= -tolerance
                && dm2 <= dist2 + tolerance;
        }
        return true;
    }

    #endregion

    #region Miscellaneous methods

    /// <summary>
    /// Calculates a rotation vector in 3D space based on a rotation angle and normal vector.
    /// </summary>
    /// <param name="rotation">The rotation angle in radians around the Z-axis.</param>
    /// <param name="normal">The normal vector defining the plane's orientation.</param>
    /// <returns>A rotated vector in world coordinates.</returns>
    /// <remarks>
    /// The method works by:
    /// 1. Creating a transformation matrix from plane to world coordinates using the normal vector
    /// 2. Starting with the X-axis unit vector
    /// 3. Rotating it around the Z-axis by the specified angle
    /// 4. Converting it to world coordinates using the transformation matrix
    /// </remarks>
    public static Vector3d GetRotationVector(double rotation, Vector3d normal)
    {
        var rotMatrix = Matrix3d.PlaneToWorld(normal);
        // Rotating in the plane's own XY and then mapping with PlaneToWorld keeps the angle
        // measured from that plane's arbitrary-axis X direction.
        var vec = Vector3d.XAxis.RotateBy(rotation, Vector3d.ZAxis);
        var res = vec.TransformBy(rotMatrix);
        return res;
    }

    /// <summary>
    /// Calculates the bulge value for a circular arc segment.
    /// </summary>
    /// <param name="radians">The angle of the arc in radians.</param>
    /// <param name="arcStart">The starting point of the arc.</param>
    /// <param name="arcEnd">The ending point of the arc.</param>
    /// <param name="centre">The center point of the arc.</param>
    /// <param name="normal">The normal vector defining the plane of the arc.</param>
    /// <returns>The bulge value, which is the tangent of one-quarter of the arc angle. Negative if the arc direction is reversed.</returns>
    public static double CalcBulge(
        double radians,
        Point3d arcStart,
        Point3d arcEnd,
        Point3d centre,
        Vector3d normal)
    {
        var vec1 = (arcStart - centre).GetNormal();
        var vec2 = (arcEnd - centre).GetNormal();
        // The start vector acts as the X axis, so this is the swept angle from the end back to the
        // start around the normal.
        var bulgeAngle = AngleOnPlane(vec1, vec2, normal);
        // Bulge is tan(θ/4). For example, a half circle of π gives 1.
        var res = Math.Tan(radians / 4);
        // The sign is flipped when the given angle matches the angle measured from the end back to
        // the start, meaning the arc turns the other way about the normal.
        if (radians.Radians2PI().IsEqualToRadians(bulgeAngle))
            res = -res;
        return res;
    }

    /// <summary>
    /// Gets the closest points between two lines in 3D space.
    /// </summary>
    /// <param name="point1">A point on the first line.</param>
    /// <param name="vector1">The direction vector of the first line.</param>
    /// <param name="point2">A point on the second line.</param>
    /// <param name="vector2">The direction vector of the second line.</param>
    /// <param name="on1">When this method returns, contains the point on the first line closest to the second line.</param>
    /// <param name="on2">When this method returns, contains the point on the second line closest to the first line.</param>
    /// <returns>
    /// True if the closest points were successfully calculated; otherwise, false if no closest points were found or if an error occurred during calculation.
    /// </returns>
    public static bool GetClosestPoints(
        Point3d point1,
        Vector3d vector1,
        Point3d point2,
        Vector3d vector2,
        out Point3d on1,
        out Point3d on2)
    {
        // Inputs are written before the try so the out values are defined when an exception is
        // caught.
        on1 = point1;
        on2 = point2;
        try
        {
            using var l1 = new Line3d(point1, vector1);
            using var l2 = new Line3d(point2, vector2);
            var cp = l1.GetClosestPointTo(l2);
            try
            {
                if (cp is not null)
                {
                    on1 = cp[0].Point;
                    on2 = cp[1].Point;
                    return true;
                }
            }
            finally
            {
                // The closest-point results are disposable geometry objects, so they are released
                // even on early return.
                ArrayDisposableExtensions.DisposeOf(cp);
            }
        }
        catch (Exception ex)
        {
            AutoCADUtilities.ShowException(ex);
        }
        return false;
    }

    /// <summary>
    /// Finds the closest points between two lines in 3D space, optionally aligned to a specific vector.
    /// </summary>
    /// <param name="point1">A point on the first line.</param>
    /// <param name="vector1">The direction vector of the first line.</param>
    /// <param name="point2">A point on the second line.</param>
    /// <param name="vector2">The direction vector of the second line.</param>
    /// <param name="alignment">
    /// An optional alignment vector to prefer when finding the closest points.
    /// If provided, the method will first attempt to find points aligned with this vector.
    /// </param>
    /// <param name="on1">When this method returns, contains the closest point on the first line.</param>
    /// <param name="on2">When this method returns, contains the closest point on the second line.</param>
    /// <returns>
    /// True if the closest points were successfully found; otherwise, false.
    /// If no aligned points can be found, the method returns false
    /// and the output points are set to the original input points.
    /// Without an alignment, or if an error occurs, the unaligned closest points are used.
    /// </returns>
    public static bool GetClosestPoints(
        Point3d point1,
        Vector3d vector1,
        Point3d point2,
        Vector3d vector2,
        Vector3d? alignment,
        out Point3d on1,
        out Point3d on2)
    {
        try
        {
            if (alignment != null)
            {
                using var l1 = new Line3d(point1, vector1);
                using var l2 = new Line3d(point2, vector2);
                // The first result is taken as on the first line and the last as on the second
                // line.
                var pips = l1.ProjectedIntersectWith(l2, alignment.Value);
                if (pips is not null && pips.Length > 0)
                {
                    on1 = pips[0];
                    on2 = pips[pips.Length - 1];
                    return true;
                }
                // If there is no projected intersection, the second point is moved onto the plane
                // through on1 that holds the alignment, so the pair lines up along it.
                var pts = l1.GetClosestPointTo(l2);
                try
                {
                    if (pts is not null)
                    {
                        on1 = pts[0].Point;
                        on2 = pts[1].Point;
                        var vecA = vector1.CrossProduct(alignment.Value).GetNormal();
                        var vecB = vecA.CrossProduct(alignment.Value).GetNormal();
                        // The vector is zero when vector1 is parallel to the alignment; then no
                        // plane can be built and the method returns false.
                        if (!vecB.IsZeroLength())
                        {
                            using (var p1 = new Plane(on1, vecB))
                            {
                                pips = l2.IntersectWith(p1);
                                if (pips is not null && pips.Length > 0)
                                    on2 = pips[0];
                            }
                            return true;
                        }
                    }

                    on1 = point1;
                    on2 = point2;
                    return false;
                }
                finally
                {
                    ArrayDisposableExtensions.DisposeOf(pts);
                }
            }
        }
        catch (Exception ex)
        {
            AutoCADUtilities.ShowException(ex);
        }

        // This is reached with no alignment or after an exception, and gives the plain closest
        // points.
        return GetClosestPoints(point1, vector1, point2, vector2, out on1, out on2);
    }

    /// <summary>
    /// Intersects the second line with a plane through point1 that contains the alignment, giving
    /// the point on line 2 in line with point1 along that direction.
    /// </summary>
    public static bool GetPointOnPlane(
        Point3d point1,
        Vector3d vector1,
        Point3d point2,
        Vector3d vector2,
        Vector3d alignment,
        out Point3d on2)
    {
        on2 = point2;
        Vector3d vectest1;
        // Picks a vector perpendicular to the alignment, trying the second line first, then the
        // first, and then any perpendicular vector.
        if (vector2.IsParallelTo(alignment))
        {
            if (vector1.IsParallelTo(alignment))
                vectest1 = alignment.GetPerpendicularVector();
            else
                vectest1 = vector1.CrossProduct(alignment);
        }
        else
            vectest1 = vector2.CrossProduct(alignment);
        if (vectest1.IsZeroLength())
            return false;
        var vecZ = vectest1.GetNormal();
        var vecY = vecZ.CrossProduct(alignment).GetNormal();
        using var p1 = new Plane(point1, vecY);
        using var l1 = new Line3d(point2, vector2);
        var pts = l1.IntersectWith(p1);
        // If the line lies in or parallel to the plane, there is no single point, and on2 stays as
        // point2.
        if (pts is null || pts.Length == 0)
            return false;
        on2 = pts[0];
        return true;
    }


    #endregion
}
