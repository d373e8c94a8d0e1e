using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Dravidor.AutoCAD
{
	/// <summary>
	/// A dictionary whose keys are a common point and whose values are a list of curves starting or ending at the common point.
	/// </summary>
	public class CurvesAtPoint : SortedDictionary<Point3d, CurveList>
    {
		/// <summary>
		/// Points that compare equal within the tolerance share one key, so curves meeting at
		/// nearly the same point group together.
		/// </summary>
		public CurvesAtPoint() : base( new CommonPointComparer( Tolerance.Global ) ) {}
		/// <summary>
		/// The single value is used for both the vector and the point tolerance.
		/// </summary>
		public CurvesAtPoint( double tolerance ) : base( new CommonPointComparer( new Tolerance( tolerance, tolerance ) ) ) { }
		public CurvesAtPoint( Tolerance tolerance ) : base( new CommonPointComparer( tolerance ) ) { }
		public CurvesAtPoint( DBObjectCollection curves, Tolerance tolerance ) : base( new CommonPointComparer( tolerance ) ) { Build( curves ); }
		public CurvesAtPoint( PointsOnCurves pointsOnCurves, Tolerance tolerance ) : base( new CommonPointComparer( tolerance ) ) { Build( pointsOnCurves ); }

		public void Build( DBObjectCollection curves )
		{
			// Rebuilding discards every previous entry, so nothing stale from an earlier call
			// survives.
			Clear();

			foreach ( DBObject o in curves )
			{
				var curve = o as Curve;
				if ( curve == null ) continue;
				Point3d p = curve.StartPoint;
				Point3d q = curve.EndPoint;
				// With the tolerance comparer, points within tolerance of an existing key join
				// that key's list instead of creating a new one.
				CurveList seq1 = FindOrAdd( p );
				// A closed curve's start and end resolve to the same list, and the Contains checks
				// keep it from being listed twice.
				if ( !seq1.Contains( curve ) ) seq1.Add( curve );
				CurveList seq2 = FindOrAdd( q );
				// The same check applies when the start and end points fall on one key.
				if ( !seq2.Contains( curve ) ) seq2.Add( curve );
			}
		}

		public void Build( PointsOnCurves pointsOnCurves )
		{
			Clear();

			foreach ( KeyValuePair<Curve, Point3dCollection> kp in pointsOnCurves )
			{
				Curve curve = kp.Key;
				Point3dCollection points = kp.Value;

				foreach ( Point3d p in points )
				{
					CurveList seq = FindOrAdd( p );
					// A curve can cross the same point more than once, but it is listed there only
					// once.
					if ( !seq.Contains( curve ) ) seq.Add( curve );
				}
			}
		}

		public CurveList FindOrAdd( Point3d point )
		{
			CurveList curveList;
			if ( !TryGetValue( point, out curveList ) ) this[ point ] = curveList = new CurveList();
			return curveList;
		}

		/// <summary>
		/// Returns the first non-single curve point. Returns null if all the points are single curve points.
		/// </summary>
		public KeyValuePair<Point3d, CurveList>? GetFirstNonSingle()
		{
			foreach ( KeyValuePair<Point3d, CurveList> kp in this )
			{
				if ( kp.Value.Count > 1 ) return kp;
			}
			return null;
		}

		/// <summary>
		/// Returns the last non-single curve point. Returns null if all the points are single curve points.
		/// </summary>
		public KeyValuePair<Point3d, CurveList>? GetLastNonSingle()
		{
			KeyValuePair<Point3d, CurveList>? last = null;

			foreach ( KeyValuePair<Point3d, CurveList> kp in this )
			{
				// Entries run in comparer order, so the last match in that order wins.
				if ( kp.Value.Count > 1 ) last = kp;
			}
			return last;
		}

		/// <summary>
		/// Calculates the extents of the curve points after applying the specified matrix.
		/// </summary>
		public Extents3d CalcExtents( Matrix3d xform = new Matrix3d() )
		{
			if ( xform == new Matrix3d() ) xform = Matrix3d.Identity;
			var extents = new Extents3d();
			bool first = true;

			foreach ( KeyValuePair<Point3d, CurveList> kp in this )
			{
				Point3d point = kp.Key;
				Point3d cpoint = point.TransformBy( xform );
				if ( first )
				{
					extents = new Extents3d( cpoint, cpoint );
					first = false;
				}
				else extents.AddPoint( cpoint );
			}

			return extents;
		}

		/// <summary>
		/// Finds the closest point to the specified point. Returns null if there are no curve points in the dictionary.
		/// </summary>
		public KeyValuePair<Point3d, CurveList>? GetClosestPointTo( Point3d point )
		{
			KeyValuePair<Point3d, CurveList>? closestPoint = null;
			double minDist = double.PositiveInfinity;

			foreach ( KeyValuePair<Point3d, CurveList> kp in this )
			{
				double dist = kp.Key.DistanceTo( point );

				// The comparison is strict, so on equal distances the earliest key in sort order
				// is kept.
				if ( dist < minDist )
				{
					minDist = dist;
					closestPoint = kp;
				}
			}

			return closestPoint;
		}

		/// <summary>
		/// Applies a transformation to the curve points, finds the extents of the transformed points and then returns
		/// the closest curve points, to the minimum and maximum points of the extents, after detransforming them to the
		/// original coordinate system.
		/// </summary>
		/// <param name="xform">The transformation matrix.</param>
		/// <param name="toMinPoint">The closest curve point to the minimum extent point.</param>
		/// <param name="toMaxPoint">The closest curve point to the maximum extent point.</param>
		/// <returns>The extents of the curve points after the transformation.</returns>
		public Extents3d GetClosestPointsToExtents( Matrix3d xform, out Point3d toMinPoint, out Point3d toMaxPoint )
		{
			Extents3d extents = CalcExtents( xform );
			Point3d emin = extents.MinPoint;
			Point3d emax = extents.MaxPoint;

			double minMinDist = double.PositiveInfinity;
			double minMaxDist = double.PositiveInfinity;
			// If the dictionary is empty, these extent corners are what gets returned, after the
			// inverse mapping.
			toMinPoint = emin;
			toMaxPoint = emax;

			foreach ( KeyValuePair<Point3d, CurveList> kp in this )
			{
				Point3d point = kp.Key;
				Point3d cpoint = point.TransformBy( xform );
				double dmin = cpoint.DistanceTo( emin );
				double dmax = cpoint.DistanceTo( emax );

				if ( dmin < minMinDist )
				{
					minMinDist = dmin;
					// The transformed point is stored here and mapped back to original coordinates
					// after the loop.
					toMinPoint = cpoint;
				}

				if ( dmax < minMaxDist )
				{
					minMaxDist = dmax;
					toMaxPoint = cpoint;
				}
			}

			// The results only land in the original coordinate system if xform is invertible.
			Matrix3d inv = xform.Inverse();

			toMinPoint = toMinPoint.TransformBy( inv );
			toMaxPoint = toMaxPoint.TransformBy( inv );

			return extents;
		}
		/// <summary>
		/// Returns <c>true</c> if the specified curve is connected to other curves at both its start and end points.
		/// </summary>
		/// <param name="curve">The curve to check.</param>
		public bool HasConnectionsOnBothEnds( Curve curve )
		{
			Point3d startPoint = curve.StartPoint;
			CurveList curveList1;
			// The lookup goes through the tolerance comparer, so an end that lies within tolerance
			// of a stored point finds that point's list.
			if ( !TryGetValue( startPoint, out curveList1 ) ) return false;
			// The curve itself is listed at its own ends, so only other curves count. A lone
			// closed curve has both ends on one key holding only itself, so it returns false.
			if ( curveList1.CountExcluding( new Curve[] { curve } ) == 0 ) return false;

			Point3d endPoint = curve.EndPoint;
			CurveList curveList2;
			if ( !TryGetValue( endPoint, out curveList2 ) ) return false;
			if ( curveList2.CountExcluding( new Curve[] { curve } ) == 0 ) return false;

			return true;
		}
	}
}
