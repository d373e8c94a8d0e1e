namespace Dravidor.Geometry
{
    /// <summary>
    /// The drawing host's screen refresh, handed in through CADEnvironment.Instance.
    /// </summary>
    public interface ICADEngine
    {
        void Redraw();
        void Regen();
    }

    /// <summary>
    /// The drawing host's picking of a coordinate system, handed in through CoordinatesCommand.Instance.
    /// Returns null when the user cancels.
    /// </summary>
    public interface ICoordinatesCommand
    {
        Coordinates3D PickCoordinates(string originPrompt, string xAxisPrompt, string yAxisPrompt);
        Coordinates3D PickCoordinates(Coordinates3D coords, string originPrompt, string xAxisPrompt, string yAxisPrompt);
    }
}
