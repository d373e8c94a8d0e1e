using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Dravidor.Business;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravidor.AutoCAD
{
	public static class AcadCurve
	{
		/// <summary>
		/// One value serves as both the point and the vector tolerance of s_tolerance, which every
		/// overload without a Tolerance argument uses.
		/// </summary>
		public const double TOLERANCE = 0.001;
		public static readonly Tolerance s_tolerance = new Tolerance(TOLERANCE, TOLERANCE);

		/// <summary>
		/// Calculate the shortest distance on curve between two points on curve
		/// </summary>
		/// <param name="curve"></param>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <returns></returns>
		public static double LengthBetweenPoints(Curve curve, Point3d pt1, Point3d pt2)
		{
			Point3d pt3 = curve.GetClosestPointTo(pt1, false);
			Point3d pt4 = curve.GetClosestPointTo(pt2, false);
			double len3 = curve.GetDistAtPoint(pt3);
			double len4 = curve.GetDistAtPoint(pt4);

			return Math.Abs(len4 - len3);
		}

		/// <summary>
		/// Compares two curves (shapes) to see if they are similar
		/// </summary>
		/// <param name="curve1"></param>
		/// <param name="curve2"></param>
		public static bool IsSimilar(Curve curve1, Curve curve2)
		{
			return IsSimilar(curve1, curve2, s_tolerance, null);
		}

		/// <summary>
		/// Compares two curves (shapes) to see if they are similar
		/// </summary>
		/// <param name="curve1"></param>
		/// <param name="curve2"></param>
		public static bool IsSimilar(Curve curve1, Curve curve2, FacetCurveCache facetCache)
		{
			return IsSimilar(curve1, curve2, s_tolerance, facetCache);
		}

		/// <summary>
		/// Compares two curves (shapes) to see if they are similar
		/// </summary>
		/// <param name="curve1"></param>
		/// <param name="curve2"></param>
		/// <param name="tolerance"></param>
		/// <param name="facetCache"></param>
		public static bool IsSimilar(Curve curve1, Curve curve2, Tolerance tolerance, FacetCurveCache facetCache)
		{
			SimilarCurveInfo curveInfo = CheckSimilar(curve1, curve2, tolerance, facetCache);
			switch (curveInfo.Type)
			{
				case SimilarCurveType.AllSame:
				case SimilarCurveType.SomeSame:
					return true;
			}

			return false;
		}

		/// <summary>
		/// Sees if curve1 and curve2 are similar to each other. Returns information about the shapes
		/// </summary>
		/// <param name="curve1">Not disposed</param>
		/// <param name="curve2">Not disposed</param>
		/// <param name="tolerance"></param>
		/// <returns></returns>
		public static SimilarCurveInfo CheckSimilar(Curve curve1, Curve curve2, Tolerance tolerance, FacetCurveCache facetCache)
		{
			SimilarCurveInfo curveInfo = new SimilarCurveInfo();
			curveInfo.LongerCurve = curve1;
			curveInfo.ShorterCurve = curve2;
			curveInfo.Tolerance = tolerance;

			try
			{
				// A null curve returns with Type left as constructed, and the same holds after an
				// exception below.
				if (curve1 == null || curve2 == null)
					return curveInfo;

				double len1 = curve1.GetLength();
				double len2 = curve2.GetLength();
				double length = 0.0;
				// Equal lengths make curve2 the longer curve, so ties keep curve1 as ShorterCurve.
				if (len1 <= len2)
				{
					curveInfo.LongerCurve = curve2;
					curveInfo.LongestLength = len2;
					curveInfo.ShorterCurve = curve1;
					curveInfo.ShortestLength = len1;
					length = len1;
				}
				else
				{
					curveInfo.LongerCurve = curve1;
					curveInfo.LongestLength = len1;
					curveInfo.ShorterCurve = curve2;
					curveInfo.ShortestLength = len2;
					length = len2;
				}
				Curve curve = curveInfo.LongerCurve;
				Curve shortCurve = curveInfo.ShorterCurve;

				Point3d pt = shortCurve.StartPoint;
				// The end points are tested against the longer curve extended (true). The facet
				// test below uses the unextended curve (false), so every sample point of the
				// shorter curve must lie on the longer one itself.
				Point3d closePt = curve.GetClosestPointTo(pt, true);
				if (closePt.IsEqualTo(pt, tolerance))
				{
					pt = shortCurve.EndPoint;
					closePt = curve.GetClosestPointTo(pt, true);
					if (closePt.IsEqualTo(pt, tolerance))
					{
						if (facetCache == null)
							facetCache = new FacetCurveCache();
						// The shorter curve's facets are cached by the shared cache, so repeated
						// comparisons against the same curve reuse one faceting.
						curveInfo.ShorterFacets = facetCache.FindOrAdd(curveInfo.ShorterCurve, tolerance.EqualPoint);
						if (TestPointsOnCurve(curve, curveInfo.ShorterFacets.Points, tolerance))
						{
							if (Math.Abs(len1 - len2) <= tolerance.EqualPoint)
							{
								// With equal lengths, when the longer curve is a Line and the
								// shorter is not, the curves are swapped so the Line ends up as
								// ShorterCurve.
								if (!(shortCurve is Line))
								{
									if (curve is Line)
										curveInfo.SwapCurves();
								}
								curveInfo.Type = SimilarCurveType.AllSame;
							}
							else
								curveInfo.Type = SimilarCurveType.SomeSame;
							return curveInfo;
						}
					}
				}
				curveInfo.Type = SimilarCurveType.Different;
				return curveInfo;
			}
			catch (Exception ex)
			{
				MessageTools.ShowException(ex, null);
			}
			return curveInfo;
		}

		/// <summary>
		/// Looks thru curves collection for similar curves
		/// </summary>
		/// <param name="curves">Not disposed</param>
		/// <param name="curve">Not disposed</param>
		/// <returns></returns>
		public static int FindSimilarCurve(DBObjectCollection curves, Curve curve)
		{
			return FindSimilarCurve(curves, curve, s_tolerance, null);
		}

		/// <summary>
		/// Looks thru curves collection for similar curves
		/// </summary>
		/// <param name="curves">Not disposed</param>
		/// <param name="curve">Not disposed</param>
		/// <returns></returns>
		public static int FindSimilarCurve(DBObjectCollection curves, Curve curve, Tolerance tolerance, FacetCurveCache facetCache)
		{
			if (facetCache == null)
				facetCache = new FacetCurveCache();
			if (curves != null && curve != null)
			{
				for (int i = 0, iT = curves.Count; i < iT; i++)
				{
					Curve curveI = curves[i] as Curve;
					if (curveI != null)
					{
						if (IsSimilar(curve, curveI, tolerance, facetCache))
							return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Removes curves from curves collection that are similar to curves in curvesRemove collection
		/// </summary>
		/// <param name="curves"></param>
		/// <param name="curvesToRemove"></param>
		/// <param name="discardedCurves"></param>
		public static void RemoveCommonCurves(DBObjectCollection curves, DBObjectCollection curvesToRemove, DBObjectCollection discardedCurves)
		{
			RemoveCommonCurves(curves, curvesToRemove, discardedCurves, s_tolerance);
		}

		/// <summary>
		/// Removes all zero length curves in the curve collection
		/// </summary>
		/// <param name="curves"></param>
		/// <param name="discardedCurves"></param>
		public static void RemoveZeroLengthCurves(DBObjectCollection curves, DBObjectCollection discardedCurves)
		{
			RemoveZeroLengthCurves(curves, discardedCurves, TOLERANCE);
		}

		/// <summary>
		/// Removes any curves from the collection 'curves' that are smaller than the tolerance value
		/// </summary>
		/// <param name="curves"></param>
		/// <param name="discardedCurves"></param>
		/// <param name="tolerance"></param>
		public static void RemoveZeroLengthCurves(DBObjectCollection curves, DBObjectCollection discardedCurves, double tolerance)
		{
			// The loop runs backwards so RemoveAt(i) does not shift curves not yet tested. Removed
			// curves are moved to discardedCurves, not disposed.
			for (int i = curves.Count; i-- > 0;)
			{
				Curve curve = curves[i] as Curve;
				if (curve != null)
				{
					double length = curve.GetLength();
					if (length < tolerance)
					{
						discardedCurves.Add(curve);
						curves.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>
		/// Removes curves from curves collection that are similar to curves in curvesRemove collection
		/// </summary>
		/// <param name="curves"></param>
		/// <param name="curvesToRemove"></param>
		/// <param name="discardedCurves"></param>
		public static void RemoveCommonCurves(DBObjectCollection curves, DBObjectCollection curvesToRemove, DBObjectCollection discardedCurves, Tolerance tolerance)
		{
			var facetCache = new FacetCurveCache();

			// The loop runs backwards because SplitCurve appends remainder pieces to the end of
			// curves. Those pieces sit above index and are never revisited, and RemoveAt(index)
			// leaves the lower, still unvisited indices in place.
			for (int index = curves.Count; index-- > 0;)
			{
				Curve curveI = curves[index] as Curve;
				if (curveI != null)
				{
					int removeIndex = FindSimilarCurve(curvesToRemove, curveI, tolerance, facetCache);
					if (removeIndex < 0)
						continue;

					// Discard curve from collection
					Curve curveR = curvesToRemove[removeIndex] as Curve;

					// Find differences between curveI and curveR. We need to see if curveR is either
					// fully or partially subtracted from curveI
					SplitCurve(curveI, curveR, curves, tolerance);
					// The matched curve is discarded whatever SplitCurve added, so any remainder
					// pieces now stand in for it in curves.
					discardedCurves.Add(curveI);
					curves.RemoveAt(index);
				}
			}
		}

		public static void SplitCurve(Curve curveToSplit, Curve curveToRemove, DBObjectCollection remainderCurves, Tolerance tolerance)
		{
			DBObjectCollection splitCurves = null;
			try
			{
				double param1 = 0.0;
				double param2 = 0.0;
				param1 = curveToSplit.GetParameterNear(curveToRemove.StartPoint);
				param2 = curveToSplit.GetParameterNear(curveToRemove.EndPoint);
				// When both ends of curveToRemove map to about the same parameter, there is
				// nothing to cut away and nothing is added to remainderCurves.
				if (Math.Abs(param1 - param2) < tolerance.EqualPoint)
					return;
				if (param1 > param2)
					GeometryHelper.Swap(ref param1, ref param2);

				var doublePoints = new DoubleCollection();
				bool isClosed = curveToSplit.Closed;
				// A closed curve is always split at both parameters. An open curve skips a
				// parameter that lies at its own start or end, since splitting there would give no
				// extra piece.
				if (isClosed || Math.Abs(param1 - curveToSplit.StartParam) > tolerance.EqualPoint)
					doublePoints.Add(param1);
				if (isClosed || Math.Abs(param2 - curveToSplit.EndParam) > tolerance.EqualPoint)
					doublePoints.Add(param2);

				if (doublePoints.Count > 0)
				{
					splitCurves = curveToSplit.GetSplitCurves(doublePoints);
					// Pieces that are not similar to curveToRemove are handed to remainderCurves
					// and taken out of splitCurves. The finally block then disposes only the
					// pieces that matched the removed curve.
					for (int splitI = splitCurves.Count; splitI-- > 0;)
					{
						Curve splitCurve = splitCurves[splitI] as Curve;
						if (!IsSimilar(splitCurve, curveToRemove))
						{
							remainderCurves.Add(splitCurve);
							splitCurves.RemoveAt(splitI);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageTools.ShowException(ex, null);
			}
			finally
			{
				AcadDisposer.DisposeOf(splitCurves);
			}
		}

		public static Curve CurveSegment(Curve curve, double startDistance, double endDistance)
		{
			DBObjectCollection curveSegments = new DBObjectCollection();
			DBObjectCollection curveSegmentsUnused = new DBObjectCollection();
			try
			{
				// The middle distance picks out the piece between the two cut points. For example,
				// start 2 and end 8 give a probe at 5, which lies only on the inner piece.
				double middle = (endDistance + startDistance) / 2.0;
				Point3d pt1 = curve.GetPointAtDistance(middle);
				Point3d pt2 = curve.GetPointAtDistance(startDistance);
				Point3d pt3 = curve.GetPointAtDistance(endDistance);
				DoubleCollection doublePoints = new DoubleCollection();
				double param1 = curve.GetParameterNear(pt2);
				double param2 = curve.GetParameterNear(pt3);
				// GetSplitCurves needs ascending parameters, so the pair is ordered whichever
				// distance is larger.
				if (param1 < param2)
				{
					doublePoints.Add(param1);
					doublePoints.Add(param2);
				}
				else
				{
					doublePoints.Add(param2);
					doublePoints.Add(param1);
				}
				DBObjectCollection curves = curve.GetSplitCurves(doublePoints);
				foreach (Curve curveI in curves)
				{
					if (curveI.IsOn(pt1))
						curveSegments.Add(curveI);
					else
						curveSegmentsUnused.Add(curveI);
				}
				return CurveJoiner.JoinCurves(curveSegments);
			}
			catch (Exception ex)
			{
				MessageTools.ShowException(ex, null);
			}
			finally
			{
				AcadDisposer.DisposeOf(curveSegments);
				AcadDisposer.DisposeOf(curveSegmentsUnused);
			}
			return null;
		}

		/// <summary>
		/// Turns spline and ellipses of collection to polylines
		/// </summary>
		/// <param name="entities"></param>
		/// <param name="splines"></param>
		/// <param name="polylines"></param>
		/// <param name="toleranceGoal"></param>
		/// <returns></returns>
		public static DBObjectCollection FacetSplines(DBObjectCollection entities, DBObjectCollection splines, DBObjectCollection polylines, double toleranceGoal)
		{
			DBObjectCollection curves = new DBObjectCollection();
			foreach (DBObject entity in entities)
			{
				Curve curve = entity as Curve;
				if (curve is Spline || curve is Ellipse)
				{
					FacetCurve facet = new FacetCurve(curve, toleranceGoal);
					Polyline3d polyline = facet.CreatePolyline(curve.Closed);
					if (polyline != null)
					{
						polylines.Add(polyline);
						curves.Add(polyline);
						// The original spline or ellipse goes to splines and its polyline to both
						// polylines and the result. Any entity that is not faceted passes through
						// unchanged.
						splines.Add(curve);
						continue;
					}
				}
				curves.Add(entity);
			}
			return curves;
		}

		public static void ProjectCurves(DBObjectCollection curves, DBObjectCollection projectedCurves, bool copyNonCurves)
		{
			for (int i = 0, iT = curves.Count; i < iT; i++)
			{
				Curve curve = curves[i] as Curve;
				if (curve != null)
				{
					// The plane of the first curve with a known plane is used to project the whole
					// collection.
					Plane plane = GetPlane(curve);
					if (plane != null)
					{
						ProjectCurves(plane, curves, projectedCurves, copyNonCurves);
						return;
					}
				}
			}
		}

		public static void ProjectCurves(Plane plane, DBObjectCollection curves, DBObjectCollection projectedCurves, bool copyNonCurves)
		{
			Vector3d vecProjPlaneNormal = plane.Normal;
			// Walking backwards while inserting at 0 keeps projectedCurves in the same order as
			// curves. Non-curves are moved out of curves only when copyNonCurves is set.
			for (int i = curves.Count; i-- > 0;)
			{
				DBObject obj = curves[i];
				Curve curve = obj as Curve;
				if (curve != null)
				{
					try
					{
						Curve curveProj = null;
						curveProj = curve.GetProjectedCurve(plane, vecProjPlaneNormal);
						projectedCurves.InsertAt(0, curveProj);
					}
					catch (Exception ex)
					{
						MessageTools.ShowException(ex, null);
					}
				}
				else if (copyNonCurves)
				{
					projectedCurves.InsertAt(0, obj);
					curves.RemoveAt(i);
				}
			}
		}

		public static void SetCurveThickness(Entity curve, double thickness)
		{
			Circle circleCurve = curve as Circle;
			if (circleCurve != null)
			{
				circleCurve.Thickness = thickness;
				return;
			}

			Polyline polyCurve = curve as Polyline;
			if (polyCurve != null)
			{
				polyCurve.Thickness = thickness;
				return;
			}

			Polyline2d poly2dCurve = curve as Polyline2d;
			if (poly2dCurve != null)
			{
				poly2dCurve.Thickness = thickness;
				return;
			}

			Line lineCurve = curve as Line;
			if (lineCurve != null)
				lineCurve.Thickness = thickness;
		}

		/// <summary>
		/// Tests if all points of the Point3dCollection lie on the curve
		/// </summary>
		/// <param name="curve"></param>
		/// <param name="points"></param>
		/// <returns></returns>
		public static bool TestPointsOnCurve(Curve curve, Point3dCollection points, Tolerance tolerance)
		{
			try
			{
				if (curve != null && points != null)
				{
					foreach (Point3d point in points)
					{
						Point3d closePt = curve.GetClosestPointTo(point, false);
						if (!point.IsEqualTo(closePt, tolerance))
							return false;
					}
					return true;
				}
			}
			catch (Exception ex)
			{
				MessageTools.ShowException(ex, null);
			}
			return false;
		}

		public static bool IsSelfIntersecting(Polyline polyline, out DBObjectCollection curves)
		{
			curves = new DBObjectCollection();
			polyline.Explode(curves);
			for (int i = 0, iT = curves.Count; i < iT; i++)
			{
				Curve curveI = curves[i] as Curve;
				for (int j = i + 1; j < iT; j++)
				{
					Curve curveJ = curves[j] as Curve;

					Point3dCollection collection = new Point3dCollection();
					curveI.IntersectWith(curveJ, Intersect.OnBothOperands, collection, IntPtr.Zero, IntPtr.Zero);
					foreach (Point3d point in collection)
					{
						// Neighbouring segments always meet at a shared vertex. That point is
						// ignored only when it is an end point of both segments; any other hit
						// counts as a self-intersection.
						if (j == i + 1 || (polyline.Closed && i == 0 && j == iT - 1))//adjacent curve
						{
							if (point.IsEqualTo(curveI.StartPoint) || point.IsEqualTo(curveI.EndPoint))
							{
								if (point.IsEqualTo(curveJ.StartPoint) || point.IsEqualTo(curveJ.EndPoint))
								{
									continue;
								}
							}
						}
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// This takes the plane of the first planar non-line curve. Otherwise it works from the
		/// lines, longest first: the first two non-parallel directions give the normal through
		/// their cross product.
		/// </summary>
		public static Plane CalcPlane(this DBObjectCollection curves)
		{
			foreach (Curve curve in curves)
			{
				if (curve != null)
				{
					if (!(curve is Line))
					{
						//Assess any non-line entities
						if (curve.IsPlanar)
							return curve.GetPlane();
					}
				}
			}

			Vector3d normal = new Vector3d(0, 0, 0);
			Point3d? pt3d = null;

			List<Line> lines = new List<Line>();
			foreach (DBObject item in curves)
			{
				Line line = item as Line;
				if (line != null)
					lines.Add(line);
			}
			// A single line never sets the normal, so the method returns null.
			if (lines.Count > 1)
			{
				var linesSorted = from c in lines orderby c.Length descending select c;
				foreach (Line line in linesSorted)
				{
					if (line != null)
					{
						if (!pt3d.HasValue)
							pt3d = line.StartPoint;
						Vector3d diff = (line.EndPoint - line.StartPoint);
						if (!diff.IsZeroLength())
						{
							if (normal.IsZeroLength())
								normal = diff.GetNormal();
							else
							{
								diff = diff.GetNormal();
								if (!normal.IsParallelTo(diff))
								{
									Vector3d vec3 = normal.CrossProduct(diff).GetNormal();
									return new Plane(line.StartPoint, vec3);
								}
							}
						}
					}
				}
			}

			if (!normal.IsZeroLength())
			{
				if (pt3d.HasValue)
				{
					// All lines are parallel here. A perpendicular of their direction is used as
					// the normal, so the plane contains the lines.
					return new Plane(pt3d.Value, normal.GetPerpendicularVector());
				}
			}
			return null;
		}

		/// <summary>
		/// Replaces a curve whose length cannot be evaluated with a clone of it
		/// </summary>
		/// <param name="curve"></param>
		/// <returns></returns>
		public static Curve ValidateCurve(Curve curve)
		{
			try
			{
				// This call only probes whether the length can be evaluated; the value is not
				// used.
				double dist = curve.GetDistanceAtParameter(curve.EndParam);
			}
			catch (Autodesk.AutoCAD.Runtime.Exception ex)
			{
				// Only InvalidInput triggers the clone. In that case the original is disposed and
				// the clone is returned, so the caller must use the return value.
				if (ex.ErrorStatus == Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput)
				{
					Curve cloneCurve = (Curve)curve.Clone();
					double dist = cloneCurve.GetDistanceAtParameter(cloneCurve.EndParam);
					curve.DisposeOf();
					curve = cloneCurve;
				}
			}

			return curve;
		}

		/// <summary>
		/// Creates new polyline that is the rectangular representation of curves
		/// </summary>
		/// <param name="entities"></param>
		/// <param name="coords"></param>
		/// <returns></returns>
		public static Curve MakeBoundingBox(DBObjectCollection entities, Coordinates coords)
		{
			// The rectangle is built in UCS coordinates from the extents, then moved back to world
			// coordinates with the inverse matrix.
			Matrix3d matrix = coords.WcsToUcs();
			Extents3d extents = entities.CalcExtents(matrix);
			if (extents.IsNull())
				return null;
			else
			{
				Polyline poly = new Polyline(4);
				Point3d minPt = extents.MinPoint;
				Point3d maxPt = extents.MaxPoint;
				poly.AddVertexAt(0, new Point2d(minPt.X, minPt.Y), 0, 0, 0);
				poly.AddVertexAt(1, new Point2d(maxPt.X, minPt.Y), 0, 0, 0);
				poly.AddVertexAt(2, new Point2d(maxPt.X, maxPt.Y), 0, 0, 0);
				poly.AddVertexAt(3, new Point2d(minPt.X, maxPt.Y), 0, 0, 0);
				poly.Closed = true;

				poly.TransformBy(matrix.Inverse());

				// Layer and other properties are copied from the first entity.
				Entity foundEntity = (Entity)entities[0];
				AcadProperties.Match(poly, foundEntity, false);
				return poly;
			}
		}

		/// <summary>
		/// Creates new circle that is the bounded limit of entities at location and plane
		/// </summary>
		/// <param name="entities"></param>
		/// <param name="coords"></param>
		/// <returns></returns>
		public static Circle MakeBoundingCircle(DBObjectCollection entities, Coordinates coords)
		{
			Matrix3d matrix = coords.WcsToUcs();
			Extents3d extents = entities.CalcExtents(matrix);
			if (extents.IsNull())
				return null;
			else
			{
				Point3d midPoint = extents.MidPoint();
				double deltaX = extents.DeltaX();
				double deltaY = extents.DeltaY();
				// The diameter is the diagonal of the extents. For extents of 4 by 3 this gives
				// radius 2.5, centred on the box midpoint.
				double diameter = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);

				Circle circle = new Circle(midPoint, Vector3d.ZAxis, diameter/2);
				circle.TransformBy(matrix.Inverse());

				Entity foundEntity = (Entity)entities[0];
				AcadProperties.Match(circle, foundEntity, false);
				return circle;
			}
		}

		/// <summary>
		/// Tests whether a curve has bulge values
		/// </summary>
		/// <param name="curve"></param>
		/// <returns></returns>
		public static bool HasBulges(Curve curve)
		{
			if (curve is Line)
				return false;
			if (curve is Circle)
				return true;
			if (curve is Arc)
				return true;
			if (curve is Ellipse)
				return true;
			if (curve is Spline)
				return true;
			Polyline poly = curve as Polyline;
			if (poly != null)
				return !poly.IsOnlyLines;
			Polyline2d poly2d = curve as Polyline2d;
			if (poly2d != null)
			{
				if (poly2d.PolyType != Poly2dType.SimplePoly)
					return true;
				DBObjectCollection parts = new DBObjectCollection();
				try
				{
					poly2d.Explode(parts);
					foreach (DBObject part in parts)
					{
						if (part is Arc)
							return true;
					}
				}
				finally
				{
					AcadDisposer.DisposeOf(parts);
				}
				return false;
			}
			Polyline3d poly3d = curve as Polyline3d;
			if (poly3d != null)
				return poly3d.PolyType != Poly3dType.SimplePoly;
			return false;
		}

		public static Curve MakeBoundingBox(Entity entity, Coordinates coords)
		{
			using (DBObjectCollection curves = new DBObjectCollection())
			{
				curves.Add(entity);
				return MakeBoundingBox(curves, coords);
			}
		}

		/// <summary>
		/// Tests if the collection has any curves with bulge values
		/// </summary>
		/// <param name="entities"></param>
		/// <returns></returns>
		public static bool HasBulges(DBObjectCollection entities)
		{
			if (entities != null)
			{
				foreach (object obj in entities)
				{
					Curve curve = obj as Curve;
					if (curve != null)
					{
						if (HasBulges(curve))
							return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Creates the offset curves of a curve on the side given by direction.
		/// </summary>
		/// <param name="curve"></param>
		/// <param name="offset"></param>
		/// <param name="direction"></param>
		/// <returns></returns>
		public static DBObjectCollection GetOffsetCurves(Curve curve, double offset, Vector3d direction)
		{
			if (curve is Line)
			{
				Line clone = (Line)curve.Clone();
				// A Line is moved by offset along the normalised direction instead of calling
				// GetOffsetCurves.
				Vector3d vec = direction.GetNormal() * offset;
				clone.StartPoint += vec;
				clone.EndPoint += vec;

				DBObjectCollection collection = new DBObjectCollection();
				collection.Add(clone);
				return collection;
			}

			DBObjectCollection curveOffsets = curve.GetOffsetCurves(offset);
			if (curveOffsets == null || curveOffsets.Count == 0)
				return curveOffsets;

			Vector3d offsetVector = new Vector3d(0, 0, 0);
			foreach (Entity entity in curveOffsets)
			{
				Curve curveOffset = entity as Curve;
				if (curveOffset == null)
					continue;
				// The first offset piece whose start lies off the source curve gives the side the
				// API chose. A negative dot product with direction means the wrong side, so the
				// offset is rebuilt with the negated distance.
				Point3d startPt = curveOffset.StartPoint;
				Point3d closePt = curve.GetClosestPointTo(startPt, true);
				offsetVector = startPt - closePt;
				if (!offsetVector.IsZeroLength())
					break;
			}

			Vector3d difference = direction * offset;

			// a dot product between the two vectors will tell us if they are pointing in the same direction
			double dotProduct = offsetVector.DotProductRounded(difference);

			// If the dot product is not negative, the directions are the same and the offset is kept,
			// otherwise dispose the existing list of curves and regenerate the offset using the negated distance
			if (dotProduct >= 0.0)
				return curveOffsets;

			AcadDisposer.DisposeOf(curveOffsets);
			return curve.GetOffsetCurves(-offset);
		}

		/// <summary>
		/// Creates the first offset curve of a curve
		/// </summary>
		/// <param name="curve"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		public static Curve GetOffsetCurve(Entity curve, double offset)
		{
			DBObjectCollection splineOffset = GetOffsetCurves(curve, offset);
			try
			{
				if (splineOffset.Count > 0)
				{
					Curve curveEnt = splineOffset[0] as Curve;
					if (curveEnt != null)
					{
						splineOffset.RemoveAt(0);
						return curveEnt;
					}
				}
			}
			finally
			{
				AcadDisposer.DisposeOf(splineOffset);
			}
			return null;
		}

		public static DBObjectCollection GetOffsetCurves(Entity curve, double offset)
		{
			using (DBObjectCollection entities = new DBObjectCollection())
			{
				entities.Add(curve);
				return GetOffsetCurves(entities, offset);
			}
		}

		public static DBObjectCollection GetOffsetCurves(DBObjectCollection curves, double offset)
		{
			// A zero offset returns clones, so the caller always owns the result.
			if (offset.IsEqualToZero())
				return curves.CloneObjects();

			DBObjectCollection offsets = new DBObjectCollection();
			foreach (object obj in curves)
			{
				Curve curve = obj as Curve;
				if (curve == null)
					continue;
				DBObjectCollection tmpCurves = null;
				try
				{
					try
					{
						tmpCurves = curve.GetOffsetCurves(offset);
					}
					catch (Exception ex)
					{
						ex.Dump();
					}
					double areaSource = curve.Area;
					double areaTmp = 0;
					if (tmpCurves != null)
						areaTmp = Area(tmpCurves);
					// A positive offset is expected to enlarge the area and a negative one to
					// shrink it. Only when the areas differ by more than 1 and point the wrong way
					// is the offset regenerated with the opposite sign.
					if (Math.Abs(areaTmp - areaSource) > 1.0)
					{
						if ((offset > 0 && areaSource > areaTmp) || (offset < 0 && areaSource < areaTmp))
						{
							AcadDisposer.DisposeOf(tmpCurves);
							tmpCurves = curve.GetOffsetCurves(-offset);
						}
					}
					// Relocate moves the pieces into offsets; the finally block disposes whatever
					// is still left in tmpCurves.
					tmpCurves.Relocate(offsets);
				}
				catch (Exception ex)
				{
					MessageTools.ShowException(ex, null);
				}
				finally
				{
					AcadDisposer.DisposeOf(tmpCurves);
				}
			}
			return offsets;
		}

		/// <summary>
		/// Calculates the sum or area of the curves in the collection
		/// </summary>
		/// <param name="curves"></param>
		/// <returns></returns>
		public static double Area(DBObjectCollection curves)
		{
			double area = 0;
			foreach (object obj in curves)
			{
				Curve curve = obj as Curve;
				if (curve == null)
					continue;
				double areaTmp = curve.Area;
				area += areaTmp;
			}
			return area;
		}

		public static Plane GetPlane(Curve curve)
		{
			// The exact type is compared, so subclasses of these types are not matched here.
			Type[] types = new Type[] {	typeof(Circle), typeof(Arc), typeof(Ellipse), typeof(Polyline), typeof(Polyline2d) };
			Type type = curve.GetType();

			foreach (Type typeI in types)
			{
				if (typeI == type)
					return curve.GetPlane();
			}
			Polyline3d poly3d = curve as Polyline3d;
			if (poly3d != null)
			{
				if (poly3d.IsPlanar)
					return curve.GetPlane();
			}

			return null;
		}

		public static Plane GetPlane(DBObjectCollection curves)
		{
			Plane plane = null;
			foreach (DBObject obj in curves)
			{
				Curve curve = obj as Curve;
				if (curve != null)
				{
					if ((plane = AcadCurve.GetPlane(curve)) != null)
					{
						break;
					}
				}
			}
			return plane;
		}

		/// <summary>
		/// Inspects every three points of collection and removes the middle point if the three points
		/// are colinear(on same path)
		/// </summary>
		/// <param name="points"></param>
		public static void DiscardColinear(Point3dCollection points)
		{
			// Working backwards keeps lower indices valid after RemoveAt. Each triple is read
			// after any earlier removal, so it uses the current neighbours.
			for (int j = points.Count - 1; j >= 2; j--)
			{
				Point3d pt1 = points[j - 2];
				Point3d pt2 = points[j - 1];
				Point3d pt3 = points[j];
				using (Line3d line1 = new Line3d(pt1, pt2))
				{
					using (Line3d line2 = new Line3d(pt2, pt3))
					{
						// colinear on same path
						if (line1.IsColinearTo(line2))
							points.RemoveAt(j - 1);
					}
				}
			}
		}

		public static Point3d? SamplePointOnCurve(Entity entity)
		{
			if (entity != null)
			{
				Curve curve = entity as Curve;
				if (curve != null)
					return curve.StartPoint;

				Region region = entity as Region;
				if (region != null)
				{
					DBObjectCollection curves = new DBObjectCollection();
					try
					{
						region.Explode(curves);
						foreach (DBObject obj in curves)
						{
							Entity entityR = obj as Entity;
							Point3d? pt1 = SamplePointOnCurve(entityR);
							if (pt1.HasValue)
								return pt1;
						}
					}
					finally
					{
						AcadDisposer.DisposeOf(curves);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Explodes non curve entities to curves
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="curves"></param>
		public static void ExplodeToCurves(this Entity entity, DBObjectCollection curves)
		{
			DBObjectCollection entities = new DBObjectCollection();
			entities.Add(entity);
			ExplodeToCurves(entities, curves);
		}

		/// <summary>
		/// Explodes non curve entities to curves until all curves have been added to 'curves' parameter
		/// </summary>
		/// <param name="entities"></param>
		/// <param name="curves"></param>
		public static void ExplodeToCurves(DBObjectCollection entities, DBObjectCollection curves)
		{
			for (int i = entities.Count; i-- > 0;)
			{
				Entity entity = entities[i] as Entity;
				if (entity == null)
					continue;
				if (entity is Curve)
				{
					curves.Add(entity);
					entities.RemoveAt(i);
					continue;
				}
				DBObjectCollection tmpCurves = new DBObjectCollection();
				try
				{
					entity.Explode(tmpCurves);
					ExplodeToCurves(tmpCurves, curves);
				}
				catch (Exception ex)
				{
					MessageTools.ShowException(ex, null);
				}
				finally
				{
					AcadDisposer.DisposeOf(tmpCurves);
				}
			}
		}

		public static bool IsRectangular(Curve curve, Vector3d xAxis, out double width, out double depth, out Coordinates coords, double areaTolerance = 1.0)
		{
			width = depth = 0;
			coords = null;
			try
			{
				if (curve == null)
					return false;
				if (!curve.Closed)//open polyline?
					return false;
				if (!curve.IsPlanar)
					return false;
				coords = new Coordinates();
				Plane plane = curve.GetPlane();
				coords.ZAxis = plane.Normal.GetNormal();
				coords.XAxis = xAxis.GetNormal();
				coords.YAxis = coords.ZAxis.CrossProduct(coords.XAxis);
				coords.Origin = curve.StartPoint;
				Matrix3d matrix = coords.WcsToUcs();
				// The curve is changed in place and moved into the local frame, then restored in
				// finally, so it must be open for write.
				if (!curve.IsWriteEnabled)
					curve.UpgradeOpen();
				curve.TransformBy(matrix);
				try
				{
					Extents3d extents = curve.GeometricExtents;
					double curveArea = curve.Area;//a polyline one is probably accurate, others might be estimates
					width = extents.DeltaX();
					depth = extents.DeltaY();
					coords.Origin = extents.MidPoint().TransformBy(matrix.Inverse());
					double equalArea = width * depth;
					// The curve counts as rectangular when its area matches its extents box. For
					// example, 10 by 5 extents need an area within areaTolerance of 50.
					if (Math.Abs(equalArea - curveArea) <= areaTolerance)
						return true;
				}
				finally
				{
					curve.TransformBy(matrix.Inverse());
				}
			}
			catch (Exception ex)
			{
				MessageTools.ShowException(ex, null);
			}
			return false;
		}

		/// <summary>
		/// Thickness works with lines, polylines, circles and arcs
		/// </summary>
		/// <param name="curve"></param>
		/// <param name="thickness"></param>
		public static void SetThickness(Curve curve, double thickness)
		{
			Line lineCurve = curve as Line;
			if (lineCurve != null)
			{
				lineCurve.Thickness = thickness;
				return;
			}
			Polyline polyCurve = curve as Polyline;
			if (polyCurve != null)
			{
				polyCurve.Thickness = thickness;
				return;
			}
			Arc arcCurve = curve as Arc;
			if (arcCurve != null)
			{
				arcCurve.Thickness = thickness;
				return;
			}
			Circle circleCurve = curve as Circle;
			if (circleCurve != null)
			{
				circleCurve.Thickness = thickness;
				return;
			}
		}

		/// <summary>
		/// Extends a polyline by adding a vertex at the new end point
		/// </summary>
		/// <param name="polyline"></param>
		/// <param name="atStartEnd"></param>
		/// <param name="newEndPoint"></param>
		public static void ExtendPolylineToPoint(Polyline polyline, bool atStartEnd, Point3d newEndPoint)
		{
			// The plane passes through the new point with the polyline's normal. In that frame the
			// new point has zero elevation, so its 2D vertex matches the polyline.
			Plane plane = new Plane(newEndPoint, polyline.Normal);
			Matrix3d mxPlane = Matrix3d.WorldToPlane(plane);
			Point3d localPt = newEndPoint.TransformBy(mxPlane);

			polyline.TransformBy(mxPlane);
			if (atStartEnd)
				polyline.AddVertexAt(0, localPt.AsPoint2d(), 0, 0, 0);
			else
				polyline.AddVertexAt(polyline.NumberOfVertices, localPt.AsPoint2d(), 0, 0, 0);

			polyline.TransformBy(mxPlane.Inverse());
		}

		/// <summary>
		/// Uses Curve object to test how to extend the curve to an out of range curve
		/// </summary>
		/// <param name="curveToExtend"></param>
		/// <param name="curve"></param>
		/// <returns></returns>
		public static int ExtendPastCurve(Curve curveToExtend, Curve curve)
		{
			Point3d[] pts = new Point3d[2] { curveToExtend.StartPoint, curveToExtend.EndPoint };
			Point3d[] cPts = new Point3d[] { curve.GetClosestPointTo(pts[0], true), curve.GetClosestPointTo(pts[1], true) };
			double[] lens = new double[2] { pts[0].DistanceTo(cPts[0]), pts[1].DistanceTo(cPts[1]) };
			// The end nearer to curve is extended. At the start the tangent is negated so the
			// extension points outward.
			int idx = lens[0] < lens[1] ? 0 : 1;
			Vector3d vec = curveToExtend.GetFirstDerivativeNear(pts[idx]).GetNormal();
			if (idx == 0)
				vec = -vec;
			// Going twice the gap past curve makes sure the extended end crosses it.
			Point3d p1 = pts[idx] + (vec * (lens[idx] * 2));//Extend past curve, for intersect to work

			Polyline poly = curveToExtend as Polyline;
			if (poly != null)
				ExtendPolylineToPoint(poly, idx == 0, p1);
			else
				curveToExtend.Extend(idx == 0, p1);
			return idx;
		}

		/// <summary>
		/// Extends or shortens a curve
		/// </summary>
		/// <param name="curve"></param>
		/// <param name="atStartEnd"></param>
		/// <param name="newEndPoint"></param>
		public static void AdjustEndPoint(Curve curve, bool atStartEnd, Point3d newEndPoint)
		{
			try
			{
				Point3d closePt = curve.GetClosestPointTo(newEndPoint, false);
				// A point already on the curve means shortening: the curve is split there and
				// overwritten with the piece on the kept side.
				if (closePt.IsEqualTo(newEndPoint))
				{
					if (atStartEnd)
					{
						if (curve.StartPoint.IsEqualTo(closePt))
							return;
					}
					else if (curve.EndPoint.IsEqualTo(closePt))
						return;
					Point3dCollection splitPoints = new Point3dCollection();
					splitPoints.Add(closePt);
					// Exactly two pieces are needed; any other count leaves the curve unchanged.
					DBObjectCollection curves = CurveBreaker.SplitCurve(curve, splitPoints, Tolerance.Global);
					if (curves.Count == 2)
					{
						Curve copyCurve = null;
						if (atStartEnd)
							copyCurve = curves[1] as Curve;//Discard this first part of curve
						else
							copyCurve = curves[0] as Curve;	//Discard the second part of curve
						if (copyCurve != null)
							curve.CopyFrom(copyCurve);
					}
					AcadDisposer.DisposeOf(curves);
				}
				else
				{
					Polyline poly = curve as Polyline;
					if (poly != null)
						ExtendPolylineToPoint(poly, atStartEnd, newEndPoint);
					else
					{
						Point3d pStart = curve.GetClosestPointTo(newEndPoint, true);
						curve.Extend(atStartEnd, pStart);
					}
				}
			}
			catch (Exception ex)
			{
				MessageTools.ShowException(ex, null);
			}
		}

		/// <summary>
		/// Supports intersect codes 1,2,3 of IntersectWith
		/// </summary>
		/// <param name="curve1"></param>
		/// <param name="curve2"></param>
		/// <param name="mode"></param>
		/// <returns></returns>
		public static Point3dCollection IntersectCurves(Curve curve1, Curve curve2, Intersect mode)
		{
			Point3dCollection collection = new Point3dCollection();
			curve1.IntersectWith(curve2, mode, collection, IntPtr.Zero, IntPtr.Zero);
			if (collection.Count == 0)
			{
				Curve curveI = curve1;
				Curve curveJ = curve2;
				try
				{
					// Only clones are extended, so the inputs are never modified. With ExtendBoth,
					// curveJ is extended toward the already extended clone of curve1.
					switch (mode)
					{
						case Intersect.ExtendThis:
						case Intersect.ExtendBoth:
							curveI = (Curve)curve1.Clone();
							ExtendPastCurve(curveI, curveJ);
							break;
					}
					switch (mode)
					{
						case Intersect.ExtendArgument:
						case Intersect.ExtendBoth:
							curveJ = (Curve)curve2.Clone();
							ExtendPastCurve(curveJ, curveI);
							break;
					}
					if (curveI != curve1 || curveJ != curve2)
						curveI.IntersectWith(curveJ, mode, collection, IntPtr.Zero, IntPtr.Zero);
				}
				catch (Exception ex)
				{
					MessageTools.ShowException(ex, null);
				}
				finally
				{
					if (curveI != curve1)
						curveI.DisposeOf();
					if (curveJ != curve2)
						curveJ.DisposeOf();
				}
			}
			return collection;
		}

		/// <summary>
		/// Reverses the curve and disposes the old one
		/// </summary>
		/// <param name="curve"></param>
		public static void ReverseCurve(ref Curve curve)
		{
			Curve curveOriginal = ReverseCurve(curve);
			// The old curve is disposed only when a different object came back; an in-place
			// reversal returns the same curve.
			if (curveOriginal != null && curveOriginal != curve)
			{
				curve.DisposeOf();
				curve = curveOriginal;
			}
		}

		/// <summary>
		/// Have to write own function because callback does not work for arcs and circles in wrapper library
		/// </summary>
		/// <param name="curve"></param>
		/// <returns></returns>
		public static Curve ReverseCurve(Curve curve)
		{
			try
			{
				if (!curve.IsWriteEnabled)
					curve.UpgradeOpen();
				curve.ReverseCurve();
				return curve;
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			Arc arc = curve as Arc;
			if (arc != null)
			{
				// An arc is reversed by flipping its normal and measuring both angles in the
				// flipped plane; the old end point's angle becomes the start angle.
				Vector3d normal = arc.Normal.Negate();
				Point3d center = arc.Center;
				Point3d st = arc.StartPoint;
				Point3d end = arc.EndPoint;
				double startAngle = Trig.AngleOnPlane(center, st, normal);
				double endAngle = Trig.AngleOnPlane(center, end, normal);
				arc.Normal = normal;
				arc.StartAngle = endAngle;
				arc.EndAngle = startAngle;
				return arc;
			}
			Ellipse ellipse = curve as Ellipse;
			if (ellipse != null)
			{
				Vector3d normal = ellipse.Normal.Negate();
				Vector3d majorAxis = ellipse.MajorAxis;
				double ratio = ellipse.RadiusRatio;
				Point3d center = ellipse.Center;
				Point3d st = ellipse.StartPoint;
				Point3d end = ellipse.EndPoint;
				double startAngle = Trig.AngleOnPlane(center, st, normal);
				double endAngle = Trig.AngleOnPlane(center, end, normal);
				ellipse.Set(center, normal, majorAxis, ratio, endAngle, startAngle);
				return ellipse;
			}
			try
			{
				// The fallback returns a new Spline object, not the input curve.
				Spline spline = curve.Spline;
				if (spline != null)
				{
					spline.ReverseCurve();
					return spline;
				}
			}
			catch (Exception ex)
			{
				MessageTools.ShowException(ex, null);
			}
			return null;
		}

		public static bool CheckReverseCurve(ref Curve curve, Point3d origin)
		{
			if (curve != null)
			{
				// Despite the names, distanceStart is measured to EndPoint. The curve is reversed
				// when its end is nearer origin, so afterwards its start is the nearer end.
				double distanceEnd = origin.DistanceTo(curve.StartPoint);
				double distanceStart = origin.DistanceTo(curve.EndPoint);
				if (distanceStart < distanceEnd)
				{
					ReverseCurve(ref curve);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Finds the closest points between two curves
		/// </summary>
		/// <param name="curve1"></param>
		/// <param name="curve2"></param>
		/// <param name="onCurve1"></param>
		/// <param name="onCurve2"></param>
		public static bool ClosestPointToCurves(Curve curve1, Curve curve2, out Point3d onCurve1, out Point3d onCurve2)
		{
			using (Curve3d ge1 = curve1.GetGeCurve())
			{
				using (Curve3d ge2 = curve2.GetGeCurve())
				{
					PointOnCurve3d[] ptsOnCurve = ge1.GetClosestPointTo(ge2);
					if (ptsOnCurve != null)
					{
						int c = ptsOnCurve.Length;
						if (c > 0)
						{
							onCurve1 = ptsOnCurve[0].Point;
							// The first and last returned points are used as the points on curve1
							// and curve2.
							onCurve2 = ptsOnCurve[c - 1].Point;
							return true;
						}
					}
				}
			}
			onCurve1 = curve1.StartPoint;
			onCurve2 = curve2.StartPoint;
			return false;
		}

		/// <summary>
		/// Creates new polyline based on vertices, planar normal and closed
		/// </summary>
		/// <param name="vertices"></param>
		/// <param name="normal"></param>
		/// <param name="isClosed"></param>
		/// <returns></returns>
		public static Polyline CreatePolyline(Point3dCollection vertices, Vector3d normal, bool isClosed)
		{
			if (vertices.Count < 2)
				return null;
			Polyline polyline = new Polyline(vertices.Count);
			using (Plane plane = new Plane(vertices[0], normal))
			{
				Matrix3d matrix = Matrix3d.WorldToPlane(plane);

				int i = 0;
				foreach (Point3d vertexI in vertices)
				{
					Point3d newVertex = vertexI.TransformBy(matrix);
					polyline.AddVertexAt(i++, new Point2d(newVertex.X, newVertex.Y), 0.0, 0.0, 0.0);
				}
				polyline.Closed = isClosed;
				polyline.TransformBy(matrix.Inverse());
			}
			return polyline;
		}

		public static bool SimplifyCurve(Curve curve)
		{
			Polyline polyline = curve as Polyline;
			return SimplifyPolyline(polyline);
		}

		public static bool SimplifyPolyline(Polyline polyline, double tolerance = 1e-10)
		{
			if (polyline == null)
				return false;

			if (!polyline.IsWriteEnabled)
				polyline.UpgradeOpen();
			bool isClosed = polyline.Closed;
			int c = polyline.NumberOfVertices;
			// Only the point tolerance comes from the argument; the vector tolerance stays global.
			Tolerance tol = new Tolerance(Tolerance.Global.EqualVector, tolerance);
			for (int i = c - 1; i >= 0; i--)
			{
				// Only vertices whose own segment and preceding segment are both straight are
				// candidates for removal.
				double bulge = polyline.GetBulgeAt(i);
				if (bulge.IsNotEqualToZero())
					continue;
				int i0 = i - 1;
				// Vertex 0 has no predecessor, so the scan ends there.
				if (i0 < 0)
				{
					break;
				}
				double bulge0 = polyline.GetBulgeAt(i0);
				if (bulge0.IsNotEqualToZero())
					continue;
				int i1 = i + 1;
				if (i1 >= polyline.NumberOfVertices)
				{
					if (isClosed)
					{
						i1 = 0;
					}
					else
						continue;
				}
				Point3d pt0 = polyline.GetPoint3dAt(i0);
				Point3d pt = polyline.GetPoint3dAt(i);
				Point3d pt1 = polyline.GetPoint3dAt(i1);
				using (Line3d line = new Line3d(pt0, pt1))
				{
					if (line.IsOn(pt, tol))
						polyline.RemoveVertexAt(i);
				}
			}
			return (c != polyline.NumberOfVertices);
		}

		public static bool SimplifyPolyline(Point3dCollection points, bool isClosed, double tolerance=1e-10)
		{
			// Duplicates are purged first so no zero-length Line3d is built from two equal points.
			points.PurgeDuplicates(tolerance);
			int c = points.Count;
			Tolerance tol = new Tolerance(Tolerance.Global.EqualVector, tolerance);
			for (int i = points.Count - 1; i >= 1; i--)
			{
				int i0 = i - 1;
				int i1 = i + 1;
				if (i1 >= points.Count)
				{
					if (!isClosed)
					{
						continue;
					}
					i1 = 0;
				}
				Point3d pt0 = points[i0];
				Point3d pt = points[i];
				Point3d pt1 = points[i1];
				using (Line3d line = new Line3d(pt0, pt1))
				{
					if (line.IsOn(pt, tol))
						points.RemoveAt(i);
				}
			}
			return (c != points.Count);
		}

		/// <summary>
		/// Sort curve by length
		/// </summary>
		/// <param name="curves"></param>
		public static void SortByLength(this DBObjectCollection curves)
		{
			// Every item is cast to Curve, so a non-curve entry throws before curves is changed.
			var listSorted = curves.Cast<Curve>().OrderBy(curve => curve.GetLength()).ToList();
			for (int i = 0, iT = curves.Count; i < iT; i++)
				curves[i] = listSorted[i];
		}
	}
}
