// Stand-in for AutoCAD: Autodesk.AutoCAD.Geometry.Tolerance (the point/vector equality tolerances).
namespace Autodesk.AutoCAD.Geometry
{
    public struct Tolerance
    {
        private readonly double _equalVector;
        private readonly double _equalPoint;

        public Tolerance(double equalVector, double equalPoint)
        {
            _equalVector = equalVector;
            _equalPoint = equalPoint;
        }

        public double EqualVector => _equalVector;
        public double EqualPoint => _equalPoint;

        private static Tolerance _global = new Tolerance(1e-12, 1e-10);

        /// <summary>The tolerance used where none is given.</summary>
        public static Tolerance Global
        {
            get => _global;
            set => _global = value;
        }

        public override string ToString() => $"({_equalVector},{_equalPoint})";
    }
}
