namespace Dravidor.AutoCAD
{
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;

    /// <summary>
    ///     Curve container class for a group of similar curves.
    /// </summary>
    public class CurveList : List<Curve>
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the CurveList class.
        /// </summary>
        public CurveList()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CurveList class.
        /// </summary>
        public CurveList(List<Curve> rhs)
        {
            // Copying through CopyFrom shares the same Curve objects; the curves themselves are
            // not cloned.
            CopyFrom(rhs);
        }
        #endregion

        /// <summary>
        ///     Copies contents of the right hand side list to this one.
        /// </summary>
        /// <param name="rhs">
        ///     Right Hand Side list.
        /// </param>
        public void CopyFrom(List<Curve> rhs)
        {
            // CopyFrom replaces the contents, while Append adds to them.
            Clear();

            Append(rhs);
        }
        
        
        /// <summary>
        ///     Appends the right hand side list to this one.
        /// </summary>
        /// <param name="rhs">
        ///     Right Hand Side list.
        /// </param>
        public void Append(List<Curve> rhs)
        {
            foreach (var item in rhs)
            {
                Add(item);
            }
        }


        /// <summary>
        /// Calculate the extents for this collection of curves.
        /// </summary>
        /// <param name="xform">
        ///     Transform to apply for extent calculation.
        /// </param>
        /// <returns>
        ///     The extents.
        /// </returns>
        public Extents3d CalcExtents(Matrix3d? xform = null)
        {
            // The implicit operator builds a new DBObjectCollection holding the same curves.
            DBObjectCollection p = this;

            if (xform != null) return p.CalcExtents(xform.Value);

            return p.CalcExtents();
        }


        /// <summary>
        ///     Closes any gaps in the collection of curves.
        /// </summary>
        /// <param name="tolerance">
        ///     Tolerance to use for gaps.
        /// </param>
        public void CloseGaps(double tolerance)
        {
            for (var i = 0; i < Count; i++)
            {
                var c1 = this[i];
                var line1 = c1 as Line;

                if (line1 == null) continue;

                var s1 = line1.StartPoint;
                var e1 = line1.EndPoint;

                // Unit direction of the line, so the signed distances below are in drawing units
                // along the line.
                var v = (e1 - s1).GetNormal();

                bool isModified = false;

                // Each line is compared with every other curve; any curve can act as the
                // target, but only lines are adjusted.
                for (int j = 0; j < Count; j++)
                {
                    if (j == i) continue;

                    var c2 = this[j];

                    var s1x = c2.GetClosestPointTo(s1, false);
                    var e1x = c2.GetClosestPointTo(e1, false);

                    // Judging by how it is used, a negative value means the target lies behind the
                    // start point, along -v.
                    var a1 = Trig.SignedDistance(s1, v, s1x);
                    var a2 = Trig.SignedDistance(e1, v, e1x);

                    // The start is moved backwards only when the target lies within tolerance
                    // behind it; it is never shortened.
                    if (a1 < 0 && a1 >= -tolerance)
                    {
                        // Repeated matches keep moving s1 from its new position, so the shifts add
                        // up over several curves.
                        s1 = s1 + v * a1;
                        isModified = true;
                    }


                    // The upper bound here is strict, unlike the inclusive bound on the start, so
                    // a gap of exactly the tolerance is not closed at the end.
                    if (a2 > 0 && a2 < tolerance)
                    {
                        e1 = e1 + v * a2;
                        isModified = true;
                    }
                }

                // The entity is written to only when something changed, which avoids needless
                // edits to the database object.
                if (isModified)
                {
                    line1.StartPoint = s1;
                    line1.EndPoint = e1;
                }
            }
        }

        /// <summary>
        ///     Counts the curves in this list, excluding the curves
        ///     specified.
        /// </summary>
        /// <param name="excludedCurves">
        ///     Curves to exclude from the count.
        /// </param>
        /// <returns>
        ///     The count.
        /// </returns>
        public int CountExcluding(params Curve[] excludedCurves)
        {
            int count = 0;

            foreach (Curve curve in this)
            {
                // Curves are matched with Contains, which compares by reference here.
                if (excludedCurves.Contains(curve))
                {
                    continue;
                }

                ++count;
            }

            return count;
        }
        #region Convenience Methods


        /// <summary>
        ///     Returns the DBObject collection.
        /// </summary>
        /// <returns>
        ///     The DBObject collection.
        /// </returns>
        public DBObjectCollection ToDBObjectCollection()
        {
            DBObjectCollection objects = new DBObjectCollection();

            // This is always true inside an instance method; an empty list gives an empty
            // collection.
            if (this != null)
            {
                foreach (var item in this)
                {
                    objects.Add(item);
                }
            }

            return objects;
        }
        #endregion


        #region Operator Overloads
        /// <summary>
        /// Casts a CurveList as a DBObjectCollection.
        /// </summary>
        /// <param name="curves">
        /// Curve list to be casted.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static implicit operator DBObjectCollection(CurveList curves)
        {
            return curves.ToDBObjectCollection();
        }
        #endregion
    }
}
