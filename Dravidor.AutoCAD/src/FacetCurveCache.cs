/*
 * Caches one FacetCurve per Curve key in a dictionary, building it on the first FindOrAdd for that
 * curve. The key is only the curve, so a later call for the same curve returns the stored entry
 * whatever tolerance, step limit or parameter range it passes.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD
{
    public class FacetCurveCache:Dictionary<Curve, FacetCurve>
    {
        public FacetCurve FindOrAdd(Curve curve, double toleranceGoal)
        {
            return FindOrAdd(curve, toleranceGoal, FacetCurve.MAX_STEPS);
        }

        public FacetCurve FindOrAdd(Curve curve, double toleranceGoal, int maxSteps)
        {
            FacetCurve part;

            if (!this.TryGetValue(curve, out part))
                this[curve] = part = new FacetCurve(curve, toleranceGoal, maxSteps);

            return part;
        }

        public FacetCurve FindOrAdd(Curve curve, double startParam, double endParam, double toleranceGoal)
        {
            return FindOrAdd(curve, startParam, endParam, toleranceGoal, FacetCurve.MAX_STEPS);
        }

        public FacetCurve FindOrAdd(Curve curve, double startParam, double endParam, double toleranceGoal, int maxSteps)
        {
            FacetCurve part;

            if (!this.TryGetValue(curve, out part))
                this[curve] = part = new FacetCurve(curve, startParam, endParam, toleranceGoal, maxSteps);

            return part;
        }
    }
}
