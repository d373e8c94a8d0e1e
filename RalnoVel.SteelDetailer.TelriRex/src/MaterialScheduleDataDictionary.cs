/*
 * Dictionary of MaterialScheduleData keyed by Id, with AddRange from the base.
 */
namespace RalnoVel.SteelDetailer.TelriRex
{
    public class MaterialScheduleDataDictionary : IdDataDictionaryBase<MaterialScheduleData>
    {
    }
}
