using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Dravidor.Business;
using System;
using System.Linq;
using Tolerance = Autodesk.AutoCAD.Geometry.Tolerance;

namespace Dravidor.AutoCAD
{
    /// <summary>
    /// Builds planar regions from drawing curves, with fallbacks for curves that do not lie flat,
    /// and combines regions that sit on different planes.
    /// </summary>
    public static class AcadRegion
    {
        public static DBObjectCollection MakeRegions(Entity curve, Plane? plane = null)
        {
            // The temporary collection only wraps the caller's curve, so disposing it here leaves
            // the curve itself alive.
            using (var outline = new DBObjectCollection { curve })
                return MakeRegions(outline, plane);
        }

        /// <summary>
        /// Create regions from entities.
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="plane">Used for project curve to flat plane.</param>
        /// <returns></returns>
        public static DBObjectCollection MakeRegions(DBObjectCollection entities, Plane? plane = null)
        {
            var regions = new DBObjectCollection();
            var curves = new DBObjectCollection();

            // Regions already present are cloned, not reused, so the returned collection never
            // shares objects with the input.
            foreach (DBObject entity in entities)
            {
                //- near drawing elements may exist some regions, use it.
                if (entity is Region region)
                {
                    //- must clone the region first
                    var copy = region.TryCloneWithLayer<Region>();
                    regions.Add(copy);
                }
                //else, process all curves
                else if (entity is Curve curve)
                {
                    // Zero-length curves are dropped because they add nothing to a closed loop.
                    var length = curve.GetLength();
                    if (length > Tolerance.Global.EqualPoint)
                        curves.Add(curve);
                }
            }

            //- if no curves, return regions, no need to do again
            if(curves.Count > 0)
            {
                // Three strategies are tried in order: curves as they are, curves projected to a
                // plane, then splines faceted into segments. The first non-empty result wins.
                for (int i = 0; i < 3; i++)
                {
                    //- each loop creates a new outline collection, disposed at the end of the loop.
                    DBObjectCollection _outline = null;
                    try
                    {
                        // A failure in the first two strategies is logged and the next one is
                        // tried; only a failure in the last one reaches the caller.
                        try
                        {
                            switch (i)
                            {
                                //Create regions from: outline
                                case 0: _outline = Region.CreateFromCurves(curves); break;

                                //get plane, and project curves
                                case 1:
                                    // With no plane passed in, one is calculated from the curves;
                                    // if that also gives none, this strategy yields nothing.
                                    if (plane is null)
                                        plane = curves.CalcPlane();
                                    if (plane is not null)
                                        _outline = MakeRegionFromProjectedCurves(curves, (Plane)plane, true);
                                    break;

                                //rev3.25, if there of splines in curves or body, try to facet SPLINE curves, and create region.
                                case 2:
                                    _outline = MakeRegionsFromFacetSplines(curves);
                                    break;
                            }

                            //- if _outline is not null and not empty, stop, using the returned value
                            if (_outline is not null &&  _outline.Count > 0)
                            {
                                // Relocate moves the new regions into the result, so the dispose
                                // in the finally block no longer reaches them.
                                _outline.Relocate(regions);
                                break;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            //- last call exception, throw
                            if (i >= 2)
                                throw;
                            ex.Dump();
                            //- catch Exception here, without throw, please try a new way
                        }
                    }
                    finally
                    {
                        // Runs on every pass, so outlines that were empty or half built by a
                        // failed strategy are released.
                        AcadDisposer.DisposeOf(_outline);
                    }
                }
            }

            //result
            return regions;
        }

        /// <summary>
        /// Create region from outline, and move to world origin, when create region failed, auto move back and re-throw exception.
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public static DBObjectCollection MakeRegionsAtOrigin(DBObjectCollection entities)
        {
            // Returns null, not an empty collection, when there is nothing to convert.
            if (entities is null || entities.Count == 0)
                return null;
            var extents = entities.CalcExtents();
            // The curves are shifted so their extents centre sits on the world origin before
            // regions are built, then both the regions and the input are moved back. For example,
            // extents from (1000,1000,0) to (1010,1020,0) have midpoint (1005,1010,0), so the
            // curves move by (-1005,-1010,0).
            var translate = Matrix3d.Displacement(Point3d.Origin - extents.MidPoint());
            var restore = translate.Inverse();
            entities.TransformBy(translate);
            try
            {
                var result = Region.CreateFromCurves(entities);
                if (result is not null)
                    result.TransformBy(restore);
                return result;
            }
            finally
            {
                // In finally, so the caller's curves get their original position back even when
                // region creation throws.
                entities.TransformBy(restore);
            }
        }

        /// <summary>
        /// Create regions from curves and plane, return <see cref="DBObjectCollection"/>
        /// </summary>
        /// <param name="curves">Source curves</param>
        /// <param name="plane">Projected plane</param>
        /// <param name="atOrigin">Create region at world origin point</param>
        /// <returns></returns>
        public static DBObjectCollection MakeRegionFromProjectedCurves(DBObjectCollection curves, Plane plane, bool atOrigin)
        {
            var result = new DBObjectCollection();
            try
            {
                //Project curves to plane
                AcadCurve.ProjectCurves(plane, curves, result, true);

                //at origin
                if (atOrigin)
                    return AcadRegion.MakeRegionsAtOrigin(result);
                // Created regions are new objects, so disposing the projected copies in finally
                // does not touch them.
                return Region.CreateFromCurves(result);
            }
            finally
            {
                AcadDisposer.DisposeOf(result);
            }
        }

        /// <summary>
        /// TaskID: 0000002138, Define macro for Facet spline to curves, and use these facet curves to created regions.
        /// </summary>
        /// <param name="curves"></param>
        /// <param name="facetTolerance"><see cref="Database.Dimscale"/> for dimension precision, if tolerance is zero, will use in function.</param>
        /// <returns></returns>
        public static DBObjectCollection MakeRegionsFromFacetSplines(DBObjectCollection curves, double facetTolerance = 0.0)
        {
            // A zero tolerance means the default of a quarter of the active drawing's DIMSCALE;
            // for example, DIMSCALE 2 gives 0.5.
            if (facetTolerance.IsEqualToZero())
            {
                var dimScale = Application.DocumentManager.MdiActiveDocument.Database.Dimscale;
                facetTolerance = dimScale / 4;
            }
            var source = new DBObjectCollection();
            var facets = new DBObjectCollection();
            var result = new DBObjectCollection();

            try
            {
                result = AcadCurve.FacetSplines(curves, source, facets, facetTolerance);
                return Region.CreateFromCurves(result);
            }
            finally
            {
                //del region from body
                AcadDisposer.DisposeOf(facets);

                (source as IDisposable).Dispose();
                (result as IDisposable).Dispose();
            }
        }

        /// <summary>
        /// Search all BodyRegion from entity list.
        /// </summary>
        /// <param name="body"></param>
        /// <param name="bodyRegions"></param>
        public static void GetBodyRegions(DBObjectCollection body, DBObjectCollection bodyRegions)
        {
            if(body is not null)
            {
                // Walks backwards so RemoveAt does not shift the indexes still to be visited.
                int i = body.Count;
                while (i-- > 0)
                {
                    if (body[i] is not Entity entity)
                        continue;

                    if (entity is Curve)
                        continue;

                    //- possible curves, relative with position.
                    if (entity is Region region)
                    {
                        if (false == region.IsNull)
                        {
                            bodyRegions.Add(region);
                            // Regions found are moved from body to bodyRegions; the caller then
                            // owns them through bodyRegions.
                            body.RemoveAt(i);
                        }
                    }

                    //- work for 3d-solid result
                    else if (entity is Solid3d body3d)
                    {
                        if (false == body3d.IsNull)
                        {
                            var objs = new DBObjectCollection();
                            try
                            {
                                // A solid is exploded and its pieces searched again, so regions
                                // nested one level down are found too.
                                body3d.Explode(objs);
                                AcadRegion.GetBodyRegions(objs, bodyRegions);
                            }
                            catch (System.Exception ex)
                            {
                                MessageTools.ShowException(ex);
                            }
                            finally
                            {
                                // Regions taken from the exploded pieces were moved into
                                // bodyRegions first, so only the remaining pieces are released
                                // here.
                                AcadDisposer.DisposeOf(objs);
                            }
                        }
                    }
                }
            }
        }

        public static DBObjectCollection GetRegionsOnPlane(DBObjectCollection regions, Coordinates coords, Tolerance tolerance)
        {
            using (var plane = new Plane(coords.Origin, coords.ZAxis))
                return GetRegionsOnPlane(regions, plane, tolerance);
        }

        public static DBObjectCollection GetRegionsOnPlane(DBObjectCollection regions, Plane plane, Tolerance tolerance)
        {
            var list = new DBObjectCollection();
            foreach (DBObject obj in regions)
            {
                // Null regions and non-region objects are skipped instead of failing the whole
                // search.
                if (obj is not Region region || region.IsNull)
                    continue;

                // Regions for which no plane can be found are left out of the result.
                var regionPlane = GetPlane(region);
                if (regionPlane is null)
                    continue;

                //different with GetBodyRegion() method
                if (regionPlane.IsCoplanarTo(plane, tolerance))
                    list.Add(region);
            }
            return list;
        }

        /// <summary>
        /// get plane from input region.
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        public static Plane GetPlane(Region region)
        {
            if (region is null || region.IsNull)
                return null;

            // Planar regions give their plane directly; otherwise the plane passes through the
            // start point of the first curve of the exploded region, using the region normal.
            if (region.IsPlanar)
                return region.GetPlane();

            //- if like screw-profile, get one inner curve correct plane
            var curves = new DBObjectCollection();
            try
            {
                region.Explode(curves);
                foreach (DBObject curve in curves)
                {
                    if (curve is Curve curve1)
                        return new Plane(curve1.StartPoint, region.Normal);
                }
            }
            finally
            {
                AcadDisposer.DisposeOf(curves);
            }
            return null;
        }

        public static void BooleanOperationOnPlane(this Region thisRegion, BooleanOperationType operationType, Region thatRegion)
        {
            var thisPlane = thisRegion.GetPlane();
            var thatPlane = thatRegion.GetPlane();

            //- 둘이 동일한 평면인가?
            var distance = thisPlane.GetSignedDistanceTo(thatPlane.PointOnPlane);
            // Moves thatRegion along thisPlane's normal by the signed distance, so both planes
            // pass through the same point before the boolean runs. For example, a distance of 5
            // moves it by -5 along the normal.
            if (Math.Abs(distance) > Tolerance.Global.EqualPoint)
            {
                // This changes thatRegion in place; the caller's region stays moved afterwards.
                var vector = thisPlane.Normal * -distance;
                var translate = Matrix3d.Displacement(vector);
                thatRegion.TransformBy(translate);
                thatPlane = thatRegion.GetPlane();
            }

            //- normal 이 동일하다면, 직접 boolean 연산 실행, 미지원된다면 #else
            if (false == thisPlane.Normal.IsParallelTo(thatPlane.Normal))
            {
                var thatCurves = new DBObjectCollection();
                try
                {
                    thatRegion.ExplodeToCurves(thatCurves);
                    var newProfiles = MakeRegionFromProjectedCurves(thatCurves, thisPlane, false);
                    try
                    {
                        if (newProfiles is not null)
                        {
                            foreach (Region rr in newProfiles)
                                thisRegion.BooleanOperation(operationType, rr);
                            return;
                        }
                    }
                    finally
                    {
                        AcadDisposer.DisposeOf(newProfiles);
                    }
                }
                catch (System.Exception ex)
                {
                    // If projection fails, this falls through to a direct boolean on the original
                    // region.
                    ex.Dump();
                    //- patch failed, using default
                }
                finally
                {
                    AcadDisposer.DisposeOf(thatCurves);
                }
            }

            //- 윗쪽에서 필터링된다면 다음은 함수에서 bad operation 을 하지 않는다. ~.~
            thisRegion.BooleanOperation(operationType, thatRegion);
        }
    }
}
