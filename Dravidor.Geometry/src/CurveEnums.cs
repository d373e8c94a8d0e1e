namespace Dravidor.Geometry
{
    /// <summary>
    /// How a first closed curve lies relative to a second one (Enclosed: the first is inside the
    /// second; Encloser: the first surrounds the second).
    /// </summary>
    public enum CurveStateEnum { Undefined, Separate, Same, Overlapping, Enclosed, EnclosedTouching, Encloser, EncloserTouching, OutsidesTouching }

    /// <summary>
    /// Which way a curve turns relative to a direction at a point.
    /// </summary>
    public enum CurveIncidenceEnum { ToLeft, ToRight, ToFront }
}
