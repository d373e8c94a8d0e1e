namespace RalnoVel.SteelDetailer.TelriRex
{
    /// <summary>
    /// Drawings keyed by their id.
    /// </summary>
    public class DrawingDataDictionary : IdDataDictionaryBase<DrawingData>
    {
    }
}
