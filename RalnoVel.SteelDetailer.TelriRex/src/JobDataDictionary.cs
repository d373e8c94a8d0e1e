namespace RalnoVel.SteelDetailer.TelriRex
{
    /// <summary>
    /// Jobs keyed by their id.
    /// </summary>
    public class JobDataDictionary : IdDataDictionaryBase<JobData>
    {
    }
}
