/*
 * Four outcomes, with Error first, so a default-initialized value is Error.
 */
namespace Dravidor.AutoCAD
{
    public enum SimilarCurveType
    {
        Error,
        Different,
        SomeSame,
        AllSame
    }
}
