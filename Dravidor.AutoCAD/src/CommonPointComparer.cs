/*
 * Compares, orders and hashes 3D points after passing each coordinate through two rounding steps
 * keyed to the tolerance, so equality, ordering and hashing all work on the same rounded values.
 * Both constructors set Tolerance and then call Initialize to derive the half step.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Dravidor.AutoCAD
{
  public class CommonPointComparer : EqualityComparer<Point3d>, IComparer<Point3d>
  {
    private const double LittleLengthValue = 1e-10;

    public Tolerance Tolerance { get; protected set; }

    protected double m_halfTolerance;

    public CommonPointComparer()
    {
      Tolerance = Tolerance.Global;
      Initialize();
    }

    public CommonPointComparer(Tolerance tolerance)
    {
      Tolerance = tolerance;
      Initialize();
    }

    protected void Initialize()
    {
      // Must run after Tolerance is set. With EqualPoint 0.01, the first rounding step uses 0.005.
      m_halfTolerance = Tolerance.EqualPoint / 2.0;
    }

    public override bool Equals(Point3d p1, Point3d p2)
    {
      return Compare(p1, p2) == 0;
    }

    public Point3d RoundedPoint(Point3d point)
    {
      var values = new double[] { point.X, point.Y, point.Z };
      for (int i = 0; i < values.Length; i++)
      {
        var value = values[i];
        value = Business.GeometryHelper.Round(value, m_halfTolerance, Business.GeometryHelper.RoundMode.Accurate);
        value = Business.GeometryHelper.Round(value, Tolerance.EqualPoint, Business.GeometryHelper.RoundMode.Accurate);
        values[i] = value;
      }
      return new Point3d(values[0], values[1], values[2]);
    }

    public override int GetHashCode(Point3d point)
    {
      var rounded = RoundedPoint(point);
      // The rounded coordinates are converted to int and OR-ed together. Convert.ToInt32 rounds to
      // the nearest integer and throws OverflowException outside the Int32 range.
      var value = (Convert.ToInt32(rounded.X)) | (Convert.ToInt32(rounded.Y)) | (Convert.ToInt32(rounded.Z));
      return value;
    }

    public int Compare(Point3d p1, Point3d p2)
    {
      var point1 = RoundedPoint(p1);
      var point2 = RoundedPoint(p2);

      // Orders by X, then Y, then Z. Differences within 1e-10 count as equal, so matching rounded
      // points give 0, which is what Equals tests for.
      double deltaX = point1.X - point2.X;
      if (deltaX < -LittleLengthValue)
        return -1;
      if (deltaX > LittleLengthValue)
        return 1;

      double deltaY = point1.Y - point2.Y;
      if (deltaY < -LittleLengthValue)
        return -1;
      if (deltaY > LittleLengthValue)
        return 1;

      double deltaZ = point1.Z - point2.Z;
      if (deltaZ < -LittleLengthValue)
        return -1;
      if (deltaZ > LittleLengthValue)
        return 1;

      return 0;
    }

  }
}
