using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;

namespace Dravidor.AutoCAD
{
  /// <summary>
  /// Contains the functions to make break points and break curves on those break points.
  /// </summary>
  public class CurveBreaker
  {
    /// <summary>
    /// Break all curves on the points, if any curves intersect.
    /// </summary>
    /// <param name="unbroken">A collection of curves.</param>
    /// <param name="broken">A collection to receives the broken curves.</param>
    /// <param name="plane">The plane that all intersect points lie on.</param>
    /// <param name="tolerance">The tolerance to use for the breaking the curves.</param>
    public static void BreakAll(DBObjectCollection unbroken, DBObjectCollection broken, Plane plane, Tolerance tolerance)
    {
      // Filled by FindIntersections with the shorter curve of each overlapping pair; those curves
      // are not split below.
      var commonCurves = new DBObjectCollection();
      var pointsOnCurves = FindIntersections(unbroken, plane, tolerance, commonCurves);
      foreach (var kvp in pointsOnCurves)
      {
        var originalEntity = kvp.Key;
        var points = kvp.Value;
        // Curves found to overlap another are left out of the result entirely.
        if (commonCurves.Contains(originalEntity)) continue;
        try
        {
          var extraEntries = SplitCurve(originalEntity, points, tolerance);
          if (extraEntries != null && extraEntries.Count > 0)
          {
            broken.Append(extraEntries);
            continue;
          }
        }
        catch (System.Exception ex) { MessageTools.ShowException(ex, null); }
        // Reached when splitting gives no parts or throws, so the curve is kept whole as a copy on
        // its own layer.
        broken.Add(originalEntity.TryCloneWithLayer());
      }
      var removed = new DBObjectCollection();
      try
      {
        // Splitting can yield duplicate pieces where curves overlapped; only AllSame copies are
        // removed, and they are disposed once purged.
        PurgeCommonCurves(broken, removed, tolerance);
      }
      finally
      {
        AcadDisposer.DisposeOf(removed);
      }
    }

    /// <summary>
    /// Break a curve on 2 points or more.
    /// Returns a collection of broken curves. eg.
    ///  I1) 2 points  makes 3 parts
    ///  I2) 3 points  makes 4 parts
    /// Note:
    ///   1) A curve with 2 intersect points result 3 curves.
    /// </summary>
    /// <param name="originalCurve">A curve.</param>
    /// <param name="points">The points to break that curve.</param>
    /// <param name="tolerance">The tolerance to use for the breaking.</param>
    /// <returns>A collection of broken curves.</returns>
    public static DBObjectCollection SplitCurve(Curve originalCurve, Point3dCollection points, Tolerance tolerance)
    {
      Curve otherCurve = originalCurve;
      try
      {
        var close = originalCurve.Closed;
        // Splines are split through a faceted polyline approximation; if none can be built the
        // spline itself is used.
        if (originalCurve is Spline)
        {
          var facetCurve = new FacetCurve(originalCurve, tolerance.EqualPoint);
          var polyLine3d = facetCurve.CreatePolyline(close);
          if (polyLine3d != null)
            otherCurve = polyLine3d;
        }

        var startParam = otherCurve.StartParam;
        var endParam = otherCurve.EndParam;
        // Total length lets break points at either end be recognised by distance rather than by
        // parameter.
        var totalLength = otherCurve.GetDistanceAtParameter(otherCurve.EndParam);

        var breakPoints = new SortedList<double, Point3d>();
        int i = points.Count;
        // Walks backward so that RemoveAt does not shift the points still to be visited; removals
        // change the caller's collection.
        while (i-- > 0)
        {
          try
          {
            var point = points[i];
            var param = otherCurve.GetParameterNear(point);
            double value = otherCurve.GetDistanceAtParameter(param);
            // Check for degenerated curves...
            if (Business.GeometryHelper.IsEqualTo(value, 0.0, tolerance.EqualPoint))
            {
              // On an open curve a break at its start would make a zero-length piece; a closed
              // curve keeps it, as the start is a real seam.
              if (!close)
              {
                // Discard degenerated curves that do not close.
                points.RemoveAt(i);
                continue;
              }
            }

            // Check for degenerated curves...
            if (Business.GeometryHelper.IsEqualTo(value, totalLength, tolerance.EqualPoint))
            {
              if (!close)
              {
                // Discard degenerated curves that do not close.
                points.RemoveAt(i);
                continue;
              }
            }
            // Keyed by parameter, so breaks come out in curve order and two points mapping to the
            // same parameter keep only one entry.
            breakPoints[param] = point;
          }
          catch (System.Exception ex) { MessageTools.ShowException(ex, null); }
        }

        if (breakPoints.Count == 0)
          return null;

        // A closed curve split at a single point gives back one piece, so nothing is split.
        if (close && breakPoints.Count == 1)
          return null;

        var breakValues = new DoubleCollection();
        foreach (var kvp in breakPoints)
          breakValues.Add(kvp.Key);

        return otherCurve.GetSplitCurves(breakValues);
      }
      finally
      {
        // Only the temporary polyline built here is disposed, never the caller's curve.
        if (originalCurve != otherCurve)
          otherCurve.DisposeOf();
      }
    }

    /// <summary>
    /// Finds the intersections points within a collection of curves.
    /// </summary>
    /// <param name="curves">A collection of curves.</param>
    /// <param name="plane">The plane that all intersect points lie on.</param>
    /// <param name="tolerance">The tolerance to use for the finding intersect points.</param>
    /// <param name="commonCurves">A reference to a collection that will contain the common curves.</param>
    /// <returns>A collection of intersection point sorted in each curve.</returns>
    public static PointsOnCurves FindIntersections(DBObjectCollection curves, Plane plane, Tolerance tolerance, DBObjectCollection commonCurves)
    {
      var pointsOnCurves = new PointsOnCurves();

      var curveCache = new FacetCurveCache();
      var tempPoints = new Point3dCollection();

      var count = curves.Count;
      int j = count;
      // Each unordered pair is visited once, with k starting after i; non-curve objects are
      // skipped.
      for (int i = 0; i < j; i++)
      {
        var curve1 = curves[i] as Curve;
        if (curve1 == null)
          continue;

        // Created even for curves with no intersections, so BreakAll still visits every curve and
        // keeps it whole.
        var points1 = pointsOnCurves.FindOrAdd(curve1);
        for (int k = i + 1; k < count; k++)
        {
          var curve2 = curves[k] as Curve;
          if (curve2 == null)
            continue;

          var points2 = pointsOnCurves.FindOrAdd(curve2);
          tempPoints.Clear();

          var similarCurveInfo = AcadCurve.CheckSimilar(curve1, curve2, tolerance, curveCache);
          switch (similarCurveInfo.Type)
          {
            case SimilarCurveType.AllSame:
            case SimilarCurveType.SomeSame:
              // Commonize 2 curves that are similar.
              var shorterCurve = similarCurveInfo.ShorterCurve;
              // For overlapping curves the shorter one's end points become break points on both,
              // so the longer curve is split where the overlap begins and ends.
              tempPoints.Add(shorterCurve.StartPoint);
              tempPoints.Add(shorterCurve.EndPoint);
              commonCurves.Add(shorterCurve);
              break;
            default:
              // Intersection points are projected onto the given plane.
              curve1.IntersectWith(curve2, Intersect.OnBothOperands, plane, tempPoints, IntPtr.Zero, IntPtr.Zero);
              // We need this because some curves do not intersect at 2 end points.
              CheckEndPoints(curve1, curve2, tempPoints, tolerance);
              break;
          }

          if (tempPoints.Count > 0)
          {
            foreach (Point3d point in tempPoints)
            {
              // Points within tolerance of one already stored are skipped, so touching pairs
              // reported twice give no zero-length pieces.
              if (!points1.Has(point, tolerance))
                points1.Add(point);
              if (!points2.Has(point, tolerance))
                points2.Add(point);
            }
          }
        }
      }
      return pointsOnCurves;
    }

    private static void CheckEndPoints(Curve curve1, Curve curve2, Point3dCollection points, Tolerance tolerance)
    {
      var curve1Start = curve1.StartPoint;
      var curve1End = curve1.EndPoint;

      var curve2Start = curve2.StartPoint;
      var curve2End = curve2.EndPoint;

      // Adds end points lying on the other curve, catching touches at an end that IntersectWith
      // can miss.
      if (curve2.IsOn(curve1Start, tolerance))
        points.Add(curve1Start);
      if (curve2.IsOn(curve1End, tolerance))
        points.Add(curve1End);
      if (curve1.IsOn(curve2Start, tolerance))
        points.Add(curve2Start);
      if (curve1.IsOn(curve2End, tolerance))
        points.Add(curve2End);
    }

    /// <summary>
    /// Purges a collection of curves from all common curves to return a collection of non-common lines.
    /// </summary>
    /// <param name="curves">A collection of curves.</param>
    /// <param name="removed">A collection that receives the removed curves.</param>
    /// <param name="tolerance">The tolerance to use for the finding common curves.</param>
    public static void PurgeCommonCurves(DBObjectCollection curves, DBObjectCollection removed, Tolerance tolerance)
    {
      var curveCache = new FacetCurveCache();
      int count = curves.Count;
      while (count-- > 0)
      {
        var curve1 = curves[count] as Curve;
        int i = count;
        // Compares each curve only with the ones before it, so of each identical pair the later
        // one is removed and the earlier kept.
        while (i-- > 0)
        {
          var curve2 = curves[i] as Curve;
          var similarCurveInfo = AcadCurve.CheckSimilar(curve1, curve2, tolerance, curveCache);
          if (similarCurveInfo.Type == SimilarCurveType.AllSame)
          {
            // Removing at the current index is safe because the outer loop runs downward and only
            // lower indices remain.
            curves.RemoveAt(count);
            removed.Add(curve1);
            break;
          }
        }
      }
    }

  }

}
