namespace Dravidor.AutoCAD
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;

    /// <summary>
    /// The result of AcadCurve.CheckSimilar: how two curves compare, which of them is the longer one,
    /// their lengths and the facets of the shorter one.
    /// </summary>
    public class SimilarCurveInfo
    {
        public SimilarCurveType Type { get; set; }
        public Curve LongerCurve { get; set; }
        public Curve ShorterCurve { get; set; }
        public double LongestLength { get; set; }
        public double ShortestLength { get; set; }
        public FacetCurve ShorterFacets { get; set; }
        public Tolerance Tolerance { get; set; }

        /// <summary>
        /// Exchanges the longer and the shorter curve with their lengths.
        /// </summary>
        public void SwapCurves()
        {
            var curve = LongerCurve;
            LongerCurve = ShorterCurve;
            ShorterCurve = curve;
            var length = LongestLength;
            LongestLength = ShortestLength;
            ShortestLength = length;
        }
    }
}
