/*
 * Orders and matches 3D vectors lexicographically by X, then Y, then Z, treating coordinates whose
 * difference is within the tolerance's VectorTolerance as equal. When a transform is set, both
 * vectors are transformed before comparing, so the order follows that frame rather than the raw
 * coordinates.
 */
#region Using directives
using System;
using System.Dynamic;
using System.Collections.Generic;
using System.Linq.Expressions;
#endregion


namespace Dravidor.Geometry
{
	public class Vector3DComparer : IComparer<Vector3D>, IEqualityComparer<Vector3D>
	{
		/// <summary>
		/// Stays null unless a constructor supplies it; when null, vectors are compared as given.
		/// </summary>
		public Matrix3D Transform { get; private set; }

		public PointVectorTolerance Tolerance { get; private set; }

		public Vector3DComparer(PointVectorTolerance tolerance = null)
		{
			// A null tolerance falls back to PointVectorTolerance.Global.
			if (tolerance == null)
				tolerance = PointVectorTolerance.Global;
			Tolerance = tolerance;
		}


		public Vector3DComparer(Coordinates3D coords, PointVectorTolerance tolerance = null) : this(tolerance)
		{
			// A null coords leaves Transform null, so comparisons use the raw coordinates.
			if (coords != null) Transform = coords.WcsToUcs();
		}

		public Vector3DComparer(Matrix3D xform, PointVectorTolerance tolerance = null) : this(tolerance)
		{
			Transform = xform;
		}

		public int Compare(Vector3D a, Vector3D b)
		{
			Vector3D a2;
			Vector3D b2;
			if (Transform != null)
			{
				a2 = a.TransformedCopy(Transform);
				b2 = b.TransformedCopy(Transform);
			}
			else
			{
				a2 = a;
				b2 = b;
			}
			// Y is checked only when X ties, and Z only when Y also ties; e.g. with tolerance
			// 0.01, (1.0, 5, 0) against (1.005, 2, 0) ties on X, then 5 > 2 gives 1.
			var f = Compare(a2.X, b2.X);
			if (f == 0)
			{
				f = Compare(a2.Y, b2.Y);
				if (f == 0)
					f = Compare(a2.Z, b2.Z);
			}

			return f;
		}

		public int CompareX(Vector3D a, Vector3D b)
		{
			Vector3D a2;
			Vector3D b2;
			if (Transform != null)
			{
				a2 = a.TransformedCopy(Transform);
				b2 = b.TransformedCopy(Transform);
			}
			else
			{
				a2 = a;
				b2 = b;
			}
			return Compare(a2.X, b2.X);
		}

		public int CompareY(Vector3D a, Vector3D b)
		{
			Vector3D a2;
			Vector3D b2;
			if (Transform != null)
			{
				a2 = a.TransformedCopy(Transform);
				b2 = b.TransformedCopy(Transform);
			}
			else
			{
				a2 = a;
				b2 = b;
			}
			return Compare(a2.Y, b2.Y);
		}

		public int CompareZ(Vector3D a, Vector3D b)
		{
			Vector3D a2;
			Vector3D b2;
			if (Transform != null)
			{
				a2 = a.TransformedCopy(Transform);
				b2 = b.TransformedCopy(Transform);
			}
			else
			{
				a2 = a;
				b2 = b;
			}
			return Compare(a2.Z, b2.Z);
		}

		public int Compare(double a, double b)
		{
			// Differences at or below the tolerance count as equal; a NaN difference fails the >
			// test, so it also yields 0.
			if (Math.Abs(a - b) > Tolerance.VectorTolerance)
			{
				if (a < b)
					return -1;
				if (a > b)
					return 1;
			}

			return 0;
		}

		public bool Equals(Vector3D vector1, Vector3D vector2)
		{
			// Equality uses the same transformed, tolerance-based comparison.
			return Compare(vector1, vector2) == 0;
		}

		public int GetHashCode(Vector3D vector)
		{
			// Equality within a tolerance is not transitive, so no rounding of the coordinates
			// can give every pair of equal vectors the same hash; a constant hash keeps the
			// contract and leaves matching to Equals.
			return 0;
		}
	}
}
