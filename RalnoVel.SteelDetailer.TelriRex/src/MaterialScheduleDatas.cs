/*
 * Serializable list of MaterialScheduleData with no members of its own.
 */
using System;
using System.Collections.Generic;

namespace RalnoVel.SteelDetailer.TelriRex
{
    [Serializable]
    public class MaterialScheduleDatas : List<MaterialScheduleData>
    {
    }
}
